using NHapi.Base.Model;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Standard.Segments
{
    /// <summary>
    /// The text getters the typed getters of ZQM.cs read through: a field repetition's value, or a
    /// component of it, from the parsed generic segment.
    /// </summary>
    internal abstract partial class BaseSegment
    {
        /// <summary>
        /// The value of repetition idx of the field; the default when the field is empty or absent.
        /// </summary>
        protected string GetStringValue(int fieldIdx, int idx, string defaultValue)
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
        /// Component colIdx of repetition idx of the field; the default when it is empty or absent.
        /// </summary>
        protected string GetStringValue(int fieldIdx, int idx, int colIdx, string defaultValue)
        {
            try
            {
                return ((GenericPrimitive)((Varies)((GenericComposite)((Varies)_seg.GetField(fieldIdx, idx)).Data)[colIdx]).Data).Value ?? defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
