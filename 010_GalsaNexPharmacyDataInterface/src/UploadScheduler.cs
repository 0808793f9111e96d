/*
 * Runs pharmacy data uploads for one pharmacy in one of two ways: it runs a data provider loaded
 * by name on a schedule, or it serves update messages raised by an event-based provider. Each
 * timer pass refreshes configuration from the server, starts the reorder upload on a TimeoutThread
 * when one is due, and starts the scheduled processing thread for providers that are not
 * event-based. The scheduled path and ProcessUpdateMessage both end in RunDataConnectionSync,
 * which runs one or more DataConnection objects and gathers their warnings and errors into
 * logLines and errorCount for SendErrorSummaryMessage. The reorder flags, the timestamps and the
 * gathered log lines are shared between the timer thread and the worker threads. The constructor
 * has to finish Init, which loads the provider and the first server configuration, before Config
 * or the monitor can be used.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Engines;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Util;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.IO;
using System.Xml;
using System.Timers;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// This Class will either call the Provider directly if is a Scheduled Provider,
    /// or the Event Monitor to retrieve data on a scheduled basis
    /// </summary>
    public class UploadScheduler : IDisposable
    {
        /// <summary>
        /// Holds the exception that a sync worker thread caught. Because this is a class, the
        /// caller's copy and the worker's unboxed copy of ThreadStateInfo point to the same
        /// instance, so the caller can read what the worker stored.
        /// </summary>
        internal class ExceptionContainer
        {
            public Exception ExceptionResult;
        }
        /// <summary>
        /// Passed to the sync worker as its thread start object. A struct is boxed and copied on
        /// the way, which is why the exception slot lives in the referenced ExceptionContainer and
        /// not in a field of its own.
        /// </summary>
        private struct ThreadStateInfo
        {
            public DataConnection Connection;
            public ExceptionContainer ExContainer;
        }

        /// <summary>
        /// Schedule configuration. It stays null until the first successful
        /// RefreshConfigurationFromServer, and Dispose sets it back to null.
        /// </summary>
        private UploadSchedulerConfig _config;
        private Thread _processingThread;

        /// <summary>
        /// Static counters shared by every scheduler in the process. They are used only to give
        /// worker threads distinct names, such as "SYNC_0004" or "RXUpdate_0012".
        /// </summary>
        private static int _processThreadSeqNo;
        private static int _uploadThreadSeqNo;
        private string _dataProviderName;
        private string _dataProviderVersion;
        private DateTime _threadStartDateTime = DateTime.Now;
        /// <summary>
        /// A non-null value means event-based mode. It is set from the constructor argument, or by
        /// Init when the provider loaded by name implements IEventMonitorDataProvider.
        /// </summary>
        private IEventMonitorDataProvider _eventBasedProvider;
        /// <summary>
        /// Cleared when the constructor receives interface XML, so later server refreshes do not
        /// overwrite that XML in the provider's config.
        /// </summary>
        private bool _autoRefreshProviderConfig = true;
        /// <summary>
        /// Time of the last successful server refresh. MinValue forces the first refresh to run and
        /// makes any failure of that first refresh fatal.
        /// </summary>
        private DateTime _lastConfigUpdate = DateTime.MinValue;
        /// <summary>
        /// Start time of the last reorder upload. Together with _lastReorderEndDateTime and
        /// _uploadIntervalMinutes it decides ReorderUploadDue.
        /// </summary>
        private DateTime _lastReorderDateTime;
        private DateTime? _lastReorderEndDateTime = null;
        /// <summary>
        /// Minutes between reorder uploads. Each refresh replaces it from the server value, and it
        /// is kept at 1 or more.
        /// </summary>
        private int _uploadIntervalMinutes = 15;
        /// <summary>
        /// Per-key gate. ProcessUpdateMessage waits on it so that messages with the same
        /// ThreadLockKey run one after another.
        /// </summary>
        private ThreadLockManager _lockManager = new ThreadLockManager();
        /// <summary>
        /// Written by both the timer thread and the reorder worker thread; it is true while a
        /// reorder upload is taken to be running.
        /// </summary>
        private bool _isRxUploading = false;
        private int _pharmacyId;
        private Guid _pharmacyGuid;
        private bool _integratedReorders;
        /// <summary>
        /// Trace level given to the scheduled connections that ThreadStartProcessing and
        /// SetupMultipleConnections build.
        /// </summary>
        private int _traceLevel;
        /// <summary>
        /// May stay null if building it threw. Every use checks for null first.
        /// </summary>
        private ImportLogRetryCache _importCacheRetry;

        /// <summary>
        /// Delay between timer passes after the first one. The handler applies it again on every
        /// pass, so a change takes effect from the next tick.
        /// </summary>
        public int MonitorTimerIntervalSeconds { get; set; } = 30;

        /// <summary>
        /// Constructor. Used for non event-based monitors
        /// </summary>
        /// <param name="providerName"></param>
        public UploadScheduler(string providerName, int pharmacyId, Guid pharmacyGuid, bool integratedReorders)
            : this(providerName, pharmacyId, pharmacyGuid, integratedReorders, null, null)
        {
        }

        /// <summary>
        /// Constructor. Used for event-based Providers
        /// </summary>
        /// <param name="provider"></param>
        public UploadScheduler(string providerName, int pharmacyId, Guid pharmacyGuid, bool integratedReorders, string configXml, IEventMonitorDataProvider provider = null)
        {
            ActivityLog.Trace(0, string.Format("UploadScheduler created for provider:{0}, pharmacyId:{1}, IntegratedReorders:{2}",
                providerName, pharmacyId, integratedReorders));
            _dataProviderName = providerName;
            _pharmacyGuid = pharmacyGuid;
            _pharmacyId = pharmacyId;
            _integratedReorders = integratedReorders;
            // An explicit provider is stored before Init runs, so Init skips loading one by name
            // and uses this one.
            if (provider != null)
            {
                this.EventBasedProvider = provider;
            }

            // A failure to build the retry cache is ignored. The timer pass and Dispose then skip
            // their retry steps.
            try {
                _importCacheRetry = new ImportLogRetryCache();
            } catch {
            }

            if (!string.IsNullOrEmpty(configXml))
            {
                // Auto refresh is turned off before Init, so the refresh inside Init leaves the
                // provider's interface config alone. The XML from the UI is then loaded after Init
                // and stays in place across later refreshes.
                _autoRefreshProviderConfig = false;
                Init();
                if (_eventBasedProvider != null)
                {
                    ActivityLog.Trace(0, "Interface Configuration Loaded from UI.");
                    _eventBasedProvider.Config.LoadXml(configXml);
                }
            }
            else
            {
                Init();
            }
        }


        private void Init()
        {
            ActivityLog.Trace(0, "Initializing UploadScheduler for provider:" + _dataProviderName);
            IDataProvider dataProvider = null;


            // Only a provider loaded here by name can turn out to be either kind. LoadProvider
            // throws when no provider matches the name, and that exception ends construction.
            if (this.EventBasedProvider == null)
            {
                dataProvider = LoadProvider<IDataProvider>(_dataProviderName, out _dataProviderVersion);
                if (dataProvider == null)
                {
                    ActivityLog.Trace(0, "Could not establish provider from provider name:'" + _dataProviderName + "'");
                }
                else
                {
                    ActivityLog.Trace(0, "Provider Version:'" + _dataProviderVersion + "'");
                }

                // A provider that implements IEventMonitorDataProvider switches the scheduler into
                // event-based mode. Otherwise _eventBasedProvider stays null and the timer drives
                // scheduled uploads.
                if (dataProvider is IEventMonitorDataProvider)
                {
                    ActivityLog.Trace(0, "UploadScheduler Provider Is of type IEventMonitorDataProvider");
                    _eventBasedProvider = (IEventMonitorDataProvider)dataProvider;
                }
            }
            else
            {
                dataProvider = EventBasedProvider;
            }


            // With a minimum age of 0 this refresh always runs. With a maximum age of 0 any
            // failure is rethrown, because _lastConfigUpdate is still MinValue, so construction
            // fails rather than leaving _config null.
            RefreshConfigurationFromServer(0, 0);
            string logStr = "Starting Upload Scheduler with {0} provider '{1}' for Pharmacy {2}";

            ActivityLog.Trace(0, "-----------------------------------------------------------------------------------------------------------------------");
            ActivityLog.Trace(0, string.Format(logStr,
                dataProvider is IEventMonitorDataProvider ? "Event-Based" : "Interactive", _dataProviderName, _pharmacyId));
            ActivityLog.Trace(0, "-----------------------------------------------------------------------------------------------------------------------");
        }

        public UploadSchedulerConfig Config
        {
            get
            {
                return _config;
            }
        }

        /// <summary>
        /// Hands the node to the current schedule config. Config must already be loaded, which is
        /// true after construction and false after Dispose.
        /// </summary>
        public void UpdateConfig(XmlNode newConfigNode)
        {
            _config.ReplaceNode(newConfigNode);
        }

        public int TraceLevel
        {
            get
            {
                return _traceLevel;
            }
            set
            {
                _traceLevel = value;
            }
        }


        public string DataInterfaceVersion
        {
            get
            {
                return ProviderUtils.GetAssemblyVersion(Assembly.GetExecutingAssembly());
            }
        }

        public string DataProviderVersion
        {
            get
            {
                return _dataProviderVersion;
            }
        }


        public string DataProviderName
        {
            get
            {
                return _dataProviderName;
            }
        }

        public bool IsEventBasedProvider
        {
            get
            {
                return _eventBasedProvider != null;
            }
        }

        public IEventMonitorDataProvider EventBasedProvider
        {
            get { return _eventBasedProvider; }
            set { _eventBasedProvider = value; }
        }

        public bool UploadDue
        {
            get
            {
                // Due when either the full-upload time or the valid-only run time has passed.
                // ThreadStartProcessing later checks NextRunTime_All alone to decide whether to
                // save everything.
                return Config.NextRunTime_All < DateTime.Now || Config.NextRunTime_Valid < DateTime.Now;
            }
        }

        public bool ReorderUploadDue
        {
            get
            {
                // A running flag more than 30 minutes after the last reorder start is treated as
                // stale and cleared, so a lost end callback does not block later reorders.
                if (_isRxUploading)
                {
                    // Should be able to do what rxGalsaNex does in post-web environment to determine where in process
                    // until proxy gets updated for reorderId. 
                    // This should be a temp solution until resource manager is in place.
                    var ts = DateTime.Now - _lastReorderDateTime;
                    if (ts.TotalMinutes > 30)
                    {
                        _isRxUploading = false;
                    }
                }

                if (_isRxUploading)
                {
                    return false;
                }
                // Example: with a 15 minute interval and a last run that ended at 10:00, the next
                // run is due just after 10:15. Before any run has ended, the start time is used
                // instead.
                if (_lastReorderEndDateTime.HasValue)
                {
                    return _lastReorderEndDateTime.Value.AddMinutes(_uploadIntervalMinutes) < DateTime.Now;
                }
                return _lastReorderDateTime.AddMinutes(_uploadIntervalMinutes) < DateTime.Now;
            }
        }

        public void SetUploadDueNow()
        {
            // Moves the reorder start time into the far past and forgets the last end time, so a
            // run is due.
            _lastReorderDateTime = DateTime.MinValue;
            // Because the start time becomes MinValue, ReorderUploadDue also sees any running flag
            // as stale and clears it, so the next timer pass starts a reorder run.
            _lastReorderEndDateTime = null;
        }

        public bool IsRunning
        {
            get
            {
                // True only while the scheduled processing thread started by StartUpload is alive.
                // Reorder runs and message processing do not count.
                return RunDuration.Ticks > 0;
            }
        }

        public TimeSpan RunDuration
        {
            get
            {
                if (_processingThread != null && _processingThread.IsAlive)
                {
                    return DateTime.Now.Subtract(_threadStartDateTime);
                }
                else
                {
                    return new TimeSpan(0);
                }
            }
        }

        /// <summary>
        /// Provides an Event monitor that tells the monitor to invoke the ProcessUpdateMessage command. All facilities will be
        /// processed based on there log settings.
        /// </summary>
        private System.Timers.Timer _monitorTimer;
        /// <summary>
        /// Turning the monitor on creates a timer whose first tick comes after one second; the
        /// handler then switches it to MonitorTimerIntervalSeconds. Both on and off also set
        /// EventMonitoringActive, which starts or stops the event provider's own monitor.
        /// </summary>
        public bool EnableMonitor
        {
            get
            {
                return _monitorTimer != null;
            }
            set
            {
                if (value)
                {
                    ActivityLog.Trace(2, "Starting UploadScheduler Monitor...");
                    _monitorTimer = new System.Timers.Timer(1000);
                    _monitorTimer.Elapsed += _monitorTimer_Elapsed;
                    _monitorTimer.Enabled = true;
                    
                }
                else
                {
                    ActivityLog.Trace(2, "Stopping UploadScheduler Monitor...");
                    // Turning the monitor off when no timer exists only updates
                    // EventMonitoringActive.
                    if (_monitorTimer != null)
                    {
                        _monitorTimer.Elapsed -= _monitorTimer_Elapsed;
                        _monitorTimer.Dispose();
                        _monitorTimer = null;
                    }
                }
                this.EventMonitoringActive = value;
            }
        }


        /// <summary>
        /// Checks every half second until the lock manager lets this key proceed, passing both
        /// numbers straight to CanProceed. The loop ends only when CanProceed returns true or
        /// throws.
        /// </summary>
        private void WaitForProcessLock(string facilId, int waitSeconds)
        {
            while (!_lockManager.CanProceed(facilId, waitSeconds, 30))
            {
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Handler attached to the provider's UpdateData event. The result XML it returns goes back
        /// to the provider that raised the event.
        /// </summary>
        private string _eventBasedProvider_UpdateData(IDataProvider sender, string messageType, string message)
        {
            return ProcessUpdateMessage(message, messageType);
        }

        
        /// <summary>
        /// Handles one update message. The message is parsed once here to get its lock key, then
        /// parsed again inside the branch for its type and cast to the concrete command. A type
        /// name that does not match the content fails that cast, and the error is logged and
        /// rethrown.
        /// </summary>
        public string ProcessUpdateMessage(string message, string messageType)
        {
            // Start doing stuff through the update processor
            ActivityLog.Trace(ActivityLog.DetailLevels.Verbose, "Update Message:\r\n" + message);
            // Parsing happens before the try, so a malformed message throws without taking or
            // releasing the lock.
            UpdateDataCommand command = UpdateDataCommand.LoadCommandData(message);
            try
            {
                // Wait until current process is complete.
                WaitForProcessLock(command.ThreadLockKey, 120);
                // This check runs after the lock is taken, so the finally block still releases the
                // lock when it throws.
                if (_eventBasedProvider == null)
                {
                    throw new Exception("Not an Event based provider. Need to configure the Facilities to NOT Include in Scheduled Uploads.");
                }

                if (messageType == "UpdateFacilityCommand")
                {
                    UpdateFacilityCommand updateCommand = (UpdateFacilityCommand)UpdateDataCommand.LoadCommandData(message);

                    DataConnection conn = new DataConnection(_eventBasedProvider);
                    // SetupConnection sets the scheduled defaults first, and the lines after it
                    // override SaveValid, ValidateAll and the other switches from the command, so
                    // this order matters. The trace level SetupConnection takes from the command
                    // is replaced a few lines later by ActivityLog.TraceLevel.
                    SetupConnection(conn, (updateCommand.SaveMode == SaveModeEnum.All), _pharmacyId, updateCommand.TraceLevel, updateCommand.UpdateAllRxFilter);
                    // SaveValid is true for the All and Valid save modes and false for any other
                    // mode.
                    conn.SaveValid = (updateCommand.SaveMode == SaveModeEnum.All || updateCommand.SaveMode == SaveModeEnum.Valid);
                    conn.ValidateAll = updateCommand.ValidateMode == ValidateModeEnum.All;
                    conn.UpdateOnly = updateCommand.UpdateMode == UpdateModeEnum.Update;
                    conn.FacilityDataInput = updateCommand.Facility;
                    // The command's own source message is used when it has one; otherwise the raw
                    // incoming message is kept.
                    conn.SourceEventMessage = string.IsNullOrEmpty(updateCommand.SourceEventMessage) ? message : updateCommand.SourceEventMessage;
                    conn.Tag = updateCommand.Tag;
                    conn.ProcessAdminTimeKeywords = updateCommand.ProcessAdminTimeKeywords;
                    if (updateCommand.IsFullProfile)
                    {
                        conn.IsFullPatientProfile = true;
                    }
                    conn.CommandResult = updateCommand.CreateResults();
                    conn.TraceLevel = ActivityLog.TraceLevel;
                    // Example: 50 patients give max(600, 1500) = 1500 seconds, while 10 patients
                    // stay at the 600 second floor.
                    int timeoutSeconds = Math.Max(600, updateCommand.Facility.PatientList.Count * 30); // could be a big facility coming through.
                    // Blocks this thread until the worker finishes or the timeout aborts it. A
                    // worker exception comes back as FacilityUploadException and skips the summary
                    // and the reply below.
                    RunDataConnectionSync(conn, timeoutSeconds);
                    // Look for who should get summary message for BatchId
                    if (!string.IsNullOrEmpty(updateCommand.ContactUserName) && EnvironmentInfo.CurrentPharmacy != null)
                    {
                        // if exists and belongs to the current pharmacy, otherwise just use the config Id
                        var userContact = User.Get(updateCommand.ContactUserName);
                        // Facility messages have no fallback contact. Without a named user from
                        // the current pharmacy's organization, no summary is sent.
                        if (userContact.OrganizationId == EnvironmentInfo.CurrentPharmacy.OrganizationId)
                        {
                            SendErrorSummaryMessage(userContact.ContactId, conn.SaveAll);
                        }
                    }
                    ActivityLog.Trace(ActivityLog.DetailLevels.Verbose, "Reply Message:\r\n" + conn.CommandResult.ToXMLString());

                    return conn.CommandResult.ToXMLString();

                }
                else if (messageType == "UpdatePatientCommand")
                {
                    UpdatePatientCommand updateCommand = (UpdatePatientCommand)UpdateDataCommand.LoadCommandData(message);
                    DataConnection conn = new DataConnection(_eventBasedProvider);
                    SetupConnection(conn, (updateCommand.SaveMode == SaveModeEnum.All), _pharmacyId, updateCommand.TraceLevel, updateCommand.UpdateAllRxFilter);
                    conn.SaveValid = (updateCommand.SaveMode == SaveModeEnum.All || updateCommand.SaveMode == SaveModeEnum.Valid);
                    conn.ValidateAll = updateCommand.ValidateMode == ValidateModeEnum.All;
                    conn.UpdateOnly = updateCommand.UpdateMode == UpdateModeEnum.Update;
                    if (updateCommand.IsFullProfile)
                    {
                        conn.IsFullPatientProfile = true;
                    }
                    conn.TraceLevel = ActivityLog.TraceLevel;
                    conn.SourceEventMessage = string.IsNullOrEmpty(updateCommand.SourceEventMessage) ? message : updateCommand.SourceEventMessage;
                    conn.ProcessAdminTimeKeywords = updateCommand.ProcessAdminTimeKeywords;
                    // A single patient node is wrapped as facility data for the given facility id,
                    // so one patient goes through the same connection path as a whole facility.
                    conn.FacilityDataInput = new FacilityData(updateCommand.Patient.Node, updateCommand.FacilityId, updateCommand.PatientHasUniqueId);
                    conn.CommandResult = updateCommand.CreateResults();
                    // The timeout comes from the provider setting RunDataConnectionSyncTimeout, or
                    // 180 seconds when the setting is absent. A value that is not a number makes
                    // int.Parse throw before the run starts.
                    string timeoutSeconds = _eventBasedProvider.Config.GetValue("RunDataConnectionSyncTimeout", "180");
                    RunDataConnectionSync(conn, int.Parse(timeoutSeconds));

                    // Look for who should get summary message for BatchId
                    int contactId = _config.ContactId;
                    // contactId starts as the configured contact. It is replaced only by a named
                    // user who belongs to the current pharmacy's organization.
                    if (!string.IsNullOrEmpty(updateCommand.ContactUserName) && EnvironmentInfo.CurrentPharmacy != null)
                    {
                        // if exists and belongs to the current pharmacy, otherwise just use the config Id
                        var userContact = User.Get(updateCommand.ContactUserName);
                        if (userContact.OrganizationId == EnvironmentInfo.CurrentPharmacy.OrganizationId)
                        {
                            contactId = userContact.ContactId;
                        }
                    }
                    // A zero contact means there is no one to notify, so the summary is skipped.
                    if (contactId != 0)
                    {
                        SendErrorSummaryMessage(contactId, conn.SaveAll);
                    }

                    ActivityLog.Trace(ActivityLog.DetailLevels.Verbose, "Reply Message:\r\n" + conn.CommandResult.ToXMLString());

                    return conn.CommandResult.ToXMLString();

                }
                else if (messageType == "UpdateFacilityListCommand")
                {
                    UpdateFacilityListCommand updateCommand = (UpdateFacilityListCommand)UpdateDataCommand.LoadCommandData(message);
                    DataConnection conn = new DataConnection(_eventBasedProvider);
                    SetupConnection(conn, (updateCommand.SaveMode == SaveModeEnum.All), _pharmacyId, updateCommand.TraceLevel, updateCommand.UpdateAllRxFilter);
                    conn.SaveValid = (updateCommand.SaveMode == SaveModeEnum.All || updateCommand.SaveMode == SaveModeEnum.Valid);
                    conn.ValidateAll = updateCommand.ValidateMode == ValidateModeEnum.All;
                    conn.UpdateOnly = updateCommand.UpdateMode == UpdateModeEnum.Update;
                    if (updateCommand.IsFullProfile)
                    {
                        conn.IsFullPatientProfile = true;
                    }
                    conn.FacilityListInput = updateCommand.FacilityList;
                    conn.ProcessPendingReordersOnly = updateCommand.ProcessReordersOnly;
                    conn.ProcessAdminTimeKeywords = updateCommand.ProcessAdminTimeKeywords;
                    conn.CommandResult = updateCommand.CreateResults();
                    conn.TraceLevel = ActivityLog.TraceLevel;
                    // Facility lists get a fixed 1800 second timeout, whatever the number of
                    // facilities.
                    RunDataConnectionSync(conn, 1800);

                    // Look for who should get summary message for BatchId
                    if (!string.IsNullOrEmpty(updateCommand.ContactUserName) && EnvironmentInfo.CurrentPharmacy != null)
                    {
                        // if exists and belongs to the current pharmacy, otherwise just use the config Id
                        var userContact = User.Get(updateCommand.ContactUserName);
                        if (userContact.OrganizationId == EnvironmentInfo.CurrentPharmacy.OrganizationId)
                        {
                            SendErrorSummaryMessage(userContact.ContactId, conn.SaveAll);
                        }
                    }

                    if (string.IsNullOrEmpty(conn.SourceEventMessage))
                    {
                        conn.SourceEventMessage = message;
                    }
                    ActivityLog.Trace(ActivityLog.DetailLevels.Verbose, "Reply Message:\r\n" + conn.CommandResult.ToXMLString());

                    return conn.CommandResult.ToXMLString();
                }
                else
                {
                    // Any other message type is rejected here. The catch below logs it and
                    // rethrows it.
                    throw new NotSupportedException("Message type '" + messageType + "' is not supported.");
                }
            }
            catch (Exception ex)
            {
                // The failure is logged at level 1 and rethrown to whoever called this method,
                // such as the provider's UpdateData event.
                ActivityLog.Trace(1, "Error Processing " + messageType + ": " + ex.GetType().Name + " - " + ex.Message);
                throw;
            }
            finally
            {
                // Releases the lock taken by WaitForProcessLock on every exit after the try was
                // entered. This includes the missing-provider and unsupported-type errors.
                _lockManager.ReleaseLock();
            }
        }


        private void _monitorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is disabled for the whole pass and re-enabled in finally, so slow passes
            // do not pile up, and the next tick comes one interval after a pass ends.
            try
            {
                /**************************************
                 * Protect Hazardous Code that May break the Monitor Loop. If I pass a loop that 
                 * does not become halted, the NEXT loop I pass has the risk of doing something bad.
                 */
                ProviderUtils.NameCurrentThread("Monitor");
                this._monitorTimer.Enabled = false;
                this._monitorTimer.Interval = MonitorTimerIntervalSeconds * 1000;

                // Config is refreshed only when neither the scheduled thread nor a reorder upload
                // is running. With (2, 15) it fetches at most once every two minutes. It rethrows
                // a failure only after fifteen minutes without a success, and that ends this pass
                // early.
                if (!IsRunning && !_isRxUploading)
                {
                    this.RefreshConfigurationFromServer(2, 15);
                }

                // With a 30 second interval more than one pass can land in this minute, so the
                // cleanup can run more than once in an hour.
                if (DateTime.Now.Minute == 30)
                {
                    ActivityLog.DeleteOldFiles(14);
                }

                // Reorder uploads run only for pharmacies set up with integrated reorders, and
                // only when ReorderUploadDue allows one.
                if (_integratedReorders)
                {
                    if (this.ReorderUploadDue)
                    {
                        ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "[514] - RunUploadProcesses();");
                        this.RunUploadProcesses();
                    }
                }
                else
                {
                    ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Is not setup for integrated Reorders, will not process reorders.");
                }

                // Scheduled uploads apply only to providers that are not event-based. The
                // IsRunning check avoids calling StartUpload while its thread is alive, since
                // StartUpload throws in that case.
                if (!this.IsEventBasedProvider && this.UploadDue && !this.IsRunning)
                {
                    ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "[524] - this.StartUpload() for provider '" + this.DataProviderName + "'");
                    this.StartUpload();
                }

                // Each housekeeping step has its own try, so a failure in one does not skip the
                // other step.
                try
                {
                    UploadSupportDataCache.Cleanup();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }

                try
                {
                    if (_importCacheRetry != null)
                    {
                        _importCacheRetry.RetryPendingSaves(8);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }
            finally
            {
                // Re-enabling in finally keeps the monitor ticking after any exception in the
                // pass, including a rethrown config failure.
                this._monitorTimer.Enabled = true;
            }
        }


        private void RunUploadProcesses()
        {
            // The start time is stamped before the thread starts, so the next timer pass sees
            // ReorderUploadDue false even if the worker has not yet set _isRxUploading.
            _lastReorderDateTime = DateTime.Now;
            _uploadThreadSeqNo++;
            // Example: the seventh reorder run in the process is named "RXUpdate_0007".
            string threadName = string.Format("RXUpdate_{0:0000}", _uploadThreadSeqNo);

            TimeoutThread thread = new TimeoutThread(threadName);
            ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Created TimeoutThread from RunUploadProcesses() line 577, ThreadName = " + threadName);
            // TimeoutThread is given 1200 and calls RunUpload_ThreadEnd when it finishes. That
            // callback clears _isRxUploading and records the end time.
            thread.StartAsync(RunUpload_ThreadStart, RunUpload_ThreadEnd, 1200);

        }

        private void RunUpload_ThreadStart(object thread)
        {
            try
            {
                // Both values are set again on the worker thread. Until RunUpload_ThreadEnd clears
                // the flag, ReorderUploadDue reports nothing due.
                _isRxUploading = true;
                _lastReorderDateTime = DateTime.Now;
                // Now do the upload
                RxUploadEngine uploadEngine = new RxUploadEngine();
                uploadEngine.PharmacyId = _pharmacyId;
                // The engine runs as a scheduled, save-everything run for this pharmacy with
                // simultaneous processing turned off.
                uploadEngine.AllowSimultaneousProcessing = false;
                uploadEngine.SaveAll = true;
                uploadEngine.IsScheduledRun = true;
                uploadEngine.TraceLevel = ActivityLog.DetailLevels.DiagnosticVerbose;
                ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "586 - (RxUploadEngine)uploadEngine.BeginProcessing();");
                uploadEngine.BeginProcessing();
            }
            catch (Exception ex)
            {
                // Engine exceptions are logged here and not rethrown, so they do not leave this
                // method.
                ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread, false);
            }
        }

        private void RunUpload_ThreadEnd(TimeoutThread thread, int duration, Exception ex)
        {
            // Records the end time that ReorderUploadDue measures the next interval from, and
            // clears the running flag.
            _lastReorderEndDateTime = DateTime.Now;
            _isRxUploading = false;
            if (ex != null)
            {
                ActivityLog.Trace(0, "Error: " + ex.Message);
                ExceptionLoggingCommand.LogException(ex, thread.WorkerThread, false);
            }
            else
            {
                ActivityLog.Trace(2, string.Format("RXUpload completed in {0} seconds", duration));
            }
        }

        private void RefreshConfigurationFromServer(int minAgeRefresh, int maxAgeAllowedMinutes)
        {
            try
            {

                // Example: with (2, 15) and a last success at 10:00, a pass at 10:01 does nothing,
                // a failure at 10:10 is ignored, and a failure at 10:16 is rethrown.
                if (_lastConfigUpdate.AddMinutes(minAgeRefresh) < DateTime.Now)
                {
                    ActivityLog.Trace(ActivityLog.DetailLevels.Verbose, "Retrieving Updated Configuration from Server...");


                    PharmacyInterfaceConfigCommand configInfo = PharmacyInterfaceConfigCommand.GetConfig(_pharmacyGuid);
                    // A missing interval defaults to 15, and anything below 1 becomes 1 minute.
                    _uploadIntervalMinutes = configInfo.UploadInterval ?? 15;
                    _uploadIntervalMinutes = Math.Max(1, _uploadIntervalMinutes);

                    UploadSchedulerConfig newConfig = new UploadSchedulerConfig(configInfo.ScheduldeXml);
                    // The schedule versions decide the direction. A newer server version replaces
                    // the local config. A newer local version is pushed to the server and marked
                    // saved. Equal versions keep the local object.
                    if (_config == null)
                    {
                        _config = newConfig;
                    }
                    else if (_config.Version < newConfig.Version)
                    {
                        ActivityLog.Trace(0, string.Format("Schedule Configuration Changed. _config.Version={0}, newConfig.Version={1}",
                            _config.Version, newConfig.Version));
                        _config = newConfig;
                    }
                    else if (_config.Version > newConfig.Version)
                    {
                        ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, string.Format("Uploading changed scheduling config. _config.Version={0}, newConfig.Version={1}",
                            _config.Version, newConfig.Version));
                        PharmacyInterfaceConfigCommand.UpdateScheduleXml(_pharmacyGuid, _config.ToXmlString());
                        _config.MarkAsSaved();
                    }

                    if (IsEventBasedProvider)
                    {
                        // The server's interface XML replaces the provider's XML only when the
                        // text differs and the constructor did not receive XML of its own.
                        if (_eventBasedProvider.Config.ToXmlString() != configInfo.InterfaceConfigXml && _autoRefreshProviderConfig)
                        {
                            ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Interface Configuration Changed.");
                            _eventBasedProvider.Config.LoadXml(configInfo.InterfaceConfigXml);
                        }

                        // Both code lists are rebuilt from scratch on each refresh, so an archived
                        // or removed center drops out. Example: a center with codes "A1" and "A2"
                        // and AutoUpload off adds both codes to the active list and none to the
                        // upload-enabled list.
                        AssistedLivingCenterList alcList = AssistedLivingCenterList.Get(_pharmacyId, false);
                        List<string> activeAlcArray = new List<string>();
                        List<string> uploadEnabledAlcArray = new List<string>();
                        // Archived and test facilities, and those with no pharmacy code, are left
                        // out entirely. All others count as active, but only AutoUpload ones are
                        // upload enabled.
                        foreach (AssistedLivingCenterInfo alcInfo in alcList.Where(a => a.Status != OrganizationStatus.Archive && a.Status != OrganizationStatus.Test && !string.IsNullOrEmpty(a.PharmacyALCCode)))
                        {
                            if (alcInfo.AutoUpload)
                            {
                                ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "UploadScheduler, Adding ALC Code(s) to be processed: " + string.Join(",", alcInfo.PharmacyALCCodeArray));
                                uploadEnabledAlcArray.AddRange(alcInfo.PharmacyALCCodeArray);
                            }
                            activeAlcArray.AddRange(alcInfo.PharmacyALCCodeArray);
                        }

                        // Both arrays replace the provider's previous lists on every refresh.
                        _eventBasedProvider.ActiveFacilityIDs = activeAlcArray.ToArray();
                        _eventBasedProvider.UploadEnabledFacilityIds = uploadEnabledAlcArray.ToArray();
                    }
                    else
                    {
                        ActivityLog.Trace(0, "UploadScheduler provider Is not an Event Based Provider. Will not process facilities.");
                    }
                    // Stamped only after every step above has succeeded, so a failed refresh is
                    // tried again on the next pass that meets the minimum age.
                    _lastConfigUpdate = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // Failures are swallowed while the last success is younger than
                // maxAgeAllowedMinutes. With 0 the first failure already throws.
                if (_lastConfigUpdate.AddMinutes(maxAgeAllowedMinutes) < DateTime.Now)
                {
                    throw new Exception("Unable to get Configuration information for the Uploads", ex);
                }
            }
        }

        private void LoadNewConfig(string configXml)
        {
        }


        /// <summary>
        /// Turn off or on the activity to look for new PMS data
        /// </summary>
        public bool EventMonitoringActive
        {
            get
            {
                // Always false for scheduled providers.
                return IsEventBasedProvider && _eventBasedProvider.IsMonitorActive;
            }
            set
            {
                // Acts only on an event-based provider whose monitor state differs from the new
                // value, so setting the same value twice does not attach the handlers twice.
                if (IsEventBasedProvider && _eventBasedProvider.IsMonitorActive != value)
                {
                    if (value)
                    {
                        // Handlers are attached before StartMonitor, so events raised as soon as
                        // the monitor starts have a receiver. When stopping, the monitor halts
                        // before the handlers are removed.
                        _eventBasedProvider.UpdateData += _eventBasedProvider_UpdateData;
                        _eventBasedProvider.TraceMessage += _eventBasedProvider_TraceMessage;
                        _eventBasedProvider.LogException += _eventBasedProvider_LogException;
                        _eventBasedProvider.StartMonitor();
                        ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Monitoring Enabled for Event-based monitor.");
                    }
                    else
                    {
                        _eventBasedProvider.StopMonitor();
                        _eventBasedProvider.UpdateData -= _eventBasedProvider_UpdateData;
                        _eventBasedProvider.TraceMessage -= _eventBasedProvider_TraceMessage;
                        _eventBasedProvider.LogException -= _eventBasedProvider_LogException;
                        ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Monitoring Disabled for Event-based monitor.");
                    }
                }
            }
        }

        private void _eventBasedProvider_LogException(ICoreProvider sender, Exception ex)
        {
            // Failures while logging are dropped, so an error report cannot throw back into the
            // provider.
            try {
                ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
            } catch {
            }
        }

        private void _eventBasedProvider_TraceMessage(ICoreProvider sender, int level, string traceMessage)
        {
            // Passes the provider's trace messages through at the level the provider chose.
            ActivityLog.Trace(level, traceMessage);
        }


        /// <summary>
        /// Ask the Upload thread to start. The thread is initialized by its constructor.
        /// This method may be called again after it completes an Upload.
        /// </summary>
        public void StartUpload()
        {
            ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Starting Upload.");
            // Only one scheduled processing thread may be alive at a time.
            if (_processingThread != null && _processingThread.IsAlive)
            {
                throw new System.SystemException("Existing Process still Active. Cannot start upload.");
            }

            //Create and Start a Thread
            ThreadStart start;
            start = ThreadStartProcessing;
            _processingThread = new Thread(start);
            _processingThread.Name = "UploadSchedulerThread";
            // Making it a background thread means it does not keep the process alive at shutdown.
            _processingThread.IsBackground = true;
            _processingThread.Start();
        }

        #region ThreadStart
        private void RunDataConnectionSync(DataConnection conn, int timeoutSeconds)
        {
            // Runs one connection on a background worker and blocks the caller until the worker
            // ends or the timeout passes.
            Thread workerThread = new Thread(RunDataConnectionSyncThreadStart);
            DateTime startTime = DateTime.Now;

            _processThreadSeqNo++;
            workerThread.Name = "SYNC_" + _processThreadSeqNo.ToString("0000");
            workerThread.IsBackground = true;

            ThreadStateInfo info = new ThreadStateInfo();
            info.Connection = conn;
            info.ExContainer = new ExceptionContainer();
                
            ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Starting thread " + workerThread.Name + " [779]");
            workerThread.Start(info);
            // The sleeps start at 100 ms, grow by 50 ms each round and are capped at one second:
            // 100, 150, 200, and so on up to 1000, 1000.
            int pullBackTime = 100;
            while (workerThread.IsAlive)
            {
                // Once the timeout has passed, the worker is aborted and TimeoutException is
                // thrown, so the caller skips its summary and its reply.
                if (startTime.AddSeconds(timeoutSeconds) < DateTime.Now)
                {
                    ActivityLog.Trace(0, string.Format("Aborting thread {0} after {1} seconds. Did not complete DataConnection.OnBeginProcessing.", workerThread.Name, timeoutSeconds));
                    workerThread.Abort();
                    throw new TimeoutException("Sync Processing Timed Out");
                }
                Thread.Sleep(Math.Min(pullBackTime, 1000));
                pullBackTime += 50;
            }
            // The worker's exception is rethrown on this thread, wrapped in
            // FacilityUploadException with the original as its inner exception.
            if (info.ExContainer.ExceptionResult != null)
            {
                throw new FacilityUploadException(info.ExContainer.ExceptionResult.Message, info.ExContainer.ExceptionResult);
            }
        }


        private void RunDataConnectionSyncThreadStart(object threadData)
        {
            // Runs on the SYNC_nnnn worker thread. That thread name becomes the prefix of the log
            // line keys built in conn_StatusUpdated.
            ThreadStateInfo info = (ThreadStateInfo)threadData;
            try
            {
                this.RunDataConnectionSync(info.Connection);
            }
            catch (Exception ex)
            {
                // The exception is stored rather than thrown, because an exception leaving a
                // thread start method would not reach the caller waiting in the polling loop.
                info.ExContainer.ExceptionResult = ex;
            }
        }
        #endregion

        private void RunDataConnectionSync(DataConnection conn)
        {
            // Wraps the single connection in an array, so it takes the inline branch of the array
            // overload on the current thread.
            RunDataConnectionSync(new DataConnection[] { conn });
        }

        private void RunDataConnectionSync(DataConnection[] connList)
        {
            try
            {
                // LastRunStartTime and LastRunEndTime bracket the run. ProcessingCompleted and the
                // end time are set in finally, so they happen even when the run throws.
                this.Config.LastRunStartTime = DateTime.Now;

                if (this.ProcessingStarted != null)
                {
                    this.ProcessingStarted(this, new EventArgs());
                }

                

                // logLines and errorCount are replaced at the start of each run, so a summary
                // covers only that run. They must exist before any connection raises
                // StatusUpdated, because the handler locks logLines.
                logLines = new SortedList<string, string>();
                
                errorCount = 0;

                // Each of several connections gets its own thread, started five seconds apart.
                // Exceptions in those threads are only logged by ThreadStartSync and do not stop
                // the run.
                if (connList != null && connList.Length > 1)
                {
                    
                    ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Spanning multiple SYNC threads");
                    List<Thread> threadList = new List<Thread>();
                    for (int i = 0; i < connList.Length; i++)
                    {
                        Thread t = new Thread(ThreadStartSync);
                        t.Name = "SYNC_" + i.ToString("00");
                        ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "Creating SYNC thread named " + t.Name);
                        threadList.Add(t);
                        t.Start(connList[i]);
                        Thread.Sleep(5000);
                    }
                    // Checks every five seconds. Finished threads are removed walking backwards,
                    // so a removal does not shift the indexes still to be checked.
                    while (threadList.Count > 0)
                    {
                        for (int i = threadList.Count - 1; i >= 0; i--)
                        {
                            if (!threadList[i].IsAlive)
                            {
                                threadList.RemoveAt(i);
                            }
                        }
                        Thread.Sleep(5000);
                    }
                }
                else
                {
                    // A single connection, including a one-element list from
                    // SetupMultipleConnections, runs on the calling thread, so its exceptions
                    // propagate once the finally block has run.
                    connList[0].BeginProcessing();
                }
            }
            finally
            {
                if (this.ProcessingCompleted != null)
                {
                    this.ProcessingCompleted(this, new EventArgs());
                }
                this.Config.LastRunEndTime = DateTime.Now;
            }
        }

        public void ThreadStartSync(object conn)
        {
            // Thread start method for multi-connection runs. A failure is traced and logged here
            // instead of escaping the thread.
            try
            {
                ((DataConnection)conn).BeginProcessing();
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(0, "Upload Failed with Exception: " + ex.ToString());
                ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
            }
        }

        /// <summary>
        /// Start the thread's activity
        /// </summary>
        public void ThreadStartProcessing()
        {
            try
            {

                // A ThreadCount above zero selects the multi-connection path.
                bool myMultiThreadingEnabled = this.Config.ThreadCount > 0;
                // A full save happens only when NextRunTime_All has passed. A run triggered by the
                // valid-only time leaves SaveAll false.
                bool myUploadAll = this.Config.NextRunTime_All <= DateTime.Now;
                // The interface config is fetched fresh from the server for each run, and each
                // path loads a new provider instance configured from it.
                PharmacyInterfaceConfigCommand configInfo = PharmacyInterfaceConfigCommand.GetConfig(_pharmacyGuid);

                // If this is not an event based provider, use the options to upload the data
                DataConnection conn = null;
                if (myMultiThreadingEnabled)
                {
                    ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, string.Format("895 - Multi threads with count={0}", Config.ThreadCount));
                    List<DataConnection> connList = SetupMultipleConnections(
                        Config.ThreadCount, _dataProviderName, configInfo.InterfaceConfigXml, myUploadAll);
                    RunDataConnectionSync(connList.ToArray());
                }
                else
                {
                    IDataProvider dataInterfaceProvider = LoadProvider<IDataProvider>(_dataProviderName);
                    dataInterfaceProvider.Config.LoadXml(configInfo.InterfaceConfigXml);
                    conn = new DataConnection(dataInterfaceProvider);
                    SetupConnection(conn, myUploadAll, _pharmacyId, _traceLevel, null);
                    ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "909 - RunDataConnectionSync(conn);");
                    RunDataConnectionSync(conn);
                }
                // The summary and the last sync date are reached only when the run returns
                // normally. An exception jumps to the catch and skips both.
                this.SendErrorSummaryMessage(myUploadAll);
                //Save the Upload Info to the Database in case it failed so that we get proper information.
                PharmacyInterfaceConfigCommand.UpdateLastSyncDate(_pharmacyGuid, _config.LastRunStartTime);
            }
            catch (Exception ex)
            {
                // The thread ends after logging the failure. Nothing is rethrown, so the exception
                // does not escape the background thread.
                ActivityLog.Trace(0, "Upload Failed with Exception: " + ex.ToString());
                ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
            }
        }

        public List<DataConnection> SetupMultipleConnections(int threadCount, string providerName, string interfaceConfigXml, bool uploadAll)
        {
            ActivityLog.Trace(ActivityLog.DetailLevels.DiagnosticVerbose, "SetupMultipleConnections(...");
            List<AssistedLivingCenterInfo> myLicenseList = new List<AssistedLivingCenterInfo>();
            // Only AutoUpload centers are spread across the worker connections.
            foreach (AssistedLivingCenterInfo data in AssistedLivingCenterList.Get(this._pharmacyId, false))
            {
                if (data.AutoUpload)
                {
                    myLicenseList.Add(data);
                }
            }

            // Codes are dealt round-robin into threadCount comma-separated buckets. Example: five
            // centers A to E with threadCount 2 give "A,C,E" and "B,D".
            string[] codeList = new string[threadCount];
            for (int i = 0; i < myLicenseList.Count; i++)
            {
                int workerIndex = i % threadCount;
                codeList[workerIndex] = codeList[workerIndex] == null ? myLicenseList[i].PharmacyALCCode : codeList[workerIndex] + "," + myLicenseList[i].PharmacyALCCode;
            }

            List<DataConnection> connList = new List<DataConnection>();
            for (int i = 0; i < codeList.Length; i++)
            {
                // Buckets left empty when there are fewer centers than threads are skipped, so 4
                // threads and 2 centers produce 2 connections.
                if (!string.IsNullOrEmpty(codeList[i]))
                {
                    // Each connection gets its own provider instance loaded with the same
                    // interface XML.
                    IDataProvider dataInterfaceProvider = LoadProvider<IDataProvider>(providerName);
                    dataInterfaceProvider.Config.LoadXml(interfaceConfigXml);
                    DataConnection conn = new DataConnection(dataInterfaceProvider);
                    SetupConnection(conn, uploadAll, _pharmacyId, _traceLevel, null);
                    // Replaces the "<-ALL_SCHEDULED->" marker that SetupConnection set with this
                    // bucket's codes.
                    conn.FacilityCodeList = codeList[i];
                    conn.AllowSimultaneousProcessing = true;
                    connList.Add(conn);
                }
            }
            return connList;
        }



        /// <summary>
        /// errorCount counts the Warning, Error and Critical status updates of the current run.
        /// logLines holds those lines plus Summary lines, keyed for ordering.
        /// </summary>
        private int errorCount = 0;
        private SortedList<string, string> logLines;
        private void SendErrorSummaryMessage(bool uploadAll)
        {
            // Uses the contact from the schedule config.
            SendErrorSummaryMessage(this.Config.ContactId, uploadAll);
        }
        private void SendErrorSummaryMessage(int contactId, bool uploadAll)
        {
            // A message is sent when a scheduled provider finished a full upload, or whenever the
            // run produced warnings or errors. For event providers the first condition is always
            // false. A zero contact sends nothing.
            if ((uploadAll && !this.IsEventBasedProvider) || errorCount > 0)
            {
                if (contactId != 0)
                {
                    ActivityLog.Trace(1, "Sending Upload summary message...");
                    StringBuilder msgText = new StringBuilder();
                    msgText.AppendLine("Data Upload Completed, " + this.errorCount + " Validation Errors.");
                    msgText.AppendLine();
                    // A full upload says everything was saved. Otherwise, when event monitoring is
                    // off, the text names the next full-upload time.
                    if (uploadAll)
                    {
                        msgText.AppendLine("All Records have been uploaded.");
                    }
                    else if (!this.EventMonitoringActive)
                    {
                        msgText.AppendLine("These records will be uploaded after " + Config.NextRunTime_All.ToShortTimeString());
                    }
                    msgText.AppendLine();
                    // Lines come out in key order: grouped by thread name, then in order of
                    // arrival.
                    foreach (string line in this.logLines.Values)
                    {
                        msgText.AppendLine(line);
                    }
                    // The message goes to the chosen contact's inbox as saved text, not available
                    // offline.
                    Message reply = Message.CreateNewMessage();
                    reply.ToContactId = contactId;
                    reply.MessageText = msgText.ToString();
                    reply.AvailableOffline = false;
                    reply.Save();
                }
            }
        }



        public static T LoadProvider<T>(string providerName) where T : class
        {
            // Convenience overload that discards the version.
            string version = null;
            return LoadProvider<T>(providerName, out version);
        }

        public static T LoadProvider<T>(string providerName, out string providerVersion) where T : class
        {
            providerVersion = null;
            string directory = "";
            // Providers are looked up next to the entry executable. When there is no entry
            // assembly, the configured directory is used instead.
            if (Assembly.GetEntryAssembly() == null)
            {
                directory = AppConfig.ConfigDirectory;
            }
            else
            {
                directory = new FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName;
            }
            DataProviderInfo[] list = DataProviderInfo.GetDataProviders(directory);
            T provider = default(T);
            // An exact class name match wins. Otherwise the first provider whose full class name
            // ends with the given name is used; for example "X.Y" finds a provider named "A.X.Y"
            // when no class is named exactly "X.Y".
            DataProviderInfo providerMatch = (from x in list
                                              where x.ClassName == providerName
                                              select x).FirstOrDefault() ??
                                                  (from x in list
                                                   where x.FullClassName.EndsWith(providerName)
                                                   select x).FirstOrDefault();
            if (providerMatch != null)
            {
                provider = DataProviderInfo.LoadProvider<T>(providerMatch.FileName, providerMatch.Namespace + "." + providerMatch.ClassName);
                providerVersion = providerMatch.Version;
            }
            // Throws when nothing matched or loading produced null, so callers never receive null.
            if (provider == null)
            {
                throw new Exception("Data Interface '" + providerName + "' not defined or not found.");
            }
            return provider;
        }

        private void SetupConnection(DataConnection conn, bool uploadAll, int pharmacyId, int traceLevel, string rxFilter)
        {
            // Removing each handler before adding it keeps a connection from getting duplicate
            // handlers if it is set up twice.
            conn.StatusUpdated -= conn_StatusUpdated;
            conn.StatusUpdated += conn_StatusUpdated;
            conn.ProgressUpdated -= conn_ProgressUpdated;
            conn.ProgressUpdated += conn_ProgressUpdated;
            conn.PharmacyId = pharmacyId;
            // These are scheduled defaults. ProcessUpdateMessage and SetupMultipleConnections
            // change some of these fields after this call.
            conn.AllowSimultaneousProcessing = true;
            conn.ValidateAll = false; // converted to drop-down on scheduling screen
            conn.SaveAll = uploadAll;
            conn.SaveValid = true; // converted to drop-down on scheduling screen
            conn.TraceLevel = traceLevel;
            conn.UpdateAllRxFilter = rxFilter;
            conn.IsScheduledRun = true;
            conn.FacilityCodeList = "<-ALL_SCHEDULED->";
        }

        void conn_ProgressUpdated(BaseEngine sender, string statusMessage, int currentIndex, int totalCount, int percentComplete)
        {
            //Raise an event for the updates
            if (ProgressUpdate != null)
            {
                // Passes connection progress through to this scheduler's ProgressUpdate
                // subscribers unchanged.
                ProgressUpdate(sender, statusMessage, currentIndex, totalCount, percentComplete);
            }
        }

        void conn_StatusUpdated(BaseEngine sender, string statusMessage, int indentlevel, StatusType statusType)
        {
            // The lock matters because several SYNC threads report into the same list during a
            // multi-connection run.
            lock (logLines)
            {
                string threadName = Thread.CurrentThread.Name ?? "SYNC";
                switch (statusType)
                {
                    case StatusType.Warning:
                    case StatusType.Error:
                    case StatusType.Critical:
                        errorCount++;
                        // The running count is shared across all threads, so keys stay unique.
                        // Example: with two lines already stored, the next line from thread
                        // "SYNC_01" gets the key "SYNC_01_00002".
                        logLines.Add(threadName + "_" + logLines.Count.ToString("00000"), statusMessage);
                        break;
                    // Summary lines go into the message without raising the error count. Any other
                    // status type is only forwarded.
                    case StatusType.Summary:
                        logLines.Add(threadName + "_" + logLines.Count.ToString("00000"), statusMessage);
                        break;
                }
            }
            // The event is raised outside the lock, so slow subscribers do not hold up other
            // threads that are logging.
            if (StatusUpdate != null)
            {
                StatusUpdate(sender, statusMessage, indentlevel, statusType);
            }
        }

        #region Events
        public event EventHandler ProcessingStarted;
        public event EventHandler ProcessingCompleted;

        public event BaseEngine.ProgressUpdatedEvent ProgressUpdate;
        public event BaseEngine.StatusUpdatedEvent StatusUpdate;

        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            // The timer is stopped first, so no new pass starts while pending saves are flushed.
            if (_monitorTimer != null)
            {
                _monitorTimer.Stop();
                _monitorTimer.Dispose();
                _monitorTimer = null;
            }
            try
            {
                if (_importCacheRetry != null)
                {
                    // One last retry of pending saves, passing 10, before the cache is disposed.
                    // Failures here are only traced.
                    _importCacheRetry.RetryAllSaves(10);
                    _importCacheRetry.Dispose();
                    _importCacheRetry = null;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }
            // Config reads as null afterwards, so the scheduler should not be used again.
            this._config = null;
        }


        #endregion
    }
}
