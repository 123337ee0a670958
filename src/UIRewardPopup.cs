/*
 * The reward popup panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIRewardPopup : UIBase
    {
    }
}
