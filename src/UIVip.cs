/*
 * The VIP offer panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIVip : UIBase
    {
    }
}
