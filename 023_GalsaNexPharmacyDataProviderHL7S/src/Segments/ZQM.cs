/*
 * BaseSegment wraps an NHapi GenericSegment and turns its text fields, read through
 * GetStringValue, into nullable dates, decimals and integers, returning the caller's default
 * whenever the text is absent or does not match the expected form. ZQM builds on it to expose
 * fields 1 to 7 of its segment as typed read-only properties. Each property reads the segment
 * again on every access, so nothing is cached.
 */
using System;
using System.Globalization;
using NHapi.Base.Model;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Standard.Segments
{
    internal abstract partial class BaseSegment
    {
        protected GenericSegment _seg;
        
        protected BaseSegment(GenericSegment seg)
        {
            _seg = seg;
        }
        protected DateTime? GetDateValue(int fieldIdx, int idx, DateTime? defaultValue)
        {
            return GetDateValue(GetStringValue(fieldIdx, idx, ""), defaultValue);
        }
        
        protected DateTime? GetDateValue(int fieldIdx,int idx, int colIdx,  DateTime? defaultValue)
        {
            return GetDateValue(GetStringValue(fieldIdx,idx,colIdx,""), defaultValue);
        }
        
        /// <summary>
        /// Only two shapes are accepted: 8 digits read as yyyyMMdd, and 12 digits read as
        /// yyyyMMddHHmm. They are rewritten with dashes and a colon before parsing. An all-zero
        /// value or any other length returns defaultValue.
        /// </summary>
        private DateTime? GetDateValue(string rawValue, DateTime? defaultValue)
        {
            string rawUsableValue = rawValue;
            if (rawValue == null)
                return defaultValue;
            if (rawValue.Length == 8 && rawValue != "00000000")
                rawUsableValue = string.Format("{0}-{1}-{2}", rawValue.Substring(0, 4), rawValue.Substring(4, 2),
                    rawValue.Substring(6, 2));
            else if (rawValue.Length == 12 && rawValue != "000000000000")
                rawUsableValue = string.Format("{0}-{1}-{2} {3}:{4}", rawValue.Substring(0, 4), rawValue.Substring(4, 2),
                    rawValue.Substring(6, 2), rawValue.Substring(8, 2), rawValue.Substring(10, 2));
            else
                return defaultValue;
            return DateTime.Parse(rawUsableValue);
        }

        
        protected decimal? GetDecimalValue(int fieldIdx, int idx, decimal? defaultValue)
        {
            string rawValue = GetStringValue(fieldIdx, idx, "");
            decimal parsed;
            // NumberStyles.Number with the invariant culture means "1,234.5" parses as 1234.5 on
            // any machine, and "-2" is also accepted. An empty or unparseable field yields
            // defaultValue.
            if (Decimal.TryParse(rawValue, NumberStyles.Number, CultureInfo.InvariantCulture, out parsed))
                return parsed;
            else
                return defaultValue;
        }
        protected int? GetIntValue(int fieldIdx, int idx, int? defaultValue)
        {
            string rawValue = GetStringValue(fieldIdx, idx, "");
            int parsed=0;
            // This uses Int32.TryParse's default style and the current culture, unlike the decimal
            // reader above.
            if (Int32.TryParse(rawValue, out parsed))
                return parsed;
            else
                return defaultValue;
        }
    }
    
    internal class ZQM : BaseSegment
    {

        public ZQM(GenericSegment seg) : base(seg)
        {
        }
        
        public string InternalOrderId
        {
            get { return GetStringValue(1, 0, null); }
        }
        public string OldRXNumber
        {
            get { return GetStringValue(2, 0, null); }
        }
        public string BarCode
        {
            get { return GetStringValue(3, 0, null); }
        }
        public bool? RecordSite
        {
            get { 
            	// A missing field gives null. Only an exact "Y" gives true, so "N", "y" or any
            	// other text gives false.
            	var value = GetStringValue(4, 0, null); 
				if (value == null) 
					return null;
				else
					return value == "Y";
			}
        }
        public bool? SelfAdmin
        {
            get { 
            	var value = GetStringValue(5, 0, null); 
				if (value == null) 
					return null;
				else
					return value == "Y";
			}
        }
        public string[] VitalsToRecord
        {
            get { 
				// Comma-separated codes are split with empty pieces dropped, so "BP,,HR" gives
				// ["BP","HR"] and a missing field gives an empty array, never null.
				return GetStringValue(6, 0, "").Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
				}
        }
        public string HazardLevel
        {
            // A missing field gives an empty string rather than null, unlike the first three
            // string properties.
            get{ return GetStringValue(7, 0, ""); }
        }
    }

}
