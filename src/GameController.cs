/*
 * The game field: one field of cells per era of the current planet, the income of the creatures
 * on the unlocked fields and placing new creatures.
 */
using System.Collections.Generic;
using System.Linq;
using Swensen;

namespace Clicker
{
    public class GameController
    {
        /// <summary>
        /// The unlocked eras' fields, in unlock order.
        /// </summary>
        public List<EpochController> epochsList = new List<EpochController>();
        public Dictionary<int, EpochController> epochById = new Dictionary<int, EpochController>();

        public GameController()
        {
            var planet = Core.Player.PlanetsSave.CurrentPlanet;
            foreach (var epoch in planet.cells)
                epochById[epoch.Key] = new EpochController(epoch.Key, epoch.Value);
            foreach (int epochId in planet.epochs)
                epochsList.Add(epochById[epochId]);
        }

        public BigInt MoneySoftSpeed
        {
            get
            {
                BigInt speed = 0;
                foreach (var epoch in epochsList)
                    foreach (int creatureId in epoch.cells)
                        if (creatureId != 0)
                            speed = speed + Core.GameData.Creatures.Get(creatureId).GetSoftPerSecond();
                if (Core.Boosters.IsActive(BoosterType.Income))
                    speed = speed * 2;
                if (Core.Boosters.IsActive(BoosterType.IncomeX4))
                    speed = speed * 4;
                return speed;
            }
        }

        /// <summary>
        /// Puts the creature in a random free cell of its era's field; false when that era is
        /// locked or its field is full.
        /// </summary>
        public bool AddCreatureRandomPosition(int creatureId)
        {
            var epoch = Core.GameData.Epochs.GetByCreatureId(creatureId);
            if (epoch == null || !Core.Player.PlanetsSave.CurrentPlanet.epochs.Contains(epoch.id))
                return false;
            var cells = epochById[epoch.id].cells;
            var free = Enumerable.Range(0, cells.Length).Where(i => cells[i] == 0).ToList();
            if (free.Count == 0)
                return false;
            cells[free[UnityEngine.Random.Range(0, free.Count)]] = creatureId;
            Collect(creatureId);
            Core.Player.RaiseChanged();
            return true;
        }

        /// <summary>
        /// A creature new to the planet joins its collection and is reported.
        /// </summary>
        public void Collect(int creatureId)
        {
            var planet = Core.Player.PlanetsSave.CurrentPlanet;
            if (planet.collection.Contains(creatureId))
                return;
            planet.collection.Add(creatureId);
            Core.Analytics.SendMonsterUnlockEvent(creatureId, planet.planetId, Core.GameData.Creatures.Get(creatureId).creatureRank);
        }
    }
}
