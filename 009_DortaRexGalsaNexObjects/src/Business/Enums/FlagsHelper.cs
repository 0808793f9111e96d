/*
 * Converts between flag enums and ';'-separated lists of member names. The code unboxes through
 * object to Int32, so T must be an enum whose underlying type is int. ConvertFlagsToString writes
 * each set member found by GetListOfOptions, and ParseStringToFlags ORs the names back together.
 * With A = 1 and B = 2, the value 3 becomes "A;B" and parses back to 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public static class FlagsHelper
    {
        /// <summary>
        /// Parses the string to define value as a combination of flags.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="str"></param>
        /// <returns></returns>
        public static T ParseStringToFlags<T>(string str, T zeroValue)
            where T : struct
        {
            T value = zeroValue;
            if (string.IsNullOrWhiteSpace(str))
                return value;

            string[] codes = str.Split(';');
            foreach (string flagCode in codes)
            {
                // Tokens that fail to parse are skipped, and parsing is case-sensitive. Each
                // result is ORed onto zeroValue, so any bits zeroValue already holds are kept.
                if (Enum.TryParse(flagCode, out T flagValue))
                {
                    value = (T)Enum.ToObject(typeof(T), (Int32)(object)value | (Int32)(object)flagValue);
                }
            }
            return value;
        }
        public static string ConvertFlagsToString<T>(T value)
            where T : struct
        {
            List<T> options = GetListOfOptions(value);
            return string.Join(";", options);
        }
        public static List<T> GetListOfOptions<T>(T value)
            where T : struct
        {
            List<T> flagValues = new List<T>();
            foreach (T flagValue in Enum.GetValues(typeof(T)))
            {
                // Zero-valued members are skipped. A member counts only when all of its bits are
                // set, so defined combinations are listed alongside their parts.
                if (!flagValue.Equals(default(T)) && (((Int32)(object)value & (Int32)(object)flagValue) == (Int32)((object)flagValue)))
                {
                    flagValues.Add(flagValue);
                }
            }
            return flagValues;
        }
    }
}
