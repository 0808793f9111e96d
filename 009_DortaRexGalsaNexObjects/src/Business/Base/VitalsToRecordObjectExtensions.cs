/*
 * Treats the six DataToRecord properties of an IVitalsToRecordObject as slots indexed 0 to 5, so
 * callers can clear, copy, list, read, write or append values by position rather than by property
 * name. GetDataToRecord and SetDataToRecord honour the object's DataToRecordCount as an upper
 * bound, while AddDataToRecord fills the first blank slot among all six whatever that count is. A
 * null target makes each method a no-op or return an empty or sentinel result instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    public static class VitalsToRecordObjectExtensions
    {
        public static void ClearDataToRecords(this IVitalsToRecordObject @this)
        {
            if (@this == null) return;
            // One chained assignment sets all six slots to null; RecordData is left untouched.
            @this.DataToRecord = @this.DataToRecord2 = @this.DataToRecord3 = @this.DataToRecord4 = @this.DataToRecord5 = @this.DataToRecord6 = null;
        }

        /// <summary>
        /// Copy Ordered Vitals to OrderedVitalsToDo from the provided Ordered Vitals
        /// </summary>
        /// <param name="vitals"></param>
        public static void CopyDataToRecordsFrom(this IVitalsToRecordObject @this, IVitalsToRecordObject vitals)
        {
            // A null on either side does nothing. Otherwise all six slots are copied as they are,
            // so a null or blank slot in the source overwrites a filled slot in the target.
            if (@this == null || vitals == null) return;
            @this.DataToRecord = vitals.DataToRecord;
            @this.DataToRecord2 = vitals.DataToRecord2;
            @this.DataToRecord3 = vitals.DataToRecord3;
            @this.DataToRecord4 = vitals.DataToRecord4;
            @this.DataToRecord5 = vitals.DataToRecord5;
            @this.DataToRecord6 = vitals.DataToRecord6;
        }

        public static string[] GetDataToRecords(this IVitalsToRecordObject @this)
        {
            // A null target gives an empty array; otherwise the array always has six entries in
            // slot order, nulls included, so position i matches index i of GetDataToRecord.
            if (@this == null) return new string[] { };
            return new string[] { @this.DataToRecord, @this.DataToRecord2, @this.DataToRecord3, @this.DataToRecord4, @this.DataToRecord5, @this.DataToRecord6 };
        }

        public static IEnumerable<string> GetNotNullDataToRecords(this IVitalsToRecordObject @this)
        {
            // The array is built right away and only the filter is deferred. It drops null, empty
            // and whitespace-only entries, so the positions of the remaining values no longer
            // match slot indexes.
            return GetDataToRecords(@this).Where(data => !string.IsNullOrWhiteSpace(data));
        }

        public static string GetDataToRecord(this IVitalsToRecordObject @this, int index)
        {
            // Only the upper bound is checked against DataToRecordCount. A negative index, or an
            // index of 6 or more when the count allows it, reaches no case and returns null.
            if (@this == null || index >= @this.DataToRecordCount) return null;
            switch (index)
            {
                case 0:
                    return @this.DataToRecord;
                case 1:
                    return @this.DataToRecord2;
                case 2:
                    return @this.DataToRecord3;
                case 3:
                    return @this.DataToRecord4;
                case 4:
                    return @this.DataToRecord5;
                case 5:
                    return @this.DataToRecord6;
            }
            return null;
        }

        public static void SetDataToRecord(this IVitalsToRecordObject @this, int index, string value)
        {
            // Out-of-range or negative indexes are ignored silently, following the same bounds as
            // GetDataToRecord.
            if (@this == null || index >= @this.DataToRecordCount) return;
            switch (index)
            {
                case 0:
                    @this.DataToRecord = value;
                    break;
                case 1:
                    @this.DataToRecord2 = value;
                    break;
                case 2:
                    @this.DataToRecord3 = value;
                    break;
                case 3:
                    @this.DataToRecord4 = value;
                    break;
                case 4:
                    @this.DataToRecord5 = value;
                    break;
                case 5:
                    @this.DataToRecord6 = value;
                    break;
            }
        }

        /// <summary>
        /// Sets one of the six <see cref="VitalsToRecordObject"/> properties, and returns the index of that property.
        /// If all six properties are already non-empty, returns -1 and does not modify the object.
        /// </summary>
        /// <param name="value">The string value to be added</param>
        /// <returns></returns>
        public static int AddDataToRecord(this IVitalsToRecordObject @this, string value)
        {
            // A blank value returns -1 before RecordData is touched.
            if (@this == null || string.IsNullOrWhiteSpace(value)) return -1;
            // RecordData is set before any slot is checked, so it stays true even when every slot
            // is full and -1 is returned.
            @this.RecordData = true;
            // Slots are tried in order and whitespace-only counts as empty. With slots 0 and 2
            // filled and slot 1 blank, the value goes into slot 1 and 1 is returned.
            if (string.IsNullOrWhiteSpace(@this.DataToRecord))
            {
                @this.DataToRecord = value;
                return 0;
            }
            if (string.IsNullOrWhiteSpace(@this.DataToRecord2))
            {
                @this.DataToRecord2 = value;
                return 1;
            }
            if (string.IsNullOrWhiteSpace(@this.DataToRecord3))
            {
                @this.DataToRecord3 = value;
                return 2;
            }
            if (string.IsNullOrWhiteSpace(@this.DataToRecord4))
            {
                @this.DataToRecord4 = value;
                return 3;
            }
            if (string.IsNullOrWhiteSpace(@this.DataToRecord5))
            {
                @this.DataToRecord5 = value;
                return 4;
            }
            if (string.IsNullOrWhiteSpace(@this.DataToRecord6))
            {
                @this.DataToRecord6 = value;
                return 5;
            }
            return -1;
        }
    }
}
