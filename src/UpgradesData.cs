/*
 * The upgrades of the game.
 */
using System.Collections.Generic;

namespace Clicker
{
    public class UpgradesData
    {
        public List<UpgradeData> upgrades;

        /// <summary>
        /// First upgrade of that type, or null when none; PlanetSave takes the top level from the
        /// length of its values.
        /// </summary>
        public UpgradeData UpgradeByType(UpgradeType type)
        {
            return upgrades.Find(u => u.type == type);
        }
    }
}
