using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Sequence helpers used as extension methods.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True for null or for a sequence (a string, a list, a dictionary...) with no item.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        public static HashSet<T> ToSet<T>(this IEnumerable<T> items)
        {
            return new HashSet<T>(items);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }
    }
}
