/*
 * The bank's offers: the hard money given for an ad and the boosters sold for hard money.
 */
using System.Collections.Generic;

namespace Clicker
{
    public class AppStoreData
    {
        public Reward hardAdsBonusReward;
        public List<BoosterData> boosters;

        public BoosterData GetBooster(BoosterType type)
        {
            return boosters.Find(b => b.boosterType == type);
        }
    }
}
