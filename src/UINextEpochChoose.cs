/*
 * The next era choice panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UINextEpochChoose : UIBase
    {
    }
}
