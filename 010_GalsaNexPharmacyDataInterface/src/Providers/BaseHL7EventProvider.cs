/*
 * Receives raw HL7 text, splits it into framed messages, has a derived class parse each one, and
 * sends each to a patient or order handler according to its message type. A failed message gets
 * one retry, and every message gets an ACK built from its own MSH header, with MSA and, on
 * failure, ERR segments. Results go to the patient or order transaction log. Order data gathered
 * in the UpdatePatientListQueue that StartMonitor creates is sent later as one
 * UpdatePatientCommand through the UpdateData event. If that batch fails, each order is resent on
 * its own. Settings come from a lazily created ConfigData, and StopMonitor flushes and disposes
 * the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using NHapi.Base;
using NHapi.Base.Model;
using NHapi.Base.Parser;

using DortaRex.GalsaNex.Objects.Commands;

using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.HL7Response;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;


namespace GalsaNex.Pharmacy.DataInterface.Providers
{
	/// <summary>
	/// Provides HL7 Event Execution implementation for event-driven providers.
	/// </summary>
	public partial class BaseHL7EventProvider: IEventMonitorDataProvider
	{
		/// <summary>
		/// Summary of one parsed message. GetMsgInfo fills it, and HandleSingleMessage then sets
		/// MsgType and RawMsg. Every field starts as an empty string, so if LoadMessage throws, the
		/// error path can still call MsgType.Contains("ADT") safely; it gets false and logs an
		/// order transaction with empty ids.
		/// </summary>
		public class MessageInfo
		{
			public string MsgType = "";
			public string RawMsg = "";

			public string FacilityId = "";

			public string PatientId = "";
			public string PatientName = "";

			public string OrderId = "";
			public string OrderName = "";

			public string Version = "";
		}

		/// <summary>
		/// Carries failure details to GetReplyMsg and to the transaction logs. ToString gives "Name
		/// - Title".
		/// </summary>
		public class ErrorInfo
		{
			public ApplicationErrorCode ErrorCode { get; set; }

			public Exception ParentException;

			public string Name;
			public string Title;
			public string Details;

			public string Hl7ErrorCode;
			public string MsaAcknowledgementCode;
			public string ErrSeverity;
			public string DiagnosticInformation;

			public ErrorInfo()
			{ }
			/// <summary>
			/// Keeps the exception itself so that GetReplyMsg can tell an HL7Exception apart and
			/// build an HL7-specific ERR segment from it.
			/// </summary>
			public ErrorInfo(Exception ex)
			{
				this.Name = ex.GetType().Name;
				this.Title = ExceptionLoggingCommand.GetExceptionTitle( ex, false );
				this.Details = ExceptionLoggingCommand.GetExceptionDetails( ex, Thread.CurrentThread );

				this.ParentException = ex;
			}

			public override string ToString()
			{
				return string.Format("{0} - {1}", this.Name, this.Title);
			}
		}

		/// <summary>
		/// In HandleSingleMessage, Success, Queued and Skipped are all acknowledged with AA, and
		/// Failure causes one retry. None is only the starting value.
		/// </summary>
		public enum ProcessResult
		{
			None,
			Success,
			Failure,
			Queued,
			Skipped,
		}

		#region Constructor and Members
		/// <summary>
		/// Counts messages handled by HandleSingleMessage and is used to name the handling thread,
		/// so the 7th message runs as "HL7_EVENT_00007".
		/// </summary>
		private int		_msgCount;
		private string	_providerAcronym;

		private ConfigData				_configData;
		private CategoryConfigList		_categories;
		
		/// <summary>
		/// Overwritten by every HandleSingleMessage and ConvertToXML call, so it holds only the
		/// most recent message.
		/// </summary>
		public string				RawMessage;
		protected UpdatePatientListQueue _patientListQueue;

		public BaseHL7EventProvider(string name)
		{
			_providerAcronym = name;
		}

		public ErrorInfo ErrorInfoMessage {	get; set; }


		/// <summary>
		/// Flags are stored in Config as "Y"/"N". A missing value, or anything other than "Y",
		/// reads as false.
		/// </summary>
		public bool LogMessages
		{
			get { return this.Config.GetValue("LogMessages", "N") == "Y"; }
			set { this.Config.SetValue("LogMessages", value ? "Y" : "N" ); }
		}
		public bool SupportBatches
		{
			get { return this.Config.GetValue("SupportBatches", "N") == "Y"; }
			set { this.Config.SetValue("SupportBatches", value ? "Y" : "N"); }
		}
		public bool TreatBatchesAsFullUpdate
		{
			get { return this.Config.GetValue("TreatBatchesAsFullUpdate", "N") == "Y"; }
			set { this.Config.SetValue("TreatBatchesAsFullUpdate", value ? "Y" : "N"); }
		}
		public string InputMessageFile
		{
			get { return this.Config.GetValue("InputMessageFile", ""); }
			set { this.Config.SetValue("InputMessageFile", value); }
		}

		/// <summary>
		/// Built on first read from the "CategoryList" config node and cached. Reset clears it, and
		/// once StartMonitor has subscribed, that happens on every Config DataChanged.
		/// </summary>
		public CategoryConfigList CategoryList
		{
			get { return _categories ?? (_categories = new CategoryConfigList(this.Config.GetNode("CategoryList", true))); }
		}
				
		public bool UsePv1FacilityId
		{
			get { return this.Config.GetValue("UsePv1FacilityId", "N") == "Y"; }
			set { this.Config.SetValue("UsePv1FacilityId", value ? "Y" : "N"); }
		}

		public UpdatePatientListQueue PatientListQueue
		{
			get { return _patientListQueue; }
		}

		/// <summary>
		/// Drops cached settings so the next read rebuilds them from the current config.
		/// </summary>
		public virtual void Reset()
		{
			_categories = null;
		}
		
		public virtual event UpdateDataEventHandler UpdateData;
		
		/// <summary>
		/// Creates the patient queue, with the interval noted as 30 seconds, wires its flush event
		/// to ProcessPendingMessageQueue, and starts watching config changes.
		/// </summary>
		public virtual void StartMonitor()
		{
			_patientListQueue = new UpdatePatientListQueue(30);	// every 30 seconds
			_patientListQueue.ProcessPatientQueue += new UpdatePatientListQueue.ProcessPatientQueueEventHandler(_patientListQueue_ProcessPatientQueue);

			this.Config.DataChanged += new EventHandler(Config_DataChanged);
		}

		private void Config_DataChanged(object sender, EventArgs e)
		{
			this.Reset();
		}

		/// <summary>
		/// Exceptions from a queue flush are reported through LogException instead of being thrown
		/// back into the queue.
		/// </summary>
		private void _patientListQueue_ProcessPatientQueue(UpdatePatientListQueue sender, UpdatePatientQueue patientQueue) 
		{
			try
			{
				this.ProcessPendingMessageQueue(patientQueue, false);
			}
			catch (Exception ex)
			{
				this.TraceException(ex);
			}
		}

		#endregion
		#region HL7 Specific Stuff

		public string HandleRawHL7MessageTest(string incomingMessage)
		{
			return this.HandleRawHL7Message(incomingMessage);
		}

		/// <summary>
		/// Splits the input on the MSH header text and drops pieces of 10 characters or fewer. A
		/// leading lone VT (0x0B) before the first header is one such piece. Each remaining piece
		/// is rebuilt as VT + header + body and given an FS (0x1C) trailer.
		/// </summary>
		protected List<string> ScrubHl7ForMLLP(string incomingMessage)
		{
			List<string> list = new List<string>();
			var mshStart = "MSH|^~\\&|";

			list.AddRange( incomingMessage
						.Split(new string[] { mshStart }, StringSplitOptions.RemoveEmptyEntries)
						.Where(m => m.Length > 10)
						.ToArray()
				        );

			for (int i = 0; i < list.Count; i++)
			{
				list[i] = "\x0B" + mshStart + list[i];
				// A piece that still carries the next message's VT ends in FS CR LF VT. Removing
				// three characters leaves it ending in FS, and the else branch below then appends
				// CR LF.
				if (list[i].EndsWith("\x1C" + "\r\n" + "\x0B"))  // last one was padded
				{
					list[i] = list[i].Substring(0, list[i].Length - 3);  // strip out last trailing "\x0B"
				}

				// Bodies with no FS get CR LF FS CR LF appended. Those that already have one just
				// get CR LF.
				if (!list[i].Contains("\x1C"))
				{
					list[i] += "\r\n" + "\x1C" + "\r\n"; // last one should end this way.
				}
				else
				{
					list[i] += "\r\n"; // last one should end this way.
				}
			}

			return list;
		}

		/// <summary>
		/// With more than one piece, each is handled and the ACKs are joined with CR LF. With one
		/// piece or none, the original unscrubbed text is handled as it is.
		/// </summary>
		protected string HandleRawHL7Message(string incomingMessage)
		{
			// handles HL7 responses
			var list = ScrubHl7ForMLLP(incomingMessage);
			var replies = new List<string>();

			try
			{
				if (list.Count > 1)
				{
					foreach (var msg in list)
						replies.Add( HandleSingleMessage(msg) );
					return String.Join("\r\n", replies);
				}
				else
				{
					return HandleSingleMessage(incomingMessage);
				}
			}
			catch (Exception ex)
			{
				// Parsing errors, or Unsupported message type

				this.ErrorInfoMessage = new ErrorInfo(ex);

				// The reply is built from the whole incoming text, so it uses that text's first
				// MSH header.
				string Response = GetReplyMsg(incomingMessage, false, ErrorInfoMessage);
				
				LogMessage("SENT", Response);
				ActivityLog.Trace(2, "Error: " + ex.ToString());
				
				// Also log the error info to a log file
				ProviderUtils.SaveImportLogFatalError(DateTime.Now, GetType().Name, incomingMessage, ex);

				return Response;
			}
		}

		/// <summary>
		/// Processes one message in a set order: name the thread, log it, parse with the derived
		/// LoadMessage, then fill MessageInfo. MsgType and RawMsg are set after GetMsgInfo because
		/// GetMsgInfo returns a new object. The message is then handled, acknowledged and logged.
		/// </summary>
		protected virtual string HandleSingleMessage(string incomingMessage)
		{
			_msgCount++;
			RawMessage = incomingMessage;
			ProviderUtils.NameCurrentThread("HL7_EVENT_" + _msgCount.ToString("00000"));
			var now = DateTime.Now;
			
			MessageInfo msgInfo = new MessageInfo();
			try
			{
				LogMessage("RECEIVED", 
					Thread.CurrentThread.Name + "\t" + incomingMessage
					);
				
				string msgType;
				IMessage msg = LoadMessage(incomingMessage, out msgType);
				
				msgInfo = GetMsgInfo(msg);
				msgInfo.MsgType = msgType;
				msgInfo.RawMsg = incomingMessage;

				ErrorInfo errors = null;

				ProcessResult ok = ProcessResult.None;
				
				try
				{
					ok = this.HandleMessage(msg, msgInfo, out errors);
					this.ErrorInfoMessage = errors;
				}
				catch (Exception ex)
				{
					this.Trace(1, string.Format("Failed in HandleRawHL7Message with Error {0}", ex.GetType().Name) );
					ok = ProcessResult.Failure;
					errors = new ErrorInfo(ex);
					this.ErrorInfoMessage = errors;
				}

				// A Failure, whether returned or caught, gets one more attempt after two seconds.
				// The retry has no inner try, so if it throws, the outer catch sends an AE reply.
				if (ok == ProcessResult.Failure)
				{
					this.Trace(1, "Retrying Message after Failure " + msgType + "...");
					Thread.Sleep(2000);
					ok = HandleMessage(msg, msgInfo, out errors);
					this.ErrorInfoMessage = errors;
				}

				bool bSuccess = ok == ProcessResult.Success || ok == ProcessResult.Queued || ok == ProcessResult.Skipped;
				
				string Response = GetReplyMsg(incomingMessage, bSuccess, errors);
				
				LogMessage("SENT", Thread.CurrentThread.Name + "\t" + Response);
				if (!bSuccess)
					System.Diagnostics.Trace.WriteLineIf(!bSuccess, string.Format("Failed: {0}", errors));
				
				// Queued messages are logged later by ProcessPendingMessageQueue when the queue
				// flushes. Types containing "ADT" go to the patient log, and all others to the
				// order log.
				if (ok != ProcessResult.Queued)
				{
					string details = (errors != null ? errors.ToString() : null);

					if (msgType.Contains("ADT"))
					{
						TransactionLog.LogPatientTx(now, bSuccess, msgInfo.PatientId, msgInfo.PatientName, 
							details, "HL7:\r\n" + incomingMessage);
					}
					else
					{
						TransactionLog.LogOrderTx(now, bSuccess, msgInfo.OrderId, msgInfo.OrderName + " for " + msgInfo.PatientName,
							details, "HL7:\r\n" + incomingMessage);
					}
				}
				return Response;
			}
			catch (Exception ex)
			{
				// Parsing errors, or Unsupported message type

				this.ErrorInfoMessage = new ErrorInfo(ex);

				// Reached when parsing fails or the retry throws. The reply is always AE, and
				// details are written to the activity log, the fatal-error import log and the
				// transaction log.
				string Response = GetReplyMsg(incomingMessage, false, ErrorInfoMessage);
				
				LogMessage("SENT", Response);
				ActivityLog.Trace(2, "Error: " + ex.ToString());

				// Also log the error info to a log file
				ProviderUtils.SaveImportLogFatalError(now, GetType().Name, incomingMessage, ex);
								
				if (msgInfo.MsgType.Contains("ADT"))
				{
					TransactionLog.LogPatientTx(now, false, msgInfo.PatientId, msgInfo.PatientName, ex.Message, 
						"HL7:\r\n" + incomingMessage);
				}
				else
				{
					TransactionLog.LogOrderTx(now, false, msgInfo.OrderId, msgInfo.OrderName + " for " + msgInfo.PatientName, ex.Message,
						"HL7:\r\n" + incomingMessage);
				}

				return Response;
			}
		}
		
		/// <summary>
		/// Writes only when LogMessages is on, under the provider acronym with "_HL7" appended.
		/// </summary>
		protected virtual void LogMessage(string sendReceive, string msg)
		{
			if (this.LogMessages)
				ProviderUtils.LogMessage(_providerAcronym + "_HL7", sendReceive, msg);			
		}
		#endregion

		#region MUST IMPLEMENT IN DERIVED CLASS

		/// <summary>
		/// Derived classes must parse the text and report its type. The base version throws, which
		/// HandleSingleMessage turns into an AE reply.
		/// </summary>
		protected virtual IMessage LoadMessage(string rawMsg, out string msgType)
		{
			throw new NotImplementedException("LoadMessage not implemented in derived class.");
		}

		protected virtual MessageInfo GetMsgInfo(IMessage msg)
		{
			throw new NotImplementedException("GetMsgInfo not implemented in derived class.");
		}

		/// <summary>
		/// Dispatches on the upper-cased type. Orders are passed forceImmediate = !SupportBatches,
		/// so with batching off the handler is told to process right away. An unknown type returns
		/// MessageNotSupported, which HandleSingleMessage retries once before replying AE.
		/// </summary>
		protected virtual ProcessResult HandleMessage(IMessage msg, MessageInfo msgInfo, out ErrorInfo errMsgOut)
		{
			errMsgOut = null;

			switch (msgInfo.MsgType.ToUpper())
			{
				case "ADT^A08":
				case "ADT^A01":
				case "ADT^A02":
				case "ADT^A23":
				case "ADT^A03":
					var x = this.HandlePatientMessage(msg, msgInfo, out errMsgOut);
					this.ErrorInfoMessage = errMsgOut;
					return x;
				case "RDE^O01":
				case "RDE^O11":
				case "RDS^O13":
					var y = this.HandleOrderMessage(msg, msgInfo, !this.SupportBatches, out errMsgOut);
					this.ErrorInfoMessage = errMsgOut;
					return y;
			}
			errMsgOut = new ErrorInfo() { Name = "MessageNotSupported", Title = msgInfo.MsgType + " event not supported." };
			return ProcessResult.Failure;
		}

		/// <summary>
		/// Uses a ready-made ResponseMessage if the result has one. Otherwise, critical trace
		/// messages, or failing those critical validation errors, make the reply fail. A status of
		/// None counts as success and is promoted to Success. The error info is always built, but
		/// GetReplyMsg uses it only on failure.
		/// </summary>
		public virtual string GetHl7Response( UpdateDataResult result )
		{
			if ( !String.IsNullOrEmpty( result.ResponseMessage ) )
				return result.ResponseMessage;

			string[] errors = result.GetTraceMessages( 4, "Critical");
			if ( errors == null || errors.Length == 0)
			{
				errors = result.GetValidationErrors("Critical");
			}

			// doesn't have to mean there are errors, just warnings
			bool ok = ((errors == null || errors.Length == 0) &&	
						(result.Status == StatusCodeEnum.Success || result.Status == StatusCodeEnum.SomeDataErrors || result.Status == StatusCodeEnum.None));
			if (ok && result.Status == StatusCodeEnum.None)
				result.SetStatus(StatusCodeEnum.Success, "", "", "");

			var error = new ErrorInfo()
			{
				ErrorCode = result.ErrorCode,
				Details = result.ErrorDetails,
				Title = result.ErrorDescription
			};

			return this.GetReplyMsg(result.SourceDataConnection.SourceEventMessage, ok, error);
		}

		/// <summary>
		/// Needs "MSH|" within the first 10 characters, so a leading VT is allowed, otherwise the
		/// reply is "INVALID HL7 Message". The incoming MSH is turned back to the sender with a new
		/// control id and type ACK^O01. Its original control id is kept for MSA so the sender can
		/// match the ACK.
		/// </summary>
		protected virtual string GetReplyMsg(string incomingMsg, bool success, ErrorInfo error)
		{
			var mshCur = (MshSegment)null;
			var errSeg = (ErrSegment)null;
			string originalId;

			if (incomingMsg.Length > 10 && incomingMsg.Substring(0, 10).Contains("MSH|"))
			{
				mshCur = new MshSegment(incomingMsg);
				mshCur.SetReturnToSender();
				originalId = mshCur.MessageControlId;
				mshCur.MessageControlId = ProviderUtils.NextMessageId.ToString();
				mshCur.MessageType = "ACK^O01";
			}
			else
			{
				return "INVALID HL7 Message";
			}

			// always return no matter what (can't not return
			MsaSegment msa = new MsaSegment()
			{
				MessageControlId = originalId,
				AcknowledgementCode = success ? "AA" : "AE"
			};

			// An HL7Exception gives code 207 with its message, severity E and its stack trace. Any
			// other error adds ERR only when its ErrorCode isn't NA. If neither applies, the reply
			// has no ERR segment.
			if (!success && error != null)
			{
				ApplicationErrorCode errCode = error.ErrorCode;

				errSeg = new ErrSegment();
				var pex = error.ParentException as HL7Exception;
				if (pex != null)
				{
					errSeg.Hl7ErrorCode = new CweDataType()
						{
							Identifier = "207",
							Text = pex.Message
						};
					errSeg.Severity = ErrSeverity.E;
					errSeg.DiagnosticInformation = pex.StackTrace;
				}
				else if (errCode != ApplicationErrorCode.NA)
				{
					errSeg.Hl7ErrorCode = new CweDataType()
						{
							Identifier = "207"
						};
					errSeg.ApplicationErrorCode = new CweDataType((int)errCode);
					errSeg.DiagnosticInformation = error.Details;
				}
			}

			// Layout is MSH, MSA, then optional ERR, each ending with CR LF.
			string strResponse = string.Format("{0}\r\n{1}\r\n", mshCur, msa);
			if (errSeg != null)
				strResponse += errSeg.ToString() + "\r\n";

			return strResponse;
		}
				
		/// <summary>
		/// Must be overridden. HandleMessage calls it for ADT A01, A02, A03, A08 and A23.
		/// </summary>
		protected virtual ProcessResult HandlePatientMessage(IMessage msg, MessageInfo msgInfo, out ErrorInfo errMsgOut)
		{
			throw new NotImplementedException("Method 'HandlePatientMessage' must be implemented in derived class.");
		}

		/// <summary>
		/// Must be overridden. forceImmediate is true from ProcessPendingMessageQueue's
		/// one-at-a-time path, and otherwise is !SupportBatches.
		/// </summary>
		protected virtual ProcessResult HandleOrderMessage(IMessage msg, MessageInfo msgInfo, bool forceImmediate, out ErrorInfo errMsgOut)
		{
			throw new NotImplementedException("Method 'HandleOrderMessage' must be implemented in derived class.");
		}

		protected virtual bool PopulatePatientData(PatientData patient, IMessage msg, MessageInfo msgInfo)
		{
			throw new NotImplementedException("Method 'PopulatePatientData' must be implemented in derived class.");
		}

		protected virtual bool PopulateOrderData(TreatmentData newItem, IMessage msg)
		{
			throw new NotImplementedException("Method 'PopulateOrderData' must be implemented in derived class.");
		}

		#endregion

		/// <summary>
		/// Builds the same command as the upload path and returns it serialised to XML.
		/// </summary>
		protected virtual string GetUploadCommand(IMessage msg, MessageInfo msgInfo)
		{
			return GetUploadCommandObject(msg, msgInfo).ToXMLString();
		}

		/// <summary>
		/// The patient is filled first, and the result of PopulatePatientData is ignored. For types
		/// not starting with "AD", one treatment is added, but only if PopulateOrderData returns
		/// true.
		/// </summary>
		private UpdatePatientCommand GetUploadCommandObject(IMessage msg, MessageInfo msgInfo)
		{
			var updateCmd = new UpdatePatientCommand(msgInfo.FacilityId);
			updateCmd.Patient.PatientID = msgInfo.PatientId;
			this.PopulatePatientData(updateCmd.Patient, msg, msgInfo);

			if (!msgInfo.MsgType.StartsWith("AD"))
			{
				// If NOT an update to ADT, include Order data too.
				TreatmentDataList tds = updateCmd.Patient.Treatments;
				TreatmentData treat = tds.CreateNew();
				if (this.PopulateOrderData(treat, msg))
				{
					tds.Add(treat);
				}
			}
			return updateCmd;
		}

		#region Utility Methods

		/// <summary>
		/// Every segment of the message or group in message order, going down into its groups.
		/// </summary>
		protected IStructure[] GetAllSegments(IGroup group)
		{
			List<IStructure> segments = new List<IStructure>();
			foreach (string name in group.Names)
			{
				foreach (IStructure structure in group.GetAll(name))
				{
					// Nested groups are flattened in place, so their segments keep message order.
					if (structure is IGroup)
						segments.AddRange(GetAllSegments((IGroup)structure));
					else
						segments.Add(structure);
				}
			}
			return segments.ToArray();
		}

		protected IStructure FindFirstSegment(IGroup msg, string segToFind)
		{
			return FindFirstSegment<IStructure>(msg, segToFind);
		}

		/// <summary>
		/// Returns null when there is no match or the match isn't a T.
		/// </summary>
		protected T FindFirstSegment<T>(IGroup msg, string segToFind) where T : class
		{
			IStructure[] segList = this.FindSegmentList(msg, segToFind, true);
			if (segList.Length > 0)
				return segList[0] as T;

			return null;
		}

		protected IStructure[] FindSegmentList(IGroup msg, string segToFind)
		{
			return FindSegmentList(msg, segToFind, false);
		}
		/// <summary>
		/// Matches the exact structure name. The Contains check skips an instance already
		/// collected, and returnFirstOnly stops at the first hit.
		/// </summary>
		protected IStructure[] FindSegmentList(IGroup msg, string segToFind, bool returnFirstOnly)
		{
			List<IStructure> segList = new List<IStructure>();
			foreach (IStructure structure in GetAllSegments(msg))
			{
				if (structure.GetStructureName() == segToFind && !segList.Contains(structure))
				{
					segList.Add(structure);
					if (returnFirstOnly)	
						break;
				}
			}
			return segList.ToArray();
		}

		/// <summary>
		/// Some cloverleaf messages are junk.  They are not fully two-way connected/queued so
		/// they just resend the same message over and over.  They send "OBR" segments every 3 min
		/// just to keep the connection alive.
		/// </summary>
		protected string RemoveSegmentFromRawMessage(string rawMsg, string segmentName)
		{
			// Strips MLLP framing and normalises all line endings to CR before splitting into
			// segments. EVN segments are always dropped, along with segments named by segmentName.
			rawMsg = rawMsg.Replace("\x0B", "");
			rawMsg = rawMsg.Replace(new string((char)0x1C, 1), "");
			rawMsg = rawMsg.Replace("\r\n", "\r");
			rawMsg = rawMsg.Replace("\n", "\r");

			var list = new List<string>();
			list.AddRange( rawMsg.Split('\r')
					.Where(s => !s.StartsWith("EVN") && !s.StartsWith(segmentName))
				);

			// The downgrade applies only when MSH really reports 2.5.1, and only if the first kept
			// line is the MSH segment.
			if (rawMsg.Contains("|2.5.1")) // "NHAPI Cannot parse 2.5.1 to no discernable data type."
			{
				var evstCur = new MshSegment(rawMsg);
				if (evstCur.VersionId == "2.5.1")
				{
					evstCur.VersionId = "2.5";  // revert to 2.5
					if (list[0].Length > 10 && list[0].Substring(0,10).Contains("MSH|"))
					{
						list[0] = evstCur.ToString();
					}
				}
			}

			// The result is joined with CR only and has no MLLP framing.
			rawMsg = string.Join("\r", list);

			return rawMsg;
		}

		/// <summary>
		/// The base version ignores floor and bed. Overrides can combine them.
		/// </summary>
		protected virtual string GetRoomNumber(string floor, string room, string bed)
		{
			return room;
		}

		/// <summary>
		/// Null and "0" are ignored. "IV" gives 4, marked controlled with DEA class 4. "VI" gives
		/// 6, class 6 but not controlled, since only 2 to 5 set IsControlled.
		/// </summary>
		protected void DecodeControlledSubstanceCode(string rawValue, TreatmentData treat)
		{
			if (rawValue != null && rawValue != "0")
			{
				var csc = GetControlledSubstanceCodeFromString(rawValue);
				if (csc >= 2 && csc <= 5)
					treat.IsControlled = true;

				if (csc > 0)
					treat.DEAClassNumber = (int)csc;
			}
		}

		/// <summary>
		/// Roman numerals "0" to "VII" map to their index, without regard to case or surrounding
		/// spaces, so " iii" gives 3. Anything else is parsed as an integer, so "12" gives 12 and
		/// "X" gives 0 because TryParse leaves 0 on failure.
		/// </summary>
		public static int GetControlledSubstanceCodeFromString(string rawValue)
		{
			rawValue = rawValue.ToUpper().Trim();
			int i = Array.IndexOf(new string[] { "0", "I", "II", "III", "IV", "V", "VI", "VII" }, rawValue.Trim().ToUpper());
			if (i < 0)
				int.TryParse(rawValue, out i);
			return i;
		}

		/// <summary>
		/// Batch path: the queue's whole command is sent once, and on success every order is logged
		/// with the same details. On failure or an exception it calls itself with
		/// processIndividually true, which resends each order's original message and logs each
		/// result. That branch returns without recursing again.
		/// </summary>
		private void ProcessPendingMessageQueue(UpdatePatientQueue queue, bool processIndividually)
		{
			DateTime now = DateTime.Now;
			ErrorInfo errMsg = null;
			var patientName = queue.Command.Patient.FirstName + " " + queue.Command.Patient.LastName;

			// Stop the timer because we are now ready to send the data...
			// we did it this long way so we only processed the unique list of patients...
			queue.StopTimer();

			if (processIndividually)
			{
				foreach (var orderInfo in queue.Orders)
				{
					errMsg = null;
					ProcessResult result = ProcessResult.None;
					now = DateTime.Now;
					try
					{
						var msgInfo = new MessageInfo()
						{
							FacilityId = queue.FacilityId,
							PatientId = queue.PatientId,
							OrderId = orderInfo.OrderId,
							RawMsg = orderInfo.OriginalMessageRaw
						};
						result = this.HandleOrderMessage((IMessage)orderInfo.OriginalMessage, msgInfo, true, out errMsg);
					}
					catch (Exception ex)
					{
						result = ProcessResult.Failure;
						errMsg = new ErrorInfo(ex);
						// Also log the error info to a log file
						ProviderUtils.SaveImportLogFatalError(now, GetType().Name, 
							orderInfo.OriginalMessageRaw, ex);
					}

					string details = (errMsg != null ? errMsg.ToString() : null);
					TransactionLog.LogOrderTx(now, (result == ProcessResult.Success), orderInfo.OrderId, 
						orderInfo.Treatment.Title + " for " + patientName,
						details, "HL7:\r\n" + orderInfo.OriginalMessageRaw);
				}
				return;
			}

			try
			{
				queue.StopTimer();

				// A full update is sent only when TreatBatchesAsFullUpdate is on and the timer
				// caused the flush. A null IsTriggeredByTimer counts as false.
				bool updateAll = ( this.TreatBatchesAsFullUpdate && queue.IsTriggeredByTimer.GetValueOrDefault() );
				if (this.ProcessPatientCommand(queue.Command, updateAll, out errMsg))
				{
					string details = (errMsg != null ? errMsg.ToString() : null);
					foreach (var orderInfo in queue.Orders)
					{
						TransactionLog.LogOrderTx(now, true, orderInfo.OrderId, orderInfo.Treatment.Title + " for " + patientName,
							details, "HL7:\r\n" + orderInfo.OriginalMessageRaw);
					}
				}
				else
				{
					// We want to spread it wide open so theres no way it can't be successful and will fail.
					this.Trace(2, "Queue update failed.  Processing one at a time.");
					this.ProcessPendingMessageQueue(queue, true);
				}
			}
			catch (Exception ex)
			{
				this.Trace(2, "Queue update failed.  Processing one at a time. " + ex.Message);
				this.ProcessPendingMessageQueue(queue, true);
			}
		}

		/// <summary>
		/// Only CriticalAppErrors and NetworkErrors count as failure. Having no UpdateData
		/// subscriber gives ServiceNotAvailable.
		/// </summary>
		protected ProcessResult ProcessPatientUploadCommand(UpdatePatientCommand cmd, ref ErrorInfo errMsgOut)
		{
			errMsgOut = null;

			cmd.SaveMode = SaveModeEnum.All;
			cmd.ReturnTraceData = true;
			cmd.UpdateMode = UpdateModeEnum.Update;
			cmd.TraceLevel = 1;

			if (this.UpdateData == null)
			{
				errMsgOut = new ErrorInfo() { Name = "ServiceNotAvailable", Title = "GalsaNex service unavailable." };
				return ProcessResult.Failure;
			}

			var response = new CommandResult(this.UpdateData(this, cmd.GetType().Name, cmd.ToXMLString()));
			if (response.Status == StatusCodeEnum.CriticalAppErrors || response.Status == StatusCodeEnum.NetworkErrors)
			{
				errMsgOut = new ErrorInfo() { Name = response.ErrorId, Title = response.ErrorDescription, Details = response.ErrorDetails };
				return ProcessResult.Failure;
			}

			errMsgOut = null;
			return ProcessResult.Success;
		}
		protected bool ProcessPatientCommand(UpdatePatientCommand cmd, out ErrorInfo errMsgOut)
		{
			return ProcessPatientCommand(cmd, false, out errMsgOut);
		}
		/// <summary>
		/// A command with no treatments returns true without calling UpdateData. An empty response
		/// counts as failure, and its details carry the command XML.
		/// </summary>
		protected bool ProcessPatientCommand(UpdatePatientCommand cmd, bool updateAll, out ErrorInfo errMsgOut)
		{
			errMsgOut = null;

			CommandResult response;
			cmd.SaveMode = SaveModeEnum.All;
			cmd.ReturnTraceData = true;
			cmd.UpdateMode = (updateAll ? UpdateModeEnum.Full : UpdateModeEnum.Update);
			cmd.TraceLevel = 1;

			if (cmd.Patient.Treatments.Count > 0)
			{
				if (cmd.Patient.Treatments.Count > 1)
					this.Trace(3, "Processing Queue of " + cmd.Patient.Treatments.Count + " orders...");
				
				if (this.UpdateData == null)
				{
					errMsgOut = new ErrorInfo() { Name = "ServiceNotAvailable", Title = "GalsaNex service unavailable." };
					return false;
				}
				string sResponse = this.UpdateData(this, cmd.GetType().Name, cmd.ToXMLString());
				if (string.IsNullOrEmpty(sResponse))
				{
					errMsgOut = new ErrorInfo()
					{
						Name = "UpdateData Error",
						Title = "UpdateData Event is not defined, or returned a NULL result",
						Details = cmd.ToXMLString()
					};
					return false;
				}

				response = new CommandResult(sResponse);

				if (response.Status == StatusCodeEnum.CriticalAppErrors || response.Status == StatusCodeEnum.NetworkErrors)
				{
					errMsgOut = new ErrorInfo() { Name = response.ErrorId, Title = response.ErrorDescription, Details = response.ErrorDetails };
					return false;
				}

				errMsgOut = null;
				return true;
			}
			errMsgOut = null;
			return true;
		}
		#endregion

		#region Tracing and Logging

		/// <summary>
		/// Does nothing when no one subscribes to TraceMessage.
		/// </summary>
		protected void Trace(int level, string message)
		{
			if (this.TraceMessage != null)
				this.TraceMessage(this, level, message);
		}

		private void TraceException(Exception ex)
		{
			if (LogException != null)
				LogException(this, ex);
		}
		#endregion

		#region IEventMonitorDataProvider Members

		/// <summary>
		/// Flushes pending queue data before disposing the queue. Removing a newly created delegate
		/// works because delegates compare by target and method.
		/// </summary>
		public virtual void StopMonitor()
		{
			if (_patientListQueue != null)
			{
				Trace(0, "Processing all Queued messages before exit.");
				_patientListQueue.ProcessAllPendingData();
				_patientListQueue.Dispose();
				_patientListQueue = null;
			}

			this.Config.DataChanged -= new EventHandler(Config_DataChanged); 
		}

		#region IProviderTestHarness Members

		public event LogExceptionEventHandler LogException;

		/// <summary>
		/// Title, ConfigurationPanel and this property throw unless a derived class overrides them.
		/// </summary>
		public virtual bool IsMonitorActive
		{
			get { throw new NotImplementedException(); }
		}

		public string[] ActiveFacilityIDs
		{
			get;
			set;
		}

		public string[] UploadEnabledFacilityIds
		{
			get;
			set;
		}

		/// <summary>
		/// Parses and builds the upload command with the same options as
		/// ProcessPatientUploadCommand, but returns its XML instead of sending it.
		/// </summary>
		public virtual string GetUploadEventData(ref string eventData)
		{
			string msgType = null;
			IMessage msg = LoadMessage(eventData, out msgType);

			MessageInfo msgInfo = this.GetMsgInfo(msg);
			msgInfo.MsgType = msgType;
			msgInfo.RawMsg = eventData;

			var updateCmd = GetUploadCommandObject(msg, msgInfo);
			updateCmd.SaveMode = SaveModeEnum.All;
			updateCmd.ReturnTraceData = true;
			updateCmd.UpdateMode = UpdateModeEnum.Update;
			updateCmd.TraceLevel = 1;

			return updateCmd.ToXMLString();
		}
		public event TraceMessageEventHandler TraceMessage;

		#endregion


		#region IDataProvider Members

		public virtual string Title
		{
			get { throw new NotImplementedException(); }
		}

		public virtual UserControl ConfigurationPanel
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Created on first access with this provider as its owner.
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

		#endregion
		#endregion
		#region HL7 Support

		/// <summary>
		/// Reads repetition idx of field fieldIdx. A primitive returns its value, and a composite
		/// returns component colIdx. A null value, any other type or any exception yields
		/// defaultValue.
		/// </summary>
		public static string GetStringValue(ISegment seg, int fieldIdx, int idx = 0, int colIdx = 0, string defaultValue = null)
		{
			try
			{
				Varies v = (Varies)seg.GetField(fieldIdx, idx);
				if (v.Data is GenericPrimitive)
				{
					return ((GenericPrimitive)v.Data).Value ?? defaultValue;
				}
				else if (v.Data is GenericComposite)
				{
					return ((GenericPrimitive)((Varies)((GenericComposite)v.Data)[colIdx]).Data).Value ?? defaultValue;
				}
				else
					return defaultValue;
			}
			catch
			{
				return defaultValue;
			}
		}
		public static void SelectDayInSchedule(ScheduleData schedData, int dayOfWeek, bool select)
		{
			SelectDayInSchedule(schedData, dayOfWeek, select, false);
		}
		/// <summary>
		/// dayOfWeek 1 to 7 means Sunday to Saturday. MondayFirst shifts it by one, so 1 means
		/// Monday and 7 becomes 8, which maps to Sunday. Values outside 1 to 8 change nothing.
		/// </summary>
		public static void SelectDayInSchedule(ScheduleData schedData, int dayOfWeek, bool select, bool MondayFirst)
		{
			if (MondayFirst)
				dayOfWeek++;

			switch (dayOfWeek)
			{
				case 1: // Sunday
					schedData.Sunday = select;
					break;
				case 2: // Monday
					schedData.Monday = select;
					break;
				case 3: // Tuesday
					schedData.Tuesday = select;
					break;
				case 4: // Wednesday
					schedData.Wednesday = select;
					break;
				case 5: // Thursday
					schedData.Thursday = select;
					break;
				case 6: // Friday
					schedData.Friday = select;
					break;
				case 7: // Saturday
					schedData.Saturday = select;
					break;
				case 8: // Sunday - always (this is for pharmacy system config)
					schedData.Sunday = select;
					break;
			}
		}
		/// <summary>
		/// "00000000", null and blank count as invalid.
		/// </summary>
		public static bool IsValidDateValue(string rawValue)
		{
			return (rawValue != null && !string.IsNullOrEmpty(rawValue.Trim()) && !rawValue.StartsWith("0000"));
		}

		/// <summary>
		/// A null drug2 and names that are equal after trimming both count as the same. So does
		/// either upper-cased name containing the other. Otherwise only the first six upper-cased
		/// characters are compared, so "Amoxicillin 500" and "Amoxil" differ ("AMOXIC" and
		/// "AMOXIL").
		/// </summary>
		public static bool IsDifferentDrugName(string drug1, string drug2)
		{
			bool bDiff = false;
			if (drug2 != null && drug1.Trim() != drug2.Trim())
			{
				// System is throwing new alerts a bit too often
				// System vendors are not consistent and send "cima foam dress 10x10cm"
				// and next time they may send "cima foam dress 10x10cm - mepilex b"
				// so we will compare a shortened version for check to prevent these inconsistencies
				var short1 = drug1.ToUpper();
				var short2 = drug2.ToUpper();
				if (!short1.Contains(short2) && !short2.Contains(short1))
				{
					short1 = short1.Substring(0, Math.Min(6, short1.Length));
					short2 = short2.Substring(0, Math.Min(6, short2.Length));
					bDiff = (short1 != short2);
				}
			}
			return bDiff;
		}
		#endregion

		/// <summary>
		/// Parses the message and returns the upload command XML without sending it, and records
		/// the text in RawMessage.
		/// </summary>
		public virtual string ConvertToXML(string rawMessage)
		{
			this.RawMessage = rawMessage;
			string msgType = "";
			IMessage msg = LoadMessage(rawMessage, out msgType);
			
			MessageInfo msgInfo = this.GetMsgInfo(msg);
			msgInfo.MsgType = msgType;
			msgInfo.RawMsg = rawMessage;

			return this.GetUploadCommand(msg, msgInfo);
		}
	}
}
