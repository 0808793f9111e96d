using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Generic helpers for enum descriptions, parsing and flags.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The default value finding mechanism of the enum.
        /// </summary>
        public static string Description(this Enum value)
        {
            // The lookup uses the member name from ToString. For a combined or undefined value
            // GetField returns null, and this line then throws NullReferenceException.
            var items = (DescriptionAttribute[])value
                .GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Falls back to the member name when there is no DescriptionAttribute.
            return items.Length > 0 ? items[0].Description : value.ToString();
        }

        #region Parsing
        /// <summary>
        /// Parses a string into its enum value equivalent. or it returns the provided default.
        /// </summary>
        /// <typeparam name="TEnum">The type of enum we're parsing into.</typeparam>
        /// <param name="strValue">The string value we're parsing.</param>
        /// <param name="defaultValue">The default value to return, if the parsing does not succeed.</param>
        /// <returns></returns>
        public static TEnum TryParse<TEnum>(this string strValue, TEnum defaultValue) where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            var tryParse = TryParse<TEnum>(strValue);
            return tryParse != null ? (TEnum)tryParse : defaultValue;
        }

        /// <summary>
        /// Parses a string into its enum value equivalent. or it returns NULL.
        /// </summary>
        /// <typeparam name="TEnum">The type of enum we're parsing into.</typeparam>
        /// <param name="strValue">The string value we're parsing.</param>
        /// <returns>A nullable enum value.</returns>
        public static TEnum? TryParse<TEnum>(this string strValue) where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            var type = typeof(TEnum);
            if (!type.IsEnum)
                throw new ArgumentException("TEnum must be an Enum type");

            // Parsing is case-insensitive. IsDefined rejects numeric strings and combined flag
            // text, so "A, B" returns null.
            if (!string.IsNullOrWhiteSpace(strValue) &&
                Enum.TryParse(strValue, true, out TEnum u) &&
                Enum.IsDefined(type, u))
            {
                return u;
            }
            // Either the value parameter is null or there was no match in the Enum.
            return null;
        }

        /// <summary>
        /// Parses a string into its enum value equivalent ordered by alphabet.
        /// </summary>
        /// <typeparam name="TEnum">The type of enum we're parsing into.</typeparam>
        /// <param name="strValues">The string value we're parsing.</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        public static IEnumerable<TEnum> TryParseList<TEnum>(this string strValues, char separator = ',') where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            // Duplicates collapse through the HashSet. Tokens that do not parse are skipped
            // silently.
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("TEnum must be an Enum type");

            var results = new HashSet<TEnum>();
            if (string.IsNullOrWhiteSpace(strValues))
            {
                return results;
            }
            // Entries are not trimmed, but Enum.TryParse tolerates surrounding spaces.
            var values = strValues.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var value in values)
            {
                var parsed = TryParse<TEnum>(value);
                if (parsed != null)
                    results.Add((TEnum)parsed);
            }
            // The result is ordered by name in ascending order.
            return results.OrderBy(x => x.ToString());
        }

        /// <summary>
        /// Parses a string into an enum flags value.
        /// </summary>
        /// <typeparam name="TEnum">The type of enum we're parsing into.</typeparam>
        /// <param name="strValues">The string value we're parsing.</param>
        /// <param name="defaultValue">The default value to return, if the parsing does not succeed.</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        public static TEnum TryParseFlags<TEnum>(string strValues, TEnum defaultValue, char separator = ',') where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            var parsed = TryParseList<TEnum>(strValues, separator);
            // The dynamic OR works on the underlying integral values. The default value is only
            // returned when there are no valid tokens.
            return parsed.Any() ? parsed.Aggregate(default(TEnum), (acc, v) => (TEnum)((dynamic)acc | (dynamic)v)) : defaultValue;
        }

        /// <summary>
        /// Converts the enum to string representation.
        /// </summary>
        /// <typeparam name="TEnum">The type of enum we're converting.</typeparam>
        /// <param name="values">The values.</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        public static string ToString<TEnum>(this IEnumerable<TEnum> values, string separator = ",") where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("TEnum must be an Enum type");

            if (values == null || !values.Any())
            {
                return string.Empty;
            }
            // Duplicates are removed. Order follows first appearance in values.
            return string.Join(separator, values.Distinct());
        }

        /// <summary>
        /// Converts the enum to description string representation.
        /// </summary>
        /// <typeparam name="TEnum">The type of enum we're converting.</typeparam>
        /// <param name="values">The values.</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        public static string ToDescriptionString<TEnum>(IEnumerable<TEnum> values, string separator = ", ") where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("TEnum must be an Enum type");

            if (values == null || !values.Any())
            {
                return string.Empty;
            }
            return string.Join(separator, values.Distinct().Cast<Enum>().Select(x => x.Description()));
        }

        /// <summary>
        /// Converts enum value to description.
        /// </summary>
        /// <param name="enumType">The enum type.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string ValueToDescription(Type enumType, string value)
        {
            // A non-enum type or an unparsable value returns the input text unchanged.
            if (!enumType.IsEnum)
                return value;
            try
            {
                // Enum.Parse is case-sensitive here, unlike TryParse above.
                var enumValue = Enum.Parse(enumType, value) as Enum;
                return enumValue?.Description() ?? value;
            }
            catch
            {
                return value;
            }
        }

        #endregion 

        #region Flags

        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="exclude">The values to exclude.</param>
        /// <returns></returns>
        public static IEnumerable<Enum> GetFlags(this Enum input, params Enum[] exclude)
        {
            // HasFlag is true for a zero-valued member with any input, so a None-style member is
            // always yielded unless it is excluded.
            foreach (Enum value in Enum.GetValues(input.GetType()))
            {
                if (exclude?.Contains(value) != true && input.HasFlag(value))
                {
                    yield return value;
                }
            }
        }
        #endregion Flags

        #region Values

        /// <summary>
        /// Gets the values of the specified enum.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">TEnum must be an Enum type.</exception>
        public static IEnumerable<TEnum> GetValues<TEnum>() where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("TEnum must be an Enum type");

            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                yield return value;
            }
        }
        #endregion Values
    }
}
