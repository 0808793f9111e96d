using System;
using System.Linq;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1.Segments
{
    /// <summary>
    /// QS1 Pharmacy HL7 Custom Segment.
    /// Patient route and other instructions at the patient level.  Such as which medications have been crushed.
    /// </summary>
    internal class ZP5 : BaseSegment
    {
        public ZP5(GenericSegment seg)
            : base(seg)
        {
        }

        public string SetID
        {
            // Every string field here falls back to an empty string when absent.
            get { return GetStringValue(1, 0, ""); }
        }


        /// <summary>
        /// D – Deleted
        /// I – Incorrect Link
        /// P – Previously Used Link
        /// </summary>
        public string DeleteStatus
        {
            get { return GetStringValue(2, 0, ""); }
        }

        public bool IsInactive
        {
            // Any of the three codes listed above marks the link inactive; an empty or unknown
            // status reads as active.
            get { return (new[] { "D", "I", "P" }).Contains(DeleteStatus); }
        }

        public string PatientRoute
        {
            get { return GetStringValue(3, 0, ""); }
        }

        public string PatientCrushMed
        {
            get { return GetStringValue(4, 0, ""); }
        }
    }
}
