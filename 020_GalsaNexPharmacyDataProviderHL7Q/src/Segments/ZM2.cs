/*
 * Wraps a QS1 ZM2 segment and reads two of its fields by position on each access, turning field 23
 * into a flag.
 */
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1.Segments
{
    /// <summary>
    /// QS1 Pharmacy HL7 Custom Segment.
    /// </summary>
    class ZM2 : BaseSegment
    {
        public ZM2(GenericSegment seg)
            : base(seg)
        {
        }

        public bool IsShortTermOrder
        {
            // Only an exact, case-sensitive "Y" gives true; "y", "N" or "" give false.
            get { return GetStringValue(23, 0, "") == "Y"; }
        }

        public string EquivalentName
        {
            get { return GetStringValue(1, 0, ""); }
        }
    }
}
