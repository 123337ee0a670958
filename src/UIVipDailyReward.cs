/*
 * The VIP daily reward panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIVipDailyReward : UIBase
    {
    }
}
