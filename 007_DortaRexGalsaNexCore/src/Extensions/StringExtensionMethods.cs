using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DortaRex.GalsaNex.Core.Extensions
{
	public static class StringExtensionMethods
    {
        public static string Truncate(this string value, int maxLength, bool includeElipses = false)
        {
            string result = value;
            // Null, or text already within maxLength, is returned unchanged.
            if (value != null && value.Length > maxLength)
            {
                if (includeElipses && maxLength >= 3)
                {
                    // Keeps maxLength overall, counting the three dots. Example: a 10-character
                    // value with maxLength 6 gives 3 characters plus "...".
                    result = value.Remove(maxLength - 3) + "...";
                }
                else
                {
                    result = value.Remove(maxLength);
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces in between two delimeter strings.
        /// </summary>
        /// <param name="value">The value being manipulated.</param>
        /// <param name="startString">The start string of the match. This will not be replaced. Usually, a start or begin xml tag, etc, that should remain intact for future processing.</param>
        /// <param name="endString">The end string to match. This will also not be replaced. It will be the next tag or whatever else should be in place.</param>
        /// <param name="newValue">The new value to replace the delimited area with.</param>
        public static string ReplaceDelimited(this string value, string startString, string endString, string newValue)
        {
            // A null start marker means the very beginning of the text, so the new value is placed
            // from position zero.
            int startPos = startString == null ? 0 : value.IndexOf(startString);
            if (startPos < 0) { throw new System.ArgumentException("Start string not found.", "startString"); }

            // The end marker is searched only after the start marker, so an earlier copy of it is
            // ignored. A null end marker means the rest of the text.
            int endPos = endString == null ? value.Length : value.IndexOf(endString, startPos + (startString ?? "").Length);
            if (endPos < 0) { throw new System.ArgumentException("End string not found.", "endString"); }

            // Both markers are kept around newValue. Only the text strictly between them is
            // replaced.
            return value.Substring(0, startPos + (startString ?? "").Length)
                   + newValue
                   + value.Substring(endPos, value.Length - endPos);
        }

        /// <summary>
        /// Gets the area delimited between two strings.
        /// </summary>
        /// <param name="value">The value being manipulated.</param>
        /// <param name="startString">The start string of the match. This will not be part of the returned delimited area.</param>
        /// <param name="endString">The end string to match. This will also not be part of the returned delimited area.</param>
        public static string GetDelimited(this string value, string startString, string endString)
        {
            int startPos = startString == null ? 0 : value.IndexOf(startString);
            if (startPos < 0) { throw new System.ArgumentException("Start string not found.", "startString"); }

            int endPos = endString == null ? value.Length : value.IndexOf(endString, startPos + (startString ?? "").Length);
            if (endPos < 0) { throw new System.ArgumentException("End string not found.", "endString"); }

            // Skips the start marker's length so neither marker is returned. Example: "a<b>xy</b>"
            // with "<b>" and "</b>" gives start 1, end 7, and returns 7-1-3 = 3 characters, "xy".
            return value.Substring(startPos + (startString ?? "").Length, endPos - startPos - (startString ?? "").Length);
        }

        public static System.Guid GetSafeGuid(this DataRow row, string colName)
        {
            // A database null maps to Guid.Empty. Text is parsed, and Parse throws on a malformed
            // value. Any other value is cast as a Guid.
            if (row[colName] is System.DBNull)
                return System.Guid.Empty;
            else if (row[colName] is string)
                return System.Guid.Parse((string)row[colName]);
            else
                return (System.Guid)row[colName];
        }

        public static string ToClear(this int[] value)
        {
            // Each int is cast to a single UTF-16 code unit, so values above 0xFFFF lose their
            // high bits.
            return new string(value.Select(x => (char)x).ToArray());

        }
    }
}
