using System;
using System.Text;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Returns the String representation of the specified System.Decimal value,
        ///  omitting trailing zeros that don't have an impact on the value.
        /// </summary>
        /// <param name="value"> The decimal value for string conversion.</param>
        /// <returns>Returns the String representation of the specified System.Decimal value,
        ///  omitting trailing zeros that don't have an impact on the value.
        /// </returns>
        public static string ToStringWithoutTrailingZeros(this decimal value)
        {
            // Dividing by 1 with 28 zeros leaves the value unchanged but drops trailing zeros from
            // the scale. For example, 1.500m becomes 1.5.
            var result = value / 1.0000000000000000000000000000M;
            if(result - Math.Truncate(result) == 0M)
            {
                // A whole number gets one decimal place back, so 2m prints as "2.0".
                result = result * 1.0M;
            }

            return result.ToString();
        }

        public static int GetDecimalPlaces(this decimal self)
        {
            // Reads the scale byte of the decimal's flags. Dividing by 1 with 28 zeros
            // normalises the scale, so 1.50m reports 1 place.
            return BitConverter.GetBytes(decimal.GetBits(self / 1.0000000000000000000000000000M)[3])[2];
        }
    }
}
