/*
 * A timer that ends at a moment of the game clock.
 */
using System;

namespace Clicker
{
    public class PlayerTimer
    {
        public int id;
        public DateTime endTime;

        public int SecondsLeft { get { return Math.Max(0, (int)Math.Ceiling((endTime - Core.Time.serverTime).TotalSeconds)); } }

        public bool IsFinished { get { return SecondsLeft == 0; } }
    }
}
