/*
 * The active mission panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIMissionActive : UIBase
    {
    }
}
