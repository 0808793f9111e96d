/*
 * Adds SafeDataReader helpers that turn database nulls and SQL date boundary values into null.
 */
using DortaRex.GalsaNex.Core.Data;
using System;
using System.Data.SqlTypes;

namespace DortaRex.GalsaNex.Objects
{
    public static class DataReaderExtensions
    {
        public static bool IsDBNull(this SafeDataReader dataReader, string columnName)
        {
            var value = dataReader[columnName];
            return (value == DBNull.Value) || (value == null);
        }

        public static DateTime? GetDateTimeOrNull(this SafeDataReader @this, string columnName)
        {
            if (IsDBNull(@this, columnName))
            {
                return null;
            }

            var value = @this.GetDateTime(columnName);

            // Values within one second of SqlDateTime.MaxValue, or later, become null, and so does
            // a value equal to SqlDateTime.MinValue. For example, half a second below the maximum
            // gives 0.5 s, which is at most 1 s, so null is returned.
            if (SqlDateTime.MaxValue.Value - value <= TimeSpan.FromSeconds(1)
                || value == SqlDateTime.MinValue)
            {
                return null;
            }

            return value;
        }
    }
}
