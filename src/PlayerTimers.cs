/*
 * The player's timers by id, and the days on which the coin boosters were last taken.
 */
using System.Collections.Generic;

namespace Clicker
{
    public class PlayerTimers
    {
        public int discountBoosterTimerId = 1;
        public int bubbleBoosterTimerId = 2;
        public int incomeBoosterTimerId = 3;
        public int incomeX4BoosterTimerId = 4;
        public long lastTakenX2Booster;
        public long lastTakenX4Booster;
        public List<PlayerTimer> timers = new List<PlayerTimer>();

        /// <summary>
        /// Null when no timer with that id was ever started.
        /// </summary>
        public PlayerTimer GetTimerById(int id)
        {
            return timers.Find(t => t.id == id);
        }
    }
}
