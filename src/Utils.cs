/*
 * Date helpers.
 */
using System;

namespace Clicker
{
    public static class Utils
    {
        /// <summary>
        /// The number of whole days since year 1, so each calendar day has its own id.
        /// </summary>
        public static long DayId(DateTime date)
        {
            return date.Date.Ticks / TimeSpan.TicksPerDay;
        }
    }
}
