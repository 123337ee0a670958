/*
 * The player's planets; a new player has planet 1.
 */
using System.Collections.Generic;
using System.Linq;

namespace Clicker
{
    public class PlanetsSave
    {
        public int currentPlanetId = 1;
        /// <summary>
        /// Built with planet 1 through PlanetSave's constructor, which reads Core.GameData, so game
        /// data has to be loaded before this save is made.
        /// </summary>
        public List<PlanetSave> planets = new List<PlanetSave> { new PlanetSave(1) };

        /// <summary>
        /// Null when no planet has currentPlanetId.
        /// </summary>
        public PlanetSave CurrentPlanet { get { return GetPlanet(currentPlanetId); } }

        /// <summary>
        /// Every creature collected on any planet.
        /// </summary>
        public List<int> collection { get { return planets.SelectMany(p => p.collection).Distinct().ToList(); } }

        public bool HasPlanet(int planetId)
        {
            return GetPlanet(planetId) != null;
        }

        public PlanetSave GetPlanet(int planetId)
        {
            return planets.Find(p => p.planetId == planetId);
        }

        /// <summary>
        /// Looks only at the current planet; null when that planet has no entry of this type.
        /// </summary>
        public UpgradeProgressData GetUpgradeProgress(UpgradeType type)
        {
            return CurrentPlanet.upgrades.Find(u => u.type == type);
        }
    }
}
