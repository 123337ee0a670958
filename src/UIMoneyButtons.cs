/*
 * The money buttons panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIMoneyButtons : UIBase
    {
    }
}
