/*
 * The not enough hard money panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UINotEnoughMoney : UIBase
    {
    }
}
