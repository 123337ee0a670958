/*
 * The player's mission: the one started last, when, and the missions finished so far.
 */
using System;
using System.Collections.Generic;

namespace Clicker
{
    public class PlayerMissions
    {
        /// <summary>
        /// 0 stands for no mission, as HasActiveMission reads it; finishing leaves this id set.
        /// </summary>
        public int activeMissionId;
        public DateTime startTime;
        public List<int> finished = new List<int>();

        public void CreateMission(int missionId)
        {
            activeMissionId = missionId;
            // Taken from the game clock, so the mission runs on game time, not device time.
            startTime = Core.Time.serverTime;
            Core.Player.RaiseChanged();
        }

        public bool HasActiveMission()
        {
            return activeMissionId != 0;
        }

        public bool IsInProgress()
        {
            // True from the start until startTime plus durationSeconds: started at 10:00:00 with
            // 600 seconds, it is in progress up to 10:10:00 and false from then on, while
            // activeMissionId stays set.
            return HasActiveMission() &&
                Core.Time.serverTime < startTime.AddSeconds(Core.GameData.Missions.GetMission(activeMissionId).durationSeconds);
        }

        public bool IsTutorial()
        {
            // The tutorial lasts until a first mission id is in finished.
            return finished.Count == 0;
        }
    }
}
