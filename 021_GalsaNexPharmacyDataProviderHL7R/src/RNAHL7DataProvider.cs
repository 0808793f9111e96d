/*
 * Receives HL7 v2.5 pharmacy order messages over a socket and turns them into treatment records
 * with schedules, splits, instructions and dates. Settings for address, port and room-number
 * formatting are read from and written to Config under fixed keys with defaults. StartMonitor
 * opens the socket and can replay a message file into it, and each raw message goes to the base
 * HL7 handler. The base handler calls the overrides here for the acknowledgement text, room
 * numbers, patient data and order data. PopulateOrderData reads ORC, RXE and TQ1 segments and
 * calls AppendSchedule once per schedule-bearing TQ1. StopMonitor disposes both helpers so a later
 * StartMonitor builds new ones.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using NHapi.Base.Model;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.HL7.RNA
{
    public class RNAHL7DataProvider : GalsaNex.Pharmacy.DataInterface.Providers.BaseHL7EventProvider_25
    {
        /// <summary>
        /// Socket that listens for messages; it is non-null exactly while the monitor runs, which
        /// IsMonitorActive relies on.
        /// </summary>
        private DataInterface.Util.SocketClient _hl7Socket;
        /// <summary>
        /// Replays messages from InputMessageFile into this provider's own socket; null when no
        /// input file is configured.
        /// </summary>
        private DataInterface.Util.HL7TestMessageSender _msgSender;
        /// <summary>
        /// Created on first access to ConfigurationPanel and reused after that.
        /// </summary>
        private ConfigurationPanel _configPanel;

        public RNAHL7DataProvider() : base("RNA")
        {
        }

        public string IPAddress
        {
            // Falls back to "localhost" when the IPAddress key has not been set.
            get { return Config.GetValue("IPAddress", "localhost"); }
            set { Config.SetValue("IPAddress", value); }
        }

        public int ListenPortNumber
        {
            // Stored as text; int.Parse throws if the stored value is not an integer, and "6001"
            // is used when the key is absent.
            get { return int.Parse(Config.GetValue("ListenPortNumber", "6001")); }
            set { Config.SetValue("ListenPortNumber", value.ToString()); }
        }

        /// <summary>
        /// Indicate if the "Floor" code is used to generate a unique room number in this setup
        /// </summary>
        public bool IncludeFloorIndicator
        {
            // Any stored value other than exactly "Y" reads as false, so "y" or "Yes" turn the
            // floor off.
            get { return Config.GetValue("IncludeFloorIndicator", "Y") == "Y"; }
            set { Config.SetValue("IncludeFloorIndicator", value ? "Y" : "N"); }
        }

        /// <summary>
        /// Indicate if the "Bed" code is used to generate a unique room number in this setup
        /// </summary>
        public bool IncludeBedIndicator
        {
            // Same "Y"/"N" encoding as IncludeFloorIndicator, defaulting to "Y".
            get { return Config.GetValue("IncludeBedIndicator", "Y") == "Y"; }
            set { Config.SetValue("IncludeBedIndicator", value ? "Y" : "N"); }
        }

        public override void Reset()
        {
            base.Reset();
        }

        public override bool IsMonitorActive
        {
            // True from StartMonitor until StopMonitor disposes the socket and clears the field.
            get { return _hl7Socket != null; }
        }

        public override void StartMonitor()
        {
            // A second call leaves the socket already running untouched, so start calls do not
            // stack listeners.
            if (_hl7Socket == null)
            {
                _hl7Socket = new DataInterface.Util.SocketClient(IPAddress, ListenPortNumber);
                // The handler must be attached before listening starts so the first message is not
                // missed.
                _hl7Socket.HandleMessage += _hl7Socket_HandleMessage;
                _hl7Socket.LeaveConnectionOpen = true;
                _hl7Socket.StartListening();
            }

            // Look for test files
            if (_msgSender != null)
            {
                // Any earlier sender is disposed first, so repeated starts never leave two replays
                // running.
                _msgSender.Dispose();
                _msgSender = null;
            }
            if (!String.IsNullOrEmpty(InputMessageFile))
            {
                _msgSender = new DataInterface.Util.HL7TestMessageSender(InputMessageFile);
                // The sender targets the same address and port the socket listens on, so test
                // messages go through the normal handling path.
                _msgSender.Start(IPAddress, ListenPortNumber, 50);
            }

            base.StartMonitor();
        }

        /// <summary>
        /// Passes each raw message to the base handler and returns its string result to the socket
        /// client.
        /// </summary>
        private string _hl7Socket_HandleMessage(string incomingMessage)
        {
            return HandleRawHL7Message(incomingMessage);
        }

        protected override String GetReplyMsg(string incomingMsg, bool success, DataInterface.Providers.BaseHL7EventProvider.ErrorInfo error)
        {
            string msgControlID = "";
            string appReceiving = "";
            string enteredAt = "";
            string appSending = "";

            // Only parses the header when "MSH|" appears in the first ten characters, which allows
            // a leading MLLP start byte; otherwise the reply is built with empty header values.
            if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
            {
                // Split the message fields
                string[] mshFields = incomingMsg.Split('|');
                // Fields split on '|' count MSH as index 0 and the encoding characters as index 1,
                // so index 9 is the control ID and indexes 2, 3 and 5 are sending application,
                // sending facility and receiving facility.
                msgControlID = mshFields[9];
                appReceiving = mshFields[2];
                enteredAt = mshFields[3];
                appSending = mshFields[5];
            }

            // Wraps the ACK in MLLP framing (0x0B ... 0x1C CR). The incoming sender application
            // and facility become the reply's receiving fields, and the incoming receiving
            // facility becomes the reply's sending facility. MSA-1 is "CA" on success and "CE"
            // otherwise, and MSA-2 echoes the control ID.
            return String.Format("\x0BMSH|^~\\&|GalsaNex|{5}|{6}|{7}|{0}||{4}|{1}|P|2.5|" + "\rMSA|{2}|{1}|{3}||||" + "\r\x1c\r", 
                DateTime.Now.ToString("yyyyMMddHHmmss"), msgControlID, success ? "CA" : "CE", error, "ACK^O01", appSending, appReceiving, enteredAt);
        }

        protected override bool PopulatePatientData(DataInterface.PatientData patient, NHapi.Model.V25.Segment.PID PIDseg, NHapi.Model.V25.Segment.PV1 PVseg, IMessage msg, DataInterface.Providers.BaseHL7EventProvider.MessageInfo msgInfo)
        {
            // The base result is ignored; this override always reports success.
            base.PopulatePatientData(patient, PIDseg, PVseg, msg, msgInfo);
            return true;
        }

        protected override String GetRoomNumber(String floor, String room, String bed)
        {
            // Example: floor "3", room "12", bed "A" with both flags on gives "312-A". With the
            // floor flag off it gives "12-A", and an empty bed gives "312".
            string roomNo = (IncludeFloorIndicator ? floor : "") + room;
            if(IncludeBedIndicator && !String.IsNullOrEmpty(bed))
                roomNo += "-" + bed;

            return roomNo;
        }

        protected override bool PopulateOrderData(DataInterface.TreatmentData newItem, NHapi.Model.V25.Segment.ORC ORCseg, NHapi.Model.V25.Segment.RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
        {
            bool ret = true;
            // Lets an existing item with this ID change type when re-imported.
            newItem.AllowTypeChange = true;

            // ORCmsg.ORC.OrderStatus == "HD" - New / Held status
            if (ORCseg.OrderStatus.Value?.Equals("HD", StringComparison.OrdinalIgnoreCase) ?? false)
            {
                // Held orders are flagged and rejected before any fields are filled in.
                newItem.SetFlag(DataInterface.Engines.Base.ProcessingFlags.OrderIgnoreHold);
                return false;
            }

            // Cancel message, skip the order
            if (ORCseg.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
            {
                // Cancel orders are rejected in the same way, with the same flag.
                newItem.SetFlag(DataInterface.Engines.Base.ProcessingFlags.OrderIgnoreHold);
                return false;
            }

            // Times starting with "00" are treated as unset, so StartDate keeps its existing
            // value.
            if (ORCseg.OrderEffectiveDateTime.Time.Value != null && !ORCseg.OrderEffectiveDateTime.Time.Value.StartsWith("00"))
            {
                newItem.StartDate = ORCseg.OrderEffectiveDateTime.Time.GetAsDate();
            }
            // The filler number is the record's unique ID, and the placer number is used both as
            // the RX code and the barcode.
            newItem.UniqueId = ORCseg.FillerOrderNumber.EntityIdentifier.Value;
            newItem.RXCode = ORCseg.PlacerOrderNumber.EntityIdentifier.Value;
            newItem.BarCode = newItem.RXCode;

            var drug = RXEseg.GiveCode;
            newItem.Title = drug.Text.Value;
            if(!String.IsNullOrEmpty(drug.Identifier.Value))
                newItem.NDCNumber = drug.Identifier.Value;

            if (RXEseg.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                // Only the first alternative substance is used as the generic name.
                var altOptional = RXEseg.GetPharmaceuticalSubstanceAlternative(0);
                newItem.GenericEquivalent = altOptional.Text.Value;
            }

            newItem.AllowScheduleCreation = true;
            // This RXE instruction text is replaced or prefixed later, depending on how many
            // instruction entries the TQ1 segments produce.
            newItem.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Identifier.Value;

            newItem.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
            newItem.UnitSize = RXEseg.GiveStrength.Value;
            // Units are appended with no separator, e.g. strength "500" and units "mg" give
            // "500mg".
            if (RXEseg.GiveStrengthUnits.Identifier.Value != null)
                newItem.UnitSize += RXEseg.GiveStrengthUnits.Identifier.Value;

            DecodeControlledSubstanceCode(RXEseg.ControlledSubstanceSchedule.Identifier.Value, newItem);

            // Source of medication
            newItem.Prescriber = GetPrescriberName(ORCseg);

            string pharmacyOrderType = RXEseg.PharmacyOrderType.Value;
            newItem.IsTreatment = pharmacyOrderType == "T";
            newItem.IsVitalSign = pharmacyOrderType == "V";
            if (pharmacyOrderType == "N")
            {
                // Matches an uppercase letter directly after a digit; only the first match is
                // used, e.g. UniqueId "12345B7" gives category "B".
                const string CAT_CODE_REGEX = @"(?<=[0-9])[A-Z]";
                if (Regex.IsMatch(newItem.UniqueId, CAT_CODE_REGEX))
                {
                    var catCode = Regex.Match(newItem.UniqueId, CAT_CODE_REGEX).Value;
                    if (CategoryList[catCode] != null)
                    {
                        DataInterface.ProviderUtils.ApplyCategoryConfig(newItem, CategoryList[catCode], DataInterface.Data.CategoryConfigData.ImportType.Informational);
                    }
                    else
                    {
                        Trace(DataInterface.ActivityLog.LogLevel.Basic, "Skipping Order with Category Code '" + catCode + "'");
                        // Fields keep being filled in, but the order is reported as not accepted
                        // when its category is unknown.
                        ret = false;
                    }
                }
                else
                {
                    Trace(DataInterface.ActivityLog.LogLevel.Basic, "Ancillary order has no category defined.");
                    // An "N" order whose ID has no digit-letter pair is likewise not accepted.
                    ret = false;
                }
            }

            // Look for Notes/Comments
            string[] notes = GetDiagnosisFromMessage(msg);
            // Notes are joined with ", " and only replace Diagnosis when at least one exists.
            if (notes.Length > 0)
                newItem.Diagnosis = String.Join(", ", notes);

            // Look for Diagnosis information
            newItem.DiagnosisCode = GetDiagnosisCode(msg, null);

            var instructions = new List<string>();
            // Use multiple TQ segments to construct multiple admin splits
            // Count how many non-info TQ segments we have
            int TQnonInfoSegs = 1;
            for (int j = 1; j < TQsegs.Length; j++)
            {
                if (!IsInfoTQ1((NHapi.Model.V25.Segment.TQ1)TQsegs[j]))
                    TQnonInfoSegs++;
            }
            // With one schedule TQ1, that segment feeds the item directly and any later info TQ1s
            // only add text.
            if (TQnonInfoSegs == 1)
            {
                // No split / special cases
                var TQseg = (NHapi.Model.V25.Segment.TQ1)TQsegs[0];
                instructions.Add(TQseg.TextInstruction.Value);

                bool isPRN;
                AppendSchedule(newItem, null, TQseg, out isPRN);
                newItem.IsPRN = isPRN;

                if (TQseg.EndDateTime.Time.Value != null)
                {
                    newItem.EndDate = TQseg.EndDateTime.Time.GetAsDate();
                }
                // The TQ1 start only moves StartDate later, never earlier.
                if (TQseg.StartDateTime.Time.Value != null && !TQseg.StartDateTime.Time.Value.StartsWith("00") && newItem.StartDate < TQseg.StartDateTime.Time.GetAsDate())
                {
                    newItem.StartDate = TQseg.StartDateTime.Time.GetAsDate();
                }

                for (int i = 1; i < TQsegs.Length; i++)
                {
                    string info = ((NHapi.Model.V25.Segment.TQ1)TQsegs[i]).TextInstruction.Value;
                    if (!String.IsNullOrEmpty(info) && IsInfoTQ1((NHapi.Model.V25.Segment.TQ1)TQsegs[i]))
                    {
                        newItem.Instructions += "\r\n" + info;
                        // The list is kept at exactly one entry, now the accumulated item
                        // instructions, so the final step copies the RXE text plus every info
                        // line.
                        instructions.RemoveAt(0);
                        instructions.Add(newItem.Instructions);
                    }
                }
            }
            else
            {
                // Splits...

                // Keep track of the largest value seen so far
                DateTime latestEndDate = DateTime.MinValue;

                // Walks all TQ1 segments, the first included, and turns each non-info segment into
                // its own split.
                foreach (var s in TQsegs)
                {
                    var TQseg = (NHapi.Model.V25.Segment.TQ1)s;
                    if (IsInfoTQ1(TQseg))
                    {
                        // This is an 'Info-only' message, just keep track of the text component
                        if (!String.IsNullOrEmpty(TQseg.TextInstruction.Value))
                        {
                            // An info segment that appears before any split has its text dropped.
                            if (newItem.Splits.Count > 0)
                            {
                                var lastSplit = newItem.Splits[newItem.Splits.Count - 1];
                                lastSplit.Instructions += "\r\n" + TQseg.TextInstruction.Value;
                            }
                        }
                    }
                    else
                    // Process as primary(non-info)TQ segment

                    {
                        SplitData newSplit = newItem.Splits.CreateNew();

                        // SeqNo is assigned before Add, so the first split gets 1 and the ID
                        // "SPLIT_1".
                        newSplit.SeqNo = (newItem.Splits.Count + 1);
                        newSplit.UniqueId = "SPLIT_" + newSplit.SeqNo.ToString();
                        newSplit.Instructions = TQseg.TextInstruction.Value;
                        // Calculate split start date
                        if (TQseg.StartDateTime.Time.Value != null && !TQseg.StartDateTime.Time.Value.StartsWith("00") && TQseg.StartDateTime.Time.GetAsDate() != newItem.StartDate)
                        {
                            newSplit.StartDate = TQseg.StartDateTime.Time.GetAsDate();
                        }

                        instructions.Add(TQseg.TextInstruction.Value);

                        bool isPRN;
                        AppendSchedule(newItem, newSplit, TQseg, out isPRN);
                        newSplit.IsPRN = isPRN;

                        if (TQseg.EndDateTime.Time.Value != null)
                        {
                            DateTime thisEndDate = TQseg.EndDateTime.Time.GetAsDate();
                            latestEndDate = (thisEndDate > latestEndDate) ? thisEndDate : latestEndDate;

                            newSplit.EndDate = thisEndDate;
                        }
                        else
                            // If one sub-schedule doesn't specify an end date then that takes precidence
                            latestEndDate = DateTime.MaxValue;

                        newItem.Splits.Add(newSplit);
                    }
                }
                if (latestEndDate < DateTime.MaxValue)
                    newItem.EndDate = latestEndDate;
            }

            // A start year before 1990, such as an unset DateTime in year 1, is taken as no real
            // start date, so the cycle starts today.
            if (newItem.StartDate.Year < 1990)
                newItem.CycleStartDate = DateTime.Today;

            // For discontinue orders, an end date later than tomorrow is pulled back to today.
            if (ORCseg.OrderControl.Value == "DC")
            {
                // SPEC FIX - Some systems use this immediate data time for stopping an order - which may cause schedulematrix to be truncated or extended for today incorrectly!!!!
                if (newItem.EndDate > DateTime.Today.AddDays(1))
                    newItem.EndDate = DateTime.Today;
            }

            // Make sure start before end, otherwise QM may assume this is an 'active' order still
            if (newItem.EndDate < newItem.StartDate)
                newItem.EndDate = newItem.StartDate.AddMinutes(5);

            // Set additional instructions
            if (instructions.Count == 1)
                newItem.Instructions = instructions[0];
            else
            {
                // Numbered entries are appended after any existing instruction text, e.g. RXE text
                // "Take with food" plus splits "BID" and "HS" gives "Take with food\r\n(1)
                // BID\r\n(2) HS".
                for (int i = 0; i < instructions.Count; i++)
                    newItem.Instructions += ((String.IsNullOrEmpty(newItem.Instructions)) ? "" : "\r\n") + String.Format("({0}) {1}", i + 1, instructions[i]);
            }
            return ret;
        }

        private bool IsInfoTQ1(NHapi.Model.V25.Segment.TQ1 seg)
        {
            // Info-only TQ1 segments are marked by the first priority code "I"; they carry text
            // but no schedule.
            return seg.PriorityRepetitionsUsed > 0 && seg.GetPriority(0).Identifier.Value == "I";
        }

        /// <summary>
        /// Builds a schedule template from one TQ1 and adds a clone of it per valid admin time,
        /// either to the split or, when newSplit is null, to the item. isPRN reports whether the
        /// priority or an admin-time flag marked the dose as PRN.
        /// </summary>
        private void AppendSchedule(TreatmentData newItem, SplitData newSplit, NHapi.Model.V25.Segment.TQ1 TQseg, out bool isPRN)
        {
            isPRN = false;
            ScheduleData schedule = newItem.Schedules.CreateNew();
            if (!String.IsNullOrEmpty(TQseg.Quantity.Quantity.Value))
                schedule.Dosage = decimal.Parse(TQseg.Quantity.Quantity.Value);

            NHapi.Model.V25.Datatype.RPT rpt = TQseg.GetRepeatPattern(0);

            if (TQseg.PriorityRepetitionsUsed > 0)
            {
                var prioritySeg = TQseg.GetPriority(0);
                if (prioritySeg.Identifier.Value == "PRN")
                    isPRN = true;
                else if (prioritySeg.Identifier.Value == "S")
                    newItem.IsSupply = true;
            }

            var repeatCode = rpt.RepeatPatternCode;
            // When ConditionText is "N", morning times listed after later ones are moved to the
            // afternoon below.
            bool calMealsAsPre = TQseg.ConditionText.Value == "N";
            if (!String.IsNullOrEmpty(repeatCode.Identifier.Value))
            {
                // Code is specified, Derive repeat pattern from the code and the duration
                foreach (var code in (repeatCode.Identifier.Value ?? "").Split(' '))
                {
                    DataInterface.ProviderUtils.CalculateAdminFrequency(code, schedule);
                }
            }
            else if (rpt.CalendarAlignment.Value == "DW")
            {
                // Administration interval is a 'Week'
                // phase-range-begin-value contains a string containing a mask of the days it's valid to administer on
                string phaseRange = rpt.PhaseRangeBeginValue.Value;
                if (!String.IsNullOrEmpty(phaseRange))
                {
                    for (int i = 0; i < phaseRange.Length; i++)
                    {
                        // Each character position is a day number from 1, e.g. mask "0101010"
                        // selects days 2, 4 and 6 and clears the others.
                        DataInterface.Providers.BaseHL7EventProvider.SelectDayInSchedule(schedule, i + 1, phaseRange[i] == '1');
                    }
                }
            }
            else if (rpt.CalendarAlignment.Value == "DM")
            {
                // Administration interval is a 'Month'
                string phaseRange = rpt.PhaseRangeBeginValue.Value;
                if (rpt.PhaseRangeEndValue.Value != null)
                    phaseRange += rpt.PhaseRangeEndValue.Value;

                if (!String.IsNullOrEmpty(phaseRange))
                {
                    List<int> daysOfMonth = new List<int>();
                    for (int i = 0; i < phaseRange.Length; i++)
                    {
                        // Example: mask "1000000000000001" gives DaysOfMonth [1, 16].
                        if (phaseRange[i] == '1')
                            daysOfMonth.Add(i + 1);
                    }

                    schedule.DaysOfMonth = daysOfMonth.ToArray();
                }
            }
            else
            {
                // Every day
                schedule.Daily = true;
            }

            // Administration times
            if (TQseg.ExplicitTimeRepetitionsUsed > 0)
            {
                List<string> invalidTimes = new List<string>();
                // Holds the hour of the previous accepted time and drives the afternoon shift for
                // morning times that go backwards.
                int previousHour = 0;
                foreach (var adminTime in TQseg.GetExplicitTime())
                {
                    // Each explicit-time repetition may hold several comma-separated times, and
                    // each is parsed separately.
                    foreach (var s in adminTime.Value.Split(','))
                    {
                        string invalidAdminTimeMessage = "";
                        DateTime? calculatedAdminTimeend = null;
                        var calculatedAdminTime = DataInterface.ProviderUtils.CalculateAdminTime(s, ref invalidAdminTimeMessage, ref calculatedAdminTimeend);
                        // Entries with neither a time nor an error message are skipped silently.
                        if (calculatedAdminTime != null || invalidAdminTimeMessage.Length > 0)
                        {
                            var admin = schedule.Clone();
                            if (calculatedAdminTime != null)
                            {
                                admin.TimeOfDay = calculatedAdminTime.Value;
                                admin.TimeOfDayEnd = calculatedAdminTimeend;

                                // Example: times 0800, 1200, 0500 give 05:00 after 12:00, so it
                                // becomes 17:00; a range ending after noon is not shifted.
                                if (calMealsAsPre && admin.TimeOfDay.Hour < previousHour && admin.TimeOfDay.Hour < 12 && (calculatedAdminTimeend == null || calculatedAdminTimeend.Value.Hour < 12))
                                {
                                    admin.TimeOfDay = admin.TimeOfDay.AddHours(12);
                                    if (admin.TimeOfDayEnd != null)
                                        admin.TimeOfDayEnd = admin.TimeOfDayEnd.Value.AddHours(12);
                                }
                                else if (calMealsAsPre && admin.TimeOfDayEnd != null && admin.TimeOfDayEnd < admin.TimeOfDay && admin.TimeOfDayEnd.Value.Hour < 12)
                                {
                                    // A range such as 11:00–01:00 has only its end moved, giving
                                    // 11:00–13:00.
                                    admin.TimeOfDayEnd = admin.TimeOfDayEnd.Value.AddHours(12);
                                }

                                previousHour = admin.TimeOfDay.Hour;
                            }

                            // Handle Dynamic flags (STAT, PRN, etc...) & Invalid times
                            if (invalidAdminTimeMessage.Length > 0)
                            {
                                // Words the utility recognises as flags are applied to the item,
                                // or to isPRN, in place of a time; other text is recorded as
                                // invalid.
                                if (!DataInterface.ProviderUtils.ApplyAdminTimeFlag(s, newItem, ref isPRN))
                                {
                                    invalidTimes.Add(s);
                                    admin.ValidationIssues.AddIssue(DataInterface.ValidationIssueLevel.Error, invalidAdminTimeMessage);
                                    Trace(DataInterface.ActivityLog.LogLevel.Error, "Admin Time '" + s + "' Invalid!");
                                }
                            }
                            else
                            {
                                // Add admin time to schedule
                                if (newSplit != null)
                                    newSplit.Schedules.Add(admin);
                                else
                                    newItem.Schedules.Add(admin);
                            }
                        }
                    }
                }
                DataInterface.ProviderUtils.CleanInvalidAdminTimes(invalidTimes);
                if (invalidTimes.Count > 0)
                {
                    DataInterface.DataItemBase parent = (newSplit == null) ? (DataInterface.DataItemBase)newItem : (DataInterface.DataItemBase)newSplit;
                    // A single warning listing all unrecognised times goes on the split when there
                    // is one, otherwise on the item.
                    parent.ValidationIssues.AddIssue(DataInterface.ValidationIssueLevel.Warning, "Unrecognized Admin Times Specified: " + String.Join(",", invalidTimes.ToArray()));
                }
            }
        }

        public override void StopMonitor()
        {
            if (_hl7Socket != null)
            {
                _hl7Socket.Dispose();
                // Clearing the field makes IsMonitorActive false and lets StartMonitor create a
                // new socket.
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
            get { return "RNA HL7 Provider"; }
        }

        public override System.Windows.Forms.UserControl ConfigurationPanel
        {
            get
            {
                // Built on first request with this provider passed in, then the same instance is
                // returned every time.
                if (_configPanel == null)
                {
                    _configPanel = new ConfigurationPanel(this);
                }
                return _configPanel;
            }
        }
    }
}
