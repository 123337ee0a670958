/*
 * The money box panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIMoneyBox : UIBase
    {
    }
}
