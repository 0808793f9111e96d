using System;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1.Segments
{
    /// <summary>
    /// QS1 Pharmacy HL7 Custom Segment.
    /// </summary>
    class ZMT_QT : BaseSegment
    {
        /// <summary>
        /// The segment field this wrapper reads; every property reads component positions inside
        /// this one field.
        /// </summary>
        private int _seqNo;

        /// <summary>
        /// fieldIdx picks which timing field of the segment is wrapped, for example 1 for schedule
        /// 2 in ZMT.
        /// </summary>
        public ZMT_QT(GenericSegment seg, int fieldIdx)
            : base(seg)
        {
            _seqNo = fieldIdx;
        }

        /// <summary>
        /// Quantity Timing Code
        /// 
        /// Example: "Q48H^30 17,22,26,30^35:2-35:5"
        /// </summary>
        public string HOACode
        {
            // Sub-component 0 of component 1; for the example above that would be "Q48H" while
            // HOATimes is the next sub-component.
            get { return GetStringValue(_seqNo, 0, 1, 0); }
        }

        /// <summary>
        /// Times of the Day this is done.
        /// </summary>
        public string HOATimes
        {
            get { return GetStringValue(_seqNo, 0, 1, 1); }
        }

        public string HOADays
        {
            // Component 7 is read whole, with no sub-component split.
            get { return GetStringValue(_seqNo, 0, 7); }
        }

        public DateTime? StartDate
        {
            get { return GetDateValue(_seqNo, 0, 3); }
        }

        public DateTime? EndDate
        {
            get { return GetDateValue(_seqNo, 0, 4); }
        }
    }
}
