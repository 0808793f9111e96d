/*
 * Receives HL7 v2.5 pharmacy order messages over a socket, turns their ORC, RXE, TQ1 and RXR
 * segments into TreatmentData items with schedules, and builds the acknowledgement sent back.
 * StartMonitor opens a SocketClient whose received messages go through HandleReceivedMessage to
 * the base class's raw HL7 handler. The overrides LoadMessage, PopulateOrderData and GetReplyMsg
 * supply the unwrapping, order mapping and acknowledgement steps for that processing.
 * PopulateOrderData hands timing to AppendSchedule, which sets day rules through
 * CalculateScheduleDays and expands admin times through GetAllTimeValues. Settings are read from
 * Config as strings on each access, with booleans stored as "Y" or "N"; only the custom time-code
 * list is cached, and Reset clears that cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments;
using NHapi.Base.Model;
using NHapi.Model.V25.Datatype;
using NHapi.Model.V25.Segment;

namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys
{
    /// <summary>
    /// Runtime state is the listener and the optional test sender; StartMonitor creates them and
    /// StopMonitor disposes them.
    /// </summary>
    public class ZenvoriaRxGensysDataProvider : BaseHL7EventProvider_25
    {
        /// <summary>
        /// Non-null only while monitoring; IsMonitorActive reads this field, so StopMonitor must
        /// null it after disposing.
        /// </summary>
        private SocketClient _hl7Socket;
        /// <summary>
        /// Replays messages from InputMessageFile to the listener's own address and port; it is
        /// replaced on every StartMonitor call.
        /// </summary>
        private HL7TestMessageSender _msgSender;
        /// <summary>
        /// Lazy cache behind CustomTimeCodes; it stays null when the config has no usable list, and
        /// Reset clears it so the next read reloads.
        /// </summary>
        private TimeCodeList _customTimeCodes;
        private ConfigurationPanel _configPanel;

        public ZenvoriaRxGensysDataProvider() : base("HBSRX")
        {}

        #region Properties

        public string IpAddress
        {
            get { return Config.GetValue("IpAddress", "localhost"); }
            set { Config.SetValue("IpAddress", value); }
        }

        public int ListenPortNumber
        {
            // Parsed on every read with int.Parse, so a stored value that isn't a whole number
            // throws here; 6001 is used when the key is unset.
            get { return int.Parse(Config.GetValue("ListenPortNumber", "6001")); }
            set { Config.SetValue("ListenPortNumber", value.ToString()); }
        }

        public override bool IsMonitorActive
        {
            get
            {
                return _hl7Socket != null;
            }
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

        public bool IgnoreOldRXNumbers
        {
            // Unlike the other flags, this one defaults to on: a missing key reads as "Y".
            get { return Config.GetValue("IgnoreOldRXNumbers", "Y") == "Y"; }
            set { Config.SetValue("IgnoreOldRXNumbers", value ? "Y" : "N"); }
        }

        public bool SupportCommonTimes
        {
            get { return Config.GetValue("SupportCommonTimes", "N") == "Y"; }
            set { Config.SetValue("SupportCommonTimes", value ? "Y" : "N"); }
        }

        public TimeCodeList CustomTimeCodes
        {
            get
            {
                // Loaded on first read; a failed load leaves the field null, so the next read
                // tries again.
                if (_customTimeCodes == null)
                {
                    try
                    {
                        XmlNode configNode = Config.GetNode("TimeCodeList", true);
                        if (configNode != null)
                        {
                            _customTimeCodes = new TimeCodeList(configNode);
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.WriteLine("Failed to get Custom Time Codes: " + ex.Message);
                    }
                }

                return _customTimeCodes;
            }
        }

        public bool UseCaCeAckCodes
        {
            get { return Config.GetValue("UseCaCeAckCodes", "N") == "Y"; }
            set { Config.SetValue("UseCaCeAckCodes", value ? "Y" : "N"); }
        }

        public bool SuppressErrorResponse
        {
            get { return Config.GetValue("SuppressErrorResponse", "N") == "Y"; }
            set { Config.SetValue("SuppressErrorResponse", value ? "Y" : "N"); }
        }

        #endregion

        #region Basic Overrides

        public override void StartMonitor()
        {
            // The listener is only created when none exists, so a second StartMonitor keeps the
            // existing connection while still restarting the test sender below.
            if (_hl7Socket == null)
            {
                _hl7Socket = new SocketClient(IpAddress, ListenPortNumber);
                _hl7Socket.HandleMessage += HandleReceivedMessage;
                _hl7Socket.LeaveConnectionOpen = true;
                _hl7Socket.StartListening();
            }

            if (_msgSender != null)
            {
                _msgSender.Dispose();
                _msgSender = null;
            }

            // A non-empty InputMessageFile starts a sender aimed at the same IpAddress and
            // ListenPortNumber, feeding the listener from a file.
            if (!string.IsNullOrEmpty(InputMessageFile))
            {
                _msgSender = new HL7TestMessageSender(InputMessageFile);
                _msgSender.Start(IpAddress, ListenPortNumber, 50);
            }

            base.StartMonitor();
        }

        public override void StopMonitor()
        {
            // Disposing and nulling the socket is what makes IsMonitorActive report false.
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

        protected override NHapi.Base.Model.IMessage LoadMessage(string rawMsg, out string msgType)
        {
            // The raw text is wrapped in QmMessage, and its RawMessage, not the original string,
            // goes to the base loader.
            QmMessage msg = new QmMessage(rawMsg);
            return base.LoadMessage(msg.RawMessage, out msgType);
        }


        public string HandleReceivedMessage(string incomingMsg)
        {
            return base.HandleRawHL7Message(incomingMsg); //hand off to the parser
        }

        public override void Reset()
        {
            base.Reset();
            // Dropping the cache makes the next CustomTimeCodes read reload the list from the
            // config.
            _customTimeCodes = null;
        }

        protected override string GetReplyMsg(string incomingMsg, bool success, ErrorInfo error)
        {
            string ID = "";
            string senderRecApp = "";
            string rcvApp = "";
            string sendFacility = "";

            // Only a message whose first ten characters contain "MSH|" has its header echoed;
            // otherwise the reply carries empty IDs and applications.
            if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
            {
                // After splitting on '|', index 0 is the segment name, so pieces[2], [3], [5] and
                // [9] are MSH-3, MSH-4, MSH-6 and the control ID in MSH-10; the template then puts
                // pieces[5] in MSH-4, pieces[2] in MSH-5 and pieces[3] in MSH-6.
                string[] pieces = incomingMsg.Split(new char[] { '|' });
                ID = pieces[9];
                sendFacility = pieces[2];
                rcvApp = pieces[3];
                senderRecApp = pieces[5];
            }

            // The reply is framed by 0x0B at the start and 0x1C plus a carriage return at the end,
            // the MLLP envelope; MSA-2 repeats the incoming control ID and MSA-3 gets the error's
            // string form, which is empty for a null error.
            string msgTemplate = "\x0BMSH|^~\\&|GalsaNex|{5}|{6}|{7}|{0}||{4}|{1}|P|2.5|\rMSA|{2}|{1}|{3}||||\r\x1C\r";
            // SuppressErrorResponse turns every failure into a positive ack, and UseCaCeAckCodes
            // picks the CA/CE pair over AA/AE. For example, a failure with both off gives AE, and
            // with only UseCaCeAckCodes on gives CE.
            string ack = (success || SuppressErrorResponse) ? (UseCaCeAckCodes ? "CA" : "AA") : (UseCaCeAckCodes ? "CE" : "AE");

            string replyMsg =
                string.Format(msgTemplate,
                              DateTime.Now.ToString("yyyyMMddHHmmss"),
                              ID,
                              ack,
                              error,
                              "ACK^O01",
                              senderRecApp,
                              sendFacility,
                              rcvApp);
            return replyMsg;
        }

        #endregion

        #region Order Message Overrides

        /// <summary>
        /// Returns false only for held or cancelled orders, which are flagged OrderIgnoreHold and
        /// left without IDs, drug or schedule data; every other path returns true. The steps run in
        /// this order: dates, IDs, drug details, order type, diagnosis, the single TQ1 timing
        /// segment, then date corrections, barcode trimming and route.
        /// </summary>
        protected override bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, NHapi.Base.Model.IStructure[] TQsegs, string eventType, NHapi.Base.Model.IMessage msg)
        {
            bool populated = true;

            string orderControl = ORCseg.OrderControlCodeReason.Identifier.Value ?? "";
            newItem.AllowTypeChange = true;

            // ORC-15's date seeds StartDate; with TreatStartDateAsCycleDate on, it also becomes
            // the cycle start.
            if (IsValidDateValue(ORCseg.OrderEffectiveDateTime.Time.Value))
            {
                newItem.StartDate = ORCseg.OrderEffectiveDateTime.Time.GetAsDate();
                if (TreatStartDateAsCycleDate)
                {
                    newItem.CycleStartDate = newItem.StartDate;
                }
            }

            // A DC order control ends the order today and sets KeepOlderEndDate alongside it.
            if (ORCseg.OrderControl.Value == "DC")
            {
                newItem.EndDate = DateTime.Today;
                newItem.KeepOlderEndDate = true;
            }

            // Held ("HD") and cancelled ("CA") orders are flagged as ignored and not processed.
            // Returning false here skips everything below, including the IDs.
            if (ORCseg.OrderStatus.Value?.Equals("HD", StringComparison.OrdinalIgnoreCase) == true)
            {
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }

            if (ORCseg.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
            {
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }


            newItem.UniqueId = ORCseg.FillerOrderNumber.EntityIdentifier.Value;
            newItem.RXCode = RXEseg.PrescriptionNumber.Value;

            // Anything after the first dash is dropped, e.g. "12345-02" becomes "12345", and this
            // trimmed value is also the starting barcode.
            if (!string.IsNullOrEmpty(newItem.RXCode) && newItem.RXCode.Contains('-'))  //strip suffix from RX code
                newItem.RXCode = newItem.RXCode.Split('-')[0];

            newItem.BarCode = newItem.RXCode;


            // With neither a filler order number nor a prescription number, only an AO order gets
            // an ID. It is built from the hash code of the give code's text, and that text becomes
            // the title if none is set.
            if (string.IsNullOrEmpty(newItem.UniqueId) && string.IsNullOrEmpty(newItem.RXCode)) //then have to fallback to a unique ID based on the drug description
            {
                if (orderControl.Equals("AO"))  //standing order codes only (can't risk this trapping a lot of stuff and maybe assuming the name needs to be extended)
                {
                    var drugDesc = RXEseg.GiveCode.Text.Value;
                    if (!string.IsNullOrEmpty(drugDesc))
                    {
                        newItem.UniqueId = (drugDesc.GetHashCode()).ToString();
                        newItem.Title = string.IsNullOrEmpty(newItem.Title) ? drugDesc : newItem.Title;
                    }
                }
            }


            newItem.Prescriber = GetPrescriberName(ORCseg);

            CE medComp = RXEseg.GiveCode;
            if (string.IsNullOrEmpty(newItem.Title) && !string.IsNullOrEmpty(medComp.Text.Value))
                newItem.Title = medComp.Text.Value;
            if (!string.IsNullOrEmpty(medComp.Identifier.Value))
                newItem.NDCNumber = medComp.Identifier.Value;

            if (RXEseg.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                // Only the first pharmaceutical substance alternative repetition supplies the
                // generic name.
                var generic = RXEseg.GetPharmaceuticalSubstanceAlternative(0);
                newItem.GenericEquivalent = generic.Text.Value;
            }

            newItem.AllowScheduleCreation = true;

            // This first administration-instruction identifier is a default, replaced below by the
            // TQ1 text instruction when that is non-empty.
            newItem.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Identifier.Value;
            newItem.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
            newItem.UnitSize = RXEseg.GiveStrength.Value;

            // Units are appended with no separator, e.g. strength "500" and units "MG" give
            // "500MG".
            if (RXEseg.GiveStrengthUnits.Identifier.Value != null)
                newItem.UnitSize += RXEseg.GiveStrengthUnits.Identifier.Value;

            DecodeControlledSubstanceCode(RXEseg.ControlledSubstanceSchedule.Identifier.Value, newItem);

            var orderType = RXEseg.PharmacyOrderType.Value;  //W = Weight based ; V = Vital sign conditional ; T = Treatment; P = Procedure only; O = Other; A = Administration ; C = Clinic
            // Order type and order control both feed these flags, so either RXE type "T" or
            // control "TR" marks a treatment, and either "A" or "AO" marks a standing order.
            newItem.IsTreatment = orderType == "T" || orderControl.Equals("TR");
            newItem.IsVitalSign = orderType == "V";
            newItem.IsStandingOrder = orderType == "A" || orderControl.Equals("AO");

            string[] diagnosis = GetDiagnosisFromMessage(msg, "DG");

            if (diagnosis.Length > 0)
                newItem.Diagnosis = string.Join(", ", diagnosis);

            newItem.DiagnosisCode = GetDiagnosisCode(msg);

            List<string> instr = new List<string>();
            // Timing is read only when the message has exactly one TQ1; with none or several, no
            // schedule, PRN flag or TQ1 dates are set here.
            if (TQsegs.Length == 1)
            {
                TQ1 tqSeg = (TQ1) TQsegs[0];
                bool isPRN;
                instr.Add(tqSeg.TextInstruction.Value);
                AppendSchedule(newItem, tqSeg, out isPRN);
                newItem.IsPRN = isPRN;

                if (tqSeg.EndDateTime.Time.Value != null)
                {
                    newItem.EndDate = tqSeg.EndDateTime.Time.GetAsDate();
                }
                // The TQ1 start is used only when it does not begin with "00" and the ORC gave no
                // start from 1990 on, so a valid ORC-15 date wins.
                if (tqSeg.StartDateTime.Time.Value != null && !tqSeg.StartDateTime.Time.Value.StartsWith("00") && (newItem.StartDate < new DateTime(1990, 1, 1)))
                {
                    newItem.StartDate = tqSeg.StartDateTime.Time.GetAsDate();
                }

            }

            if (instr.FirstOrDefault(s => !string.IsNullOrEmpty(s)) != null)
            {
                if (instr.Count == 1)
                    newItem.Instructions = instr[0];
                else if (instr.Count > 1)
                {
                    newItem.Instructions = "";
                    for (int i = 0; i < instr.Count; i++)
                    {
                        newItem.Instructions += (string.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") + string.Format("({0}) {1}", i + 1, instr[i]);
                    }
                }
            }

            if (newItem.StartDate.Year < 1990)       // start date is "nulled" out if "Treat as cycle start date setting" is on.
            {
                newItem.CycleStartDate = DateTime.Today; // Use today's date as the start as a work-around
            }
            else if (newItem.StartDate > DateTime.Today.AddDays(1) && IgnoreFutureStart)
            {
                // With IgnoreFutureStart on, a start later than tomorrow is pulled back to today,
                // e.g. on the 10th a start of the 14th becomes the 10th. With
                // IgnoreFutureStartRenewalsOnly also on, this applies only when OldRXCode is set,
                // and a cycle start later than tomorrow is reset as well.
                if ((IgnoreFutureStartRenewalsOnly && !string.IsNullOrEmpty(newItem.OldRXCode)) || (!IgnoreFutureStartRenewalsOnly))
                {
                    newItem.StartDate = DateTime.Today;
                    if (newItem.CycleStartDate != null && newItem.CycleStartDate > DateTime.Today.AddDays(1))
                        newItem.CycleStartDate = DateTime.Today;
                }
            }

            if (newItem.EndDate < newItem.StartDate)
            {
                //due to timezones and stuff can wind up with a negative length order - so fix this up with a 5 minute duration - similar to how cerner could set orders internally.
                newItem.EndDate = newItem.StartDate.AddMinutes(5);
            }

            // The first match of BarCodeRegEx replaces the barcode, e.g. the pattern \d{7} turns
            // "RX1234567A" into "1234567"; no match leaves it unchanged.
            if (!string.IsNullOrWhiteSpace(BarCodeRegEx) && !string.IsNullOrEmpty(newItem.BarCode))
            {
                Match match = Regex.Match(newItem.BarCode, BarCodeRegEx);
                if (match != null && match.Success)
                {
                    newItem.BarCode = match.Value;
                }
            }

            if (IgnoreOldRXNumbers)
                newItem.PreventOldRxProcessing = true;

            // Route comes from the first RXR segment, preferring its text over its identifier.
            var rxrSegment = FindFirstSegment<RXR>(msg, "RXR");
            if (rxrSegment != null && rxrSegment.Route != null && rxrSegment.Route != null)
            {
                newItem.Route = rxrSegment.Route.Text.Value ?? rxrSegment.Route.Identifier.Value;
            }


            return populated;
        }


        /// <summary>
        /// create timeinfo objects
        /// </summary>
        private void AppendSchedule(TreatmentData newItem, TQ1 tq1, out bool isPRN)
        {
            // isPRN is true when the first TQ1 priority starts with "P". It is cleared again below
            // when an explicit time fails validation, before ApplyAdminTimeFlag receives it by
            // reference.
            isPRN = false;

            CWE[] priorities = tq1.GetPriority();
            if (priorities != null && priorities.Length > 0)
            {
                isPRN = priorities[0].Identifier.Value.StartsWith("P");    //get 1st one, not really sure why this is a repeating field
            }

            // schedData is the template: each accepted explicit time gets its own clone carrying
            // the day rules set by CalculateScheduleDays.
            ScheduleData schedData = newItem.Schedules.CreateNew();

            //TIMING-QUANTITY  = TM1.9 - [ExplicitTimeRepetitionsUsed]
            //REPEAT-PATTERN = TM1.10 - [RepeatPatternRepetitionsUsed]
            var repeatPatternCode = tq1.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value ?? "";
            CalculateScheduleDays(repeatPatternCode, schedData, tq1);

            // Each comma-separated value of each TQ1 explicit time is expanded through
            // GetAllTimeValues, and each resulting code is considered for one clone.
            if (tq1.ExplicitTimeRepetitionsUsed > 0) //[0..*] Sets the TimeInfo TimeCode and TimeOfDay
            {
                List<string> invalidTimes = new List<string>();
                ScheduleDataList scheds = newItem.Schedules;

                //figure out schechuled times next...
                foreach (TM tm in tq1.GetExplicitTime())
                {

                    string[] allTimes = GetAllTimeValues(tm.Value);

                    foreach (string adminTimeCode in allTimes)
                    {
                        string timeValidationMessage = "";

                        DateTime? explicitTime, explicitTime2 = null;
                        explicitTime = ProviderUtils.CalculateAdminTime(adminTimeCode, ref timeValidationMessage, ref explicitTime2);
                        // A code yields a schedule entry only when CalculateAdminTime returns a
                        // time or a validation message; a code giving neither is skipped.
                        if (explicitTime != null || timeValidationMessage.Length > 0)
                        {

                            ScheduleData tmpSched = schedData.Clone();
                            tmpSched.TimeCode = adminTimeCode;

                            if (explicitTime != null)
                            {
                                tmpSched.TimeOfDay = explicitTime.Value;
                                tmpSched.TimeOfDayEnd = explicitTime2;
                            }

                            if (timeValidationMessage.Length > 0)
                            {
                                isPRN = false;    //if we have invalid admin times being specified then it cant be a PRN
                                // If ApplyAdminTimeFlag accepts the code, no schedule entry is
                                // added. Otherwise the code is recorded as invalid, and
                                // SupportCommonTimes decides whether the entry is still kept along
                                // with its error.
                                if (!ProviderUtils.ApplyAdminTimeFlag(adminTimeCode, newItem, ref isPRN))
                                {
                                    invalidTimes.Add(adminTimeCode);
                                    tmpSched.ValidationIssues.AddIssue(ValidationIssueLevel.Error, timeValidationMessage);
                                    Trace((int)TraceLevel.Warning, "Admin Time '" + adminTimeCode + "' Invalid!");
                                    if (SupportCommonTimes)
                                        scheds.Add(tmpSched);
                                }
                            }
                            else
                            {
                                scheds.Add(tmpSched);
                            }
                        }
                    }
                }

                // The invalid list goes through CleanInvalidAdminTimes before the summary warning,
                // so only codes still in it are reported on the item.
                ProviderUtils.CleanInvalidAdminTimes(invalidTimes);

                if (invalidTimes.Count > 0)
                {
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Unrecognized Admin Times Specified: " + string.Join(",", invalidTimes.ToArray()));
                }
            }
        }

        private void CalculateScheduleDays(string repeatPatternCode, ScheduleData schedData, TQ1 tq1)
        {
            // Daily is the default and stays set whenever the method returns early.
            schedData.Daily = true;

            CWE[] priorities = tq1.GetPriority();
            // && binds tighter than ||, so this returns when the first priority exists and isn't
            // "R", or when there is no repeat pattern at all.
            if (priorities != null && priorities.Length > 0 && priorities[0].Identifier.Value != "R" || string.IsNullOrEmpty(repeatPatternCode))
            {
                return;
            }

            // Patterns that CalculateAdminFrequency can't handle fall through to the QJ and QM^DM^
            // forms below.
            if (!ProviderUtils.CalculateAdminFrequency(repeatPatternCode, schedData))
            {
                if (repeatPatternCode.StartsWith("QJ"))
                {
                    //  TQ1.9.6.1 and TQ1.9.7 use day of the week (as a character 1-7)
                    char[] schedday = repeatPatternCode.Substring(2).ToCharArray();
                    // Each digit is shifted by one so Monday (1) maps to 2 and Sunday (7) wraps to
                    // 1, e.g. "QJ135" selects days 2, 4 and 6.
                    foreach (char c in schedday)
                    {
                        int day = int.Parse(c.ToString()) + 1; //NOTE +1 offset here (so mon=2 matches dow func
                        day = (day > 7) ? 1 : day;            // Sunday
                        SelectDayInSchedule(schedData, day, true);
                    }
                }

                if (repeatPatternCode.StartsWith("QM^DM^"))
                {
                    //TQ1.9.6.1 and TQ1.9.7 use day of the month (as a character 1-0 where 0 = 31st, space for empty)
                    string monthdays = repeatPatternCode.Substring(6).Replace("^", "");
                    List<int> days = new List<int>();
                    for (int i = 0; i < monthdays.Length; i++)
                    {
                        if (monthdays[i] == '1')
                            days.Add(i + 1);
                    }
                    schedData.DaysOfMonth = days.ToArray();
                }
            }
        }

        private string[] GetAllTimeValues(string rawValues)
        {
            List<string> timeValue = new List<string>();

            // Reading the property loads the cache if needed, so the null check below sees the
            // result.
            _customTimeCodes = CustomTimeCodes;

            string[] values = rawValues.Split(',');
            foreach (string s in values)
            {
                // Blank entries between commas are skipped. A code found in the custom list
                // expands to all of its times, and other codes pass through as given, e.g.
                // "0800,BID" with a custom BID of 0900 and 2100 gives 0800, 0900, 2100.
                if (s.Trim() != "")
                {
                    TimeCode customCode = null;
                    if (_customTimeCodes != null)
                    {
                        customCode = CustomTimeCodes[s];
                    }

                    if (customCode != null)
                    {
                        timeValue.AddRange(customCode.TimesOfDay);
                    }
                    else
                    {
                        timeValue.Add(s);

                    }
                }
            }

            return timeValue.ToArray();
        }


        #endregion

        public override string Title { get { return "ZENVORIA Rx-Gensys HL7 Provider"; } }

        public override UserControl ConfigurationPanel
        {
            // Created on first access and reused afterwards.
            get { return _configPanel ?? (_configPanel = new ConfigurationPanel(this)); }
        }
    }
}
