/*
 * One mission: its name, how long it runs and what it gives.
 */
using UnityEngine;

namespace Clicker
{
    public class MissionData
    {
        public int id;
        public string missionName;
        public int durationSeconds;
        public Reward[] rewards;

        public Sprite MissionSprite { get { return Resources.Load<Sprite>("missions/" + missionName); } }
    }
}
