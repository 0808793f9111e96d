/*
 * A pharmacy data provider that listens on a TCP socket for inbound HL7 v2.5 messages, hands them
 * to the base class's raw-message handling, and answers each with an ACK built by GetReplyMsg.
 * Outbound reorder, patient-change and order-change requests arrive as command strings. They are
 * expanded into HL7 text from inline templates, or into NCPDP SCRIPT XML for reorders when
 * UseNCPDP is set, and sent to a SOAP web service; the outcome is returned as an XML result
 * string. Settings live in Config as strings. Per-facility throttling state is static and shared
 * by every instance, while the outgoing transaction counter is per instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NHapi.Base;
using NHapi.Model.V25.Segment;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.HL7Response;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataProvider.Eldetra.Segments;

using NHapi.Base.Model;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel;

namespace GalsaNex.Pharmacy.DataProvider.Eldetra
{
    /// <summary>
    /// Inbound order and patient parsing comes from the base class; this class overrides the reply,
    /// the order fields, the nonstandard schedule codes and the patient throttling, and adds the
    /// upload methods.
    /// </summary>
    public class EldetraDataProvider : BaseHL7EventProvider_25, IUploadDataProvider, ICoreProvider
    {
        /// <summary>
        /// Guards _facilityWaits, because several inbound messages can be processed on different
        /// threads at once.
        /// </summary>
        static readonly object _singleThreadLock = new object();
        /// <summary>
        /// Maps a facility id to the latest time slot handed out for it. It is static, so the
        /// spacing applies across all provider instances in the process.
        /// </summary>
        static readonly Dictionary<string, DateTime> _facilityWaits = new Dictionary<string, DateTime>();

        /// <summary>
        /// Non-null only while monitoring; IsMonitorActive is derived from it alone.
        /// </summary>
        SocketClient _hl7Socket;
        /// <summary>
        /// Replays messages from InputMessageFile to the provider's own listen address when that
        /// file is configured.
        /// </summary>
        HL7TestMessageSender _msgSender;
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Seeded once per instance from ProviderUtils. Each outgoing HL7 message takes the current
        /// value as its MSH control id, and the counter then increments, so ids rise by one per
        /// message sent.
        /// </summary>
        int _transId = ProviderUtils.GetTransactionIdSeed();

        public EldetraDataProvider()
            : base("PM")
        {

        }

        #region Properties

        /// <summary>
        /// The same address and port serve as the socket's connect target and as the test sender's
        /// destination, so changing them redirects both.
        /// </summary>
        public string IPAddress
        {
            get { return Config.GetValue("IPAddress", "localhost"); }
            set { Config.SetValue("IPAddress", value); }
        }

        /// <summary>
        /// Stored as text; the default is 6001 when nothing is saved.
        /// </summary>
        public int ListenPortNumber
        {
            get { return int.Parse(Config.GetValue("ListenPortNumber", "6001")); }
            set { Config.SetValue("ListenPortNumber", value.ToString()); }
        }

        /// <summary>
        /// The endpoint for both the HL7 and the NCPDP SOAP clients. Those clients use
        /// BasicHttpSecurityMode.Transport, which requires an https address.
        /// </summary>
        public string WebServiceUrl
        {
            get { return Config.GetValue("WebServiceUrl", ""); }
            set { Config.SetValue("WebServiceUrl", value); }
        }

        /// <summary>
        /// Sent with every call: as plain arguments to submitMessage for HL7 and inside the
        /// RequestContract for NCPDP.
        /// </summary>
        public string WebServiceUsername
        {
            get { return Config.GetValue("WebServiceUsername", ""); }
            set { Config.SetValue("WebServiceUsername", value); }
        }

        public string WebServicePassword
        {
            get { return Config.GetValue("WebServicePassword", ""); }
            set { Config.SetValue("WebServicePassword", value); }
        }

        /// <summary>
        /// Each bool setting below is stored as "Y" or "N". Any stored value other than exactly "Y"
        /// reads as false, whatever the default.
        /// </summary>
        public bool TrimOldRxCode
        {
            get { return Config.GetValue("TrimOldRxCode", "N") == "Y"; }
            set { Config.SetValue("TrimOldRxCode", value ? "Y" : "N"); }
        }

        /// <summary>
        /// The config key is "CompareNoDecimal", not the property name, so renaming the key would
        /// drop saved settings.
        /// </summary>
        public bool CompareRxWithoutDecimal
        {
            get { return Config.GetValue("CompareNoDecimal", "Y") == "Y"; }
            set { Config.SetValue("CompareNoDecimal", value ? "Y" : "N"); }
        }

        public bool PreventOldRxProcessing
        {
            get { return Config.GetValue("PreventOldRxProcessing", "Y") == "Y"; }
            set { Config.SetValue("PreventOldRxProcessing", value ? "Y" : "N"); }
        }

        /// <summary>
        /// When several barcode options are on, PopulateOrderData uses the first enabled one in
        /// this order: RX number, unique id, ZQM barcode.
        /// </summary>
        public bool UseRxNumberAsBarCode
        {
            get { return Config.GetValue("UseRXNumberAsBarCode", "Y") == "Y"; }
            set { Config.SetValue("UseRXNumberAsBarCode", value ? "Y" : "N"); }
        }

        public bool UseUniqueIdAsBarCode
        {
            get { return Config.GetValue("UseUniqueIdAsBarCode", "N") == "Y"; }
            set { Config.SetValue("UseUniqueIdAsBarCode", value ? "Y" : "N"); }
        }

        public bool UseZqm3AsBarCode
        {
            get { return Config.GetValue("UseZqm3AsBarCode", "N") == "Y"; }
            set { Config.SetValue("UseZqm3AsBarCode", value ? "Y" : "N"); }
        }

        public bool IncludeFloorIndicator
        {
            get { return Config.GetValue("IncludeFloorIndicator", "N") == "Y"; }
            set { Config.SetValue("IncludeFloorIndicator", value ? "Y" : "N"); }
        }

        public bool IncludeBedIndicator
        {
            get { return Config.GetValue("IncludeBedIndicator", "N") == "Y"; }
            set { Config.SetValue("IncludeBedIndicator", value ? "Y" : "N"); }
        }

        /// <summary>
        /// When on, each outgoing HL7 message is appended to hl7_output.log, and each NCPDP message
        /// goes to its own timestamped .xml file in the activity log directory.
        /// </summary>
        public bool WriteUploadsToDisk
        {
            get { return Config.GetValue("WriteUploadsToDisk", "N") == "Y"; }
            set { Config.SetValue("WriteUploadsToDisk", value ? "Y" : "N"); }
        }

        public bool ReportErrorsInReply
        {
            get { return Config.GetValue("ReportErrorsInReply", "N") == "Y"; }
            set { Config.SetValue("ReportErrorsInReply", value ? "Y" : "N"); }
        }

        /// <summary>
        /// Built lazily from the "CustomSchedules" config node, which is created if it is absent;
        /// Reset clears it so the next access re-reads the config.
        /// </summary>
        HOAScheduleList _sigSchedules;

        internal HOAScheduleList CustomSchedules
        {
            get { return _sigSchedules ?? (_sigSchedules = new HOAScheduleList(Config.GetNode("CustomSchedules", true))); }
        }

        /// <summary>
        /// Passed straight to CommonPopulateOrderData for every inbound order.
        /// </summary>
        public bool TreatStartDateAsCycleDate
        {
            get { return Config.GetValue("TreatStartDateAsCycleDate", "N") == "Y"; }
            set { Config.SetValue("TreatStartDateAsCycleDate", value ? "Y" : "N"); }
        }

        public bool AllowDobUpdate
        {
            get { return Config.GetValue("AllowDobUpdate", "N") == "Y"; }
            set { Config.SetValue("AllowDobUpdate", value ? "Y" : "N"); }
        }

        /// <summary>
        /// Only InsertReorder looks at this. Patient and order changes always go out as HL7.
        /// </summary>
        public bool UseNCPDP
        {
            get { return Config.GetValue("UseNCPDP", "N") == "Y"; }
            set { Config.SetValue("UseNCPDP", value ? "Y" : "N"); }
        }
        /// <summary>
        /// Inserted as a macro into outgoing messages; the HL7 templates shown do not reference it,
        /// so it only reaches NCPDP reorders.
        /// </summary>
        public string PharmNCPDPID
        {
            get { return Config.GetValue("PharmNCPDPID", ""); }
            set { Config.SetValue("PharmNCPDPID", value); }
        }

        /// <summary>
        /// Also the fallback prescriber NPI when a reorder carries none.
        /// </summary>
        public string PharmNPI
        {
            get { return Config.GetValue("PharmNPI", ""); }
            set { Config.SetValue("PharmNPI", value); }
        }

        public string PharmStoreName
        {
            get { return Config.GetValue("PharmStoreName", ""); }
            set { Config.SetValue("PharmStoreName", value); }
        }

        /// <summary>
        /// Forms the sending facility as "PharmacyId-FacilityId" in every outgoing MSH segment.
        /// </summary>
        public string PharmacyId
        {
            get { return Config.GetValue("PharmacyId", ""); }
            set { Config.SetValue("PharmacyId", value); }
        }

        public bool DisableUploadLocK
        {
            get { return Config.GetValue("DisableUploadLocK", "Y") == "Y"; }
            set { Config.SetValue("DisableUploadLocK", value ? "Y" : "N"); }
        }
        #endregion

        /// <summary>
        /// The cached schedule list has to be cleared here, or a reset config would keep serving
        /// the old schedules.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _sigSchedules = null;
        }

        #region Monitor Control

        /// <summary>
        /// Reports active as soon as the socket object exists, whether or not anything has
        /// connected.
        /// </summary>
        public override bool IsMonitorActive
        {
            get { return _hl7Socket != null; }
        }

        /// <summary>
        /// Calling this again keeps the existing socket but always disposes and recreates the test
        /// sender. That lets a changed InputMessageFile take effect without stopping the monitor.
        /// </summary>
        public override void StartMonitor()
        {
            if (_hl7Socket == null)
            {
                // The handler is attached before StartListening so that no message can arrive
                // without one.
                _hl7Socket = new SocketClient(IPAddress, ListenPortNumber);
                _hl7Socket.HandleMessage += _hl7Socket_HandleMessage;
                _hl7Socket.LeaveConnectionOpen = true;
                _hl7Socket.StartListening();
            }

            if (_msgSender != null)
            {
                _msgSender.Dispose();
                _msgSender = null;
            }

            if (!string.IsNullOrEmpty(InputMessageFile))
            {
                _msgSender = new HL7TestMessageSender(InputMessageFile);
                // The sender targets the provider's own listen address, so replayed messages flow
                // through the normal inbound path.
                _msgSender.Start(IPAddress, ListenPortNumber, 50);
            }

            base.StartMonitor();
        }

        /// <summary>
        /// Disposes both helpers and nulls them, so IsMonitorActive turns false and a later
        /// StartMonitor builds a fresh socket.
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

        #endregion

        /// <summary>
        /// The string returned here is what the socket sends back to the peer, that is, the ACK
        /// text.
        /// </summary>
        string _hl7Socket_HandleMessage(string incomingMessage)
        {
            return HandleRawHL7Message(incomingMessage);
        }

        /// <summary>
        /// Runs event data supplied by the caller through the same path as socket traffic,
        /// returning the reply text.
        /// </summary>
        public string GetUploadEventData(string eventData)
        {
            return HandleRawHL7Message(eventData);
        }

        /// <summary>
        /// Builds an ACK by reusing the incoming MSH with sender and receiver swapped. The ACK gets
        /// a new control id, and the MSA echoes the original one so the peer can match them. Input
        /// whose first 10 characters hold no "MSH|" gets the literal "INVALID HL7 Message" instead
        /// of an HL7 reply; so does input of 10 characters or fewer.
        /// </summary>
        protected override string GetReplyMsg(string incomingMsg, bool success, ErrorInfo error)
        {
            MshSegment mshSeg = null;
            ErrSegment errSeg = null;
            string incomingMsgControlId;

            if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
            {
                mshSeg = new MshSegment(incomingMsg);
                mshSeg.SetReturnToSender();
                // The original control id must be read before it is overwritten on the next line,
                // because the MSA needs it.
                incomingMsgControlId = mshSeg.MessageControlId;
                mshSeg.MessageControlId = ProviderUtils.NextMessageId.ToString();
                mshSeg.MessageType = "ACK^O01";
            }
            else
                return "INVALID HL7 Message";

            // Success maps to "CA" and failure to "CE"; no other acknowledgement code is produced
            // here.
            var msaSeg = new MsaSegment()
            {
                MessageControlId = incomingMsgControlId,
                AcknowledgementCode = success ? "CA" : "CE",
            };

            // An ERR segment is added only on failure with error info. An NHapi parse exception
            // takes priority and reports its message and stack trace. Otherwise the segment is
            // filled only when an application error code other than NA is set; if neither holds,
            // an empty ERR segment is still appended.
            if (!success && error != null)
            {
                errSeg = new ErrSegment();
                var hl7Exc = error.ParentException as NHapi.Base.HL7Exception;
                var hl7ErrorCode = error.Hl7ErrorCode;

                if (hl7Exc != null)
                {
                    errSeg.Hl7ErrorCode = new CweDataType() { Identifier = "207", Text = hl7Exc.Message };
                    errSeg.Severity = ErrSeverity.F;
                    errSeg.DiagnosticInformation = hl7Exc.StackTrace;
                }
                else
                    if (error.ErrorCode != ApplicationErrorCode.NA)
                    {
                        errSeg.Hl7ErrorCode = new CweDataType() { Identifier = "207" };
                        errSeg.ApplicationErrorCode = new CweDataType((int)error.ErrorCode);
                        errSeg.DiagnosticInformation = error.Details;
                    }
            }

            // Segments are joined with CRLF and the result ends with one, e.g.
            // "MSH...\r\nMSA...\r\n" plus "ERR...\r\n" on failure.
            string ret = string.Format("{0}\r\n{1}\r\n", mshSeg, msaSeg);

            if (errSeg != null)
                ret += errSeg + "\r\n";

            return ret;
        }

        /// <summary>
        /// The base result is returned unchanged. The throttle only delays the return, so each
        /// facility's patient updates finish at least five seconds apart.
        /// </summary>
        protected override bool PopulatePatientData(PatientData patient, PID pidSeg, PV1 pvSeg, IMessage msg, MessageInfo msgInfo)
        {
            var ret = base.PopulatePatientData(patient, pidSeg, pvSeg, msg, msgInfo);
            WaitForFacilitySlot(msgInfo.FacilityId, 5);
            return ret;
        }

        /// <summary>
        /// Reserves the next slot for a facility and sleeps until it. The first call for a facility
        /// records the current time and returns at once. If a call arrives at 10:00:02 after a slot
        /// at 10:00:00, it gets 10:00:05; a call at 10:00:03 then gets 10:00:10. Slots are reserved
        /// under the lock but the sleep happens outside it, so other facilities are not blocked.
        /// </summary>
        static void WaitForFacilitySlot(string facilId, int waitSeconds)
        {
            var now = DateTime.Now;

            lock (_singleThreadLock)
            {
                if (_facilityWaits.ContainsKey(facilId))
                {
                    var last = _facilityWaits[facilId];
                    var next = last.AddSeconds(waitSeconds);
                    // A slot already in the past is not reused; the current time is stored
                    // instead, so a quiet facility does not build up credit.
                    now = next > now ? next : now;
                    _facilityWaits[facilId] = now;
                }
                else
                    _facilityWaits.Add(facilId, now);
            }

            // Sleeping in one-second steps can overshoot the slot by up to about a second.
            while (DateTime.Now < now)
                Thread.Sleep(1000);
        }

        /// <summary>
        /// The single-message overload funnels into the full one with no segments; the full
        /// overload reads only msg, so both behave the same.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, IMessage msg)
        {
            return PopulateOrderData(newItem, null, null, null, null, msg);
        }

        /// <summary>
        /// Applies provider settings on top of the common order mapping: barcode choice, old-RX
        /// cleanup and trimming, RX matching, and custom-sig handling from a ZAS segment. It
        /// returns false only when the common mapping rejects the order.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
        {
            // Every later step relies on RXCode, OldRXCode and UniqueId having been filled by this
            // call.
            if (!CommonPopulateOrderData(newItem, msg, TreatStartDateAsCycleDate))
                return false;

            newItem.PreventOldRxProcessing = this.PreventOldRxProcessing;

            if (UseRxNumberAsBarCode)
                newItem.BarCode = newItem.RXCode;
            else
                if (UseUniqueIdAsBarCode)
                    newItem.BarCode = newItem.UniqueId;
                else
                    if (UseZqm3AsBarCode)
                    {
                        // Without a ZQM segment the barcode is cleared to null. A ZQM segment with
                        // an empty barcode leaves whatever barcode the common mapping set.
                        var segm = FindFirstSegment<GenericSegment>(msg, "ZQM");
                        var zqmSeg = segm != null ? new ZqmSegment(segm) : null;
                        if (zqmSeg != null)
                        {
                            if (!string.IsNullOrEmpty(zqmSeg.BarCode))
                            {
                                // Example: " 1234.5 " becomes "12345" and then "0000012345". A
                                // single character such as "7" is not padded, and values of ten or
                                // more characters are left as they are.
                                newItem.BarCode = zqmSeg.BarCode.Trim();

                                // remove any decimals
                                if (newItem.BarCode.Contains("."))
                                    newItem.BarCode = newItem.BarCode.Replace(".", "");

                                // ensure 10 digits
                                if (newItem.BarCode.Length > 1 && newItem.BarCode.Length < 10)
                                    while (newItem.BarCode.Length < 10)
                                        newItem.BarCode = "0" + newItem.BarCode;
                            }
                        }
                        else
                            newItem.BarCode = null;
                    }


            // Clear OldRx if they are new format
            if (!string.IsNullOrEmpty(newItem.OldRXCode) && !newItem.OldRXCode.Contains("."))
            {
                // An old RX code without a decimal point is taken as the new-format id. It becomes
                // the unique id and the request id, and the order is flagged for review. It is
                // then cleared so that the steps below treat the order as having no old RX.
                newItem.UniqueId = newItem.OldRXCode;
                newItem.OrderRequestId = newItem.OldRXCode;
                newItem.MarkRequestForReview = true;
                newItem.OldRXCode = null;
            }

            // Clear OldRx if it equals RX
            if (newItem.RXCode == newItem.OldRXCode || newItem.OldRXCode == "0.00")
                newItem.OldRXCode = null;

            // Example: with no old RX and RXCode "1234.02", OldRXCode becomes "1234"; an existing
            // OldRXCode "987.50" becomes "987". Values that do not parse, or that are 1 or less,
            // are left untouched.
            if (TrimOldRxCode)
            {
                if (string.IsNullOrEmpty(newItem.OldRXCode))
                {
                    decimal rxNum;
                    if (decimal.TryParse(newItem.RXCode, out rxNum) && rxNum > 1)
                    {
                        newItem.OldRXCode = ((int)Math.Floor(rxNum)).ToString();
                    }
                }
                else
                {
                    decimal rxNum;
                    if (decimal.TryParse(newItem.OldRXCode, out rxNum) && rxNum > 1)
                    {
                        newItem.OldRXCode = ((int)Math.Floor(rxNum)).ToString();
                    }
                }

            }

            // The matching pattern keeps only digit runs, so RX numbers that differ only in their
            // decimal part can still be compared.
            if (CompareRxWithoutDecimal)
                newItem.RXMatchRegEx = "[0-9]+";

            // A ZAS segment marks a custom sig. The order becomes a standing order that is neither
            // a treatment nor a vital sign, and its MAR and med-pass flags come from the segment.
            var customSigScheduleSegment = FindFirstSegment<GenericSegment>(msg, "ZAS");
            var customSigScheduleSegmentSeg = customSigScheduleSegment != null ? new ZasSegment(customSigScheduleSegment) : null;

            //see if custom sig exists
            if (customSigScheduleSegmentSeg != null)
            {
                newItem.IsStandingOrder = true;
                newItem.IsVitalSign = newItem.IsTreatment = false;
                newItem.PrintOnMAR = customSigScheduleSegmentSeg.PrintOnMAR;
                newItem.ShowInMedPass = customSigScheduleSegmentSeg.ShowInMedPass;
                newItem.InsertOnly = false;

                // A discontinue ("DC") custom-sig order ends today rather than on any date the
                // message carries.
                if (newItem.OrderControl == "DC")
                    newItem.EndDate = DateTime.Today;

                newItem.IsTitleEditable = true;

                // An existing title wins. Otherwise the segment's code description is used, or the
                // bare code when the description is empty.
                if (string.IsNullOrEmpty(newItem.Title))
                    newItem.Title = string.IsNullOrEmpty(customSigScheduleSegmentSeg.CodeDesc) ? customSigScheduleSegmentSeg.Code : customSigScheduleSegmentSeg.CodeDesc;
            }

            return true;
        }

        /// <summary>
        /// Maps schedule codes that the base class does not know. "ODD", "EVEN" and "ONCE" are
        /// matched case-insensitively. "QnJd..." codes set weekdays. "QL..." codes set days of the
        /// month. Any other code leaves schedData unchanged.
        /// </summary>
        protected override void CalculateNonStandardHoa(TreatmentData newItem, string code, ScheduleData schedData, DateTime startDate)
        {
            if (code.ToUpper() == "ODD")
            {
                schedData.EveryNDays = 2;
                return;
            }

            if (code.ToUpper() == "EVEN")
            {
                schedData.EveryNDays = 2;
                return;
            }

            // A one-time schedule turns off daily repetition so the dose is not repeated.
            if (code.ToUpper() == "ONCE")
            {
                schedData.Daily = false;
                schedData.Once = true;
                schedData.EveryNDays = 9999; // Never Cycle
                return;
            }

            // Example: "Q2J135" has a 2 before the J and days 1, 3 and 5, that is, Monday,
            // Wednesday and Friday. "QJ7" means Sunday only. Digits map 1 = Monday through 7 =
            // Sunday.
            if (Regex.IsMatch(code, @"^Q[1-9]+J[1-7]", RegexOptions.IgnoreCase) || Regex.IsMatch(code, @"^QJ[1-7]", RegexOptions.IgnoreCase))
            {
                // The number between Q and J is parsed only when the first pattern matches; a code
                // without it counts as 1.
                var cycleInWeeks = Regex.IsMatch(code, @"^Q[1-9]+J[1-7]", RegexOptions.IgnoreCase) ? int.Parse(code.Substring(1, code.ToUpper().IndexOf('J') - 1)) : 1;
                var daysOfWeek = code.Substring(code.ToUpper().IndexOf('J') + 1);
                // Every character after the J is checked; characters other than 1 to 7 are
                // ignored.
                foreach (var d in daysOfWeek.ToCharArray())
                {
                    switch (d)
                    {
                        case '1':
                            schedData.Monday = true;
                            break;
                        case '2':
                            schedData.Tuesday = true;
                            break;
                        case '3':
                            schedData.Wednesday = true;
                            break;
                        case '4':
                            schedData.Thursday = true;
                            break;
                        case '5':
                            schedData.Friday = true;
                            break;
                        case '6':
                            schedData.Saturday = true;
                            break;
                        case '7':
                            schedData.Sunday = true;
                            break;
                    }
                }

                // Counts the days from startDate to the first listed weekday, with .NET's Sunday
                // (0) mapped to 7. For a Tuesday start and days "135", Tuesday is skipped and
                // Wednesday matches, so the delay is 1. The regex ensures a digit from 1 to 7
                // follows the J, so the loop always ends within seven days.
                schedData.InitialDelayDays = 0;
                for (DateTime i = startDate; !daysOfWeek.Contains((i.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)i.DayOfWeek).ToString()); i = i.AddDays(1))
                    schedData.InitialDelayDays++;

                return;
            }

            // Takes the text after the first "M" and splits it on commas, keeping only the parts
            // that parse as integers. For example "...M1,15" gives days 1 and 15.
            if (Regex.IsMatch(code, @"^QL[0-9]+", RegexOptions.IgnoreCase))
            {
                var daysOfMonth = new List<int>();
                foreach (var d in code.Substring(code.ToUpper().IndexOf('M') + 1).Split(','))
                {
                    int n;
                    if (int.TryParse(d, out n))
                        daysOfMonth.Add(n);
                }
                schedData.DaysOfMonth = daysOfMonth.ToArray();
            }
        }

        private enum OrderChangeType
        {
            OrderRejection = 1,
            DiscontinueMedication = 2
        }

        #region IDataProvider Implementations

        public override string Title
        {
            get { return "Eldetra HL7-2.5 Provider"; }
        }

        /// <summary>
        /// Created on first access and reused afterwards, so it keeps its state across calls.
        /// </summary>
        public override UserControl ConfigurationPanel
        {
            get
            {
                if (_configPanel == null)
                    _configPanel = new ConfigurationPanel(this);

                return _configPanel;
            }
        }

        #endregion

        #region IUploadDataProvider Implementations

        /// <summary>
        /// Each upload is sent as one message per item; batching and combining are never offered.
        /// </summary>
        public bool SupportsBatchesFor(UploadMethods method)
        {
            return false;
        }

        public BatchGrouping BatchGroupBy
        {
            get { return BatchGrouping.Default; }
        }

        public bool SupportsCombiningFor(UploadGroup group)
        {
            return false;
        }

        /// <summary>
        /// A method is supported only if all of its flag bits are in the set. NewManual|DcImported
        /// passes, while a value with any other bit fails. A value of zero passes trivially.
        /// </summary>
        public bool SupportsMethod(UploadMethods method)
        {
            var sup = UploadMethods.NewManual | UploadMethods.OrderChangeImported | UploadMethods.DcImported | UploadMethods.RejectedNewImported;
            return ((method & sup) == method);
        }

        /// <summary>
        /// Sends one reorder message per reorder in the command, as NCPDP XML or HL7 OMP^O09.
        /// Source text, response and rejection are recorded only when the command holds exactly one
        /// reorder. With several reorders the replies are not inspected, and the result ends as
        /// Success unless an exception is thrown.
        /// </summary>
        public string InsertReorder(string insertReorderCommand)
        {
            // $(...) placeholders are filled from the macro dictionary below; $(RXE) is swapped
            // first for a generated RXE segment.
            var template =
   @"MSH|^~\&|PMC|$(PharmacyId)-$(FacilityId)|PHARMCORP|$(FacilityId)|$(DateTime)||OMP^O09|$(TransactionId)|P|2.5||||||ASCII
PID|1|$(QMPatientId)|$(PhPatientId)||$(PatientLastName)^$(PatientFirstName)|||||||||||||||||
PV1|1|I||||||||||||||||||||||||||||||||||||||||||
ORC|RF|$(RXNumber)|$(TreatmentUniqueId)^$(RXNumber)||||^^^$(OrderStartDate)^^^^||$(DateTime)||||||
$(RXE)
RXO|$(NDC)^$(DrugName)|0||||^$(Instructions)|^$(Comment)||N||||000|
";

            var cmd = new InsertReorderCommand(insertReorderCommand);
            var res = cmd.CreateResults();

            // True when the command holds exactly one reorder, not on the first pass of the loop.
            bool isFirst = (cmd.Reorders.Length == 1);
            try
            {
                foreach (var td in cmd.Reorders)
                {
                    // The order's own prescriber NPI is preferred; the pharmacy NPI fills in when
                    // it is empty.
                    var prescriberNpi = string.IsNullOrEmpty(td.PrescriberNpi) ? PharmNPI : td.PrescriberNpi;

                    // Patient ids come from a hash of the patient GUID, and PhPatientId falls back
                    // to that hash when no pharmacy patient id exists. Underscores are stripped
                    // from the RX number. Line breaks in the instructions become spaces before
                    // they are cut to 140. new Guid throws on a malformed GUID, which lands in the
                    // generic catch.
                    var macros = new Dictionary<string, string>
                    {
                        {"FacilityId", td.FacilityId},
                        {"PharmacyId", PharmacyId},
                        {"DateTime", DateTime.Now.ToString("yyyyMMddHHmmss")},
                        {"TransactionId", (_transId++).ToString()},
                        {"QMPatientId", ProviderUtils.GetGuidHash(new Guid(td.PatientGUID))},
                        {"PhPatientId", string.IsNullOrWhiteSpace(td.PatientId) ? ProviderUtils.GetGuidHash(new Guid(td.PatientGUID)) : td.PatientId},
                        {"PatientFirstName", td.PatientFirstName},
                        {"PatientLastName", td.PatientLastName},
                        {"DrugName", EncodeHelper.TruncString(td.TreatmentTitle, 140)},
                        {"NDC", td.NDC},
                        {"QMOrderId", td.OrderId},
                        {"RXNumber", td.RXCode.Replace("_", "")},
                        {"TreatmentUniqueId", td.TreatmentUniqueId},
                        {"Comment", "Request from " + td.Requestor + ": " + td.Notes},
                        {"OrderStartDate", td.TreatmentStartDate.ToString("yyyyMMddHHmmss")},
                        {"OrderStartDate_XML", td.TreatmentStartDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.FZ")},
                        {"OrderWrittenDate_XML", td.TreatmentStartDate.ToString("yyyy-MM-dd")},
                        {"RequestorLastName", td.RequestorLastName},
                        {"RequestorFirstName", td.RequestorFirstName},
                        {"DateTime_XML", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")},
                        {"PatientGender", td.PatientGender},
                        {"PatientDOB_XML", td.PatientDOB.HasValue ? td.PatientDOB.Value.ToString("yyyy-MM-dd") : ""},
                        {"PatientRoom", td.PatientRoomNumber},
                        {"Instructions", EncodeHelper.TruncString(td.TreatmentInstructions.Replace("\r\n", " ").Replace('\r', ' '), 140)},
                    };

                    // The prescriber is read as "Last, First". "Smith, Anne" gives Smith and Anne.
                    // A missing or blank part falls back to the requestor's matching name.
                    var prescriberNames = (td.Prescriber ?? "").Split(',');
                    macros.Add("PrescriberLastName", prescriberNames.Length > 0 && !string.IsNullOrWhiteSpace(prescriberNames[0]) ? prescriberNames[0].Trim() : td.RequestorLastName);
                    macros.Add("PrescriberFirstName", prescriberNames.Length > 1 && !string.IsNullOrWhiteSpace(prescriberNames[1]) ? prescriberNames[1].Trim() : td.RequestorFirstName);

                    macros.Add("PrescriberNPI", prescriberNpi);
                    macros.Add("PharmacyNCPDPID", PharmNCPDPID);
                    macros.Add("PharmacyNPI", PharmNPI);
                    macros.Add("StoreName", PharmStoreName);

                    VendorResponse reply = null;

                    if (UseNCPDP)
                    {
                        // Send Insert Reorder
                        var ncpdpTemplate = NcpdpReplaceTempalteMacros(Properties.Resources.RESUPPLY, macros);
                        // Reply errors are thrown only in the single-reorder case, so the catch
                        // blocks below turn them into the result status.
                        reply = SendNCPDPMessage(ncpdpTemplate);
                        if (isFirst)
                        {
                            res.SourceMessage = ncpdpTemplate;
                            res.ResponseMessage = reply.ResponseMessage;
                            if (reply.Error != null)
                                throw reply.Error;
                            if (!reply.Successful)
                                res.SetStatus(StatusCodeEnum.CriticalAppErrors, "Pharmacy Rejected", "", "");
                        }
                    }
                    else
                    {
                        // Send Insert Reorder
                        var msgTemplate = template.Replace("$(RXE)", RxeSegment.Get(td).ToHl7String());
                        // The RXE text is inserted before macro replacement, so any $(...) it
                        // contains is expanded too.
                        var hl7Msg = ProviderUtils.Hl7ReplaceTemplateMacros(msgTemplate, macros);
                        reply = SendHL7Message(hl7Msg);
                        if (isFirst)
                        {
                            // We are only asking for one outcome (even though cmd could have multiple)
                            res.SourceMessage = hl7Msg;
                            // Bare CR segment separators become CRLF so the stored response reads
                            // line by line.
                            res.ResponseMessage = reply.ResponseMessage.Replace("\r", "\r\n");
                            if (!reply.Successful)
                                res.SetStatus(StatusCodeEnum.CriticalAppErrors, "Pharmacy Rejected", reply.Error?.Message, "");
                            // Once the rejection above has set an error status this leaves it, so
                            // only a clean or successful reply becomes Success.
                            if (res.Status == StatusCodeEnum.None || reply.Successful)
                                res.SetStatus(StatusCodeEnum.Success);
                        }
                    }
                }
                // Mark as success if just one ... problem was already found.  if more, send back more than one reply
                if (res.Status == StatusCodeEnum.None)
                    res.SetStatus(StatusCodeEnum.Success);
            }
            catch (NHapi.Base.HL7Exception ex)
            {
                res.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", ex.Message, "");
            }
            catch (SocketException ex)
            {
                res.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again. (Error=" + ex.Message + ")", "");
            }
            catch (TimeoutException ex)
            {
                res.SetStatus(StatusCodeEnum.NetworkErrors, "TimeoutException", "Pharmacy did not receive.  Try Again. (Error=" + ex.Message + ")", "");
            }
            catch (Exception ex)
            {
                // For NCPDP the full exception is also written to its own timestamped file in the
                // log directory before the status is set.
                if (UseNCPDP) { File.AppendAllText(Path.Combine(ActivityLog.LogDirectory, "NCPDP_Error_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt"), string.Format("{0}\r\n\r\n", ex)); }
                res.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }
            return res.ToXMLString();
        }

        /// <summary>
        /// Sends one ADT message per patient in the command. The first rejection returns at once
        /// with Pharmacy Rejected, although earlier patients in the loop have already been sent. A
        /// reply carrying an error is thrown and mapped by the catch blocks.
        /// </summary>
        public string InsertPatientChange(string adtCommand)
        {
            // Allergy AL1 segments are appended after this template, one per allergy.
            var template =
@"MSH|^~\&|PMC|$(PharmacyId)-$(FacilityId)|PHARMCORP|$(FacilityId)|$(DateTime)||ADT^$(Event)|$(TransactionId)|P|2.3||||||ASCII|
EVN|$(Event)|$(Date)|$(DateTime)|
PID|1|$(QMPatientId)|$(PhPatientId)||$(PatientLastName)^$(PatientFirstName)||$(DOB)|$(Gender)|||||||ENG|||||||
PV1|1|I|^$(RoomNumber)^||||^$(PhysicianLastName)^$(PhysicianFirstName)|||||||||||||||||||||||||||||||||||||$(AdmitDate)|$(DischargeDate)|
";

            var cmd = new InsertPatientChangeCommand(adtCommand);
            var res = cmd.CreateResults();

            try
            {
                // Data changes come in patient groups... other Insert commands are per order
                foreach (var pd in cmd.Patients)
                {
                    var macros = new Dictionary<string, string>();
                    // Admit and patient-data changes both send A01, discharge sends A03, leave
                    // sends A02 and room change sends A08. Other change types add no Event macro.
                    switch (pd.ChangeType)
                    {
                        case UploadMethods.Admit:
                            macros.Add("Event", "A01");
                            break;
                        case UploadMethods.Discharge:
                            macros.Add("Event", "A03");
                            break;
                        case UploadMethods.PatientDataChange:
                            macros.Add("Event", "A01");
                            break;
                        case UploadMethods.PatientLeave:
                            macros.Add("Event", "A02");
                            break;
                        case UploadMethods.RoomChange:
                            macros.Add("Event", "A08");
                            break;
                    }

                    // A discharge date is filled only for discharges that carry a departure date;
                    // otherwise the PV1 field is left empty.
                    if (pd.DepartureDate != null && pd.ChangeType == UploadMethods.Discharge)
                        macros.Add("DischargeDate", pd.DepartureDate.Value.ToString("yyyyMMdd"));
                    else
                        macros.Add("DischargeDate", "");

                    macros.Add("RoomNumber", pd.Room);
                    // A missing DOB is sent as 19000101.
                    macros.Add("DOB", (pd.DOB == null ? new DateTime(1900, 1, 1) : pd.DOB.Value).ToString("yyyyMMdd"));
                    macros.Add("Gender", pd.Gender);
                    macros.Add("Date", DateTime.Today.ToString("yyyyMMdd"));
                    macros.Add("FacilityId", pd.FacilityId);
                    macros.Add("PharmacyId", PharmacyId);
                    macros.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    macros.Add("TransactionId", (_transId++).ToString());
                    var physician = pd.Physician ?? "";
                    var physicianNames = physician.Split(',');
                    macros.Add("PhysicianLastName", physicianNames.Length > 0 && !string.IsNullOrWhiteSpace(physicianNames[0]) ? physicianNames[0].Trim() : "");
                    macros.Add("PhysicianFirstName", physicianNames.Length > 1 && !string.IsNullOrWhiteSpace(physicianNames[1]) ? physicianNames[1].Trim() : "");

                    var patientGuid = new Guid(pd.PatientGUID);
                    macros.Add("QMPatientId", ProviderUtils.GetGuidHash(patientGuid));
                    if (String.IsNullOrWhiteSpace(pd.PatientId))
                    {
                        macros.Add("PhPatientId", ProviderUtils.GetGuidHash(patientGuid));
                    }
                    else
                    {
                        macros.Add("PhPatientId", pd.PatientId);
                    }
                    macros.Add("PatientFirstName", pd.FirstName);
                    macros.Add("PatientLastName", pd.LastName);
                    macros.Add("AdmitDate", pd.AdmitDate == null ? "" : pd.AdmitDate.Value.ToString("yyyyMMdd"));
                    // Allergies are split on ';' and ',' and numbered from 1. "Penicillin; Latex"
                    // gives "AL1|1|MA|^Penicillin|" and "AL1|2|MA|^Latex|". Each name is
                    // HL7-escaped so a delimiter inside it cannot break the segment.
                    var allergies = "";
                    var alTemplate = "AL1|{0}|MA|^{1}|\r\n";
                    var alNdx = 1;
                    foreach (var a in pd.Allergies.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!String.IsNullOrWhiteSpace(a))
                        {
                            allergies += String.Format(alTemplate, alNdx, HL7Util.EncodeHL7(a.Trim()));
                            alNdx++;
                        }
                    }

                    var fullTemplate = template + allergies;
                    var hl7Msg = ProviderUtils.Hl7ReplaceTemplateMacros(fullTemplate, macros);
                    // Each patient's message is sent and checked before the next patient is built.
                    var reply = SendHL7Message(hl7Msg);
                    if (reply.Error != null)
                        throw reply.Error;
                    if (!reply.Successful)
                    {
                        res.SetStatus(StatusCodeEnum.CriticalAppErrors, "Pharmacy Rejected", "", "");
                        return res.ToXMLString();
                    }
                }
                res.SetStatus(StatusCodeEnum.Success);
            }
            catch (NHapi.Base.HL7Exception ex)
            {
                res.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", ex.Message, "");
            }
            catch (SocketException ex)
            {
                res.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again. (Error=" + ex.Message + ")", "");
            }
            catch (Exception ex)
            {
                res.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }
            return res.ToXMLString();
        }

        /// <summary>
        /// Sends one OMP^O09 message per order change. DcImported maps to event DC and NewManual to
        /// NW; anything else becomes XO. The reply is inspected only when the command holds exactly
        /// one order; with several orders the result is Success unless an exception is thrown.
        /// </summary>
        public string InsertOrderChange(string orderChangeCommand)
        {
            // $(Comment) appears in both the RXO and the NTE segment, so the request note is sent
            // twice.
            var template =
@"MSH|^~\&|GalsaNex|$(PharmacyId)-$(FacilityId)|PHARMCORP|$(PharmacyId)|$(DateTime)||OMP^O09|$(TransactionId)|P|2.5||||||ASCII|||
PID|1|$(QMPatientId)|$(PhPatientId)||$(PatientLastName)^$(PatientFirstName)||$(DOB)|$(Gender)|||^^^^|||||||||||||||||||N|||||||||
PV1|1|I|$(PointOfCare)^$(PatientRoom)^$(Bed)^$(FacilityId)^$(Floor)^^^|||||||||||||||||||||||||||||||||||||||||||||||||
ORC|$(Event)|$(QMOrderId)|$(TreatmentUniqueId)^$(RXNumber)||||||$(OrderStartDate)|^$(RequestorLastName)^$(RequestorFirstName)||^$(PrescriberLastName)^$(PrescriberFirstName)|||||
RXO|$(NDC)^$(DrugName)^NDC||||||^$(Instructions)|^$(Instructions_Overflow)$(Comment)|||0|||||||||||||||||
NTE|1|P|$(Comment)|";

            var cmd = new InsertOrderChangeCommand(orderChangeCommand);
            var res = cmd.CreateResults();

            try
            {
                foreach (var oc in cmd.Orders)
                {
                    var macros = new Dictionary<string, string>();

                    switch (oc.ChangeType)
                    {
                        case UploadMethods.DcImported:
                            macros.Add("Event", "DC");
                            break;
                        case UploadMethods.NewManual:
                            macros.Add("Event", "NW");
                            break;
                        default:
                            macros.Add("Event", "XO");
                            break;
                    }

                    macros.Add("DOB", (oc.PatientDOB == null ? new DateTime(1900, 1, 1) : oc.PatientDOB.Value).ToString("yyyyMMdd"));
                    macros.Add("Gender", oc.PatientGender);
                    macros.Add("FacilityId", oc.FacilityId);
                    macros.Add("PharmacyId", PharmacyId);
                    macros.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    macros.Add("TransactionId", (_transId++).ToString());
                    macros.Add("QMPatientId", ProviderUtils.GetGuidHash(new Guid(oc.PatientGUID)));
                    macros.Add("PhPatientId", string.IsNullOrWhiteSpace(oc.PatientId) ? ProviderUtils.GetGuidHash(new Guid(oc.PatientGUID)) : oc.PatientId);
                    macros.Add("PatientFirstName", oc.PatientFirstName);
                    macros.Add("PatientLastName", oc.PatientLastName);
                    macros.Add("DrugName", oc.Title);
                    macros.Add("NDC", oc.NDC);
                    macros.Add("QMOrderId", oc.ReferenceNo);
                    macros.Add("TreatmentUniqueId", oc.UniqueId);
                    macros.Add("RXNumber", oc.RxNumber);

                    // Without a start date, no start-date macros are added at all.
                    if (oc.StartDate != null)
                    {
                        macros.Add("OrderStartDate_XML", oc.StartDate.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.FZ"));
                        macros.Add("OrderWrittenDate_XML", oc.StartDate.Value.ToString("yyyy-MM-dd"));
                    }

                    macros.Add("RequestorLastName", oc.UserLastName);
                    macros.Add("RequestorFirstName", oc.UserFirstName);
                    macros.Add("DateTime_XML", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.FZ"));
                    macros.Add("PatientGender", oc.PatientGender);
                    macros.Add("PatientDOB_XML", oc.PatientDOB == null ? "" : oc.PatientDOB.Value.ToString("yyyy-MM-dd"));
                    macros.Add("PatientRoom", oc.PatientRoomNumber);

                    macros.Add("PointOfCare", "");
                    macros.Add("Bed", "");
                    macros.Add("Floor", "");

                    // Joins numbered instruction lines into one line. "(1)Take 1 tab\r\n(2)At
                    // bedtime" becomes "Take 1 tab AND At bedtime". Only markers 1 to 4 are
                    // handled.
                    var instrText = oc.Instructions;
                    instrText = instrText.Replace("(1)", "");
                    instrText = instrText.Replace("\r\n(2)", " AND ");
                    instrText = instrText.Replace("\r\n(3)", " AND ");
                    instrText = instrText.Replace("\r\n(4)", " AND ");
                    instrText = instrText.Trim();

                    // Splits the instructions at 140 characters. Up to 205 more go into the
                    // overflow field, and the comment is cut so that overflow plus comment stay
                    // within 205. Example: 200 characters of instructions leave 60 for overflow,
                    // so the comment keeps at most 145 characters. Text beyond 345 characters is
                    // dropped.
                    macros.Add("Instructions", instrText.Substring(0, Math.Min(140, instrText.Length)));
                    if (instrText.Length > 140)
                    {
                        var overflow = instrText.Substring(140, Math.Min((instrText.Length - 140), 205));
                        macros.Add("Instructions_Overflow", overflow);
                        var comment = " END Request from " + oc.User + ": " + oc.Notes;
                        comment = comment.Substring(0, Math.Min(205 - overflow.Length, comment.Length));
                        macros.Add("Comment", comment);
                    }
                    else
                    {
                        macros.Add("Instructions_Overflow", "");
                        macros.Add("Comment", " Request from " + oc.User + ": " + oc.Notes);
                    }
                    if (oc.StartDate != null)
                        macros.Add("OrderStartDate", oc.StartDate.Value.ToString("yyyyMMddHHmmss"));
                    var prescriber = oc.Prescriber ?? "";
                    var prescriberNames = prescriber.Split(',');
                    macros.Add("PrescriberLastName", prescriberNames.Length > 0 && !string.IsNullOrWhiteSpace(prescriberNames[0]) ? prescriberNames[0].Trim() : oc.UserLastName);
                    macros.Add("PrescriberFirstName", prescriberNames.Length > 1 && !string.IsNullOrWhiteSpace(prescriberNames[1]) ? prescriberNames[1].Trim() : oc.UserFirstName);

                    macros.Add("PharmacyNCPDPID", PharmNCPDPID);
                    macros.Add("PharmacyNPI", PharmNPI);
                    macros.Add("StoreName", PharmStoreName);
                    var hl7Msg = ProviderUtils.Hl7ReplaceTemplateMacros(template, macros);
                    var reply = SendHL7Message(hl7Msg);
                    if (cmd.Orders.Length == 1)
                    {
                        // We are only asking for one outcome (even though cmd could have multiple)
                        res.SourceMessage = hl7Msg;
                        res.ResponseMessage = reply.ResponseMessage.Replace("\r", "\r\n");
                        // Checked only for a single order: a reply error is thrown to the catch
                        // blocks, and a rejection returns at once with Rejected.
                        if (reply.Error != null)
                            throw reply.Error;
                        if (!reply.Successful)
                        {
                            res.SetStatus(StatusCodeEnum.CriticalAppErrors, "Rejected", "EldeTra Server rejected message.", "");
                            return res.ToXMLString();
                        }
                    }
                }
                // Mark as success if just one ... problem was already found.  if more, send back more than one reply
                res.SetStatus(StatusCodeEnum.Success);
            }
            catch (NHapi.Base.HL7Exception ex)
            {
                res.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", ex.Message, "");
            }
            catch (SocketException ex)
            {
                res.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again. (Error=" + ex.Message + ")", "");
            }
            catch (Exception ex)
            {
                res.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
            }
            return res.ToXMLString();
        }

        public System.Windows.Forms.UserControl UploadConfigPanel
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Replaces each "$(key)" with its XML-escaped value, so names or notes holding characters
        /// such as '&lt;' or '&amp;' cannot break the NCPDP document.
        /// </summary>
        string NcpdpReplaceTempalteMacros(string template, Dictionary<string, string> keyValues)
        {
            string res = template;
            foreach (var kv in keyValues)
                res = res.Replace("$(" + kv.Key + ")", GalsaNex.Pharmacy.DataInterface.XMLUtil.EncodeXml(kv.Value));
            return res;
        }

        #region Send HL7/ NCPDP
        /// <summary>
        /// Sends an HL7 v2.5 Message and waits for response. Retries several times
        /// </summary>
        ///
        /// <param name="hl7Msg"> the HL7 Msg to send</param>
        public VendorResponse SendHL7Message(string hl7Msg)
        {
            var data = new VendorResponse();

            int retries = 3;
            while (retries > 0)
            {
                try
                {
                    if (WriteUploadsToDisk)
                        File.AppendAllText(Path.Combine(GalsaNex.Pharmacy.DataInterface.ActivityLog.LogDirectory, "hl7_output.log"), hl7Msg + "\r\n\r\n");

                    // A new binding and client are built on each attempt, so a failed channel is
                    // never reused.
                    var myBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                    var myEndpoint = new EndpointAddress(WebServiceUrl);
                    var client = new GalsaNex.Pharmacy.DataProvider.Eldetra.EldetraSvc.HL7SoapClient(myBinding, myEndpoint);
                    var bytes = Encoding.UTF8.GetBytes(hl7Msg);
                    try
                    {
                        // The byte array is passed by ref, so the service overwrites it with the
                        // reply, which is decoded below.
                        client.submitMessage(WebServiceUsername, WebServicePassword, ref bytes);
                    }
                    finally
                    {
                        // Closing in finally releases the channel even when the call throws.
                        CloseClient(client);
                    }

                    var ret = Encoding.UTF8.GetString(bytes);
                    data.ResponseMessage = ret;
                    data.Successful = ret.Contains("MSA|AA|");
                }
                catch (TimeoutException te)
                {
                    // Each timeout uses up one try; after the third, its message and exception go
                    // into the response.
                    retries -= 1;
                    Trace(1, string.Format("Error Sending Msg with Error: {0} -- Retries Left: {1}", te.Message, retries));
                    if (retries > 0)
                    {
                        System.Threading.Thread.Sleep(5000);
                        continue;
                    }
                    else
                    {
                        data.Successful = false;
                        data.ResponseMessage = te.Message;
                        data.Error = te;
                        break;
                    }
                }
                catch (Exception e)
                {
                    data.Successful = false;
                    data.ResponseMessage = e.Message;
                    data.Error = e;
                }
                // The success path and non-timeout failures both end here; only a timeout reaches
                // the continue above.
                break;
            }


            return data;
        }

        /// <summary>
        /// Close is used only on an open channel; a faulted or unopened one is aborted instead,
        /// since closing it would throw in WCF.
        /// </summary>
        private static void CloseClient(ICommunicationObject client)
        {
            if (client.State == CommunicationState.Opened)
                client.Close();
            else
                client.Abort();
        }

        /// <summary>
        /// Same retry scheme as SendHL7Message, but success comes from the NCPDP status code in the
        /// XML reply. A non-"000" code stops the loop at once without setting Error, so callers see
        /// an unsuccessful reply with no exception.
        /// </summary>
        public VendorResponse SendNCPDPMessage(string msg)
        {
            var data = new VendorResponse();

            int retries = 3;
            while (retries > 0)
            {
                try
                {
                    if (WriteUploadsToDisk)
                        File.AppendAllText(Path.Combine(GalsaNex.Pharmacy.DataInterface.ActivityLog.LogDirectory, "NCPDP_output_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml"), msg + "\r\n\r\n");

                    var myBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                    var myEndpoint = new EndpointAddress(WebServiceUrl);
                    var client = new GalsaNex.Pharmacy.DataProvider.Eldetra.EldetraNCPDP.IncomingOrderClient(myBinding, myEndpoint);
                    var bytes = Encoding.UTF8.GetBytes(msg);
                    // Credentials and the message text travel inside the request contract.
                    var req = new GalsaNex.Pharmacy.DataProvider.Eldetra.EldetraNCPDP.RequestContract
                    {
                        UserName = WebServiceUsername,
                        Password = WebServicePassword,
                        XmlMessage = msg
                    };

                    GalsaNex.Pharmacy.DataProvider.Eldetra.EldetraNCPDP.ResponseContract rsp;
                    try
                    {
                        rsp = client.GetIncomingOrders(req);
                    }
                    finally
                    {
                        CloseClient(client);
                    }

                    // A reply that is not valid XML makes LoadXml throw. The generic catch then
                    // records it as a failure without a retry.
                    var xdoc = new XmlDocument();
                    xdoc.LoadXml(rsp.Message);
                    data.ResponseMessage = rsp.Message;
                    var nsman = new XmlNamespaceManager(xdoc.NameTable);
                    nsman.AddNamespace("ns", "http://www.ncpdp.org/schema/SCRIPT");

                    var code = GalsaNex.Pharmacy.DataInterface.XMLUtil.GetNodeValue(xdoc.DocumentElement, nsman, "//ns:Status/ns:Code");
                    if (code == null) //because SCRIPT xml root node shows NULL namespace instead of NCPDP's
                        code = GalsaNex.Pharmacy.DataInterface.XMLUtil.GetNodeValue(xdoc.DocumentElement, nsman, "//ns:Status/Code", "");

                    var descriptionCode = GalsaNex.Pharmacy.DataInterface.XMLUtil.GetNodeValue(xdoc.DocumentElement, nsman, "//ns:Error/ns:DescriptionCode", "");
                    var descriptionCodeString = GalsaNex.Pharmacy.DataInterface.XMLUtil.GetNodeValue(xdoc.DocumentElement, nsman, "//DescriptionCode/string", "");

                    // The plain text check also accepts a reply whose Code element has no
                    // namespace prefix and so is missed by both XPath lookups.
                    if (code != "000" && !rsp.Message.Contains("<Code>000</Code>"))
                    {
                        retries = 0;
                        data.Successful = false;
                        break;
                    }
                    data.Successful = true;
                }
                catch (TimeoutException te)
                {
                    // As in SendHL7Message, only timeouts are retried, with five seconds between
                    // tries.
                    retries -= 1;
                    Trace(1, string.Format("Error Sending Msg with Error: {0} -- Retries Left: {1}", te.Message, retries));
                    if (retries > 0)
                    {
                        System.Threading.Thread.Sleep(5000);
                        continue;
                    }
                    else
                    {
                        data.Successful = false;
                        data.ResponseMessage = te.Message;
                        data.Error = te;
                        break;
                    }
                }
                catch (Exception e)
                {
                    data.Successful = false;
                    data.ResponseMessage = e.Message;
                    data.Error = e;
                }
                break;
            }

            return data;
        }

        #endregion
    }
}
