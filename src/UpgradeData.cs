/*
 * One upgrade with its value at each level; the last level is the top.
 */
namespace Clicker
{
    public class UpgradeData
    {
        public UpgradeType type;
        public int[] values;

        public int TotalValue(int level)
        {
            return values[level];
        }
    }
}
