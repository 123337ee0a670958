/*
 * A bank product bought with in-game money for one or more rewards.
 */
namespace Clicker
{
    public class InGameProduct
    {
        public string id;
        public Price price;
        public Reward[] rewards;
    }
}
