/*
 * A chest reward with its id and its chance weight.
 */
namespace Clicker
{
    public class ChestItem : Reward
    {
        public int id;
        public float chance;
    }
}
