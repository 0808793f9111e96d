/*
 * Wraps a QS1 ZR1 segment and reads by field position on each access, with no state of its own. It
 * exposes an order number, a drug code, a strength, a patient-record interface field and the last
 * fill date.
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
    class ZR1 : BaseSegment
    {
        public ZR1(GenericSegment seg)
            : base(seg)
        {
        }
        
        public string PlacerOrderNo
        {
            get { return GetStringValue(1, 0, ""); }
        }

        public string BrandDrugCode
        {
            // No "" default is passed here, unlike PlacerOrderNo, so the two-argument overload's
            // result for an empty field is returned as is.
            get { return GetStringValue(2, 0); }
        }

        public string DrugStrength
        {
            get { return GetStringValue(5, 0); }
        }

        public string InterfaceFieldFromPatientRecord
        {
            get { return GetStringValue(3, 0); }
        }

        /// <summary>
        /// Date of the last medication fill.
        /// </summary>
        public DateTime? LastFillDate
        {
            // Nullable, so a caller must handle the case of no last fill date.
            get { return GetDateValue(4, 0); }
        }
   }
}
