/*
 * Number formatting for labels: short money amounts and hh:mm:ss times.
 */
using System;
using Swensen;

namespace Clicker
{
    public static class NUtils
    {
        static readonly string[] suffixes = { "", "K", "M", "B", "T", "Qa", "Qi", "Sx", "Sp", "Oc", "No", "Dc" };

        /// <summary>
        /// Groups of three digits become a suffix with one cut-off decimal: 1500 gives 1.5K and
        /// 2000 gives 2K.
        /// </summary>
        public static string FormatMoney(BigInt value)
        {
            string digits = value.ToString();
            string sign = digits.StartsWith("-") ? "-" : "";
            digits = digits.TrimStart('-');
            int group = Math.Min((digits.Length - 1) / 3, suffixes.Length - 1);
            if (group == 0)
                return sign + digits;
            int whole = digits.Length - group * 3;
            string result = sign + digits.Substring(0, whole);
            if (digits[whole] != '0')
                result += "." + digits[whole];
            return result + suffixes[group];
        }

        public static string FormatSecondsToTime(int seconds)
        {
            return string.Format("{0}:{1}:{2}", StringsCache.GetNumberWithZero(seconds / 3600),
                StringsCache.GetNumberWithZero(seconds / 60 % 60), StringsCache.GetNumberWithZero(seconds % 60));
        }
    }
}
