using Custom.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Custom.Utils
{
    
    public static class ListExtensions
    {
        private static Random rng = new Random();

        /// <summary>
        /// Pick A Random item from any IEnumerable
        /// </summary>
        public static T PickRandom<T>(this IEnumerable<T> list)
        {
            // Next() is never negative, so the modulo always gives a valid index. An empty
            // sequence throws DivideByZeroException.
            return list.ElementAt(rng.Next() % list.Count());
        }

        /// <summary>
        /// Shuffle the IList object randomly
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            int n = list.Count;

            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
    }
}
