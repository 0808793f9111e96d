using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Keeps, for the life of the process, the object each loader returned, by its type and the
    /// arguments it was loaded with; the loader runs again only after the entry is cleared.
    /// ResilientCache uses the same memory entries and adds the offline copy on disk.
    /// </summary>
    internal static class InternalDataCache
    {
        private static readonly object _lock = new object();
        private static readonly Dictionary<Type, Dictionary<string, object>> _items = new Dictionary<Type, Dictionary<string, object>>();

        public static T GetObject<T>(ZeroParameterDelegate<T> fetchDelegate, string objKey) where T : class
        {
            return GetOrLoad(objKey, () => fetchDelegate());
        }

        public static T GetObject<T, P1>(OneParameterDelegate<T, P1> fetchDelegate, P1 param1) where T : class
        {
            return GetOrLoad(GetItemKey(param1), () => fetchDelegate(param1));
        }

        public static T GetObject<T, P1, P2>(TwoParameterDelegate<T, P1, P2> fetchDelegate, P1 param1, P2 param2) where T : class
        {
            return GetOrLoad(GetItemKey(param1) + "|" + GetItemKey(param2), () => fetchDelegate(param1, param2));
        }

        public static T GetObject<T, P1, P2, P3>(ThreeParameterDelegate<T, P1, P2, P3> fetchDelegate, P1 param1, P2 param2, P3 param3) where T : class
        {
            return GetOrLoad(GetItemKey(param1) + "|" + GetItemKey(param2) + "|" + GetItemKey(param3), () => fetchDelegate(param1, param2, param3));
        }

        public static T GetObject<T, P1, P2, P3, P4>(FourParameterDelegate<T, P1, P2, P3, P4> fetchDelegate, P1 param1, P2 param2, P3 param3, P4 param4) where T : class
        {
            return GetOrLoad(GetItemKey(param1) + "|" + GetItemKey(param2) + "|" + GetItemKey(param3) + "|" + GetItemKey(param4),
                () => fetchDelegate(param1, param2, param3, param4));
        }

        /// <summary>
        /// A failed load throws to the caller and caches nothing; a null result is not cached
        /// either, so the next call asks the server again.
        /// </summary>
        private static T GetOrLoad<T>(string key, Func<T> load) where T : class
        {
            var cached = GetCachedItem<T>(key);
            if (cached != null)
            {
                return cached;
            }

            var loaded = load();
            if (loaded != null)
            {
                SaveCachedItem(loaded, key);
            }
            return loaded;
        }

        /// <summary>
        /// The key of one argument: its text for simple values (numbers, Guids, enums, dates,
        /// strings, and types that write their own text), else its type and readable properties,
        /// so two criteria objects with the same values share an entry.
        /// </summary>
        public static string GetItemKey(object item)
        {
            if (item == null)
            {
                return "null";
            }

            var type = item.GetType();
            if (item is IConvertible || item is Guid || item is DateTimeOffset || item is TimeSpan
                || type.GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object))
            {
                return Convert.ToString(item, CultureInfo.InvariantCulture);
            }

            if (item is IEnumerable list)
            {
                return "[" + string.Join(",", list.Cast<object>().Select(GetItemKey)) + "]";
            }

            var props = type.GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .OrderBy(p => p.Name)
                .Select(p => p.Name + "=" + Convert.ToString(p.GetValue(item, null), CultureInfo.InvariantCulture));
            return type.Name + "(" + string.Join(",", props) + ")";
        }

        public static T GetCachedItem<T>(string key)
        {
            lock (_lock)
            {
                Dictionary<string, object> items;
                object item;
                if (_items.TryGetValue(typeof(T), out items) && items.TryGetValue(key, out item))
                {
                    return (T)item;
                }
                return default(T);
            }
        }

        public static void SaveCachedItem<T>(T data, string key)
        {
            lock (_lock)
            {
                Dictionary<string, object> items;
                if (!_items.TryGetValue(typeof(T), out items))
                {
                    items = new Dictionary<string, object>();
                    _items[typeof(T)] = items;
                }
                items[key] = data;
            }
        }

        public static void ClearCache<T>()
        {
            lock (_lock)
            {
                _items.Remove(typeof(T));
            }
        }

        /// <summary>
        /// Clears every cached type that is a list of T items (ContactInfoListNS for ContactInfoNS).
        /// </summary>
        public static void ClearListsOf<T>()
        {
            lock (_lock)
            {
                foreach (var type in _items.Keys.Where(t => typeof(IEnumerable<T>).IsAssignableFrom(t)).ToList())
                {
                    _items.Remove(type);
                }
            }
        }

        public static void ClearAll()
        {
            lock (_lock)
            {
                _items.Clear();
            }
        }
    }
}
