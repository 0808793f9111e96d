/*
 * Holds a fixed set of time-zone codes with their display names and looks a name up by code. The
 * codes and names are kept in one flat array of alternating code and name entries, which is turned
 * into a dictionary once, when the class initializes. GetTimeZone returns an empty string for
 * blank or unknown codes instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Utils
{
	public static class TimeZoneCodes
	{
		#region members



		#endregion //end members

        // Convert a pair-delimited list of keys and values into a dictionary
        // E.g. { "a", "b", "c", "d" } -> { "a".."b", "c":"d" }
        private static Dictionary<T, T> ListToDictionary<T>(IEnumerable<T> items)
        {
            var evenKeys = items.Where((s, i) => i % 2 == 0);
            var oddValues = items.Where((s, i) => i % 2 == 1);
            // Zip stops at the shorter sequence, so a trailing key with no value is dropped.
            var keyValue = evenKeys.Zip(oddValues, (k, v) => new KeyValuePair<T, T>(k,v));
            // A repeated key makes ToDictionary throw, which here would fail the class's static
            // initialization.
            var dict = keyValue.ToDictionary(kv => kv.Key, kv => kv.Value);
            return dict;
        }

        static string[] _timezones = new[] { "GMT", "GMT", "ATLANTIC", "Atlantic Time", "EASTERN", "Eastern Time", "CENTRAL", "Central Time", "MOUNTAIN", "Mountain Time", "ARIZONA", "Arizona", "PACIFIC", "Pacific Time", "ALASKA", "Alaska", "HAWAII", "Hawaii" };

        /// <summary>
        /// This must stay declared after _timezones, because static fields initialize in textual
        /// order and an earlier position would pass null.
        /// </summary>
        static Dictionary<string, string> _timezonesMap = ListToDictionary(_timezones);

        #region methods

        /// <summary>
        /// Returns the flat array itself, with codes and names interleaved, not just the codes.
        /// Changes a caller makes to it do not reach the map, which has already been built.
        /// </summary>
        public static string[] GetTimeZones()
        {
            return _timezones;
        }

        public static string GetTimeZone(string code)
        {
            if (String.IsNullOrWhiteSpace(code))
            {
                return String.Empty;
            }

            // Lookup is case-sensitive: "EASTERN" gives "Eastern Time", while "eastern" gives an
            // empty string.
            if (!_timezonesMap.ContainsKey(code))
            {
                return String.Empty;
            }
            return _timezonesMap[code];
        }

        #endregion //end methods
    }
}
