using System;
using System.Collections.Generic;
using System.Text;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// String helpers used as extension methods.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The GUIDs of a separated list such as "g1,g2", in order and repeats kept; entries that
        /// are no GUID are skipped, and a null or empty list gives none.
        /// </summary>
        public static IEnumerable<Guid> ParseGuids(this string value, char separator)
        {
            if (string.IsNullOrEmpty(value)) yield break;
            foreach (string part in value.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                Guid guid;
                if (Guid.TryParse(part.Trim(), out guid)) yield return guid;
            }
        }

        /// <summary>
        /// The address with every character taken out that an e-mail address cannot hold (spaces,
        /// commas, semicolons, brackets, quotes, control characters...): letters, digits, '@', '.'
        /// and !#$%&amp;'*+-/=?^_`{|}~ stay.
        /// </summary>
        public static string RemoveInvalidCharactersFromEmailAddress(this string value)
        {
            if (value == null) return null;
            var result = new StringBuilder(value.Length);
            foreach (char c in value)
                if ((c < 128 && char.IsLetterOrDigit(c)) || "@.!#$%&'*+-/=?^_`{|}~".IndexOf(c) >= 0)
                    result.Append(c);
            return result.ToString();
        }
    }
}
