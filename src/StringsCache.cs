/*
 * Keeps the number strings that labels ask for every frame, so they are built once.
 */
using System.Collections.Generic;

namespace Clicker
{
    public static class StringsCache
    {
        static readonly Dictionary<int, string> numbers = new Dictionary<int, string>();
        static readonly Dictionary<int, string> numbersWithZero = new Dictionary<int, string>();

        public static string GetNumber(int number)
        {
            if (!numbers.TryGetValue(number, out var text))
                numbers[number] = text = number.ToString();
            return text;
        }

        /// <summary>
        /// At least two digits: 7 gives "07".
        /// </summary>
        public static string GetNumberWithZero(int number)
        {
            if (!numbersWithZero.TryGetValue(number, out var text))
                numbersWithZero[number] = text = number.ToString("00");
            return text;
        }
    }
}
