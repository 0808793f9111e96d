/*
 * Exposes fields of a QS1 custom ZAO segment as typed read-only properties over the NHapi
 * GenericSegment handed to BaseSegment. Each getter calls a base helper with a fixed field
 * position and 0 on every access, and nothing is cached. Text fields go through GetStringValue
 * with "" as the last argument. Date fields go through GetDateValue and come back as nullable
 * DateTime. The class holds no state of its own, so its properties can be read in any order.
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
    class ZAO : BaseSegment
    {
        /// <summary>
        /// Hands the segment to BaseSegment unchanged; no field is read or checked at construction.
        /// </summary>
        public ZAO(GenericSegment seg)
            : base(seg)
        {
        }

        public string OriginalOrderNo
        {
            get { return GetStringValue(1, 0, ""); }
        }

        /// <summary>
        /// The date getters return DateTime?, so callers must allow for a null instead of assuming
        /// a default date.
        /// </summary>
        public DateTime? OriginalOrderDate
        {
            get { return GetDateValue(2, 0); }
        }

        public DateTime? StartDate
        {
            get { return GetDateValue(5, 0); }
        }


        /// <summary>
        /// The stop date comes from position 6, directly after StartDate at 5; positions 3 and 4
        /// have no property in this class.
        /// </summary>
        public DateTime? StopDate
        {
            get { return GetDateValue(6, 0); }
        }

        /// <summary>
        /// Sig1 – Int. Doc. SIG 1
        /// </summary>
        public string Sig1
        {
            get { return GetStringValue(8, 0, ""); }
        }

        /// <summary>
        /// Sig2 – Int. Doc. SIG 2
        /// </summary>
        public string Sig2
        {
            get { return GetStringValue(9, 0, ""); }
        }

        /// <summary>
        /// HOACodeDispense Code Driven
        /// </summary>
        public string HOACode
        {
            get { return GetStringValue(10, 0, ""); }
        }

        public string OrderPassTimes
        {
            get { return GetStringValue(12, 0,""); }
        }

        /// <summary>
        /// Positions 12 and 13 are read separately; the override is returned as its own string and
        /// is not merged with OrderPassTimes here.
        /// </summary>
        public string OrderPassTimesOverride
        {
            get { return GetStringValue(13, 0, ""); }
        }

        public string OrderRepeat
        {
            get { return GetStringValue(14, 0, ""); }
        }

        public string PRN
        {
            get { return GetStringValue(15, 0, ""); }
        }

        public string DaysOfWeek
        {
            get { return GetStringValue(16, 0, ""); }
        }

        public string OrderType
        {
            get { return GetStringValue(17, 0, ""); }
        }

        public string OrderNumber
        {
            get { return GetStringValue(18, 0, ""); }
        }

        public string RxStatus
        {
            get { return GetStringValue(19, 0, ""); }
        }

    }
}
