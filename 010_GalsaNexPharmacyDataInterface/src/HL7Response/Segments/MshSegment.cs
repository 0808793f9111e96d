/*
 * Models the message header. The parsing constructor fills the properties from the first line of
 * an incoming message, and SetReturnToSender swaps the application and facility pairs. ToHl7String
 * writes the properties back out as a header line, assigning a control id when none is set.
 * Properties that are not parsed keep their initializer values.
 */
using System;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments
{
    public class MshSegment
    {
        /// <summary>
        /// These are the encoding characters. The parsing constructor replaces them with the
        /// incoming message's value.
        /// </summary>
        public string Delimiters { get; set; } = @"^~\&";
        public string SendingApplication { get; set; }

        public string SendingFacility { get; set; }
        public string SendingFacilityId { get; set; }

        public string ReceivingApplication { get; set; }
        public string ReceivingFacility { get; set; }
        public string ReceivingFaciltyPharamcyAlcCode { get; set; }

        /// <summary>
        /// Captured when the instance is created, not when the line is rendered.
        /// </summary>
        public DateTime DateTimeOfMessage { get; set; } = DateTime.Now;
        public string Security { get; set; }
        //Message type data type is either a CM or a composite consisting of: <message code (ID)> ^
        //<trigger event (ID)> ^
        //<message structure (ID)>
        public string MessageType { get; set; } = "ACK^O01";
        /// <summary>
        /// When set, its ToString is written in place of MessageType.
        /// </summary>
        public MsgType MessageTypeCode { get; set; }
        public string MessageControlId { get; set; }
        public string ProcessingId { get; set; } = "P";
        public string VersionId { get; set; } = "2.5";

        public string SequenceNumber { get; set; }
        public string ContinuationPointer { get; set; }
        public string AcceptAcknowledgmentType { get; set; }
        public string ApplicationAcknowledgmentType { get; set; }
        public string CountryCode { get; set; }
        public string CharacterSet { get; set; } = "ASCII";
        public string PrincipalLanguageOfMessage { get; set; }
        public string AlternateCharacterSetHandlingScheme { get; set; }
        public string MessageProfileIdentifier { get; set; }

        public MshSegment()
        {
            this.SendingApplication = "GalsaNex";
            MessageType = "ACK";
        }

        public MshSegment(string message)
        {
            // The message must be at least ten characters long, or Substring throws. If "MSH|" is
            // not within the first ten characters, nothing is parsed and every property keeps its
            // initializer.
            if (message.Substring(0, 10).Contains("MSH|"))
            {
                // Splits on CR or LF and reads only the first non-empty line.
                string mshStr = message.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries)[0];
                if (mshStr.Substring(0, 10).Contains("MSH|"))
                {
                    // Splitting on '|' makes parts[0] "MSH" and parts[1] the encoding characters,
                    // so parts[n] holds header field n+1. Parts 1 through 11 are indexed directly,
                    // so a header with fewer than twelve parts throws IndexOutOfRangeException.
                    string[] parts = mshStr.Split('|');

                    Delimiters = GalsaNexHl7Parser.GetElement(parts[1], @"^~\&");
                    SendingApplication = GalsaNexHl7Parser.GetElement(parts[2]);
                    SendingFacility = GalsaNexHl7Parser.GetElement(parts[3]);
                    // SendingFacilityId is the first '^' component of the facility, or the whole
                    // facility when it has no components.
                    this.SendingFacilityId = SendingFacility.Contains("^") ? SendingFacility.Split(new[]{'^'})[0]: SendingFacility;
                    ReceivingApplication = GalsaNexHl7Parser.GetElement(parts[4], "GalsaNex");
                    ReceivingFacility = GalsaNexHl7Parser.GetElement(parts[5]);
                    // Applies the same first-component rule to the receiving facility.
                    ReceivingFaciltyPharamcyAlcCode = ReceivingFacility.Contains("^") ? ReceivingFacility.Split(new[] { '^' })[0] : ReceivingFacility;
                    // Only the first 14 characters are parsed, so any fractional seconds or zone
                    // offset after them are dropped. A shorter value makes Substring throw. The
                    // default passed in is the current local time in the same format.
                    DateTimeOfMessage = DateTime.ParseExact(GalsaNexHl7Parser.GetElement(parts[6], DateTime.Now.ToString("yyyyMMddHHmmss")).Substring(0, 14), "yyyyMMddHHmmss", null);
                    Security = GalsaNexHl7Parser.GetElement(parts, 7);
                    MessageType = GalsaNexHl7Parser.GetElement(parts[8]);
                    MessageControlId = GalsaNexHl7Parser.GetElement(parts[9]);
                    ProcessingId = GalsaNexHl7Parser.GetElement(parts[10], "P");
                    VersionId = GalsaNexHl7Parser.GetElement(parts[11], "2.5");

                    SequenceNumber = GalsaNexHl7Parser.GetElement(parts, 12);
                    ContinuationPointer = GalsaNexHl7Parser.GetElement(parts, 13);
                    AcceptAcknowledgmentType = GalsaNexHl7Parser.GetElement(parts, 14);
                    ApplicationAcknowledgmentType = GalsaNexHl7Parser.GetElement(parts, 15);
                    CountryCode = GalsaNexHl7Parser.GetElement(parts, 16);
                    // This replaces the "ASCII" initializer with whatever the array overload
                    // returns for field 18.
                    CharacterSet = GalsaNexHl7Parser.GetElement(parts, 17);
                    PrincipalLanguageOfMessage = GalsaNexHl7Parser.GetElement(parts, 18);
                    AlternateCharacterSetHandlingScheme = GalsaNexHl7Parser.GetElement(parts, 19);
                    MessageProfileIdentifier = GalsaNexHl7Parser.GetElement(parts, 20);
                }
            }
        }

        public string ToHl7String()
        {
            // Assigns ProviderUtils.NextMessageId on the first render and stores it on the
            // instance, so later calls to ToHl7String or ToString reuse the same id.
            if(string.IsNullOrEmpty(MessageControlId))
            {
                MessageControlId = ProviderUtils.NextMessageId.ToString();
            }
            var receivingFacilityStr =  ReceivingFacility;
            var messageTypeStr = MessageTypeCode != null ? MessageTypeCode.ToString() : MessageType;
            // Only SendingApplication and Security pass through HL7Util.EncodeHL7. The facilities,
            // the receiving application and the message type are written raw, so their '^'
            // components survive. The date is formatted from the local DateTime as yyyyMMddHHmmss.
            var str = string.Format("MSH|{0}|{1}|{2}|{3}|{4}|{5:yyyyMMddHHmmss}|{6}|{7}|",
                this.Delimiters,
                HL7Util.EncodeHL7(SendingApplication), 
                SendingFacility, 
                ReceivingApplication,
                receivingFacilityStr, 
                DateTimeOfMessage, 
                HL7Util.EncodeHL7(Security), 
                messageTypeStr
                );
            // The control id goes directly after the pipe that ends the format string, which makes
            // it field 10.
            str += this.MessageControlId;
            str += "|" + ProcessingId;
            str += "|" + VersionId;
            str += "|" + SequenceNumber;

            str += "|" + ContinuationPointer;
            str += "|" + AcceptAcknowledgmentType;
            str += "|" + ApplicationAcknowledgmentType;
            str += "|" + CountryCode;
            str += "|" + CharacterSet;

            str += "|" + PrincipalLanguageOfMessage;
            str += "|" + AlternateCharacterSetHandlingScheme;
            str += "|" + MessageProfileIdentifier;

            // The assembled line is handed to EncodeHelper.CullTrailingCharacters with the field
            // separator.
            return EncodeHelper.CullTrailingCharacters(str, "|");
        }

        public override string ToString()
        {
            return this.ToHl7String();
        }

        /// <summary>
        /// Exchanges the sending and receiving application and facility values. SendingFacilityId
        /// and ReceivingFaciltyPharamcyAlcCode are not touched and keep their parsed values.
        /// </summary>
        public void SetReturnToSender()
        {
            var sendingApp = this.SendingApplication;
            var sendFacility = this.SendingFacility;
            var receivingApp = this.ReceivingApplication;
            var receivingFacility = this.ReceivingFacility;

            this.SendingApplication = receivingApp;
            this.SendingFacility = receivingFacility;
            this.ReceivingApplication = sendingApp;
            this.ReceivingFacility = sendFacility;
        }
    }
}
