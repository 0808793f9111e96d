/*
 * Bridges a pharmacy system's HL7 v2.2 feed into the host by holding two persistent socket
 * connections, one for order (eMAR) messages and one for patient (ADT) messages. Each incoming
 * message is parsed with the NHapi PipeParser, mapped into an UpdatePatientCommand, serialized to
 * XML and passed out through the UpdateData event, and an ACK is returned on the same connection.
 * Settings live as strings in ConfigData behind the typed properties. The ADT path records each
 * patient's active flag in _patientActiveFlags and the order path reads it back, so patient status
 * set by ADT carries into later orders. Separately, InsertReorder fills an RDE template for each
 * reorder request, sends it to a second endpoint and turns the reply's ERR and MSA segments into
 * exceptions.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using NHapi.Base;
using NHapi.Base.Model;
using NHapi.Base.Model.Primitive;
using NHapi.Base.Parser;
using NHapi.Model.V22.Datatype;
using NHapi.Model.V22.Segment;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Util;
using System.Collections.Generic;
using GalsaNex.Pharmacy.DataProvider.HL7.QS1.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    public partial class QS1HL7DataProvider : IEventMonitorDataProvider, IDataProvider, ICoreProvider, IUploadDataProvider, IProviderTestHarness
    {
        /// <summary>
        /// Returned unchanged by the Title property of the core provider interface.
        /// </summary>
        private const string PROVIDERTITLE = "QS1 HL7 Provider";

        /// <summary>
        /// Non-null only between StartMonitor and StopMonitor, which create and dispose it together
        /// with _adtSocket; IsMonitorActive tests this field alone.
        /// </summary>
        private SocketClient _eMarSocket;
        private SocketClient _adtSocket;
        /// <summary>
        /// Replays messages from InputMessageFile into the eMAR port; StartMonitor disposes any
        /// existing instance and builds a new one, and StopMonitor disposes it.
        /// </summary>
        private HL7TestMessageSender _msgSender;
        private ConfigurationPanel _configPanel;
        private ConfigData _configData;
        private CategoryCodeList _categories;
        /// <summary>
        /// Keyed by "facilityId_patientId". FillPatientData writes the computed active flag for
        /// each ADT message and FillOrderData reads it, so an order for a patient whose last ADT
        /// marked them inactive is uploaded as inactive; a key with no entry reads as null and the
        /// order path treats that as active.
        /// </summary>
        private TempCache<bool?> _patientActiveFlags = new TempCache<bool?>();

        public event TraceMessageEventHandler TraceMessage;
        public event LogExceptionEventHandler LogException;

        public QS1HL7DataProvider()
        {
        }

        #region - Configuration Options -

        /// <summary>
        /// Every setting is stored as a string in ConfigData under the key shown. Boolean settings
        /// are written as "Y" or "N", and their getters compare against "Y", so any other stored
        /// text reads as false.
        /// </summary>
        public string IPAddress
        {
            get { return Config.GetValue("IPAddress", "localhost"); }
            set { Config.SetValue("IPAddress", value); }
        }

        public bool LogMessages
        {
            get { return Config.GetValue("LogMessages", "N") == "Y"; }
            set { Config.SetValue("LogMessages", value ? "Y" : "N"); }
        }

        public bool IncludeScheduledFacilitiesOnly
        {
            get { return Config.GetValue("SchedFacilOnly", "N") == "Y"; }
            set { Config.SetValue("SchedFacilOnly", value ? "Y" : "N"); }
        }

        //In QS1 HL7 system, there used to be a limit on how many times a message can be repeated before incrementing
        // the OrderNumber and Code Number.  This allowed multiple times to be coded on the same order in the itemsfile
        // i.e. BIDD1 and BIDD2 .
        public bool UseContinuationCodes
        {
            get { return Config.GetValue("UseContinuationCodes", "Y") == "Y"; }
            set { Config.SetValue("UseContinuationCodes", value ? "Y" : "N"); }
        }
        public bool IncludeBedIndicator
        {
            get { return Config.GetValue("IncludeBedIndicator", "N") == "Y"; }
            set { Config.SetValue("IncludeBedIndicator", value ? "Y" : "N"); }
        }

        public bool GetAllergiesFromNonDrug
        {
            get { return Config.GetValue("AllergiesNonDrug", "Y") == "Y"; }
            set { Config.SetValue("AllergiesNonDrug", value ? "Y" : "N"); }
        }

        public bool GetDiagnosesFromNonDrug
        {
            // When "DiagnosesNonDrug" has never been stored, this falls back to the stored
            // "AllergiesNonDrug" value (itself defaulting to "Y"), so both options follow one
            // setting until diagnoses are set separately.
            get { return Config.GetValue("DiagnosesNonDrug", Config.GetValue("AllergiesNonDrug", "Y")) == "Y"; }
            set { Config.SetValue("DiagnosesNonDrug", value ? "Y" : "N"); }
        }

        public bool UseRxNotesForDiagnosis
        {
            get { return Config.GetValue("RxNotesDiag", "Y") == "Y"; }
            set { Config.SetValue("RxNotesDiag", value ? "Y" : "N"); }
        }

        public bool UseDrugNotesForDiagnosis
        {
            get { return Config.GetValue("DrugNotesDiag", "N") == "Y"; }
            set { Config.SetValue("DrugNotesDiag", value ? "Y" : "N"); }
        }

        public bool ExtendOneYearOrders
        {
            get { return Config.GetValue("ExtendOneYearOrders", "N") == "Y"; }
            set { Config.SetValue("ExtendOneYearOrders", value ? "Y" : "N"); }
        }

        public bool IncludeFloorIndicator
        {
            get { return Config.GetValue("IncludeFloorIndicator", "Y") == "Y"; }
            set { Config.SetValue("IncludeFloorIndicator", value ? "Y" : "N"); }
        }


        /// <summary>
        /// The port getters use Int32.Parse, so a stored value that is not an integer makes the
        /// getter throw FormatException instead of falling back to the default.
        /// </summary>
        public int ADTPortNumber
        {
            get { return Int32.Parse(Config.GetValue("ADTPortNumber", "6002")); }
            set { Config.SetValue("ADTPortNumber", value.ToString()); }
        }

        public int eMARPortNumber
        {
            get { return Int32.Parse(Config.GetValue("eMARPortNumber", "6001")); }
            set { Config.SetValue("eMARPortNumber", value.ToString()); }
        }

        public int ReorderPortNumber
        {
            get { return Int32.Parse(Config.GetValue("ReorderPortNumber", "6005")); }
            set { Config.SetValue("ReorderPortNumber", value.ToString()); }
        }

        /// <summary>
        /// Empty by default. InsertReorder sends to this address with ReorderPortNumber,
        /// independently of IPAddress, which is used by the two monitoring sockets.
        /// </summary>
        public string ReorderIPAddress
        {
            get { return Config.GetValue("ReorderIPAddress", ""); }
            set { Config.SetValue("ReorderIPAddress", value); }
        }

        /// <summary>
        /// A non-empty path makes StartMonitor start an HL7TestMessageSender that reads this file
        /// and sends to the eMAR port on IPAddress.
        /// </summary>
        public string InputMessageFile
        {
            get { return Config.GetValue("InputMessageFile", ""); }
            set { Config.SetValue("InputMessageFile", value); }
        }

        public bool SupportCommonTimes
        {
            get { return Config.GetValue("SupportCommonTimes", "N") == "Y"; }
            set { Config.SetValue("SupportCommonTimes", value ? "Y" : "N"); }
        }

        public bool IgnoreOldRxMessages
        {
            get { return Config.GetValue("IgnoreOldRxMessages", "Y") == "Y"; }
            set { Config.SetValue("IgnoreOldRxMessages", value ? "Y" : "N"); }
        }

        public bool IgnoreMnTransactions
        {
            get { return Config.GetValue("IgnoreMnTransactions", "N") == "Y"; }
            set { Config.SetValue("IgnoreMnTransactions", value ? "Y" : "N"); }
        }

        public bool TrimFirstBarcodeChar
        {
            get { return Config.GetValue("TrimFirstBarcodeChar", "N") == "Y"; }
            set { Config.SetValue("TrimFirstBarcodeChar", value ? "Y" : "N"); }
        }

        /// <summary>
        /// Together with ExtendByRangeOrdersToDays, this bounds an inclusive range of order lengths
        /// in days that counts as a one-year order when ExtendOneYearOrders is on. With the
        /// defaults, an order spanning 365 days (335 ≤ 365 ≤ 395) gets the long-term default end
        /// date, while one spanning 300 days keeps its own end date.
        /// </summary>
        public int ExtendByRangeOrdersFromDays
        {
            get { return Int32.Parse(Config.GetValue("ExtendByRangeOrdersFromDays", "335")); }
            set { Config.SetValue("ExtendByRangeOrdersFromDays", value.ToString()); }
        }

        public int ExtendByRangeOrdersToDays
        {
            get { return Int32.Parse(Config.GetValue("ExtendByRangeOrdersToDays", "395")); }
            set { Config.SetValue("ExtendByRangeOrdersToDays", value.ToString()); }
        }

        public bool IsGetEquivalentNameFromZm2
        {
            get { return Config.GetValue("IsGetEquivalentNameFromZm2", "N") == "Y"; }
            set { Config.SetValue("IsGetEquivalentNameFromZm2", value ? "Y" : "N"); }
        }

        /// <summary>
        /// Built lazily from the "CategoryList" config node on first access. Reset and
        /// Config_DataChanged set the backing field to null, so the next access rebuilds the list
        /// from the current configuration.
        /// </summary>
        internal CategoryCodeList Categories
        {
            get { return _categories ?? (_categories = new CategoryCodeList(Config.GetNode("CategoryList", true))); }
        }


        /// <summary>
        /// Created on first access with this provider as its argument, and kept for the provider's
        /// lifetime.
        /// </summary>
        public ConfigData Config
        {
            get
            {
                if (_configData == null)
                {
                    _configData = new ConfigData(this);
                }
                return _configData;
            }
        }

        /// <summary>
        /// Empty by default, which turns the check off. ShouldIgnoreThisMessage skips an order when
        /// this text appears, case-insensitively, anywhere in the RXE repeat pattern.
        /// </summary>
        public string DoNotProcessHoa
        {
            get { return Config.GetValue("DoNotProcessHoa", ""); }
            set { Config.SetValue("DoNotProcessHoa", value); }
        }
        #endregion - Configuration Options
        #region - IDataProvider members -
        /// <summary>
        /// Only drops the cached category list; it does not touch the sockets or the patient
        /// activity cache.
        /// </summary>
        public void Reset()
        {
            _categories = null;
        }

        public event UpdateDataEventHandler UpdateData;

        /// <summary>
        /// True once StartMonitor has created the eMAR socket and until StopMonitor disposes it.
        /// </summary>
        public bool IsMonitorActive
        {
            get
            {
                return _eMarSocket != null;
            }
        }

        /// <summary>
        /// Socket creation is guarded, so repeated calls keep the existing connections. The test
        /// sender and the DataChanged subscription are handled on every call: each call replaces
        /// the sender and adds one more DataChanged handler, and StopMonitor removes one.
        /// </summary>
        public void StartMonitor()
        {
            if (_eMarSocket == null)
            {
                _eMarSocket = new SocketClient(IPAddress, eMARPortNumber);
                _eMarSocket.HandleMessage += _eMarSocket_HandleMessage;
                _eMarSocket.LeaveConnectionOpen = true;
                _eMarSocket.StartListening();

                _adtSocket = new SocketClient(IPAddress, ADTPortNumber);
                _adtSocket.HandleMessage += _adtSocket_HandleMessage;
                _adtSocket.LeaveConnectionOpen = true;
                _adtSocket.StartListening();

            }
            // Any running test sender is disposed first, so a changed InputMessageFile takes
            // effect on the next StartMonitor, and an emptied one stops replay.
            if (_msgSender != null)
            {
                _msgSender.Dispose();
                _msgSender = null;
            }

            if (!String.IsNullOrEmpty(InputMessageFile))
            {
                _msgSender = new HL7TestMessageSender(InputMessageFile);
                _msgSender.Start(IPAddress, eMARPortNumber, 2000);

            }
            // Keeps Categories in step with configuration edits while monitoring runs; StopMonitor
            // detaches the handler again.
            Config.DataChanged += Config_DataChanged;
        }
        void Config_DataChanged(object sender, EventArgs e)
        {
            _categories = null;
        }

        /// <summary>
        /// Runs for each message read from the ADT socket, and the returned string is the reply
        /// written back. Both success and failure produce an HL7 ACK: AA when HandlePatientMessage
        /// succeeds, and AE with the error text when it fails or anything throws.
        /// </summary>
        private string _adtSocket_HandleMessage(string incomingMessage)
        {
            string patientId = "";
            string patientName = "";
            DateTime processedAt = DateTime.Now;

            try
            {
                // The static counter is shared with the eMAR handler, so thread names carry one
                // running sequence across both sockets, formatted to five digits (for example
                // "ADT_MSG_00042").
                _threadSeqNo++;
                ProviderUtils.NameCurrentThread("ADT_MSG_" + _threadSeqNo.ToString("00000"));

                // Inputs shorter than 10 characters are answered with "N/A" and are neither logged
                // nor parsed, and no transaction record is written for them.
                if (incomingMessage.Length < 10)
                {
                    return "N/A"; //This isn't a valid message!
                }

                LogMessage("ADT", "RECEIVED", incomingMessage);
                IMessage msg = LoadMessage(incomingMessage);
                // The id and name are used only for the transaction log; LoadMsgPatientInfo
                // swallows its own errors, so a message without a usable PID still gets processed.
                LoadMsgPatientInfo(msg, out patientId, out patientName);

                // Preform the action
                string errMsg = null;
                bool success = false;
                // One retry: if the first attempt throws, the thread waits 2000 ms and calls the
                // handler again. A second exception escapes to the outer catch, which replies AE
                // and logs a fatal import error.
                try
                {
                    success = HandlePatientMessage(msg, incomingMessage, out errMsg);
                }
                catch (Exception)
                {
                    Trace(1, "Failed ADT Message, Retrying...");
                    System.Threading.Thread.Sleep(2000);
                    success = HandlePatientMessage(msg, incomingMessage, out errMsg);
                }

                // Send the ACK
                string outgoingMessage = GetReplyMsg(incomingMessage, success, errMsg);
                LogMessage("ADT", "SENT", outgoingMessage);

                // Written for every parsed ADT message, including ones HandlePatientMessage
                // reports as failed, with the raw HL7 prefixed for the log entry.
                TransactionLog.LogPatientTx(processedAt, success, patientId, patientName, errMsg, "HL7:\r\n" + incomingMessage);

                return outgoingMessage;

            }
            catch (Exception ex)
            {
                // Only the ADT path raises LogException; both paths trace the error and save a
                // fatal import log entry.
                if (LogException != null) LogException(this, ex);
                // The error text in the AE reply is the exception type name followed by its
                // message, for example "NullReferenceException - Object reference not set to an
                // instance of an object."
                string outgoingMessage = GetReplyMsg(incomingMessage, false, ex.GetType().Name + " - " + ex.Message);
                LogMessage("ADT", "SENT", outgoingMessage);
                ProviderUtils.SaveImportLogFatalError(processedAt, GetType().Name, incomingMessage, ex);

                TransactionLog.LogPatientTx(processedAt, false, patientId, patientName, ex.Message, "HL7:\r\n" + incomingMessage);

                ActivityLog.Trace(2, "ADT Error: " + ex.ToString());

                return outgoingMessage;
            }
        }

        static int _threadSeqNo;
        /// <summary>
        /// Mirrors the ADT handler for order messages, adding order id and drug name to the
        /// transaction log. The reply is AA or AE in the same way, and a failing HandleOrderMessage
        /// gets one retry after a 2000 ms wait.
        /// </summary>
        public string _eMarSocket_HandleMessage(string incomingMessage)
        {
            string patientId = "";
            string patientName = "";
            string orderId = "";
            string orderName = "";
            DateTime processedAt = DateTime.Now;

            try
            {
                _threadSeqNo++;
                ProviderUtils.NameCurrentThread("eMAR_MSG" + _threadSeqNo.ToString("00000"));

                if (incomingMessage.Length < 10) return "N/A"; //This isn't a valid message!

                LogMessage("eMAR", "RECEIVED", incomingMessage);
                IMessage msg = LoadMessage(incomingMessage);
                LoadMsgPatientInfo(msg, out patientId, out patientName);
                // LoadMsgOrderInfo swallows its own errors, so a message with no RXE still reaches
                // HandleOrderMessage, and the log then shows empty order fields.
                LoadMsgOrderInfo(msg, out orderId, out orderName);

                // Preform the action
                string errMsg = null;
                bool success = false;
                try
                {
                    success = HandleOrderMessage(msg, incomingMessage, out errMsg);
                }
                catch (Exception firstAttemptEx)
                {
                    Trace(1, "Failed eMAR Message, Retrying..." + firstAttemptEx.Message);
                    System.Threading.Thread.Sleep(2000);
                    success = HandleOrderMessage(msg, incomingMessage, out errMsg);
                }

                // Send the ACK
                string outgoingMessage = GetReplyMsg(incomingMessage, success, errMsg);
                LogMessage("eMAR", "SENT", outgoingMessage);

                // The log label combines drug and patient, for example "Aspirin 81mg for Jane
                // Smith"; both parts can be empty when extraction failed.
                TransactionLog.LogOrderTx(processedAt, success, orderId, orderName + " for " + patientName, errMsg, "HL7:\r\n" + incomingMessage);

                return outgoingMessage;
            }
            catch (Exception ex)
            {
                string outgoingMessage = GetReplyMsg(incomingMessage, false, ex.GetType().Name + " - " + ex.Message);
                LogMessage("eMAR", "SENT", outgoingMessage);

                ActivityLog.Trace(2, "eMAR Error: " + ex.ToString());

                ProviderUtils.SaveImportLogFatalError(processedAt, GetType().Name, incomingMessage, ex);

                TransactionLog.LogOrderTx(processedAt, false, orderId, orderName + " for " + patientName, ex.Message, "HL7:\r\n" + incomingMessage);

                return outgoingMessage;
            }
        }

        /// <summary>
        /// Raw traffic goes to a per-channel log named "HL7_" plus logName, but only while the
        /// LogMessages setting is "Y".
        /// </summary>
        private void LogMessage(string logName, string sendReceive, string msgContents)
        {
            if (LogMessages)
            {
                ProviderUtils.LogMessage("HL7_" + logName, sendReceive, msgContents);
            }
        }

        /// <summary>
        /// Three text rewrites run before parsing. The two delimiter substitutions replace each
        /// matched sequence with the same number of spaces, so the message length and the character
        /// offsets after the match are unchanged.
        /// </summary>
        private IMessage LoadMessage(string rawMsg)
        {
            // Remove the start block character
            rawMsg = rawMsg.Replace("\u000B", "");
            if (rawMsg.IndexOf("  *~  ") > 0) //Fix bad delimiters!
            {
                rawMsg = rawMsg.Replace("  *~  ", "      ");
            }
            if (rawMsg.IndexOf("  $~") > 0) //Fix bad delimiters!
            {
                rawMsg = rawMsg.Replace("  $~", "    ");
            }

            // Parse the legacy message
            PipeParser p = new PipeParser();
            // The parse is validated against an HL7Validator built with 1000 as its argument; a
            // message that fails validation or parsing throws out of this method to the caller's
            // catch block.
            p.ValidationContext = new HL7Validator(1000);
            return p.Parse(rawMsg);
        }

        /// <summary>
        /// Both outputs start empty and stay empty if the PID is missing or any field access
        /// throws, because all exceptions are swallowed. The name is built as given name, a space,
        /// then family name.
        /// </summary>
        private void LoadMsgPatientInfo(IMessage msg, out string patientId, out string patientName)
        {
            patientId = "";
            patientName = "";
            try
            {
                PID pid = msg.GetStructure("PID") as PID;
                patientId = pid.AlternatePatientID.Value;
                patientName = pid.PatientName.GivenName.Value + " " + pid.PatientName.FamilyName.Value;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The order id prefers the ZAO order type joined to its order number (for example "B" +
        /// "03" gives "B03") and falls back to the RXE prescription number when there is no usable
        /// ZAO or that join is empty. The drug name is the RXE give-code text.
        /// </summary>
        private void LoadMsgOrderInfo(IMessage msg, out string orderId, out string orderName)
        {
            orderId = "";
            orderName = "";
            try
            {
                RXE rxe = msg.GetStructure("RXE") as RXE;
                ZAO ZAOseg = GetZAOSegment(msg);
                if (ZAOseg != null)
                {
                    orderId = ZAOseg.OrderType + ZAOseg.OrderNumber;
                }
                if (string.IsNullOrEmpty(orderId))
                {
                    orderId = rxe.PrescriptionNumber.Value;
                }
                orderName = rxe.GiveCode.Text.Value;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The control id is echoed only when "MSH|" appears in the first 10 characters. Splitting
        /// on '|' puts "MSH" at index 0 and the encoding characters at index 1, so index 9 is the
        /// tenth MSH field, the message control id; if it is "MSG77", the reply contains
        /// "MSA|AA|MSG77|".
        /// </summary>
        private string GetReplyMsg(string incomingMsg, bool success, string error)
        {
            string controlId = "";
            if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
            {
                controlId = incomingMsg.Split('|')[9]; 
            }
            // Placeholders: {0} is the current time as yyyyMMddHHmmss, {1} the echoed control id,
            // {2} AA or AE, {3} the error text, and {4} the message type "ACK". Segments end with
            // CRLF and the version field is 2.2.
            return String.Format("MSH|^~\\&|GalsaNex||QS1PHARMACY||{0}||{4}|{1}|T|2.2\r\nMSA|{2}|{1}|{3}||||\r\n", DateTime.Now.ToString("yyyyMMddHHmmss"), controlId, success ? "AA" : "AE", error, "ACK");
        }

        /// <summary>
        /// Builds a patient-only command from an ADT message. The facility comes from PV1 servicing
        /// facility, and the identifier from PID alternate patient ID. ZP5 is read through the
        /// generic segment search because it is a custom segment. Allergies and diagnoses are
        /// filled from AL1 and DG1 only when they are not sourced from non-drug orders, or when no
        /// ZAO order is present.
        /// </summary>
        public UpdatePatientCommand FillPatientData(IMessage msg)
        {
            PID pidSeg = msg.GetStructure("PID") as PID;
            PV1 pv1Seg = msg.GetStructure("PV1") as PV1;
            ZP5 ZP5seg = null;
            GenericSegment altSeg = FindSegment(msg, "ZP5") as GenericSegment;
            if (altSeg != null)
            {
                ZP5seg = new ZP5(altSeg);
            }

            string patientId = pidSeg.AlternatePatientID.Value;
            UpdatePatientCommand cmd = new UpdatePatientCommand(pv1Seg.ServicingFacility.Value);
            cmd.Patient.PatientID = patientId;
            // The physician is set only when the attending family name is present, as "Family,
            // Given"; a missing given name leaves a trailing ", ".
            if (pv1Seg.AttendingDoctor.FamilyName.Value != null)
            {
                cmd.Patient.Physician = pv1Seg.AttendingDoctor.FamilyName.Value + ", " + pv1Seg.AttendingDoctor.GivenName.Value;
            }
            cmd.Patient.Room = GetRoomNumberValue(pv1Seg);
            cmd.Patient.FirstName = pidSeg.PatientName.GivenName.Value;
            cmd.Patient.LastName = pidSeg.PatientName.FamilyName.Value;
            cmd.Patient.SSNLast4 = pidSeg.SocialSecurityNumberPatient.Value;
            // A patient is inactive when ZP5 marks them inactive or when the PV1 location contains
            // "SUPPL"; with no ZP5 segment, only the location test applies.
            cmd.Patient.IsActive = (ZP5seg == null || !ZP5seg.IsInactive) && !GetIsSupplyPatient(pv1Seg);
            // Stored per facility and patient so later order messages, which FillOrderData does
            // not check against ZP5, reuse this status.
            _patientActiveFlags[cmd.FacilityId + "_" + patientId] = cmd.Patient.IsActive;
            if (pidSeg.Sex.Value != null)
            {
                cmd.Patient.Gender = pidSeg.Sex.Value;
            }
            // GetDateValue turns missing, all-zero and 1900-placeholder dates into null here, so
            // DOB and admit date are left empty instead of failing the message.
            cmd.Patient.DOB = GetDateValue(pidSeg.DateOfBirth, null);
            cmd.Patient.AdminDate = GetDateValue(pv1Seg.AdmitDateTime, null);
            if (!string.IsNullOrWhiteSpace(pidSeg.PatientIDExternalID.PatientID.Value))
            {
                cmd.Patient.MedicalRecordNo = pidSeg.PatientIDExternalID.PatientID.Value;
            }

            ZAO ZAOseg = GetZAOSegment(msg);

            // Allergies
            if (!GetAllergiesFromNonDrug || ZAOseg == null)
            {
                // Checking msg.Names first avoids calling GetAll for a structure the message type
                // does not define; only AL1 rows with non-null description text are kept, joined
                // with CRLF.
                if (Array.IndexOf(msg.Names, "AL1") >= 0)
                {
                    List<string> allergies = new List<string>();
                    foreach (IStructure g in msg.GetAll("AL1"))
                    {
                        AL1 al1 = (AL1)g;
                        if (al1.AllergyCodeMnemonicDescription.Text.Value != null)
                        {
                            allergies.Add(al1.AllergyCodeMnemonicDescription.Text.Value);
                        }
                    }
                    cmd.Patient.Allergies = String.Join("\r\n", allergies.ToArray());
                }
            }
            // Diagnoses follow the same source rule as allergies; with no DG1 in the message,
            // GetDiagnosisString returns null.
            if (!GetDiagnosesFromNonDrug || ZAOseg == null)
            {
                cmd.Patient.Diagnosis = GetDiagnosisString(msg, "\r\n", false);
            }
            return cmd;
        }

        /// <summary>
        /// Returns true for uploaded and for deliberately skipped facilities, so both are
        /// acknowledged AA, and false only when nothing is subscribed to UpdateData. A
        /// CriticalAppErrors result throws, which triggers the caller's single retry.
        /// </summary>
        public bool HandlePatientMessage(IMessage msg, string rawMsg, out string errMsgOut)
        {
            UpdatePatientCommand cmd = FillPatientData(msg);
            cmd.SaveMode = SaveModeEnum.All;
            cmd.SourceEventMessage = rawMsg;
            cmd.ReturnTraceData = true;
            cmd.UpdateMode = UpdateModeEnum.Update;
            // Two levels below the current activity trace level; ActivityLog.TraceLevel of 3 gives
            // 1.
            cmd.TraceLevel = ActivityLog.TraceLevel - 2;

            // Facility filtering happens after the command is built, so a message for an excluded
            // facility is still fully parsed and can still fail parsing.
            if (IsUploadEnabledForFacility(cmd.FacilityId))
            {
                if (UpdateData != null)
                {
                    // UpdateData receives the command type name and the XML form of the command;
                    // its string result is wrapped in CommandResult to read the status.
                    CommandResult result = new CommandResult(UpdateData(this, cmd.GetType().Name, cmd.ToXMLString()));
                    if (result.Status == StatusCodeEnum.CriticalAppErrors)
                    {
                        throw new Exception(result.ErrorId + " - " + result.ErrorDescription);
                    }
                    else
                    {
                        errMsgOut = "";
                        return true;
                    }
                }
                else
                {
                    errMsgOut = "GalsaNex service unavailable.";
                    return false;
                }
            }
            else
            {
                errMsgOut = "Upload Skipped for Facility '" + cmd.FacilityId + "'";
                Trace(1, errMsgOut);
                return true;
            }
        }

        /// <summary>
        /// Collects DG1 descriptions in message order, dropping null descriptions and exact
        /// duplicates. With onlyDrug set, only rows whose DRG priority is exactly "0" count.
        /// Returns null when the message type has no DG1, and an empty string when DG1 exists but
        /// no row qualifies.
        /// </summary>
        private string GetDiagnosisString(IMessage msg, string delimiter, bool onlyDrug)
        {
            if (Array.IndexOf(msg.Names, "DG1") >= 0)
            {
                List<string> diags = new List<string>();
                foreach (IStructure g in msg.GetAll("DG1"))
                {
                    DG1 dg = (DG1)g;
                    if (dg.DiagnosisDescription.Value != null)
                    {
                        if (!onlyDrug || dg.DiagnosisDRGPriority.Value == "0")
                        {
                            string newDiag = dg.DiagnosisDescription.Value;
                            if (!diags.Contains(newDiag))
                            {
                                diags.Add(newDiag);
                            }
                        }
                    }
                }
                return string.Join(delimiter, diags.ToArray());
            }
            return null;
        }

        /// <summary>
        /// Picks the first DG1 whose coding method, upper-cased, is "I10", "ICD10" or "I0" and
        /// whose DRG type is empty or "DG". With onlyDrug, its priority must also be "0". The
        /// matching row's diagnosis code is returned upper-cased; no match, or any exception, gives
        /// null.
        /// </summary>
        protected string GetDiagnosisCode(IMessage msg, bool onlyDrug)
        {
            string[] icd10Identifiers = new string[] { "I10", "ICD10", "I0" };
            try
            {
                var seg = FindSegmentList(msg, "DG1").FirstOrDefault(d =>
                                                                       d is DG1
                                                                       && ((DG1)d).DiagnosisCodingMethod.Value != null
                                                                       &&
                                                                       (((DG1)d).DiagnosisDRGType.Value == null ||
                                                                        ((DG1)d).DiagnosisDRGType.Value == "DG")
                                                                       &&
                                                                       (!onlyDrug ||
                                                                        ((DG1)d).DiagnosisDRGPriority.Value != null) &&
                                                                       (!onlyDrug ||
                                                                        ((DG1)d).DiagnosisDRGPriority.Value == "0")
                                                                       &&
                                                                       icd10Identifiers.Contains(
                                                                                                 ((DG1)d)
                                                                                                     .DiagnosisCodingMethod
                                                                                                     .Value.ToUpper()));
                if (seg != null)
                {
                    return ((DG1)seg).DiagnosisCode.ToString().ToUpper();
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// A null value, eight zeros, or text starting with "1900000" counts as no date; for
        /// example, "19000000" is rejected while "19000101" is accepted.
        /// </summary>
        private bool IsValidDateValue(string rawValue)
        {
            return (rawValue != null && rawValue != "00000000" && !rawValue.StartsWith("1900000"));
        }

        /// <summary>
        /// Returns defaultVal for placeholder values, a day of zero, or any parse exception. Valid
        /// values are converted by NHapi's GetAsDate, except those handled by the "+0000" branch.
        /// </summary>
        private DateTime? GetDateValue(TS rawDate, DateTime? defaultVal)
        {
            try
            {
                if (IsValidDateValue(rawDate.TimeOfAnEvent.Value) && rawDate.TimeOfAnEvent.Day > 0)
                {
                    // A value such as "yyyyMMddHHmm+0000" longer than 8 characters is cut to its
                    // first 8 characters and parsed as a date only, so the time and the offset are
                    // dropped.
                    if (!String.IsNullOrEmpty(rawDate.TimeOfAnEvent.Value) && rawDate.TimeOfAnEvent.Value.EndsWith("+0000") && rawDate.TimeOfAnEvent.Value.Length > 8)
                    {
                        return DateTime.ParseExact(rawDate.TimeOfAnEvent.Value.Substring(0, 8), "yyyyMMdd", null);
                    }
                    return rawDate.TimeOfAnEvent.GetAsDate();
                }
            }
            catch
            {
            }
            return defaultVal;
        }

        /// <summary>
        /// Requires a non-empty order control, an RXE and a non-empty DoNotProcessHoa. The match is
        /// a case-insensitive substring test on the first RXE timing repeat pattern, so a setting
        /// of "prn" skips an order with pattern "Q4H PRN".
        /// </summary>
        private bool ShouldIgnoreThisMessage(ORC orc, RXE rxe)
        {
            if (orc?.OrderControl != null
                && !String.IsNullOrEmpty(orc.OrderControl.Value)
                && rxe != null
                && !String.IsNullOrEmpty(DoNotProcessHoa))
            {
                string frq = rxe.GetQuantityTiming(0).Interval.RepeatPattern?.Value;
                if (!String.IsNullOrEmpty(frq) && frq.ToUpper().Contains(DoNotProcessHoa.ToUpper()))
                {
                    Trace(2, "Skipping Order (because the DoNotProcess HOA of " + DoNotProcessHoa + " was found)...");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one treatment from an order message and adds it to the command only when it
        /// passes the skip rules. forceUpload tells HandleOrderMessage to send the command even
        /// with no treatment, which lets allergy, diagnosis or diet data from ancillary orders
        /// reach the host. Plain medication orders and ancillary (ZAO) orders share the patient and
        /// order fields and then split near the end.
        /// </summary>
        public UpdatePatientCommand FillOrderData(IMessage msg, out bool forceUpload)
        {
            bool isOneYearOrder = false;
            bool isShortTermOrder = false;
            DateTime? orderStartDate = null;
            DateTime? orderEndDate = null;

            PID pidSegment = (PID)msg.GetStructure("PID");
            PV1 pv1Segment = (PV1)msg.GetStructure("PV1");
            ORC ORCSeg = (ORC)msg.GetStructure("ORC");
            RXE RXEseg = (RXE)msg.GetStructure("RXE");
            // The custom Z-segments are read as generic segments and wrapped in typed helpers.
            ZMT ZMTseg = new ZMT((GenericSegment)msg.GetStructure("ZMT"));
            ZR1 ZR1Seg = new ZR1((GenericSegment)msg.GetStructure("ZR1"));
            ZM2 ZM2Seg = new ZM2((GenericSegment)msg.GetStructure("ZM2"));
            NTE NTEseg = (NTE)msg.GetStructure("NTE");
            ZAO ZAOseg = GetZAOSegment(msg);

            // Unlike the ADT path, the facility id comes from the ZMT group code, not PV1.
            UpdatePatientCommand cmd = new UpdatePatientCommand(ZMTseg.GroupCode);
            TreatmentDataList td = cmd.Patient.Treatments;
            TreatmentData itemData = td.CreateNew();

            // CommandData
            string patientId = pidSegment.AlternatePatientID.Value;
            // Here the PID family-name field carries "Last, First". For "SMITH, JANE", the last
            // name is "SMITH" and the first name is "JANE"; with no comma, the first name becomes
            // "?".
            string[] name = pidSegment.PatientName.FamilyName.Value.Split(',');
            cmd.Patient.PatientID = patientId;
            cmd.Patient.FirstName = name.Length > 1 ? name[1].Trim() : "?";
            cmd.Patient.LastName = name[0].Trim();
            cmd.Patient.Room = GetRoomNumberValue(pv1Segment);
            cmd.Patient.SSNLast4 = pidSegment.SocialSecurityNumberPatient.Value;
            cmd.Patient.IsAllergySupported = false;
            cmd.Patient.IsDiagnosesSupported = false;
            cmd.Patient.IsDietSupported = false;
            // A supply location always makes the patient inactive; otherwise the status cached by
            // the last ADT message for this facility and patient applies, and a patient never seen
            // in ADT counts as active.
            cmd.Patient.IsActive = !GetIsSupplyPatient(pv1Segment);
            if (cmd.Patient.IsActive)
            {
                cmd.Patient.IsActive = _patientActiveFlags[cmd.FacilityId + "_" + patientId] ?? true;
            }
            cmd.Patient.Gender = pidSegment.Sex.Value;
            cmd.Patient.DOB = GetDateValue(pidSegment.DateOfBirth, null);
            // When PID gives no usable birth date, or one before 1900, the ZMT birth date is used
            // if it passes IsValidDateValue, keeping only year, month and day.
            if (cmd.Patient.DOB == null || cmd.Patient.DOB.Value.Year < 1900)
            {
                if (IsValidDateValue(ZMTseg.PatientDOB))
                {
                    CommonTS tDOB = new CommonTS(ZMTseg.PatientDOB);
                    cmd.Patient.DOB = new DateTime(tDOB.Year, tDOB.Month, tDOB.Day);
                }
            }
            if (!string.IsNullOrWhiteSpace(pidSegment.PatientIDExternalID.PatientID.Value))
            {
                cmd.Patient.MedicalRecordNo = pidSegment.PatientIDExternalID.PatientID.Value;
            }

            // An ignored order returns the command with patient data and no treatment. With
            // forceUpload false, HandleOrderMessage then acknowledges success without uploading.
            if (ShouldIgnoreThisMessage(ORCSeg, RXEseg))
            {
                forceUpload = false;
                return cmd;
            }

            // Order-level Data
            itemData.OrderControl = ORCSeg.OrderControl.Value;
            itemData.PreventOldRxProcessing = IgnoreOldRxMessages;
            // The barcode is the ORC filler order id; TrimFirstBarcodeChar drops its first
            // character, so "X12345" becomes "12345". The same trimming is applied to NewBarCode
            // below.
            itemData.BarCode = ORCSeg.FillerOrderNumber.UniqueFillerId.Value;
            itemData.AllowScheduleCreation = true;
            itemData.RXCode = RXEseg.PrescriptionNumber.Value;
            if (TrimFirstBarcodeChar && !string.IsNullOrWhiteSpace(itemData.BarCode))
            {
                itemData.BarCode = itemData.BarCode.Substring(1);
            }
            if (!String.IsNullOrEmpty(ORCSeg.OrderingProvider.FamilyName.Value))
            {
                itemData.Prescriber = ORCSeg.OrderingProvider.FamilyName.Value;
            }
            if (!String.IsNullOrEmpty(ZMTseg.RXOrigIDAndDate))
            {
                itemData.UniqueId = ZMTseg.RXOrigIDAndDate;
            }
            // The replacement code from ZMT is applied only to non-discontinue orders, and only
            // when it is not empty or eight zeros; it sets both the new Rx code and the new
            // barcode.
            if (ORCSeg.OrderControl.Value != "DC" && !String.IsNullOrEmpty(ZMTseg.RXMned) && ZMTseg.RXMned != "00000000")
            {
                itemData.NewRXCode = ZMTseg.RXMned;
                itemData.NewBarCode = ZMTseg.RXMned;
                if (TrimFirstBarcodeChar && !string.IsNullOrWhiteSpace(itemData.NewBarCode))
                {
                    itemData.NewBarCode = itemData.NewBarCode.Substring(1);
                }
            }
            if (!String.IsNullOrEmpty(ZMTseg.OldRXNumber) && ZMTseg.OldRXNumber != "00000000")
            {
                itemData.OldRXCode = ZMTseg.OldRXNumber;
            }
            CE GiveCode = RXEseg.GiveCode;
            itemData.Title = GiveCode.Text.Value;
            // When the ZM2 equivalent name is enabled and present, it wins; otherwise the give
            // code's coding-system field supplies it. An equivalent equal to the title is cleared,
            // so no generic name is shown that repeats the drug name.
            if (IsGetEquivalentNameFromZm2 && !String.IsNullOrEmpty(ZM2Seg.EquivalentName))
            {
                itemData.GenericEquivalent = ZM2Seg.EquivalentName;
            }
            else
            {
                    itemData.GenericEquivalent = GiveCode.NameOfCodingSystem.Value;
            }
            if (itemData.Title == itemData.GenericEquivalent)
            {
                itemData.GenericEquivalent = null;
            }
            itemData.NDCNumber = GiveCode.AlternateText.Value;
            itemData.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Identifier.Value;
            itemData.UnitType = RXEseg.GiveUnits.Text.Value;
            // The RXE dosage form overrides give units whenever its identifier is non-empty.
            if (!String.IsNullOrEmpty(RXEseg.GiveDosageForm.Identifier?.Value))
            {
                itemData.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
            }
            itemData.UnitSize = ZR1Seg.DrugStrength;
            // The final prescriber value comes from GetPrescriberName and replaces anything set
            // earlier. Only a "Last, First" value is split into physician names, with any '@'
            // removed; for "@JONES, ANN", the last name is "JONES" and the first name is "ANN".
            itemData.Prescriber = GetPrescriberName(ORCSeg);
            if (!String.IsNullOrEmpty(itemData.Prescriber) && itemData.Prescriber.Contains(","))
            {
                string[] v = itemData.Prescriber.Split(',');
                itemData.PhysicianLastName = v[0].Replace("@", "").Trim();
                itemData.PhysicianFirstName = v[1].Replace("@", "").Trim();
            }
            // A drug class starting with a digit from 2 to 5 followed by C (either case) marks a
            // controlled drug, and that digit becomes the DEA class; "3C-X" gives 3, while "1C"
            // and "6C" do not match.
            if (ZMTseg.DrugClass != null && System.Text.RegularExpressions.Regex.IsMatch(ZMTseg.DrugClass, "^[2-5]C", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                itemData.IsControlled = true;
                itemData.DEAClassNumber = Int32.Parse(ZMTseg.DrugClass.Substring(0, 1));
            }
            // Diagnosis has three exclusive sources: the first NTE comment cut to 25 characters,
            // the ZMT diagnosis, or drug-priority DG1 descriptions joined with ", ". Rx notes win
            // when both notes options are on.
            if (UseRxNotesForDiagnosis)
            {
                string notes = NTEseg.GetComment(0).Value;
                if (notes != null)
                {
                    itemData.Diagnosis = notes.Substring(0, Math.Min(25, notes.Length));
                }
            }
            else if (UseDrugNotesForDiagnosis)
            {
                itemData.Diagnosis = ZMTseg.Diagnosis;
            }
            else
            {
                itemData.Diagnosis = GetDiagnosisString(msg, ", ", true);
            }
            itemData.DiagnosisCode = GetDiagnosisCode(msg, true);
            // A ZMT diagnosis starting with "HAZARDOUS" overrides whichever diagnosis was chosen
            // above.
            if (ZMTseg.Diagnosis != null && ZMTseg.Diagnosis.StartsWith("HAZARDOUS"))
            {
                itemData.Diagnosis = ZMTseg.Diagnosis;
            }
            itemData.LastFillDate = ZR1Seg.LastFillDate;
            // The ORC effective date seeds StartDate, OriginalDate and the date-only
            // PrescribedDate; it is also the provisional end date until timing data replaces it.
            orderStartDate = GetDateValue(ORCSeg.OrderEffectiveDateTime, null);
            if (orderStartDate != null)
            {
                itemData.OriginalDate = orderStartDate;
                itemData.StartDate = orderStartDate.Value;
                orderEndDate = orderStartDate;
                itemData.PrescribedDate = orderStartDate.Value.Date; // Start out the date-only portion as the default, will override with explicit time if available
            }

            var orcQuantityTiming = ORCSeg.GetQuantityTiming(0);
            var rxeQuantityTiming = RXEseg.GetQuantityTiming(0);

            if (orcQuantityTiming != null)
            {
                orderStartDate = GetDateValue(orcQuantityTiming.StartDateTime, null);
                // The end date prefers the RXE timing end and falls back to the ORC timing end;
                // each GetDateValue returns null for placeholder dates, so either or both can be
                // missing.
                orderEndDate = GetDateValue(rxeQuantityTiming?.EndDateTime, GetDateValue(orcQuantityTiming.EndDateTime, null));
                
                isShortTermOrder = ZM2Seg != null && ZM2Seg.IsShortTermOrder;
                // An order is a one-year order when it is not short-term and its end falls
                // strictly between 11 and 13 months after its start. A start on the 1st of a month
                // and an end 12 months later qualifies; an end 6 months later does not.
                isOneYearOrder = !isShortTermOrder && orderStartDate.HasValue && orderEndDate.HasValue && orderStartDate.Value.AddMonths(11) < orderEndDate.Value && orderStartDate.Value.AddMonths(13) > orderEndDate.Value;
            }
            // The RXE timing is dereferenced without a null check, so an order message without RXE
            // timing throws here and fails the message.
            string repeatPattern = rxeQuantityTiming.Interval.RepeatPattern.Value;
            // An explicit RXE start replaces the ORC-based start, and the prescribed date follows
            // it; a placeholder value falls back to today.
            if (rxeQuantityTiming.StartDateTime.TimeOfAnEvent.Value != null)
            {
                itemData.StartDate = GetDateValue(rxeQuantityTiming.StartDateTime, DateTime.Today) ?? default(DateTime);
                itemData.PrescribedDate = itemData.StartDate.Date;
            }
            // There are three end-date cases: an RXE end present uses GetOrderEndDate with the
            // timing data, a medication order without one uses the fallback rules, and an
            // ancillary order without one is capped by GetLongTermDefaultEndDate.
            if (rxeQuantityTiming.EndDateTime.TimeOfAnEvent.Value != null)
            {
                // If this is a non-short term order and it is supposed to be extended, don't use the dates specificed integration
                DateTime d = GetOrderEndDate(itemData, orderEndDate, isShortTermOrder, isOneYearOrder, rxeQuantityTiming);
                // A start date after the computed end date is pulled back to the end date and
                // flagged as inverted dates.
                if (itemData.StartDate > d)
                {
                    itemData.StartDate = d;
                    itemData.PrescribedDate = itemData.StartDate.Date;
                    itemData.SetFlag(ProcessingFlags.OrderInvertedDates);
                }
                itemData.EndDate = d;
            }
            else if (ZAOseg == null)
            {
                // Let's assume an order without the end date is a end of stream
                itemData.EndDate = GetOrderEndDate(itemData, orderEndDate, isShortTermOrder);
            }
            else
            {
                //Per Discuss with QS1, we need to cap all HL7 Ancillary Records at 1 year.
                itemData.EndDate = ProviderUtils.GetLongTermDefaultEndDate(itemData.StartDate);
            }

            // Explicit administration times from the RXE interval travel with the repeat pattern
            // into HOAItem parsing.
            string explicitTimes = rxeQuantityTiming.Interval.ExplicitTimeIntevall.Value;

            // A medication order with no repeat pattern gets no schedule and a critical validation
            // issue. Ancillary orders without a pattern are accepted silently.
            if (String.IsNullOrEmpty(repeatPattern))
            {
                if (ZAOseg == null)
                {
                    // If there isn't a repeat pattern, it isn't worthy of going directly into GalsaNex, let's send it over for review.
                    itemData.ValidationIssues.AddIssue(ValidationIssueLevel.Critical, "No Repeat pattern found for order");
                }
            }
            else
            {
                // Schedule
                PopulateSchedule(itemData, ZMTseg, RXEseg, repeatPattern, explicitTimes, rxeQuantityTiming, orderStartDate, orderEndDate);
            }

            if (ORCSeg.OrderControl.Value == "DC")
            {
                //Oddly we have seen a D/C order with an End date in the future, need to work around that.
                if (itemData.EndDate > DateTime.Today.AddDays(1))
                {
                    itemData.EndDate = DateTime.Today;
                }
            }

            // Any validation issue added so far, including those from PopulateSchedule, flags the
            // item for review; the |= keeps an earlier true.
            itemData.MarkRequestForReview |= itemData.ValidationIssues.Count > 0;
            forceUpload = false;

            // Both branches drop orders whose ZMT Rx status is "#" unless the order control is
            // "DC"; the ancillary branch also lets PopulateAncillaryData decide import and forced
            // upload first.
            if (ZAOseg == null)
            {
                //Is Medication Order
                bool importOrder = true;
                if (IgnoreMnTransactions && !string.IsNullOrEmpty(ZMTseg.RXMned))
                {
                    // FirstOrDefault on the trimmed characters yields the first non-'0' character,
                    // or '\0' when all are zeros. "00000000" is therefore still imported, while
                    // "00004521" is skipped when IgnoreMnTransactions is on.
                    var c = ZMTseg.RXMned.Trim().FirstOrDefault(c1 => !c1.Equals('0'));
                    if (c != '\0')
                    {
                        string reason = $"Ignore MN Transactions option is ON, and value set to {ZMTseg.RXMned}";
                        importOrder = false;
                        Trace(2, "Skipping Order (" + reason + ")...");
                    }
                }

                if (!ORCSeg.OrderControl.Value.Equals("DC") && ZMTseg != null && ZMTseg.RXStat != null && ZMTseg.RXStat.Equals("#"))
                {
                    var reason = $"OrderControl={ORCSeg.OrderControl.Value} and RxStat = #, ignoring message";
                    itemData.SetFlag(ProcessingFlags.OrderIgnoreInvalid);
                    importOrder = false;
                    Trace(2, "Skipping Order (" + reason + ")...");
                }
                if (importOrder)
                {
                    td.Add(itemData);
                }
            }
            else
            {
                string skipReason = null;
                bool importOrder = false;
                // Fills the item from ZAO and may write allergies, diagnoses or diet straight onto
                // the patient. importOrder says whether the item itself is added, and forceUpload
                // says whether the command must be sent even without it.
                PopulateAncillaryData(itemData, ZAOseg, patientId, cmd, out importOrder, out forceUpload, out skipReason);

                // Applied after PopulateAncillaryData, so this rule overrides its importOrder, but
                // any patient-level data it set still goes out when forceUpload is true.
                if (!ORCSeg.OrderControl.Value.Equals("DC") && ZMTseg != null && ZMTseg.RXStat != null && ZMTseg.RXStat.Equals("#"))
                {
                    skipReason = $"OrderControl={ORCSeg.OrderControl.Value} and RxStat = #, ignoring message";
                    itemData.SetFlag(ProcessingFlags.OrderIgnoreInvalid);
                    importOrder = false;
                    Trace(2, "Skipping Order (" + skipReason + ")...");
                }

                if (importOrder)
                {
                    td.Add(itemData);
                }
                else if (!forceUpload)
                {
                    // The skip is traced only when nothing else is being uploaded; imported
                    // allergies, diagnoses and diets set forceUpload and so skip this message.
                    Trace(2, "Skipping Ancillary Order (" + skipReason + ")...");
                }
            }

            return cmd;
        }

        /// <summary>
        /// Decides an end date in priority order. First, when extending one-year orders, a
        /// non-short-term span within the configured day range becomes the long-term default. Then,
        /// with timing data, a flagged one-year order is extended, otherwise the given end date or
        /// the timing end is used. Without timing data, the fallback is start plus one year, or the
        /// long-term default when extension is on.
        /// </summary>
        private DateTime GetOrderEndDate(TreatmentData newItem, DateTime? orderEndDate, bool isShortTerm, bool isOneYearOrder = false, TQ quantityTiming = null)
        {
            // If this is a non-short term order and it is supposed to be extended, don't use the dates specificed integration
            if (!isShortTerm && ExtendOneYearOrders && orderEndDate != null)
            {
                TimeSpan ts = orderEndDate.Value - newItem.StartDate;
                if (ts.TotalDays >= ExtendByRangeOrdersFromDays && ts.TotalDays <= ExtendByRangeOrdersToDays)
                {
                    return ProviderUtils.GetLongTermDefaultEndDate(newItem.StartDate);
                }
            }

            if (quantityTiming != null)
            {
                // This order does indicate an end date...
                if (ExtendOneYearOrders && isOneYearOrder)
                {
                    return ProviderUtils.GetLongTermDefaultEndDate(newItem.StartDate);
                }
                if (orderEndDate != null)
                {
                    return orderEndDate.Value;
                }
                // Reached only when orderEndDate is null. The RXE timing end is parsed again, with
                // today plus one year as the fallback for placeholder or unparsable values.
                return GetDateValue(quantityTiming.EndDateTime, DateTime.Today.AddYears(1)).Value;
            }

            // This order doesn't indicate an end date, let's make one up...
            if (!this.ExtendOneYearOrders)
            {
               // Without extension, an order with no end is given exactly one year: a start on 10
               // March ends on 10 March of the next year.
               return newItem.StartDate.AddYears(1);
            }
            return ProviderUtils.GetLongTermDefaultEndDate(newItem.StartDate);
        }

        /// <summary>
        /// Same acknowledgement rules as HandlePatientMessage: true when the command is uploaded,
        /// deliberately not sent, or skipped for its facility, and false only when nothing is
        /// subscribed to UpdateData. A CriticalAppErrors result throws so the caller retries once.
        /// </summary>
        public bool HandleOrderMessage(IMessage msg, string rawMsg, out string errMsgOut)
        {
            bool forceUpload;
            UpdatePatientCommand cmd = FillOrderData(msg, out forceUpload);
            cmd.SaveMode = SaveModeEnum.All;
            cmd.SourceEventMessage = rawMsg;
            cmd.ReturnTraceData = true;
            cmd.UpdateMode = UpdateModeEnum.Update;
            cmd.TraceLevel = ActivityLog.TraceLevel - 2;

            if (IsUploadEnabledForFacility(cmd.FacilityId))
            {
                if (UpdateData != null)
                {
                    // The single | evaluates both operands. The command is sent when it carries a
                    // treatment or when ancillary patient data forces it; otherwise the message is
                    // acknowledged with nothing uploaded.
                    if (cmd.Patient.Treatments.Count > 0 | forceUpload)
                    {
                        CommandResult result = new CommandResult(UpdateData(this, cmd.GetType().Name, cmd.ToXMLString()));
                        if (result.Status == StatusCodeEnum.CriticalAppErrors)
                        {
                            throw new Exception(result.ErrorId + " - " + result.ErrorDescription);
                        }
                        else
                        {
                            errMsgOut = "";
                            return true;
                        }
                    }
                    else
                    {
                        errMsgOut = "";
                        return true;
                    }
                }
                else
                {
                    errMsgOut = "GalsaNex service unavailable.";
                    return false;
                }
            }
            else
            {
                errMsgOut = "Upload Skipped for Facility '" + cmd.FacilityId + "'";
                Trace(1, errMsgOut);
                return true;
            }
        }

        // Split-out method to determine if the facility should be uploaded into GalsaNex.
        private bool IsUploadEnabledForFacility(string facilityCode)
        {
            // An empty or null facility code never uploads. When scheduled-only is off, any
            // non-empty code uploads. When it is on, the code must match an
            // UploadEnabledFacilityIds entry after both are trimmed and upper-cased, so " abc "
            // matches "ABC".
            if (!string.IsNullOrEmpty(facilityCode))
            {
                facilityCode = facilityCode.ToUpper().Trim();
                if (IncludeScheduledFacilitiesOnly)
                {
                    foreach (string s in UploadEnabledFacilityIds)
                    {
                        if (s.Trim().ToUpper().Equals(facilityCode))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Joins floor (nurse unit), room and optionally bed. Nurse unit "2", room "14" and bed "B"
        /// give "214-B" with both flags on, and "14" with both off. The bed suffix is added only
        /// when the bed field is non-empty.
        /// </summary>
        private string GetRoomNumberValue(PV1 seg)
        {
            string roomNo = (IncludeFloorIndicator ? seg.AssignedPatientLocation.NurseUnitStation.Value : "") + seg.AssignedPatientLocation.Room.Value;
            if (IncludeBedIndicator && !String.IsNullOrEmpty(seg.AssignedPatientLocation.Bed.Value))
            {
                roomNo += "-" + seg.AssignedPatientLocation.Bed.Value; 
            }
            return roomNo;
        }

        /// <summary>
        /// Nurse unit, room and bed are concatenated and upper-cased, so "SUPPLY" or "Suppl" in any
        /// of them marks a supply patient; the ADT and order paths both use this to force the
        /// patient inactive.
        /// </summary>
        private bool GetIsSupplyPatient(PV1 seg)
        {
            return (seg.AssignedPatientLocation.NurseUnitStation.Value + seg.AssignedPatientLocation.Room.Value + seg.AssignedPatientLocation.Bed.Value).ToUpper().Contains("SUPPL");
        }

        /// <summary>
        /// All outputs start false or null, and each branch sets them. Without a configured
        /// category, order types B, D and F update the patient's allergies, diagnoses or diet
        /// instead of creating a treatment, and any other type is skipped. A configured category
        /// creates a treatment with its display options.
        /// </summary>
        private void PopulateAncillaryData(TreatmentData newItem, ZAO ZAOseg, string patientId, UpdatePatientCommand cmd, out bool importOrder, out bool forceUpload, out string skipReason)
        {
            skipReason = null;
            importOrder = false;
            forceUpload = false;

            newItem.Title = ZAOseg.OrderType;
            newItem.Instructions = ZAOseg.Sig1 + " " + ZAOseg.Sig2;
            if (ZAOseg.StartDate.HasValue)
            {
                newItem.StartDate = ZAOseg.StartDate.Value;
            }
            // The unique id ends up as "patientId_" plus type and order number, for example
            // "P100_T04"; the original order number assignment is immediately replaced.
            newItem.UniqueId = ZAOseg.OriginalOrderNo;
            string orderId = ZAOseg.OrderType + ZAOseg.OrderNumber;
            newItem.UniqueId = patientId + "_" + orderId;

            CategoryCode c = null;

            // Add support for different "codes" for different time frequencies, technically these should be grouped together, but system was built with different codes
            if (UseContinuationCodes && ZAOseg.HOACode != null && System.Text.RegularExpressions.Regex.IsMatch(ZAOseg.HOACode, "^CT[1-9]"))
            {
                // For a "CTn" code, the sequence number n is subtracted from the order number to
                // reach the first order of the run. For example, HOA "CT2" with order "05" gives
                // id type+"03" and instruction sequence 2, while the unadjusted id is kept as
                // OriginalSourceUniqueId. A non-numeric order number makes Int32.Parse throw.
                int seqNo = 0;
                int.TryParse(ZAOseg.HOACode.Substring(2), out seqNo);
                newItem.OriginalSourceUniqueId = newItem.UniqueId;
                orderId = ZAOseg.OrderType + (Int32.Parse(ZAOseg.OrderNumber) - seqNo).ToString("00");
                newItem.UniqueId = patientId + "_" + orderId;
                newItem.InstructionsSeqNo = seqNo;
            }

            // Rx status "#" ends the item today and sets KeepOlderEndDate; otherwise a ZAO stop
            // date, when present, becomes the end date.
            if (ZAOseg.RxStatus == "#")
            {
                newItem.EndDate = DateTime.Today;
                newItem.KeepOlderEndDate = true;
            }
            else if (ZAOseg.StopDate.HasValue)
            {
                newItem.EndDate = ZAOseg.StopDate.Value;
            }

            // The category lookup is keyed by ZAO order type; a configured category takes
            // precedence over the built-in B, D and F handling below.
            c = Categories[ZAOseg.OrderType];
            if (c == null)
            {
                // These are codes we custom support via the provider
                if (ZAOseg.OrderType == "B")
                {
                    // Allergies
                    cmd.Patient.Allergies = newItem.EndDate < DateTime.Now ? "" : newItem.Instructions;
                    // Ended entries (end before now) clear the allergy text. The sequence index is
                    // the order number minus one ("03" gives 2), falling back to the continuation
                    // sequence when the number is not numeric.
                    cmd.Patient.AllergiesSeqNo = GetAncillaryOrderIndex(ZAOseg.OrderNumber, newItem.InstructionsSeqNo);
                    skipReason = GetAllergiesFromNonDrug ? "Imported as Allergy" : "Allergies not imported from Non-Drug Orders";
                    forceUpload = GetAllergiesFromNonDrug;
                    importOrder = false;
                    // Allergy support is reported only when the option is on and text remains, so
                    // an ended allergy order clears allergies without marking them supported.
                    cmd.Patient.IsAllergySupported = GetAllergiesFromNonDrug && !String.IsNullOrEmpty(cmd.Patient.Allergies);
                }
                else if (ZAOseg.OrderType == "D")
                {
                    // Diagnosis
                    cmd.Patient.Diagnosis = newItem.EndDate < DateTime.Now ? "" : newItem.Instructions;
                    cmd.Patient.DiagnosesSeqNo = GetAncillaryOrderIndex(ZAOseg.OrderNumber, newItem.InstructionsSeqNo);
                    skipReason = GetDiagnosesFromNonDrug ? "Imported as Diagnoses" : "Diagnoses not imported from Non-Drug Orders";
                    forceUpload = GetDiagnosesFromNonDrug;
                    cmd.Patient.IsDiagnosesSupported = GetDiagnosesFromNonDrug && !String.IsNullOrEmpty(cmd.Patient.Diagnosis);
                    importOrder = false;
                }
                else if (ZAOseg.OrderType == "F")
                {
                    // Diet
                    string diet = ZAOseg.Sig1 + ZAOseg.Sig2;
                    // The "DIET:" prefix is stripped before trimming, so Sig1 "DIET: LOW" with
                    // Sig2 " SALT" becomes "LOW SALT". An empty diet sets neither support nor
                    // forced upload.
                    if (diet.StartsWith("DIET:"))
                    {
                        diet = (diet + " ").Substring(5);
                    }
                    cmd.Patient.Diet = diet.Trim();
                    cmd.Patient.IsDietSupported = !string.IsNullOrEmpty(cmd.Patient.Diet);
                    forceUpload = cmd.Patient.IsDietSupported;
                    skipReason = "Imported as Diet";
                    importOrder = false;
                }
                else
                {
                    skipReason = "Code '" + ZAOseg.OrderType + "' not configured";
                    importOrder = false;
                }
            }
            else
            {
                // The category's import type sets one treatment-kind flag; other import types
                // leave all three unset.
                switch (c.OrderType)
                {
                    case CategoryCode.ImportType.Informational:
                        newItem.IsStandingOrder = true;
                        break;
                    case CategoryCode.ImportType.Treatment:
                        newItem.IsTreatment = true;
                        break;
                    case CategoryCode.ImportType.Vital:
                        newItem.IsVitalSign = true;
                        break;
                }

                // Group-as-one categories merge every order of the type into one item with id
                // "patientId_type_ALL"; order number "03" becomes instruction index 2. The
                // pre-grouping id is kept in OriginalSourceUniqueId unless the continuation step
                // already set it.
                if (c.GroupAsOne)
                {
                    int i = Int32.Parse(ZAOseg.OrderNumber);
                    if (String.IsNullOrEmpty(newItem.OriginalSourceUniqueId))
                    {
                        newItem.OriginalSourceUniqueId = newItem.UniqueId;
                    }
                    newItem.InstructionsSeqNo = i - 1;
                    newItem.UniqueId = patientId + "_" + (ZAOseg.OrderType) + "_ALL";
                }
                // Only the first entry of a group or continuation (sequence null or 0) takes its
                // title from the instructions. Later entries, and categories without that option,
                // use the category title and allow it to be edited.
                if (c.TitleFromInstructions && !String.IsNullOrWhiteSpace(newItem.Instructions)
                    && (newItem.InstructionsSeqNo == null || newItem.InstructionsSeqNo.Value == 0))
                {
                    newItem.Title = GetTitleFromInstructions(newItem.Instructions);
                }
                else
                {
                    newItem.Title = c.Title;
                    newItem.IsTitleEditable = true;
                }
                newItem.PrintOnMAR = c.PrintOnMAR;
                newItem.ShowInMedPass = c.ShowInMedPass;
                importOrder = true;
            }
        }

        /// <summary>
        /// Converts a one-based order number to a zero-based index: "01" gives 0 and "12" gives 11.
        /// Non-numeric text returns defaultValue.
        /// </summary>
        private int? GetAncillaryOrderIndex(string orderNumber, int? defaultValue)
        {
            return Int32.TryParse(orderNumber, out int n) ? (int?)(n - 1) : defaultValue;
        }

        /// <summary>
        /// Builds the schedule from the RXE frequency plus up to four extra ZMT frequencies. With
        /// one frequency, schedules hang directly on the item. With several, each frequency becomes
        /// a numbered split with its own schedules and dates, and the item's dates and instructions
        /// are widened to cover all of them. Unparsable admin times are recorded as critical
        /// validation issues.
        /// </summary>
        private void PopulateSchedule(
                TreatmentData newItem,
                ZMT ZMTseg,
                RXE RXEseg,
                string repeatPattern,
                string explicitTimes,
                TQ quantityTiming,
                DateTime? orderStartDate,
                DateTime? orderEndDate
            ) { 
            // Detects an end date that the earlier extension steps set ten calendar years after
            // the start, by comparing years only; only later splits consult this flag.
            bool advancedEndDateExtention = ExtendOneYearOrders
                && newItem.EndDate.Year - newItem.StartDate.Year == 10;


            // The first frequency always comes from RXE and the item's own dates. ZMT frequencies
            // 2 to 5 are added only when their HOA code is non-empty, so the list holds between
            // one and five entries.
            List<HOAItem> frequencies = new List<HOAItem>();
            HOAItem noShiftHOA = new HOAItem(repeatPattern, newItem.Instructions, quantityTiming.Text.Value, explicitTimes, RXEseg.GiveAmountMinimum.Value, ZMTseg.HOASkipDays1, newItem.StartDate, newItem.EndDate);
            frequencies.Add(noShiftHOA);
            if (!String.IsNullOrEmpty(ZMTseg.QuantityTiming2.HOACode))
            {
                frequencies.Add(new HOAItem(ZMTseg.QuantityTiming2, ZMTseg.Instructions2, ZMTseg.Dosage2.ToString(), ZMTseg.HOASkipDays2));
            }
            if (!String.IsNullOrEmpty(ZMTseg.QuantityTiming3.HOACode))
            {
                frequencies.Add(new HOAItem(ZMTseg.QuantityTiming3, ZMTseg.Instructions3, ZMTseg.Dosage3.ToString(), ZMTseg.HOASkipDays3));
            }
            if (!String.IsNullOrEmpty(ZMTseg.QuantityTiming4.HOACode))
            {
                frequencies.Add(new HOAItem(ZMTseg.QuantityTiming4, ZMTseg.Instructions4, ZMTseg.Dosage4.ToString(), ZMTseg.HOASkipDays4));
            }
            if (!String.IsNullOrEmpty(ZMTseg.QuantityTiming5.HOACode))
            {
                frequencies.Add(new HOAItem(ZMTseg.QuantityTiming5, ZMTseg.Instructions5, ZMTseg.Dosage5.ToString(), ZMTseg.HOASkipDays5));
            }
            DateTime? dvEnd = orderEndDate;

            // With several frequencies, the instructions become a numbered list, for example "(1)
            // 1 TAB AM" CRLF "(2) 2 TABS PM", and dvEnd is pushed to the latest frequency end
            // date.
            if (frequencies.Count > 1)
            {
                // Write combined Instructions for the original instructions stream
                newItem.Instructions = '(' + 1.ToString() + ") " + noShiftHOA.Instructions;
                for (int i = 2; i <= frequencies.Count; i++)
                {
                    newItem.Instructions += "\r\n(" + i.ToString() + ") " + frequencies[i - 1].Instructions;
                }

                foreach (var item in frequencies)
                {
                    // Each item is compared with the running dvEnd, so the latest end date wins.
                    if (item.EndDate != null && (dvEnd == null || dvEnd < item.EndDate))
                    {
                        dvEnd = item.EndDate.Value;
                    }
                }
            }

            // An Rx code starting with "RS" marks a supply; the frequencies can still set this
            // flag later but never clear it.
            newItem.IsSupply = !string.IsNullOrEmpty(newItem.RXCode) && newItem.RXCode.StartsWith("RS");
            newItem.IsPRN = noShiftHOA.IsPRN;
            List<string> unsupportedTimes = new List<string>();

            // "ON" and "OFF" entries in the admin times produce no schedule row; the comparison is
            // exact and case-sensitive.
            string[] standingAdminTimes = new string[] { "ON", "OFF" };
            bool isSplitted = frequencies.Count > 1;
            int cntInstructions = 1;
            // Split orders take the order-level start and the widest end date, so the parent item
            // spans every split.
            if (isSplitted) {  
                if (orderStartDate != null)
                {
                    newItem.StartDate = orderStartDate.Value;
                }
                if (dvEnd != null)
                {
                    newItem.EndDate = dvEnd.Value;
                }
            }
            foreach (HOAItem hoAItem in frequencies)
            {
                SplitData splitData = null;

                // Splits are numbered from 1 with ids "SPLIT_1", "SPLIT_2" and so on, in the order
                // the frequencies were added.
                if (isSplitted)
                {
                    splitData = newItem.Splits.CreateNew();
                    splitData.SeqNo = cntInstructions;
                    splitData.Instructions = hoAItem.Instructions;
                    splitData.UniqueId = "SPLIT_" + cntInstructions.ToString();
                    splitData.IsPRN = hoAItem.IsPRN;
                    splitData.StartDate = hoAItem.StartDate;
                    TS endSeg = RXEseg.GetQuantityTiming(0)?.EndDateTime;
                    // There are three end-date choices for a split. An extended item passes its
                    // end date to later splits whose own span falls in the extension day range.
                    // The first split uses a valid RXE timing end date. Every other split keeps
                    // its own end date.
                    if (advancedEndDateExtention && cntInstructions > 1 && hoAItem.StartDate != null && hoAItem.EndDate != null
                        && hoAItem.EndDate.Value.Subtract(hoAItem.StartDate.Value).TotalDays >= this.ExtendByRangeOrdersFromDays
                        && hoAItem.EndDate.Value.Subtract(hoAItem.StartDate.Value).TotalDays <= this.ExtendByRangeOrdersToDays)
                    {
                        // Let's set this range with the drivers year
                        splitData.EndDate = newItem.EndDate;
                    }
                    else if (cntInstructions == 1 && endSeg != null && IsValidDateValue(endSeg.TimeOfAnEvent?.Value))
                    {
                        // GetDateValue falls back to the item's end date if the RXE end passed the
                        // validity test but cannot be converted.
                        splitData.EndDate = GetDateValue(endSeg, newItem.EndDate);
                    }
                    else
                    {
                        splitData.EndDate = hoAItem.EndDate;
                    }

                    cntInstructions++;
                    newItem.Splits.Add(splitData);
                }

                // Parse errors from any frequency are added as critical issues, which later marks
                // the item for review.
                if (!String.IsNullOrEmpty(hoAItem.ParseError))
                {
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Critical, hoAItem.ParseError);
                }
                // The bool overload ORs, so a flag set by any frequency stays set. The nullable
                // overload takes the latest non-null value, so the last frequency that reports
                // RecordSite decides it.
                newItem.IsSlidingScale = SetFlag(newItem.IsSlidingScale, hoAItem.IsSlidingScale);
                newItem.IsStandingOrder = SetFlag(newItem.IsStandingOrder, hoAItem.IsInfoOrder);
                newItem.IsTreatment = SetFlag(newItem.IsTreatment, hoAItem.IsTreatment);
                newItem.IsVitalSign = SetFlag(newItem.IsVitalSign, hoAItem.IsVital);
                newItem.IsSelfAdmin = SetFlag(newItem.IsSelfAdmin, hoAItem.SelfAdmin);
                newItem.RecordSite = SetFlag(newItem.RecordSite, hoAItem.RecordSite);
                newItem.IsSupply = SetFlag(newItem.IsSupply, hoAItem.IsSupply);

                // One template schedule per frequency carries dosage and day pattern; each admin
                // time gets its own clone, and the template itself is never added.
                ScheduleData scheduleData = newItem.Schedules.CreateNew();
                scheduleData.Dosage = hoAItem.Dosage;
                // DaysOfWeek is read Sunday-first, index 0 to 6. When no weekdays are given, skip
                // days of 2 give every 3 days; otherwise the schedule is daily.
                if (hoAItem.DaysOfWeekSpecified)
                {
                    scheduleData.Sunday = hoAItem.DaysOfWeek[0];
                    scheduleData.Monday = hoAItem.DaysOfWeek[1];
                    scheduleData.Tuesday = hoAItem.DaysOfWeek[2];
                    scheduleData.Wednesday = hoAItem.DaysOfWeek[3];
                    scheduleData.Thursday = hoAItem.DaysOfWeek[4];
                    scheduleData.Friday = hoAItem.DaysOfWeek[5];
                    scheduleData.Saturday = hoAItem.DaysOfWeek[6];
                }
                else if (hoAItem.SkipDays != null && hoAItem.SkipDays.Value > 0)
                {
                    scheduleData.EveryNDays = hoAItem.SkipDays.Value + 1;
                }
                else
                {
                    scheduleData.Daily = true;
                }

                // Rows go to the current split when splitting, or to the item directly when there
                // is a single frequency.
                ScheduleDataList scheds = (splitData != null ? splitData.Schedules : newItem.Schedules);

                foreach (string time in hoAItem.AdminTimes)
                {
                    // Null, blank and standing "ON"/"OFF" entries are skipped without any
                    // validation issue.
                    if (!String.IsNullOrEmpty(time) && time.Trim() != "" && Array.IndexOf(standingAdminTimes, time) < 0)
                    {
                        ScheduleData actualSched = scheduleData.Clone();
                        actualSched.TimeCode = time;
                        DateTime? timeOfDay = null;
                        DateTime? endOfDay = null;
                        string errmsg = "";
                        // CalculateAdminTime reports failure through errmsg. When it returns a
                        // time, the time and an optional end of window are stored even if an error
                        // text also came back.
                        timeOfDay = ProviderUtils.CalculateAdminTime(time, ref errmsg, ref endOfDay);
                        if (timeOfDay.HasValue)
                        {
                            actualSched.TimeOfDay = timeOfDay.Value;
                            if (endOfDay.HasValue)
                            {
                                actualSched.TimeOfDayEnd = endOfDay.Value;
                            }
                        }

                        if (errmsg.Length > 0)
                        {
                            // See if there is a flag
                            if (!ProviderUtils.ApplyAdminTimeFlag(time, newItem))
                            {
                                // Note an unrecognized time
                                unsupportedTimes.Add(time);

                                // Send back an error, but still add the record
                                actualSched.ValidationIssues.AddIssue(ValidationIssueLevel.Critical, errmsg);
                                this.Trace(5, "Admin Time '" + time + "' Invalid!");
                                // An unrecognized time is normally dropped from the schedule; with
                                // SupportCommonTimes on, the row is kept carrying its critical
                                // issue.
                                if (SupportCommonTimes)
                                {
                                    scheds.Add(actualSched);
                                }
                            }
                        }
                        else
                        {
                            // Add this admin time
                            scheds.Add(actualSched);
                        }
                    }
                }
            }
            
            // All unrecognized times are reported in one item-level issue, comma-separated, in the
            // order they were met.
            if (unsupportedTimes.Count > 0)
            {
                newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Critical, "Unrecognized Admin Times Specified: " + String.Join(",", unsupportedTimes.ToArray()) + ", please review and verify the entire schedule with the pharmacy.");
            }
        }

        /// <summary>
        /// Builds a short title from whole words of the instructions, stopping at a "-" word, at 25
        /// characters or more, or before passing 30. For "APPLY CREAM TO AFFECTED AREA TWICE", it
        /// appends words up to 23 characters, adds "AREA" (23+1+4=28 ≤ 30) and stops at 28 ≥ 25,
        /// giving "APPLY CREAM TO AFFECTED AREA". The first word is always kept whatever its
        /// length.
        /// </summary>
        private string GetTitleFromInstructions(string instructions)
        {
            StringBuilder sb = new StringBuilder();
            string[] parts = instructions.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            sb.Append(parts[0]);
            int i = 1;
            while (sb.Length < 25 && i < parts.Length && parts[i] != "-")
            {
                if (sb.Length + 1 + parts[i].Length > 30)
                {
                    break;
                }
                sb.Append(" " + parts[i]);
                i++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// For nullable flags, a non-null new value replaces the existing one, so false can clear
        /// an earlier true.
        /// </summary>
        private bool? SetFlag(bool? existingValue, bool? newValue)
        {
            if (newValue.HasValue)
            {
                return newValue.Value;
            }
            else
            {
                return existingValue;
            }
        }
        /// <summary>
        /// For plain flags, a true value is sticky: existing true with new false stays true, and a
        /// null new value changes nothing.
        /// </summary>
        private bool SetFlag(bool existingValue, bool? newValue)
        {
            if (newValue.HasValue)
            {
                return existingValue || newValue.Value;
            }
            else
            {
                return existingValue;
            }
        }
        /// <summary>
        /// Messages are dropped when no TraceMessage handler is attached.
        /// </summary>
        private void Trace(int level, string message)
        {
            if (TraceMessage != null)
            {
                TraceMessage(this, level, message);
            }
        }

        private void ProcessCommandFile(string fileName)
        {
        }

        #endregion
        #region - IEventMonitorDataProvider members-
        /// <summary>
        /// Disposes the two sockets and the test sender and clears their fields so IsMonitorActive
        /// turns false, then detaches one DataChanged handler. Calling it when nothing is running
        /// only performs the detach.
        /// </summary>
        public void StopMonitor()
        {
            if (_eMarSocket != null)
            {
                _eMarSocket.Dispose();
                _eMarSocket = null;
            }
            if (_adtSocket != null)
            {
                _adtSocket.Dispose();
                _adtSocket = null;
            }
            if (_msgSender != null)
            {
                _msgSender.Dispose();
                _msgSender = null;
            }

            Config.DataChanged -= Config_DataChanged;
        }
        #endregion - IEventMonitorDataProvider members-
        #region - IUploadDataProvider members -
        /// <summary>
        /// Set from outside; read nowhere in this class.
        /// </summary>
        public string[] ActiveFacilityIDs { get; set; }

        /// <summary>
        /// Consulted by IsUploadEnabledForFacility only when IncludeScheduledFacilitiesOnly is on.
        /// </summary>
        public string[] UploadEnabledFacilityIds { get; set; }

        public string GetUploadEventData(string eventData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns just the status enum name, for example "Success".
        /// </summary>
        public string GetHl7Response(UpdateDataResult result)
        {
            return result.Status.ToString();
        }

        #endregion
        #region - IProviderTestHarness members-
        /// <summary>
        /// Routes by the MSH message type: types starting with "A" (ADT events such as A01) use the
        /// patient mapping, and everything else uses the order mapping. The XML is returned without
        /// filtering by facility or raising UpdateData.
        /// </summary>
        public string ConvertToXML(string rawMessage)
        {
            IMessage msg = LoadMessage(rawMessage);
            if (((MSH)msg.GetStructure("MSH")).MessageType.MessageType.Value.StartsWith("A"))
            {
                return FillPatientData(msg).ToXMLString();
            }
            else
            {
                bool forceUpload;
                return FillOrderData(msg, out forceUpload).ToXMLString();
            }
        }
        #endregion
        #region - ICustomFeatureProvider members -
        public List<ICustomFeature> CustomFeatures
        {
            get { throw new NotImplementedException(); }
        }

        #endregion - ICustomFeatureProvider members -
        #region - ICoreProvider members -
        public string Title
        {
            get { return PROVIDERTITLE; }
        }

        /// <summary>
        /// Created on first access and reused afterwards, so every caller gets the same panel
        /// instance.
        /// </summary>
        public UserControl ConfigurationPanel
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

        /// <summary>
        /// A ZAO segment with an empty order number counts as absent. Callers treat a null result
        /// as a plain medication order and a non-null result as an ancillary order.
        /// </summary>
        private ZAO GetZAOSegment(IMessage msg)
        {
            ZAO ZAOseg = null;
            GenericSegment altSeg = FindSegment(msg, "ZAO") as GenericSegment;
            if (altSeg != null)
            {
                ZAOseg = new ZAO(altSeg);
                if (String.IsNullOrEmpty(ZAOseg.OrderNumber))
                {
                    ZAOseg = null; // Header shows order point, but there is no order
                }
            }

            return ZAOseg;
        }

        /// <summary>
        /// Walks every segment returned by GetAllSegments and returns the first one whose structure
        /// name matches exactly, or null. This reaches custom Z-segments that the typed
        /// GetStructure calls do not expose.
        /// </summary>
        private IStructure FindSegment(IMessage msg, string segToFind)
        {
            foreach (IStructure s in GetAllSegments(msg))
            {
                if (s.GetStructureName() == segToFind)
                {
                    return s;
                }
            }
            return null;
        }

        /// <summary>
        /// Same walk as FindSegment but keeps every match in message order; the result is empty,
        /// never null, when nothing matches.
        /// </summary>
        private IStructure[] FindSegmentList(IMessage msg, string segToFind)
        {
            List<IStructure> search = new List<IStructure>();
            foreach (IStructure s in GetAllSegments(msg))
            {
                if (s.GetStructureName() == segToFind)
                {
                    search.Add(s);
                }
            }
            return search.ToArray();
        }

        /// <summary>
        /// The ordering provider becomes "Family, Given" when the family name is present, otherwise
        /// the provider ID number, otherwise null.
        /// </summary>
        private static string GetPrescriberName(ORC ORCSeg)
        {
            return !String.IsNullOrEmpty(ORCSeg.OrderingProvider.FamilyName.Value) 
                ? ORCSeg.OrderingProvider.FamilyName.Value + ", " + ORCSeg.OrderingProvider.GivenName.Value 
                : !String.IsNullOrEmpty(ORCSeg.OrderingProvider.IDNumber.Value) ? ORCSeg.OrderingProvider.IDNumber.Value : null;
        }

        #region - IUploadDataProvider members -

        bool IUploadDataProvider.SupportsBatchesFor(UploadMethods method)
        {
            return false;
        }

        BatchGrouping IUploadDataProvider.BatchGroupBy
        {
            get
            {
                return BatchGrouping.Default;
            }
        }

        bool IUploadDataProvider.SupportsCombiningFor(UploadGroup group)
        {
            return false;
        }

        bool IUploadDataProvider.SupportsMethod(UploadMethods method)
        {
            //We are only going to support an ISLIVE, we can't currently post changes to QS1 system.
            return (method == UploadMethods.None);
        }

        /// <summary>
        /// Sends each reorder as its own RDE^O01 message to the reorder endpoint, filling template
        /// placeholders from the request. Errors map to result statuses: HL7Exception (including
        /// rejected ACKs) to SomeDataErrors, SocketException to NetworkErrors, and anything else to
        /// CriticalAppErrors with the stack trace. A failure stops the loop, but earlier reorders
        /// have already been sent.
        /// </summary>
        string IUploadDataProvider.InsertReorder(string insertReorderCommand)
        {
            string template = "MSH|^~\\&|GalsaNex|$(FacilityId)|QS1PHARMACY|$(FacilityId)|$(DateTime)||RDE^O01|$(TransactionId)|P|2.2||||||ASCII||| \r\n" +
                          "PID|1|$(QMPatientId)|$(QS1PatientId)||$(PatientLastName)^$(PatientFirstName)^^^^^D|||||||||||||||||||||||||||||||||| \r\n" +
                          "ORC|RF|$(QMOrderId)|$(RXNumber)|||||||$(RequestorId)^$(RequestorLastName)^$(RequestorFirstName)|||||||||||||||||||| \r\n" +
                          "RXO|$(NDC)^$(DrugName)||||||^$(Instructions)||||||||||||||||||||| \r\n" +
                          "NTE|1|P|$(Comment)|RE| ";

            var cmd = new InsertReorderCommand(insertReorderCommand);
            var result = cmd.CreateResults();
            try
            {
                List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
                foreach (ReorderData reorder in cmd.Reorders)
                {
                    var keyValues = new Dictionary<string, string>();
                    keyValues.Add("FacilityId", reorder.FacilityId);
                    keyValues.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    // Each message gets the current tick count as its control id and the current
                    // time as its timestamp.
                    keyValues.Add("TransactionId", DateTime.Now.Ticks.ToString());
                    keyValues.Add("QMPatientId", "");
                    keyValues.Add("QS1PatientId", reorder.PatientId);
                    keyValues.Add("PatientFirstName", reorder.PatientFirstName);
                    keyValues.Add("PatientLastName", reorder.PatientLastName);
                    keyValues.Add("DrugName", (reorder.TreatmentTitle));
                    keyValues.Add("NDC", reorder.NDC);
                    keyValues.Add("QMOrderId", reorder.OrderId);
                    keyValues.Add("RXNumber", reorder.RXCode);
                    keyValues.Add("RequestorLastName", reorder.RequestorLastName);
                    keyValues.Add("RequestorFirstName", reorder.RequestorFirstName);
                    keyValues.Add("RequestorId", "");
                    keyValues.Add("Comment", "Request from " + reorder.Requestor + ": " + reorder.Notes);
                    // Instructions longer than 200 characters are cut to the first 200; null
                    // becomes an empty field.
                    if (reorder.TreatmentInstructions != null)
                    {
                        if (reorder.TreatmentInstructions.Length > 200)
                        {
                            keyValues.Add("Instructions", reorder.TreatmentInstructions.Substring(0, 200));
                        }
                        else
                        {
                            keyValues.Add("Instructions", reorder.TreatmentInstructions);
                        }
                    }
                    else
                    {
                        keyValues.Add("Instructions", "");
                    }
                    list.Add(keyValues);
                    SendHL7Message(template, keyValues, ReorderIPAddress, ReorderPortNumber);
                }
                result.SetStatus(StatusCodeEnum.Success);
            }
            catch (HL7Exception exh)
            {
                // The error id is the literal "ERROR", and the description carries the message
                // built in SendReceiveMessage, for example "Patient not found.".
                result.SetStatus(StatusCodeEnum.SomeDataErrors, "ERROR", exh.Message, null);
            }
            catch (SocketException)
            {
                //Thrown when we aren't able to communicate with the QS1 system
                result.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", null);
            }
            catch (Exception ex)
            {
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }

            return result.ToXMLString();
        }

        /// <summary>
        /// Each "$(Key)" occurrence is replaced by its HL7-encoded value, so delimiter characters
        /// in names or notes cannot break the segment structure. A placeholder without a matching
        /// key stays in the message as literal text.
        /// </summary>
        public void SendHL7Message(string HL7Template, Dictionary<string, string> keyValues, string ServerIP, int ServerPort)
        {
            string msg = HL7Template;
            foreach (KeyValuePair<string, string> kvp in keyValues)
            {
                msg = msg.Replace("$(" + kvp.Key + ")", HL7Util.EncodeHL7(kvp.Value));
            }
            SendReceiveMessage(msg, ServerIP, ServerPort);
        }

        /// <summary>
        /// Frames the message with the MLLP start byte 0x0B and the trailer 0x1C 0x0D, sends it,
        /// waits for the reply, and checks it. A populated ERR segment or an MSA code other than AA
        /// becomes an HL7Exception. Send and parse failures are traced at level 0 and rethrown.
        /// </summary>
        public IMessage SendReceiveMessage(string msg, string ipAddress, int portNo)
        {
            LogMessage("Upload", "SENT", msg);

            string rspMsg = null;
            using (SocketClient client = new SocketClient(ipAddress, portNo))
            {
                //Add headers
                msg = (char)11 + msg + "\r" + (char)28 + (char)13;
                // HL7 separates segments with a lone carriage return, so the CRLF endings in the
                // template are collapsed to CR after framing.
                msg = msg.Replace("\r\n", "\r");

                //Send the message
                try
                {
                    // A 30000 timeout value is passed to SendReceive; the client is disposed as
                    // soon as the reply is read.
                    rspMsg = client.SendReceive(msg, 30000);
                }
                catch (Exception ex)
                {
                    ActivityLog.Trace(0, "Error Sending message to QS1. Error:" + ex.Message);
                    throw;
                }

            }

            LogMessage("Upload", "RECEIVED", rspMsg);

            try
            {
                IMessage rspMsgObj = LoadMessage(rspMsg);
                MSH mshSeg = (MSH)rspMsgObj.GetStructure("MSH");

                // Only the first error-location repetition is turned into text, such as "Error 204
                // occurred in Segment PID, Position 3".
                ERR errSeg = (ERR)FindSegment(rspMsgObj, "ERR");
                if (errSeg != null)
                {
                    List<string> errs = new List<string>();

                    if (errSeg.ErrorCodeAndLocationRepetitionsUsed > 0)
                    {
                        CM_ELD cm = errSeg.GetErrorCodeAndLocation(0);
                        errs.Add(String.Format("Error {0} occurred in Segment {1}, Position {2}", cm.CodeIdentifyingError.Identifier.Value, cm.SegmentID.Value, cm.Sequence.Value));
                    }

                    if (errs.Count > 0)
                    {
                        throw new HL7Exception(String.Join("\r\n", errs.ToArray()));
                    }
                }

                // AA passes. NS and MR get fixed messages for a missing Rx number or patient. AE
                // and AR include the MSA text. Any other code, or no MSA at all, returns the
                // parsed reply as accepted.
                MSA msaSeg = (MSA)FindSegment(rspMsgObj, "MSA");
                if (msaSeg != null)
                {
                    switch (msaSeg.AcknowledgementCode.Value)
                    {
                        case "AA":
                            break;

                        case "NS":
                            throw new HL7Exception("RX Number not found.");

                        case "MR":
                            throw new HL7Exception("Patient not found.");

                        case "AE":
                            throw new HL7Exception("Application Error [AE]: " + msaSeg.TextMessage.Value);

                        //Problem with the message
                        case "AR":
                            throw new HL7Exception("Application Rejected Request [AR]: " + msaSeg.TextMessage.Value);

                        //Unknown error
                        default:
                            return rspMsgObj;
                    }
                }
                return rspMsgObj;
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, "Error Parsing the reponse message from QS1: " + ex.Message);
                throw;
            }
        }

        string IUploadDataProvider.InsertPatientChange(string adtCommand)
        {
            throw new NotImplementedException();
        }

        string IUploadDataProvider.InsertOrderChange(string orderChangeCommand)
        {
            throw new NotImplementedException();
        }

        UserControl IUploadDataProvider.UploadConfigPanel
        {
            // Each access builds a new panel instance for this provider.
            get { return new UploadConfigPanel(this); }
        }

        #endregion
        #region - IProviderTestHarness members -
        public string GetUploadEventData(ref string eventData)
        {
            throw new NotImplementedException();
        }
        #endregion - IProviderTestHarness members -
    }


}
