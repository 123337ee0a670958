/*
 * A planet's level of one upgrade.
 */
namespace Clicker
{
    public class UpgradeProgressData
    {
        public UpgradeType type;
        public int upgradeIndex;
    }
}
