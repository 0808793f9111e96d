/*
 * Wraps a QS1 ZRX segment and reads a dispense code and cycle start and end dates from fields 1, 2
 * and 6. These are the same positions ZMT uses for its matching properties.
 */
using System;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1.Segments
{
    /// <summary>
    /// QS1 Pharmacy HL7 Custom Segment.
    /// </summary>
    class ZRX : BaseSegment
    {
        public ZRX(GenericSegment seg)
            : base(seg)
        {
        }

        public string DispenseCode
        {
            get { return GetStringValue(1, 0, ""); }
        }

        public DateTime? CycleStartDate
        {
            get { return GetDateValue(2, 0); }
        }

        /// <summary>
        /// Positions 3 to 5 are not read; the end date comes from field 6.
        /// </summary>
        public DateTime? CycleEndDate
        {
            get { return GetDateValue(6, 0); }
        }
    }
}
