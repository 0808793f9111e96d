/*
 * Runs as a Windows service that logs in a configured interface user, starts an HTTP command
 * server and an upload scheduler for the current pharmacy, and answers remote commands about them.
 * OnStart works in a fixed order: choose the environment, wait briefly for the network, load
 * Configuration, log in, resolve the pharmacy, then build the HTTP server and the scheduler. Any
 * failure in that chain ends start-up. Scheduler events feed a bounded in-memory log queue and a
 * last-status string, which the status handlers read back. Incoming HTTP commands are routed by
 * reflection to public methods whose first parameter is the command type and whose return type is
 * a reply.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using DortaRex.GalsaNex.Objects.Business.Security;
using System.Reflection;
using GalsaNex.Pharmacy.DataInterface;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands.Handlers;
using System.Xml;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands;
using System.Net.NetworkInformation;
using System.Threading;
using System.Diagnostics;
using CommandBase = GalsaNex.Pharmacy.DataInterface.ServiceCommands.CommandBase;

namespace JalleZa
{
    public class InterfaceService : ServiceBase
    {
        /// <summary>
        /// Created once in OnStart, then disposed and cleared in OnStop. It stays null if
        /// construction failed, and then no commands arrive.
        /// </summary>
        private HttpServer _httpServer;
        private UploadScheduler _sched;
        private Configuration _config;
        /// <summary>
        /// Text of the latest progress or status message. GetCurrentStatus appends it to the status
        /// only while an upload is running.
        /// </summary>
        private string _lastStatus = "";
        /// <summary>
        /// Built lazily on the first HTTP command. It maps an exact command type to the method that
        /// handles it.
        /// </summary>
        private Dictionary<Type, MethodInfo> _commandHandlers;
        /// <summary>
        /// Chosen in OnStart from service arguments, then process arguments, then the configured
        /// default, in that order.
        /// </summary>
        private string _environment;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sequence number to use for standard logging
        /// </summary>
        private static int _logSeqNo = 1;

        /// <summary>
        /// Holds recent scheduler status entries for polling clients. Each add trims it to 900
        /// entries, below its initial capacity of 1000. All access locks on the queue itself.
        /// </summary>
        private readonly Queue<StatusUpdateLogEntry> _logQueue = new Queue<StatusUpdateLogEntry>(1000);

        /// <summary>
        /// Log entry structure for the most recent messages
        /// </summary>
        private struct StatusUpdateLogEntry
        {
            public StatusType StatusType;
            /// <summary>
            /// Nesting depth reported by the engine, passed through to clients unchanged.
            /// </summary>
            public int IndentLevel;
            /// <summary>
            /// Local time taken when the handler queued the entry.
            /// </summary>
            public DateTime Time;
            public string Message;

            /// <summary>
            /// Server-side sequence number
            /// </summary>
            public int SeqNo;
        }

        public InterfaceService()
        {
            // Sets ServiceName and creates the components container that Dispose releases.
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // Any exception below is logged, sets ExitCode to 1 and is rethrown, so the service
            // manager sees the start fail.
            try
            {
                //check if started from windows service manager, 
                //if so, we need to get the environment to run from the args being passed in
                if (args.Length > 0)
                {
                    // Arguments given to the service by the service manager at start take
                    // priority.
                    _environment = args[0];
                }
                else if (Program._commandLineArgs.Length > 0)
                {
                    // Otherwise fall back to the arguments Main received when the program was
                    // launched with parameters.
                    _environment = Program._commandLineArgs[0];
                }
                else
                {
                    _environment = AppConfig.CurrentEnvironment;
                }

                AppConfig.SetAppVersion(EnvironmentInfo.ApplicationVersion);
                ActivityLog.Trace(TraceLevel.Error, "Service Starting up for Environment '" + _environment + "', version " + EnvironmentInfo.ApplicationVersion + ".");

                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    int count = 0;
                    // Polls up to 11 times at 5 second intervals (count 0 through 10), about 55
                    // seconds at most. If the network is still down, start-up continues anyway and
                    // later steps may fail.
                    while (!NetworkInterface.GetIsNetworkAvailable() && count <= 10)
                    {
                        ActivityLog.Trace(TraceLevel.Verbose, "Waiting for available network...");
                        Thread.Sleep(5000);
                        count++;
                    }
                }

                // Records the chosen environment and version globally before configuration is
                // loaded and the user logs in.
                AppConfig.SetCurrentEnvironment(_environment, EnvironmentInfo.ApplicationVersion);
                _config = new Configuration(_environment);
                ActivityLog.TraceLevel = _config.TraceLevel;
                var loggedIn = false;
                // Clears any existing principal so the login below starts with no user.
                UserPrincipal.Logout();

                //if login guid, login with guid
                if (_config.LoginUserGuid != Guid.Empty)
                {
                    // A non-empty token GUID takes precedence over user name and password.
                    ActivityLog.Trace(TraceLevel.Verbose, $"Logging in with Token: {_config.LoginUserGuid}");
                    loggedIn = UserPrincipal.Login(_config.LoginUserGuid);
                }
                else
                {
                    ActivityLog.Trace(TraceLevel.Verbose, "Logging in as user " + _config.LoginUserName);
                    loggedIn = UserPrincipal.Login(_config.LoginUserName, _config.LoginPassword, null, null);
                }
                if (loggedIn)
                {
                    // A successful login is not enough: an inactive account stops start-up with
                    // UnauthorizedAccessException.
                    if (!UserIdentity.LoggedInUser.IsActive)
                    {
                        throw new System.UnauthorizedAccessException(
                            $"Interface User Account '{UserIdentity.LoggedInUser.UserName}' is no longer active");
                    }
                    ActivityLog.Trace(TraceLevel.Verbose, "Login Successful.");
                }
                else
                {
                    ActivityLog.Trace(TraceLevel.Error, "Login Failed!");
                    throw new Exception("Login Failed");
                }

                var curPharmacy = EnvironmentInfo.CurrentPharmacy;
                // The pharmacy supplies the HTTP port, the upload computer and the scheduler
                // settings, so start-up cannot go on without it.
                if (curPharmacy == null)
                {
                    throw new Exception("Current Pharmacy is NULL");
                }

                //send back server settings to the client
                if (!string.IsNullOrEmpty(curPharmacy.ServerInstance))
                {
                    // Only applied when the pharmacy names a server instance.
                    AppConfig.SetEnvironmentParameters(curPharmacy.ServerInstance, 0, curPharmacy.OrganizationId);
                }

                //configure HTTP server
                try
                {
                    // Only built when absent, so a repeated OnStart on the same instance reuses
                    // the server. Any error here is logged below, and start-up continues without
                    // HTTP commands.
                    if (_httpServer == null)
                    {
                        //use HTTP port 
                        _httpServer = new HttpServer(curPharmacy.InterfaceServicePort);
                        _httpServer.CommandMessage += _httpServer_CommandMessage;
                        _httpServer.ExceptionOcurred += _httpServer_ExceptionOcurred;
                    }
               
                }
                catch (Exception exHttp)
                {
                    ActivityLog.Trace(TraceLevel.Error, "Error Starting HTTP Server: " + exHttp.GetType().Name + " - " + exHttp.Message + "\r\nStack Trace: " + exHttp.StackTrace);
                    ActivityLog.Trace(TraceLevel.Error, "HTTP Could not be started and will be disabled.");
                }

                //check to ensure the current computer is allowed to run the scheduled uploads, 
                //if it is allowed to run the scheduled uploads, make this the computer that is running it.
                CheckServiceAllowedOnComputer(curPharmacy, true, true);

                //setup scheduled upload options
                _sched = new UploadScheduler(curPharmacy.DataProviderName, curPharmacy.OrganizationId, curPharmacy.OrganizationGUID, curPharmacy.IntegratedReordersSupported);

                //wire up event-handlers for starting and stopping upload
                _sched.ProcessingStarted += _sched_ProcessingStarted;
                // Handlers are attached before EnableMonitor is set, so events raised once
                // monitoring starts reach them.
                _sched.ProcessingCompleted += _sched_ProcessingCompleted;
                _sched.ProgressUpdate += _sched_ProgressUpdate;
                _sched.StatusUpdate += _sched_StatusUpdate;
                
                //start Scheduled Uploads
                _sched.EnableMonitor = true;

                //wire up event handler for config changed
                _sched.Config.Changed += Config_Changed;
            }
            catch (Exception ex)
            {
                try
                {
                    // Database logging is tried first and its own failure is ignored, so the
                    // original exception still reaches the activity log and is rethrown.
                    ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
                }
                catch
                {
                    //do nothing, just means writing to the database is not possible....
                }
                // A non-zero exit code marks the failed start for the service manager. OnStop uses
                // 2 for shutdown errors.
                ExitCode = 1;
                ActivityLog.Trace(TraceLevel.Error, @"Service Failed to Start with Error: " + ex.GetType().Name + " - " + ex.Message + @"\r\n
                                    " + ExceptionLoggingCommand.GetExceptionDetails(ex, Thread.CurrentThread) + @"
                                    ");
                throw ex;
            }
        }

        /// <summary>
        /// Queues each scheduler status message with the next sequence number, for later retrieval
        /// by HandleGetStatusMessages. Every error is swallowed so logging never disturbs the
        /// upload engine.
        /// </summary>
        void _sched_StatusUpdate(BaseEngine sender, string statusMessage, int indentlevel, StatusType statusType)
        {
            try
            {
                // Add to the queue
                var entry = new StatusUpdateLogEntry
                {
                    StatusType = statusType,
                    Message = statusMessage,
                    IndentLevel = indentlevel,
                    Time = DateTime.Now,
                    SeqNo = _logSeqNo++
                };

                lock (_logQueue)
                {
                    _logQueue.Enqueue(entry);

                    // Keeps only the newest 900 entries, and one add per call means at most one
                    // old entry is removed. Example: with 900 queued, entry 901 is added and the
                    // oldest is dropped.
                    while (_logQueue.Count > 900)
                    {
                        _logQueue.Dequeue();
                    }
                }
            }
            catch
            {
                // Never interrupt the uploader
            }
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            ActivityLog.Trace(TraceLevel.Error, @"Received Power Event '" + powerStatus.ToString() + "'");
            // Returning false for QuerySuspend refuses the request to suspend the machine. All
            // other power events are accepted.
            if (powerStatus == PowerBroadcastStatus.QuerySuspend)
            {
                return false;
            }
            else
            {
                //allow all other power-related events
                return true;
            }
        }

        /// <summary>
        /// Raised by the HTTP server. The exception is only written to the activity log here.
        /// </summary>
        void _httpServer_ExceptionOcurred(Exception ex)
        {
            string msg = string.Format("HTTP Error: {0} - {1}\r\nStack Trace: {2}", ex.GetType().Name, ex.Message, ex.StackTrace);
            ActivityLog.Trace(TraceLevel.Error, msg);
        }

        void _sched_ProgressUpdate(BaseEngine sender, string statusMessage, int currentIndex, int totalCount, int totalPercent)
        {
            // Example: message "Uploading" at item 3 of 10 gives "Uploading (3 of 10)".
            _lastStatus = string.Format("{0} ({1} of {2})", statusMessage, currentIndex, totalCount);
            UpdateStatus(TraceLevel.Info, _lastStatus);
        }

        void _sched_ProcessingCompleted(object sender, EventArgs e)
        {
            // Start and end of each scheduled run are logged at Error level, so they pass trace
            // filters that drop detail messages.
            UpdateStatus(TraceLevel.Error, "Scheduled Upload Complete!");
        }

        void _sched_ProcessingStarted(object sender, EventArgs e)
        {
            UpdateStatus(TraceLevel.Error, "Scheduled Uploading Starting...");
        }

        /// <summary>
        /// Records a status line for GetCurrentStatus and writes it to the activity log. TraceLevel
        /// orders Off, Error, Warning, Info, Verbose, so every level except Verbose replaces
        /// _lastStatus. Verbose messages are only logged.
        /// </summary>
        private void UpdateStatus(TraceLevel traceLevel, string statusMsg)
        {
            //if the TraceLevel is verbose or lower, update the text on the screen, otherwise ignore for high-traffic updates
            if (traceLevel <= TraceLevel.Info)
            {
                this._lastStatus = statusMsg;
            }

            //write to the activity log
            ActivityLog.Trace(traceLevel, statusMsg);
        }

        /// <summary>
        /// Persists the service configuration whenever the scheduler's configuration reports a
        /// change.
        /// </summary>
        void Config_Changed(object sender, EventArgs e)
        {
            _config.Save();
        }

        /// <summary>
        /// Determines if the current pharmacy has a defined upload computer and 
        /// whether the current computer is allowed to run uploading.
        /// </summary>
        /// <param name="curPharmacy">Current pharmacy that is running uploading</param>
        /// <param name="throwException">Whether or not to throw an exception if the computer is not allowed to run the service.</param>
        /// <param name="useCurrentComputerIfEmpty">Whether or not to update the upload computer to the current computer if no upload computer is defined, uses computer name as reported by machine.</param>
        /// <returns>If true, the current computer is allowed to run the service, if False, this one is not allowed to run uploading.</returns>
        private static bool CheckServiceAllowedOnComputer(Pharmacy curPharmacy, bool throwException, bool useCurrentComputerIfEmpty)
        {
            // Rule: when an upload computer is named and it is not this machine, uploads are
            // refused. Example: if it names another host, this throws when throwException is true
            // and otherwise returns false.
            if (!string.IsNullOrEmpty(curPharmacy.InterfaceUploadComputer) && !ProviderUtils.IsLocalComputer(curPharmacy.InterfaceUploadComputer))
            {
                //make sure this computer is THE interface computer, otherwise throw an exception
                if (throwException)
                {
                    throw new Exception("Cannot run scheduled uploads from this computer.  Only computer '" + curPharmacy.InterfaceUploadComputer + "' is allowed to do scheduled uploads.");
                }
                else
                {
                    return false;
                }
            }

            //no computer name specified, so use the current computer name....
            if (useCurrentComputerIfEmpty && string.IsNullOrEmpty(curPharmacy.InterfaceUploadComputer))
            {
                // Claims the pharmacy for this machine by saving its name. Other computers are
                // then refused on their next check.
                curPharmacy.InterfaceUploadComputer = Environment.MachineName;
                curPharmacy.Save();
            }

            return true;
        }

        private CommandReplyBase _httpServer_CommandMessage(CommandBase cmd)
        {
            // The handler table is built only once. A public method is registered under its first
            // parameter type when that type derives from CommandBase and its return type derives
            // from CommandReplyBase. Two methods taking the same command type would make Add
            // throw.
            if (_commandHandlers == null)
            {
                _commandHandlers = new Dictionary<Type, MethodInfo>();
                foreach (var mi in GetType().GetMethods())
                {
                    var pis = mi.GetParameters();
                    if (pis.Length > 0
                        && pis[0].ParameterType.IsSubclassOf(typeof(CommandBase))
                        && mi.ReturnType.IsSubclassOf(typeof(CommandReplyBase)))
                    {
                        _commandHandlers.Add(pis[0].ParameterType, mi);
                    }
                }
            }

            // Lookup is by exact runtime type, so a command subclass without its own handler is
            // rejected. Example: a GetCurrentStatusCommand is routed to HandleGetCurrentStatus.
            if (_commandHandlers.ContainsKey(cmd.GetType()))
            {
                return (CommandReplyBase)_commandHandlers[cmd.GetType()].Invoke(this, new object[] { cmd });
            }
            else
            {
                throw new Exception("No Handler Defined for Command '" + cmd.GetType().FullName + "'.");
            }
        }

        protected override void OnStop()
        {
            // Shutdown errors are logged with ExitCode 2 rather than rethrown.
            try
            {
                //if in event mode, then try to re-login and try processing if necessary....
                if (_sched != null && _sched.EnableMonitor && _sched.IsEventBasedProvider)
                {
                    //relogin so we can try and process any pending events...
                    if (EnvironmentInfo.CurrentPrincipal == null)
                    {
                        // An event-based provider may still hold pending work. The configured user
                        // is logged back in if the session was lost, and then monitoring is
                        // switched off.
                        ActivityLog.Trace(TraceLevel.Verbose, "Re-Login in as user " + _config.LoginUserGuid.ToString() + " to process pending event-based transactions.");
                        //login as config
                        UserPrincipal.Logout();
                        if (_config.LoginUserGuid != Guid.Empty)
                        {
                            UserPrincipal.Login(_config.LoginUserGuid);
                        }
                        else
                        {
                            UserPrincipal.Login(_config.LoginUserName, _config.LoginPassword, null, null);
                        }
                    }

                    //disable monitor
                    _sched.EnableMonitor = false;
                }

                // Disposing and clearing the server lets a later OnStart create a fresh one.
                if (_httpServer != null)
                {
                    _httpServer.Dispose();
                    _httpServer = null;
                }
                ActivityLog.Trace(TraceLevel.Error, "-------  Service Shutdown Complete  --------");
            }
            catch (Exception ex)
            {
                ExitCode = 2;
                ActivityLog.Trace(TraceLevel.Error, "Service encountered Error On Shutdown: " + ex.GetType().Name + " - " + ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        public UpdateScheduleReply HandleUpdateSchedule(UpdateScheduleCommand cmd)
        {
            var reply = new UpdateScheduleReply();
            var xdoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the schedule
            // XML references.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(cmd.ScheduleNodeXml);
            // The new node replaces the stored schedule and is then applied to the running
            // scheduler. Malformed XML throws in LoadXml, before either one changes.
            _config.ScheduleNode = xdoc.DocumentElement;
            _sched.UpdateConfig(_config.ScheduleNode);
            ActivityLog.Trace(TraceLevel.Error, "Scheduling Updated.");
            reply.Success = true;
            return reply;
        }
        public GetCurrentStatusReply HandleGetCurrentStatus(GetCurrentStatusCommand cmd)
        {
            var reply = new GetCurrentStatusReply();
            reply.ProviderVersion = _sched.DataProviderVersion;
            reply.ProviderName = _sched.DataProviderName;
            reply.InterfaceVersion = _sched.DataInterfaceVersion;
            reply.LastUpdateStart = _sched.Config.LastRunStartTime;
            reply.LastUpdateEnd = _sched.Config.LastRunEndTime;
            reply.StatusText = _sched.EnableMonitor ? "Active" : "Disabled";
            // The last status is shown only during an active run, for example "Active - Uploading
            // (3 of 10)".
            if (_sched.IsRunning && !string.IsNullOrEmpty(_lastStatus))
            {
                reply.StatusText += " - " + _lastStatus;
            }
            reply.CurrentlyUploading = _sched.IsRunning;
            reply.LogFileDirectory = ActivityLog.LogDirectory;
            // Reports the earlier of the two next-run times. Example: All at 10:00 and Valid at
            // 09:30 gives 09:30.
            reply.NextUpdateStart = _sched.Config.NextRunTime_All > _sched.Config.NextRunTime_Valid ? _sched.Config.NextRunTime_Valid : _sched.Config.NextRunTime_All;

            return reply;
        }

        /// <summary>
        /// Response to request to send back the most recent log messages
        /// </summary>
        public GetStatusMessagesReply HandleGetStatusMessages(GetStatusMessagesCommand cmd)
        {
            var reply = new GetStatusMessagesReply();

            // Get the messages from the queue
            lock (_logQueue)
            {
                // Returns every queued entry with SeqNo at or above StartLogSeqNo, in queue order.
                // minSeqNo starts at StartLogSeqNo and is only compared with larger numbers, so
                // FirstSeqNo always equals StartLogSeqNo. LastSeqNo is the highest number
                // returned, or StartLogSeqNo if none. Example: start 5 with entries 3 to 8 queued
                // returns 5 to 8, First 5, Last 8.
                int minSeqNo = cmd.StartLogSeqNo;
                int maxSeqNo = cmd.StartLogSeqNo;

                foreach (var entry in this._logQueue)
                {
                    if (entry.SeqNo >= cmd.StartLogSeqNo)
                    {
                        minSeqNo = Math.Min(minSeqNo, entry.SeqNo);
                        maxSeqNo = Math.Max(maxSeqNo, entry.SeqNo);
                        reply.AppendNew(entry.Time, entry.IndentLevel, entry.StatusType, entry.Message);
                    }
                }

                reply.FirstSeqNo = minSeqNo;
                reply.LastSeqNo = maxSeqNo;
            }

            return reply;
        }

        /// <summary>
        /// Log and transaction requests go to LocalCommandHandler rather than being answered from
        /// this service's state.
        /// </summary>
        public GetLogFilesReply HandleGetLogFiles(GetLogFilesCommand cmd)
        {
            //done locally
            return LocalCommandHandler.HandleCommand(cmd);
        }

        public GetTransactionLogReply HandleGetTransactionLog(GetTransactionLogCommand cmd)
        {
            //done locally
            return LocalCommandHandler.HandleCommand(cmd);
        }

        /// <summary>
        /// Registered under UploadLogFilesCommand by its parameter type, so its method name plays
        /// no part in routing.
        /// </summary>
        public UploadLogFilesReply HandleGetLogFiles(UploadLogFilesCommand cmd)
        {
            //done locally
            return LocalCommandHandler.HandleCommand(cmd);
        }

        public BeginUploadProcessingReply HandleBeginUploadProcessing(BeginUploadProcessingCommand cmd)
        {
            var reply = new BeginUploadProcessingReply();

            try
            {
                // Marks an upload as due instead of running it here. Success is false when the
                // scheduler was never created, and exceptions come back in the reply rather than
                // being thrown.
                if (_sched != null)
                {                    
                    _sched.SetUploadDueNow();                    
                    reply.Success = true;
                }
                else
                {
                    reply.Success = false;
                }
            }
            catch (Exception ex)
            {
                reply.SetException(ex);
            }

            return reply;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses the same service name that ProjectInstaller registers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "GalsaNex Interface Service";
        }
    }
}
