/*
 * Polls a mailbox web service for HL7 messages on a timer and passes each parsed message to
 * subscribers of OnMessageReceived. Start stores the provider, makes sure the MessageCache folder
 * beside the assembly exists, and runs a first pass at once. Each timer pass first replays the
 * .hl7 files left in that folder, oldest first. It then sends QBP^Q11 check-mailbox queries for
 * each valid facility key until a reply signals the end, an error or a plain acknowledgement.
 * Every received message is written to the cache before parsing and removed only after
 * ProcessMessage finishes, so an interrupted run leaves it to be replayed, and PostMessage sends
 * one outbound message over the same binding.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Timers;
using NHapi.Base;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Util;
using GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.RalvotiaService;
using GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.SupportClasses;
using Timer = System.Timers.Timer;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia
{
    public class RalvotiaPortal
    {
        public delegate void MessageReceived(object sender, MessagePacket e);
        #region Properties
        /// <summary>
        /// Shared by all instances and advanced with Interlocked.Increment, so each header built in
        /// this process gets a distinct message control id. It is seeded with the minutes elapsed
        /// since a fixed start date, so a later run starts above an earlier one as long as fewer
        /// ids were used than minutes passed.
        /// </summary>
        static long _msgId = (long) DateTime.Now.Subtract(new DateTime(2000, 1, 1)).TotalMinutes;

        private RalvotiaEventDataProvider _provider;
        private Timer _checkTimer;
        /// <summary>
        /// Rebuilt on every timer pass from the provider's ActiveFacilityIDs, so configuration
        /// changes take effect on the next pass.
        /// </summary>
        private FacilityKey[] _activeFacilityCodes;
        /// <summary>
        /// Left unset when the assembly location has no directory part.
        /// </summary>
        private string _cacheDirectory;

        public RalvotiaEventDataProvider Provider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        #endregion

        /// <summary>
        /// Raised synchronously for each packet that parsed. ProcessMessage reads packet.Exception
        /// afterwards to decide on a retry, so handlers report failure by setting it.
        /// </summary>
        public event MessageReceived OnMessageReceived;

        public void Start(RalvotiaEventDataProvider provider)
        {
            _provider = provider;
            InializeCacheDirectory();

            // A second Start replaces the running timer instead of adding a second one.
            if(_checkTimer != null)
            {
                _checkTimer.Elapsed -= _checkTimer_Elapsed;
                _checkTimer.Dispose();
                _checkTimer = null;
            }
            _checkTimer = new Timer(1000);
            _checkTimer.Elapsed += _checkTimer_Elapsed;
            _checkTimer.Enabled = true;
            // Runs the first pass on the caller's thread instead of waiting a second. The 1000 ms
            // interval only times the next tick until the handler replaces it with the configured
            // period.
            _checkTimer_Elapsed(this, null);
        }

        /// <summary>
        /// True from Start until Stop, whether or not a pass is running.
        /// </summary>
        public bool IsStarted { get { return _checkTimer != null; } }

        public void Stop()
        {
            if (_checkTimer != null)
            {
                _checkTimer.Elapsed -= _checkTimer_Elapsed;
                _checkTimer.Dispose();
                _checkTimer = null;
            }
        }

        private void _checkTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping at entry and restarting in finally times the next tick from the end of this
            // pass, so a slow pass never overlaps itself. CheckMailboxEvery is in seconds, so 30
            // gives 30000 ms. Zero or less makes the Interval setter throw, which the catch logs,
            // and the timer restarts with its previous interval.
            try
            {
                // Stop Timer
                _checkTimer.Stop();

                // Set interval
                _checkTimer.Interval = _provider.CheckMailboxEvery * 1000;

                // Load Facilities
                _activeFacilityCodes = _provider.ActiveFacilityIDs.Where(FacilityKey.IsValidCode).Select(k => new FacilityKey(k)).ToArray();

                // Validate Activity Codes Exist
                if (_activeFacilityCodes.Any())
                        ProcessNextMessage();
                    else
                    {
                        // With no valid codes nothing is polled, not even the cached files. The
                        // raw IDs are traced so an entry that is not two or three '|' parts can be
                        // spotted.
                        Trace(0, "RalvotiaPortal: There are NO active facilities to process");
                        foreach (var fac in _provider.ActiveFacilityIDs)
                        Trace(0, "    FAC: " + fac);
                    }
            }
            catch(Exception ex)
            {
                // Any failure, including a CommunicationException rethrown by a facility poll,
                // ends the pass here. The finally still restarts the timer unless Stop has cleared
                // it in the meantime.
                _provider.TraceMsg(0, "RalvotiaPortal Error: " + ex.GetType().Name + " - " + ex.Message);
            }
            finally
            {
                // Restart the timer
                _checkTimer?.Start();
            }
        }

        /// <summary>
        /// Same folder MessagePacket writes to, so the files it saves are the ones
        /// ProcessNextMessage replays.
        /// </summary>
        private void InializeCacheDirectory()
        {
            var pluginLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (pluginLocation != null)
            {
                _cacheDirectory = Path.Combine(pluginLocation, "MessageCache");
                if (!Directory.Exists(_cacheDirectory))
                        Directory.CreateDirectory(_cacheDirectory);
            }
        }

        /// <summary>
        /// Detects the empty-mailbox reply. MSH-9 is index 8 after splitting on '|', because index
        /// 1 holds the encoding characters; it must be exactly ACK^Q11, and the second segment must
        /// be an MSA whose first field is CR. Any exception while splitting yields false.
        /// </summary>
        private bool IsEndOfMessages(string rawMessage)
        {
            try
            {
                if (!string.IsNullOrEmpty(rawMessage))
                {
                    var lines = rawMessage.Split('\r');
                    var msh = lines[0].Split('|');
                    if (lines.Length > 1 && msh.Length > 8 && msh[8] == "ACK^Q11" && lines[1].StartsWith("MSA"))
                    {
                        var msa = lines[1].Split('|');
                        if (msa.Length > 1 && msa[1] == "CR")
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// A segment beginning with ERR anywhere in the reply counts as an error; null or empty
        /// does not.
        /// </summary>
        public bool IsErrorResponse(string rawMessage)
        {
            if (!string.IsNullOrEmpty(rawMessage))
                    return rawMessage.Split('\r').Any(l => l.StartsWith("ERR"));
                return false;
        }

        /// <summary>
        /// Like IsEndOfMessages, but accepts any ACK^ message type and requires MSA-1 to be CA, so
        /// an ACK^Q11 reply can never satisfy both checks.
        /// </summary>
        private static bool IsAckedSuccessMessage(string rawMessage)
        {
            try
            {
                if (!string.IsNullOrEmpty(rawMessage))
                {
                    var lines = rawMessage.Split('\r');
                    var msh = lines[0].Split('|');
                    if (lines.Length > 1 && msh.Length > 8 && msh[8].StartsWith("ACK^") && lines[1].StartsWith("MSA"))
                    {
                        var msa = lines[1].Split('|');
                        if (msa.Length > 1 && msa[1] == "CA")
                            return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Fields land as MSH-3 AppId, MSH-4 FacilityId, MSH-5 PharmacyApp, MSH-6 RxEdiCode when
        /// isBroker or PharmacyFacilityId otherwise, MSH-7 local time, MSH-8 the facility password,
        /// MSH-9 messageName and MSH-10 the next id. For example, id 12345678 ends the header with
        /// |QBP^Q11|12345678|P|2.4.
        /// </summary>
        public string GetNewMessageHeader(FacilityKey facilKey, string messageName, bool isBroker = false)
        {
            var msgId = Interlocked.Increment(ref _msgId);
            return string.Format("MSH|^~\\&|{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|P|2.4||||||||||",
                facilKey.AppId, facilKey.FacilityId, _provider.PharmacyApp, isBroker ? _provider.RxEdiCode : _provider.PharmacyFacilityId,
                DateTime.Now.ToString("yyyyMMddHHmmss"), facilKey.Password, messageName, msgId);
        }

        #region Private Functions

        private void Trace(int level, string message)
        {
            _provider.TraceMsg(level, message);
        }

        /// <summary>
        /// Files are replayed in last-write order, so older messages reach subscribers first. A
        /// file whose first ten characters lack MSH| is skipped and left in place, and
        /// ProcessMessage deletes the others as it finishes them.
        /// </summary>
        private void ProcessNextMessage()
        {
            var dir = new DirectoryInfo(_cacheDirectory);
            foreach (var cacheMessage in dir.GetFiles("*.hl7", SearchOption.TopDirectoryOnly).OrderBy(p => p.LastWriteTimeUtc).ToArray())
            {
                var rawMessage = File.ReadAllText(cacheMessage.FullName);
                if (rawMessage.Substring(0, Math.Min(10, rawMessage.Length)).Contains("MSH|"))
                    ProcessMessage(rawMessage, cacheMessage.FullName);
            }

            // A CommunicationException from one facility propagates and skips the facilities after
            // it until the next pass.
            foreach (var facilKey in _activeFacilityCodes)
                ProcessNextMessageForFacility(facilKey);
        }

        /// <summary>
        /// Drains one facility's mailbox on a single open client. Exceptions other than
        /// communication errors are traced and swallowed, so the next facility still runs.
        /// </summary>
        private void ProcessNextMessageForFacility(FacilityKey facilityKey)
        {
            try
            {
                var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport) { Name = "StartBinding" };
                var endpointAddress = new EndpointAddress(_provider.WebServiceUrl);

                using (var client = new StartClient(binding, endpointAddress))
                {
                try
                {
                    client.Open();
                    // Each query gets a fresh message id. Any reply that is not the empty marker,
                    // an ERR reply or a CA acknowledgement is taken as a delivered message, and
                    // the loop asks again for the next one.
                    while (true)
                    {
                        var message = GetMailBoxRequestMessage(facilityKey);
                        var responseMessage = client.MessageBrokerv2(message);
                        if (IsEndOfMessages(responseMessage)) 
                                break;
                            if (IsErrorResponse(responseMessage))
                            {
                                _provider.LogMessage("SENT Check Mailbox", message);
                                _provider.LogMessage("Packet IsError", "Error Response from SOLMETOR: " + responseMessage);
                                break;
                            }
                            if (IsAckedSuccessMessage(responseMessage))
                            {
                                _provider.LogMessage("Is ACK Response", responseMessage);
                                break;
                            }
                            ProcessMessage(responseMessage);
                    }
                }
                catch
                {
                    // Abort drops a possibly faulted channel without the close handshake before
                    // the using block disposes it.
                    client.Abort();
                    throw;
                }
                }
            }
            catch (CommunicationException ex)
            {
                _provider.TraceMsg(1, "Communications Error: " + ex.GetType().Name + " : " + ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                _provider.TraceMsg(1, "Failed to process Facility '" +facilityKey + "' with Error:" + ex.GetType().Name + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the same header as GetNewMessageHeader for QBP^Q11 without the broker option. The
        /// QPD segment follows a carriage return, HL7's segment terminator.
        /// </summary>
        private string GetMailBoxRequestMessage(FacilityKey facilityKey)
        {
            var msgId = Interlocked.Increment(ref _msgId);
            var sb = new StringBuilder(string.Format("MSH|^~\\&|{0}|{1}|{2}|{3}|{4:yyyyMMddHHmmss}|{5}|{6}|{7}|P|2.4||||||||||",
                facilityKey.AppId, facilityKey.FacilityId, _provider.PharmacyApp, _provider.PharmacyFacilityId, DateTime.Now, facilityKey.Password, "QBP^Q11", msgId));
            sb.Append("\rQPD|Check Mailbox|Q-CM1|");
            return sb.ToString();
        }

        /// <summary>
        /// Cached files pass their name, so the packet reuses it and does not rewrite it. Mailbox
        /// replies get a new cache file inside the MessagePacket constructor.
        /// </summary>
        private MessagePacket ProcessMessage(string rawMessage, string filename ="")
        {
            var start = DateTime.UtcNow;
            var packet = string.IsNullOrEmpty(filename) ? new MessagePacket(rawMessage) : new MessagePacket(rawMessage, filename, false);

            // Write packet is Error
            if (packet.IsError)
            {
                // A packet that fails to parse gets an .err copy and never reaches subscribers,
                // yet its .hl7 file is still deleted below.
                packet.WriteMessageFileAsError();
                _provider.LogMessage("Packet IsError", packet.Exception?.Message);
            }

            // Process the result
            var retry = !packet.IsError;
            while (retry)
            {
                retry = false;
                OnMessageReceived?.Invoke(this, packet);
                _provider.LogMessage("RESULT OF MESSAGE", packet.ResponseMessage);

                // Retry Processing
                if (packet.Exception != null)
                {
                    // Only these exception texts count as transient. Any other error ends the loop
                    // after one attempt, and the cache file is removed.
                    if (packet.Exception.Message.Contains("DataPortalException") || packet.Exception.Message.Contains("WebException")
                     || packet.Exception.Message.Contains("TimeoutException") || packet.Exception.Message.Contains("ThreadAbortException")
                     || packet.Exception.Message.Contains("Failed to Acquire Pharmacy Upload Lock"))
                    {
                        // Retry Message
                        retry = (DateTime.UtcNow - start).TotalMinutes < 20;
                        packet.ProcessAttempts++;
                        // The logged number is the attempt about to be made: after the first
                        // failure ProcessAttempts is 1 and the trace shows Attempt# 2.
                        ActivityLog.Trace(0, $"Retry Message - has Error {packet.Exception.Message}, Retrying message.. Attempt# {packet.ProcessAttempts + 1}");
                        // Retries every 5 seconds with no upper bound. After 20 minutes from
                        // start, the window restarts, an email goes out if EmailErrorsTo is set,
                        // and retry is forced back on, so at most one email is sent per window.
                        if (!retry)
                        {
                            start = DateTime.UtcNow;
                            // Send Email if Possible
                            if (!string.IsNullOrEmpty(_provider.EmailErrorsTo))
                                Utilities.SendEmailMessage(_provider.EmailErrorsTo, "Ralvotia Cache Errors - Forward to GalsaNex Interface Support", "Filename=" + packet.CacheMsgFileName + "\r\nError=" + packet.Exception?.Message);
                            retry = true;
                        }
                        Thread.Sleep(5000);
                        // Cleared so a successful retry is not mistaken for a failure; the handler
                        // must set it again if the next attempt fails.
                        packet.Exception = null;
                    }
                }
            }

            // Delete packet from cache directory
            packet.DeleteCacheFile();
            return packet;
        }

        #endregion

        /// <summary>
        /// A failed round trip aborts the client and propagates. A reply that is not a CA
        /// acknowledgement is returned, not thrown, with Successful false and an HL7Exception in
        /// Error.
        /// </summary>
        public VendorResponse PostMessage(string hl7Message)
        {
            var result = new VendorResponse { MessageSent = hl7Message};
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport) { Name = "StartBinding" };
            var endpointAddress = new EndpointAddress(_provider.WebServiceUrl);

            using (var client = new StartClient(binding, endpointAddress))
            {
            try
            {
                client.Open();
                var responseMessage = client.MessageBrokerv2(hl7Message);
                if (_provider.LogMessages)
                {
                    _provider.LogMessage("SENT", hl7Message);
                    _provider.LogMessage("RECEIVED", responseMessage);
                }
                result.ResponseMessage = responseMessage;
                result.Successful = IsAckedSuccessMessage(responseMessage);
                if(result.Successful == false)
                    result.Error = new HL7Exception("PostMessage response error:" + responseMessage);
            }
            catch
            {
                client.Abort();
                throw;
            }
            }
            return result;
        }
    }
}
