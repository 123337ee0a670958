/*
 * The missions of the game.
 */
using System.Collections.Generic;

namespace Clicker
{
    /// <summary>
    /// Holds the missions from game data; PlayerMissions looks up its active one here.
    /// </summary>
    public class MissionsData
    {
        public List<MissionData> missions;

        /// <summary>
        /// Gives the first mission with that id, or null when no mission has it.
        /// </summary>
        public MissionData GetMission(int id)
        {
            return missions.Find(m => m.id == id);
        }
    }
}
