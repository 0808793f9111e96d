using GalsaNex.Pharmacy.DataInterface.Data;
using System;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    /// <summary>
    /// ORC segment: order control (1), placer and filler order numbers (2, 3), entered by (10),
    /// ordering provider (12) and effective time (15), joined by "|" with trailing empty fields
    /// trimmed. Values are written as given (callers encode them).
    /// </summary>
    public class OrcSegment
    {
        public string OrderControl { get; set; }
        public string PlacerOrderNumber { get; set; }
        public string FillerOrderNumber { get; set; }
        public string EnteredBy { get; set; }
        public string OrderingProvider { get; set; }
        public string OrderEffectiveDateTime { get; set; }

        public string ToHl7String()
        {
            var fields = new string[16];
            fields[0] = "ORC";
            fields[1] = OrderControl;
            fields[2] = PlacerOrderNumber;
            fields[3] = FillerOrderNumber;
            fields[10] = EnteredBy;
            fields[12] = OrderingProvider;
            fields[15] = OrderEffectiveDateTime;
            return String.Join("|", fields).TrimEnd('|');
        }

        public override string ToString()
        {
            return ToHl7String();
        }

        /// <summary>
        /// A refill request (RF) for the reorder's order, entered by its requestor.
        /// </summary>
        public static OrcSegment Get(ReorderData reorder)
        {
            return new OrcSegment
            {
                OrderControl = "RF",
                PlacerOrderNumber = HL7Util.EncodeHL7(reorder.RXCode),
                FillerOrderNumber = HL7Util.EncodeHL7(reorder.TreatmentUniqueId),
                EnteredBy = "^" + HL7Util.EncodeHL7(reorder.RequestorLastName) + "^" + HL7Util.EncodeHL7(reorder.RequestorFirstName),
                OrderEffectiveDateTime = reorder.TreatmentStartDate.ToString("yyyyMMddHHmmss")
            };
        }
    }
}
