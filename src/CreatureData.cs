/*
 * One creature: its income, its shop prices and how much each purchase raises them, in percent.
 */
using Swensen;
using UnityEngine;

namespace Clicker
{
    public class CreatureData
    {
        public int id;
        public string creatureName;
        public int creatureRank;
        public BigInt softPerSecond;
        public BigInt softPrice;
        public BigInt hardPrice;
        public int priceGrowth;

        public Sprite CreatureSprite { get { return Resources.Load<Sprite>("creatures/" + creatureName); } }

        public BigInt GetSoftPerSecond()
        {
            return softPerSecond;
        }
    }
}
