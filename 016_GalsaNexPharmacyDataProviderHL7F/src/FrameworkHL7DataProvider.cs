/*
 * Runs an HL7 v2.5 interface in both directions. Inbound, StartMonitor opens a socket listener
 * whose messages go through HandleReceivedMessage to the base provider; the base then calls the
 * overrides here to turn PID/PV1 into patient data and ORC/RXE/TQ1 plus the ZPI and ZAS Z-segments
 * into treatment data, and GetReplyMsg builds the ACK. Outbound, InsertReorder and
 * InsertOrderChange fill OMP^O09 templates and send them with SendHL7Message, which retries on
 * timeouts. The Provider Parameters read and write string settings through Config, and booleans
 * are stored as "Y"/"N". The static transaction counter is shared by every outgoing message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataProvider.HL7.Framework.Segments;
using NHapi.Base;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V25.Group;
using NHapi.Model.V25.Message;
using NHapi.Model.V25.Segment;
using NHapi.Model.V25.Datatype;

using SegmentParameters = System.Collections.Generic.Dictionary<string, string>;
using System.Globalization;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework
{
    /// <summary>
    /// Every boolean setting compares the stored string with "Y" exactly, so any other stored
    /// value, including lower-case "y", reads as false.
    /// </summary>
    public class FrameworkHL7DataProvider : BaseHL7EventProvider_25, IUploadDataProvider, ICoreProvider
    {
        /// <summary>
        /// Seeded once per process and post-incremented for each outgoing message in InsertReorder
        /// and InsertOrderChange. Because it is static, every instance of the provider draws from
        /// the same sequence of MSH-10 control ids.
        /// </summary>
        private static int _transId = ProviderUtils.GetTransactionIdSeed();

        /// <summary>
        /// Thrown by PopulateOrderData when RequireZPISegment is on, the message has neither a ZPI
        /// nor a ZAS segment, and SuppressZPIError is off.
        /// </summary>
        public class ZPISegmentMissingException : Exception
        {
            public ZPISegmentMissingException(string msg):base(msg)
            {

            }
        }

        #region ICoreProvider Members

        /// <summary>
        /// A non-null value is what IsMonitorActive reports as an active monitor. It is created
        /// once in StartMonitor and disposed and cleared in StopMonitor.
        /// </summary>
        SocketClient _hl7Socket;
        /// <summary>
        /// Replays the messages in InputMessageFile into this provider's own listener. It is
        /// rebuilt on every StartMonitor and disposed in StopMonitor.
        /// </summary>
        HL7TestMessageSender _msgSender;

        public FrameworkHL7DataProvider():base("FWLTC")
        {
        }

        #region Provider Parameters

        /// <summary>
        /// Used as the address of both the inbound SocketClient and the test sender's target, so
        /// the two always point at the same endpoint.
        /// </summary>
        public string IPAddress
        {
            get
            {
                return Config.GetValue("IPAddress", "localhost");
            }
            set
            {
                Config.SetValue("IPAddress", value);
            }
        }

        /// <summary>
        /// Int32.Parse throws a FormatException if the stored value is not an integer. The default
        /// is 6001.
        /// </summary>
        public int ListenPortNumber
        {
            get
            {
                return Int32.Parse(Config.GetValue("ListenPortNumber", "6001"));
            }
            set
            {
                Config.SetValue("ListenPortNumber", value.ToString());
            }
        }

        /// <summary>
        /// The outbound destination for SendHL7Message. It defaults to empty, so no reorder or
        /// order change can reach a pharmacy until it is configured.
        /// </summary>
        public string ServerIPAddress
        {
            get
            {
                return Config.GetValue("ServerIPAddress", "");
            }
            set
            {
                Config.SetValue("ServerIPAddress", value);
            }
        }

        /// <summary>
        /// The outbound port, default 9005. It is parsed like ListenPortNumber and throws on
        /// non-numeric values.
        /// </summary>
        public int ServerPortNumber
        {
            get
            {
                return Int32.Parse(Config.GetValue("ServerPortNumber", "9005"));
            }
            set
            {
                Config.SetValue("ServerPortNumber", value.ToString());
            }
        }

        /// <summary>
        /// Read by GetRoomNumber. When on, the floor text is put directly in front of the room with
        /// no separator.
        /// </summary>
        public bool IncludeFloorIndicator
        {
            get
            {
                return Config.GetValue("IncludeFloorIndicator", "Y") == "Y";
            }
            set
            {
                Config.SetValue("IncludeFloorIndicator", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Read by GetRoomNumber. When on and a bed is present, the bed is appended after a dash.
        /// </summary>
        public bool IncludeBedIndicator
        {
            get
            {
                return Config.GetValue("IncludeBedIndicator", "Y") == "Y";
            }
            set
            {
                Config.SetValue("IncludeBedIndicator", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Only affects orders that take their start from ORC-11 (order effective date). The ORC-9
        /// fallback in PopulateOrderData always copies the start into CycleStartDate.
        /// </summary>
        public bool TreatStartDateAsCycleDate
        {
            get
            {
                return Config.GetValue("TreatStartDateAsCycleDate", "Y") == "Y";
            }
            set
            {
                Config.SetValue("TreatStartDateAsCycleDate", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When on, PopulateOrderData copies the ZPI TimesPerDay value onto the order. Otherwise
        /// that value is ignored.
        /// </summary>
        public bool ValidateTimesPerDay
        {
            get
            {
                return Config.GetValue("ValidateTimesPerDay", "N") == "Y";
            }
            set
            {
                Config.SetValue("ValidateTimesPerDay", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// A text view over UseBothRXandRoAsBarCode and UseRXNumberAsBarCode. The getter gives the
        /// combined mode precedence. The setter compares case-insensitively, and any unrecognised
        /// text, "Reorder Number" included, clears both flags. A null value throws at ToUpper.
        /// </summary>
        public string BarcodeSource
        {
            get
            {
                if (UseBothRXandRoAsBarCode)
                {
                    return "BOTH RX and Reorder number";
                }
                else if (UseRXNumberAsBarCode)
                {
                    return "RX Number";
                }
                else
                {
                    return "Reorder Number";
                }
            }
            set
            {
                switch (value.ToUpper())
                {
                    case "BOTH RX AND REORDER NUMBER":
                        UseRXNumberAsBarCode = false;
                        UseBothRXandRoAsBarCode = true;
                        break;
                    case "RX NUMBER":
                        UseBothRXandRoAsBarCode = false;
                        UseRXNumberAsBarCode = true;
                        break;
                    default:
                        UseBothRXandRoAsBarCode = false;
                        UseRXNumberAsBarCode = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Used in PopulateOrderData only while UseBothRXandRoAsBarCode is off. When the combined
        /// mode is on, the barcode is built from the reorder number whatever this flag says.
        /// </summary>
        public bool UseRXNumberAsBarCode
        {
            get
            {
                return Config.GetValue("UseRXNumberAsBarCode", "N") == "Y";
            }
            set
            {
                Config.SetValue("UseRXNumberAsBarCode", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When on, the barcode is built from the patient's initials plus the reorder number, and
        /// the RX number is kept in AltBarCode.
        /// </summary>
        public bool UseBothRXandRoAsBarCode
        {
            get
            {
                return Config.GetValue("UseBothRXandRoAsBarCode", "N") == "Y";
            }
            set
            {
                Config.SetValue("UseBothRXandRoAsBarCode", value ? "Y" : "N");
            }
        }
        
        /// <summary>
        /// Selects notes with the "RE" code in GetNotesFromMessage. Together with
        /// IncludeAdditionalRxLabel, it makes PopulateOrderData request all notes without a code
        /// filter.
        /// </summary>
        public bool IncludeRXNotes
        {
            get
            {
                return Config.GetValue("IncludeRXNotes", "N") == "Y";
            }
            set
            {
                Config.SetValue("IncludeRXNotes", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under the key "IncludeAdnlRXNotes". Until that key is written, its default
        /// follows IncludeRXNotes, so turning on RX notes also turns this on. Alone, it selects
        /// notes with the "PI" code.
        /// </summary>
        public bool IncludeAdditionalRxLabel
        {
            get
            {
                return Config.GetValue("IncludeAdnlRXNotes", (IncludeRXNotes ? "Y" : "N")) == "Y";
            }
            set
            {
                Config.SetValue("IncludeAdnlRXNotes", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Copied as is onto every TreatmentData built by PopulateOrderData.
        /// </summary>
        public bool AllowRXMatch
        {
            get
            {
                return Config.GetValue("AllowRXMatch", "N") == "Y";
            }
            set
            {
                Config.SetValue("AllowRXMatch", value ? "Y" : "N");
            }
        }
        /// <summary>
        /// A ZAS order is imported only when this is on and CategoryList has an entry for the ZAS
        /// code. Any other ZAS order is returned as not to be processed.
        /// </summary>
        public bool ImportLiteralOrders
        {
            get
            {
                return Config.GetValue("ImportLiteralOrders", "N") == "Y";
            }
            set
            {
                Config.SetValue("ImportLiteralOrders", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// For "DC" orders, PopulateOrderData replaces an end date of yesterday or earlier with the
        /// current time when this is on.
        /// </summary>
        public bool DcCurrentDateTime
        {
            get
            {
                return Config.GetValue("DcCurrentDateTime", "Y") == "Y";
            }
            set
            {
                Config.SetValue("DcCurrentDateTime", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Used for the receiving-facility macro of outbound messages whenever the reorder or order
        /// data has no PharmacyId of its own.
        /// </summary>
        public string DefaultPharmacyId
        {
            get
            {
                return Config.GetValue("DefaultPharmacyId", "");
            }
            set
            {
                Config.SetValue("DefaultPharmacyId", value);
            }
        }

        /// <summary>
        /// Read only in InsertReorder, where it turns an HL7Exception into a Success status instead
        /// of CriticalAppErrors.
        /// </summary>
        public bool SuppressHL7Errors
        {
            get
            {
                return Config.GetValue("SuppressHL7Errors", "N") == "Y";
            }
            set
            {
                Config.SetValue("SuppressHL7Errors", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// In AppendSchedule, keeps schedule entries for admin times that could not be parsed. They
        /// carry only their raw TimeCode and no TimeOfDay.
        /// </summary>
        public bool SupportCommonTimes
        {
            get
            {
                return Config.GetValue("SupportCommonTimes", "N") == "Y";
            }
            set
            {
                Config.SetValue("SupportCommonTimes", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When on, a ZPI linked RO number becomes the order's OldUniqueId as "patientId_linkedRO",
        /// which links the new order to the one it replaces.
        /// </summary>
        public bool SupportLinkedRO
        {
            get
            {
                return Config.GetValue("SupportLinkedRO", "N") == "Y";
            }
            set
            {
                Config.SetValue("SupportLinkedRO", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Passed inverted to ApplyStartDateFromTQ1 as addStartDateToSplits.
        /// </summary>
        public bool UseTQ1StartAlways
        {
            get
            {
                return Config.GetValue("UseTQ1StartAlways", "N") == "Y";
            }
            set
            {
                Config.SetValue("UseTQ1StartAlways", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When on, the RX number comes from the ZPI segment, and a missing one throws for any
        /// order that is not a ZAS supply. When off, it comes from RXE-15.
        /// </summary>
        public bool UseZPIRXNumber
        {
            get
            {
                return Config.GetValue("UseZPIRXNumber", "N") == "Y";
            }
            set
            {
                Config.SetValue("UseZPIRXNumber", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under the key "RequireZPI".
        /// </summary>
        public bool RequireZPISegment
        {
            get
            {
                return Config.GetValue("RequireZPI", "N") == "Y";
            }
            set
            {
                Config.SetValue("RequireZPI", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When a required ZPI is missing, this makes PopulateOrderData return false quietly
        /// instead of throwing ZPISegmentMissingException.
        /// </summary>
        public bool SuppressZPIError
        {
            get
            {
                return Config.GetValue("SuppressZPIError", "N") == "Y";
            }
            set
            {
                Config.SetValue("SuppressZPIError", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When on, any TQ1 whose first priority is "P" (see IsProfileOnly) marks the order as a
        /// supply.
        /// </summary>
        public bool TreatProfileAsSupply
        {
            get
            {
                return Config.GetValue("TreatProfileAsSupply", "N") == "Y";
            }
            set
            {
                Config.SetValue("TreatProfileAsSupply", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Defaults to on. Orders whose ZPI marks them as an extra dose are then returned as not to
        /// be processed.
        /// </summary>
        public bool ExcludeExtraDoses
        {
            get
            {
                return Config.GetValue("ExcludeExtraDoses", "Y") == "Y";
            }
            set
            {
                Config.SetValue("ExcludeExtraDoses", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// When on, an RXO indication coded in the "MDDX" alternate system provides its alternate
        /// text as the diagnosis instead of its primary text.
        /// </summary>
        public bool UseMDDXDiagnosis
        {
            get
            {
                return Config.GetValue("UseMDDXDiagnosis", "N") == "Y";
            }
            set
            {
                Config.SetValue("UseMDDXDiagnosis", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under "ExcludeBlankStations". It makes PopulatePatientData reject patients whose
        /// PV1-3 point of care is blank.
        /// </summary>
        public bool ExcludeBlankStationIdPatients
        {
            get
            {
                return Config.GetValue("ExcludeBlankStations", "N") == "Y";
            }
            set
            {
                Config.SetValue("ExcludeBlankStations", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under "ExpandLitSIGs" and defaults to on. When off, orders flagged as supplies by
        /// RXE-21 take their instructions from RXE-7 first and fall back to the TQ1 text
        /// instruction.
        /// </summary>
        public bool UseExpandedLiteralSIG
        {
            get
            {
                return Config.GetValue("ExpandLitSIGs", "Y") == "Y";
            }
            set
            {
                Config.SetValue("ExpandLitSIGs", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Stored under "IgnoreFutureRecallStartDates". It is applied near the end of
        /// PopulateOrderData, only to orders with a ZPI linked RO number.
        /// </summary>
        public bool IgnoreFutureDateRecalledOrders
        {
            get
            {
                return Config.GetValue("IgnoreFutureRecallStartDates", "N") == "Y";
            }
            set
            {
                Config.SetValue("IgnoreFutureRecallStartDates", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Copied onto every TreatmentData.
        /// </summary>
        public bool DoNotFlipSupplyOrders
        {
            get
            {
                return Config.GetValue("DoNotFlipSupplyOrders", "N") == "Y";
            }
            set
            {
                Config.SetValue("DoNotFlipSupplyOrders", value ? "Y" : "N");
            }
        }

        /// <summary>
        /// Parsed like the port settings, so a non-numeric stored value throws. The default is 24.
        /// </summary>
        public int AllowFlipDcOrdersHours
        {
            get
            {
                return Int32.Parse(Config.GetValue("AllowFlipDcOrdersHours", "24"));
            }
            set
            {
                Config.SetValue("AllowFlipDcOrdersHours", value.ToString());
            }
        }


        public bool UseUniquePatientLookup
        {
            get
            {
                return Config.GetValue("UseUniquePatientLookup", "N") == "Y";
            }
            set
            {
                Config.SetValue("UseUniquePatientLookup", value ? "Y" : "N");
            }
        }

        public bool OnlyApplyLastFillFromRf
        {
            get
            {
                return Config.GetValue("OnlyApplyLastFillFromRf", "N") == "Y";
            }
            set
            {
                Config.SetValue("OnlyApplyLastFillFromRf", value ? "Y" : "N");
            }
        }

        #endregion

        public override void Reset()
        {
            base.Reset();
        }

        public override bool IsMonitorActive
        {
            get
            {
                return _hl7Socket != null;
            }
        }

        /// <summary>
        /// The listener is created only on the first start, so repeated calls keep the existing
        /// socket and its handler. The test sender is always disposed and rebuilt. The listener
        /// closes each connection after a message, and the sender connects afresh for each one.
        /// </summary>
        public override void StartMonitor()
        {
            if (_hl7Socket == null)
            {
                _hl7Socket = new SocketClient(IPAddress, ListenPortNumber);
                _hl7Socket.HandleMessage += new SocketClient.HandleMessageEventHandler(HandleReceivedMessage);
                _hl7Socket.LeaveConnectionOpen = false;
                // 0x1C is the MLLP end-block byte, and the reply built by GetReplyMsg ends with it
                // too. The socket treats a message as complete when this byte arrives.
                _hl7Socket.TerminationCharacter = '\x1C';
                _hl7Socket.StartListening();
            }

            if (_msgSender != null)
            {
                _msgSender.Dispose();
                _msgSender = null;
            }

            // Only when an input file is configured are its messages replayed to
            // IPAddress:ListenPortNumber.
            if (!String.IsNullOrEmpty(InputMessageFile))
            {
                _msgSender = new HL7TestMessageSender(InputMessageFile);
                _msgSender.ConnectEachMessage = true;
                _msgSender.TerminationCharacter = '\x1C';
                _msgSender.Start(IPAddress, ListenPortNumber, 50);
            }

            // Called after the socket and sender are set up, so the base sees a running listener.
            base.StartMonitor();
        }

        /// <summary>
        /// Called by the socket for each framed message. Only text longer than 10 characters with
        /// "MSH|" somewhere in its first 10 is passed to the base, which leaves room for a leading
        /// frame byte. Anything else gets an empty reply.
        /// </summary>
        public string HandleReceivedMessage(string incomingMessage)
        {
            var returnValue = string.Empty;
            if (!string.IsNullOrWhiteSpace(incomingMessage) && incomingMessage.Length > 10 && incomingMessage.Substring(0, 10).Contains("MSH|"))
            {
                returnValue = HandleRawHL7Message(incomingMessage);
            }

            return returnValue;
        }

        /// <summary>
        /// Extract the message information from the provided message and return meta data about the message.
        /// </summary>
        /// <param name="rawMsg"></param>
        /// <returns></returns>
        public NHapi.Base.Model.IMessage LoadMessage(string rawMsg, out string msgType)
        {
            return base.LoadMessage(rawMsg, out msgType);
        }

        /// <summary>
        /// Builds the ACK as raw text instead of through the parser. It splits the whole incoming
        /// message on '|', where index 0 is "MSH", so segs[n] is MSH-(n+1). For
        /// "MSH|^~\&amp;|A|B|C|D|T||RDE^O11|123" that gives segs[2]="A", segs[3]="B", segs[5]="D",
        /// segs[8]="RDE^O11" and segs[9]="123". An MSH with fewer than ten fields makes the
        /// indexing throw.
        /// </summary>
        protected override string GetReplyMsg(string incomingMsg, bool success, ErrorInfo error)
        {
            var msgControlId = "";
            var receiveFacility = "";
            var receiveApp = "";
            var sendFacility = "";
            var msgType = "";

            if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
            {
                var segs = incomingMsg.Split('|');
                msgControlId = segs[9];
                receiveFacility = segs[2];
                receiveApp = segs[3];
                sendFacility = segs[5];
                var t = segs[8];
                // Takes the trigger event from MSH-9, such as "O11" from "RDE^O11", and falls back
                // to "O01" when MSH-9 has no second component.
                msgType = t.Split('^').Length > 1 ? t.Split('^')[1] : "O01";
            }

            // The reply is MLLP-framed with 0x0B at the start and 0x1C plus CR at the end. The
            // incoming MSH-6 goes to MSH-4, MSH-3 to MSH-5 and MSH-4 to MSH-6. MSA-2 echoes the
            // control id. MSA-3 receives the ErrorInfo object through its ToString, or empty when
            // it is null.
            const string template = "" + 
                "\x000BMSH|^~\\&|GalsaNex|{5}|{6}|{7}|{0}||ACK^{4}^ACK|{1}|P|2.5||||||ASCII|||" + "\r"
                + "MSA|{2}|{1}|{3}||||" + "\r" 
                + "{8}"
                + "\x001C\r";

            // Create Error Segment
            var errorString = "";
            // The ERR segment is added only when the message failed and error details exist. Its
            // title and details are HL7-escaped so that delimiters in the text cannot break the
            // segment.
            if (error != null && !success)
            {
                errorString = string.Format("ERR|||207||{0}^{1}||{2}\r", error.Name, HL7Util.EncodeHL7(error.Title),
                    HL7Util.EncodeHL7(error.Details));
            }

            // Uses local time in yyyyMMddHHmmss for MSH-7. The placeholder order matches the
            // template: {0} time, {1} control id, {2} AA or AE, {3} error, {4} trigger, {5}-{7}
            // swapped facilities and app, {8} ERR segment.
            return string.Format(template, DateTime.Now.ToString("yyyyMMddHHmmss"), msgControlId,
                success ? "AA" : "AE", error, msgType, sendFacility, receiveFacility, receiveApp,
                errorString);
        }

        /// <summary>
        /// Lets the base fill the patient first, then overrides the active status by message type.
        /// It returns false only for the blank-station rejection, and that happens after the status
        /// fields are already set.
        /// </summary>
        protected override bool PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg, IMessage msg, MessageInfo msgInfo)
        {
            base.PopulatePatientData(patient, PIDseg, PVseg, msg, msgInfo);
            
            // Discharge message, patient no longer active
            if (msgInfo.MsgType == "ADT^A03" || msgInfo.MsgType == "ADT^A23") //Patient discharged or record deleted.
            {
                // A discharge (A03) or delete (A23) ends the stay now, unless PV1-45 carries a
                // discharge time. In that case the first repetition of PV1-45 is used.
                patient.IsActive = false;
                patient.IsActiveIsAuthoritative = true;   //Discharge messages are definitive on a patients status.
                patient.DepartureDate = DateTime.Now;
                if (PVseg.DischargeDateTimeRepetitionsUsed > 0)
                {
                    patient.DepartureDate = PVseg.GetDischargeDateTime(0).Time.GetAsDate();
                }
            }
            else 
            {
                // Admit message but not a discharge, patient is active
                if (msgInfo.MsgType == "ADT^A01") //Patient admitted)
                {
                    // An admit (A01) is the only other message type that sets the active status
                    // authoritatively.
                    patient.IsActive = true;
                    patient.IsActiveIsAuthoritative = true;
                }
                else //New/change/etc message but not a discharge.  Patient is active (so far), but does not change the IsActive status.
                {
                    patient.IsActive = true;
                    patient.IsActiveIsAuthoritative = false;   //New/change messages are not definitive about a patients status.
                }
            }


            // Any non-ADT (patient related) message supplies orders and allergy information.
            if (!msgInfo.MsgType.StartsWith("ADT"))
            {
                // Order and supply messages carry no allergy or diagnosis lists for the patient,
                // so these flags keep such data from being read as complete from these messages.
                patient.IsAllergySupported = false;
                patient.IsDiagnosesSupported = false; // This may changed in future revisions if Framework sends us diagnoses as a general rule.
            }

            //Orders messages don't support diagnoses, but ADT and Diet messages do.
            if (msgInfo.MsgType.StartsWith("RDE") || msgInfo.MsgType.StartsWith("RDS"))
            {
                patient.IsDiagnosesSupported = false;
            }
       
            // The issue is recorded on the patient and false is returned, so the caller gets both
            // the reason and the rejection.
            if (ExcludeBlankStationIdPatients && string.IsNullOrWhiteSpace(PVseg.AssignedPatientLocation.PointOfCare.Value))
            {
                patient.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Patient Not imported due to blank Nursing Station Id.");
                return false;
            }

            // Prefers PID-2. Otherwise it uses the first PID-3 identifier, but only when the
            // parsed value contains '|'. It takes the second part and drops the characters before
            // its first digit, so "FAC|AB123" gives "123" and "FAC|ABC" gives "ABC". Without '|',
            // PatientID keeps whatever the base set.
            if (!String.IsNullOrEmpty(PIDseg.PatientID.IDNumber.Value))
            {
                patient.PatientID = PIDseg.PatientID.IDNumber.Value;
            }
            else if(PIDseg.PatientIdentifierListRepetitionsUsed > 0)
            {
                string tempId = PIDseg.GetPatientIdentifierList(0).IDNumber.Value;
                if (!string.IsNullOrEmpty(tempId) && tempId.Contains("|"))
                {
                    string[] rawIdParts = tempId.Split('|');
                    if (rawIdParts.Length > 1)
                    {
                        int pos;
                        for (pos = 0; pos < rawIdParts[1].Length; pos++)
                        {
                            if (rawIdParts[1][pos] >= '0' && rawIdParts[1][pos] <= '9')
                                break;
                        }
                        if (pos < rawIdParts[1].Length)
                        {
                            patient.PatientID = rawIdParts[1].Substring(pos);
                        }
                        else
                        {
                            patient.PatientID = rawIdParts[1];
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True when any TQ1 in the message has "P" as its first priority. A message without TQ1
        /// segments, where the list is null, counts as false.
        /// </summary>
        protected bool IsPseudoPatientProfile(IMessage msg)
        {
            // Determine if profile was sent as order instead of as a supply.
            var tq1Segs = FindSegmentList(msg, "TQ1");
            if (tq1Segs != null && tq1Segs.Cast<TQ1>().Any(IsProfileOnly))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// For each DG1 it takes the first non-null of DG1-3 alternate text, DG1-3 text and DG1-4
        /// description. It splits that on commas and semicolons, trims each part and skips blank
        /// parts and ones already listed. For example, "HTN; CHF" with "HTN" already listed adds
        /// only "CHF".
        /// </summary>
        protected override string[] GetDiagnosisFromMessage(IMessage msg)
        {
            var retValList = new List<string>();
            var dgSegs = FindSegmentList(msg, "DG1");
            foreach (var dg in dgSegs)
            {
                var dgSeg = (DG1)dg;
                var value = dgSeg.DiagnosisCodeDG1.AlternateText.Value ??
                    dgSeg.DiagnosisCodeDG1.Text.Value ??
                    dgSeg.DiagnosisDescription.Value;

                if (value == null) continue;

                if (!retValList.Contains(value))
                {
                    var multiSetValue = value.Split(new[]{ ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    retValList.AddRange(multiSetValue.Where(v => !string.IsNullOrWhiteSpace(v) && !retValList.Contains(v.Trim())).Select(v => v.Trim()));

                }
            }
            return retValList.ToArray();
        }

        /// <summary>
        /// Concatenates without separators except the bed dash. With floor "2", room "14" and bed
        /// "B", both flags on give "214-B", and only the bed flag gives "14-B".
        /// </summary>
        protected override string GetRoomNumber(string floor, string room, String bed)
        {
            string retVal = (IncludeFloorIndicator ? floor : "") + room;

            if (IncludeBedIndicator && !String.IsNullOrEmpty(bed))
            {
                retVal += "-" + bed;
            }
            return retVal;
        }

        /// <summary>
        /// Chooses where ORC, RXE and TQ1 come from by message type, then hands them to the
        /// overload below. RDE_O11 and RDS_O13 use their first ORDER group and drop TQ1s whose Set
        /// ID is null. Any other message reads ORC and RXE from the root and keeps every TQ1
        /// unfiltered.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, IMessage msg)
        {
            var result = true;
            newItem.DoNotFlipSupplyOrders = DoNotFlipSupplyOrders;

            if (msg is RDE_O11)
            {
                RDE_O11_ORDER order = ((RDE_O11)msg).GetORDER(0);
                ORC ORCseg = order.ORC;
                RXE RXEseg = order.RXE;
                string eventType = ORCseg.OrderControl.Value;

                var tqSegs = FindSegmentList(order, "TQ1");
                // This is really dirty, but apparently when orphan TQ1 Segments are inserted by broken systems, then the NHAPI Framework
                // inserts token TQ1 segments in the order.  These meaningless segments only have their SetID populated.  Funny no one 
                // noticed it as a problem before 10/29/2012.

                // Clean up orphan TQ1 Segments.
                List<TQ1> cleanTqSegs = new List<TQ1>();
                foreach (TQ1 castTq1Seg in tqSegs)
                {
                    if (castTq1Seg.SetIDTQ1.Value != null)
                    {
                        cleanTqSegs.Add(castTq1Seg);
                    }
                }

                result = PopulateOrderData(newItem, ORCseg, RXEseg, cleanTqSegs.ToArray(), eventType, msg);
            }
            else if (msg is RDS_O13) //Supply
            {
                var supplyMsg = (RDS_O13)msg;
                RDS_O13_ORDER order = supplyMsg.GetORDER(0);
                ORC ORCseg = order.ORC;
                // For supply messages, RXE is searched across the whole message instead of taken
                // from the ORDER group.
                RXE RXEseg = FindFirstSegment<RXE>(supplyMsg, "RXE");
                string eventType = ORCseg.OrderControl.Value;

                var tqSegs = FindSegmentList(order, "TQ1");
                // This is really dirty, but apparently when orphan TQ1 Segments are inserted by broken systems, then the NHAPI Framework
                // inserts token TQ1 segments in the order.  These meaningless segments only have their SetID populated.  Funny no one 
                // noticed it as a problem before 10/29/2012.

                // Clean up orphan TQ1 Segments.
                List<TQ1> cleanTqSegs = new List<TQ1>();
                foreach (TQ1 castTq1Seg in tqSegs)
                {
                    if (castTq1Seg.SetIDTQ1.Value != null)
                    {
                        cleanTqSegs.Add(castTq1Seg);
                    }
                }

                result = PopulateOrderData(newItem, ORCseg, RXEseg, cleanTqSegs.ToArray(), eventType, msg);
            }
            else
            {
                var ORCseg = (ORC)msg.GetStructure("ORC");
                var RXEseg = (RXE)msg.GetStructure("RXE");
                var eventType = ORCseg.OrderControl.Value;
                var TQsegs = msg.GetAll("TQ1");
                result = PopulateOrderData(newItem, ORCseg, RXEseg, TQsegs, eventType, msg);
            }
            return result;
        }

        /// <summary>
        /// Builds the order from ORC, RXE, TQ1 and the Z-segments. Returning false asks the caller
        /// not to import it (held, cancelled, excluded extra dose, unimported ZAS, or a suppressed
        /// ZPI error). Missing RXE data or a missing RX number throws instead. The TQ1 array
        /// decides between a single schedule, numbered splits, or no schedule.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
        {
            bool isSupply = false;
            ZPI zpiSeg = null;
            ZAS zasSeg = null;
            bool ret = true;
            RXD rxdSeg = null;

            RXO rxoSeg = FindFirstSegment<RXO>(msg, "RXO");
            newItem.OrderControl = ORCseg.OrderControl.Value;


            // Check here to block entire message if Order Status is HD (HOLD)
            if ((ORCseg.OrderStatus.Value ?? "").Equals("HD", StringComparison.OrdinalIgnoreCase))
            {
                // A held order and a cancelled one get the same flag and the same false result.
                // The "CA" check that follows dereferences ORC-1 directly, so an empty ORC-1
                // throws there.
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false; // Block entire message from being imported.
            }

            // Check here to block entire message if Cancel; this is for onetime RX's that get a CA status on completion of administration.
            if (ORCseg.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
            {
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false; // Block entire message from being imported.
            }


            // Title and instructions both come from RXE later, so an RXE with neither give-code
            // text nor administration instructions is rejected before any parsing.
            if (RXEseg == null || (string.IsNullOrWhiteSpace(RXEseg.GiveCode.Text.Value) && RXEseg.ProviderSAdministrationInstructionsRepetitionsUsed == 0))
            {
                throw new Exception("RXE Segment is missing or incomplete.");
            }


            // The RXD segment is used only later, to fill the unit size when RXE gives no
            // strength.
            if (msg is RDS_O13)
            {
                rxdSeg = ((RDS_O13)msg).GetORDER().RXD;
             }


            // ZPI and ZAS are not part of the v2.5 model, so they are found as generic segments
            // and wrapped in their own classes. A ZAS marks the order as a supply for the checks
            // that follow.
            IStructure tmpzpi = FindFirstSegment<IStructure>(msg, "ZPI");
            IStructure tmpzas = FindFirstSegment<IStructure>(msg, "ZAS");
            if (tmpzpi != null)
            {
                zpiSeg = new ZPI((GenericSegment)tmpzpi);
            }
            
            if (tmpzas != null)
            {
                zasSeg = new ZAS((GenericSegment)tmpzas);
                isSupply = true;
            }


            // A supply with a ZAS does not need a ZPI even when one is required.
            if (zpiSeg == null && !isSupply && RequireZPISegment)
            {
                if (SuppressZPIError)
                {
                    return false;
                }
                else
                {
                    throw new ZPISegmentMissingException("ZPI Segment Missing from HL7 message.");
                }
            }

            // Prescribed Date
            if (zpiSeg != null)
            {
                // A ZPI takes precedence for the prescribed date. ORC-9 is used only when there is
                // no ZPI and its value passes IsValidDateValue.
                newItem.OrderRequestId = zpiSeg.OrderRequestId;
                newItem.PrescribedDate = zpiSeg.DateWritten;
            }
            else if (IsValidDateValue(ORCseg.DateTimeOfTransaction.Time.Value))
                newItem.PrescribedDate = ORCseg.DateTimeOfTransaction.Time.GetAsDate();

            // Build and test data
            bool processOrder = true;
            string patientFirst = "";
            string patientLast = "";

            // Build the patient's unique ID by combining the patient GUID with the Treatment UID.
            var pidSegment = FindFirstSegment<PID>(msg, "PID");
            // Unlike PopulatePatientData, this keeps the last non-empty '|' part unchanged, so
            // "FAC|AB123" gives "AB123". The result prefixes OldUniqueId and literal-order
            // UniqueIds.
            var patientId = pidSegment.GetPatientIdentifierList(0).IDNumber.Value ?? "";
            if (patientId != null && patientId.Contains("|"))
            {
                var patIdParts = patientId.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                patientId = patIdParts[patIdParts.Length - 1];
            }
            // Only the first PID-5 name is read. Its initials feed the barcode built below.
            if (pidSegment.PatientNameRepetitionsUsed > 0)
            {
                patientFirst = pidSegment.GetPatientName(0).GivenName.Value;
                patientLast = pidSegment.GetPatientName(0).FamilyName.Surname.Value;
            }

            if (IsValidDateValue(RXEseg.OriginalOrderDateTime.Time.Value))
                newItem.OriginalDate = RXEseg.OriginalOrderDateTime.Time.GetAsDate();

            newItem.AllowTypeChange = true;

            // Decode information about when the order starts.
            // OrderEffectiveDateTime represents the potential new date on the order if this message performs a RX change (COR message)
            // or represents the start date of the order.   
            if (IsValidDateValue(ORCseg.OrderEffectiveDateTime.Time.Value))
            {
                // ORC-11 is preferred as the start. When only ORC-9 is valid, the start and cycle
                // dates both come from it.
                newItem.StartDate = ORCseg.OrderEffectiveDateTime.Time.GetAsDate();
                if (TreatStartDateAsCycleDate)
                {
                    newItem.CycleStartDate = newItem.StartDate;
                }
            }
            else if (IsValidDateValue(ORCseg.DateTimeOfTransaction.Time.Value))
            {
                newItem.StartDate = ORCseg.DateTimeOfTransaction.Time.GetAsDate();
                newItem.CycleStartDate = newItem.StartDate;
            }

            // LastFillDate is filled from ORC-9 only when it has no value yet, so an earlier value
            // is not overwritten.
            if (!newItem.LastFillDate.HasValue && IsValidDateValue(ORCseg.DateTimeOfTransaction.Time.Value))
                newItem.LastFillDate = ORCseg.DateTimeOfTransaction.Time.GetAsDate();

            // ORC-3 is parsed as facility|order|reorder. For "FAC|P1|R9", UniqueId is "P1_R9" and
            // the reorder number is "R9". InsertReorder and InsertOrderChange rebuild the same
            // form by turning '_' back into '|'. With fewer than three parts, the whole value
            // becomes UniqueId and there is no reorder number.
            var parts = (ORCseg.FillerOrderNumber.EntityIdentifier.Value ?? "").Split('|');
            string reOrderNumber = null;
            if (parts.Length >= 3)
            {
                newItem.UniqueId = parts[1] + "_" + parts[2];
                reOrderNumber = parts[2];
            }
            else
            {
                newItem.UniqueId = ORCseg.FillerOrderNumber.EntityIdentifier.Value;
            }

            // A ZAS supply may lack a ZPI RX number without error, and its RXCode then stays as it
            // was.
            if (UseZPIRXNumber)
            {
                if (zpiSeg != null && zpiSeg.RXNumber != null)
                {
                    newItem.RXCode = zpiSeg.RXNumber;
                }
                else if (!isSupply)
                {
                    throw new Exception("RX Number not found in ZPI Segment.");
                }
            }
            else
            {
                newItem.RXCode = RXEseg.PrescriptionNumber.Value;
            }

            // At this point isSupply means only that a ZAS was present. An RX number equal to the
            // reorder number is replaced from the ZPI or rejected, and an empty one is rejected.
            // For example, RXE-15 "R9" with ORC-3 "FAC|P1|R9" falls back to the ZPI RX number.
            if (!isSupply)
            {
                if (!string.IsNullOrWhiteSpace(reOrderNumber) && newItem.RXCode == reOrderNumber)
                {
                    // Condition where the RX Number == the Re-order Number, implies the RX number not populated correctly.
                    if (zpiSeg != null && (!string.IsNullOrEmpty(zpiSeg.RXNumber)))
                    {
                        // Try to pull this out of the Framework ZPI segment
                        newItem.RXCode = zpiSeg.RXNumber;
                    }
                    else
                    {   //Hard break
                        throw new Exception("RX Number not found in HL7 Message");
                    }
                }
                else if (string.IsNullOrEmpty(newItem.RXCode))
                {
                    throw new Exception("RX Number not found in HL7 Message");
                }
            }

            newItem.AllowRXMatch = AllowRXMatch;

            //Special barcode processing for the ScriptDispense 4.x package, patient first name+patient last name+RO Number
            if (reOrderNumber == null)
            { //(was a change order on hand
                // Without a reorder number, the RX number is the barcode in every mode.
                newItem.BarCode = newItem.RXCode;
            }
            else if (UseRXNumberAsBarCode && !UseBothRXandRoAsBarCode)
            {
                newItem.BarCode = newItem.RXCode;
            }
            else
            {
                // Initials plus reorder number: "Jane" and "Doe" with reorder "R9" give "JDR9". A
                // missing name part just drops its letter. In the combined mode, the RX number is
                // kept in AltBarCode.
                var patientBarCode = (string.IsNullOrEmpty(patientFirst) ? "" : patientFirst.ToUpper().Substring(0, 1)) +
                                      (string.IsNullOrEmpty(patientLast) ? "" : patientLast.ToUpper().Substring(0, 1));
                newItem.BarCode = patientBarCode + reOrderNumber;
                if (UseBothRXandRoAsBarCode)
                {
                    newItem.AltBarCode = newItem.RXCode;
                }
            }

            // RXE-2 text is the title and RXE-2 identifier is the NDC. An empty identifier leaves
            // NDCNumber untouched.
            newItem.Title = RXEseg.GiveCode.Text.Value;
            if (!string.IsNullOrEmpty(RXEseg.GiveCode.Identifier.Value))
            {
                newItem.NDCNumber = RXEseg.GiveCode.Identifier.Value;
            }

            // RXE-9 "T" blocks any generic equivalent, from both RXE-27 and the RXO fallback
            // below.
            var dispenseAsIs = RXEseg.SubstitutionStatus.Value == "T";
            if (!dispenseAsIs && RXEseg.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                var genericEquivalent =
                    RXEseg.GetPharmaceuticalSubstanceAlternative(0);
                newItem.GenericEquivalent = genericEquivalent.Text.Value;
            }


            if (rxoSeg != null)
            {
                // The RXO requested give code is used as the generic only when it differs from the
                // RXE title and no generic was found yet.
                if (string.IsNullOrEmpty(newItem.GenericEquivalent) && !dispenseAsIs &&
                    newItem.Title != rxoSeg.RequestedGiveCode.Text.Value)
                {
                    newItem.GenericEquivalent =
                        rxoSeg.RequestedGiveCode.Text.Value;
                }

                // If RXO Segment is present, then import Diagnosis information.
                if (rxoSeg.IndicationRepetitionsUsed > 0)
                {
                    // Only the first RXO-20 indication is read. Its alternate text is used only
                    // for the "MDDX" coding system when UseMDDXDiagnosis is on.
                    CE firstIndication = rxoSeg.GetIndication(0);
                    if (UseMDDXDiagnosis && firstIndication.NameOfAlternateCodingSystem.Value == "MDDX")
                    {
                        newItem.Diagnosis = firstIndication.AlternateText.Value;
                    }
                    else
                    {
                        newItem.Diagnosis = firstIndication.Text.Value;
                    }

                  }
            }

            // Supply support
            newItem.DiagnosisCode = GetDiagnosisCode(msg, typeof(RXO));

            newItem.AllowScheduleCreation = true;
            // The first RXE-7 instruction is a default. The TQ1 handling below replaces it for
            // single-schedule orders and combines split text for multi-split orders.
            newItem.Instructions = ProcessHL7SpecialCharacters(RXEseg.GetProviderSAdministrationInstructions(0).Text.Value);
            // The unit size is strength plus units, such as "500" and "MG" giving "500MG". Without
            // RXE strength, a supply falls back to the RXD actual strength. A size of "0" is
            // cleared, and any blank size or form is then derived from the title by ProviderUtils.
            newItem.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
            newItem.UnitSize = RXEseg.GiveStrength.Value;

            // A blank RXE-40 leaves any supplier name already on the item in place.
            var pharmacyName = RXEseg.DispensingPharmacy.Text.Value;
            if (!string.IsNullOrEmpty(pharmacyName))
            {
                newItem.MedicationSupplierName = pharmacyName;
            }

            if (RXEseg.GiveStrengthUnits.Identifier.Value != null)
            {
                newItem.UnitSize += RXEseg.GiveStrengthUnits.Identifier.Value;
            }

            // If the order was a supply then perhaps the add actual strength or unit type in the RDS message.
            if (string.IsNullOrEmpty(newItem.UnitSize) && rxdSeg != null)
            {
                newItem.UnitSize = rxdSeg.ActualStrength.Value + rxdSeg.ActualStrengthUnit.Identifier.Value;
            }

            if (newItem.UnitSize == "0")
            {
                newItem.UnitSize = null;
            }

            if (String.IsNullOrEmpty(newItem.UnitType) || String.IsNullOrEmpty(newItem.UnitSize))
            {
                string tmpForm = null, tmpSize = null;
                ProviderUtils.CalculateDrugStrengthAndForm(newItem.Title, "", out tmpForm, out tmpSize);
                newItem.UnitSize = String.IsNullOrEmpty(newItem.UnitSize) ? tmpSize : newItem.UnitSize;
                newItem.UnitType = String.IsNullOrEmpty(newItem.UnitType) ? tmpForm : newItem.UnitType;
            }

            // Added support PRN dosage information of min/max dosage
            string minPrnDosageStr = RXEseg.GiveAmountMinimum?.Value;
            // PRN minimum and maximum doses come from RXE-4 and RXE-5. Values that fail
            // Decimal.TryParse under the current culture are skipped and do not throw.
            decimal minPrnDosageDecimal;
            if(!string.IsNullOrEmpty(minPrnDosageStr) && Decimal.TryParse(minPrnDosageStr, out minPrnDosageDecimal))
            {
                newItem.MinPRNDosage = minPrnDosageDecimal;
            }

            string maxPrnDosageStr = RXEseg.GiveAmountMaximum?.Value;
            decimal maxPrnDosageDecimal;
            if (!string.IsNullOrEmpty(maxPrnDosageStr) && Decimal.TryParse(maxPrnDosageStr, out maxPrnDosageDecimal))
            {
                newItem.MaxPRNDosage = maxPrnDosageDecimal;
            }

            DecodeControlledSubstanceCode(RXEseg.ControlledSubstanceSchedule.Identifier.Value, newItem);

            // From here on, isSupply reflects only RXE-21 "A" and no longer the ZAS. This changes
            // which source the single-TQ1 instructions come from.
            isSupply = (RXEseg.PharmacyOrderType.Value == "A");

            // The prescriber name comes from ORC first, and then GetPhysicianData fills the fuller
            // physician fields from ORC and RXE.
            newItem.Prescriber = BaseHL7EventProvider_25.GetPrescriberName(ORCseg);
            // Get full physician info from HL7 messsage
            GetPhysicianData(ORCseg, RXEseg, newItem);

            string[] hoaCodes = new string[0];
            string[] rxTypes = new string[0];

            // Set these flags only when Framework Segments are understood/present.

            if (zpiSeg != null)
            {
                // ZPI-derived flags are applied only when a ZPI exists, so messages without one
                // keep the item's existing supply and treatment values.
                if (ValidateTimesPerDay)
                {
                    newItem.TimesPerDay = zpiSeg.TimesPerDay;
                }
                // The order is a supply when any ZPI RX type entry is "S".
                newItem.IsSupply = Array.IndexOf(zpiSeg.RXTypes, "S") >= 0;
                newItem.IsTreatment = zpiSeg.IsTreatment;
                if (SupportLinkedRO && !string.IsNullOrEmpty(zpiSeg.LinkedRONumber))
                {
                    newItem.OldUniqueId = patientId + "_" + zpiSeg.LinkedRONumber;
                }
                // The ZPI admin times are matched to TQ1s by position below. A lone "P,R,N" entry
                // is dropped so that the explicit TQ1 times are used instead.
                hoaCodes = zpiSeg.AllAdminTimes;
                if (hoaCodes.Length == 1 && hoaCodes[0].Equals("P,R,N"))
                {
                    hoaCodes = new string[0];
                }
                rxTypes = zpiSeg.RXTypes;
                foreach (string hoac in hoaCodes)
                {
                    ProviderUtils.ApplyAdminTimeFlag(hoac, newItem);
                }

                // This portion is a hack in because ... when you stop a blood pressure in framework, they send a message with isExtraDose = Y.  
                // Not sure what that flag really means, but I would imagine that stopping an order is an extra dose of some sort.
                if (ExcludeExtraDoses && zpiSeg.IsExtraDose)
                {
                    processOrder = false;
                }

            }

            // A ZAS literal order replaces the admin times with the ZAS times and has its category
            // config applied as informational.
            if (zasSeg != null) // Supplies use ZAS Segment.
            {

                if (ImportLiteralOrders && CategoryList[zasSeg.Code] != null)
                {
                    CategoryConfigData category = CategoryList[zasSeg.Code];
                    // Prefixing with the patient id and "_LIT", such as "123_LITP1_R9", keeps
                    // literal orders apart from regular orders with the same ORC-3.
                    newItem.UniqueId = patientId + "_LIT" + newItem.UniqueId;
                    ProviderUtils.ApplyCategoryConfig(newItem, category, CategoryConfigData.ImportType.Informational);
                    hoaCodes = zasSeg.AllAdminTimes;
                }
                else
                {
                    processOrder = false; // Does not Import Literal Orders or is not in Category List, then mark order as DC.
                }
            }

            // Strings to hold Schedule, Instructions and Notes
            string notes = null;

            if (IncludeRXNotes || IncludeAdditionalRxLabel)
            {
                // Both flags request every note. One flag alone filters by its note code. The
                // joined notes start with CRLF so they can be appended directly to instruction
                // text.
                var requestedNotes = (IncludeRXNotes && IncludeAdditionalRxLabel)
                    ? GetNotesFromMessage(msg)       // No use case 
                    : GetNotesFromMessage(msg, IncludeRXNotes ? "RE" : "PI");
                if (requestedNotes.Length > 0)
                {
                    notes =
                        "\r\n" +
                        ProcessHL7SpecialCharacters(string.Join("\r\n", requestedNotes));
                }
            }

            var instructions = new List<string>();

            // By default we want use StartDate only when missing from order level if there is only one TQ1 segment
            // (i.e. one and only one split exists).
            bool addStartDateToSplits = !UseTQ1StartAlways;
            // Runs before the TQ1 branches so that the start date they compare against is already
            // settled.
            BaseHL7EventProvider_25.ApplyStartDateFromTQ1(newItem, TQsegs, addStartDateToSplits);

            // With a single TQ1 there are no splits, and the schedule goes onto the order itself.
            if (TQsegs.Length == 1)
            {
                var tq1Seg = (TQ1)TQsegs[0];

                // The profile-only check marks the order as a supply only when
                // TreatProfileAsSupply is on.
                if (TreatProfileAsSupply && IsProfileOnly(tq1Seg))
                {
                    newItem.IsSupply = true;
                }

                // TQ1-11 text is the instruction unless this is an RXE-21 supply with literal SIG
                // expansion off. In that case RXE-7 is used first.
                if (isSupply && !UseExpandedLiteralSIG)
                {
                    newItem.Instructions = ProcessHL7SpecialCharacters(RXEseg.GetProviderSAdministrationInstructions(0).Text.Value);
                    if (String.IsNullOrWhiteSpace(newItem.Instructions))
                    {
                        newItem.Instructions = ProcessHL7SpecialCharacters(tq1Seg.TextInstruction.Value);
                    }
                }
                else
                {
                    newItem.Instructions = ProcessHL7SpecialCharacters(tq1Seg.TextInstruction.Value);
                }

                // For a single TQ1, the notes are appended here, and the combination step below
                // uses this entry unchanged.
                instructions.Add(newItem.Instructions + notes);

                var isPRN = false;
                // Only the first ZPI/ZAS admin time entry applies. Without one, AppendSchedule
                // falls back to the TQ1 explicit times.
                var rawTime = hoaCodes.Length > 0 ? hoaCodes[0] : null;
                AppendSchedule(newItem, null, tq1Seg, rawTime, out isPRN);

                var rxType = rxTypes.Length > 0 ? rxTypes[0] : null;
                // Once set, PRN is never cleared here. It also becomes true from the schedule's
                // repeat pattern or priority, or from ZPI RX type "P".
                newItem.IsPRN = newItem.IsPRN || isPRN || rxType == "P";

                if (tq1Seg.EndDateTime.Time.Value != null)
                {
                    newItem.EndDate = tq1Seg.EndDateTime.Time.GetAsDate();
                }

                // The TQ1 start replaces the order start only when the order start is before 1990
                // and the TQ1 value does not begin with "00".
                if (tq1Seg.StartDateTime.Time.Value != null && !tq1Seg.StartDateTime.Time.Value.StartsWith("00") && newItem.StartDate < new DateTime(1990, 1, 1) /* indicator that start date is missing */)
                {
                    newItem.StartDate = tq1Seg.StartDateTime.Time.GetAsDate();
                }
            }
            else if (TQsegs.Length > 1)
            {
                // Each TQ1 becomes a split numbered from the current split count, so with no
                // existing splits they are SeqNo 1, 2, 3 with ids "SPLIT_1" and so on.
                var tokens = newItem.Instructions.Split(';');
                DateTime latestDate = DateTime.MinValue;

                foreach (TQ1 tq1Seg in TQsegs)
                {
                    int splitCount = newItem.Splits.Count + 1;
                    var split = newItem.Splits.CreateNew();
                    split.SeqNo = splitCount;
                    split.UniqueId = "SPLIT_" + splitCount;

                    if (TreatProfileAsSupply && IsProfileOnly(tq1Seg))
                    {
                        newItem.IsSupply = true;
                    }

                    split.Instructions = ProcessHL7SpecialCharacters(tq1Seg.TextInstruction.Value);
                    // A split start earlier than the order start is ignored, and that split then
                    // uses the order start for its schedule days.
                    if (tq1Seg.StartDateTime.Time.Value != null && !tq1Seg.StartDateTime.Time.Value.StartsWith("00") && tq1Seg.StartDateTime.Time.GetAsDate() >= newItem.StartDate)
                    {
                        split.StartDate = tq1Seg.StartDateTime.Time.GetAsDate();
                    }

                    // Notes may not always be found, they will be persistent between splits if added.

                    instructions.Add(split.Instructions);
                    // The split text enters the combined list before the notes are added, so the
                    // notes appear once at the end of the order instructions and not after every
                    // split.
                    if(!String.IsNullOrEmpty(notes))
                        split.Instructions += notes;

                    var isPRN = false;
                    // Admin times and RX types are matched by position. With three TQ1s and two
                    // ZPI time entries, the third split gets null and falls back to its own TQ1
                    // explicit times.
                    var rawTime = hoaCodes.Length >= splitCount ? hoaCodes[splitCount - 1] : null;
                    AppendSchedule(newItem, split, tq1Seg, rawTime, out isPRN);

                    var rxType = rxTypes.Length >= splitCount ? rxTypes[splitCount - 1] : null;
                    split.IsPRN = isPRN || rxType == "P";
                    newItem.IsPRN = newItem.IsPRN || split.IsPRN;

                    // The order end is the latest split end. Any split without an end raises it to
                    // MaxValue, which leaves the order EndDate unchanged after the loop.
                    if (tq1Seg.EndDateTime.Time.Value != null)
                    {
                        DateTime currentEndDate = tq1Seg.EndDateTime.Time.GetAsDate();
                        latestDate = currentEndDate > latestDate ? currentEndDate : latestDate;
                        split.EndDate = currentEndDate;
                    }
                    else
                    {
                        latestDate = DateTime.MaxValue;
                    }

                    newItem.Splits.Add(split);
                }

                // The base derives the order start from the splits after every split has been
                // added.
                BaseHL7EventProvider_25.ApplyStartDateFromSplits(newItem);
                if (latestDate < DateTime.MaxValue)
                    newItem.EndDate = latestDate;
            }
            else
            {
                // A discontinue without TQ1s still needs an end date, so it ends today.
                // KeepOlderEndDate asks that an earlier end date already stored be kept.
                if (ORCseg.OrderControl.Value == "DC")
                {
                    newItem.EndDate = DateTime.Today;
                    newItem.KeepOlderEndDate = true;
                }
                Trace(0, "NO TQ1 Segments found for message!");
            }

            // A start before 1990 means no usable start was found, so the cycle is anchored to
            // today.
            if (newItem.StartDate.Year<1990)
            {
                newItem.CycleStartDate = DateTime.Today;
            }

            //Correct for order with a cut off time as the start date.
            if (newItem.IsStartEndDateInverted)
            {
                // An end before the start is turned into a five-minute window after the start.
                // Only starts later than tomorrow at midnight also get the warning.
                newItem.EndDate = newItem.StartDate.AddMinutes(5);
                if (newItem.StartDate > DateTime.Today.AddDays(1))
                {   //This indicates an error condition, so cut off order until adjusted.
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Cutoff Date is prior to Start Date.  Please check order for accuracy.");
                }
            }

            // Several entries are numbered and joined by CRLF, with the notes appended once. For
            // example, "a" and "b" become "(1) a", CRLF, "(2) b" followed by the notes.
            if (instructions.Count == 1)
            {
                newItem.Instructions = instructions[0];
            }
            else if (instructions.Count > 0)
            {
                newItem.Instructions = "";
                if (string.IsNullOrEmpty(newItem.Instructions))
                {
                    for (int i = 0; i < instructions.Count; i++)
                    {
                        newItem.Instructions += (string.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") +
                                                String.Format("({0}) {1}",(i+1), instructions[i]);
                    }
                }
                newItem.Instructions += notes;
            }

            // If instructed, recalled orders will be ignored if they appear to have a future start date.  This feature is for facilities
            // whose backend system creates new start dates for recycled orders instead of keeping the original start date intact, while also
            // leaving the orders active.  This was found to cause problems with MPAs (since MPAs calculate MAR out to 35 days).  SO, Framework
            // introduced recycled orders are treated as of today's date.
            if (newItem.StartDate >= DateTime.Today.AddDays(1) && IgnoreFutureDateRecalledOrders && zpiSeg != null && !string.IsNullOrEmpty(zpiSeg.LinkedRONumber))
            {
                // Only orders starting tomorrow or later that have a ZPI linked RO number are
                // pulled back to today.
                Trace(2, "Future start date on Recalled order is being ignored");
                newItem.StartDate = DateTime.Today;
            }

            if (newItem.OrderControl == "DC" && DcCurrentDateTime)
            {
                // Compares the date only. An end date of yesterday or earlier becomes now, while a
                // future or same-day end date is kept.
                if (newItem.EndDate.Date <= DateTime.Today.AddDays(-1))
                {
                    newItem.EndDate = DateTime.Now;
                    newItem.KeepOlderEndDate = true;
                }
            }

            // Parse route if present
            var rxrSeg = FindFirstSegment<RXR>(msg, "RXR");
            // RXR-1 text sets Route only when present, so an existing route is not cleared.
            if (rxrSeg != null && rxrSeg.Route != null && !String.IsNullOrEmpty(rxrSeg.Route.Text.Value))
            {
                newItem.Route = rxrSeg.Route.Text.Value;
            }

            return processOrder;
        }

        /// <summary>
        /// Checks to see if this segment is part of a supply-like order (meant to be administered immediately, usually one-time) whereby the order would show up on the next profile based only
        /// on it's effective time.  Framework treats one-time orders differently than the profile, and so they sometimes show up incorrectly in the profile.
        /// </summary>
        /// <param name="tq1Seg"></param>
        /// <returns></returns>
        private bool IsProfileOnly(TQ1 tq1Seg)
        {
            // Reads only the first TQ1-9 priority and compares its identifier with "P"
            // case-sensitively. A TQ1 with no priority returns false.
            return tq1Seg.PriorityRepetitionsUsed > 0 && tq1Seg.GetPriority(0).Identifier.Value == "P";
        }

        /// <summary>
        /// Adds a schedule entry to an order.
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="newSplit"></param>
        /// <param name="TQseg"></param>
        /// <param name="rawTimes"></param>
        /// <param name="isPRN"></param>
        private void AppendSchedule(TreatmentData newItem, SplitData newSplit, TQ1 TQseg, string rawTimes, out bool isPRN)
        {
            // Set Schedule information
            var newSchedule = newItem.Schedules.CreateNew();
            // newSchedule is a template that is never added itself. Each recognised time adds a
            // clone of it to the split or the order. Decimal.Parse throws on a non-numeric TQ1-2
            // quantity.
            if (!String.IsNullOrEmpty(TQseg.Quantity.Quantity.Value))
            {
                newSchedule.Dosage =
                    Decimal.Parse(TQseg.Quantity.Quantity.Value);
            }

            // Parse text message in Repeat Pattern, this tells us how to derive the schedule
            var RP = TQseg.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value ?? "";

            // The first TQ1-3 repeat pattern is split on spaces, so "QJ135 PRN" is read as two
            // codes. The schedule days are computed from the split start, if the split has one,
            // otherwise from the order start.
            var hoaCodes = RP.Split(' ');
            var startDate = newSplit != null && newSplit.StartDate.HasValue
                ? newSplit.StartDate.Value
                : newItem.StartDate;
            CalculateScheduleDays(hoaCodes, newSchedule, startDate, out isPRN);
            // For patterns starting with "Q", any "H" is removed and the rest parsed as hours:
            // "Q4H" gives 240 minutes. "QD" fails to parse and is skipped. This sets the order,
            // not the split, so the last TQ1 with such a pattern wins.
            if (RP.StartsWith("Q") && RP.Length > 1)
            {
                int minWait;
                if (Int32.TryParse((RP.Replace("H", "").Substring(1)), out minWait))
                {
                    newItem.MinWaitMinutes = minWait * 60;
                }
            }

            // TQ1-9 "PRN" is checked only when the repeat pattern did not already mark PRN.
            if (!isPRN)
            {
                if (TQseg.PriorityRepetitionsUsed > 0)
                    isPRN = TQseg.GetPriority(0).Identifier.Value == "PRN";
            }

            string[] timesArray;
            // Admin times from the ZPI or ZAS take priority. When they are absent or consist only
            // of commas, the comma-separated TQ1-4 explicit times are used.
            if (String.IsNullOrEmpty(rawTimes) || String.IsNullOrEmpty(rawTimes.Replace(",", "")) /* Framework inserts non-information 'PRN,R,N' raw datio at times.  muy bad.*/)
            {
                // Actual Times given in the TQ1 Segment.
                List<string> explicitTimes = new List<string>();
                foreach (TM tq1TimeVal in TQseg.GetExplicitTime())
                {
                    if (!string.IsNullOrEmpty(tq1TimeVal.Value))
                    {
                        foreach (var timeValue in tq1TimeVal.Value.Split(','))
                        {
                            explicitTimes.Add(timeValue);
                        }
                    }
                }
                timesArray = explicitTimes.ToArray();
            }
            else
            {
                // This removes the special case of administration times that ended in a comma.
                int countTimes = rawTimes.TrimEnd(':', '-', ' ', '*').Split(',').Length;
                // Counts entries with and without empty ones after trimming trailing ':', '-', ' '
                // and '*'. For "0800,,2000*", that is 3 against 2, so the order gets a processing
                // flag and a "Verify the schedule." issue.
                var adminTimesArray = rawTimes.TrimEnd(':', '-', ' ', '*').Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                timesArray = adminTimesArray;
                if (countTimes != adminTimesArray.Length)
                {
                    newItem.SetFlag(ProcessingFlags.OrderReviewSet);
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "Verify the schedule.");
                }
            }

            var invalidAdminTimeList = new List<string>();

            // Times go onto the split's schedules when a split is given, otherwise onto the
            // order's.
            var scheduleList = newSplit != null ? newSplit.Schedules : newItem.Schedules;
            // Split administration times at comma since this is how we serialize multiple times into a single string 
            foreach (var rawTime in timesArray)
            {
                string timeWarning = "";
                DateTime? adminTimeEnd = null;
                // CalculateAdminTime can return a time, a warning, both or neither. Each
                // combination decides below whether a schedule is added.
                var adminTime =
                    ProviderUtils.CalculateAdminTime(rawTime, ref timeWarning, ref adminTimeEnd);
                // A time or a warning produces a schedule clone carrying the raw code. Only a
                // parsed time sets TimeOfDay and TimeOfDayEnd.
                if (adminTime != null || timeWarning.Length > 0)
                {
                    var newSchedule2 = newSchedule.Clone();
                    newSchedule2.TimeCode = rawTime;

                    if (adminTime != null)
                    {
                        newSchedule2.TimeOfDay = (DateTime)adminTime;
                        newSchedule2.TimeOfDayEnd = adminTimeEnd;
                    }

                    if (!string.IsNullOrEmpty(timeWarning))
                    {
                        // A warning on a time that is not a common time, on a non-PRN order, is
                        // tried as an admin flag. ApplyAdminTimeFlag may set isPRN, which changes
                        // how the later times in the loop are handled.
                        if (!newSchedule2.CommonTimeId.HasValue && !isPRN)
                        {
                            // If parsing of raw time failed to identify this time as a flagged/special (called "Common") Admin time, then see if it
                            // was a change/discontinue modifier flag, otherwise consider it an invalid Administration time.
                            if (!ProviderUtils.ApplyAdminTimeFlag(rawTime, newItem, ref isPRN) && !String.IsNullOrWhiteSpace(rawTime))
                            {
                                // A time that is neither parsed nor a flag is reported and kept
                                // only with SupportCommonTimes. Otherwise it produces no schedule.
                                invalidAdminTimeList.Add(rawTime);

                                if (!string.IsNullOrEmpty(timeWarning))
                                {
                                    newSchedule2.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, timeWarning);
                                }

                                Trace(5, "Admin Time '" + rawTime + "' Invalid!");
                                if (SupportCommonTimes)
                                {
                                    scheduleList.Add(newSchedule2);
                                }
                            }
                        }
                        else
                        {
                            scheduleList.Add(newSchedule2);
                        }
                    }
                    else
                    {
                        scheduleList.Add(newSchedule2);
                    }
                }
                else if (SupportCommonTimes)
                {
                    // A time with neither a result nor a warning is kept as a bare TimeCode only
                    // with SupportCommonTimes. Only blank ones are reported as invalid.
                    var newSchedule2 = newSchedule.Clone();
                    newSchedule2.TimeCode = rawTime;
                    scheduleList.Add(newSchedule2);
                    if (String.IsNullOrWhiteSpace(rawTime))
                    {
                        invalidAdminTimeList.Add(rawTime);
                        Trace(5, "Admin Time '" + rawTime + "' Invalid!");
                    }
                }

                // This runs inside the loop, so once an invalid time appears, the issue is added
                // on each later pass and lists all invalid times so far.
                ProviderUtils.CleanInvalidAdminTimes(invalidAdminTimeList);
                if (invalidAdminTimeList.Count > 0)
                {
                    ((DataItemBase)(newSplit ?? (DataItemBase)newItem)).ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "Unrecognized Admin Times Specified: " +
                        string.Join(",", invalidAdminTimeList.ToArray()));
                }
            }
        }

        /// <summary>
        /// Null or empty text is returned unchanged. Otherwise \X..\ hex escapes are decoded, then
        /// \C\ and \L\ are turned into CR and LF.
        /// </summary>
        private string ProcessHL7SpecialCharacters(string rawText)
        {
            var retVal = rawText;
            if (!string.IsNullOrEmpty(rawText))
            {
                //\Xdf\ - Hex code for special character
                var matches = Regex.Matches(rawText, @"\\X[0-9a-fA-F]+\\");
                foreach (Match match in matches)
                {
                    // Removes the leading \X and the trailing backslash, then converts each pair
                    // of hex digits into one character. "\X41\" becomes "A". A hex run of odd
                    // length makes Substring throw.
                    string hexNum = match.Value.Substring(2, match.Value.Length - 3);
                    string tmpChar = "";
                    for (int i = 0; i < hexNum.Length; i+=2)
                    {
                        string tmpNum = hexNum.Substring(i, 2);
                        int x = Int32.Parse(tmpNum, System.Globalization.NumberStyles.HexNumber);
                        tmpChar += ((char)x).ToString();
                    }
                    // Replace changes every copy of the same escape at once, so later duplicate
                    // matches find nothing left to replace.
                    retVal = retVal.Replace(match.Value, //Full Hex Code
                        tmpChar);
                }

                //\C\ - carriage return
                retVal = retVal.Replace(@"\C\", "\r");

                retVal = retVal.Replace(@"\L\", "\n");
            }
            return retVal;
        }

        /// <summary>
        /// Starts each schedule as daily and not PRN. Codes ProviderUtils recognises are applied by
        /// it, and the rest are tried as day-of-week or day-of-month patterns.
        /// </summary>
        private void CalculateScheduleDays(string[] hoaCodes, ScheduleData schedData, DateTime startDate, out bool PRN)
        {
            schedData.Daily = true;
            PRN = false;

            foreach (var rawHOACode in hoaCodes)
            {
                // Matches "PRN" exactly and case-sensitively, and the code is still offered to
                // ProviderUtils afterwards.
                if (rawHOACode == "PRN")
                {
                    PRN = true;
                }

                // Recognised frequency codes skip the patterns below.
                if (ProviderUtils.CalculateAdminFrequency(rawHOACode, schedData))
                    continue;

                // Additional non-common frequency codes encountered:
                if (Regex.IsMatch(rawHOACode, "^QJ[1-7]+$", RegexOptions.IgnoreCase))
                {
                    // QJxx - Days of week xx bitmap, specific to Framework.
                    for (int i = 2; i < rawHOACode.Length; i++)
                        SelectDayInSchedule(schedData, Int32.Parse(rawHOACode[i].ToString()), true, true);
                }
                else if (Regex.IsMatch(rawHOACode, "^QL[1-7]", RegexOptions.IgnoreCase))
                {
                    // "QL1,15" sets days 1 and 15 of the month. The regex checks only the first
                    // digit, so a later non-numeric item such as "QL1,X" throws in Int32.Parse.
                    // "QJ135" instead selects weekdays 1, 3 and 5.
                    var dayList = rawHOACode.Substring(2).Split(',');
                    var fullDayList = new List<int>();
                    foreach (var dayStr in dayList)
                    {
                        fullDayList.Add(Int32.Parse(dayStr));
                    }
                    schedData.DaysOfMonth = fullDayList.ToArray();
                }
            }
        }

        /// <summary>
        /// Disposes and clears both the listener and the test sender so that StartMonitor can
        /// rebuild them, then lets the base stop.
        /// </summary>
        public override void StopMonitor()
        {
            if (_hl7Socket != null)
            {
                _hl7Socket.Dispose();
                _hl7Socket = null;
            }

            if (_msgSender != null)
            {
                _msgSender.Dispose();
                _msgSender = null;
            }

            base.StopMonitor();
        }

        public override string Title
        {
            get
            {
                return "Framework LTC HL7 Provider";
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards, unlike UploadConfigPanel, which builds a
        /// new panel on every access.
        /// </summary>
        private ConfigurationPanel _configPanel;
        public override System.Windows.Forms.UserControl ConfigurationPanel
        {
            get
            {
                if (_configPanel == null)
                {
                    _configPanel = new ConfigurationPanel(this);
                }
                return _configPanel;
            }
        }


        #endregion

        #region IUploadDataProvider Members

        public bool SupportsBatchesFor(UploadMethods method)
        {
            return false;
        }

        public bool SupportsCombiningFor(UploadGroup group)
        {
            return false;
        }

        public bool SupportsMethod(UploadMethods method)
        {
            // True when the requested flags share any bit with Reorder or NewManual. A combined
            // value that includes one of them therefore also passes.
            var ops = UploadMethods.Reorder | UploadMethods.NewManual;

            return (method & ops) > 0;
        }

        public BatchGrouping BatchGroupBy
        {
            get
            {
                return BatchGrouping.Default;
            }
        }

        /// <summary>
        /// Inserts a reorder message (single) to Pharmacy Server in HL7 OMP^O09 format.
        /// </summary>
        /// <param name="insertReorderCommand">Re-order to be inserted for resupply.</param>
        /// <returns>result form (command result)</returns>
        public string InsertReorder(string insertReorderCommand)
        {
            // Each reorder produces one OMP^O09 with ORC-1 "RF" from this template. PID-3 and
            // ORC-3 carry facility-prefixed ids joined with '|' in the same form that
            // PopulateOrderData parses from incoming ORC-3.
            string strOMP_O09 =
            "MSH|^~\\&|GALSANEX|$(FacilityId)|FrameworkLTC|$(PharmacyId)|$(DateTime)||OMP^O09^OMP_O09|$(TransactionId)|P|2.5||||||ASCII||| " + "\r\n" +
           "PID|1|$(QMPatientId)|$(FWPatientId)||$(PatientLastName)^$(PatientFirstName)^^^^^D|||||||||||||||||||||||||||||||||| " + "\r\n" +
           "PV1|1|I|$(PointOfCare)^$(Room)^$(Bed)^$(FacilityId)^$(Floor)^^^|||||||||||||||||||||||||||||||||||||||||||||||||" + "\r\n" +
           "ORC|RF|$(QMOrderId)|$(FWOrderId)||||||||||||||||||||||||||| " + "\r\n" +
           "RXO|$(NDC)^$(DrugName)||||||^$(Instructions)||||||||||||||||||||| " + "\r\n" +
           "NTE|P|$(Comment)|RE| ";

            // The command is parsed outside the try block, so a malformed command string throws to
            // the caller instead of becoming a status.
            var command = new InsertReorderCommand(insertReorderCommand);
            var resultForm = command.CreateResults();
            try
            {
                var replaceValues = new List<Dictionary<string, string>>();

                // Replace Template Macros
                var firstFacilityId = command.FirstReorder.FacilityId;

                // Reorders are sent one at a time. An exception ends the loop, and reorders
                // already sent are not withdrawn.
                foreach (var reorder in command.Reorders)
                {
                    var dictParams = new SegmentParameters();
                    dictParams.Add("FacilityId", reorder.FacilityId);
                    dictParams.Add("PharmacyId", String.IsNullOrEmpty(reorder.PharmacyId) ? DefaultPharmacyId : reorder.PharmacyId);
                    dictParams.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    dictParams.Add("TransactionId", (_transId++).ToString());
                    dictParams.Add("QMPatientId", "");
                    // PID-3 becomes "facility|patient".
                    dictParams.Add("FWPatientId", ""+ reorder.FacilityId + "|" + reorder.PatientId);

                    dictParams.Add("PatientFirstName", reorder.PatientFirstName);
                    dictParams.Add("PatientLastName", reorder.PatientLastName);
                    dictParams.Add("DrugName", reorder.TreatmentTitle);
                    dictParams.Add("NDC", reorder.NDC);
                    dictParams.Add("QMOrderId", reorder.OrderId);
                    // The UniqueId "P1_R9" at facility "FAC" is sent as "FAC|P1|R9".
                    dictParams.Add("FWOrderId", reorder.FacilityId + "|" + reorder.TreatmentUniqueId.Replace('_', '|'));
                    dictParams.Add("Comment", "Request from " + reorder.Requestor + ": " + reorder.Notes);
                    dictParams.Add("PointOfCare", "");
                    // A blank room number falls back to the literal "809". Point of care, bed and
                    // floor are always sent empty.
                    dictParams.Add("Room", (String.IsNullOrEmpty(reorder.PatientRoomNumber) ? "809" : reorder.PatientRoomNumber));
                    dictParams.Add("Bed", "");
                    dictParams.Add("Floor", "");
                    // Instructions are capped at 200 characters; null instructions are sent empty.
                    if (reorder.TreatmentInstructions != null)
                        if (reorder.TreatmentInstructions.Length > 200)
                        {
                            dictParams.Add("Instructions", reorder.TreatmentInstructions.Substring(0, 200));
                        }
                        else
                        {
                            dictParams.Add("Instructions", reorder.TreatmentInstructions);
                        }
                    else
                        dictParams.Add("Instructions", "");

                    replaceValues.Add(dictParams);
                    var hl7Msg = ProviderUtils.Hl7ReplaceTemplateMacros(strOMP_O09, dictParams);

                    // Failures to send come back as an unsuccessful response and not as
                    // exceptions, because SendHL7Message catches them.
                    var result = SendHL7Message(hl7Msg);

                    // Each reorder overwrites these, so the result keeps the sent and received
                    // text of the last reorder only.
                    resultForm.SourceMessage = result.MessageSent;
                    resultForm.ResponseMessage = result.ResponseMessage;
                    if (!result.Successful)
                    {
                        resultForm.SetStatus(StatusCodeEnum.CriticalAppErrors, "Pharmacy Rejected", result.Error?.Message, "");
                    }

                    // A rejection leaves CriticalAppErrors in place; a later successful reorder in the
                    // same command does not lower it (SetStatus keeps the worse status).
                    if (resultForm.Status == StatusCodeEnum.None || result.Successful)
                    {
                        resultForm.SetStatus(StatusCodeEnum.Success, null, null, null);
                    }
                }
            }
            catch (HL7Exception hl7ex)
            {
                if (SuppressHL7Errors)
                {
                    resultForm.SetStatus(StatusCodeEnum.Success, null, null, null);
                }
                else
                {
                    resultForm.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", hl7ex.Message, null);
                }
            }
            catch (SocketException sockEx)
            {
                System.Diagnostics.Trace.WriteLine(sockEx.Message);
                resultForm.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", null);
            }
            catch (Exception ex)
            {
                resultForm.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }

            return resultForm.ToXMLString();
        }

        // Patient changes are not sent to Framework (SupportsMethod names none).
        public string InsertPatientChange(string adtCommand)
        {
            throw new NotImplementedException("InsertPatientChange not implemented by " + this.GetType().Name);
        }

        /// <summary>
        /// Retries only on timeouts, up to three attempts with a 5-second pause between them. Two
        /// timeouts followed by a success take about 10 extra seconds. Any other exception, or the
        /// third timeout, ends the attempts with Successful false and the exception recorded.
        /// </summary>
        public VendorResponse SendHL7Message(string hl7Msg)
        {
            var returnValue = new VendorResponse();
            int tries = 3;
            while (tries > 0)
            {
                try
                {
                    returnValue = base.SendReceiveMessage(hl7Msg, ServerIPAddress, ServerPortNumber, 60);
                }
                catch (TimeoutException ex)
                {
                    // The response object is the one created above, because the failed call
                    // returned nothing, so the error fields are set on it.
                    tries--;
                    Trace(1, string.Format("Error Sending Msg with Error: {0} -- Retries Left: {1}", ex.Message, tries));
                    if (tries > 0)
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                    else
                    {
                        returnValue.Successful = false;
                        returnValue.ResponseMessage = ex.Message;
                        returnValue.Error = ex;
                        break;
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    returnValue.Successful = false;
                    returnValue.ResponseMessage = ex.Message;
                    returnValue.Error = ex;
                }
                break;
            }

            return returnValue;
        }

        /// <summary>
        /// The template used by InsertOrderChange. Unlike the reorder template, PID-3 separates
        /// facility and patient id with the \F\ escape. ORC-9 and ORC-15 both carry the order
        /// start. The TQ1 placeholder is replaced with generated segments before the macros are
        /// filled.
        /// </summary>
        const string STARTDATE_RX_CHANGE_MSG =
        "MSH|^~\\&|GalsaNex|$(FacilityId)|FrameworkLTC|$(PharmacyId)|$(DateTime)||OMP^O09^OMP_O09|$(TransactionId)|P|2.5||||||ASCII|||" + "\r\n" +
        "PID|1|$(QMPatientId)|$(FacilityId)\\F\\$(PhPatientId)||$(PatientLastName)^$(PatientFirstName)^^^^^D||$(DOB)|$(Gender)|||^^^^|||||||||||||||||||N|||||||||" + "\r\n" +
        "PV1|1|I|$(PointOfCare)^$(Room)^$(Bed)^$(FacilityId)^$(Floor)^^^|||||||||||||||||||||||||||||||||||||||||||||||||" + "\r\n" +
        "ORC|$(Event)|$(QMOrderId)|$(FWOrderId)||||||$(OrderStartDate)|^$(RequestorLastName)^$(RequestorFirstName)||^$(PrescriberLastName)^$(PrescriberFirstName)|||$(OrderStartDate)|||||||||||||||" + "\r\n" +
        "$(TQ1_SEGS)" + "\r\n" + // 1 or more dynamically generated
        "RXO|$(NDC)^$(DrugName)^NDC||||||^$(Instructions)||||0|||||||||||||||||" + "\r\n" +
        "NTE|1|P|$(Comment)|RE";

        /// <summary>
        /// Sends one message per order. The first exception or rejection stops the loop and becomes
        /// the command's status, and Success is set only after every order has been accepted.
        /// </summary>
        public string InsertOrderChange(string orderChangeCommand)
        {
            var command = new InsertOrderChangeCommand(orderChangeCommand);
            var resultForm = command.CreateResults();
            try
            {
                foreach (var orderData in command.Orders)
                {
                    var segmentData = new SegmentParameters();
                    // Discontinues map to ORC-1 "DC" and new orders to "NW". Every other change
                    // type is sent as "XO".
                    switch (orderData.ChangeType)
                    {
                        case UploadMethods.DcImported:
                            segmentData.Add("Event", "DC");
                            break;
                        case UploadMethods.NewManual:
                            segmentData.Add("Event", "NW");
                            break;
                        default:        // Change ... NOT IN SPEC.
                            segmentData.Add("Event", "XO");
                            break;
                    }
                    // A missing birth date is sent as a fixed date in yyyyMMdd form rather than
                    // left empty.
                    segmentData.Add("DOB", (orderData.PatientDOB ?? new DateTime(1900, 1, 1)).ToString("yyyyMMdd"));
                    segmentData.Add("Gender", orderData.PatientGender);
                    segmentData.Add("FacilityId", orderData.FacilityId);
                    segmentData.Add("PharmacyId", String.IsNullOrEmpty(orderData.PharmacyId) ? DefaultPharmacyId : orderData.PharmacyId);
                    segmentData.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    segmentData.Add("TransactionId", (_transId++).ToString());

                    // new Guid throws a FormatException for a malformed PatientGUID, and that is
                    // reported through the general catch.
                    segmentData.Add("QMPatientId", ProviderUtils.GetGuidHash(new Guid(orderData.PatientGUID)));
                    segmentData.Add("PhPatientId", orderData.PatientId);

                    segmentData.Add("PatientFirstName", orderData.PatientFirstName);
                    segmentData.Add("PatientLastName", orderData.PatientLastName);
                    segmentData.Add("RequestorLastName", orderData.UserLastName);
                    segmentData.Add("RequestorFirstName", orderData.UserFirstName);
                    segmentData.Add("DrugName", orderData.Title);
                    segmentData.Add("NDC", orderData.NDC);
                    segmentData.Add("QMOrderId", orderData.ReferenceNo);
                    segmentData.Add("RXNumber", orderData.RxNumber);
                    segmentData.Add("UniqueId", orderData.UniqueId.Replace("_", "\\F\\"));
                    segmentData.Add("Comment", orderData.Notes);
                    segmentData.Add("Instructions", orderData.Instructions);
                    segmentData.Add("PointOfCare", "");
                    segmentData.Add("Room", (String.IsNullOrEmpty(orderData.PatientRoomNumber) ? "809" : orderData.PatientRoomNumber));
                    segmentData.Add("Bed", "");
                    segmentData.Add("Floor", "");
                    if (!string.IsNullOrWhiteSpace(orderData.UniqueId))
                    {
                        segmentData.Add("FWOrderId", orderData.FacilityId + "|" + orderData.UniqueId.Replace('_', '|'));
                    }
                    else
                    {
                        segmentData.Add("FWOrderId", "");
                    }

                    var TQ1s = new List<string>();
                    // Without splits, one TQ1 with sequence 1 covers the whole order with its
                    // start and no end. Otherwise each split gets its own TQ1 and falls back to
                    // the order start.
                    if (orderData.Splits.Count == 0)
                    {
                        TQ1s.Add(CreateTQ1Segment(1, orderData.DrugForm, orderData.StartDate, null, orderData.PRN, orderData.Instructions, orderData.Schedules));
                    }
                    else
                    {
                        foreach (var split in orderData.Splits)
                        {
                            TQ1s.Add(CreateTQ1Segment(split.SeqNo, orderData.DrugForm, split.StartDate ?? orderData.StartDate, split.EndDate, split.IsPRN, split.Instructions, split.Schedules));
                        }
                    }
                    // The TQ1 segments are joined with a bare CR, while the template lines end in
                    // CRLF.
                    var orderMsg = STARTDATE_RX_CHANGE_MSG.Replace("$(TQ1_SEGS)", string.Join("\r", TQ1s.ToArray()));

                    // StartDate.Value throws when the order has no start date, even though the TQ1
                    // builder accepts a null start.
                    segmentData.Add("OrderStartDate", orderData.StartDate.Value.ToString("yyyyMMddHHmmss"));
                    // Prescriber text is split as "Last, First": "Smith, John" gives "Smith" and
                    // "John". A name without a comma fills only the last name.
                    var prescriberNames = (orderData.Prescriber ?? "").Split(',');
                    segmentData.Add("PrescriberLastName", prescriberNames.Length > 0 && !string.IsNullOrWhiteSpace(prescriberNames[0]) ? prescriberNames[0].Trim() : "");
                    segmentData.Add("PrescriberFirstName", prescriberNames.Length > 1 && !string.IsNullOrWhiteSpace(prescriberNames[1]) ? prescriberNames[1].Trim() : "");

                    // Replace Template Macros
                    var hl7Msg = ProviderUtils.Hl7ReplaceTemplateMacros(orderMsg, segmentData);
                    // A send that fails or that the pharmacy does not accept ends the command with
                    // its error. The command is reported successful once every message is accepted.
                    var result = SendHL7Message(hl7Msg);
                    if (!result.Successful) throw result.Error ?? new HL7Exception("Pharmacy Rejected " + string.Join(" ", result.Data.Values));
                }

                resultForm.SetStatus(StatusCodeEnum.Success, null, null, null);
            }
            catch (HL7Exception hl7ex)
            {
                resultForm.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", hl7ex.Message, null);
            }
            catch (SocketException sockEx)
            {
                System.Diagnostics.Trace.WriteLine(sockEx.Message);
                resultForm.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", null);
            }
            catch (Exception ex)
            {
                resultForm.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }

            return resultForm.ToXMLString();
        }

        /// <summary>
        /// Builds a TQ1 with TQ1-1 sequence, TQ1-2 quantity^form, TQ1-3 repeat, TQ1-4 times,
        /// TQ1-7/8 start and end, TQ1-9 "PRN" or "R" and TQ1-11 instructions. Repeat codes use the
        /// QD, QJ, QL and Q{n}D forms that CalculateScheduleDays reads inbound.
        /// </summary>
        private string CreateTQ1Segment(int? seqNo, string form, DateTime? startDate, DateTime? endDate, bool prn, string instructions, ScheduleDataList schedules)
        {
            const string HL7_TQ1_TEMPLATE = "TQ1|$(SeqNo)|$(Qty)^$(Form)|$(Repeat)|$(AdminTimes)|||$(StartDate)|$(EndDate)|$(Type)||$(Instructions)|||";

            var dictParams = new Dictionary<string, object>();
            // A null sequence number is sent as 1.
            dictParams.Add("SeqNo", seqNo ?? 1);
            dictParams.Add("StartDate", startDate.HasValue ? startDate.Value.ToString("yyyyMMddHHmmss") : "");
            dictParams.Add("EndDate", endDate.HasValue ? endDate.Value.ToString("yyyyMMddHHmmss") : "");
            dictParams.Add("Type", prn ? "PRN" : "R");
            dictParams.Add("Instructions", instructions);
            dictParams.Add("Form", form);
            var timesList = new List<string>();
            var repeat = prn ? "PRN" : null;
            decimal? qty = null;

            // Weekdays are numbered Monday=1 to Sunday=7, so Monday, Wednesday and Friday give
            // "QJ135". Days of month 1 and 15 give "QL1,15", and every 3 days gives "Q3D".
            foreach (var sched in schedules)
            {
                string rp;
                if (sched.Daily)
                {
                    rp = "QD"; 
                }
                else if (sched.DaysOfWeekSelected)
                {
                    rp = "QJ" + (sched.Monday ? "1" : "") + (sched.Tuesday ? "2" : "") + (sched.Wednesday ? "3" : "") +
                          (sched.Thursday ? "4" : "") + (sched.Friday ? "5" : "") + (sched.Saturday ? "6" : "") +
                          (sched.Sunday ? "7" : "");
                }
                else if (sched.DaysOfMonth.Length > 0)
                {
                    rp = "QL" + string.Join(",", sched.DaysOfMonth.Select(x => x.ToString()).ToArray());
                }
                else if (sched.EveryNDays > 1)
                {
                    rp = string.Format("Q{0}D", sched.EveryNDays);
                }
                else
                {
                    rp = "UNK";
                }

                // All schedules must agree on one code, or the repeat becomes "UNK". A PRN order
                // starts with "PRN", so any schedule turns it into "UNK", and only a PRN order
                // without schedules keeps "PRN".
                if (repeat == null)
                {
                    repeat = rp;
                }
                else if (repeat != rp)
                {
                    repeat = "UNK";
                }

                // The first dosage is used, a disagreement gives 0, and no schedules also gives 0.
                // With the "0.###" format, 1.5 prints as "1.5" and 2 as "2".
                if (!qty.HasValue)
                {
                    qty = sched.Dosage;
                }
                else if (qty != sched.Dosage)
                {
                    qty = 0;
                }

                // A time range whose end is later than its start uses hour and AM/PM initial, so
                // 8:00 to 14:00 gives "8A-2P". Any other time prints as HHmm, such as "0800".
                // Times are joined with spaces.
                if (sched.TimeOfDayEnd.HasValue)
                {
                    if (sched.TimeOfDayEnd.Value > sched.TimeOfDay)
                    {
                        timesList.Add(String.Format("{0:ht}-{1:ht}", sched.TimeOfDay, sched.TimeOfDayEnd.Value));
                    }
                    else
                    {
                        timesList.Add(String.Format("{0:HHmm}", sched.TimeOfDay));
                    }
                }
                else
                {
                    timesList.Add(String.Format("{0:HHmm}", sched.TimeOfDay));
                }
            }

            dictParams.Add("Repeat", repeat ?? "UNK");
            dictParams.Add("Qty", String.Format("{0:0.###}", qty ?? 0));
            dictParams.Add("AdminTimes", string.Join(" ", timesList.ToArray()));

            var returnVal = HL7_TQ1_TEMPLATE;
            // Every value is HL7-escaped before substitution. A null instructions or form value
            // throws at ToString.
            foreach (var item in dictParams)
            {
                returnVal = returnVal.Replace("$(" + item.Key + ")", HL7Util.EncodeHL7(item.Value.ToString()));
            }

            return returnVal;
        }


        public UserControl UploadConfigPanel
        {
            get
            {
                // A new panel is built on every access.
                return new UploadConfigPanel(this);
            }
        }

        #endregion
    }
}
