/*
 * Receives HL7 messages through a portal, parses each one, and hands parsing, message info, upload
 * data and XML conversion to a version 2.4 or a version 2.5 sub-provider. It also builds outbound
 * OMP^O09 reorder and order-change messages from text templates, posts them through the same
 * portal, and returns each outcome as an XML command result. Settings are kept as strings in the
 * shared Config document, which StartMonitor loads into both sub-providers. The cached SIG
 * schedules and time codes are cleared whenever that configuration changes. The constructor wires
 * up the sub-provider events, StartMonitor creates and starts the portal, and StopMonitor stops
 * it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using NHapi.Base;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V24.Datatype;
using NHapi.Model.V24.Message;
using NHapi.Model.V24.Segment;
using NHapi.Model.V25.Group;
using NHapi.Model.V25.Message;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Exceptions;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.SupportClasses;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia
{
    /// <summary>
    /// Front provider for a single HL7 interface. Every version-dependent step is routed by whether
    /// the message version starts with "2.4"; any other version goes to the 2.5 sub-provider.
    /// </summary>
    public class RalvotiaEventDataProvider : BaseHL7EventProvider, IUploadDataProvider, ICoreProvider
    {
        private new const string TITLE = "Ralvotia HL7 Provider";
        private const string PRIVATEURL = "https://hl7-internal.pharmacy.example/Webservices/ProcessHL7Message";
        private const string PUBLICURL = "https://hl7.pharmacy.example/Webservices/ProcessHL7Message";

        /// <summary>
        /// Built lazily from the configuration and set back to null by Config_DataChanged, so the
        /// next read rebuilds it.
        /// </summary>
        private SIGScheduleList _sigSchedules;
        private TimeCodeList _customTimeCodes;
        private ConfigurationPanel _configPanel;

        /// <summary>
        /// Counts messages handled since the last Reset; it is used only to name the handling
        /// thread.
        /// </summary>
        private int _msgCount;

        private RalvotiaEventDataProvider_25 _subProvider25;
        private RalvotiaEventDataProvider_24 _subProvider24;
        /// <summary>
        /// Created by StartMonitor, or on demand by InsertReorder and InsertOrderChange when
        /// monitoring has not started.
        /// </summary>
        private RalvotiaPortal _portal;

        /// <summary>
        /// Created on first use with this provider as its parent. The constructor touches both
        /// sub-providers, so both exist once construction ends.
        /// </summary>
        private RalvotiaEventDataProvider_24 SubProvider24
        {
            get { return _subProvider24 ?? (_subProvider24 = new RalvotiaEventDataProvider_24(this)); }
        }

        private RalvotiaEventDataProvider_25 SubProvider25
        {
            get { return _subProvider25 ?? (_subProvider25 = new RalvotiaEventDataProvider_25(this)); }
        }

        public override event UpdateDataEventHandler UpdateData;
        public event LogExceptionEventHandler LogException;
        public event TraceMessageEventHandler TraceMessage;

        public override bool IsMonitorActive
        {
            // True only once a portal exists and reports itself started; a portal created on
            // demand for uploads does not count.
            get { return _portal != null && _portal.IsStarted; }
        }

        public UserControl UploadConfigPanel
        {
            get { return null; }
        }

        public string PharmacyFacilityId
        {
            get { return Config.GetValue("Facility", ""); }
            set { Config.SetValue("Facility", value); }
        }

        public string PharmacyApp
        {
            get { return Config.GetValue("PharmacyApp", ""); }
            set { Config.SetValue("PharmacyApp", value); }
        }

        public string RxEdiCode
        {
            get { return Config.GetValue("RxEdiCode", ""); }
            set { Config.SetValue("RxEdiCode", value); }
        }

        public string WebServiceUrl
        {
            get
            {
                // On the listed test machines (compared case-insensitively), a private endpoint is
                // swapped for the public one. This applies even when the private endpoint was set
                // explicitly in the configuration.
                string[] testServers = { "TESTSERVER1", "TESTSERVER2" };

                // The default depends on the machine name: one named machine gets the private
                // endpoint, every other machine gets the public one.
                var defaultString = Environment.MachineName.Equals("PRODSERVER1") ? PRIVATEURL : PUBLICURL;
                var wcfUrl = Config.GetValue("WebServiceUrl", defaultString);

                if (testServers.Contains(Environment.MachineName, StringComparer.OrdinalIgnoreCase) && wcfUrl.Equals(PRIVATEURL))
                {
                    wcfUrl = PUBLICURL;
                }

                return wcfUrl;
            }
            set
            {
                Config.SetValue("WebServiceUrl", value);
            }
        }

        public int CheckMailboxEvery
        {
            // Stored as text with a default of "30". Int32.Parse throws if the stored value is not
            // a whole number.
            get { return Int32.Parse(Config.GetValue("CheckMailboxEvery", "30")); }
            set { Config.SetValue("CheckMailboxEvery", value.ToString()); }
        }

        [Obsolete("Removing this property from future releases")]
        public string MessageDirectory
        {
            get { return Config.GetValue("MessageFile", ""); }
            set { Config.SetValue("MessageFile", value); }
        }

        public bool TrimBarcode
        {
            get { return Config.GetValue("TrimBarcode", "N") == "Y"; }
            set { Config.SetValue("TrimBarcode", value ? "Y" : "N"); }
        }

        public string InstructionsSupplyKeywords
        {
            get { return Config.GetValue("SupplyKeywords", ""); }
            set { Config.SetValue("SupplyKeywords", value); }
        }

        public string BarCodeSource
        {
            get
            {
                // When no explicit source is stored, a label is derived from the two older flags.
                // The "both" flag wins over the RX-number flag, and "Reorder Number" is used when
                // neither is set.
                var barcodesource= Config.GetValue("BarCodeSource","");
                if (string.IsNullOrEmpty(barcodesource))
                {
                    if (UseBothRXandRoAsBarCode)
                    {
                        return "BOTH RX and Reorder number";
                    }
                    if (UseRXNumberAsBarCode)
                    {
                        return "RX Number";
                    }
                    return "Reorder Number";
                }
                return barcodesource;
            }
            set { Config.SetValue("BarCodeSource", value); }
        }

        [Obsolete("Use BarCodeSource")]
        private bool UseRXNumberAsBarCode
        {
            get { return Config.GetValue("UseRXNumberAsBarCode", "N") == "Y"; }
        }
 
        [Obsolete("Use BarCodeSource")]
        public bool UseBothRXandRoAsBarCode
        {
            get { return Config.GetValue("UseBothRXandRoAsBarCode", "N") == "Y"; }
            set { Config.SetValue("UseBothRXandRoAsBarCode", value ? "Y" : "N"); }
        }
        
        public TimeCodeList CustomTimeCodes
        {
            get
            {
                // If the node is missing or construction throws, the field stays null, the error
                // is only traced, and the next read tries again.
                if (_customTimeCodes == null)
                {
                    try
                    {
                        XmlNode node = Config.GetNode("TimeCodeList", true);
                        if (node != null)
                        {
                            _customTimeCodes = new TimeCodeList(node);
                        }
                    }
                    catch (Exception ex)
                    {
                        ActivityLog.Trace(0, ex.Message);
                    }
                }
                return _customTimeCodes;
            }
        }

        public SIGScheduleList CustomSIGSchedules
        {
            get
            {
                // Unlike CustomTimeCodes, any exception from building the list here reaches the
                // caller.
                return _sigSchedules ?? (_sigSchedules = new SIGScheduleList(Config.GetNode("SIGScheduleList", true)));
            }
        }

        public override string Title
        {
            get { return TITLE; }
        }

        public override UserControl ConfigurationPanel
        {
            get { return _configPanel ?? (_configPanel = new ConfigurationPanel(this)); }
        }

        public bool IgnoreOldRXNumbers
        {
            get { return Config.GetValue("IgnoreOldRXNumbers", "Y") == "Y"; }
            set { Config.SetValue("IgnoreOldRXNumbers", value ? "Y" : "N"); }
        }

        public bool TreatStartDateAsCycleDate
        {
            get { return Config.GetValue("TreatStartDateAsCycleDate", "N") == "Y"; }
            set { Config.SetValue("TreatStartDateAsCycleDate", value ? "Y" : "N"); }
        }

        public bool IgnoreFutureStart
        {
            get { return Config.GetValue("IgnoreFutureStart", "N") == "Y"; }
            set { Config.SetValue("IgnoreFutureStart", value ? "Y" : "N"); }
        }

        public bool IgnoreFutureStartRenewalsOnly
        {
            get { return Config.GetValue("IgnoreFutureStartRenewalsOnly", "N") == "Y"; }
            set { Config.SetValue("IgnoreFutureStartRenewalsOnly", value ? "Y" : "N"); }
        }

        public string BarCodeRegEx
        {
            get { return Config.GetValue("BarCodeRegEx", ""); }
            set { Config.SetValue("BarCodeRegEx", value); }
        }

        public bool SupportCommonTimes
        {
            get { return Config.GetValue("SupportCommonTimes", "N") == "Y"; }
            set { Config.SetValue("SupportCommonTimes", value ? "Y" : "N"); }
        }

        public bool DisableDC
        {
            get { return Config.GetValue("DisableDC", "N") == "Y"; }
            set { Config.SetValue("DisableDC", value ? "Y" : "N"); }
        }

        public bool IgnoreBarcdeOnProfileOnly
        {
            get { return Config.GetValue("IgnoreBarcodeOnPrfileOnly", "N") == "Y"; }
            set { Config.SetValue("IgnoreBarcodeOnPrfileOnly", value ? "Y" : "N"); }
        }

        public BatchGrouping BatchGroupBy
        {
            get
            {
                // Fixed value; no setting changes the grouping.
                return BatchGrouping.Default;
            }
        }

        public string EmailErrorsTo
        {
            get { return Config.GetValue("EmailErrorsTo", "support@mar-vendor.example"); }
            set { Config.SetValue("EmailErrorsTo", value); }
        }
        /// <summary>
        /// The sub-providers are created here by the property getters. Both forward their data
        /// updates and reply-message requests to the same handlers, so callers see a single event
        /// source.
        /// </summary>
        public RalvotiaEventDataProvider()
            : base(TITLE)
        {
            // Setup events from sub provider
            SubProvider24.UpdateData += SubProvider_UpdateData;
            SubProvider24.OnGetReplyMessage += GetReplyMsg;
            SubProvider25.UpdateData += SubProvider_UpdateData;
            SubProvider25.OnGetReplyMessage += GetReplyMsg;
        }

        private string SubProvider_UpdateData(IDataProvider sender, string messageType, string message)
        {
            // Returns null when nothing is subscribed; otherwise it passes on the subscriber's
            // return value under this provider's identity instead of the sub-provider's.
            return UpdateData != null ? UpdateData(this, messageType, message) : null;
        }

        public override void Reset()
        {
            base.Reset();
            // Restarts the thread-name numbering, so names repeat after a configuration change.
            _msgCount = 0;
        }

        public override void StartMonitor()
        {
            base.StartMonitor();
            // StopMonitor removes this handler again, so a start–stop pair leaves no subscription
            // behind.
            Config.DataChanged += Config_DataChanged;
            // The sub providers read their settings from the same document as this provider.
            SubProvider24.Config.LoadXmlDoc(Config.RootDocument);
            SubProvider25.Config.LoadXmlDoc(Config.RootDocument);
            // A new portal replaces any portal created earlier on demand by an upload call.
            _portal = new RalvotiaPortal();
            _portal.OnMessageReceived += _portal_OnMessageReceived;
            _portal.Start(this);
        }

        public override void StopMonitor()
        {
            base.StopMonitor();
            if (_portal != null) _portal.Stop();
            Config.DataChanged -= Config_DataChanged;

        }

        protected override IMessage LoadMessage(string rawMsg, out string msgType)
        {
            // Parses the message once only to read its version, then lets the chosen sub-provider
            // parse the raw text itself.
            var hl7Msg = RalvotiaEventDataProvider.ParseHl7Message(rawMsg);
            if (!hl7Msg.Version.StartsWith("2.4"))
            {
                return SubProvider25.LoadMessage(rawMsg, out msgType);
            }
            else
            {
                return SubProvider24.LoadMessage(rawMsg, out msgType);
            }
        }

        protected override MessageInfo GetMsgInfo(IMessage msg)
        {
            if (!msg.Version.StartsWith("2.4"))
            {
                return SubProvider25.GetMessageInfo(msg);
            }
            else
            {
                return SubProvider24.GetMessageInfo(msg);
            }
        }

        public override string GetUploadEventData(ref string eventData)
        {
            var hl7Msg = ParseHl7Message(eventData);
            if (!hl7Msg.Version.StartsWith("2.4"))
            {
                return SubProvider25.GetUploadEventData(ref eventData);
            }
            else
            {
                return SubProvider24.GetUploadEventData(ref eventData);
            }
        }
        /// <summary>
        /// Clears the cached SIG schedules and custom time codes so they are rebuilt from the new
        /// configuration.
        /// </summary>
        private void Config_DataChanged(object sender, EventArgs e)
        {
            // Both caches are rebuilt from the new configuration on their next read; Reset also
            // zeroes the message counter.
            _sigSchedules = null;
            _customTimeCodes = null;
            Reset();
        }

        private void _portal_OnMessageReceived(object sender, MessagePacket packet)
        {
            try
            {
                // Runs on each message the portal delivers. The returned text becomes the portal's
                // response, and any failure is recorded on the packet instead of being thrown back
                // into the portal.
                packet.ResponseMessage = HandleRawHL7Message(packet);

                // A reply that looks like success but starts with "ERROR" (case-insensitive) and
                // mentions DataPortalException is turned into an exception, so the packet is
                // reported as failed.
                if (!packet.IsError && !String.IsNullOrEmpty(packet.ResponseMessage)
                    && packet.ResponseMessage.StartsWith("ERROR", true, CultureInfo.CurrentCulture)
                    && packet.ResponseMessage.Contains("DataPortalException"))
                {
                    packet.Exception = new Exception(packet.ResponseMessage);
                }
            }
            catch (Exception e)
            {
                packet.Exception = e;
                // The exception is recorded on the packet before the LogException subscribers run,
                // so it is set even if no one is listening.
                if (LogException != null) LogException(this, e);
            }
        }

        #region IHL7EventProvider Members

        public void LogMessage(string sendReceive, string msgContents)
        {
            // Writes only when the base class's LogMessages setting is on; the log is kept under
            // the "HL7_Ralvotia" name.
            if (LogMessages)
            {
                ProviderUtils.LogMessage("HL7_Ralvotia", sendReceive, msgContents);
            }
        }

        public string HandleRawHL7Message(MessagePacket packet)
        {
            // Each message increments the counter, which is formatted to five digits; the seventh
            // message after a Reset runs on a thread named "Ralvotia_EVENT_00007".
            _msgCount++;

            ProviderUtils.NameCurrentThread("Ralvotia_EVENT_" + _msgCount.ToString("00000"));

            // Captured before parsing, so a fatal-error log entry carries the time the message
            // arrived rather than the time it failed.
            DateTime now = DateTime.Now;

            try
            {
                LogMessage("RECEIVED", packet.RawMessage);
                // Any exception from parsing or from the sub-provider, including text with no MSH
                // header, ends in the catch below.
                var hl7Msg = ParseHl7Message(packet.RawMessage);
                if (!hl7Msg.Version.StartsWith("2.4"))
                {
                    return SubProvider25.HandleRawHL7Message(packet);
                }
                else
                {
                    return SubProvider24.HandleRawHL7Message(packet);
                }
            }
            catch (Exception e)
            {
                ActivityLog.Trace(2, "Error: " + e);
                ProviderUtils.SaveImportLogFatalError(now, GetType().Name, packet.RawMessage, e);
                // Returns the exception text as the response and marks the packet as an error.
                packet.Exception = e;
                return e.Message;
            }
        }

        /// <summary>
        /// Returns null when the text has no MSH header. A message that does not parse is traced
        /// and the parse error is rethrown to the caller.
        /// </summary>
        public static IMessage ParseHl7Message(string rawMsg)
        {
            // Stays null when the header check fails, which is how text without an MSH header
            // yields a null result.
            IMessage hl7Msg = null;
            try
            {
                // Reads only the first ten characters for the MSH header, which allows for an MLLP
                // start byte or leading whitespace. Input shorter than ten characters throws, is
                // traced, and is rethrown.
                if (rawMsg.Substring(0, 10).Contains("MSH|"))
                {
                    // Removes the MLLP framing characters (start block 0x0B and end block 0x1C)
                    // before parsing.
                    rawMsg = rawMsg.Replace("\x0B", "");
                    rawMsg = rawMsg.Replace(new string('\x1C', 1), "");

                    PipeParser parser = new PipeParser();
                    string version = parser.GetVersion(rawMsg);

                    // Reduces sub-versions to their major version, so "2.4.1" becomes "2.4" and
                    // "2.5.1" becomes "2.5". Any other version, such as "2.3", is passed on
                    // unchanged.
                    version = version.StartsWith("2.4") ? "2.4" : version;
                    version = version.StartsWith("2.5") ? "2.5" : version;

                    hl7Msg = parser.Parse(rawMsg, version);
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, ex.Message);
                throw;
            }
            return hl7Msg;
        }

        public void CalculateScheduleDays(string[] hoaCodes, ScheduleData schedData, DateTime startDate, ZPI zpiSeg, out bool PRN)
        {
            // Starts as a daily schedule. Only codes that ProviderUtils.CalculateAdminFrequency
            // cannot resolve are matched against the patterns below, and the first QS or QD code
            // ends the scan with Daily left true.
            schedData.Daily = true;
            PRN = false;

            foreach (var code in hoaCodes)
            {
                // PRN is flagged only for the exact code "PRN". Because the method can return
                // early, a PRN code that comes after QS, QD or a Q…J code is never seen.
                if (code == "PRN") PRN = true;

                if (!ProviderUtils.CalculateAdminFrequency(code, schedData))
                {
                    if (code.Equals("QS") || code.Equals("QD"))
                    {
                        schedData.Daily = true;
                        return;
                    }

                    if (Regex.IsMatch(code, "^Q[1-72]+H", RegexOptions.IgnoreCase))
                    {
                        schedData.Daily = false;
                    }

                    // Weekly-interval code with listed weekdays, such as Q2J3: every 2 weeks on
                    // day 3. Day digits map to DayOfWeek as digit − 1, so 1 is Sunday and 7 is
                    // Saturday. Processing stops after this code.
                    if (Regex.IsMatch(code, "^Q[1-4]J[1-7]", RegexOptions.IgnoreCase))
                    {
                        schedData.Daily = false;

                        int weeks = Int32.Parse(code.Substring(1, code.IndexOf('J') - 1));
                        string days = code.Split('J')[1];

                        char dayC = days[0];
                        int dayI = Int32.Parse(dayC.ToString());

                        // Checks the start date and the seven days after it, so a matching weekday
                        // is always found; the delay is 0 when the start date already falls on
                        // that day. Example: start on a Wednesday with day 3 (Tuesday) gives
                        // InitialDelayDays 6, and Q2 gives EveryNDays 14.
                        for (int i = 0; i <= 7; i++)
                        {
                            DateTime whenDate = startDate.AddDays(i);
                            if ((int)whenDate.DayOfWeek == dayI - 1)
                            {
                                schedData.InitialDelayDays = i;
                                break;
                            }
                        }

                        schedData.EveryNDays = weeks * 7;

                        // Every listed digit is selected, not only the first one that was used to
                        // set the delay.
                        foreach (char ch in days.ToArray())
                        {
                            dayI = Int32.Parse(ch.ToString());
                            SelectDayInSchedule(schedData, dayI, true, true);
                        }
                        return;
                    }

                    // Example: Q2W1 starting on a Friday. Day 1 is Sunday, found 2 days later, so
                    // InitialDelayDays is 2 and EveryNDays is 14. This branch leaves Daily
                    // unchanged.
                    if (Regex.IsMatch(code, "^Q[0-9]+W[1-7]$", RegexOptions.IgnoreCase))
                    {
                        int weeks = Int32.Parse(code.Substring(1, code.IndexOf('W') - 1));
                        int day = Int32.Parse(code.Substring(code.Length - 1));

                        for (int i = 0; i <= 7; i++)
                        {
                            DateTime whenDate = startDate.AddDays(i);
                            if ((int)whenDate.DayOfWeek == day - 1)
                            {
                                schedData.InitialDelayDays = i;
                                break;
                            }
                        }

                        schedData.EveryNDays = weeks * 7;
                    }
                    else if (Regex.IsMatch(code, "^QJ[0-1;A-Z]{7}$", RegexOptions.IgnoreCase))
                    {
                        char[] chars = code.Substring(code.Length - 7).ToCharArray();

                        for (int i = 0; i < chars.Length; i++)
                        {
                            SelectDayInSchedule(schedData, i + 1, chars[i] != '0');
                        }
                    }
                    else if (Regex.IsMatch(code, "^QJ[1-7]", RegexOptions.IgnoreCase))
                    {
                        foreach (var ch in code.Substring(2).ToArray().Select(c => Convert.ToInt32("" + c)))
                        {
                            SelectDayInSchedule(schedData, ch, true, true);
                        }
                    }
                    else if (Regex.IsMatch(code, "^QM[0-9]+", RegexOptions.IgnoreCase))
                    {
                        var days = new List<int>();
                        foreach (string s in code.Substring(code.IndexOf('M') + 1).Split(','))
                        {
                            int i;
                            if (Int32.TryParse(s, out i)) days.Add(i);
                        }
                        schedData.DaysOfMonth = days.ToArray();
                    }
                    else if (Regex.IsMatch(code, "^Q[0-9]+M[0-9]+$", RegexOptions.IgnoreCase))
                    {
                        int months = Int32.Parse(code.Substring(1, code.IndexOf('M') - 1));
                        int day = Int32.Parse(code.Substring(code.IndexOf('M') + 1));

                        for (int i = 0; i <= 32; i++)
                        {
                            DateTime whenDate = startDate.AddDays(i);
                            if (whenDate.Day == day)
                            {
                                schedData.InitialDelayDays = i;
                                break;
                            }
                        }
                        schedData.EveryNDays = months * 30;
                    }          
                }
            }
        }
        #endregion

        public void TraceMsg(int level, string message)
        {
            // Forwards the trace only when a TraceMessage subscriber is attached; otherwise it is
            // dropped.
            if (TraceMessage != null) TraceMessage(this, level, message);
        }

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
            // A bitwise check: the result is true when the requested flags share any bit with
            // Reorder or NewManual. A combined value such as Reorder | DcImported therefore counts
            // as supported.
            UploadMethods whatSupported = UploadMethods.Reorder | UploadMethods.NewManual;
            return (method & whatSupported) > 0;
        }

        //Reorder
        public string InsertReorder(string insertReorderCommand)
        {
            LogMessage("InsertReorder", "Starting InsertReorder method in RalvotiaEventDataProvider");
            var command = new InsertReorderCommand(insertReorderCommand);
            CommandResult result = command.CreateResults();
            // A portal is created here when monitoring has not started, because GetReorderMessages
            // needs it to build the header. Start is not called, so IsMonitorActive stays false.
            if (_portal == null) 
            {
                _portal = new RalvotiaPortal ()
                {
                    Provider =this
                };
                _portal.OnMessageReceived += _portal_OnMessageReceived;
            }
            try
            {
                // Building the messages can throw, for example when an identifier is not a valid
                // Guid. The catches below turn that into a failed result instead of letting it
                // reach the caller.
                string[] messages = GetReorderMessages(command);
                LogMessage("InsertReorder", string.Format("Count={0}", messages.Length));
                foreach (string msg in messages)
                {

                    // The messages are posted one at a time. The first error carried in a vendor
                    // response is thrown, which stops the remaining messages, and the result keeps
                    // the texts of the last message posted.
                    VendorResponse vendorResponse = _portal.PostMessage(msg);
                    // The sent text has its "\n" expanded to "\r\n", and the response has its "\r"
                    // expanded, so both show line breaks in the result.
                    result.SourceMessage = vendorResponse.MessageSent.Replace("\n", "\r\n");
                    result.ResponseMessage = vendorResponse.ResponseMessage.Replace("\r", "\r\n");
                    if (vendorResponse.Error != null) throw vendorResponse.Error;
                }
                // Success is set only after every message has been posted without an error.
                result.SetStatus(StatusCodeEnum.Success, null, null, null);
            }
            catch (HL7Exception e)
            {
                // The failure is sorted by exception type: HL7 errors and anything unexpected
                // count as application errors, while WCF communication errors and socket errors
                // count as network errors with a retry message.
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", e.Message, e.StackTrace);
            }
            catch (CommunicationException e)
            {
                result.SetStatus(StatusCodeEnum.NetworkErrors, "CommunicationException", "Pharmacy did not receive.  Try Again.", e.StackTrace);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                result.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", e.StackTrace);
            }
            catch (Exception e)
            {
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, e.GetType().Name, e.Message, e.StackTrace);
            }

            // Every outcome, success or failure, is returned as the command result's XML;
            // exceptions are not passed on.
            return result.ToXMLString();
        }
        public string InsertPatientChange(string adtCommand)
        {
            // Patient changes are not handled by this provider; every call throws.
            throw new NotSupportedException();
        }

        //Orders
        public string InsertOrderChange(string orderChangeCommand)
        {
            var command = new InsertOrderChangeCommand(orderChangeCommand);
            CommandResult result = command.CreateResults();
            string messageSent = string.Empty;
            if (_portal == null)
            {
                _portal = new RalvotiaPortal ()
                {
                    Provider =this
                };
                _portal.OnMessageReceived += _portal_OnMessageReceived;
            }
            try
            {
                string[] messages = GetOrderMessages(command);
                foreach (string msg in messages)
                {
                    // Holds the last message attempted, so a failure result can show what was
                    // being sent when it failed.
                    messageSent = "SENT: " + msg;
                    // Uses the monitor's portal, or the one created above when monitoring has not
                    // started.
                    VendorResponse vendorResponse = _portal.PostMessage(msg);
                    result.SourceMessage = vendorResponse.MessageSent.Replace("\n", "\r\n");
                    result.ResponseMessage = vendorResponse.ResponseMessage.Replace("\r", "\r\n");
                    if (vendorResponse.Error != null) throw vendorResponse.Error;
                }
                result.SetStatus(StatusCodeEnum.Success, null, null, null);
            }
            catch (HL7Exception e)
            {
                // Same error sorting as in InsertReorder, but each status also carries the text of
                // the message being sent.
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", e.Message, e.StackTrace, messageSent);
            }
            catch (CommunicationException e)
            {
                result.SetStatus(StatusCodeEnum.NetworkErrors, "CommunicationException", "Pharmacy did not receive.  Try Again.", e.StackTrace, messageSent);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                result.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", e.StackTrace, messageSent);
            }
            catch (Exception e)
            {
                result.SetStatus(StatusCodeEnum.CriticalAppErrors, e.GetType().Name, e.Message, e.StackTrace, messageSent);
            }

            return result.ToXMLString();
        }

        public string[] GetReorderMessages(InsertReorderCommand cmd)
        {
            // The message header is built for the facility of the first reorder only, and every
            // reorder in the command shares that header. _portal must already exist; the upload
            // entry points make sure of this.
            var fKey = new FacilityKey(cmd.FirstReorder.FacilityId, false);
            var messages = new List<string>();
 
            string msgTemplate = _portal.GetNewMessageHeader(fKey, "OMP^O09", true) + 
#region OMPO09   
@"
PID|1|$(QMPatientId)|$(PhPatientId)^^^^PI||$(PatientLastName)^$(PatientFirstName)^^^||$(DOB)|$(Gender)||||||||||$(PhPatientId)^^^^PI|||||||||||||||||||||
PV1|1|I||||||||||||||||||||||||||||||||||||||||||||||||||
ORC|RF|$(QMOrderId)|$(RXNumber)||||||$(RequestDateTime)|^$(RequestorLastName)^$(RequestorFirstName)|||||$(OrderStartDate)|||||||||||||||
RXO|^$(DrugName)&$(DrugStrength)&$(DrugForm)^||||||^$(Instructions)|||||||^$(PrescriberLastName)^$(PrescriberFirstName)||$(NeedReview)||||||||||||
";
#endregion
            foreach (ReorderData r in cmd.Reorders)
            {
                // Line breaks in the instructions become spaces so they cannot split the HL7
                // segment, and the text is cut to its first 200 characters.
                string instructions = r.TreatmentInstructions ?? "";
                instructions = instructions.Replace('\n', ' ').Replace('\r', ' ');
                if (instructions.Length > 200) instructions = instructions.Substring(0, 200);

                string patientDOB = r.PatientDOB.HasValue ? r.PatientDOB.Value.ToString("yyyyMMdd") : string.Empty;

                // A missing request time falls back to the time the message is built, while a
                // missing date of birth is sent empty.
                string requestDateTime = r.RequestDateTime.HasValue ? r.RequestDateTime.Value.ToString("yyyyMMddHHmmss") : DateTime.Now.ToString("yyyyMMddHHmmss");

                string prescriberLastName = r.Prescriber ?? "";
                string prescriberFirstName = "";

                // A prescriber given as "Last,First" is split at the first comma, and anything
                // after a second comma is ignored. A null prescriber is sent as empty.
                if (prescriberLastName.Contains(","))
                {
                    prescriberLastName = r.Prescriber.Split(',')[0];
                    prescriberFirstName = r.Prescriber.Split(',')[1];
                }

                var vals = new Dictionary<string, string>
                {
                    {"FacilityId", r.FacilityId},
                    {"DateTime", DateTime.Now.ToString("yyyyMMddHHmmss")},
                    {"QMPatientId", ProviderUtils.GetGuidHash(new Guid(r.PatientGUID))},
                    {"PhPatientId", r.PatientId},
                    {"PatientFirstName", r.PatientFirstName},
                    {"PatientLastName", r.PatientLastName},
                    {"DOB", patientDOB},
                    {"RequestDateTime", requestDateTime},
                    {"RequestorLastName", r.RequestorLastName},
                    {"RequestorFirstName", r.RequestorFirstName},
                    {"OrderStartDate", r.TreatmentStartDate.ToString("yyyyMMddHHmmss")},
                    {"Gender", r.PatientGender}, 
                    {"DrugName", r.TreatmentTitle},
                    {"DrugForm", r.DrugForm},
                    {"DrugStrength", r.DrugStrength},
                    {"NDC", r.NDC},
                    {"QMOrderId", ProviderUtils.GetGuidHash(new Guid(r.OrderId))}, 
                    {"FWOrderId", r.FacilityId + "|" + r.TreatmentUniqueId.Replace('_', '|')},
                    {"RXNumber", r.RXCode},
                    {"Comment", r.Notes},
                    {"NeedReview", string.IsNullOrEmpty(r.Notes) ? "N" : "Y"},
                    {"PrescriberLastName", prescriberLastName},
                    {"PrescriberFirstName", prescriberFirstName},
                    
                    {"Instructions", instructions}
                };

                // Each $(Key) placeholder is replaced with its HL7-escaped value. Placeholders
                // with no entry stay in the text unchanged.
                string msg = vals.Aggregate(msgTemplate, (current, keyValuePair) => current.Replace("$(" + keyValuePair.Key + ")", HL7Util.EncodeHL7(keyValuePair.Value)));

                // One message is produced per reorder, in command order.
                messages.Add(msg);
            }

            return messages.ToArray();
        }

        public string[] GetOrderMessages(InsertOrderChangeCommand cmd)
        {
            var fKey = new FacilityKey(cmd.FirstOrder.FacilityId, false);
            // The header comes from the first order's facility. The body adds the event code in
            // ORC-1, start and end dates in the timing field, the NDC, and an NTE note segment.
            string msgTemplate = _portal.GetNewMessageHeader(fKey, "OMP^O09", true) +
@"
PID|1|$(QMPatientId)|$(PhPatientId)^^^^PI||$(PatientLastName)^$(PatientFirstName)^^^||$(DOB)|$(Gender)||||||||||$(PhPatientId)^^^^PI|||||||||||||||||||||
PV1|1|I||||||||||||||||||||||||||||||||||||||||||||||||||
ORC|$(Event)|$(QMOrderId)|$(RXNumber)||||^^$(Repeat)^$(OrderStartDate)^$(OrderEndDate)||$(RequestDateTime)|^$(RequestorLastName)^$(RequestorFirstName)|||||$(OrderStartDate)|||||||||||||||
RXO|$(NDC)^$(DrugName)&$(DrugStrength)&$(DrugForm)^NDC||||||^$(Instructions)|||||||^$(PrescriberLastName)^$(PrescriberFirstName)||||||||||||||
NTE|P|$(Comment)|RE|
";
            var messages = new List<string>();
            foreach (OrderChangeData o in cmd.Orders)
            {
                var vals = new Dictionary<string, string>();
                // The event code for ORC-1: DcImported sends DC, NewManual sends NW, and every
                // other change type sends XO.
                switch (o.ChangeType)
                {
                    case UploadMethods.DcImported:
                        vals.Add("Event", "DC"); 
                        break;
                    case UploadMethods.NewManual:
                        vals.Add("Event", "NW");
                        break;
                    default:
                        vals.Add("Event", "XO");
                        break;
                }
                // A missing date of birth is sent as 19000101 rather than left empty as in
                // reorders.
                vals.Add("DOB", (o.PatientDOB ?? new DateTime(1900, 1, 1)).ToString("yyyyMMdd"));
                vals.Add("Gender", o.PatientGender);
                vals.Add("FacilityId", o.FacilityId);
                vals.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                vals.Add("QMPatientId", ProviderUtils.GetGuidHash(new Guid(o.PatientGUID)));
                vals.Add("PhPatientId", o.PatientId);
                vals.Add("PatientFirstName", o.PatientFirstName);
                vals.Add("PatientLastName", o.PatientLastName);

                vals.Add("RequestorLastName", o.UserLastName);
                vals.Add("RequestorFirstName", o.UserFirstName);

                vals.Add("DrugName", o.Title);
                vals.Add("DrugStrength", o.DrugStrength);
                vals.Add("DrugForm", o.DrugForm);
                vals.Add("NDC", o.NDC);
                // The reference number is sent as it is, while reorders send a hash of the order
                // Guid.
                vals.Add("QMOrderId", o.ReferenceNo);
                vals.Add("RXNumber", o.RxNumber);
                vals.Add("Comment", o.Notes);
                vals.Add("Instructions", o.Instructions);

                // A missing start or end date is sent empty; the request time falls back to now.
                vals.Add("OrderStartDate", o.StartDate.HasValue ? o.StartDate.Value.ToString("yyyyMMddHHmmss") : "");
                vals.Add("OrderEndDate", o.EndDate.HasValue ? o.EndDate.Value.ToString("yyyyMMddHHmmss") : "");
                vals.Add("RequestDateTime", (o.EventDateTime ?? DateTime.Now).ToString("yyyyMMddHHmmss"));
                vals.Add("Repeat", "");

                // The prescriber is split on commas and each part is trimmed. " Smith , John "
                // gives last name Smith and first name John, while a null or blank prescriber
                // gives two empty names.
                string[] prescriberNames = (o.Prescriber ?? "").Split(',');
                vals.Add("PrescriberLastName", (prescriberNames.Length > 0 && !String.IsNullOrWhiteSpace(prescriberNames[0])) ? prescriberNames[0].Trim() : "");
                vals.Add("PrescriberFirstName", (prescriberNames.Length > 1 && !String.IsNullOrWhiteSpace(prescriberNames[1])) ? prescriberNames[1].Trim() : "");

                // Each placeholder is filled with its HL7-escaped value. The order and patient
                // values are escaped before they are inserted into the template.
                string msg = vals.Aggregate(msgTemplate, (current, keyValuePair) => current.Replace("$(" + keyValuePair.Key + ")", HL7Util.EncodeHL7(keyValuePair.Value)));

                messages.Add(msg);
            }
            return messages.ToArray();
        }

        public override string ConvertToXML(string rawMessage)
        {
            // Routed by version like the other entry points; the chosen sub-provider parses the
            // raw text again to produce the XML.
            var hl7Msg = ParseHl7Message(rawMessage);
            if (!hl7Msg.Version.StartsWith("2.4"))
            {
                return SubProvider25.ConvertToXML(rawMessage);
            }
            else
            {
                return SubProvider24.ConvertToXML(rawMessage);
            }
        }
    }
}
