/*
 * A booster sold in the bank: how long it runs and its price.
 */
namespace Clicker
{
    public class BoosterData
    {
        public BoosterType boosterType;
        public int durationSeconds;
        public Price price;
    }
}
