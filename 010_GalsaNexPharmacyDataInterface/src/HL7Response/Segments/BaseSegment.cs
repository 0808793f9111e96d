/*
 * Reads typed values out of an NHapi GenericSegment held by derived segment classes. Each typed
 * getter goes through a GetStringValue overload, which unwraps Varies containers down to a
 * GenericPrimitive at field, repetition, component or subcomponent depth. The getter then converts
 * that text to a date, decimal or int. When the text is missing or does not convert, it falls back
 * to a default the caller supplies.
 */
using NHapi.Base.Model;
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public abstract class BaseSegment
    {
        /// <summary>
        /// The wrapped segment. It is set once by the constructor and read by every getter.
        /// </summary>
        protected GenericSegment _seg;

        protected BaseSegment(GenericSegment seg)
        {
            _seg = seg;
        }

        protected DateTime? GetDateValue(int fieldIdx, int idx = 0, DateTime? defaultValue = null)
        {
            return GetDateValue(GetStringValue(fieldIdx, idx, ""), defaultValue);
        }

        protected DateTime? GetDateValue(int fieldIdx, int idx, int colIdx, DateTime? defaultValue = null)
        {
            return GetDateValue(GetStringValue(fieldIdx, idx, colIdx, ""), defaultValue);
        }

        /// <summary>
        /// An 8-character value is cut 4-2-2 into a hyphenated date, and a 12-character value also
        /// gets a space and hours:minutes. Any other length, including 14-digit values with
        /// seconds, returns defaultValue, and so do the all-zero forms. A value of the right length
        /// that is not a date makes DateTime.Parse throw.
        /// </summary>
        private DateTime? GetDateValue(string rawValue, DateTime? defaultValue)
        {
            if (rawValue == null)
                return defaultValue;

            string dateString;
            if (rawValue.Length == 8 && rawValue != "00000000") dateString = rawValue.Substring(0, 4) + "-" + rawValue.Substring(4, 2) + "-" + rawValue.Substring(6, 2);
            else if (rawValue.Length == 12 && rawValue != "000000000000") dateString = rawValue.Substring(0, 4) + "-" + rawValue.Substring(4, 2) + "-" + rawValue.Substring(6, 2) + " " + rawValue.Substring(8, 2) + ":" + rawValue.Substring(10, 2);
            else return defaultValue;

            return DateTime.Parse(dateString);
        }

        /// <summary>
        /// Parsing uses decimal.TryParse with the current culture. A missing field arrives as ""
        /// and so yields defaultValue.
        /// </summary>
        protected decimal? GetDecimalValue(int fieldIdx, int idx = 0, decimal? defaultValue = null)
        {
            decimal rawValue;
            if (decimal.TryParse(GetStringValue(fieldIdx, idx, ""), out rawValue))
            {
                return rawValue;
            }
            return defaultValue;
        }

        /// <summary>
        /// Follows the same pattern with int.TryParse, so a fractional or out-of-range number also
        /// yields defaultValue.
        /// </summary>
        protected int? GetIntValue(int fieldIdx, int idx = 0, int? defaultValue = null)
        {
            int rawValue;
            if (int.TryParse(GetStringValue(fieldIdx, idx, ""), out rawValue))
            {
                return rawValue;
            }
            return defaultValue;
        }

        /// <summary>
        /// Any exception from the field lookup or the casts is swallowed and becomes defaultValue,
        /// for example a composite field or an index past the segment. A null primitive value also
        /// becomes defaultValue.
        /// </summary>
        protected string GetStringValue(int fieldIdx, int idx = 0, string defaultValue = null)
        {
            try
            {
                return ((GenericPrimitive)((Varies)_seg.GetField(fieldIdx, idx)).Data).Value ?? defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Reads one component of a composite field. This overload has no catch, unlike the
        /// two-index overload, so a non-composite field or a bad component index throws to the
        /// caller.
        /// </summary>
        protected string GetStringValue(int fieldIdx, int idx, int colIdx, string defaultValue = null)
        {
            return ((GenericPrimitive)((Varies)((GenericComposite)((Varies)_seg.GetField(fieldIdx, idx)).Data)[colIdx]).Data).Value ?? defaultValue;
        }

        /// <summary>
        /// Reads subcomponent arrayIdx of component colIdx. It returns defaultValue when the field
        /// has no repetitions or the component is not itself a composite. Otherwise it returns the
        /// primitive's value, even when that value is null.
        /// </summary>
        protected string GetStringValue(int fieldIdx, int idx, int colIdx, int arrayIdx, string defaultValue = null)
        {
            if (_seg.GetTotalFieldRepetitionsUsed(fieldIdx) == 0) 
                return defaultValue;  //field has no data at all

            var fieldData = (GenericComposite)((Varies)_seg.GetField(fieldIdx, idx)).Data;
            if (fieldData[colIdx] is GenericComposite || fieldData[colIdx] is Varies)
            {
                if (((Varies)fieldData[colIdx]).Data is GenericComposite)
                {
                    return ((GenericPrimitive)((Varies)((GenericComposite)((Varies)fieldData[colIdx]).Data)[arrayIdx]).Data).Value;
                }
                return defaultValue;
            }
            return defaultValue;
        }

        /// <summary>
        /// Number of repetitions the field holds (0 when it is empty).
        /// </summary>
        protected int GetFieldRepititionsUsed(int fieldIdx)
        {
            return _seg.GetTotalFieldRepetitionsUsed(fieldIdx);
        }

        /// <summary>
        /// Returns one string per repetition, and an empty array when fieldIdx is beyond
        /// NumFields(). Each repetition is cast to GenericPrimitive, so a composite repetition
        /// throws.
        /// </summary>
        protected string[] GetAllStringValues(int fieldIdx)
        {
            var totalRepetition = 0;
            if (_seg.NumFields() >= fieldIdx)
            {
                totalRepetition = _seg.GetTotalFieldRepetitionsUsed(fieldIdx);
            }
            var result = new string[totalRepetition];
            for (int i = 0; i < totalRepetition; i++)
            {
                var val = (GenericPrimitive)((Varies)_seg.GetField(fieldIdx, i)).Data;
                result[i] = val.Value;
            }
            return result;
        }
    }
}
