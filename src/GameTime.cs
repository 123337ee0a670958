/*
 * The game clock: it starts at the device time and moves on with each frame's game time.
 */
using System;

namespace Clicker
{
    public class GameTime
    {
        public DateTime serverTime { get; private set; }

        public long DayUniqId { get { return Utils.DayId(serverTime); } }

        public GameTime()
        {
            serverTime = DateTime.Now;
            GlobalEvents.onUpdate += () => serverTime = serverTime.AddSeconds(UnityEngine.Time.deltaTime);
        }
    }
}
