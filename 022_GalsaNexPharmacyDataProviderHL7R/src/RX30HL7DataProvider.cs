/*
 * Receives HL7 v2.5 messages on a listening socket and parses them with NHapi. ADT patient events
 * and RDE orders become UpdatePatientCommand XML, which goes to the UpdateData subscriber, and an
 * ACK is returned. The provider also builds reorder messages and sends them to a second endpoint.
 * StartMonitor opens the socket, can start a test sender that replays a file, and creates the
 * patient queue. _hl7Socket_HandleMessage handles each message: it loads it, dispatches it,
 * retries an explicit failure once and writes the transaction log. When SupportBatches is on,
 * orders are held per facility, patient and order and flushed together, falling back to one-by-one
 * sends; StopMonitor flushes pending queues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using NHapi.Model.V25.Datatype;
using NHapi.Model.V25.Group;
using NHapi.Model.V25.Message;
using NHapi.Model.V25.Segment;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataProvider.HL7.RX30
{
   public class RX30HL7DataProvider : IEventMonitorDataProvider, IDataProvider, ICoreProvider, IUploadDataProvider, IProviderTestHarness
   {
      /// <summary>
      /// None is the value before HandleMessage runs. Queued means the order went into the batch
      /// queue: it counts as success for the reply, and ProcessPendingMessageQueue logs its
      /// transaction later.
      /// </summary>
      private enum ProcessResult
      {
         None,
         Success,
         Failure,
         Queued
      };

      /// <summary>
      /// Counts received messages so each handling thread gets a numbered name; the 12th message
      /// names its thread HL7_EVENT_00012.
      /// </summary>
      private int _msgCount = 0;
      /// <summary>
      /// The listening socket; IsMonitorActive reports true while it is non-null, and StartMonitor
      /// creates it only when it is null.
      /// </summary>
      private SocketClient _hl7Socket = null;
      /// <summary>
      /// Replays InputMessageFile into the listen port. StartMonitor disposes and recreates it on
      /// each call.
      /// </summary>
      private HL7TestMessageSender _msgSender = null;
      private ConfigurationPanel _configPanel = null;
      private ConfigData _configData = null;

      /// <summary>
      /// Holds batched orders. It is null until StartMonitor and again after StopMonitor, and the
      /// batching branch of HandleOrderMessage locks on it, so that branch needs a started monitor.
      /// </summary>
      private UpdatePatientListQueue _patientListQueue = null;
      private Object _patientQueueLock = new Object();

      public event Pharmacy.DataInterface.TraceMessageEventHandler TraceMessage;
      public event Pharmacy.DataInterface.LogExceptionEventHandler LogException;

      #region Config Variables

      /// <summary>
      /// Used both as the host the listening socket opens on and as the target of the test sender.
      /// </summary>
      public string IPAddress
      {
         get { return Config.GetValue("IPAddress", "localhost"); }
         set { Config.SetValue("IPAddress", value); }
      }

      /// <summary>
      /// Stored as "Y" or "N"; any stored text other than exactly "Y" reads as false.
      /// </summary>
      public bool LogMessages
      {
         get { return Config.GetValue("LogMessages", "N") == "Y"; }
         set { Config.SetValue("LogMessages", value ? "Y" : "N"); }
      }

      /// <summary>
      /// When true, RDE^O01 orders go to the batch queue instead of being sent at once, and
      /// SourceEventMessage is not attached to commands.
      /// </summary>
      public bool SupportBatches
      {
         get { return Config.GetValue("SupportBatches", "N") == "Y"; }
         set { Config.SetValue("SupportBatches", value ? "Y" : "N"); }
      }

      /// <summary>
      /// Reads and writes the key "ListenProtNumber", so values already saved live under that key;
      /// int.Parse throws if the stored text is not a number.
      /// </summary>
      public int ListenPortNumber
      {
         get { return int.Parse(Config.GetValue("ListenProtNumber", "6001")); }
         set { Config.SetValue("ListenProtNumber", value.ToString()); }
      }
      public string ReorderIPAddress
      {
         get { return Config.GetValue("ReorderIPAddress", ""); }
         set { Config.SetValue("ReorderIPAddress", value); }
      }

      public int ReorderPortNumber
      {
         get { return int.Parse(Config.GetValue("ReorderPortNumber", "6031")); }
         set { Config.SetValue("ReorderPortNumber", value.ToString()); }
      }

      /// <summary>
      /// A non-empty path makes StartMonitor start the test message sender.
      /// </summary>
      public string InputMessageFile
      {
         get { return Config.GetValue("InputMessageFile", ""); }
         set { Config.SetValue("InputMessageFile", value); }
      }

      /// <summary>
      /// Created lazily on first access with this provider as its owner; every setting property
      /// goes through it on each get and set.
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
      /// When false, GetReplyMsg sends the code AA even for a failed message, so the sender sees no
      /// rejection code, although the error text is still in the reply.
      /// </summary>
      public bool ReportErrorsInReply
      {
         get { return Config.GetValue("ReportErrorsInReply", "N") == "Y"; }
         set { Config.SetValue("ReportErrorsInReply", value ? "Y" : "N"); }
      }

      #endregion

      #region Updates

      /// <summary>
      /// Sends only the command's FirstReorder. The result XML carries Success, CriticalAppErrors
      /// with id "ReorderRejected" and the reply's error text, or, for any thrown exception, the
      /// exception type name as the error id.
      /// </summary>
      public string InsertReorder(string insertReorderCommand)
      {
         // Built outside the try, so an exception while parsing the command string reaches the
         // caller instead of becoming an XML result.
         InsertReorderCommand insertReorderCmd = new InsertReorderCommand(insertReorderCommand);

         try
         {
            string reorderMessage = BuildHL7ReorderMessage(insertReorderCmd.FirstReorder);

            string errMsg = null;
            CommandResult results = insertReorderCmd.CreateResults();
            if (SendReorderHL7Message(reorderMessage, out errMsg))
            {
               results.SetStatus(StatusCodeEnum.Success);
            }
            else
            {
               results.SetStatus(StatusCodeEnum.CriticalAppErrors, "ReorderRejected", errMsg, "");
            }
            return results.ToXMLString();

         }
         catch (Exception e)
         {
            CommandResult results = insertReorderCmd.CreateResults();
            results.SetStatus(StatusCodeEnum.CriticalAppErrors, e.GetType().Name, e.Message, e.StackTrace);
            return results.ToXMLString();
         }
      }

      /// <summary>
      /// Every value passes through HL7Util.EncodeHL7 before it is placed in a field. The segments
      /// are joined with carriage returns, and the result is wrapped in a leading 0x0B byte and a
      /// trailing 0x1C 0x0D pair.
      /// </summary>
      private string BuildHL7ReorderMessage(ReorderData reorder)
      {
         char sot = (char)0x0B;
         string eot = (char)0x1C + "" + (char)0x0D;

         // The message type is RDE^O25, processing id P and version 2.5. The control id is the
         // current DateTime.Ticks, so two reorders built in the same second still get different
         // ids.
         string header = String.Format("MSH|^~\\&|GALSANEX|{0}|RX30|{0}|{2}||RDE^O25|{3}|P|2.5|",
                                       HL7Util.EncodeHL7(reorder.FacilityId), HL7Util.EncodeHL7(reorder.PharmacyId),
                                       DateTime.Now.ToString("yyyyMMddHHmmss"), DateTime.Now.Ticks.ToString());
         string noteSeg = String.Format("NTE||{0}", HL7Util.EncodeHL7(reorder.Notes));
         string patientSeg = String.Format("PID||||{0}|{1}^{2}||||",
                                           HL7Util.EncodeHL7(reorder.PatientId), HL7Util.EncodeHL7(reorder.PatientLastName), HL7Util.EncodeHL7(reorder.PatientFirstName));
         // Prefers TreatmentUniqueId and falls back to RXCode when the unique id is null or empty;
         // the chosen value is the order number in the ORC segment.
         string orderNumber = (string.IsNullOrEmpty(reorder.TreatmentUniqueId) ? reorder.RXCode : reorder.TreatmentUniqueId);
         string orderSeg = String.Format("ORC|RF||{0}|||||||^{1}^{2}|",
                                         HL7Util.EncodeHL7(orderNumber), HL7Util.EncodeHL7(reorder.RequestorLastName), HL7Util.EncodeHL7(reorder.RequestorFirstName));
         // The controlled-drug flag is written as "2" when ControlledDrug is true and "0"
         // otherwise.
         string rxSeg = String.Format("RXE||^{0}|||||||||||||{1}||||||||||||||||||||{2}|",
                                      HL7Util.EncodeHL7(reorder.TreatmentTitle), HL7Util.EncodeHL7(reorder.RXCode), (reorder.ControlledDrug ? "2" : "0"));
         // The NTE segment is included, right after MSH, only when Notes is non-empty; otherwise
         // the message is MSH, PID, ORC, RXE.
         if (string.IsNullOrEmpty(reorder.Notes))
         {
            return sot + String.Join("\r", new string[] { header, patientSeg, orderSeg, rxSeg }) + eot;
         }
         else
         {
            return sot + String.Join("\r", new string[] { header, noteSeg, patientSeg, orderSeg, rxSeg }) + eot;
         }
      }

      /// <summary>
      /// A reply counts as accepted only when field 8 after MSH reads "ACK" (typed or not) and its
      /// MSA code, where it has one, is AA or CA. On rejection, the
      /// third field after MSA is returned as the error text. The send waits up to 30000 ms.
      /// </summary>
      private bool SendReorderHL7Message(string msg, out string errMsg)
      {
         LogMessage("SENT", msg);

         // A new connection is opened for each reorder and disposed after the reply arrives.
         using (SocketClient reorderSocket = new SocketClient(ReorderIPAddress, ReorderPortNumber))
         {
            errMsg = null;
            string reply = reorderSocket.SendReceive(msg, 30000);
            LogMessage("RECEIVED", reply);

            // Splitting on '|', carriage return and 0x0B flattens every segment into one array, so
            // fields are found by offset from the "MSH" and "MSA" entries. For
            // "MSH|^~\&|A|B|C|D|ts||ACK", mshIndex+1 is "^~\&" and mshIndex+8 is "ACK".
            string[] fields = reply.Split(new char[] { '|', '\r', (char)0x0B });

            int mshIndex = Array.IndexOf(fields, "MSH");
            int msaIndex = Array.IndexOf(fields, "MSA");

            if (mshIndex >= 0)
            {
               // The indexes are not bounds-checked, so a reply with too few fields after MSH or
               // MSA throws IndexOutOfRangeException, which InsertReorder turns into an error
               // result.
               if (fields[mshIndex + 8].Split('^')[0] == "ACK" && (msaIndex < 0 || fields[msaIndex + 1] == "AA" || fields[msaIndex + 1] == "CA"))
               {
                  return true;
               }
               else
               {
                  // With "MSA|AE|123|Bad drug", msaIndex+1 is the code, +2 the control id and +3
                  // "Bad drug", which becomes errMsg.
                  const int kErrormsgOffset = 3;
                  if ((msaIndex >= 0) && (fields.Length > msaIndex + kErrormsgOffset))
                  {
                     errMsg = fields[msaIndex + kErrormsgOffset];
                  }
                  else
                  {
                     errMsg = "Unknown Error";
                  }
                  return false;
               }
            }
            else
            {
               errMsg = "Unable to parse HL7 message reply.";
               return false;
            }
         }
      }

      #endregion
      #region EventMonitor

      public void Reset()
      {
      }

      /// <summary>
      /// The only route by which patient and order data leave this provider. When nothing is
      /// subscribed, patient and order handling return a failure saying the service is unavailable.
      /// </summary>
      public event UpdateDataEventHandler UpdateData;

      public bool IsMonitorActive
      {
         get { return _hl7Socket != null; }
      }

      /// <summary>
      /// The socket is created only on the first call. Every call replaces the test sender and
      /// assigns a new patient queue, built with 30 as its argument.
      /// </summary>
      public void StartMonitor()
      {
         if (_hl7Socket == null)
         {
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
            // The test sender targets the same host and port the socket listens on, so replayed
            // messages come back in through _hl7Socket_HandleMessage.
            _msgSender.Start(IPAddress, ListenPortNumber, 50);
         }

         _patientListQueue = new UpdatePatientListQueue(30);
         _patientListQueue.ProcessPatientQueue += _patientListQueue_ProcessPatientQueue;
      }

      /// <summary>
      /// Queue flush callback. It tries the combined update first; ProcessPendingMessageQueue falls
      /// back to one-by-one sends by itself.
      /// </summary>
      private void _patientListQueue_ProcessPatientQueue(UpdatePatientListQueue sender, UpdatePatientQueue patientQueue)
      {
         ProcessPendingMessageQueue(patientQueue, false);
      }

      /// <summary>
      /// Returns the ACK text, logged as SENT, for every message, including ones that fail to parse
      /// or process.
      /// </summary>
      private string _hl7Socket_HandleMessage(string incomingMessage)
      {
         _msgCount++;
         ProviderUtils.NameCurrentThread("HL7_EVENT_" + _msgCount.ToString("00000"));
         // opTime stamps the fatal-error import log and txTime stamps the transaction log.
         DateTime opTime = DateTime.Now;

         // Initialised before the try so the catch block can log whatever ids and names were
         // extracted before a failure.
         string patientId = "";
         string patientName = "";
         string orderId = "";
         string orderName = "";

         DateTime txTime = DateTime.Now;
         string msgType = "";

         try
         {
            LogMessage("RECEIVED", incomingMessage);

            IMessage msg = LoadMessage(incomingMessage, out msgType);

            // Both loaders swallow their own exceptions, so a message without order or patient
            // segments still reaches HandleMessage with empty ids.
            LoadMsgOrderInfo(msg, out orderId, out orderName);
            LoadMsgPatientInfo(msg, out patientId, out patientName);

            string errMsg = null;

            ProcessResult res = ProcessResult.None;
            // Only an explicit Failure result is retried. An exception leaves res at None, so it
            // is not retried and counts as failure. For example, ProcessPatientCommand throws on
            // CriticalAppErrors in the order path, giving no retry, while HandlePatientMessage
            // returns Failure on the same status and is retried after 2 seconds.
            try
            {
               res = HandleMessage(msg, msgType, patientId, orderId, incomingMessage, out errMsg);
            }
            catch (Exception e)
            {
               Trace(1, "Failed with Error " + e.GetType().Name);
               errMsg = e.Message;
            }
            if (res == ProcessResult.Failure)
            {
               Trace(1, "Retrying " + msgType + "...");
               Thread.Sleep(2000);
               // The retry is outside the inner try, so an exception here goes to the outer catch,
               // which sends a failure reply and saves a fatal-error import log.
               res = HandleMessage(msg, msgType, patientId, orderId, incomingMessage, out errMsg);
            }

            // Queued counts as success, so a batched order is acknowledged before it is actually
            // sent.
            bool success = ((res == ProcessResult.Success) || (res == ProcessResult.Queued));

            string replyMsg = GetReplyMsg(incomingMessage, success, errMsg);

            LogMessage("SENT", replyMsg);

            // Queued orders are skipped here because ProcessPendingMessageQueue logs each of them
            // when its queue is flushed.
            if (res != ProcessResult.Queued)
            {
               // Any type containing "ADT" is logged as a patient transaction; every other type,
               // unsupported ones included, is logged as an order transaction.
               if (msgType.Contains("ADT"))
               {
                  TransactionLog.LogPatientTx(txTime, success, patientId, patientName, errMsg,
                                              "HL7:\r\n" + incomingMessage);
               }
               else
               {
                  TransactionLog.LogOrderTx(txTime, success, orderId, orderName + " for " + patientName, errMsg,
                                            "HL7:\r\n" + incomingMessage);
               }
            }
            return replyMsg;

         }
         catch (Exception e)
         {
            // The error text has the form "TypeName - message". With ReportErrorsInReply off, the
            // code sent is still AA.
            string replyMsg = GetReplyMsg(incomingMessage, false, e.GetType().Name + " - " + e.Message);
            LogMessage("SENT", replyMsg);

            ActivityLog.Trace(2, "Error: " + e.ToString());
            ProviderUtils.SaveImportLogFatalError(opTime, GetType().Name, incomingMessage, e);

            // msgType stays "" when LoadMessage itself failed, so such messages are logged as
            // order transactions with empty ids.
            if (msgType.Contains("ADT"))
            {
               TransactionLog.LogPatientTx(txTime, false, patientId, patientName, e.Message,
                                           "HL7:\r\n" + incomingMessage);
            }
            else
            {
               TransactionLog.LogOrderTx(txTime, false, orderId, orderName + " for " + patientName, e.Message,
                                         "HL7:\r\n" + incomingMessage);
            }

            return replyMsg;
         }
      }

      private void LogMessage(string sendReceive, string msg)
      {
         if (LogMessages)
         {
            ProviderUtils.LogMessage("RX30_HL7", sendReceive, msg);
         }
      }

      /// <summary>
      /// Removes every 0x0B byte so the text starts at MSH for PipeParser. It also rewrites any
      /// field that is exactly "99.0" to "2.5", which makes a header with that version parse under
      /// the v2.5 model.
      /// </summary>
      private void ConditionRawMessage(ref string rawMsg)
      {
         rawMsg = rawMsg.Replace(((char)0x0B).ToString(), "");
         rawMsg = rawMsg.Replace("|99.0|", "|2.5|");
      }
      /// <summary>
      /// Returns the parsed message and sets msgType to "code^trigger", for example "ADT^A08". The
      /// cast to the v2.5 MSH class needs a message parsed under v2.5; a header naming another
      /// version gives a different MSH class and the cast throws.
      /// </summary>
      protected IMessage LoadMessage(string rawMsg, out string msgType)
      {
         ConditionRawMessage(ref rawMsg);

         PipeParser pipeParser = new PipeParser();

         IMessage msg = pipeParser.Parse(rawMsg);

         var header = (MSH)msg.GetStructure("MSH");

         msgType = header.MessageType.MessageCode.Value + "^" + header.MessageType.TriggerEvent.Value;

         return msg;
      }

      /// <summary>
      /// The control id is taken only when "MSH|" appears in the first 10 characters. Element 9 of
      /// the '|' split is the control id whether or not a leading 0x0B byte is present, because
      /// MSH-1 is the separator itself; this needs at least ten '|'-separated parts.
      /// </summary>
      private string GetReplyMsg(string incomingMsg, bool success, string error)
      {
         string controlId = "";
         if ((incomingMsg.Length > 10) && (incomingMsg.Substring(0, 10).Contains("MSH|")))
         {
            controlId = incomingMsg.Split(new[] { '|' })[9];
         }
         // {0} is the timestamp, {1} the echoed control id in both MSH and MSA, {2} the ack code,
         // {3} the error text and {4} "ACK". The reply declares version 2.2 and processing id T
         // and is framed like the outgoing reorder.
         string ackMsgFormat = ((char)0x0B) + "MSH|^~\\&|GalsaNex||RX30||{0}||{4}|{1}|T|2.2\r" + "MSA|{2}|{1}|{3}||||\r" + (char)0x1C + "\r";
         if (ReportErrorsInReply)
         {
            // Only here can the code be AE, and only when success is false.
            return string.Format(ackMsgFormat, DateTime.Now.ToString("yyyyMMddHHmmss"), controlId, success == true ? "AA" : "AE", error, "ACK");
         }
         return string.Format(ackMsgFormat, DateTime.Now.ToString("yyyyMMddHHmmss"), controlId, "AA", error, "ACK");
      }

      /// <summary>
      /// The id is the first repetition of PID-4's ID number and the name is "Given Family". If an
      /// exception occurs after the id is read, the id is kept and the name stays "".
      /// </summary>
      private void LoadMsgPatientInfo(IMessage msg, out string patientId, out string patientName)
      {
         patientId = "";
         patientName = "";

         try
         {
            var PIDseg = (PID)msg.GetStructure("PID");

            patientId = PIDseg.GetAlternatePatientIDPID(0).IDNumber.Value;
            patientName = PIDseg.GetPatientName(0).GivenName.Value + " " +
                          PIDseg.GetPatientName(0).FamilyName.Surname.Value;
         }
         catch (Exception)
         {
            // Not an event with Patient info
         }
      }

      /// <summary>
      /// Order info is read only when an RXE segment exists. The ORC placer order number is
      /// preferred and the RXE prescription number is used when it is empty; the name is the give
      /// code text.
      /// </summary>
      private void LoadMsgOrderInfo(IMessage msg, out string orderId, out string orderName)
      {
         orderId = "";
         orderName = "";

         try
         {
            if (msg.GetAll("RXE").Length > 0)
            {
               var RXEseg = (RXE)msg.GetStructure("RXE");
               var ORCseg = (ORC)msg.GetStructure("ORC");

               orderId = ORCseg.PlacerOrderNumber.EntityIdentifier.Value;
               if (string.IsNullOrEmpty(orderId))
               {
                  orderId = RXEseg.PrescriptionNumber.Value;
               }
               orderName = RXEseg.GiveCode.Text.Value;
            }
         }
         catch (Exception)
         {
            // Not an event with Order info
         }
      }

      /// <summary>
      /// Matching is case-insensitive because of ToUpper. Five ADT triggers go to
      /// HandlePatientMessage, and only RDE^O01 goes to HandleOrderMessage, sent at once unless
      /// SupportBatches is on. Any other type returns Failure, which the caller retries once.
      /// </summary>
      private ProcessResult HandleMessage(IMessage msg, string msgType, string patientId, string orderId, string rawMsg, out string errMsgOut)
      {
         errMsgOut = null;
         switch (msgType.ToUpper())
         {
            case "ADT^A08":
            case "ADT^A01":
            case "ADT^A02":
            case "ADT^A23":
            case "ADT^A03":
               return HandlePatientMessage(msg, rawMsg, out errMsgOut);

            case "RDE^O01":
               return HandleOrderMessage(msg, patientId, orderId, !SupportBatches, rawMsg, out errMsgOut);

            default:
               errMsgOut = msgType + " event not supported.";
               return ProcessResult.Failure;
         }
      }

      /// <summary>
      /// The facility comes from PV1 servicing facility, while order handling uses the MSH
      /// receiving facility namespace. The patient id is read from the same PID-4 field as
      /// LoadMsgPatientInfo.
      /// </summary>
      private ProcessResult HandlePatientMessage(IMessage msg, string rawMsg, out string errMsgOut)
      {
         MSH hdrSeg = (MSH)msg.GetStructure("MSH");
         EVN EVNseg = (EVN)msg.GetStructure("EVN");
         PID PIDseg = (PID)msg.GetStructure("PID");
         PV1 PVseg = (PV1)msg.GetStructure("PV1");

         string patientId = PIDseg.GetAlternatePatientIDPID(0).IDNumber.Value;
         UpdatePatientCommand updatePatientCmd = new UpdatePatientCommand(PVseg.ServicingFacility.Value);
         updatePatientCmd.Patient.PatientID = patientId;

         PopulatePatientData(updatePatientCmd.Patient, PIDseg, PVseg);

         // The EVN event type code, not the MSH trigger, decides discharge. A03 and A23 deactivate
         // the patient, with the departure date taken from the EVN recorded time.
         if ((EVNseg.EventTypeCode.Value == "A03") || (EVNseg.EventTypeCode.Value == "A23"))
         {
            updatePatientCmd.Patient.IsActive = false;
            updatePatientCmd.Patient.DepartureDate = EVNseg.RecordedDateTime.Time.GetAsDate();
         }

         // ProcessAllPendingData is called for this facility and patient before the patient update
         // is sent, and only when the queue exists and is non-empty; the null-conditional makes a
         // missing queue count as empty.
         if (_patientListQueue?.Count > 0)
         {
            _patientListQueue.ProcessAllPendingData(updatePatientCmd.FacilityId, updatePatientCmd.Patient.PatientID);
         }

         if (!SupportBatches)
         {
            updatePatientCmd.SourceEventMessage = rawMsg;
         }

         updatePatientCmd.SaveMode = SaveModeEnum.Valid;
         updatePatientCmd.ReturnTraceData = true;
         updatePatientCmd.UpdateMode = UpdateModeEnum.Update;
         updatePatientCmd.TraceLevel = 1;
         // The subscriber's returned string is parsed as a CommandResult. CriticalAppErrors
         // becomes Failure, which the caller retries; any other status is success.
         if (UpdateData != null)
         {
            CommandResult result =
               new CommandResult(UpdateData(this, updatePatientCmd.GetType().Name, updatePatientCmd.ToXMLString()));

            if (result.Status == StatusCodeEnum.CriticalAppErrors)
            {
               errMsgOut = result.ErrorDescription;
               return ProcessResult.Failure;
            }
            else
            {
               errMsgOut = "";
               return ProcessResult.Success;
            }
         }
         else
         {
            errMsgOut = "GalsaNex service unavailable.";
            return ProcessResult.Failure;
         }
      }

      /// <summary>
      /// ADT messages join every non-empty DG1 description with CRLF, which gives "" when all of
      /// them are empty. Other messages keep only DG1 rows whose type is "DG" and return null when
      /// none match.
      /// </summary>
      protected string GetDiagnosisFromMessage(IMessage msg)
      {
         if (msg.Names.Contains("DG1"))
         {
            MSH hdrSeg = (MSH)msg.GetStructure("MSH");

            if (hdrSeg.MessageType.MessageCode.Value.Equals("ADT"))
            {
               return string.Join("\r\n", (from DG1 d in msg.GetAll("DG1")
                                           where
                                              !string.IsNullOrEmpty(d.DiagnosisDescription.Value)
                                           select d.DiagnosisDescription.Value).ToArray<string>());
            }
            else
            {
               var allDiags = from DG1 d in msg.GetAll("DG1")
                              where
                                 !string.IsNullOrEmpty(d.DiagnosisDescription.Value) && (d.DiagnosisType?.Value != null) && d.DiagnosisType.Value.Equals("DG")
                              select d;

               // Turns the query into an array once, so Any and Select do not both re-run the
               // filter.
               var diags = allDiags as DG1[] ?? allDiags.ToArray<DG1>();
               if (diags.Any())
               {
                  return string.Join("\r\n", diags.Select(d1 => d1.DiagnosisDescription.Value).ToList());
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Applies only to message codes starting with "R", such as RDE. It takes the first DG1 with
      /// a description, type "DG" and a coding method of I10, ICD10 or I0, and returns its
      /// identifier upper-cased. Any exception yields null.
      /// </summary>
      protected string GetDiagnosisCode(IMessage msg)
      {
         string[] icd10Identifiers = { "I10", "ICD10", "I0" };
         try
         {
            MSH hdrSeg = (MSH)msg.GetStructure("MSH");

            if (msg.Names.Contains("DG1") && hdrSeg.MessageType.MessageCode.Value.StartsWith("R"))
            {
               var diag = msg.GetAll("DG1").Cast<DG1>().FirstOrDefault(d =>
                  !string.IsNullOrEmpty(d.DiagnosisDescription.Value) && (d.DiagnosisType?.Value != null) &&
                  (d.DiagnosisType.Value == null || d.DiagnosisType.Value.Equals("DG")) &&
                  icd10Identifiers.Contains(d.DiagnosisCodingMethod.Value));

               if (diag != null)
               {
                  return diag.DiagnosisCodeDG1.Identifier.Value.ToUpper();
               }
            }
         }
         catch (Exception)
         {
            // Not a R__ event with DG1 segments
         }
         return null;
      }

      private void PopulatePatientData(PatientData patient, IMessage msg)
      {
         PID PIDseg = (PID)msg.GetStructure("PID");
         PV1 PVseg = (PV1)msg.GetStructure("PV1");

         PopulatePatientData(patient, PIDseg, PVseg);
      }

      /// <summary>
      /// The message is reached through the PID segment, so both overloads see the same MSH, AL1
      /// and DG1 segments.
      /// </summary>
      private void PopulatePatientData(PatientData patient, PID PIDseg, PV1 PVseg)
      {
         var msg = PIDseg.Message;

         var hdrSeg = msg.GetStructure("MSH") as MSH;

         patient.FirstName = PIDseg.GetPatientName(0).GivenName.Value;
         patient.LastName = PIDseg.GetPatientName(0).FamilyName.Surname.Value;
         // Gender, SSN and the dates are assigned only when present, so values already on the
         // patient, such as those in a reused queued command, are not cleared by missing fields.
         if ((PIDseg.AdministrativeSex.Value) != null)
         {
            patient.Gender = PIDseg.AdministrativeSex.Value;
         }
         // "00000000" is treated as no date and leaves DOB unset.
         if ((PIDseg.DateTimeOfBirth.Time.Value) != "00000000")
         {
            patient.DOB = PIDseg.DateTimeOfBirth.Time.GetAsDate();
         }
         if ((PIDseg.SSNNumberPatient.Value) != null)
         {
            patient.SSNLast4 = PIDseg.SSNNumberPatient.Value;
         }

         // Physician data is copied only when PV1 lists at least one attending doctor.
         if (PVseg.AttendingDoctorRepetitionsUsed > 0)
         {
            BaseHL7EventProvider_25.ApplyPatientPhysicianData(PVseg, patient);
         }

         patient.Room = ParseRoomNumber(PVseg.AssignedPatientLocation.Room.Value);

         if ((PVseg.AdmitDateTime.Time.Value) != "00000000")
         {
            patient.AdminDate = PVseg.AdmitDateTime.Time.GetAsDate();
         }

         // Allergies and diagnosis go on the patient only for ADT messages; for orders,
         // PopulateOrder puts the diagnosis on the treatment instead.
         if (hdrSeg.MessageType.MessageCode.Value.Equals("ADT"))
         {
            if (msg.Names.Contains("AL1"))
            {
               patient.Allergies = string.Join("\r\n", (
                                                          from AL1 a in msg.GetAll("AL1")
                                                          where
                                                             !string.IsNullOrEmpty(a.AllergenCodeMnemonicDescription.Text.Value)
                                                          select a.AllergenCodeMnemonicDescription.Text.Value).ToArray
                                                          <string>());
            }
            patient.Diagnosis = GetDiagnosisFromMessage(msg);
         }
      }
      /// <summary>
      /// Inputs matching digits-R-digits become floor plus a two-digit room: "3R5B2" gives floor
      /// "3" and room "05", so "305", and "12R7" gives "127". Other text is returned unchanged, and
      /// null or empty gives null. The pattern is not anchored, so "A3R5" gives "A305".
      /// </summary>
      private string ParseRoomNumber(string rawNumber)
      {
         if (!string.IsNullOrEmpty(rawNumber))
         {
            if (Regex.IsMatch(rawNumber, "[0-9]+R[0-9]+"))
            {
               int Bindex = rawNumber.LastIndexOf('B');
               int Rindex = rawNumber.IndexOf('R');

               string sFloor = rawNumber.Substring(0, Rindex);
               string sRoom = null;

               // A 'B' counts only when at least one character separates it from the first 'R';
               // otherwise the rest of the text after 'R' is the room.
               if (Bindex > Rindex + 1)
               {
                  sRoom = rawNumber.Substring(Rindex + 1, Bindex - Rindex - 1).PadLeft(2, '0');
               }
               else
               {
                  sRoom = rawNumber.Substring(Rindex + 1).PadLeft(2, '0');
               }

               return sFloor + sRoom;
            }

            return rawNumber;
         }

         return null;
      }

      /// <summary>
      /// With forceImmediate, a one-treatment command is built and sent at once;
      /// ProcessPatientCommand throws on CriticalAppErrors, so that error reaches the caller as an
      /// exception. Otherwise the order is queued and Queued is returned.
      /// </summary>
      private ProcessResult HandleOrderMessage(IMessage msg, string patientId, string orderId, bool forceImmediate, string rawMsg, out string errMsgOut)
      {
         errMsgOut = null;

         UpdatePatientCommand updatePatientCmd = null;

         MSH hdrSeg = (MSH)msg.GetStructure("MSH");

         if (forceImmediate)
         {
            updatePatientCmd = new UpdatePatientCommand(hdrSeg.ReceivingFacility.NamespaceID.Value);

            TreatmentDataList treatmentList = updatePatientCmd.Patient.Treatments;
            TreatmentData newItem = treatmentList.CreateNew();

            updatePatientCmd.Patient.PatientID = patientId;
            PopulatePatientData(updatePatientCmd.Patient, msg);

            PopulateOrder(newItem, msg);
            treatmentList.Add(newItem);

            if (!SupportBatches)
            {
               updatePatientCmd.SourceEventMessage = rawMsg;
            }

            if (!ProcessPatientCommand(updatePatientCmd, out errMsgOut))
            {
               return ProcessResult.Failure;
            }
            return ProcessResult.Success;
         }
         // The list lock is held while the per-patient queue is fetched or created and then
         // locked, so entries are not added concurrently under the same key.
         lock (_patientListQueue.EditLockSync)
         {
            var patientQueue = _patientListQueue.GetOrCreateQueue(hdrSeg.ReceivingFacility.NamespaceID.Value, patientId, orderId, false);
            lock (patientQueue.EditLockSync)
            {
               // Patient fields are written onto the queued command shared by every order for this
               // patient. The new treatment is passed to AddOrderMessage with the parsed and raw
               // message rather than being added to Treatments here.
               updatePatientCmd = patientQueue.Command;
               PopulatePatientData(updatePatientCmd.Patient, msg);

               var newItem = updatePatientCmd.Patient.Treatments.CreateNew();
               PopulateOrder(newItem, msg);

               _patientListQueue.AddOrderMessage(hdrSeg.ReceivingFacility.NamespaceID.Value, patientId, orderId, newItem, msg, rawMsg);
            }
            return ProcessResult.Queued;
         }
      }

      /// <summary>
      /// The combined path sends one command holding all queued orders and logs each one as
      /// successful. If it returns false or throws, the method calls itself with
      /// processIndividually true, which resends every order through HandleOrderMessage and logs
      /// each result separately. The recursion goes only one level deep because the individual
      /// branch returns.
      /// </summary>
      private void ProcessPendingMessageQueue(UpdatePatientQueue queue, bool processIndividually)
      {
         DateTime opTime = DateTime.Now;
         string errMsgOut = "";
         string patientName = queue.Command.Patient.FirstName + " " + queue.Command.Patient.LastName;

         queue.StopTimer();

         if (processIndividually)
         {
            foreach (var order in queue.Orders)
            {
               var res = ProcessResult.None;
               opTime = DateTime.Now;
               try
               {
                  // Each order is rebuilt from its stored parsed message into a new command, so
                  // patient data is populated again for every order.
                  res = HandleOrderMessage((IMessage)order.OriginalMessage, queue.PatientId, order.OrderId, true, order.OriginalMessageRaw, out errMsgOut);
               }
               catch (Exception e)
               {
                  res = ProcessResult.Failure;
                  // HandleOrderMessage writes null to errMsgOut on entry, so after a throw the
                  // exception message is normally used, with "" as the last fallback.
                  errMsgOut = errMsgOut ?? e.Message ?? "";
               }

               TransactionLog.LogOrderTx(opTime, res == ProcessResult.Success, order.OrderId,
                                         order.Treatment.Title + " for " + patientName, errMsgOut,
                                         "HL7:\r\n" + order.OriginalMessageRaw);
            }
            return;
         }
         try
         {
            queue.StopTimer();
            if (ProcessPatientCommand(queue.Command, out errMsgOut))
            {
               foreach (var order in queue.Orders)
               {
                  TransactionLog.LogOrderTx(opTime, true, order.OrderId, order.Treatment.Title + " for " + patientName, errMsgOut,
                                            "HL7:\r\n" + order.OriginalMessageRaw);
               }
            }
            else
            {
               Trace(2, "Queue update failed.  Processing one at a time.");
               ProcessPendingMessageQueue(queue, true);
            }
         }
         catch
         {
            Trace(2, "Queue update failed.  Processing one at a time.");
            ProcessPendingMessageQueue(queue, true);
         }
      }

      /// <summary>
      /// Returns false only when there is no UpdateData subscriber. A command with no treatments
      /// returns true without calling the subscriber, and CriticalAppErrors throws an Exception
      /// with the text "ErrorId - ErrorDescription".
      /// </summary>
      private bool ProcessPatientCommand(UpdatePatientCommand cmd, out string errMsgOut)
      {
         errMsgOut = null;

         cmd.SaveMode = SaveModeEnum.Valid;
         cmd.ReturnTraceData = true;
         cmd.UpdateMode = UpdateModeEnum.Update;
         cmd.TraceLevel = 1;
         if (UpdateData != null)
         {
            if (cmd.Patient.Treatments.Count > 0)
            {
               if(cmd.Patient.Treatments.Count > 1)
               {
                  Trace(3, "Processing Queue of " + cmd.Patient.Treatments.Count + " orders...");
               }
               CommandResult result =
                  new CommandResult(UpdateData(this, cmd.GetType().Name, cmd.ToXMLString()));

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


      /// <summary>
      /// RXE pharmacy order type "A" builds a standing ancillary order; every other value,
      /// including null, builds a regular order from the TQ1 timing segments.
      /// </summary>
      private void PopulateOrder(TreatmentData newItem, IMessage msg)
      {
         ORC ORCseg = (ORC)msg.GetStructure("ORC");
         RXE RXEseg = (RXE)msg.GetStructure("RXE");
         string pharmacyOrderType = RXEseg.PharmacyOrderType.Value ?? "";
         string eventType = ORCseg.OrderControl.Value;

         if (pharmacyOrderType == "A")
         {
            PopulateAncillaryOrder(newItem, ORCseg, RXEseg, eventType);
         }
         else
         {
            var TQsegs = msg.GetAll("TQ1");
            PopulateOrder(newItem, ORCseg, RXEseg, TQsegs, eventType, msg);
         }

      }

      /// <summary>
      /// "ABC:3" gives UniqueId "ABC" and InstructionsSeqNo 2, while "ABC:1" sets no sequence
      /// number. For a DC, the whole placer number is kept as UniqueId, colon included. int.Parse
      /// throws when the text after the colon is not a number, and a null placer number throws at
      /// IndexOf.
      /// </summary>
      private void PopulateAncillaryOrder(TreatmentData newItem, ORC ORCseg, RXE RXEseg, string eventType)
      {
         bool isDiscontinue = eventType.ToUpper() == "DC";

         string placerOrderNbr = ORCseg.PlacerOrderNumber.EntityIdentifier.Value;
         string uniqueId = placerOrderNbr;
         int orderNbr = 0;

         int colonPos = placerOrderNbr.IndexOf(':');
         if ((colonPos >= 0) && (!isDiscontinue))
         {
            orderNbr = int.Parse(placerOrderNbr.Substring(colonPos + 1));
            uniqueId = placerOrderNbr.Substring(0, colonPos);
            if (orderNbr > 1)
            {
               newItem.InstructionsSeqNo = orderNbr - 1;
            }
         }

         newItem.IsStandingOrder = true;
         newItem.Title = "Standing Orders";
         // Standing orders span a fixed range, from year 1900 to 2100; a discontinue ends the
         // range now and replaces the instructions with a marker text.
         newItem.StartDate = new DateTime(1900, 1, 1);
         newItem.EndDate = isDiscontinue ? DateTime.Now : new DateTime(2100, 1, 1);
         newItem.Instructions = isDiscontinue ? "-- Discontinued --" : RXEseg.GiveCode.Text.Value;

         //Add this here because we want it to become an update if possible
         newItem.UniqueId = uniqueId;
      }
      /// <summary>
      /// Maps ORC and RXE fields onto the treatment and then builds timing from TQ1. A single TQ1
      /// sets schedules on the item; zero or several TQ1 segments go through the split loop. It
      /// then fixes up the start, end and cycle dates and combines the instructions.
      /// </summary>
      private void PopulateOrder(TreatmentData newItem, ORC ORCseg, RXE RXEseg, IStructure[] TQsegs, string eventType, IMessage msg)
      {
         newItem.AllowTypeChange = true;
         newItem.OrderControl = ORCseg.OrderControl.Value;

         // Order status HD and order control CA both mark the item as supply with
         // OrderIgnoreSupply set. Order control is read without a null check, so ORC-1 must be
         // present.
         if (ORCseg.OrderStatus.Value?.Equals("HD", StringComparison.OrdinalIgnoreCase) ?? false)
         {
            newItem.SetFlag(ProcessingFlags.OrderIgnoreSupply);
            newItem.IsSupply = true;
         }

         if (ORCseg.OrderControl.Value.Equals("CA", StringComparison.OrdinalIgnoreCase))
         {
            newItem.SetFlag(ProcessingFlags.OrderIgnoreSupply);
            newItem.IsSupply = true;
         }

         newItem.PreventOldRxProcessing = true;

         // An effective time starting with "00" counts as empty and leaves StartDate unchanged.
         if ((ORCseg.OrderEffectiveDateTime.Time.Value != null) && !ORCseg.OrderEffectiveDateTime.Time.Value.StartsWith("00"))
         {
            newItem.StartDate = ORCseg.OrderEffectiveDateTime.Time.GetAsDate();
         }

         newItem.RXCode = ORCseg.PlacerOrderNumber.EntityIdentifier.Value;
         newItem.BarCode = newItem.RXCode;

         CE giveCode = RXEseg.GiveCode;
         newItem.Title = giveCode.Text.Value;
         newItem.GenericEquivalent = giveCode.NameOfCodingSystem.Value;

         // The alternate text counts as an NDC only when it is exactly 11 characters long.
         if ((giveCode.AlternateText.Value != null) && (giveCode.AlternateText.Value.Length == 11))
         {
            newItem.NDCNumber = giveCode.AlternateText.Value;
         }

         if (newItem.Title == newItem.GenericEquivalent)
         {
            newItem.GenericEquivalent = null;
         }

         newItem.AllowScheduleCreation = true;
         // This RXE value remains the instructions when there is no TQ1. A single TQ1 text
         // replaces it, and several TQ1 texts are appended after it as numbered lines.
         newItem.Instructions = RXEseg.GetProviderSAdministrationInstructions(0).Identifier.Value;
         newItem.UnitType = RXEseg.GiveDosageForm.Identifier.Value;
         newItem.UnitSize = RXEseg.GiveStrength.Value;


         // Any schedule other than null or "0" marks the item controlled; DEAClassNumber is set
         // only when the schedule parses as an integer.
         if ((RXEseg.ControlledSubstanceSchedule.Identifier.Value != null) && (RXEseg.ControlledSubstanceSchedule.Identifier.Value != "0"))
         {
            newItem.IsControlled = true;
            int schedNbr = 0;
            if (int.TryParse(RXEseg.ControlledSubstanceSchedule.Identifier.Value, out schedNbr))
            {
               newItem.DEAClassNumber = schedNbr;
            }
         }
         newItem.IsTreatment = RXEseg.PharmacyOrderType.Value == "T";

         if (!string.IsNullOrEmpty(ORCseg.OrderStatusModifier.Identifier.Value))
         {
            newItem.OldRXCode = ORCseg.OrderStatusModifier.Identifier.Value;
         }

         newItem.Diagnosis = GetDiagnosisFromMessage(msg);
         newItem.DiagnosisCode = GetDiagnosisCode(msg);

         BaseHL7EventProvider_25.ApplyOrderPhysicianData(ORCseg, RXEseg, newItem);

         List<string> instructions = new List<string>();

         // For a single TQ1, the TQ1 start date is used only when the item's start is still before
         // 1990, which happens when no ORC effective date was applied.
         if (TQsegs.Length == 1)
         {
            TQ1 TQseg = (TQ1)TQsegs[0];

            instructions.Add(TQseg.TextInstruction.Value);
            bool PRN;
            AppendSchedule(newItem, null, TQseg, out PRN);
            newItem.IsPRN = PRN;


            if ((TQseg.EndDateTime.Time.Value) != null)
            {
               newItem.EndDate = TQseg.EndDateTime.Time.GetAsDate();
            }

            if ((TQseg.StartDateTime.Time.Value != null) && (!TQseg.StartDateTime.Time.Value.StartsWith("00")) && (newItem.StartDate < new DateTime(1990, 1, 1)))
            {
               newItem.StartDate = TQseg.StartDateTime.Time.GetAsDate();
            }

         }
         else
         {
            DateTime newEndDate = DateTime.MinValue;
            foreach (var TQsegInterface in TQsegs)
            {
               TQ1 TQseg = (TQ1)TQsegInterface;

               var newSplit = newItem.Splits.CreateNew();

               // The split is added only at the end of the iteration, so the first gets SeqNo 1
               // and UniqueId "SPLIT_1", the second 2, and so on.
               newSplit.SeqNo = newItem.Splits.Count + 1;
               newSplit.UniqueId = "SPLIT_" + newSplit.SeqNo.Value.ToString();

               newSplit.Instructions = TQseg.TextInstruction.Value;

               // A split gets its own start date only when TQ1 gives one that differs from the
               // item's start.
               if ((TQseg.StartDateTime.Time.Value != null) && (!TQseg.StartDateTime.Time.Value.StartsWith("00")) && (TQseg.StartDateTime.Time.GetAsDate() != newItem.StartDate))
               {
                  newSplit.StartDate = TQseg.StartDateTime.Time.GetAsDate();
               }
               instructions.Add(TQseg.TextInstruction.Value);
               bool PRN;
               AppendSchedule(newItem, newSplit, TQseg, out PRN);
               newSplit.IsPRN = PRN;

               // The item ends at the latest split end, so splits ending on day 5 and day 9 give
               // day 9. A split with no end sets the MaxValue sentinel, which leaves EndDate as it
               // was.
               if (TQseg.EndDateTime.Time.Value != null)
               {
                  var endDate = TQseg.EndDateTime.Time.GetAsDate();
                  newEndDate = endDate > newEndDate ? endDate : newEndDate;
                  newSplit.EndDate = endDate;
               }
               else
               {
                  newEndDate = DateTime.MaxValue;
               }
               newItem.Splits.Add(newSplit);
            }
            if (newEndDate < DateTime.MaxValue)
            {
               newItem.EndDate = newEndDate;
            }
         }

         // A start before 1990 counts as unknown, so the cycle starts today.
         if (newItem.StartDate.Year < 1990)
         {
            newItem.CycleStartDate = DateTime.Today;
         }

         // An end before the start is moved to start plus five minutes, so the range is never
         // inverted.
         if (newItem.EndDate < newItem.StartDate)
         {
            newItem.EndDate = newItem.StartDate.AddMinutes(5);
         }

         if (instructions.Count == 1)
         {
            newItem.Instructions = instructions[0];
         }
         else
         {
            for (int i = 0; i < instructions.Count; i++)
            {
               // With RXE text "With food" and TQ1 texts "AM" and "PM", the result is "With food",
               // "(1) AM" and "(2) PM" joined by CRLF.
               newItem.Instructions += (string.IsNullOrEmpty(newItem.Instructions) ? "" : "\r\n") + string.Format("({0}) {1}", i + 1, instructions[i]);
            }
         }
      }

      /// <summary>
      /// The base schedule takes its dosage from the TQ1 quantity (decimal.Parse throws on
      /// non-numeric text) and its frequency from the space-separated repeat pattern codes. It is
      /// used only as a template: only its clones, one per explicit time code, are added.
      /// </summary>
      private void AppendSchedule(TreatmentData newItem, SplitData newSplit, TQ1 TQseg, out bool isPRN)
      {
         var newSched = newItem.Schedules.CreateNew();
         if (!string.IsNullOrEmpty(TQseg.Quantity.Quantity.Value))
         {
            newSched.Dosage = decimal.Parse(TQseg.Quantity.Quantity.Value);
         }

         string[] HOAs = TQseg.GetRepeatPattern(0).RepeatPatternCode.Identifier.Value.Split(' ');
         // Day calculations use the split's own start date when it has one and the item's start
         // date otherwise.
         CalculateScheduleDays(HOAs, newSched, newSplit == null || !newSplit.StartDate.HasValue ? newItem.StartDate : newSplit.StartDate.Value, out isPRN);

         if (TQseg.ExplicitTimeRepetitionsUsed > 0)
         {
            foreach (TM explicitTime in TQseg.GetExplicitTime())
            {
               // Explicit times may hold several comma-separated codes, and each one becomes its
               // own cloned schedule.
               foreach (string timeCode in explicitTime.Value.Split(','))
               {
                  string msg = "";
                  DateTime? end;
                  end = null;
                  var timeOfDay = ProviderUtils.CalculateAdminTime(timeCode, ref msg, ref end);
                  // A code is kept when it yields a time of day, a message, or both; a code with
                  // neither is dropped.
                  if (timeOfDay.HasValue || msg.Length > 0)
                  {
                     var newSched2 = newSched.Clone();
                     if (timeOfDay.HasValue)
                     {
                        newSched2.TimeOfDay = timeOfDay.Value;
                        newSched2.TimeOfDayEnd = end;
                     }

                     // A code that yields a message and is accepted by ApplyAdminTimeFlag becomes
                     // an item flag, which may also set isPRN, instead of a schedule. Any other
                     // code is added with its TimeCode, and a warning is attached when a message
                     // came back.
                     if (string.IsNullOrEmpty(msg) || !ProviderUtils.ApplyAdminTimeFlag(timeCode, newItem, ref isPRN))
                     {
                        newSched2.TimeCode = timeCode;
                        if (!string.IsNullOrEmpty(msg))
                        {
                           newSched2.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, msg);
                           Trace(5, "Admin Time '" + timeCode + "' Invalid!");
                        }

                        // Schedules go on the split when there is one and on the item otherwise.
                        if (newSplit != null)
                        {
                           newSplit.Schedules.Add(newSched2);
                        }
                        else
                        {
                           newItem.Schedules.Add(newSched2);
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Daily is set first and PRN is detected per code. ProviderUtils.CalculateAdminFrequency is
      /// tried first, and the week and month patterns below apply only when it returns false.
      /// </summary>
      private void CalculateScheduleDays(string[] hoaCodes, ScheduleData schedData, DateTime startDate, out bool PRN)
      {
         schedData.Daily = true;
         PRN = false;

         foreach (string hoa in hoaCodes)
         {
            if (hoa == "PRN")
            {
               PRN = true;
            }

            if (!ProviderUtils.CalculateAdminFrequency(hoa, schedData))
            {
               // "Q1W3" selects day 3, which SelectDayInSchedule maps to Tuesday.
               if (Regex.IsMatch(hoa, "^Q1W[1-7]$", RegexOptions.IgnoreCase)) // Every week
               {
                  int dayOfWeek = int.Parse(hoa[3].ToString());
                  SelectDayInSchedule(schedData, dayOfWeek, true);

               }
               else if (Regex.IsMatch(hoa, "^Q[0-9]+W[1-7]$", RegexOptions.IgnoreCase)) // Every N weeks
               {
                  int nbrWeeks = int.Parse(hoa.Substring(1, hoa.IndexOf('W') - 1));
                  int dayOfWeek = int.Parse(hoa.Substring(hoa.Length - 1));
                  for (int i = 0; i <= 7; i++)
                  {
                     if ((int)startDate.AddDays(i).DayOfWeek == (dayOfWeek - 1))
                     {
                        schedData.InitialDelayDays = i;
                        break;
                     }
                  }

                  schedData.EveryNDays = nbrWeeks * 7;

               }
               else if (Regex.IsMatch(hoa, @"^Q[0-9]+W[0-1;A-Z]{7}$", RegexOptions.IgnoreCase))
               {
                  var dayInfo = hoa.Substring(hoa.Length - 7).ToCharArray();
                  int nbrWeeks = int.Parse(hoa.Substring(1, hoa.IndexOf('W') - 1));

                  if (nbrWeeks == 1)
                  {
                     for (int i = 0; i < dayInfo.Length; i++)
                     {
                        SelectDayInSchedule(schedData, ((i + 1)), (dayInfo[i] != '0'));
                     }
                  }
                  else
                  {
                     schedData.EveryNDays = nbrWeeks * 7;
                  }
               }
               else if (Regex.IsMatch(hoa, "^Q1M[0-9]+$", RegexOptions.IgnoreCase))
               {
                  int dayOfMonth = int.Parse(hoa.Substring(hoa.IndexOf('M') + 1));

                  schedData.DaysOfMonth = new int[] { dayOfMonth };
               }
               else if (Regex.IsMatch(hoa, "^Q[0-9]+M[0-9]+$", RegexOptions.IgnoreCase))
               {
                  int nbrMonths = int.Parse(hoa.Substring(1, hoa.IndexOf('M') - 1));
                  int dayOfMonth = int.Parse(hoa.Substring(hoa.IndexOf('M') + 1));

                  // Find the first day
                  for (int i = 0; i <= 32; i++)
                  {
                     if (startDate.AddDays(i).Day == dayOfMonth)
                     {
                        schedData.InitialDelayDays = i;
                        break;
                     }
                  }
                  schedData.EveryNDays = nbrMonths * 30;
               }
            }
         }
      }

      /// <summary>
      /// Days are numbered 1 for Sunday through 7 for Saturday; any other number changes nothing.
      /// </summary>
      private void SelectDayInSchedule(ScheduleData schedData, int dayOfWeek, bool select)
      {
         switch (dayOfWeek)
         {
            case 1:
               schedData.Sunday = select;
               break;
            case 2:
               schedData.Monday = select;
               break;
            case 3:
               schedData.Tuesday = select;
               break;
            case 4:
               schedData.Wednesday = select;
               break;
            case 5:
               schedData.Thursday = select;
               break;
            case 6:
               schedData.Friday = select;
               break;
            case 7:
               schedData.Saturday = select;
               break;
         }
      }

      /// <summary>
      /// Builds a title from whole words. It stops at a lone "-" word, once the length reaches 25,
      /// or when the next word would pass 30 characters. "Take one tablet by mouth daily - with
      /// food" gives "Take one tablet by mouth daily" (30 characters). Text that is empty or only
      /// spaces makes phrases[0] throw.
      /// </summary>
      private string GetTitleFromInstructions(string instructions)
      {
         StringBuilder sb = new StringBuilder();
         string[] phrases = instructions.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
         sb.Append(phrases[0]);

         for (int i = 1; (sb.Length < 25) && (i < phrases.Length) && (phrases[i] != "-"); i++)
         {
            if (sb.Length + 1 + phrases[i].Length > 30)
            {
               break;
            }
            sb.Append(" " + phrases[i]);
         }
         return sb.ToString();
      }

      /// <summary>
      /// The new value replaces the existing one whenever it is set, even when it is false.
      /// </summary>
      private bool? SetFlag(bool? existingValue, bool? newValue)
      {
         if (newValue.HasValue)
         {
            return newValue;
         }

         return existingValue;
      }

      /// <summary>
      /// This overload can only turn a flag on: an existing true stays true, and false combined
      /// with a new true becomes true.
      /// </summary>
      private bool SetFlag(bool existingValue, bool? newValue)
      {
         if (newValue.HasValue)
         {
            return existingValue || newValue.Value;
         }

         return existingValue;
      }



      private void Trace(int level, string message)
      {
         TraceMessage?.Invoke(this, level, message);
      }

      #endregion

      #region Monitor Commands

      private void ProcessCommandFile(string fileName)
      {
      }

      #endregion

      /// <summary>
      /// The listening socket is closed before the queue is flushed, so the flush runs after this
      /// provider's socket has stopped accepting messages. ProcessAllPendingData is called with no
      /// facility or patient, and the queue is then disposed and cleared.
      /// </summary>
      public void StopMonitor()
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

         if (_patientListQueue != null)
         {
            Trace(0, "Processing all Queued messages before exit.");
            _patientListQueue.ProcessAllPendingData();
            _patientListQueue.Dispose();
            _patientListQueue = null;
         }
      }

      #region IUploadDataProvider Members

      public string[] ActiveFacilityIDs { get; set; }
      public string[] UploadEnabledFacilityIds { get; set; }

      public string GetUploadEventData(string eventData)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Returns an empty response for every result.
      /// </summary>
      public string GetHl7Response(UpdateDataResult result)
      {
         return "";
      }
      #endregion

      #region IDataProvider Members

      public string Title
      {
         get { return "RX-30 HL7 Provider"; }
      }

      public global::System.Windows.Forms.UserControl ConfigurationPanel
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

      public global::System.Windows.Forms.UserControl UploadConfigPanel
      {
         get { return null; }
      }

      /// <summary>
      /// Reports false regardless of the SupportBatches setting.
      /// </summary>
      public bool SupportsBatches
      {
         get { return false; }
      }

      #endregion

      #region IUploadDataProvider Members

      bool IUploadDataProvider.SupportsBatchesFor(UploadMethods method)
      {
         return false;
      }

      bool IUploadDataProvider.SupportsCombiningFor(UploadGroup group)
      {
         return false;
      }

      /// <summary>
      /// Reorder is the only supported upload method, served by InsertReorder; the patient and
      /// order change methods throw NotSupportedException.
      /// </summary>
      bool IUploadDataProvider.SupportsMethod(UploadMethods method)
      {
         return method == UploadMethods.Reorder;
      }

      string IUploadDataProvider.InsertPatientChange(string adtCommand)
      {
         throw new NotSupportedException();
      }

      string IUploadDataProvider.InsertOrderChange(string orderChangeCommand)
      {
         throw new NotSupportedException();
      }

      BatchGrouping IUploadDataProvider.BatchGroupBy
      {
         get { return BatchGrouping.Default; }
      }

      #endregion

      #region IProviderTestHarness Members

      /// <summary>
      /// Parses and maps a message exactly as live handling does but returns the command XML
      /// without sending it. The facility comes from PV1 servicing facility for every message type,
      /// so a PV1 segment is required.
      /// </summary>
      public string ConvertToXML(string rawMessage)
      {
         string msgType = null;

         IMessage msg = LoadMessage(rawMessage, out msgType);

         string patientId, patientName;

         LoadMsgPatientInfo(msg, out patientId, out patientName);

         UpdatePatientCommand updatePatientCmd = new UpdatePatientCommand(((PV1)msg.GetStructure("PV1")).ServicingFacility.Value);
         updatePatientCmd.Patient.PatientID = patientId;
         // Types starting with "A", such as "ADT^A08", fill patient data only; every other type,
         // such as "RDE^O01", also builds one treatment from the order segments.
         if (msgType.StartsWith("A"))
         {
            PopulatePatientData(updatePatientCmd.Patient, msg);
         }
         else
         {
            TreatmentDataList treatmentList = updatePatientCmd.Patient.Treatments;
            TreatmentData newItem = treatmentList.CreateNew();

            PopulatePatientData(updatePatientCmd.Patient, msg);
            PopulateOrder(newItem, msg);

            treatmentList.Add(newItem);
         }

         return updatePatientCmd.ToXMLString();
      }

      #endregion

      public string GetUploadEventData(ref string eventData)
      {
         throw new NotSupportedException();
      }
   }
}
