/*
 * The mission rewards panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIMissionRewards : UIBase
    {
    }
}
