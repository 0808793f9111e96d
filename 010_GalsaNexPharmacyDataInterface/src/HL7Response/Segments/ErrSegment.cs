/*
 * Builds an error segment line from its properties, starting from a default error code and
 * severity.
 */
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class ErrSegment
    {
        public int? ErrorCode { get; set; }
        public string ErrorLocation { get; set; }
        /// <summary>
        /// The default error code is built through the int constructor, so its Identifier is the
        /// number's digits and its ToString emits only those digits.
        /// </summary>
        public CweDataType Hl7ErrorCode { get; set; } = new CweDataType(207);
        /// <summary>
        /// string.Format renders the enum by member name, so the default writes "E" in the fourth
        /// field.
        /// </summary>
        public ErrSeverity Severity { get; set; } = ErrSeverity.E;
        public CweDataType ApplicationErrorCode { get; set; }
        public string ApplicationErrorParameter { get; set; }
        public string DiagnosticInformation { get; set; }
        public string UserMessage { get; set; }
        public string InformPersonIndicator { get; set; }
        public string OverrideType { get; set; }
        public string OverrideReasonCode { get; set; }
        public string HelpDeskContactPoint { get; set; }

        public override string ToString()
        {
            // A null ErrorCode, a null ApplicationErrorCode and null texts all render as empty
            // fields. The CweDataType values are written through their own ToString, which already
            // encodes them.
            var str = string.Format("ERR|{0}|{1}|{2}|{3}|{4}",
                this.ErrorCode,                 //1 Error Code and Location
                HL7Util.EncodeHL7(this.ErrorLocation),          //2 SegmentID/FieldID/ComponentID/SubComponentID 
                this.Hl7ErrorCode,              //3 HL7 Error Code
                this.Severity,                  //4 Severity
                this.ApplicationErrorCode       //5 Application Error Code and Message
            );
            str += "|" + HL7Util.EncodeHL7(this.ApplicationErrorParameter);
            str += "|" + HL7Util.EncodeHL7(this.DiagnosticInformation);
            str += "|" + HL7Util.EncodeHL7(this.UserMessage);
            // InformPersonIndicator is appended without encoding, unlike the other text fields
            // after it.
            str += "|" + this.InformPersonIndicator;
            str += "|" + HL7Util.EncodeHL7(this.OverrideType);
            str += "|" + HL7Util.EncodeHL7(this.OverrideReasonCode);
            str += "|" + HL7Util.EncodeHL7(this.HelpDeskContactPoint);

            // The finished line is handed to EncodeHelper.CullTrailingCharacters with the field
            // separator.
            return EncodeHelper.CullTrailingCharacters(str, "|");
        }
    }
}
