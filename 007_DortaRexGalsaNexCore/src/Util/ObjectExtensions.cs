/*
 * Lazily yields the names of properties whose values differ between two objects of type T. Each
 * readable public or non-public instance property of T that is not named in ignoreList is read
 * from both objects and passed to AreValuesEqual.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DortaRex.GalsaNex.Core.Util
{
    public static class ObjectExtensions
    {
        public static IEnumerable<string> GetChangedProperties<T>(this T self, T to, params string[] ignoreList) where T : class
        {
            var t = typeof(T);
            foreach (var pi in t.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetProperty)
                                .Where(p => p.CanRead && !ignoreList.Contains(p.Name)))
            {
                var selfValue = pi.GetValue(self, null);
                var toValue = pi.GetValue(to, null);

                if (!AreValuesEqual(selfValue, toValue))
                    yield return pi.Name;
            }
        }

        private static bool CanDirectlyCompare(Type type)
        {
            return typeof(IComparable).IsAssignableFrom(type) || type.IsPrimitive || type.IsValueType;
        }

        /// <summary>
        /// A lone null means unequal; otherwise CompareTo is used, then element-wise SequenceEqual
        /// for object sequences, then object.Equals, so two nulls count as equal. E.g. 5 and 5
        /// compare to 0, so they are equal.
        /// </summary>
        private static bool AreValuesEqual(object valueA, object valueB)
        {
            if (valueA == null && valueB != null || valueA != null && valueB == null) return false;
            var comparableA = valueA as IComparable;
            if (comparableA != null) return comparableA.CompareTo(valueB) == 0;
            var enumerableA = valueA as IEnumerable<object>;
            if (enumerableA != null) return enumerableA.SequenceEqual(valueB as IEnumerable<object>);

            return object.Equals(valueA, valueB);
        }

    }
}
