/*
 * Formats text as a phone number by keeping only its digits and choosing a layout by digit count.
 * Seven digits give "(123)-4567" and ten give "(555)123-4567". More than ten digits put the extra
 * digits after a space.
 */
using System;
using System.Text.RegularExpressions;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    class StringToPhoneConverter : GenericDataTypeConverter<string, string>
    {
        public StringToPhoneConverter()
            : base(x => PhoneNumber(x))
        {
        }

        public static string PhoneNumber(string value)
        {
            //alaways no matter what value has, return formatted value if possible
            if (string.IsNullOrWhiteSpace(value))
            {
                // Null, empty or whitespace input gives an empty string instead of passing
                // through.
                return string.Empty;
            }

            // Strips every non-digit, so "555-123-4567" becomes "5551234567" and "abc" becomes an
            // empty string, which is returned at the end.
            value = new Regex(@"\D").Replace(value, string.Empty);
            if (value.Length == 7)
            {
                return Convert.ToInt64(value).ToString("(###)-####");
            }

            if (value.Length == 10)
            {
                return Convert.ToInt64(value).ToString("(###)###-####");
            }

            if (value.Length > 10)
            {
                long number;
                if (long.TryParse(value, out number))
                {
                    // One # per extra digit makes the pattern hold exactly as many placeholders as
                    // digits, so "123456789012" prints as "(123)456-7890 12".
                    return number.ToString("(###)###-#### " + new string('#', value.Length - 10));
                }

                // Too many digits for a 64-bit number, so the digits are placed by position.
                return "(" + value.Substring(0, 3) + ")" + value.Substring(3, 3) + "-" + value.Substring(6, 4) + " " + value.Substring(10);
            }

            // Digit counts of 1–6, 8 or 9 come back as the bare digits.
            return value;
        }
    }
}
