/*
 * One planet of the player: unlocked eras, the collection in the order found, each era's field
 * cells (creature ids, 0 for empty), creature purchases, upgrade levels and merge progress. A new
 * planet has era 1 with its first creature collected and on the field.
 */
using System.Collections.Generic;
using System.Linq;
using Swensen;

namespace Clicker
{
    public class PlanetSave
    {
        public int planetId;
        public List<int> epochs = new List<int>();
        public List<int> collection = new List<int>();
        /// <summary>
        /// Keyed by era id; the constructor makes a Gameplay.fieldCells-long array for every era in
        /// game data, locked or not, so any era id from Epochs can be indexed.
        /// </summary>
        public Dictionary<int, int[]> cells = new Dictionary<int, int[]>();
        /// <summary>
        /// Purchases of each creature id with soft money; a missing key means none yet, and the
        /// getters below read it as 0.
        /// </summary>
        public Dictionary<int, int> purchasesSoft = new Dictionary<int, int>();
        public Dictionary<int, int> purchasesHard = new Dictionary<int, int>();
        /// <summary>
        /// One entry per upgrade in game data, each starting at level 0.
        /// </summary>
        public List<UpgradeProgressData> upgrades = new List<UpgradeProgressData>();
        public int mergeProgress;

        public PlanetSave(int planetId)
        {
            this.planetId = planetId;
            foreach (var epoch in Core.GameData.Epochs.epochs)
                cells[epoch.id] = new int[Core.GameData.Gameplay.fieldCells];
            foreach (var upgrade in Core.GameData.Upgrades.upgrades)
                upgrades.Add(new UpgradeProgressData { type = upgrade.type });
            // The first creature listed for era 1; era 1 must exist and have at least one
            // creature.
            int firstCreature = Core.GameData.Epochs.GetById(1).creatures[0];
            epochs.Add(1);
            collection.Add(firstCreature);
            // It is placed in the first cell of era 1's field.
            cells[1][0] = firstCreature;
        }

        /// <summary>
        /// The two newest creatures are left to be found by merging.
        /// </summary>
        public List<int> GetAvailableForPurchaseCreatures()
        {
            // Take with a count of 0 or less gives an empty list, so a planet with one, two or no
            // creatures offers nothing; with [a, b, c, d] it offers [a, b].
            return collection.Take(collection.Count - 2).ToList();
        }

        public int GetAvailableUpgradesNumber()
        {
            // An upgrade counts while its level is below the last index of its values: one with 4
            // values counts at levels 0 to 2 and stops at 3.
            return upgrades.Count(u => u.upgradeIndex < Core.GameData.Upgrades.UpgradeByType(u.type).values.Length - 1);
        }

        public bool HasAnyUpgradesAvailable()
        {
            return GetAvailableUpgradesNumber() > 0;
        }

        public int GetCreaturePurchasesSoft(int creatureId)
        {
            return purchasesSoft.TryGetValue(creatureId, out var n) ? n : 0;
        }

        public int GetCreaturePurchasesHard(int creatureId)
        {
            return purchasesHard.TryGetValue(creatureId, out var n) ? n : 0;
        }

        public void AddCreaturePurchase(int creatureId, bool soft)
        {
            var purchases = soft ? purchasesSoft : purchasesHard;
            // Reading through the getter makes a creature's first purchase store 1 where no key
            // existed.
            purchases[creatureId] = (soft ? GetCreaturePurchasesSoft(creatureId) : GetCreaturePurchasesHard(creatureId)) + 1;
        }

        public Price GetCreatureSoftPriceWithMultiplier(int creatureId)
        {
            var data = Core.GameData.Creatures.Get(creatureId);
            return priceWithMultiplier(data.softPrice, data.priceGrowth, GetCreaturePurchasesSoft(creatureId), MoneyType.Soft);
        }

        public Price GetCreatureHardPriceWithMultiplier(int creatureId)
        {
            var data = Core.GameData.Creatures.Get(creatureId);
            return priceWithMultiplier(data.hardPrice, data.priceGrowth, GetCreaturePurchasesHard(creatureId), MoneyType.Hard);
        }

        /// <summary>
        /// Each purchase raises the price by priceGrowth percent; the discount booster halves it.
        /// </summary>
        private Price priceWithMultiplier(BigInt basePrice, int growth, int purchases, MoneyType type)
        {
            // The price grows once per earlier purchase, with integer division at every step: base
            // 100 at growth 10 goes 100, 110, 121 after two purchases, and base 15 gives 16, not
            // 16.5, after one.
            BigInt value = basePrice;
            for (int i = 0; i < purchases; i++)
                value = value * (100 + growth) / 100;
            // Halved after the growth, and also cut down: 121 becomes 60.
            if (Core.Boosters.IsActive(BoosterType.CreaturesDiscount))
                value = value / 2;
            return new Price { priceValue = value, priceType = type };
        }

        public int GetMergeProgress()
        {
            return mergeProgress;
        }
    }
}
