/*
 * The new creature panel; its content is laid out in the scene.
 */
namespace Clicker
{
    public class UINewCreature : UIBase
    {
    }
}
