/*
 * The settings panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UISettings : UIBase
    {
    }
}
