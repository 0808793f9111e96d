/*
 * Receives HL7 v2.5 messages, either over a socket or as a raw string, passes them through the
 * base event provider, and fills patient and treatment records from their segments. StartMonitor
 * opens a socket that stays connected, and its message callback hands each raw message to the base
 * handler; it can also start a test sender that replays a message file to the same address and
 * port. The base class calls back into the overrides here: GetMsgInfo picks out IDs,
 * PopulatePatientData sets room and discharge details, PopulateOrderData maps ORC, RXE and TQ1
 * data into a treatment with schedules or splits, and GetReplyMsg builds the acknowledgement.
 * Settings are read from and written to Config on every access, except the custom schedule list,
 * which is cached until Reset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using NHapi.Base.Model;
using NHapi.Model.V25.Message;
using NHapi.Model.V25.Segment;
using NHapi.Model.V25.Datatype;
using NHapi.Base.Parser;
using System.Net.Sockets;
using System.Net;

using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataProvider.HL7.PharmaServ
{
    //extend Base25...if this will drastically change in future versions then a new Base can be created
    public class PharmaServHL7DataProvider : BaseHL7EventProvider_25
    {
        /// <summary>
        /// Non-null only between StartMonitor and StopMonitor, and IsMonitorActive reports exactly
        /// that.
        /// </summary>
        private GalsaNex.Pharmacy.DataInterface.Util.SocketClient _hl7Socket;
        /// <summary>
        /// Optional replayer of InputMessageFile. It is disposed and rebuilt on each StartMonitor,
        /// so a changed file path takes effect on restart.
        /// </summary>
        private GalsaNex.Pharmacy.DataInterface.Util.HL7TestMessageSender _msgSender;
        private ConfigurationPanel _configPanel;
        /// <summary>
        /// Lazily built cache behind CustomSchedules. Reset clears it so the next read rebuilds it
        /// from Config.
        /// </summary>
        private HOAScheduleList _sigSchedules;

        public PharmaServHL7DataProvider()
            : base("PHARMASERV")
        {
        }

        // Specific Provider Settings/////////////////////////////
        #region Specific Provider Settings/////////////////////////////

        public String IPAddress
        {
            get { return Config.GetValue("IPAddress", "localhost"); }
            set { Config.SetValue("IPAddress", value); }
        }
        public Int32 ListenPortNumber
        {
            // The stored text is parsed on every read, so a non-numeric value under
            // "ListenProtNumber" makes Int32.Parse throw. The getter and setter use the same key,
            // so the values round-trip.
            get { return Int32.Parse(Config.GetValue("ListenProtNumber", "6001")); }
            set { Config.SetValue("ListenProtNumber", value.ToString()); }
        }
        public Boolean IncludeFloorIndicator
        {
            // Only the exact string "Y" counts as true. Any other stored value, such as "y" or
            // "yes", reads as false.
            get { return Config.GetValue("IncludeFloorIndicator", "Y") == "Y"; }
            set { Config.SetValue("IncludeFloorIndicator", value ? "Y" : "N"); }
        }
        public Boolean IncludeBedIndicator
        {
            get { return Config.GetValue("IncludeBedIndicator", "Y") == "Y"; }
            set { Config.SetValue("IncludeBedIndicator", value ? "Y" : "N"); }
        }
        internal HOAScheduleList CustomSchedules
        {
            // Built from the "SchedList" config node with "Sched" entries. AppendSchedule indexes
            // it by repeat-pattern code and treats a null result as no match.
            get { return _sigSchedules ?? (_sigSchedules = new HOAScheduleList(Config.GetNode("SchedList", true), "Sched")); }
        }
        public Boolean IgnoreFutureStart
        {
            get { return Config.GetValue("IgnoreFutureStart", "N") == "Y"; }
            set { Config.SetValue("IgnoreFutureStart", value ? "Y" : "N"); }
        }
        public Boolean DcOnlyMatchingUniqueId
        {
            get { return Config.GetValue("DcOnlyMatchingUniqueId", "Y") == "Y"; }
            set { Config.SetValue("DcOnlyMatchingUniqueId", value ? "Y" : "N"); }
        }
        public Boolean AllowOverrideExistingOrders
        {
            get { return Config.GetValue("AllowOverrideExistingOrders", "N") == "Y"; }
            set { Config.SetValue("AllowOverrideExistingOrders", value ? "Y" : "N"); }
        }
        public override void Reset()
        {
            base.Reset();
            // Dropping the cached list after base.Reset means later lookups reflect the
            // configuration as it stands after the reset.
            _sigSchedules = null;
        }
        #endregion

        // Base HL7 Data Provider Operations /////////////////////
        #region Base HL7 Data Provider Operations /////////////////////
        public override bool IsMonitorActive { get { return _hl7Socket != null; } }
        public override void StartMonitor()
        {
            // A second StartMonitor keeps the existing socket rather than opening another one.
            if (_hl7Socket == null)
            {
                _hl7Socket = new GalsaNex.Pharmacy.DataInterface.Util.SocketClient(IPAddress, ListenPortNumber);
                _hl7Socket.HandleMessage += new GalsaNex.Pharmacy.DataInterface.Util.SocketClient.HandleMessageEventHandler(_hl7Socket_HandleMessage);
                _hl7Socket.LeaveConnectionOpen = true;
                // LeaveConnectionOpen is set before listening starts, so the first connection
                // already uses it.
                _hl7Socket.StartListening();
            }
            // Any previous test sender is always discarded, even when the socket was already
            // running.
            if (_msgSender != null)
            {
                _msgSender.Dispose();
                _msgSender = null;
            }
            if (!String.IsNullOrEmpty(InputMessageFile))
            {
                _msgSender = new GalsaNex.Pharmacy.DataInterface.Util.HL7TestMessageSender(InputMessageFile);
                // The replay targets the same IPAddress and ListenPortNumber the socket uses, so
                // replayed messages arrive through the normal callback.
                _msgSender.Start(IPAddress, ListenPortNumber, 50);
            }
            base.StartMonitor();
        }
        public override void StopMonitor()
        {
            if (_hl7Socket != null)
            {
                // Disposing and nulling the socket is what makes IsMonitorActive turn false.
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

        private string _hl7Socket_HandleMessage(String incomingMessage)
        {
            // Returns whatever reply HandleRawHL7Message builds for the message, which in turn
            // uses GetReplyMsg.
            return base.HandleRawHL7Message(incomingMessage);
        }
        /// <summary>
        /// Entry point for processing text passed in directly instead of read from the socket. With
        /// SupportBatches the whole text goes to the base handler in one call; otherwise it is cut
        /// into single messages and each one is answered separately.
        /// </summary>
        public String HandleReceivedMessage(string incomingMessage)
        {
            if (SupportBatches)
                return _hl7Socket_HandleMessage(incomingMessage);

            List<string> ackResponses = new List<string>();
            List<string> individualMsgs = new List<string>();

            // A non-null PatientListQueue is taken to mean a batch is already in progress, so the
            // base start and stop calls are skipped. Otherwise they bracket the loop below.
            bool doingBatch = PatientListQueue != null;
            if (!doingBatch)
                base.StartMonitor();

            // 0x1C is the MLLP end-of-block byte, so each piece is one framed message.
            // RemoveEmptyEntries means empty input yields no pieces and an empty string is
            // returned.
            individualMsgs.AddRange(incomingMessage.Split(new char[] { (char)0x1C }, StringSplitOptions.RemoveEmptyEntries));

            foreach (string msg in individualMsgs)
            {
                string currmsg = msg;
                // Strips the CRLF pairs left between frames. Example: "\r\n\r\nMSH|..." becomes
                // "MSH|...". A lone "\n" or "\r" is left in place.
                while (currmsg.StartsWith("\r\n")) { currmsg = currmsg.Substring(2); }
                ackResponses.Add(base.HandleRawHL7Message(currmsg));
            }

            if (!doingBatch)
                base.StopMonitor();

            // The replies are joined in the same order as their messages, one per message,
            // separated by CRLF.
            return String.Join("\r\n", ackResponses);
        }

        protected override string GetReplyMsg(string incomingMsg, bool success, ErrorInfo error)
        {
            // Echo out the original message ID
            const String ack_pattern = "\v" +
                "MSH|^~\\&|GalsaNex|{5}|{6}|{7}|{0}||{4}|{1}|P|2.5|\r" +
                "MSA|{2}|{1}|{3}||||\r" +
                "\x1C\r"
            ;
            // The reply is framed with MLLP start byte \v and trailer \x1C\r. It swaps sender and
            // receiver: the reply's MSH-4 is the incoming field at index 5, MSH-5 is index 2, and
            // MSH-6 is index 3. The control ID at index 9 is echoed in MSH-10 and MSA-2.
            String required_ack = success ? "AA" : "AE"; // AA - Accept, AE - Error

            String sending_system = "";
            String sending_facility = "";
            String forwarding_system = "";
            String forwarding_facility = "";
            // The header is looked for in the first 10 characters, so a leading \v frame byte is
            // tolerated. If it is missing, all four fields stay empty but a reply is still
            // produced. A null error formats as empty text.
            if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
            {
                // Splitting on '|' makes index 0 "MSH" and index 1 the encoding characters. Index
                // n therefore holds field MSH-(n+1), for example index 9 is MSH-10.
                String[] substr = incomingMsg.Split(new char[] { '|' });
                sending_system = substr[9];
                forwarding_facility = substr[2];
                forwarding_system = substr[3];
                sending_facility = substr[5];
            }
            return String.Format(ack_pattern, DateTime.Now.ToString("yyyyMMddHHmmss"), sending_system, required_ack, error, "ACK^O01", sending_facility, forwarding_facility, forwarding_system);
        }


        ////////////////Message Info Handling
        protected override bool PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg, IMessage msg, MessageInfo msgInfo)
        {
            // The base populates the common fields first. This override then replaces the room
            // and, for discharge events, sets the departure data.
            base.PopulatePatientData(patient, PIDseg, PVseg, msg, msgInfo);

            //
            // PVseg.AssignedPatientLocation = "2EAST;Room_A;0?BDFILL01"
            //
            String ptString = PVseg.AssignedPatientLocation.PointOfCare.Value;
            if (!String.IsNullOrEmpty(ptString))
            {
                // The point of care is read as floor;room;bed. Example: "3W;12;B" gives floor
                // "3W", room "12" and bed "B". With four or more parts all three stay null, and
                // GetRoomNumber then returns an empty room.
                String[] substr = ptString.Split(new char[] { ';', });
                String floor = null, room = null, bed = null;
                switch (substr.Length)
                {
                    case 1: room = substr[0]; break;
                    case 2: floor = substr[0]; room = substr[1]; break;
                    case 3: floor = substr[0]; room = substr[1]; bed = substr[2]; break;
                }
                patient.Room = GetRoomNumber(floor, room, bed);
            }
            //
            //Get Discharge Date
            //
            if (msgInfo.MsgType == "ADT^A03" || msgInfo.MsgType == "ADT^A23")
            {
                // A03 and A23 both deactivate the patient. The departure time is now unless PV1
                // carries a discharge date and time, which then replaces it.
                patient.IsActive = false;
                patient.DepartureDate = DateTime.Now;
                if (PVseg.DischargeDateTimeRepetitionsUsed > 0)
                {
                    patient.DepartureDate = PVseg.GetDischargeDateTime(0).Time.GetAsDate();
                }
            }
            return true;
        }
        protected override String GetRoomNumber(String floor, String room, String bed)
        {
            // Example with floor "3W", room "12" and bed "B": both flags give "3W12-B", and with
            // the floor flag off the result is "12-B". A null room or floor concatenates as empty
            // text.
            String ptInfo = (IncludeFloorIndicator ? floor : "") + room;
            if (IncludeBedIndicator && !String.IsNullOrEmpty(bed))
                ptInfo += "-" + bed;
            return ptInfo;
        }
        protected override MessageInfo GetMsgInfo(IMessage msg)
        {
            MessageInfo msgInfo = new MessageInfo();
            // The two try blocks are independent, so a bad MSH or PID still lets order IDs be
            // read, and the other way round. Failures are only traced.
            try
            {
                MSH MSHseg = (MSH)msg.GetStructure("MSH");
                msgInfo.FacilityId = MSHseg.ReceivingFacility.NamespaceID.Value;

                PID PIDseg = FindFirstSegment<PID>(msg, "PID");
                if (PIDseg != null)
                {
                    // The alternate patient ID (PID-4) is preferred. The first PID-3 identifier is
                    // used only when PID-4 is empty.
                    msgInfo.PatientId = PIDseg.GetAlternatePatientIDPID(0).IDNumber.Value;
                    if (String.IsNullOrEmpty(msgInfo.PatientId))
                    {
                        if (PIDseg.PatientIdentifierListRepetitionsUsed > 0)
                            msgInfo.PatientId = PIDseg.GetPatientIdentifierList(0).IDNumber.Value;
                    }
                    msgInfo.PatientName = PIDseg.GetPatientName(0).GivenName.Value + " " + PIDseg.GetPatientName(0).FamilyName.Surname.Value;
                }
            }
            catch (Exception ex) { Trace(0, "Unable to read MSH/PID message info: " + ex.Message); }
            try
            {
                RXE RXEseg = FindFirstSegment<RXE>(msg, "RXE");
                ORC ORCseg = FindFirstSegment<ORC>(msg, "ORC");
                if (ORCseg != null)
                {
                    // The placer order number from ORC comes first, with the RXE prescription
                    // number as the fallback.
                    msgInfo.OrderId = ORCseg.PlacerOrderNumber.EntityIdentifier.Value;
                }
                if (RXEseg != null)
                {
                    if (String.IsNullOrEmpty(msgInfo.OrderId))
                        msgInfo.OrderId = RXEseg.PrescriptionNumber.Value;

                    // Order types other than "M" prefix the ID. Example: type "T" and ID "12345"
                    // give "T12345". This matches the RXCode prefix that PopulateOrderData
                    // applies.
                    if (!String.IsNullOrEmpty(RXEseg.PharmacyOrderType.Value) && RXEseg.PharmacyOrderType.Value != "M")
                        msgInfo.OrderId = RXEseg.PharmacyOrderType.Value + msgInfo.OrderId;

                    msgInfo.OrderName = RXEseg.GiveCode.Text.Value;
                }
            }
            catch (Exception ex) { Trace(0, "Unable to read ORC/RXE message info: " + ex.Message); }
            return msgInfo;
        }
        protected override bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, String eventType, IMessage msg)
        {
            bool success = true;

            // Returns false for orders that are held (status HD) or cancelled (control CA), after
            // flagging them OrderIgnoreHold. Otherwise the treatment is filled from ORC, RXE and
            // TQ1, and false is returned only when there is neither a unique ID nor an RX code.
            newItem.AllowTypeChange = true;

            //1.   discontinued - change HD
            //2.   completed – change CA
            if ("HD".Equals(ORCseg.OrderStatus.Value, StringComparison.OrdinalIgnoreCase))
            {
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }
            //N   New/Non-correction (may imply status of ‘Active’, may imply inactive with ‘C’ suffix)
            //2.	complete then dc' – change CA
            if ("CA".Equals(ORCseg.OrderControl.Value, StringComparison.OrdinalIgnoreCase))
            {
                newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
                return false;
            }
            // The ORC effective date sets both the start date and the cycle start date when it is
            // valid. The TQ1 data below may then refine either of them.
            if (IsValidDateValue(ORCseg.OrderEffectiveDateTime.Time.Value))
            {
                newItem.StartDate = ORCseg.OrderEffectiveDateTime.Time.GetAsDate();
                newItem.CycleStartDate = newItem.StartDate;
            }

            newItem.Prescriber = GetPrescriberName(ORCseg);

            newItem.UniqueId = ORCseg.FillerOrderNumber.EntityIdentifier.Value;

            newItem.RXCode = RXEseg.PrescriptionNumber.Value;
            // BarCode takes the unprefixed prescription number, because the order-type prefix is
            // added to RXCode only later.
            newItem.BarCode = newItem.RXCode;

            CE drug = RXEseg.GiveCode;
            //<RXE.2> ^ <RXE.3.1> (<RXE.3.2>) ^ <RXE.3.3>
            //NOTES: This will be Generic for non-Mediaspan, but only aphanumerics should be used...should not be longer than 30 characters if possible
            //       as these will be printed.
            newItem.Title = drug.Text.Value;
            //Identifier may not contain all text as defined in Text.  Typically it is only the first 8 chars or so.
            if (!String.IsNullOrEmpty(drug.Identifier.Value))
                newItem.NDCNumber = drug.Identifier.Value;

            // The first RXE alternative substance wins. Without one, the RXO requested give code
            // is used only when its text differs from the title.
            if (RXEseg.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
            {
                CWE alt = RXEseg.GetPharmaceuticalSubstanceAlternative(0);
                //<RXE.6> ~ <RXE.6.1> ( <RXE.6.2> ) ~ <RXE.6.3>
                newItem.GenericEquivalent = alt.Text.Value;
            }
            else
            {
                RXO RXOseg = FindFirstSegment<RXO>(msg, "RXO");
                if (String.IsNullOrEmpty(newItem.GenericEquivalent) && RXOseg != null && newItem.Title != RXOseg.RequestedGiveCode.Text.Value)
                    newItem.GenericEquivalent = RXOseg.RequestedGiveCode.Text.Value;
            }

            newItem.AllowScheduleCreation = true;
            newItem.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Identifier.Value;
            newItem.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
            newItem.UnitSize = RXEseg.GiveStrength.Value;
            // Strength and units are joined without a separator, for example "500" and "mg" give
            // "500mg". When both are empty, the strength is derived from the title instead.
            if (RXEseg.GiveStrengthUnits.Identifier.Value != null)
                newItem.UnitSize += RXEseg.GiveStrengthUnits.Identifier.Value;

            if (String.IsNullOrEmpty(newItem.UnitSize))
                newItem.UnitSize = ProviderUtils.CalculateDrugStrength(newItem.Title, "");

            DecodeControlledSubstanceCode(RXEseg.ControlledSubstanceSchedule.Identifier.Value, newItem);

            //
            // Set appropriate flag depending on type of entry
            // Per PharmaServ: drugs, IV's and internal orders P
            //
            string orderType = RXEseg.PharmacyOrderType.Value;
            newItem.IsTreatment = orderType == "T"; // order not physcially processed
            newItem.IsVitalSign = orderType == "V"; // order not physcially processed
            // A null or empty order type also passes this test. The prefix then adds nothing, but
            // the cycle start still becomes today.
            if (orderType != "M")
            {
                newItem.RXCode = orderType + newItem.RXCode;
                newItem.CycleStartDate = DateTime.Today;
            }

            string[] dxInfo = GetDiagnosisFromMessage(msg);
            if (dxInfo.Length > 0)
            {
                newItem.Diagnosis = string.Join(", ", dxInfo);
            }

            newItem.DiagnosisCode = GetDiagnosisCode(msg);

            //Ignore the OBR3 Observation Request segment...deprecated per PharmaServ

            //
            //retrieve each repetition's trailing instructions and combine together.
            //This was possibly changed so that the trailing instructions are no longer repeated
            //for each schedule, but only kept once at the end
            //
            List<string> instructions = new List<string>();

            // Runs before the TQ1 loop so the split start dates below can be compared against the
            // start date it settles.
            ApplyStartDateFromTQ1(newItem, TQsegs, false);

            // With exactly one TQ1 the schedules go straight onto the treatment. With zero or
            // several, the else branch builds one split per TQ1.
            if (TQsegs.Length == 1)
            {
                //TQ1
                TQ1 timings = (TQ1)TQsegs[0];
                instructions.Add(timings.TextInstruction.Value);
                bool PRN = false;
                AppendSchedule(newItem, null, timings, out PRN);
                newItem.IsPRN = PRN;
                if (timings.EndDateTime.Time.Value != null)
                {
                    newItem.EndDate = timings.EndDateTime.Time.GetAsDate();
                }
                // The TQ1 start replaces the item's start only when no usable start date was set
                // earlier (year before 1990) and the value does not begin with "00".
                if (timings.StartDateTime.Time.Value != null && !timings.StartDateTime.Time.Value.StartsWith("00") && newItem.StartDate < new DateTime(1990, 1, 1))
                {
                    newItem.StartDate = timings.StartDateTime.Time.GetAsDate();
                }
            }
            else
            {
                DateTime endDate = DateTime.MinValue;
                foreach (TQ1 timings in TQsegs)
                {
                    SplitData newSplit = newItem.Splits.CreateNew();
                    // The number is taken before the Add below, so the splits are numbered 1, 2, 3
                    // with IDs "SPLIT_1" and so on.
                    newSplit.SeqNo = newItem.Splits.Count + 1;
                    newSplit.UniqueId = string.Format("SPLIT_{0}", newSplit.SeqNo);

                    newSplit.Instructions = timings.TextInstruction.Value;

                    // A split gets its own start date only when it differs from the treatment's
                    // start. Otherwise the split leaves StartDate unset and AppendSchedule falls
                    // back to the item's date.
                    if (timings.StartDateTime.Time.Value != null && !timings.StartDateTime.Time.Value.StartsWith("00") && timings.StartDateTime.Time.GetAsDate() != newItem.StartDate)
                    {
                        newSplit.StartDate = timings.StartDateTime.Time.GetAsDate();
                    }
                    instructions.Add(timings.TextInstruction.Value);

                    bool PRN = false;
                    AppendSchedule(newItem, newSplit, timings, out PRN);
                    newSplit.IsPRN = PRN;
                    //Set unlimited dates so the max of all the splits is set to the Treatment
                    if (timings.EndDateTime.Time.Value != null)
                    {
                        DateTime testEndDate = timings.EndDateTime.Time.GetAsDate();
                        // The treatment end is the latest split end. Example: splits ending on day
                        // 3 and day 10 give day 10. One split without an end date forces MaxValue,
                        // so the item's end date is left untouched.
                        endDate = testEndDate > endDate ? testEndDate : endDate;
                        newSplit.EndDate = testEndDate;
                    }
                    else
                    {
                        endDate = DateTime.MaxValue;
                    }
                    newItem.Splits.Add(newSplit);
                }
                // With zero TQ1 segments endDate stays MinValue and is assigned here. The
                // end-before-start check below then turns it into the start date plus 5 minutes.
                if (endDate < DateTime.MaxValue)
                {
                    newItem.EndDate = endDate;
                }
            }

            // A start date before 1990 is treated as unset, so the cycle starts today.
            if (newItem.StartDate.Year < 1990)
            {
                newItem.CycleStartDate = DateTime.Today;
            }

            if (IgnoreFutureStart)
            {
                if (newItem.StartDate.Date > DateTime.Now.Date)
                {
                    newItem.StartDate = DateTime.Now;
                }
            }

            if (newItem.EndDate < newItem.StartDate)
            {
                // Keeps the end date at or after the start date. Example: a start of 08:00 with an
                // earlier end gives an end of 08:05.
                newItem.EndDate = newItem.StartDate.AddMinutes(5);
            }

            // Orders ending by tomorrow skip the hash-code match against existing items.
            if (newItem.EndDate <= DateTime.Today.AddDays(1))
            {
                //Partial pickups have id's that don't match, but it will be OK as they expire.
                newItem.IgnoreHashCodeForExisting = true;
            }
            // A single TQ1 text replaces the RXE instruction even when it is null. Several are
            // numbered per line, for example "(1) with food\r\n(2) at bedtime".
            if (instructions.Count == 1)
                newItem.Instructions = instructions[0];
            else if (instructions.Count > 1)
            {
                newItem.Instructions = "";
                if (String.IsNullOrEmpty(newItem.Instructions))
                {
                    for (int i = 0; i < instructions.Count; i++)
                        newItem.Instructions += (String.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") + String.Format("({0}) {1}", i + 1, instructions[i]);
                }
            }
            if (String.IsNullOrEmpty(newItem.UniqueId) && String.IsNullOrEmpty(newItem.RXCode))
            {
                success = false;
            }
            return success;
        }
        private void AppendSchedule(TreatmentData newItem, SplitData newSplit, TQ1 TQseg, out bool isPRN)
        {
            // This template is never added itself. Only its clones, one per accepted admin time,
            // go into the split's or the item's schedule list.
            ScheduleData schedule = newItem.Schedules.CreateNew();

            if (!String.IsNullOrEmpty(TQseg.Quantity.Quantity.Value))
                schedule.Dosage = decimal.Parse(TQseg.Quantity.Quantity.Value);

            //
            // 1 or more: <TQ1.4> ^ <TQ1.5> ^ <TQ1.7> ^ <TQ1.9> ^ <TQ1.10>
            // Use .4 Repeat Pattern...code in TQ1.4.1
            // example:  HS^Every Hour Of Sleep^USFREQ^^At Bedtime
            // 
            String hoaCode = TQseg.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value ?? "";

            //Now try to find the custom SIG schedule
            HOASchedule sig = CustomSchedules[hoaCode];
            // The other repeat patterns are searched from index 1 onward only when the first code
            // has no custom schedule, and the first match found wins.
            if (sig == null)
            {
                for (int hoa = 1; hoa < TQseg.RepeatPatternRepetitionsUsed; hoa++)
                {
                    hoaCode = TQseg.GetRepeatPattern(hoa).RepeatPatternCode.Identifier.Value ?? "";
                    sig = CustomSchedules[hoaCode];
                    if (sig != null)
                        break;
                }
            }

            string[] times = null;

            // A custom schedule supplies the day pattern, the PRN flag and the times of day, so
            // any explicit TQ1 times are then ignored.
            if (sig != null)
            {
                schedule.Daily = sig.Daily;
                schedule.DaysOfMonth = sig.DaysOfMonth;
                schedule.EveryNDays = sig.EveryNDays;
                isPRN = sig.PRN;
                schedule.Sunday = sig.Sunday;
                schedule.Monday = sig.Monday;
                schedule.Tuesday = sig.Tuesday;
                schedule.Wednesday = sig.Wednesday;
                schedule.Thursday = sig.Thursday;
                schedule.Friday = sig.Friday;
                schedule.Saturday = sig.Saturday;
                times = sig.TimesOfDay.Select(x => x.ToShortTimeString()).ToArray();
            }
            else
            {
                // Without a custom schedule, the space-separated parts of the last code tried,
                // such as "Q8H PRN", drive the day pattern and the PRN flag.
                String[] hoaCodes = hoaCode.Split(' ');
                DateTime dtStart = (newSplit == null || !newSplit.StartDate.HasValue) ? newItem.StartDate : newSplit.StartDate.Value;

                CalculateScheduleDays(hoaCodes, schedule, dtStart, out isPRN);
            }

            if (times == null)
            {
                //Now parse the explicit admin times from TQ1
                times = (from x in TQseg.GetExplicitTime() select x.Value).ToArray();
            }

            if (times != null && times.Length > 0)
            {
                List<string> adminTimesRejected = new List<string>();
                GalsaNex.Pharmacy.DataInterface.ScheduleDataList schedDest = (newSplit != null ? newSplit.Schedules : newItem.Schedules);
                foreach (string timeValue in times)
                {
                    // One TQ1 time field may hold several comma-separated times. Each one yields
                    // at most one cloned schedule.
                    foreach (string timestring in GetAllTimeValues(timeValue))
                    {
                        string errorMsg = "";
                        DateTime? dTime, dEndTime;
                        dTime = dEndTime = null;
                        dTime = ProviderUtils.CalculateAdminTime(timestring, ref errorMsg, ref dEndTime);

                        // A literal "PRN" time marks the order PRN in addition to whatever the day
                        // pattern set.
                        isPRN |= timestring.ToUpper() == "PRN";

                        // Values that produce neither a time nor an error are dropped silently.
                        if (dTime != null || errorMsg.Length > 0)
                        {
                            ScheduleData timeSchedule = schedule.Clone();
                            timeSchedule.TimeCode = timestring;
                            if (dTime != null)
                            {
                                timeSchedule.TimeOfDay = dTime.Value;
                                timeSchedule.TimeOfDayEnd = dEndTime;
                            }
                            if (errorMsg.Length > 0)
                            {
                                //This may be a Shift Admin time (ie before, after, between)
                                if (ProviderUtils.ApplyAdminTimeFlag(timestring, newItem, ref isPRN)) // D50 Allow shift admin times on all admins
                                {
                                    //OK is a valid shift admin time flag, take no further action.
                                    continue;
                                }

                                //else, throw this admin time exception back at the user
                                adminTimesRejected.Add(timestring);
                                // A rejected time is still stored, carrying a warning issue, and
                                // it is also reported in the summary issue below.
                                timeSchedule.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, errorMsg);
                                Trace(5, "Admin Time '" + timestring + "' Invalid!");
                            }
                            schedDest.Add(timeSchedule);
                        }
                    }
                }

                //Remove the rejected admin times from the schedule, and report on them
                ProviderUtils.CleanInvalidAdminTimes(adminTimesRejected);
                // The summary goes on the split when there is one, otherwise on the treatment.
                if (adminTimesRejected.Count > 0)
                {
                    (newSplit != null ? (DataItemBase)newSplit : (DataItemBase)newItem).ValidationIssues.AddIssue(ValidationIssueLevel.Informational, "Unrecognized Admin Times Specified: " + string.Join(",", adminTimesRejected.ToArray()));
                }
            }
        }
        private string[] GetAllTimeValues(string rawValues)
        {
            List<string> timeValues = new List<string>();
            String[] multiTimes = rawValues.Split(',');
            foreach(String t in multiTimes )
            {
                // Blank pieces are skipped, but kept pieces are not trimmed. Example: "0800,
                // 1400,,2000" gives "0800", " 1400" and "2000".
                if (t.Trim() != "")
                    timeValues.Add(t);
            }
            return timeValues.ToArray();
        }

        private void CalculateScheduleDays(string[] hoaCodes, ScheduleData schedData, DateTime startDate, out bool PRN)
        {
            // Daily is set first as the default. Each code may then change the frequency through
            // CalculateAdminFrequency, and only an exact "PRN" code sets PRN.
            schedData.Daily = true;
            PRN = false;
            foreach (string hoaCode in hoaCodes)
            {
                if (hoaCode == "PRN")
                    PRN = true;

                ProviderUtils.CalculateAdminFrequency(hoaCode, schedData);
            }
        }
        #endregion

        public override string Title { get { return "McKesson PharmaServ HL7 Provider"; } }
        public override UserControl ConfigurationPanel
        {
            get
            {
                // Created on first access and reused afterwards, so every caller gets the same
                // panel bound to this provider.
                if (_configPanel == null)
                {
                    _configPanel = new ConfigurationPanel(this);
                }
                return _configPanel;
            }
        }
    }
}
