/*
 * Describes one built-in vital sign: its code, alternate names, legend labels for multi-part
 * entry, numeric bounds, entry type and allowed list values. It can also carry an optional
 * organization VitalSign. GetDetailsString turns the entry type into a short hint of what may be
 * entered.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class VitalSignBuiltIn
    {
        public VitalSignBuiltIn(string code, string altNames, string legends
            , decimal? minVal, decimal? maxVal
            , bool require2Entry = false
            , VitalSign.VitalEntryType entryType = VitalSign.VitalEntryType.Text
            , List<VitalSign.VitalListValue> availValues = null, VitalSign vital = null)
        {
            this.Code = code;  
            this.MinValue = minVal;
            this.MaxValue = maxVal;
            this.RequireTwo = require2Entry;
            // Comma lists are split with empty entries dropped and no trimming. A null list gives
            // an empty array, and "TMP,TEMPERATURE" gives two names.
            this.AltNames = (altNames ?? string.Empty).Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            this.LegendNames = (legends ?? string.Empty).Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            this.AvailableValues = availValues;
            this.EntryType = entryType;
            this.Vital = vital;
        }

        public string[] AltNames { get; private set; }
        public List<VitalSign.VitalListValue> AvailableValues { get; private set; }
        public string Code { get; private set; }

        public VitalSign.VitalEntryType EntryType { get; private set; }
        public string[] LegendNames { get; private set; }
        public decimal? MaxValue { get; private set; }
        public decimal? MinValue { get; private set; }
        public bool RequireTwo { get; private set; }
        public VitalSign Vital { get; private set; }

        public string GetDetailsString()
        {
            switch(EntryType)
            {
                case VitalSign.VitalEntryType.Number:
                    // A missing bound prints as 0, and the format keeps up to three decimals, so
                    // bounds 0 and 150 give "Value Between 0 and 150".
                    return string.Format("Value Between {0:0.###} and {1:0.###}", MinValue.GetValueOrDefault(), MaxValue.GetValueOrDefault());
                case VitalSign.VitalEntryType.YesNo:
                    return "Yes or No";
                case VitalSign.VitalEntryType.List:
                    // Joins the list codes with commas; Select needs AvailableValues to be
                    // non-null here.
                    return $"Values: {String.Join(",", AvailableValues.Select(x => x.Code))}";
                default: 
                    return string.Empty;
            }
        }

        public override string ToString()
        {
            return this.Code;
        }
    }
}
