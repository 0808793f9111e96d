/*
 * Renders an acknowledgment segment line from six properties.
 */
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class MsaSegment
    {
        public string AcknowledgementCode { get; set; }
        public string MessageControlId { get; set; }
        public string Text { get; set; }
        public int ExpectedSequenceNumber { get; set; }
        public string DelayedAcknowledgmentType { get; set; }
        public string ErrorCondition { get; set; }

        public override string ToString()
        {
            // ExpectedSequenceNumber is a non-nullable int, so the fourth field is always written,
            // as "0" when unset. Only Text and ErrorCondition pass through HL7Util.EncodeHL7.
            var str = string.Format("MSA|{0}|{1}|{2}|{3}|{4}|{5}",
                this.AcknowledgementCode, 
                this.MessageControlId, 
                HL7Util.EncodeHL7(this.Text),
                this.ExpectedSequenceNumber, 
                this.DelayedAcknowledgmentType,
                HL7Util.EncodeHL7(this.ErrorCondition));

            return EncodeHelper.CullTrailingCharacters(str, "|");
        }
    }
}
