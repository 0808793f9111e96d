/*
 * Runs an HL7 v2.5 pharmacy interface that listens on a socket, builds acknowledgements, maps ADT
 * and pharmacy order messages onto patient, treatment and schedule records, and sends reorder
 * messages to a second pharmacy endpoint. StartMonitor opens the listening socket and routes each
 * raw message through HandleReceivedMessage into the base provider's raw-message handler. The
 * overrides here refine patient activity, room numbers, order fields and acknowledgements.
 * PopulateOrderData hands each TQ1 segment to AppendSchedule, which relies on GetAllTimeValues and
 * CalculateScheduleDays. Settings live in Config as strings, with flags stored as "Y"/"N"; the
 * custom time-code list is cached until Reset, and one static counter numbers every reorder
 * message.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

using NHapi.Model.V25.Message;
using NHapi.Model.V25.Segment;
using NHapi.Model.V25.Datatype;
using NHapi.Base;
using NHapi.Base.Model;
using NHapi.Base.Parser;

using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataProvider.HL7.Standard.Segments;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Standard
{
	public class GalsaNexHL7DataProvider : BaseHL7EventProvider_25, IUploadDataProvider, ICoreProvider
	{
		#region Config Settings
		
		/// <summary>
		/// Used both as the address the listening socket connects to and as the target of the test
		/// message sender.
		/// </summary>
		public string IPAddress
		{
			get { return Config.GetValue("IPAddress", "localhost"); }
			set { Config.SetValue("IPAddress", value); }
		}
		
		public int ListenPortNumber
		{
			// Stored under the key "ListenProtNumber"; getter and setter must keep that exact key.
			// int.Parse throws if the stored text is not an integer.
			get { return int.Parse(Config.GetValue("ListenProtNumber", "6001")); }
			set { Config.SetValue("ListenProtNumber", value.ToString()); }
		}
	
		public bool IncludeFloorIndicator
		{
			// Only the exact string "Y" reads as true, so values such as "y" or "Yes" read as
			// false.
			get { return Config.GetValue("IncludeFloorIndicator", "Y") == "Y"; }
			set { Config.SetValue("IncludeFloorIndicator", value ? "Y" : "N"); }
		}

		public bool IncludeBedIndicator
		{
			get { return Config.GetValue("IncludeBedIndicator", "Y") == "Y"; }
			set { Config.SetValue("IncludeBedIndicator", value ? "Y" : "N"); }
		}
		
		/// <summary>
		/// When true, PopulateOrderData also copies the ORC effective date into CycleStartDate.
		/// </summary>
		public bool TreatStartDateAsCycleDate
		{
			get { return Config.GetValue("TreatStartDateAsCycleDate", "N") == "Y"; }
			set { Config.SetValue("TreatStartDateAsCycleDate", value ? "Y" : "N"); }
		}
		
		public bool UseCaCeAckCodes
		{
			// Chooses the CA/CE acknowledgement codes in GetReplyMsg instead of AA/AE.
			get { return Config.GetValue("UseCaCeAckCodes", "N") == "Y"; }
			set { Config.SetValue("UseCaCeAckCodes", value ? "Y" : "N"); }
		}

		public bool SuppressErrorResponse
		{
			// When true, failed messages are still acknowledged with the positive code.
			get { return Config.GetValue("SuppressErrorResponse", "N") == "Y"; }
			set { Config.SetValue("SuppressErrorResponse", value ? "Y" : "N"); }
		}
		
		public bool SupportCommonTimes
		{
			// When true, AppendSchedule still adds a schedule for an admin time code the flag
			// lookup rejects; it is added with its error issue attached.
			get { return Config.GetValue("SupportCommonTimes", "N") == "Y"; }
			set { Config.SetValue("SupportCommonTimes", value ? "Y" : "N"); }
		}
		
		public string BarCodeRegEx
		{
			// An empty or whitespace pattern turns barcode trimming off; otherwise the first regex
			// match replaces the barcode.
			get { return Config.GetValue("BarCodeRegEx", ""); }
			set { Config.SetValue("BarCodeRegEx", value); }
		}
		
		public bool IgnoreFutureStart
		{
			// When true, a start date more than one day after today is pulled back to today.
			get { return Config.GetValue("IgnoreFutureStart", "N") == "Y"; }
			set { Config.SetValue("IgnoreFutureStart", value ? "Y" : "N"); }
		}

		public bool IgnoreFutureStartRenewalsOnly
		{
			// Narrows IgnoreFutureStart to orders that carry an old RX number from the ZQM
			// segment.
			get { return Config.GetValue("IgnoreFutureStartRenewalsOnly", "N") == "Y"; }
			set { Config.SetValue("IgnoreFutureStartRenewalsOnly", value ? "Y" : "N"); }
		}
		
		public bool IgnoreOldRXNumbers
		{
			// Defaults to "Y"; when on, every order gets PreventOldRxProcessing set.
			get { return Config.GetValue("IgnoreOldRXNumbers", "Y") == "Y"; }
			set { Config.SetValue("IgnoreOldRXNumbers", value ? "Y" : "N"); }
		}

		public bool AllowDobUpdate
		{
			get { return Config.GetValue("AllowDobUpdate", "N") == "Y"; }
			set { Config.SetValue("AllowDobUpdate", value ? "Y" : "N"); }
		}
		
		public bool OnlyUpdatePatientFromAdt
		{
			get { return Config.GetValue("OnlyUpdatePatientFromAdt", "N") == "Y"; }
			set { Config.SetValue("OnlyUpdatePatientFromAdt", value ? "Y" : "N"); }
		}

		public bool AllowA08ToCreatePatient
		{
			// Decides whether an A08 update's active status counts as authoritative.
			get { return Config.GetValue("AllowA08ToCreatePatient", "N") == "Y"; }
			set { Config.SetValue("AllowA08ToCreatePatient", value ? "Y" : "N"); }
		}
		
		public bool AllowOverrideExistingOrders
		{
			get { return Config.GetValue("AllowOverrideExistingOrders", "N") == "Y"; }
			set { Config.SetValue("AllowOverrideExistingOrders", value ? "Y" : "N"); }
		}

		public TimeCodeList CustomTimeCodes
		{
			get {
				// Built lazily from the TimeCodeList config node. When the node is absent or
				// parsing throws, the error is traced, the cache stays null and the next access
				// tries again. Reset clears the cache so the config is reread.
				if (_customTimeCodes == null)
				{
					try {
						XmlNode node = Config.GetNode("TimeCodeList", true);
						if (node != null)
						{
							_customTimeCodes = new TimeCodeList(node);
						}
					} catch (Exception ex) {
						System.Diagnostics.Trace.WriteLine("Failed to get Custom Time Codes: " + ex.Message);
					}
				}
				return _customTimeCodes;
			}
		}
		
		public string Hl7ReceiverName
		{
			// Sent as the receiving application in reorder MSH segments; DefaultPharmacyId below
			// fills the receiving facility.
			get { return Config.GetValue("Hl7ReceiverName", "Default"); }
			set { Config.SetValue("Hl7ReceiverName", value); }
		}
		
		public string DefaultPharmacyId
		{
			get { return Config.GetValue("DefaultPharmacyId", "" ); }
			set { Config.SetValue("DefaultPharmacyId", value); }
		}
		
		public string ReorderIpAddress
		{
			// Reorders go to this separate endpoint; InsertReorder throws before connecting if it
			// is empty.
			get { return Config.GetValue("ReorderIPAddress", "localhost"); }
			set { Config.SetValue("ReorderIPAddress", value); }
		}

		public int ReorderPortNumber
		{
			get { return int.Parse(Config.GetValue("ReorderPortNumber", "6002")); }
			set { Config.SetValue("ReorderPortNumber", value.ToString()); }
		}

		public bool UseMLLPformat
		{
			// Defaults to "Y"; wraps outgoing messages in MLLP framing: a 0x0B start byte, then
			// 0x1C and a carriage return at the end.
			get { return Config.GetValue("UseMLLPformat", "Y") == "Y"; }
			set { Config.SetValue("UseMLLPformat", value ? "Y" : "N"); }
		}
		
		#endregion
		

		/// <summary>
		/// Seeded once per process and shared by all instances; each reorder message control ID
		/// takes the next value.
		/// </summary>
		static int _transId = ProviderUtils.GetTransactionIdSeed();

		/// <summary>
		/// A non-null socket is what IsMonitorActive reports as an active monitor.
		/// </summary>
		SocketClient _hl7Socket = null;
		HL7TestMessageSender _msgSender = null;
		ConfigurationPanel _configPanel = null;
		TimeCodeList _customTimeCodes = null;

		
		public GalsaNexHL7DataProvider() : base("QM")
		{
		}

		public override void Reset ()
		{
			base.Reset ();
			// Dropping the cached list makes CustomTimeCodes reread the config on next use.
			_customTimeCodes = null;
		}
		
		public override bool IsMonitorActive {
			get { return _hl7Socket != null; }
		}
		
		public override void StartMonitor()
		{
			// The socket is created once and left running on repeated calls. The test sender is
			// always disposed and, when an input file is set, recreated, so each call replays the
			// file.
			if(_hl7Socket == null)
			{
				_hl7Socket = new SocketClient(IPAddress, ListenPortNumber);
				_hl7Socket.HandleMessage += new SocketClient.HandleMessageEventHandler(this.HandleReceivedMessage);
				_hl7Socket.LeaveConnectionOpen = true;
				_hl7Socket.StartListening();
			}
			
			if(_msgSender != null)
			{
				_msgSender.Dispose();
				_msgSender = null;
			}
			
			if (!string.IsNullOrEmpty(this.InputMessageFile))
			{
				_msgSender = new HL7TestMessageSender(this.InputMessageFile);
				_msgSender.Start(IPAddress, ListenPortNumber, 50);
			}
			
			base.StartMonitor();
		}
		
		public string HandleReceivedMessage(string incomingMessage)
		{
			// Socket callback; returns whatever the base raw-message handler produces for the
			// received text.
			return base.HandleRawHL7Message(incomingMessage);
		}
		
		protected override string GetReplyMsg (string incomingMsg, bool success, BaseHL7EventProvider.ErrorInfo error)
		{
			string msgType = "";
			string controlId = "";
			string senderApp = "";
			string senderFacility = "";
			
			// Checking the first ten characters lets an MLLP start byte precede "MSH|". When the
			// check fails, every field stays empty.
			if (incomingMsg.Length > 10 && incomingMsg.Substring(0,10).Contains("MSH|"))
			{
				// Because MSH-1 is the '|' itself, array index n holds field MSH-(n+1): msh[9] is
				// MSH-10, msh[2] is MSH-3, msh[3] is MSH-4 and msh[5] is MSH-6. At least ten
				// fields are assumed.
				var msh = incomingMsg.Split(new char[] { '|' });
				msgType = msh[9];
				senderFacility = msh[2];
				senderApp = msh[3];
				controlId = msh[5];
			}
			
			// Traced through the variables, the reply moves incoming MSH-6 into MSH-4, MSH-3 into
			// MSH-5 and MSH-4 into MSH-6, and echoes incoming MSH-10 in both MSH-10 and MSA-2. The
			// error object's text goes into MSA-3.
			string msgString = "MSH|^~\\&|GalsaNex|{5}|{6}|{7}|{0}||{4}|{1}|P|2.5|\r"
								+ "MSA|{2}|{1}|{3}||||\r";

			// Framing is also applied when the sender used MLLP, even if UseMLLPformat is off.
			if (UseMLLPformat || incomingMsg.StartsWith(((char)11).ToString()))
			{
				msgString = ((char)11)+msgString+((char)28)+"\r";
			}
			
			// The || binds before ?:, so the test is (success || SuppressErrorResponse). For
			// example, success=false with suppression on and CA/CE off gives "AA"; with
			// suppression off it gives "AE".
			var successPart = success || SuppressErrorResponse ? (UseCaCeAckCodes ? "CA" : "AA") : (UseCaCeAckCodes ? "CE" : "AE");
			
			return string.Format(msgString,
			                        DateTime.Now.ToString("yyyyMMddHHmmss"),
			                        msgType,
			                        successPart,
			                        error,
			                        "ACK^O01",
			                        controlId,
			                        senderFacility,
			                        senderApp);
		}


		protected override bool PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg, IMessage msg, BaseHL7EventProvider.MessageInfo msgInfo)
		{
			// Base mapping runs first; only IsActive, IsActiveIsAuthoritative and DepartureDate
			// are adjusted here, by event type.
			base.PopulatePatientData (patient, PIDseg, PVseg, msg, msgInfo);
			
			// A03 and A23 mark the patient inactive. Departure defaults to now and is replaced by
			// the first PV1-45 discharge time when one is present.
			if (msgInfo.MsgType.Contains("ADT^A03") || msgInfo.MsgType.Contains("ADT^A23"))
			{
				patient.IsActive = false;
				patient.DepartureDate = System.DateTime.Now;
				if (PVseg.DischargeDateTimeRepetitionsUsed > 0)
				{
					patient.DepartureDate = PVseg.GetDischargeDateTime(0).Time.GetAsDate();
				}
			}
			else if (msgInfo.MsgType.Contains("ADT^A08") && PVseg.DischargeDateTimeRepetitionsUsed == 0)
			{
				patient.IsActive = true;
				patient.IsActiveIsAuthoritative = this.AllowA08ToCreatePatient;
			}
			else if (msgInfo.MsgType.Contains("ADT^A01"))
			{
				patient.IsActive = true;
				patient.IsActiveIsAuthoritative = true;
			}
			
			return true;
		}

		protected override string GetRoomNumber(string floor, string room, string bed)
		{
			// For floor "2", room "15", bed "B" with both indicators on, the result is "215-B";
			// with the floor indicator off and no bed, it is "15".
			string roomNo = (IncludeFloorIndicator ? floor : "") + room;
			if (IncludeBedIndicator && !string.IsNullOrEmpty(bed))
			{
				roomNo = roomNo + "-" + bed;
			}
			return roomNo;
		}
		
		/// <summary>
		/// Populates a treatment with data from an RXE segment
		/// </summary>
		/// <param name="newItem">the TreatmentData object to populate</param>
		/// <param name="RXEseg">the RXE segment to parse</param>
		/// <param name="TQsegs"> the collection of TQ1 segments to parse</param>
		/// <param name="eventType">The message event type</param>
		/// <param name="msg"></param>
		/// <returns>true to commit to the database, false to ignore this item.</returns>
		protected override bool PopulateOrderData(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
		{
			// Never changed below, so the method returns false only through the hold and cancel
			// early returns.
			bool success = true;
			// The custom ZQM segment is wrapped when present; its values are applied after the
			// ORC/RXE mapping, so they take precedence.
			var zqm = FindFirstSegment<GenericSegment>(msg, "ZQM");
			ZQM zqmSeg = null;
			
			if (zqm != null)
			{
				zqmSeg = new ZQM(zqm);
			}
			
			newItem.AllowTypeChange = true;
			
			if (IsValidDateValue(ORCseg.OrderEffectiveDateTime.Time.Value))
			{
				newItem.StartDate = ORCseg.OrderEffectiveDateTime.Time.GetAsDate();
				if (this.TreatStartDateAsCycleDate)
				{
					newItem.CycleStartDate = newItem.StartDate;
				}
			}
			
			newItem.OrderControl = ORCseg.OrderControl.Value;
			// DC is recorded before the hold and cancel checks. Later TQ1 end dates are skipped
			// for DC, so today's end date stands.
			if (ORCseg.OrderControl.Value == "DC")
			{
				// regardless of data, set orders discontinued now
				newItem.EndDate = DateTime.Today;
				newItem.KeepOlderEndDate = true;
			}
			
			ID orderStatus = ORCseg.OrderStatus;
			
			// Fields already set on newItem remain when the method returns false here.
			if (orderStatus != null && orderStatus.Value?.Equals("HD", StringComparison.OrdinalIgnoreCase) == true)
			{
				// don't process entered order (saved but not released?)
				newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
				return false;
			}
			
			if (ORCseg.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
			{
				newItem.SetFlag(ProcessingFlags.OrderIgnoreHold);
				return false;			
			}
			
			// The unique id comes from ORC-3, the RX code from RXE-15, and the barcode defaults to
			// the RX number until ZQM or the regex replace it.
			newItem.UniqueId = ORCseg.FillerOrderNumber.EntityIdentifier.Value;
			newItem.RXCode = RXEseg.PrescriptionNumber.Value;
			newItem.BarCode = newItem.RXCode;
			CE giveCodeCE = RXEseg.GiveCode;
			newItem.Title = giveCodeCE.Text.Value;
			if (!string.IsNullOrEmpty(giveCodeCE.Identifier.Value))
			{
				newItem.NDCNumber = giveCodeCE.Identifier.Value;
			}
			
			//native name is Pharmaceutical Substance Alternative... a bit random...
			if (RXEseg.PharmaceuticalSubstanceAlternativeRepetitionsUsed > 0)
			{
				CWE substAlt = RXEseg.GetPharmaceuticalSubstanceAlternative(0);
				newItem.GenericEquivalent = substAlt.Text.Value;								
			}
			
			newItem.AllowScheduleCreation = true;
			// Falls back to the RXE-7 identifier when the text is empty; TQ1 instructions may
			// replace this further down.
			newItem.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Text.Value;
			if (string.IsNullOrEmpty(newItem.Instructions))
			{
				newItem.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Identifier.Value;
			}
			newItem.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
			newItem.UnitSize = RXEseg.GiveStrength.Value;
			if (RXEseg.GiveStrengthUnits.Identifier.Value != null)
			{
				// Joined without a separator, so strength "500" with units "MG" gives "500MG".
				newItem.UnitSize = newItem.UnitSize + RXEseg.GiveStrengthUnits.Identifier.Value;
			}
			base.DecodeControlledSubstanceCode(RXEseg.ControlledSubstanceSchedule.Identifier.Value, newItem);
			
			string pharmOrderType = RXEseg.PharmacyOrderType.Value;
			
			// Any other order type leaves all three flags false.
			newItem.IsTreatment = pharmOrderType == "T";
			newItem.IsVitalSign = pharmOrderType == "V";
			newItem.IsStandingOrder = pharmOrderType == "A";
			
			//Diagnosis Name & Code
			string[] diagsFromMsg = GetDiagnosisFromMessage(msg, "DG");
			if (diagsFromMsg.Length > 0)
			{
				newItem.Diagnosis = string.Join(", ", diagsFromMsg);
			}
			newItem.DiagnosisCode = base.GetDiagnosisCode(msg);
			
			// list of instructions found in TQ segments 
			List<string> instructions = new List<string>();
						
			// some providers put start date in TQ1
			BaseHL7EventProvider_25.ApplyStartDateFromTQ1(newItem, TQsegs, false);
						
			// A single TQ1 schedules the treatment itself; any other count builds one split per
			// TQ1. With zero TQ1 segments the loop adds nothing, and the Length > 0 guard leaves
			// EndDate untouched.
			if (TQsegs.Length == 1)
			{
				TQ1 TQseg = (TQ1)TQsegs[0];

				// override administration times with ones from TQ1
				instructions.Add(TQseg.TextInstruction.Value);								
				bool isPRN;
				AppendSchedule(newItem, null, TQseg, out isPRN);
				newItem.IsPRN = isPRN;
				
				if (TQseg.EndDateTime.Time.Value != null && !newItem.OrderControl.Equals("DC"))
				{
					newItem.EndDate = TQseg.EndDateTime.Time.GetAsDate();
				}
				// TQ1 start is used only when the ORC gave no date from 1990 on and the value does
				// not begin with "00".
				if (TQseg.StartDateTime.Time.Value != null && !TQseg.StartDateTime.Time.Value.StartsWith("00") && newItem.StartDate < new DateTime(1990, 1, 1))
				{
					newItem.StartDate = TQseg.StartDateTime.Time.GetAsDate();
				}				
			}
			else
			{
				// track the latest batch end date, so that treatment can be ended after the last one stops
				DateTime latestBatchEndDate = DateTime.MinValue;
				foreach (IStructure elem in TQsegs)
				{
					TQ1 TQseg = (TQ1)elem;
					SplitData subTreat = newItem.Splits.CreateNew();
					// Numbered from the current split count plus one, giving ids such as "SPLIT_1"
					// for an empty list.
					subTreat.SeqNo = newItem.Splits.Count + 1;
					subTreat.UniqueId = "SPLIT_" + subTreat.SeqNo;
					
					// add time for each part..
					subTreat.Instructions = TQseg.TextInstruction.Value;
					
					//override administration times with ones from TQ1
					if (TQseg.StartDateTime.Time.Value != null && !TQseg.StartDateTime.Time.Value.StartsWith("00") && TQseg.StartDateTime.Time.GetAsDate() != newItem.StartDate)
					{
						subTreat.StartDate = TQseg.StartDateTime.Time.GetAsDate();
					}
					
					instructions.Add(TQseg.TextInstruction.Value);
					
					bool isPRN;
					AppendSchedule(newItem, subTreat, TQseg, out isPRN);
					subTreat.IsPRN = isPRN;
					
					// An open-ended split, or any split of a DC order, sets the tracker to
					// MaxValue, and that blocks the treatment end update below. For example,
					// splits ending on the 3rd and the 10th give an EndDate of the 10th.
					if (TQseg.EndDateTime.Time.Value != null && !newItem.OrderControl.Equals("DC"))
					{
						DateTime endDate = TQseg.EndDateTime.Time.GetAsDate();
						latestBatchEndDate = (endDate > latestBatchEndDate) ? endDate : latestBatchEndDate;
						subTreat.EndDate = endDate;
					}
					else
					{
						latestBatchEndDate = DateTime.MaxValue;
					}

					newItem.Splits.Add(subTreat);
				}
				
				if (TQsegs.Length > 0 && latestBatchEndDate < DateTime.MaxValue && !newItem.OrderControl.Equals("DC"))
				{
					newItem.EndDate = latestBatchEndDate;
				}
			}
			
			// Entries are merged only if at least one is non-empty. Several are numbered line by
			// line, so "Take AM" and "Take PM" become "(1) Take AM\r\n(2) Take PM".
			if (instructions.FirstOrDefault(s => !string.IsNullOrEmpty(s)) != null)
			{
				if (instructions.Count == 1)
				{
					newItem.Instructions = instructions[0];
				}
				else if (instructions.Count > 1)
				{
					newItem.Instructions = "";
					for (int i = 0; i < instructions.Count; i++)
					{
						newItem.Instructions += (string.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") + string.Format("({0}) {1}", i+1, instructions[i]);
					}
				}
			}
			
			if (zqmSeg != null)
			{
				if (!string.IsNullOrEmpty(zqmSeg.BarCode))
				{
					newItem.BarCode = zqmSeg.BarCode;
				}
				if (!string.IsNullOrEmpty(zqmSeg.InternalOrderId))
				{
					newItem.UniqueId = zqmSeg.InternalOrderId;
				}
				if (!string.IsNullOrEmpty(zqmSeg.OldRXNumber))
				{
					newItem.OldRXCode = zqmSeg.OldRXNumber;
				}
				
				// Null ZQM values keep the current RecordSite and IsSelfAdmin.
				newItem.RecordSite = zqmSeg.RecordSite ?? newItem.RecordSite;
				newItem.IsSelfAdmin = zqmSeg.SelfAdmin ?? newItem.IsSelfAdmin;
				
				// Vitals fill four slots in order; any further ones are traced and dropped.
				foreach (var vital in zqmSeg.VitalsToRecord)
				{
					if (string.IsNullOrEmpty(newItem.RecordVitalName))
					{
						newItem.RecordVitalName = vital;
					}
					else if (string.IsNullOrEmpty(newItem.RecordVitalName2))
					{
						newItem.RecordVitalName2 = vital;
					}
					else if (string.IsNullOrEmpty(newItem.RecordVitalName3))
					{
						newItem.RecordVitalName3 = vital;
					}
					else if (string.IsNullOrEmpty(newItem.RecordVitalName4))
					{
						newItem.RecordVitalName4 = vital;
					}
					else
					{
						Trace(ActivityLog.LogLevel.Error, "Vital '" + vital + "' cannot be added since 2 vitals already exist.");
					}
				}
				
				newItem.HazardLevel = zqmSeg.HazardLevel;
			}
			
			// fix some date issues
			if (newItem.StartDate.Year < 1990)
			{
				newItem.CycleStartDate = DateTime.Today;
			}
			else if (newItem.StartDate > DateTime.Today.AddDays(1) && this.IgnoreFutureStart)
			{
				// Reads as (renewals-only and has old RX) or (not renewals-only). With
				// renewals-only on and no OldRXCode, the future start is kept.
				if (this.IgnoreFutureStartRenewalsOnly && !string.IsNullOrEmpty(newItem.OldRXCode) || !this.IgnoreFutureStartRenewalsOnly)
				{
					newItem.StartDate = DateTime.Today;
					if (newItem.CycleStartDate != null && newItem.CycleStartDate > DateTime.Today.AddDays(1))
					{
						newItem.CycleStartDate = DateTime.Today;
					}
				}
			}
			
			// An end before the start becomes start plus five minutes, so the order never ends
			// before it begins.
			if (newItem.EndDate < newItem.StartDate)
			{
				newItem.EndDate = newItem.StartDate.AddMinutes(5);
			}
			
			if(!string.IsNullOrWhiteSpace(this.BarCodeRegEx) && !string.IsNullOrEmpty(newItem.BarCode))
			{
				Match m = Regex.Match(newItem.BarCode, this.BarCodeRegEx);
				if (m != null && m.Success)
				{
					newItem.BarCode = m.Value;
				}
			}
			
			if (this.IgnoreOldRXNumbers)
			{
				newItem.PreventOldRxProcessing = true;
			}
			
			var rxrSeg = FindFirstSegment<RXR>(msg, "RXR");
			if (rxrSeg != null)
			{
				// Only a non-empty RXR route text replaces the current route.
				if (rxrSeg.Route != null && !string.IsNullOrEmpty(rxrSeg.Route.Text.Value))
				{
					newItem.Route = rxrSeg.Route.Text.Value;
				}
			}
			
			// RXE-40 dispensing pharmacy text, when present, names the supplier.
			string facility = RXEseg.DispensingPharmacy.Text.Value;
			if (!string.IsNullOrEmpty(facility))
			{
				newItem.MedicationSupplierName = facility;
			}
			
			return success;
		}
		
		private void AppendSchedule(TreatmentData newItem, SplitData newSplit, TQ1 TQseg, out bool isPRN)
		{
			// Serves as the template schedule; each accepted explicit time below gets its own
			// clone of it.
			ScheduleData schedData = newItem.Schedules.CreateNew();
			
			if (!String.IsNullOrEmpty(TQseg.Quantity.Quantity.Value))
			{
				decimal dosageDec;
				// Parsed with the invariant culture, so "1.5" gives 1.5; text that fails to parse
				// leaves Dosage unset and adds an error issue.
				if (Decimal.TryParse(TQseg.Quantity.Quantity.Value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dosageDec))
				{
					schedData.Dosage = dosageDec;
				}
				else
				{
					newItem.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Dosage invalid, cannot convert '" + TQseg.Quantity.Quantity.Value + "' to decimal");
				}
			}
			
			// TQ1-3 codes are space-separated, so "BID PRN" gives two codes; a null value gives a
			// single empty code.
			string[] hoaCodes = (TQseg.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value ?? "").Split(' ');
			
			// Assigned on every call, so with several TQ1 segments the last one decides IsSupply.
			newItem.IsSupply = hoaCodes.Any(c => c.Equals("SUPPLY", StringComparison.OrdinalIgnoreCase));
			
			// Day rules are anchored to the split's own start when it has one, otherwise to the
			// treatment start.
			CalculateScheduleDays(hoaCodes, schedData, newSplit != null && newSplit.StartDate.HasValue ? newSplit.StartDate.Value : newItem.StartDate, out isPRN);
			
			if (TQseg.ExplicitTimeRepetitionsUsed > 0)
			{
				var cleanupList = new List<string>();
				
				ScheduleDataList childSchedList = newSplit != null ? newSplit.Schedules : newItem.Schedules;
				foreach (TM tmElem in TQseg.GetExplicitTime())
				{
					foreach (string code in GetAllTimeValues(tmElem.Value))
					{
						string codeMessage = "";
						DateTime? timeOfDayEnd = null;
						// A code yielding neither a time nor a message is skipped entirely.
						DateTime? timeOfDay = ProviderUtils.CalculateAdminTime(code, ref codeMessage, ref timeOfDayEnd);
						
						// if time is null but message is entered, then this is a meaningful code, so treat it as a timed event
						// for error reporting.  if time is null and message is empty, then a custom code was used already.
						
						if (timeOfDay != null || codeMessage.Length > 0)
						{
							ScheduleData schedCopy = schedData.Clone();
							schedCopy.TimeCode = code;
							
							if (timeOfDay != null)
							{
								schedCopy.TimeOfDay = timeOfDay.Value;
								schedCopy.TimeOfDayEnd = timeOfDayEnd;
							}
							
							//these seem to always be a single code per time.
							if (codeMessage.Length > 0)
							{
								// A code that ApplyAdminTimeFlag accepts is treated as a flag
								// (possibly setting isPRN) and adds no schedule. A rejected code
								// is listed, gets an error issue and is added only under
								// SupportCommonTimes.
								if (!ProviderUtils.ApplyAdminTimeFlag(code, newItem, ref isPRN))
								{
									cleanupList.Add(code);
									schedCopy.ValidationIssues.AddIssue(ValidationIssueLevel.Error, codeMessage);
									Trace(ActivityLog.LogLevel.Error, "Admin Time '" + code + "' Invalid!");
									
									// exclude only non-common codes that result in errors
									if (this.SupportCommonTimes)
									{
										childSchedList.Add(schedCopy);
									}
								}
							} else {
								childSchedList.Add(schedCopy);
							}
						}
					}
				}
				// The list is cleaned before the warning, and the warning is attached to the split
				// when there is one, otherwise to the treatment.
				ProviderUtils.CleanInvalidAdminTimes(cleanupList);
				if (cleanupList.Count > 0)
				{
					(newSplit ?? (DataItemBase)newItem).ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Unrecognized Admin Times Specified: " + string.Join(",", cleanupList.ToArray()));
				}
			}
		}
		
		private string[] GetAllTimeValues(string rawValues)
		{
			List<string> allValues = new List<string>();
			
			// copy reference in case the handle must be recreate later.
			_customTimeCodes = CustomTimeCodes;

			// Blank entries are dropped, but kept entries are not trimmed, so "0800, 2000" yields
			// "0800" and " 2000".
			foreach (string v in rawValues.Split(','))
			{
				if (v.Trim() != "")
				{
					TimeCode codeFromList = null;
					if (_customTimeCodes != null)
					{
						codeFromList = CustomTimeCodes[v];
					}
					// A code defined in the custom list is replaced by all of its times of day;
					// any other code passes through unchanged.
					if (codeFromList != null)
					{
						allValues.AddRange(codeFromList.TimesOfDay);
					} else {
						allValues.Add(v);
					}
				}
			}
			
			return allValues.ToArray();
		}

		private void CalculateScheduleDays(string[] hoaCodes, ScheduleData schedData, System.DateTime startDate, out bool PRN)
		{
			// daily unless otherwise specified by day codes.
			schedData.Daily = true;				
			// Codes are applied one after another to the same schedule, so later codes add to or
			// override earlier ones.
			PRN = false;
			
			foreach (string code in hoaCodes)
			{
				if (code == "PRN")
				{
					PRN = true;
				}
							
				// The fallback patterns run only for codes that ProviderUtils does not recognise
				// as a frequency.
				if (!ProviderUtils.CalculateAdminFrequency(code, schedData))
				{
					//QW# - day of week weekly, following a QD (default) interval.
					if (Regex.IsMatch(code, "^QW[1-7]$", RegexOptions.IgnoreCase))
					{
						//quantity 2; day of week weekly, following a QD (default) interval.					
						int dow = int.Parse(code[2].ToString());
						// QW3 selects day 3 on the weekly schedule; because this pattern matches
						// first, QW codes never reach the Q-n-W branch.
						BaseHL7EventProvider.SelectDayInSchedule(schedData, dow, true);
					}
					//Q2W# - every 2 weeks on a certain day
					else if (Regex.IsMatch(code, "^Q[0-9]+W[1-7]$", RegexOptions.IgnoreCase))
					{
						int skipWeeks = int.Parse(code.Substring(1, code.IndexOf('W')-1));
						int dayOfWeek = int.Parse(code.Substring(code.Length-1));
						
						for (int i = 0; i <= 7; i++)
						{
							// The day digit minus one is compared with .NET DayOfWeek, so 1 is
							// Sunday. For Q2W2 starting on a Wednesday, Monday is found at i=5,
							// giving InitialDelayDays 5 and EveryNDays 14.
							if ((int)startDate.AddDays(i).DayOfWeek == dayOfWeek-1)
							{
								schedData.InitialDelayDays = i;
								break;
							}
						}
						schedData.EveryNDays = skipWeeks * 7;
					}
					
					//QW[QD]WWWWWWW:
					// order taking - used to be CT-SEG for circadian therapy.
					// It's used as 'order taking'
					else if (Regex.IsMatch(code, "^QW[0-1;A-Z]{7}$", RegexOptions.IgnoreCase))
					{
						// a 1 or ; means yes, anything else means no
						//days of the week do the circadian schedule on QD (and this is default)
						//quantity 7; day of week weekly, following a QD (default) interval.	
						char[] valueMask = code.Substring(code.Length-7).ToCharArray();
						
						int qd = 1;
						
						if (qd == 1)
						{
							//turn days on or off depending on mask
							for (int day = 0; day < valueMask.Length; day++)
							{
								// Any mask character other than '0' selects its day, letters
								// included; for example, QW1010100 turns days 1, 3 and 5 on and
								// the rest off.
								BaseHL7EventProvider.SelectDayInSchedule(schedData, day+1, valueMask[day] != '0');
							}
						}
						else
						{
							schedData.EveryNDays = qd * 7;
						}
					}
					
					// order taking - used to be CT-SEG for circadian therapy.
					// It's used as 'order taking'
					else if (Regex.IsMatch(code, "^QW[1-7],[1-7]", RegexOptions.IgnoreCase))
					{
						//QD1W1,2,3 is the default
						//quantity 7; day of week weekly, following a QD (default) interval.
						foreach (var dow in code.Substring(code.IndexOf('W')+1).Split(','))
						{
							int i = int.Parse(dow);
							BaseHL7EventProvider.SelectDayInSchedule(schedData, i, true);
						}
					}
					//monthly
					else if (Regex.IsMatch(code, "^QM[0-9]+", RegexOptions.IgnoreCase))
					{
						//monthly, following a QD (default) interval.
						List<int> days = new List<int>();
						
						// QM1,15 yields DaysOfMonth {1, 15}; parts that fail to parse are dropped.
						foreach (var day in code.Substring(code.IndexOf('M')+1).Split(','))
						{
							int i = 0;
							if (int.TryParse(day, out i))
							{
								days.Add(i);
							}
						}
						
						schedData.DaysOfMonth = days.ToArray();
					}
					//quantity 2; day of month monthly, following a QD (default) interval
					else if (Regex.IsMatch(code, "^Q[0-9]+M[0-9]+$", RegexOptions.IgnoreCase))
					{
						int skipMonths = int.Parse(code.Substring(1, code.IndexOf('M')-1));
						int dayOfMonth = int.Parse(code.Substring(code.IndexOf('M')+1));
						
						for (int i = 0; i <= 32; i++)
						{
							// The search covers 33 days from the start. Q3M15 waits until the next
							// 15th and then repeats every 90 days, because months count as 30
							// days.
							if (startDate.AddDays(i).Day == dayOfMonth)
							{
								schedData.InitialDelayDays = i;
								break;
							}
						}
							
						schedData.EveryNDays = skipMonths * 30;
					}
				}
			}
		}

		public override void StopMonitor()
		{
			// Tears down the socket and the test sender before the base stops, so IsMonitorActive
			// reports false afterwards.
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
			// Reorder is the only upload method; batching and combining are never offered.
			return method == UploadMethods.Reorder;
		}
		
		public string InsertReorder(string insertReorderCommand)
		{
			this.LogMessage("InsertReorder", "Starting InsertReorder method in GalsaNexHL7DataProvider");
			
			InsertReorderCommand cmd = new InsertReorderCommand(insertReorderCommand);
			CommandResult response = cmd.CreateResults();
			
			if (string.IsNullOrEmpty(this.ReorderIpAddress))
			{
				// Thrown before the try block, so it reaches the caller instead of being turned
				// into a status.
				throw new Exception("Reorder IP Address not provided");
			}
			
			using (SocketClient client = new SocketClient(ReorderIpAddress, ReorderPortNumber))
			{
				try
				{
					client.LeaveConnectionOpen = true;
					string[] queries = GetReorderMessages(cmd);
					this.LogMessage("InsertReorder", string.Format("Count={0}", queries.Length));
					// Messages go out one at a time over one connection, and each reply is logged.
					// Messages sent before a failure stay sent, while the result reports only the
					// failure.
					foreach (string query in queries)
					{
						this.LogMessage("Send Reorder", client.SendReceive(query));
					}
					response.SetStatus(StatusCodeEnum.Success);
				}
				catch (HL7Exception QMex)
				{
					response.SetStatus(StatusCodeEnum.CriticalAppErrors, "ERROR", QMex.Message, QMex.StackTrace);
				}
				catch (SocketException QMex)
				{
					response.SetStatus(StatusCodeEnum.NetworkErrors, "SocketException", "Pharmacy did not receive.  Try Again.", QMex.StackTrace);
				}
				catch (Exception ex)
				{
					response.SetStatus(StatusCodeEnum.CriticalAppErrors, ex.GetType().Name, ex.Message, ex.StackTrace);
				}
			}
			
			return response.ToXMLString();
		}
		
		public string[] GetReorderMessages(InsertReorderCommand cmd)
		{
			// The first reorder's facility is the sending facility for every message built here.
			string facilityId = cmd.FirstReorder.FacilityId;
			List<string> msgs = new List<string>();
			
			GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.MshSegment mshSeg = new GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.MshSegment()
			{
				SendingApplication = "GalsaNex",
				SendingFacility = HL7Util.EncodeHL7(facilityId),
				ReceivingApplication = HL7Util.EncodeHL7(this.Hl7ReceiverName),
				ReceivingFacility = HL7Util.EncodeHL7(this.DefaultPharmacyId),
				MessageType = "RDE^O25",
				MessageControlId = (_transId++).ToString()
			};
			
			foreach (ReorderData reorder in cmd.Reorders)
			{
				mshSeg.MessageControlId = (_transId++).ToString();
				// Each message is MSH, an optional NTE for notes, then PID, PV1, ORC, RXE, RXO and
				// a fixed "TQ1|1", joined with "\r\n".
				string msg = mshSeg.ToHl7String() + "\r\n";
				if (!string.IsNullOrEmpty(reorder.Notes))
				{
					msg += new GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.NteSegment() { Comment = reorder.Notes }.ToHl7String() + "\r\n";
				}
				
				msg += GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.PidSegment.Get(reorder).ToHl7String() + "\r\n" +
					GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.Pv1Segment.Get(reorder).ToHl7String() + "\r\n" +
					GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.OrcSegment.Get(reorder).ToHl7String() + "\r\n" +							
					GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.RxeSegment.Get(reorder).ToHl7String() + "\r\n" +
					GalsaNex.Pharmacy.DataInterface.HL7Response.Segments.RxoSegment.Get(reorder).ToHl7String() + "\r\n" +
					"TQ1|1\r\n";

				if (this.UseMLLPformat)
				{
					msg = ((char)11) + msg + ((char)28) + "\r";
				}

				msgs.Add(msg);
			}
			return msgs.ToArray();
		}

		// Only reorders are sent to the pharmacy (SupportsMethod); patient and order changes are not.
		public string InsertPatientChange(string adtCommand)
		{
			throw new NotSupportedException();
		}

		public string InsertOrderChange(string orderChangeCommand)
		{
			throw new NotSupportedException();
		}



		#region Custom Setup UI Stuff
		
		public override string Title
		{
			get
			{
				return "GalsaNex Standard HL7 Provider";
			}
		}
		
		public override UserControl ConfigurationPanel
		{
			get
			{
				// Created once and reused; UploadConfigPanel below returns a new panel on every
				// access.
				if (_configPanel == null)
				{
					_configPanel = new ConfigurationPanel(this);
				}
				return _configPanel;
			}
		}
		
		#endregion
		
#region IJobQueueDataProvider Members

		public BatchGrouping BatchGroupBy
		{
			get
			{
				return BatchGrouping.Default;
			}
		}

		public UserControl UploadConfigPanel
		{
			get
			{
				return new UploadConfigPanel(this);
			}
		}

#endregion
	}
}
