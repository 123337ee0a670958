/*
 * The chest's rewards, each drawn with its chance weight.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Clicker
{
    public class ChestData
    {
        public List<ChestItem> items;

        public ChestItem Get(int id)
        {
            return items.Find(i => i.id == id);
        }

        public List<ChestItem> GetItemsByType(RewardType type)
        {
            return items.FindAll(i => i.type == type);
        }

        public ChestItem GetRandom()
        {
            return pick(i => i.chance);
        }

        /// <summary>
        /// Weights are turned around, max + min - chance, so the rarest items come up most.
        /// </summary>
        public ChestItem GetRandomReverse()
        {
            float max = items.Max(i => i.chance);
            float min = items.Min(i => i.chance);
            return pick(i => max + min - i.chance);
        }

        private ChestItem pick(Func<ChestItem, float> weight)
        {
            float roll = UnityEngine.Random.Range(0f, items.Sum(weight));
            foreach (var item in items)
            {
                roll -= weight(item);
                if (roll < 0)
                    return item;
            }
            return items[items.Count - 1];
        }
    }
}
