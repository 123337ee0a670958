/*
 * Every creature of the game.
 */
using System;

namespace Clicker
{
    public class CreaturesData
    {
        public CreatureData[] creatures;

        /// <summary>
        /// Null when no creature has that id.
        /// </summary>
        public CreatureData Get(int id)
        {
            return Array.Find(creatures, c => c.id == id);
        }
    }
}
