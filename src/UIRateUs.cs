/*
 * The rate us panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UIRateUs : UIBase
    {
    }
}
