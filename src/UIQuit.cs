/*
 * The quit panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIQuit : UIBase
    {
    }
}
