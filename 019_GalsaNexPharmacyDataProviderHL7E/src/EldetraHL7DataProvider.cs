/*
 * Links an external pharmacy system with this application in both directions. Inbound HL7 v2.4
 * messages arrive on a listening SocketClient and go to the base event provider. The base provider
 * calls back the Populate overrides here to fill patient and treatment records, and GetReplyMsg
 * builds the acknowledgement sent back. Outbound uploads (admits, discharges, order changes,
 * reorders) fill $(Key) placeholders in an HL7 template or an NCPDP XML resource, then post the
 * result to a SOAP service or append it to log files. Every setting is kept as text in the
 * provider's Config store, and StartMonitor must run before any inbound message is handled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.ServiceModel;
using System.Xml;

using NHapi.Base.Model;
using NHapi.Base.Parser;

using NHapi.Model.V24.Datatype;
using NHapi.Model.V24.Message;
using NHapi.Model.V24.Segment;

using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataProvider.HL7.Eldetra.EldetraSvc;
using GalsaNex.Pharmacy.DataProvider.HL7.Eldetra.EldetraNCPDP;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra
{
#pragma warning disable CS0618
	public class EldetraHL7DataProvider : BaseHL7EventProvider_24, IUploadDataProvider
	{
		public EldetraHL7DataProvider()
			: base("PM")
		{
		}

		/// <summary>
		/// Host handed to both the SocketClient and the test message sender in StartMonitor; an
		/// unset value reads as "localhost".
		/// </summary>
		public string IPAddress
		{
			get { return Config.GetValue("IPAddress", "localhost"); }
			set { Config.SetValue("IPAddress", value); }
		}

		public int ListenPortNumber
		{
			// The getter and setter share the same stored key, so the spelling must stay identical
			// in both. int.Parse throws FormatException if the stored text is not a whole number;
			// an unset value gives 6001.
			get { return int.Parse(Config.GetValue("ListenProtNumber", "6001")); }
			set { Config.SetValue("ListenProtNumber", value.ToString()); }
		}

        public string WebServiceUrl
        {
            // Endpoint for both SendHL7Message and SendNCPDPMessage. Those methods build a
            // BasicHttpBinding in Transport security mode, which requires an https address.
            get { return Config.GetValue("WebServiceUrl", ""); }
            set { Config.SetValue("WebServiceUrl", value); }
        }

        public string WebServiceUsername
        {
            // Sent on every upload, as an argument to submitMessage for HL7 and inside the
            // RequestContract for NCPDP.
            get { return Config.GetValue("WebServiceUsername", ""); }
            set { Config.SetValue("WebServiceUsername", value); }
        }

        public string WebServicePassword
        {
            get { return Config.GetValue("WebServicePassword", ""); }
            set { Config.SetValue("WebServicePassword", value); }
        }

        public int ServerPortNumber
        {
            // Read the same way as ListenPortNumber: int.Parse throws on non-numeric text, and an
            // unset value gives 9005.
            get { return int.Parse(Config.GetValue("ServerPortNumber", "9005")); }
            set { Config.SetValue("ServerPortNumber", value.ToString()); }
        }

        /// <summary>
        /// Every boolean setting in this class is stored as "Y" or "N" and read by exact comparison
        /// with "Y", so any other stored text, including lowercase "y", reads as false.
        /// </summary>
        public bool TrimOldRxCode
		{
            // When true, PopulateOrderData reduces OldRXCode to the whole-number part of an Rx
            // number, for example "1234.02" becomes "1234".
            get { return Config.GetValue("TrimOldRxCode", "N") == "Y"; }
			set { Config.SetValue("TrimOldRxCode", value ? "Y" : "N"); }
		}

        public bool CompareRxWithoutDecimal
        {
            // Defaults to true; PopulateOrderData then gives each order the match pattern
            // "[0-9]+".
            get { return Config.GetValue("CompareNoDecimal", "Y") == "Y"; }
            set { Config.SetValue("CompareNoDecimal", value ? "Y" : "N"); }
        }
        
        public bool PreventOldRxProcessing
        {
            // Copied onto every TreatmentData built by PopulateOrderData; it defaults to true.
            get { return Config.GetValue("PreventOldRxProcessing", "Y") == "Y"; }
            set { Config.SetValue("PreventOldRxProcessing", value ? "Y" : "N"); }
        }
        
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

		public bool WriteUploadsToDisk
		{
			// When true, SendHL7Message and SendNCPDPMessage append each payload to a file in the
			// activity log directory instead of calling the web service, and report success
			// without checking any reply.
			get { return Config.GetValue("WriteUploadsToDisk", "N") == "Y"; }
			set { Config.SetValue("WriteUploadsToDisk", value ? "Y" : "N"); }
		}

        public bool UseNCPDP
        {
            // Chooses the NCPDP XML resources (RESUPPLY for reorders, NEWRX for order changes)
            // over the HL7 templates; patient changes are always sent as HL7 whatever this says.
            get { return Config.GetValue("UseNCPDP", "N") == "Y"; }
            set { Config.SetValue("UseNCPDP", value ? "Y" : "N"); }
        }

        public string PharmNCPDPID
        {
            // This value and the next two fill the PharmacyNCPDPID, PharmacyNPI and StoreName
            // placeholders of outbound messages; each is empty when unset.
            get { return Config.GetValue("PharmNCPDPID", ""); }
            set { Config.SetValue("PharmNCPDPID", value); }
        }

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

        public bool ReportErrorsInReply
        {
            // Controls GetReplyMsg; when false, every inbound message is answered with AA.
            get { return Config.GetValue("ReportErrorsInReply", "N") == "Y"; }
            set { Config.SetValue("ReportErrorsInReply", value ? "Y" : "N"); }
        }

		internal HOAScheduleList CustomSchedules
		{
			// Built on first use from the "CustomSchedules" config node and cached in
			// _sigSchedules; Reset clears the cache so the next access reads the configuration
			// again.
			get { return _sigSchedules ?? (_sigSchedules = new HOAScheduleList(Config.GetNode("CustomSchedules", true))); }
		}

        /// <summary>
        /// Seeded with the number of seconds since 1 January 2000, so the counter starts higher
        /// after each restart. Each outbound message takes the current value as its TransactionId
        /// and then increments it; one day past that epoch the seed would be 86400.
        /// </summary>
        int _transId = (int)DateTime.Now.Subtract(new DateTime(2000, 1, 1)).TotalSeconds;

		HOAScheduleList _sigSchedules;

		public override void Reset()
		{
			// Clearing the cached schedules after the base reset makes changed custom schedules
			// take effect on the next parse.
			base.Reset();
			_sigSchedules = null;
		}

		public override bool IsMonitorActive
		{
			// Only the socket is checked; a running test message sender on its own does not count
			// as active.
			get { return _hl7Socket != null; }
		}

		/// <summary>
		/// The socket is created only once, so calling this again keeps the existing listener but
		/// always disposes and recreates the test sender. The test sender replays InputMessageFile
		/// to the same host and port, which sends its messages through the normal inbound path. The
		/// base monitor is started last, after both are in place.
		/// </summary>
		public override void StartMonitor()
		{
			if (_hl7Socket == null)
			{
				_hl7Socket = new SocketClient(IPAddress, ListenPortNumber);
				_hl7Socket.HandleMessage += _hl7Socket_HandleMessage;
				// The connection is left open between messages rather than closed after each
				// reply.
				_hl7Socket.LeaveConnectionOpen = true;
				_hl7Socket.StartListening();
			}

			if (_msgSender != null) { _msgSender.Dispose(); _msgSender = null; }
			if (!string.IsNullOrEmpty(InputMessageFile))
			{
				_msgSender = new HL7TestMessageSender(InputMessageFile);
                _msgSender.Start(IPAddress, ListenPortNumber, 50);
			}

			base.StartMonitor();
		}

		/// <summary>
		/// Whatever HandleRawHL7Message returns is handed back to the SocketClient as the reply for
		/// that message.
		/// </summary>
		string _hl7Socket_HandleMessage(string incomingMessage)
		{
			return HandleRawHL7Message(incomingMessage);
		}

		/// <summary>
		/// The control ID is taken only when "MSH|" appears within the first ten characters, which
		/// allows for a leading framing byte. Split('|')[9] is MSH-10, because MSH-1 is the
		/// separator itself, so index 1 holds the encoding characters. A message starting with MSH
		/// that has fewer than ten fields makes this index throw.
		/// </summary>
		protected override string GetReplyMsg(string incomingMsg, bool success, BaseHL7EventProvider.ErrorInfo error)
		{
			string msgCtrlId = "";
			if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
			{
				msgCtrlId = incomingMsg.Split('|')[9];
			}

			// Placeholders: {0} is the timestamp, {1} is the echoed control ID (used in both
			// MSH-10 and MSA-2), {2} is the acknowledgement code, {3} is the error object's string
			// form, {4} is the message type and {5} is an optional ERR segment. The text opens
			// with 0x0B and the acknowledgement closes with 0x1C and a carriage return.
			var ack = "\x000bMSH|^~\\&|GalsaNex||Rendatia||{0}||{4}|{1}|T|2.2\rMSA|{2}|{1}|{3}||||\r\u001c\r{5}";
			if (!ReportErrorsInReply)
			{
				// When errors are not reported, every message gets AA, even ones that failed, and
				// {5} (the ERR segment) is left empty.
				return string.Format(ack, DateTime.Now.ToString("yyyyMMddHHmmss"), msgCtrlId, "AA", error, "ACK", "");

			}

			string hl7err = "";
			// An ERR segment is built only for a failure that carries error details. Its title and
			// details are HL7-escaped so that delimiter characters inside them cannot split the
			// segment. A failure with a null error still gets AE, but no ERR segment.
			if (error != null && !success)
			{				
				hl7err = string.Format("ERR|||207||{0}^{1}||{2}\r", error.Name, HL7Util.EncodeHL7(error.Title), HL7Util.EncodeHL7(error.Details));
			}

			return string.Format(ack, DateTime.Now.ToString("yyyyMMddHHmmss"), msgCtrlId, success ? "AA" : "AE", error, "ACK", hl7err);
		}

		/// <summary>
		/// The base fills the record first; this override then trims the names, adds diagnoses and
		/// allergies, and sets the physician. Finally it throttles by facility before returning the
		/// base result.
		/// </summary>
		protected override bool PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg, IMessage msg, MessageInfo msgInfo)
		{
			bool retVal = base.PopulatePatientData(patient, PIDseg, PVseg, msg, msgInfo);

			patient.FirstName = TrimString(patient.FirstName);
			patient.LastName = TrimString(patient.LastName);

			// For RDE and RDS the patient is marked as not supporting diagnoses and the diagnosis
			// text is left untouched. For other message types the trimmed codes are joined with ",
			// ".
			if (msgInfo.MsgType.StartsWith("RDE") || msgInfo.MsgType.StartsWith("RDS"))  //Use DG1/AL1 only if not pharmacy (which uses dedicated segments)
				patient.IsDiagnosesSupported = false;
			else
			{
				string[] diagnosis = GetDiagnosisFromMessage(msg);
				if (diagnosis.Length > 0)
					patient.Diagnosis = string.Join(", ", diagnosis.Select(x => x.Trim()));
			}

			// Allergies are taken for every message type, not only the non-pharmacy ones.
			string[] allergies = GetAllergiesFromMessage(msg);
			if (allergies.Length > 0)
				patient.Allergies = string.Join(", ", allergies.Select(x => x.Trim()));

			// The physician is set only when the first attending doctor has a surname. It becomes
			// "Surname, Given", so a missing given name leaves a trailing ", ".
			if (PVseg.AttendingDoctorRepetitionsUsed > 0 && !string.IsNullOrEmpty(PVseg.GetAttendingDoctor(0).FamilyName.Surname.Value))
				patient.Physician = TrimString(PVseg.GetAttendingDoctor(0).FamilyName.Surname.Value) + ", " + TrimString(PVseg.GetAttendingDoctor(0).GivenName.Value);


			// This allows thread that processes the resident file to wait 5 seconds before
			// retrieving more data for the floor.  This was put in because the GalsaNex.rdeo01
			// sometimes comes in separate from the translation.
			WaitForFacilitySlot(msgInfo.FacilityId, 5);

			return retVal;
		}

		/// <summary>
		/// Shared by every instance of the provider: the lock guards _facilityWaits, which maps
		/// each facility ID to the time its latest wait ends. Entries are never removed.
		/// </summary>
		static object _singleThreadLock = new object();
		static Dictionary<string, DateTime> _facilityWaits = new Dictionary<string, DateTime>();
		/// <summary>
		/// Spaces calls for one facility at least waitSeconds apart. With waitSeconds 5: the first
		/// call at time t stores t and does not wait. A call at t+1 computes t+5 and sleeps about 4
		/// seconds; a call at t+2 then computes t+10. Sleeping happens outside the lock, so other
		/// facilities are not held up, but the one-second sleep steps can overshoot by up to a
		/// second.
		/// </summary>
		static void WaitForFacilitySlot(string facilId, int waitSeconds)
		{
			DateTime endWaitDt = DateTime.Now;
			lock (_singleThreadLock)
			{
				if (_facilityWaits.ContainsKey(facilId))
				{
					DateTime lastStart = _facilityWaits[facilId];
					DateTime potentialWait = lastStart.AddSeconds(waitSeconds);
					endWaitDt = (potentialWait > endWaitDt) ? potentialWait : endWaitDt;
					_facilityWaits[facilId] = endWaitDt;
				}
				else
				{
					_facilityWaits.Add(facilId, endWaitDt);
				}
			}
			while (DateTime.Now < endWaitDt) Thread.Sleep(1000);
		}

		protected override string GetRoomNumber(string floor, string room, string bed)
		{
			return base.GetRoomNumber(floor, room, bed);
		}

		protected override bool PopulateOrderData(TreatmentData newItem, IMessage msg)
		{
			// Takes the first ORC and RXO structures by name; the casts throw if the message holds
			// other structure types under those names. No timing segments are passed on.
			ORC ORCseg = (ORC)msg.GetStructure("ORC");
			RXO RXOseg = (RXO)msg.GetStructure("RXO");

			string eventType = ORCseg.OrderControl.Value;

			IStructure[] TQsegs = null;

			return PopulateOrderData(newItem, ORCseg, RXOseg, TQsegs, eventType, msg);
		}
		
		/// <summary>
		/// Builds a treatment from ORC and RXO. It handles discontinue and dates first, then Rx
		/// numbers, then drug details, then instructions and schedules, and finally fixes up the
		/// dates. It always returns true; failures are recorded as validation issues or surface as
		/// exceptions.
		/// </summary>
		private bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXO RXOseg, IStructure[] TQsegs, string eventType, IMessage msg)
		{
			newItem.AllowTypeChange = true;

			// A start date beginning with "00" is treated as absent and leaves StartDate as it
			// was.
			if (ORCseg.OrderEffectiveDateTime.TimeOfAnEvent.Value != null && !ORCseg.OrderEffectiveDateTime.TimeOfAnEvent.Value.StartsWith("00"))
				newItem.StartDate = ORCseg.OrderEffectiveDateTime.TimeOfAnEvent.GetAsDate();

			bool mustBeDiscontinue = false;
			// A DC order ends today, keeps any earlier end date and ignores the hash for matching
			// existing items. mustBeDiscontinue then skips instructions and schedules further
			// down.
			if (ORCseg.OrderControl.Value == "DC")
			{ 
				newItem.EndDate = DateTime.Today;
				newItem.KeepOlderEndDate = true;
				newItem.IgnoreHashCodeForExisting = true;
				mustBeDiscontinue = true;
			}
			// StartDateTime -- EndDateTime is on ORC Segment only for PDX Based Feed.  End date will be set to a Undiscontinue time and then updated after Schedule/Instructions exist. 
			else if (ORCseg.QuantityTimingRepetitionsUsed > 0)
			{
				TQ tq = ORCseg.GetQuantityTiming(0);
				// Cycle start and end dates come from the first ORC quantity/timing repetition,
				// and only when IsValidDateValue accepts them.
				if (IsValidDateValue(tq.StartDateTime.TimeOfAnEvent.Value))
					newItem.CycleStartDate = tq.StartDateTime.TimeOfAnEvent.GetAsDate();
				if (IsValidDateValue(tq.EndDateTime.TimeOfAnEvent.Value))
					newItem.EndDate = tq.EndDateTime.TimeOfAnEvent.GetAsDate();
			}


			newItem.PreventOldRxProcessing = PreventOldRxProcessing;

			// The placer number is treated as the previous Rx and the filler number as the current
			// one.
			newItem.OldRXCode = ORCseg.PlacerOrderNumber.EntityIdentifier.Value;
			newItem.RXCode = ORCseg.FillerOrderNumber.EntityIdentifier.Value;
            // A placer number equal to the filler number, or "0.00", means there is no previous
            // Rx.
            if (newItem.RXCode == newItem.OldRXCode || newItem.OldRXCode == "0.00") {
                newItem.OldRXCode = null;
            }
            if (!string.IsNullOrEmpty(newItem.OldRXCode) && !newItem.OldRXCode.Contains(".")) { //Old DAW style RX Number
                // The number without a period becomes the request's identity and is flagged for
                // review. Clearing OldRXCode afterwards makes the TrimOldRxCode step below derive
                // it from RXCode instead.
                newItem.UniqueId = newItem.OldRXCode;
                newItem.OrderRequestId = newItem.OldRXCode;
                newItem.MarkRequestForReview = true;
                //We need to leave the FillerOrderNumber or RXCode is overwritten in the HL7Base using the most recent FillerOrderNumber
	                newItem.OldRXCode = null;
            }
			// Whichever code applies is floored to a whole number: with OldRXCode empty and RXCode
			// "1234.02", OldRXCode becomes "1234". Values of 1 or less, or that are not numeric,
			// are left alone. Values beyond int.MaxValue make the decimal-to-int cast throw
			// OverflowException.
			if (TrimOldRxCode)
			{
				if (string.IsNullOrEmpty(newItem.OldRXCode))
				{
					decimal rxNum = 0;
					if (decimal.TryParse(newItem.RXCode, out rxNum) && rxNum > 1.0m)
						newItem.OldRXCode = ((int)Math.Floor(rxNum)).ToString();
				}
				else
				{
					decimal oldRxNum = 0;
					if (decimal.TryParse(newItem.OldRXCode, out oldRxNum) && oldRxNum > 1.0m)
						newItem.OldRXCode = ((int)Math.Floor(oldRxNum)).ToString();
				}
			}

			// RXO-1 supplies the drug: its text becomes the title and its identifier becomes the
			// NDC number.
			CE drugInfo = RXOseg.RequestedGiveCode;

			newItem.Title = TrimString(drugInfo.Text.Value);
			newItem.NDCNumber = drugInfo.Identifier.Value;
			newItem.AllowScheduleCreation = true;
			newItem.UnitType = TrimString(RXOseg.RequestedDosageForm.Text.Value);
			newItem.UnitSize = TrimString(RXOseg.RequestedGiveStrength.Value);
			// Units are appended without a space, so strength "500" and units "MG" give "500MG".
			if (RXOseg.RequestedGiveStrengthUnits.Identifier.Value != null)
				newItem.UnitSize += TrimString(RXOseg.RequestedGiveStrengthUnits.Identifier.Value);

			// DEA class comes from RXO field 28. Any non-zero number is stored, but only 2 to 5
			// mark the item as controlled; 0 or non-numeric text leaves both untouched.
			string deaStr = GetStringValue(RXOseg, 28);
			int deaValue = 0;
			if (int.TryParse(deaStr, out deaValue) && deaValue != 0)
			{
				newItem.DEAClassNumber = deaValue;
				if (deaValue >= 2 && deaValue <= 5)
					newItem.IsControlled = true;
			}

			string rawSchedule = GetStringValue(RXOseg, 29);
			// The generic name is kept only when neither name starts with the other. Title
			// "Acetaminophen 500mg" with generic "Acetaminophen" is therefore not recorded.
			string genericName = TrimString(GetStringValue(RXOseg, 26, 0, 1));
			if (!string.IsNullOrEmpty(genericName) && !newItem.Title.StartsWith(genericName) && !genericName.StartsWith(newItem.Title))
				newItem.GenericEquivalent = genericName;

			// The schedule from field 29 is parsed for every order, but it is applied only when
			// there is exactly one instruction repetition.
			var hoaData = AttemptParseSchedCode(rawSchedule, newItem);

			int instrRepCount = RXOseg.ProviderSAdministrationInstructionsRepetitionsUsed;
			if (!mustBeDiscontinue)
			{
                if (instrRepCount==1)
                {
                    CE instructions = RXOseg.GetProviderSAdministrationInstructions(0);
                
                    newItem.Instructions = TrimString(instructions.Text.Value);

                    if (hoaData != null)
                    {
                        // Quantity per day is derived only when both values are positive and
                        // divide exactly: 60 dispensed over a duration of 30 gives 2, while 45
                        // over 30 gives null and AppendSchedules then falls back to its default
                        // dose.
                        string qtyDispensed = RXOseg.RequestedGiveAmountMinimum.Value ?? "";
                        string durationAsQty = ORCseg.GetQuantityTiming(0).Duration.Value ?? "";

                        int tmpQty = 0, tmpPerDays = 0;
                        int? qtyPerDay = null;
                        if (int.TryParse(qtyDispensed, out tmpQty) && int.TryParse(durationAsQty, out tmpPerDays) && tmpPerDays >0 && tmpQty > 0 && (tmpQty % tmpPerDays) == 0)
                            qtyPerDay = tmpQty / tmpPerDays;

                        bool isPrn;
                        AppendSchedules(newItem, hoaData, qtyPerDay, out isPrn);
                        newItem.IsPRN = isPrn;
                    }
                }
                else if (instrRepCount > 1)
                {
                    // Each instruction repetition becomes a split numbered from 1, with UniqueId
                    // SPLIT_0, SPLIT_1 and so on. No schedules are built for the splits, so an
                    // error issue asks the user to enter them.
                    for (int i = 0; i < instrRepCount; i++)
                    {
                        var newSplit = newItem.Splits.CreateNew();

                        newSplit.SeqNo = i + 1;
                        newSplit.UniqueId = string.Format("SPLIT_{0}", i);

                        newSplit.Instructions = TrimString(RXOseg.GetProviderSAdministrationInstructions(i).Text.Value);
                        newItem.Splits.Add(newSplit);
                    }
                    newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Please Enter Schedule for all Parts.");                    
                }
			}

			List<string> notSureWhatTheseAreFor = new List<string>();

            if (newItem.StartDate.Year < 1990)
                newItem.CycleStartDate = DateTime.Today; //No CycleStartDate was sent for this and we don't want it to be a year long cycle
            // An end date before the start is moved to five minutes after the start, so a start of
            // 08:00 with an earlier end becomes 08:05.
            if (newItem.EndDate < newItem.StartDate)
                newItem.EndDate = newItem.StartDate.AddMinutes(5);

            if (CompareRxWithoutDecimal)
                newItem.RXMatchRegEx = "[0-9]+"; //Getting numbers left of any period

            if (notSureWhatTheseAreFor.Count == 1)
				newItem.Instructions = notSureWhatTheseAreFor[0];
			else if (notSureWhatTheseAreFor.Count > 1)
			{
				newItem.Instructions = "";
				if (string.IsNullOrEmpty(newItem.Instructions))
					for (int i = 0; i < notSureWhatTheseAreFor.Count; i++)
					{
						newItem.Instructions = newItem.Instructions + (string.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") + string.Format("({0}) {1}", i + 1, notSureWhatTheseAreFor[i]);
					}
			}

			return true;
		}

		/// <summary>
		/// Result of AttemptParseSchedCode. IsCustom means Code names an entry in CustomSchedules.
		/// Daily means Times holds explicit daily administration times. Error, when set, becomes a
		/// validation issue in AppendSchedules.
		/// </summary>
		class HOAData
		{
			public string Code;
			public bool IsCustom;

			public bool PRN;
			public bool Daily;
			public string Error;

			public DateTime[] Times;
		}



		/// <summary>
		/// The value must contain a code, a space and more text, because a bare code such as "BID"
		/// has no space and returns null. Checks run in order: the admin-time flag, then custom
		/// schedules, then PRN, then explicit times. "BID 8 AM, 8 PM" becomes code "BID" with times
		/// "8AM,8PM".
		/// </summary>
		private HOAData AttemptParseSchedCode(string rawValue, TreatmentData newItem)
		{

			if (!string.IsNullOrWhiteSpace(rawValue))
			{
				rawValue = rawValue.Trim().ToUpper();
				int fpos = rawValue.IndexOf(' ');
				if (fpos > 0)
				{

					string hoaCode = rawValue.Substring(0, fpos);
					bool doPRN = false;
					if (ProviderUtils.ApplyAdminTimeFlag(hoaCode, newItem, ref doPRN))
                    {
						return new HOAData() { Code = hoaCode, PRN = doPRN };
					}

					if (CustomSchedules[hoaCode] != null)
					{
                        return new HOAData() { Code = hoaCode, IsCustom = true };
					}

					if (hoaCode == "PRN")
					{
						return new HOAData() { Code = hoaCode, PRN = true };
					}

					List<DateTime> allAdminTimes = new List<DateTime>();
					List<string> errorsFound = new List<string>();

					string adminTimes = rawValue.Substring(rawValue.IndexOf(' ')).Trim();
					adminTimes = adminTimes.Replace(" PM", "PM");
					adminTimes = adminTimes.Replace(" AM", "AM");
					// Without a comma after the first character, spaces act as separators, so "8AM
					// 8PM" becomes "8AM,8PM". Once a comma is present, remaining spaces are left
					// for CalculateAdminTime to handle.
					if (adminTimes.IndexOf(',') <= 0)
					{
						adminTimes = adminTimes.Replace(' ', ',');
					}
					allAdminTimes = GetAllValidTimes(adminTimes, ',', out errorsFound);

					// Only codes starting with QD, BID, TID or QID set an expected count. Any
					// other code keeps -1, which never equals a list length, so its result always
					// carries an error. A prefix match also means "QDAY" expects one time.
					int expectedTimes = -1;
					if (hoaCode.StartsWith("QD")) expectedTimes = 1;
					if (hoaCode.StartsWith("BID")) expectedTimes = 2;
					if (hoaCode.StartsWith("TID")) expectedTimes = 3;
					if (hoaCode.StartsWith("QID")) expectedTimes = 4;

					string errorMessage = null;
					// On a count mismatch, parse errors take priority; if there are none, a
					// generic prompt to double-check is used instead.
					if (expectedTimes != allAdminTimes.Count)
					{
						if (errorsFound.Count > 0)
						{
							errorMessage = string.Join("\r\n", errorsFound);
						}
						else
							errorMessage = "Please double-check schedule for accuracy.";
					}

					return new HOAData() { Code = hoaCode, PRN = false, Times = allAdminTimes.ToArray(), Error = errorMessage, Daily=true };
				}
			}
			return null;
		}

		/// <summary>
		/// Each piece is passed to ProviderUtils.CalculateAdminTime. Pieces that parse are kept in
		/// order; pieces that fail with error text add that text to errors; pieces that fail
		/// without text are dropped silently.
		/// </summary>
		List<DateTime> GetAllValidTimes(string rawValue, char seperator, out List<string> errors)
		{
			string[] AdminTimeAndFlags = rawValue.Split(new[] { seperator }, StringSplitOptions.RemoveEmptyEntries);
			List<DateTime> allValidTimes = new List<DateTime>();
			errors = new List<string>();
			foreach (string rawTime in AdminTimeAndFlags)
			{
				string parseError = null;
				DateTime? pVal = null;
				DateTime? calcAdminTime = ProviderUtils.CalculateAdminTime(rawTime, ref parseError, ref pVal);
				if (calcAdminTime != null)
					allValidTimes.Add(calcAdminTime.Value);
				else if (!string.IsNullOrWhiteSpace(parseError))
					errors.Add(parseError);
			}

			return allValidTimes;
		}

		/// <summary>
		/// Returns true at the first pattern in regExps that matches rawInstr, and false when none
		/// do.
		/// </summary>
		private bool IsCodedInstructions(string rawInstr)
		{
			string[] regExps = new string[]{
				"\b[0-9][TC]", //Tab or Cap
			};
			foreach (string regExp in regExps)
			{
				if (System.Text.RegularExpressions.Regex.IsMatch(rawInstr, regExp))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Null passes through unchanged, so callers can trim optional HL7 fields without a null
		/// check.
		/// </summary>
		private static string TrimString(string rawStr)
		{
            if (rawStr == null)
                return rawStr; //Null if null

			return rawStr.Trim();
		}

		/// <summary>
		/// Custom schedules are handed to the HOASchedule overload. Otherwise any parse error is
		/// logged as a validation issue, but the schedules are still built from whatever times did
		/// parse.
		/// </summary>
		private void AppendSchedules(TreatmentData newItem, HOAData hoaData, int? qtyPerDay, out bool isPrn)
		{
			isPrn = false;
			if (hoaData.IsCustom)
			{
				AppendSchedules(newItem, CustomSchedules[hoaData.Code], qtyPerDay, out isPrn);
				return;
			}

			isPrn = hoaData.PRN;

			if (!string.IsNullOrWhiteSpace(hoaData.Error))
				newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, hoaData.Error);

			if (hoaData.Daily)
			{
				ScheduleData template = newItem.Schedules.CreateNew();
				template.Daily=true;
				decimal doseVal = 1.0m;
				// The dose is shared evenly only when it divides exactly. A quantity per day of 4
				// over two times gives 2 each, while 3 over two times keeps 1.0. Each time becomes
				// its own daily clone of the template, and an empty Times list adds no schedules.
				if (qtyPerDay != null && hoaData.Times.Length > 0 && (qtyPerDay.Value % hoaData.Times.Length) == 0)
					doseVal = qtyPerDay.Value / hoaData.Times.Length;

				foreach (DateTime adminTime in hoaData.Times)
				{
                    var newSchedule = template.Clone();
					newSchedule.TimeOfDay = adminTime;
					newSchedule.Dosage = doseVal;
					newItem.Schedules.Add(newSchedule);
				}

			}
		}

		/// <summary>
		/// Copies the custom schedule's day pattern onto a template, picks a dose, and adds one
		/// clone per time of day unless the schedule is PRN.
		/// </summary>
		private void AppendSchedules(TreatmentData newItem, HOASchedule sigSched, int? qtyPerDay, out bool isPRN)
		{
            ScheduleData templateSchedule = newItem.Schedules.CreateNew();
			isPRN = false;

			base.Trace(3, "Using Custom SIG '"+sigSched.Code+"'");

			templateSchedule.Daily = sigSched.Daily;
			templateSchedule.EveryNDays = sigSched.EveryNDays;
			templateSchedule.Sunday = sigSched.Sunday;
			templateSchedule.Monday = sigSched.Monday;
			templateSchedule.Tuesday = sigSched.Tuesday;
			templateSchedule.Wednesday = sigSched.Wednesday;
			templateSchedule.Thursday = sigSched.Thursday;
			templateSchedule.Friday = sigSched.Friday;
			templateSchedule.Saturday = sigSched.Saturday;
			templateSchedule.DaysOfMonth = sigSched.DaysOfMonth;

			// A fixed dose in the custom schedule always wins. With a quantity per day and at
			// least one time, the dose is set only if the division is exact, and otherwise stays
			// as CreateNew left it. Without either, the dose is 1.0.
			if (sigSched.Doses != null)
				templateSchedule.Dosage = sigSched.Doses.Value;
			else
			{
				if (qtyPerDay != null && sigSched.TimesOfDay.Length > 0)
				{
					if (qtyPerDay.Value % sigSched.TimesOfDay.Length == 0)
						templateSchedule.Dosage = qtyPerDay.Value / sigSched.TimesOfDay.Length;
				}
				else
					templateSchedule.Dosage = 1.0m;
			}

			isPRN = sigSched.PRN;
			if (!sigSched.PRN)
			{
                //Need to save as template so choose this way. 
                foreach (DateTime adminTime in sigSched.TimesOfDay)
                {
                    var newSchedule = templateSchedule.Clone();
                    newSchedule.TimeOfDay = adminTime;
                    newItem.Schedules.Add(newSchedule);
                }
			}
		}

		/// <summary>
		/// Starts from a daily schedule and reads each code in turn.
		/// ProviderUtils.CalculateAdminFrequency gets the first try, and the patterns below apply
		/// only when it returns false. Weekday digits run from 1 for Sunday to 7 for Saturday. Each
		/// weekly interval counts as 7 days and each monthly interval as 30.
		/// </summary>
		private void CalculateScheduleDays(string[] hoaCodes, ScheduleData schedData, DateTime startDate, out bool PRN)
		{
			schedData.Daily = true;
			PRN = false;
			foreach (string hoaCode in hoaCodes)
			{
				if (hoaCode == "PRN")
					PRN = true;

				if (!ProviderUtils.CalculateAdminFrequency(hoaCode, schedData))
				{
					// Patterns are tried in order, so "Q1W3" matches here before the general
					// weekly pattern, and selects Tuesday.
					if (System.Text.RegularExpressions.Regex.IsMatch(hoaCode, @"^Q1W[1-7]$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
					{
						int weekDay = int.Parse(hoaCode[3].ToString());
						SelectTheDayInSchedule(schedData, weekDay, true);
					}

					else if (System.Text.RegularExpressions.Regex.IsMatch(hoaCode, @"^Q[0-9]+W[1-7]$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
					{
						// For "Q2W2" the interval is 2 and the weekday is Monday. The loop finds
						// the first day from startDate onward (0 to 7 days ahead) whose DayOfWeek
						// equals weekDay - 1, because DayOfWeek counts Sunday as 0. That offset
						// becomes the initial delay, and the schedule repeats every 14 days.
						int interval = int.Parse(hoaCode.Substring(1, hoaCode.IndexOf('W') - 1));
						int weekDay = int.Parse(hoaCode.Substring(hoaCode.Length - 1));
						for (int dayOfMonth = 0; dayOfMonth <= 7; dayOfMonth++)
						{
							if ((int)startDate.AddDays(dayOfMonth).DayOfWeek == weekDay - 1)
							{
								schedData.InitialDelayDays = dayOfMonth;
								break;
							}
						}
						schedData.EveryNDays = interval * 7;
					}
					else if (System.Text.RegularExpressions.Regex.IsMatch(hoaCode, @"^Q[0-9]+W[0-1;A-Z]{7}$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
					{
						// The last seven characters mark Sunday through Saturday, where '0' means
						// not selected. With interval 1, "Q1W0101000" selects Monday and
						// Wednesday. With a longer interval only EveryNDays is set and the day
						// mask is not applied.
						char[] weekCode = hoaCode.Substring(hoaCode.Length - 7).ToCharArray();
						int interval = int.Parse(hoaCode.Substring(1, hoaCode.IndexOf('W') - 1));

						if (interval == 1)
						{
							for (int weekDay = 0; weekDay < weekCode.Length; weekDay++)
								SelectTheDayInSchedule(schedData, weekDay + 1, weekCode[weekDay] != '0');
						}
						else
							schedData.EveryNDays = interval * 7;
					}

					else if (System.Text.RegularExpressions.Regex.IsMatch(hoaCode, @"^Q1M[0-9]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
					{
						// "Q1M15" gives a schedule on the 15th of each month; it is tested before
						// the general monthly pattern.
						int dayOfMonth = int.Parse(hoaCode.Substring(hoaCode.IndexOf('M') + 1));
						schedData.DaysOfMonth = new int[] { dayOfMonth };

					}
					else if (System.Text.RegularExpressions.Regex.IsMatch(hoaCode, @"^Q[0-9]+M[0-9]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
					{
						// For "Q3M10" the loop finds the next 10th within 33 days of startDate as
						// the initial delay, and repeats every 90 days.
						int interval = int.Parse(hoaCode.Substring(1, hoaCode.IndexOf('M')-1));
						int dayOfMonth = int.Parse(hoaCode.Substring(hoaCode.IndexOf('M') + 1));
						for (int day = 0; day <= 32; day++)
						{
							if (startDate.AddDays(day).Day == dayOfMonth)
							{
								schedData.InitialDelayDays = day;
								break;
							}
						}
						schedData.EveryNDays = interval * 30;
					}
				}
			}
		}

		/// <summary>
		/// Maps 1 to Sunday through 7 to Saturday; any other number changes nothing.
		/// </summary>
		void SelectTheDayInSchedule(ScheduleData schedData, int dayOfWeek, bool select)
		{
			switch (dayOfWeek)
			{
				case 1: schedData.Sunday = select; break;
				case 2: schedData.Monday = select; break;
				case 3: schedData.Tuesday = select; break;
				case 4: schedData.Wednesday = select; break;
				case 5: schedData.Thursday = select; break;
				case 6: schedData.Friday = select; break;
				case 7: schedData.Saturday = select; break;
			}
		}

		/// <summary>
		/// Both members are set back to null after disposal, so a later StartMonitor creates new
		/// ones. The base monitor stops last.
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
			get { return "Eldetra HL7 Provider"; }
		}

        SocketClient _hl7Socket;
        HL7TestMessageSender _msgSender;

		ConfigurationPanel _configPanel;

		public override UserControl ConfigurationPanel
		{
			get
			{
				// Created on first request and reused after that; the panel holds a reference to
				// this provider.
				if (_configPanel == null) _configPanel = new ConfigurationPanel(this);
				return _configPanel;
			}
		}

		#region IUploadDataProvider Members

		public bool SupportsBatchesFor(UploadMethods method)
		{
			// Batching is reported as unsupported for every method, so each upload goes through
			// the Insert methods record by record.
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

		public bool SupportsMethod(UploadMethods method)
		{
			// RoomChange (a transfer) and None (a delete) are handled in InsertPatientChange but are
			// not listed here.
			UploadMethods possibleMethods = UploadMethods.Admit | UploadMethods.Discharge | UploadMethods.ReAdmit | UploadMethods.PatientDataChange | UploadMethods.OrderChangeImported | UploadMethods.DcImported | UploadMethods.NewManual;
			// Any overlap with the listed flags returns true, so a combined value holding one
			// listed and one unlisted method counts as supported. None, being zero, returns false.
			return (method & possibleMethods) > 0;
		}


		string _transactionId;

		/// <summary>
		/// Sends one message per reorder, each with its own TransactionId, and stops at the first
		/// exception. Messages already sent stay sent. HL7Exception, including a rejected reply,
		/// maps to CriticalAppErrors; SocketException maps to NetworkErrors; anything else, such as
		/// a timeout after retries or a bad GUID, maps to CriticalAppErrors with its stack trace.
		/// </summary>
		public string InsertReorder(string insertReorderCommand)
		{
            // ORC-1 is "RF", and both ORC-2 and ORC-3 carry the Rx number. Each $(Name) is
            // replaced in the send method by the value stored under that key.
            string hl7Payload =
            "MSH|^~\\&|PMC|$(FacilityId)|OBMERIX|$(FacilityId)|$(DateTime)||ORM^O01|$(TransactionId)|P|2.3||||||ASCII\r\n" +
            "PID|1|$(QMPatientId)|$(PhPatientId)||$(PatientLastName)^$(PatientFirstName)|||||||||||||||||\r\n" +
            "PV1|1|I||||||||||||||||||||||||||||||||||||||||||\r\n" +
            "ORC|RF|$(RXNumber)|$(RXNumber)||||^^^$(OrderStartDate)^^^^||||||||\r\n" +
            "RXO|$(NDC)^$(DrugName)|0||||^$(Instructions)|^$(Comment)||N||||000|\r\n";            

			InsertReorderCommand cmd = new InsertReorderCommand(insertReorderCommand);
			CommandResult result = cmd.CreateResults();

			try
			{
                List<Dictionary<string, string>> hl7Array = new List<Dictionary<string, string>>();

				string facilId = cmd.FirstReorder.FacilityId;
                foreach (ReorderData order in cmd.Reorders)
                {
                    Dictionary<string, string> keyValues = new Dictionary<string, string>();
                    keyValues.Add("FacilityId", order.FacilityId);
                    keyValues.Add("PharmacyId", order.PharmacyId);
                    keyValues.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    keyValues.Add("TransactionId", (_transId++).ToString());
                    // The pharmacy-side patient ID falls back to the same GUID hash used for
                    // QMPatientId. new Guid throws FormatException on malformed text, which the
                    // general catch reports.
                    keyValues.Add("QMPatientId", ProviderUtils.GetGuidHash(new Guid(order.PatientGUID)));
                    keyValues.Add("PhPatientId", string.IsNullOrWhiteSpace(order.PatientId) ? ProviderUtils.GetGuidHash(new Guid(order.PatientGUID)) : order.PatientId);
                    keyValues.Add("PatientFirstName", order.PatientFirstName);
                    keyValues.Add("PatientLastName", order.PatientLastName);
                    keyValues.Add("DrugName", order.TreatmentTitle);
                    keyValues.Add("NDC", order.NDC);
                    keyValues.Add("QMOrderId", order.OrderId);
                    keyValues.Add("RXNumber", order.RXCode);
                    
                    keyValues.Add("Comment", "Request from " + order.Requestor + ": " + order.Notes);
                    keyValues.Add("OrderStartDate", order.TreatmentStartDate.ToString("yyyyMMddHHmmss"));
		            // These keys serve the XML template. The start date is converted to UTC and
		            // ends with a literal Z, while the written date is only the local calendar
		            // date.
		            keyValues.Add("OrderStartDate_XML", order.TreatmentStartDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.FZ"));
		            keyValues.Add("OrderWrittenDate_XML", order.TreatmentStartDate.ToString("yyyy-MM-dd"));
                    keyValues.Add("RequestorLastName", order.RequestorLastName);
                    keyValues.Add("RequestorFirstName", order.RequestorFirstName);
                    keyValues.Add("DateTime_XML", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                    keyValues.Add("PharmacyNCPDPID", PharmNCPDPID);
                    keyValues.Add("PharmacyNPI", PharmNPI);
                    keyValues.Add("StoreName", PharmStoreName);
                    keyValues.Add("PatientGender", order.PatientGender);
                    keyValues.Add("PatientDOB_XML", order.PatientDOB == null ? "" : order.PatientDOB.Value.ToString("yyyy-MM-dd"));                    
		            keyValues.Add("PatientRoom", order.PatientRoomNumber);

                    if (order.TreatmentInstructions != null)
                    {
                        // Line breaks become spaces so the text stays inside one segment, and it
                        // is cut to 200 characters.
                        string instrStr = order.TreatmentInstructions.Replace("\r\n", " ").Replace('\r', ' ');
                        if (instrStr.Length > 200) { 
                            keyValues.Add("Instructions", instrStr.Substring(0, 200));
                        } else {
                            keyValues.Add("Instructions", instrStr);
                        }
                    }
                    
                    
                    // The prescriber text is read as "Last, First". Each missing or blank part
                    // falls back to the requestor's name, so "Last" alone takes the requestor's
                    // first name.
                    string[] parsedPhys = (order.Prescriber ?? "").Split(',');
		            keyValues.Add("PrescriberLastName", parsedPhys.Length > 0 && !string.IsNullOrWhiteSpace(parsedPhys[0]) ? parsedPhys[0].Trim() : order.RequestorLastName);
		            keyValues.Add("PrescriberFirstName", parsedPhys.Length > 1 && !string.IsNullOrWhiteSpace(parsedPhys[1]) ? parsedPhys[1].Trim() : order.RequestorFirstName);
		            keyValues.Add("PrescriberNPI", "0000000000");
		
                    hl7Array.Add(keyValues);
                    
                    // The key set is the same for both formats; only the template and the escaping
                    // used by the send method differ.
                    if (UseNCPDP) {
			            SendNCPDPMessage(Properties.Resource.RESUPPLY, keyValues);
		            } else {
			            SendHL7Message(hl7Payload, keyValues);
                    }
                }
                result.SetStatus(StatusCodeEnum.Success);
			}
			catch (NHapi.Base.HL7Exception hlExcep)
			{
				result.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", hlExcep.Message, null);
			}
			catch (System.Net.Sockets.SocketException)
			{
				result.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", null);
			}
			catch (Exception exception)
			{
				result.SetStatus(StatusCodeEnum.CriticalAppErrors, exception.GetType().Name, exception.Message, exception.StackTrace);
			}

			return result.ToXMLString();
		}

		/// <summary>
		/// Always sends HL7, one ADT message per patient change, with the same error mapping as
		/// InsertReorder. Admit and ReAdmit both become A01, Discharge A03, RoomChange A02 and
		/// PatientDataChange A08; None adds no Event key.
		/// </summary>
		public string InsertPatientChange(string adtCommand)
		{
			string hl7Payload =
				"MSH|^~\\&|PMC|$(FacilityId)|OBMERIX|$(FacilityId)|$(DateTime)||ADT^$(Event)|$(TransactionId)|P|2.3||||||ASCII|\r\n" +
				"EVN|$(Event)|$(Date)|$(DateTime)|\r\n" +
				"PID|1|$(QMPatientId)|$(PhPatientId)||$(PatientLastName)^$(PatientFirstName)||$(DOB)|$(Gender)|||||||ENG|||||||\r\n" +
				"PV1|1|I|^$(RoomNumber)^||||^$(PhysicianLastName)^$(PhysicianFirstName)|||||||||||||||||||||||||||||||||||||$(AdmitDate)|$(DischargeDate)|\r\n";			
			InsertPatientChangeCommand cmd = new InsertPatientChangeCommand(adtCommand);
			CommandResult result = cmd.CreateResults();

			try
			{
				List<Dictionary<string, string>> hl7PayloadKeyVals = new List<Dictionary<string, string>>();

				string facilId = cmd.FirstPatient.FacilityId;
				foreach (PatientChangeData patChange in cmd.Patients)
				{
					Dictionary<string, string> keyValues = new Dictionary<string, string>();
					switch (patChange.ChangeType)
					{
						case UploadMethods.Admit: keyValues.Add("Event", "A01"); break;
						case UploadMethods.Discharge: keyValues.Add("Event", "A03"); break;
						case UploadMethods.ReAdmit: keyValues.Add("Event", "A01"); break;
						case UploadMethods.RoomChange: keyValues.Add("Event", "A02"); break;
						case UploadMethods.PatientDataChange: keyValues.Add("Event", "A08"); break;
						case UploadMethods.None: break;
					}
					
					// A discharge date is sent only for a discharge that has a departure date;
					// otherwise the field is empty.
					if (patChange.DepartureDate != null && patChange.ChangeType == UploadMethods.Discharge)
						keyValues.Add("DischargeDate", patChange.DepartureDate.Value.ToString("yyyyMMdd"));
					else
						keyValues.Add("DischargeDate", "");

					keyValues.Add("RoomNumber", patChange.Room);
					// A missing date of birth is sent as 19000101.
					keyValues.Add("DOB", patChange.DOB.HasValue ? patChange.DOB.GetValueOrDefault().ToString("yyyyMMdd") : new DateTime(1900, 1, 1).ToString("yyyyMMdd"));
					keyValues.Add("Gender", patChange.Gender);
					keyValues.Add("Date", DateTime.Today.ToString("yyyyMMdd"));
					keyValues.Add("FacilityId", patChange.FacilityId);
					keyValues.Add("PharmacyId", patChange.PharmacyId);
					keyValues.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
					keyValues.Add("TransactionId", (_transId ++).ToString());
					string[] parsedPhys = (patChange.Physician ?? "").Split(',');
					keyValues.Add("PhysicianLastName", parsedPhys.Length > 0 && !string.IsNullOrWhiteSpace(parsedPhys[0]) ? parsedPhys[0].Trim() : "");
					keyValues.Add("PhysicianFirstName", parsedPhys.Length > 1 && !string.IsNullOrWhiteSpace(parsedPhys[1]) ? parsedPhys[1].Trim() : "");
					Guid pGuid = new Guid(patChange.PatientGUID);
					keyValues.Add("QMPatientId", ProviderUtils.GetGuidHash(pGuid));
					if (string.IsNullOrWhiteSpace(patChange.PatientId))
						keyValues.Add("PhPatientId", ProviderUtils.GetGuidHash(pGuid));
					else
						keyValues.Add("PhPatientId", patChange.PatientId);
					keyValues.Add("PatientFirstName", patChange.FirstName);
					keyValues.Add("PatientLastName", patChange.LastName);
					keyValues.Add("AdmitDate", patChange.AdmitDate == null ? "" : patChange.AdmitDate.Value.ToString("yyyyMMdd"));

                    hl7PayloadKeyVals.Add(keyValues);

					string alrgPositionPattern = @"AL1|{0}|MA|^{1}|\r\n";

                    // The allergy list is split on semicolons and commas, and each non-blank entry
                    // becomes its own AL1 segment numbered from 1. "Penicillin; Sulfa," therefore
                    // gives two segments. The segments are appended after PV1 before the
                    // placeholders are filled.
                    string[] alrgList = patChange.Allergies.Split(new char[]{';', ','}, StringSplitOptions.RemoveEmptyEntries);
                    string alrgHL7="";
                    int alrgIdx = 1;
                    foreach (string alrgRaw in alrgList) {
                        if (!string.IsNullOrWhiteSpace(alrgRaw)) {
                            alrgHL7 += string.Format(alrgPositionPattern, alrgIdx, HL7Util.EncodeHL7(alrgRaw.Trim()));
                            alrgIdx += 1;
                        }
                    }

                    SendHL7Message(hl7Payload + alrgHL7, keyValues);
				}
				result.SetStatus(StatusCodeEnum.Success);
			}
			catch (NHapi.Base.HL7Exception hlExcep)
			{
				result.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", hlExcep.Message, null);
			}
			catch (System.Net.Sockets.SocketException)
			{
				result.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", null);
			}
			catch (Exception exception)
			{
				result.SetStatus(StatusCodeEnum.CriticalAppErrors, exception.GetType().Name, exception.Message, exception.StackTrace);
			}

			return result.ToXMLString();
		}

		/// <summary>
		/// Sends one order message per change, using the same error mapping as InsertReorder.
		/// DcImported becomes DC, NewManual becomes NW, and every other change type becomes XO.
		/// </summary>
		public string InsertOrderChange(string orderChangeCommand)
		{
            string hl7Payload =
                "MSH|^~\\&|PMC|$(FacilityId)|OBMERIX|$(FacilityId)|$(DateTime)||ORM^O01|$(TransactionId)|P|2.3||||||ASCII\r\n" +
                "PID|1|$(QMPatientId)|$(PhPatientId)||$(PatientLastName)^$(PatientFirstName)||$(DOB)|$(Gender)|||||||ENG|||||||\r\n" +
                "PV1|1|I||||||||||||||||||||||||||||||||||||||||||\r\n" +
                "ORC|$(Event)|$(QMOrderId)|$(RXNumber)||||^^^$(OrderStartDate)^^R^^|||^$(PrescriberLastName)^$(PrescriberFirstName)|||||\r\n" +
                "RXO|$(NDC)^$(DrugName)|0||||^$(Instructions)|^$(Instructions_Overflow)$(Comment)||G||||000|\r\n" +
                "NTE|1|P| \r\n";

			InsertOrderChangeCommand cmd = new InsertOrderChangeCommand(orderChangeCommand);
			CommandResult result = cmd.CreateResults();

			try
			{
				List<Dictionary<string, string>> hl7PayloadKeyVals = new List<Dictionary<string, string>>();


				string facilId = cmd.FirstOrder.FacilityId;
				foreach (OrderChangeData oData in cmd.Orders)
				{
					Dictionary<string, string> keyValues = new Dictionary<string, string>();
					switch (oData.ChangeType)
					{
						default: keyValues.Add("Event", "XO"); break;
						case UploadMethods.DcImported: keyValues.Add("Event", "DC"); break;
						case UploadMethods.NewManual: keyValues.Add("Event", "NW"); break;
					}

					keyValues.Add("DOB", oData.PatientDOB != null ? oData.PatientDOB.Value.ToString("yyyyMMdd") : new DateTime(1900, 1, 1).ToString("yyyyMMdd"));
					keyValues.Add("Gender", oData.PatientGender);
					keyValues.Add("FacilityId", oData.FacilityId);
					keyValues.Add("PharmacyId", oData.PharmacyId);
					keyValues.Add("DateTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
					keyValues.Add("TransactionId", (_transId ++).ToString());
					keyValues.Add("QMPatientId", ProviderUtils.GetGuidHash(new Guid(oData.PatientGUID)));
					keyValues.Add("PhPatientId", string.IsNullOrWhiteSpace(oData.PatientId) ? ProviderUtils.GetGuidHash(new Guid(oData.PatientGUID)) : oData.PatientId);
					keyValues.Add("PatientFirstName", oData.PatientFirstName);
					keyValues.Add("PatientLastName", oData.PatientLastName);
					keyValues.Add("DrugName", oData.Title);
					keyValues.Add("NDC", oData.NDC);
					keyValues.Add("QMOrderId", oData.ReferenceNo);
					keyValues.Add("RXNumber", oData.RxNumber);
					keyValues.Add("OrderStartDate_XML", oData.StartDate.Value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.FZ"));
					keyValues.Add("OrderWrittenDate_XML", oData.StartDate.Value.ToString("yyyy-MM-dd"));
					keyValues.Add("RequestorLastName", oData.UserLastName);
					keyValues.Add("RequestorFirstName", oData.UserFirstName);
					keyValues.Add("DateTime_XML", DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.FZ"));
					keyValues.Add("PharmacyNCPDPID", PharmNCPDPID);
                    keyValues.Add("PharmacyNPI", PharmNPI);
                    keyValues.Add("StoreName", PharmStoreName);
                    keyValues.Add("PatientGender", oData.PatientGender);
                    keyValues.Add("PatientDOB_XML", oData.PatientDOB == null ? "" : oData.PatientDOB.Value.ToString("yyyy-MM-dd"));                    
					keyValues.Add("PatientRoom", oData.PatientRoomNumber);

					// Collapses the numbered multi-part form "(1) ...\r\n(2) ..." into one line
					// joined by " AND ". "(1) Take 1\r\n(2) Take 2" becomes "Take 1 AND  Take 2".
					// Only parts 2 to 4 are joined this way.
					string cleanInst = oData.Instructions;
					cleanInst = cleanInst.Replace("(1)", "");
					cleanInst = cleanInst.Replace("\r\n(2)", " AND ");
					cleanInst = cleanInst.Replace("\r\n(3)", " AND ");
					cleanInst = cleanInst.Replace("\r\n(4)", " AND ");
					cleanInst = cleanInst.Trim();
					// The first 140 characters go to the instructions field, and the rest spills
					// into the comment component of the same RXO field.
					keyValues.Add("Instructions", cleanInst.Substring(0, Math.Min(140,cleanInst.Length)));

					// The next part of the instructions, at most 205 characters, becomes the
					// overflow, and the comment is cut so the two together stay within 205. A
					// 200-character instruction leaves 60 overflow characters and up to 145 for
					// the comment. Without overflow the comment is sent uncut.
					if (cleanInst.Length > 140) {
						string overFlow = cleanInst.Substring(140, Math.Min(cleanInst.Length-140,205));
						keyValues.Add("Instructions_Overflow", overFlow);
						string comment = " END Request from " + oData.User + ": " + oData.Notes;
						comment = comment.Substring(0, Math.Min(205 - overFlow.Length, comment.Length));
						keyValues.Add("Comment", comment);
					}
					else {
						keyValues.Add("Instructions_Overflow", "");
						keyValues.Add("Comment", " Request from " + oData.User + ": " + oData.Notes);
					}
					keyValues.Add("OrderStartDate", oData.StartDate.Value.ToString("yyyyMMddHHmmss"));

					string[] parsedPhys = (oData.Prescriber ?? "").Split(',');
					keyValues.Add("PrescriberLastName", parsedPhys.Length > 0 && !string.IsNullOrWhiteSpace(parsedPhys[0]) ? parsedPhys[0].Trim() : oData.UserLastName);
					keyValues.Add("PrescriberFirstName", parsedPhys.Length > 1 && !string.IsNullOrWhiteSpace(parsedPhys[1]) ? parsedPhys[1].Trim() : oData.UserFirstName);
					keyValues.Add("PrescriberNPI", "0000000000");

                    hl7PayloadKeyVals.Add(keyValues);
                    
                    if (UseNCPDP) {
                        SendNCPDPMessage(Properties.Resource.NEWRX, keyValues);                        
                    } else {
                        SendHL7Message(hl7Payload, keyValues);
                    }
                }
				result.SetStatus(StatusCodeEnum.Success);
			}
			catch (NHapi.Base.HL7Exception hlExcep)
			{
				result.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", hlExcep.Message, null);
			}
			catch (System.Net.Sockets.SocketException)
			{
                result.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", null);
			}
			catch (Exception exception)
			{
				result.SetStatus(StatusCodeEnum.CriticalAppErrors, exception.GetType().Name, exception.Message, exception.StackTrace);
			}

			return result.ToXMLString();
		}

		public UserControl UploadConfigPanel
		{
			get { return null; }
		}

		#endregion

        /// <summary>
        /// Every $(Key) is replaced by its HL7-escaped value, and placeholders with no matching key
        /// are left as they are. Only TimeoutException is retried: three attempts with 5-second
        /// pauses, then the last timeout is rethrown. Any other exception leaves at once.
        /// </summary>
        public void SendHL7Message(string HL7Template, Dictionary<string, string> keyValues)
        {
            // loop thru and insert into the outbound message template
			string hl7MsgPayload = HL7Template;
            foreach (KeyValuePair<string, string> kv in keyValues)
				hl7MsgPayload = hl7MsgPayload.Replace("$(" + kv.Key + ")", HL7Util.EncodeHL7(kv.Value));


			int retries = 3;
			while (retries > 0)
			{
                try {
                    // In disk mode each payload is appended to hl7_output.log followed by a blank
                    // line, and no acknowledgement is checked.
                    if (WriteUploadsToDisk)
                        File.AppendAllText(Path.Combine(ActivityLog.LogDirectory, "hl7_output.log"), hl7MsgPayload + "\r\n\r\n");
                    else
                    {

                        BasicHttpBinding secureBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                        EndpointAddress secureEndpointAddress = new EndpointAddress(WebServiceUrl);
                        HL7SoapClient ws = new HL7SoapClient(secureBinding, secureEndpointAddress);

                        byte[] messageData = Encoding.UTF8.GetBytes(hl7MsgPayload);
                        // submitMessage replaces the byte array with the reply, which is decoded
                        // as UTF-8 and checked below.
                        ws.submitMessage(WebServiceUsername, WebServicePassword, ref messageData);
                        string returnMsg = Encoding.UTF8.GetString(messageData);

                        // Success means the reply contains "MSA|AA|" anywhere. The HL7Exception
                        // thrown otherwise is not caught by this loop, so it reaches the caller
                        // without a retry.
                        if (!returnMsg.Contains("MSA|AA|"))
                        {
                            retries = 0;
                            throw new NHapi.Base.HL7Exception(returnMsg);
                        }
					}
					break;
                } catch (System.TimeoutException exc) {
                    retries--;
                    Trace(1, string.Format("Error Sending Msg with Error: {0} -- Retries Left: {1}", exc.Message, retries));
					if (retries > 0)
						Thread.Sleep(5000);
					else
						throw;
				}
			}
        }


        /// <summary>
        /// Fills an NCPDP XML template with XML-escaped values and posts it in a RequestContract.
        /// It retries timeouts exactly as SendHL7Message does, and treats any status other than 000
        /// as a failure.
        /// </summary>
        public void SendNCPDPMessage(string NCPDPTemplate, Dictionary<string, string> keyValues)
        {
            string ncpdpMsgPayload = NCPDPTemplate;

            foreach (KeyValuePair<string, string> kv in keyValues)
				ncpdpMsgPayload = ncpdpMsgPayload.Replace("$(" + kv.Key + ")", XMLUtil.EncodeXml(kv.Value));


			int retries = 3;
			while (retries > 0)
			{
                try {
                    // In disk mode each message gets its own file, named with a millisecond
                    // timestamp so consecutive messages do not share a file.
                    if (WriteUploadsToDisk)
                        File.AppendAllText(Path.Combine(ActivityLog.LogDirectory, "NCPDP_output_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml"), ncpdpMsgPayload + "\r\n\r\n");
                    else
                    {
                        BasicHttpBinding secureBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                        EndpointAddress secureEndpointAddress = new EndpointAddress(WebServiceUrl);
                        IncomingOrderClient ws = new IncomingOrderClient(secureBinding, secureEndpointAddress);

                        byte[] messageData = Encoding.UTF8.GetBytes(ncpdpMsgPayload);

						EldetraNCPDP.RequestContract newMessage = new EldetraNCPDP.RequestContract() {
							UserName = WebServiceUsername,
							Password = WebServicePassword,
							XmlMessage = ncpdpMsgPayload
						};

						EldetraNCPDP.ResponseContract response = ws.GetIncomingOrders(newMessage);

						XmlDocument doc = new XmlDocument();
						// With no resolver set, loading the reply does not fetch external DTDs or
						// entities.
						doc.XmlResolver = null;
						doc.LoadXml(response.Message);
						XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
						nsm.AddNamespace("ns", "http://www.ncpdp.org/schema/SCRIPT");

						// The status code is read first with a namespaced Code element, then with
						// an unqualified Code under a namespaced Status. The first query's null
						// default is what lets the fallback run.
						string msgCd = XMLUtil.GetNodeValue(doc.DocumentElement, nsm, "//ns:Status/ns:Code", null) ?? XMLUtil.GetNodeValue(doc.DocumentElement, nsm, "//ns:Status/Code", "");
						string descCd = XMLUtil.GetNodeValue(doc.DocumentElement, nsm, "//ns:Error/ns:DescriptionCode", "");
						string descStr = XMLUtil.GetNodeValue(doc.DocumentElement, nsm, "//DescriptionCode/string", "");

						// The raw-text check accepts a 000 code that both queries missed. A
						// failure produces "[code:description code] description" in a plain
						// Exception, which callers report as CriticalAppErrors.
						if (msgCd != "000" && !response.Message.Contains("<Code>000</Code>"))
						{
							retries = 0;
							throw new Exception(string.Format("[{0}:{1}] {2}", msgCd, descCd, descStr));
                        }
					}
					break;
				}
				catch (System.TimeoutException exc)
				{
					retries--;
					Trace(1, string.Format("Error Sending Msg with Error: {0} -- Retries Left: {1}", exc.Message, retries));
					if (retries > 0)
						Thread.Sleep(5000);
					else
						throw;
				}
			}
        }
    }
#pragma warning restore CS0618
}
