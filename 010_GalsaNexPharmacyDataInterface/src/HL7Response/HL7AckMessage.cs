/*
 * Builds HL7 error acknowledgements and reads the header and segment lines of raw HL7 messages.
 * HL7AckMessage holds the fields of a received acknowledgement. Its static GetErrorResponseMessage
 * turns an exception plus the original message into MSH, MSA and ERR segments joined by CRLF.
 * GalsaNexHl7Parser keeps the raw text and its parsed MSH header, with static helpers to split a
 * message into lines and read fields with defaults.
 */
using System;
using System.Xml.Serialization;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response
{
    [Serializable]
    public class HL7AckMessage
    {
        public string RawMessage { get; set; }

        public string MshSegment { get; set; }

        public MsaSegment MsaSegment { get; set; }

        public ErrSegment ErrSegment { get; set; }

        public string MessageControlId { get; set; }
        public DateTime DateTimeOfMessage { get; set; }
        public string MessageType { get; set; }
        public string ProcessingId { get; set; }
        public string SendingApplication { get; set; }
        public string SendingFacility { get; set; }
        public string ReceivingApplication { get; set; }
        public string ReceivingFacility { get; set; }
        public MsaAcknowledgementCode AcknowledgmentCode { get; set; }
        public Hl7ErrorCode Hl7ErrorCode { get; set; }
        public string DiagnosticInformation { get; set; }
        public string FieldSeparator { get; set; }
        public string EncodingCharacters { get; set; }
        public string Security { get; set; }
        public string VersionId { get; set; }

        public static string GetErrorResponseMessage(
            Exception err,
            string rawMessage,
            MsaAcknowledgementCode acknowledgmentCode,
            Hl7ErrorCode hl7ErrorCode,
            ErrSeverity severity,
            ApplicationErrorCode applicationErrorCode /*Must be set if MsaAcknowledgementCode.AE*/)
        {
            var msh = new MshSegment(rawMessage);
            if (string.IsNullOrEmpty(msh.VersionId)) msh.VersionId = "2.5.1";
            var msa = new MsaSegment();
            var errSeg = new ErrSegment();


            if (!string.IsNullOrEmpty(rawMessage))
            {
                if (rawMessage.Contains("MSH|"))
                {
                    // When "MSH|" is present the header is parsed anew and replaced, so the 2.5.1
                    // fallback set above applies only to messages without that marker.
                    msh = new MshSegment(rawMessage);
                    msh.SetReturnToSender();
                }
            }

            // The MSA echoes the header's control ID so the sender can match the reply to its
            // message. The exception text fills both the MSA text and the ERR user message, and
            // ERR gets the numeric error code.
            msh.MessageType = "ACK^O01";
            msa.MessageControlId = msh.MessageControlId;
            msa.AcknowledgementCode = acknowledgmentCode.ToString();
            msa.Text = err.Message;
            errSeg.Hl7ErrorCode = new CweDataType((int) hl7ErrorCode);
            errSeg.Severity = severity;
            errSeg.UserMessage = err.Message;

            return string.Format("{0}\r\n{1}\r\n{2}", msh, msa, errSeg);
        }
    }

    public class GalsaNexHl7Parser
    {
        public MshSegment Msh { get; set; }
        public string RawMessage { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <exception cref="Exception">Failed to Parse</exception>
        public GalsaNexHl7Parser(string message)
        {
            // Msh stays null when the first ten characters lack "MSH|", so callers must check it.
            // A parse failure is rethrown with the whole message attached.
            this.RawMessage = message;
            
            // Only the first ten characters are searched for "MSH|".
            if (message.Substring(0, Math.Min(10, message.Length)).Contains("MSH|"))
            {
                try
                {
                    this.Msh = new MshSegment(message);
                }
                catch (Exception er)
                {
                    throw new Exception("Failed to Parse MSH from: " + message, er);
                }
            }
        }

        /// <summary>
        /// Splits the provided Raw Message into its segment lines.
        /// </summary>
        /// <param name="message">The Raw Message</param>
        public static string[] ParseToSegments(string message)
        {
            if (message.Substring(0, Math.Min(10, message.Length)).Contains("MSH|"))
            {
                // Splits on "\r\n", '\r' or '\n'.
                return message.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            }
            // Returns null rather than an empty array when no header marker is found.
            return null;
        }

        public static string GetElement(string[] elements, int index, string defaultValue = "")
        {
            // Out-of-range indexes and null or empty elements both yield defaultValue: {"A", ""}
            // gives "A" at index 0 and the default at index 1 or 5.
            return (elements.Length > index) ? GetElement(elements[index], defaultValue) : defaultValue;
        }

        public static string GetElement(string fromValue, string defaultValue = "")
        {
            return string.IsNullOrEmpty(fromValue) ? defaultValue : fromValue;
        }
    }
}
