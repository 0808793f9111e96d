/*
 * Routes data-portal Create, Fetch, Update and Delete calls to either a local SQL Server Compact
 * proxy or a remote proxy, and keeps the local database in step with the server through a shared
 * sync provider. A 10-second ping timer refreshes Connected. When SyncDue allows, the timer starts
 * a sync under a cross-application lock. OnSyncCompleted then writes the outcome to the SyncStatus
 * table, may validate data, and sets NextSyncDateTime. Sync state such as IsCurrentlyUpdating,
 * NextSyncDateTime, LastSyncStartDateTime, the result text and the provider is static, so every
 * instance shares it. GetProxyToUse picks the proxy from LocalReady, Connected, the forced-offline
 * time and the type's OfflineClassAttribute.
 */
using System;
using System.Net.NetworkInformation;
using System.Linq;
using System.Timers;
using DortaRex.GalsaNex.Core.DataPortalClient;
using DortaRex.GalsaNex.Core.Server;
using System.Diagnostics;
using DortaRex.GalsaNex.Core.Offline.Sync;
using System.IO;
using DortaRex.GalsaNex.Core.CSLACore;
using System.Data.SqlServerCe;
using System.Data;
using DortaRex.GalsaNex.Core.Util;
using GalsaNex.Sync.Core;
using System.ServiceModel;
using DortaRex.GalsaNex.Core.NHibernate;
using System.Collections.Generic;
using System.Threading;
using Timer = System.Timers.Timer;
using DortaRex.GalsaNex.Core.Extensions;
using StringExtensions = DortaRex.GalsaNex.Core.Extensions.StringExtensionMethods;
using SyncModeType = DortaRex.GalsaNex.Core.Offline.SyncMode;

namespace DortaRex.GalsaNex.Core.Offline
{
    public class OfflineProxy : IDataPortalProxy, IDataPortalServer
    {
        private const string CONN_STRING = @"Data Source={0}; encrypt database=true; encryption mode=platform default; database password={1}; Max Database Size=1024;";
        /// <summary>
        /// The ping timer ticks every 10 seconds but pings only once more than PingTimeout has
        /// passed since _lastPingTime. UseLongPingTimeout picks which of these two intervals
        /// applies, so a ping goes out about every 30 or every 120 seconds.
        /// </summary>
        private static TimeSpan SHORT_TIME_OUT = TimeSpan.FromSeconds(30);
        private static TimeSpan LONG_TIME_OUT = TimeSpan.FromSeconds(120);
        /// <summary>
        /// PingServer also receives this value as its timeoutSeconds argument, where the same 20 is
        /// read as seconds, not minutes.
        /// </summary>
        private const int WAIT_BETWEEN_SYNC_DEFAULT = 20; // 20 minutes
        /// <summary>
        /// The 1900-01-01 value stands for never synced. OfflineEnabled=false, ResetDatabase and a
        /// null SyncDateTime column in LoadSyncStats all put it back.
        /// </summary>
        private DateTime _lastSyncTime = new DateTime(1900, 1, 1);
        /// <summary>
        /// OnSyncCompleted validates only when this is more than an hour old. The 1900 start value
        /// and MarkToValidateOnSync therefore both make the next quick successful sync run
        /// validation.
        /// </summary>
        private DateTime _lastValidateTime = new DateTime(1900, 1, 1);
        /// <summary>
        /// This is static, like _nextSyncDate and _lastSyncResult below, so all OfflineProxy
        /// instances share one sync schedule and one result text.
        /// </summary>
        private static DateTime _lastSyncStartTime = new DateTime(1900, 1, 1);
        /// <summary>
        /// It starts at the time the class is initialized, so a sync is due as soon as the other
        /// conditions in SyncDue allow it.
        /// </summary>
        private static DateTime _nextSyncDate = DateTime.Now;
        private TimeSpan PingTimeout { get; set; } = SHORT_TIME_OUT;
        private DateTime _lastPingTime;
        private static string _lastSyncResult;
        private int _lastSyncDownloadCount;
        /// <summary>
        /// SyncDue reads this to back off after failures. It is normally written through
        /// SyncFailure so ConnectedStateChanged fires, but OnSyncCompleted, LoadSyncStats,
        /// ResetDatabase and Reinitialize also assign it directly.
        /// </summary>
        private bool _lastSyncFailed = false;
        /// <summary>
        /// Counts failed syncs in a row. It widens SyncDue's back-off and allows a 30-second retry
        /// only while below 2. Outside MedSync mode, a count above 2 after a failed validation
        /// calls Reinitialize. A success that passes or skips validation resets it to 0.
        /// </summary>
        private int _consecutiveSyncFailureCount;
        private int _lastRevisionNo = 0;
        /// <summary>
        /// Tri-state cache of whether the database file exists; null means not yet checked.
        /// LocalDatabaseExists re-reads the file whenever this is null or false, so only a true
        /// answer is kept until DbFileName changes or a sync or reset clears it.
        /// </summary>
        private bool? _localDbExists = null;
        /// <summary>
        /// Cached results of TablesExist and IsSchemaVersionCurrent. Only a true result is kept,
        /// and changing DbFileName clears both.
        /// </summary>
        private bool _tablesExist = false;
        private bool _schemaVersionVerified = false;

        /// <summary>
        /// Starts true, so until the first ping, routing in GetProxyToUse treats the server as
        /// reachable.
        /// </summary>
        private bool _connected = true;

        private int _organizationId;
        private Guid _organizationGuid;
        private string _dbFileName;
        private IPingHandler _pingHandler;
        /// <summary>
        /// Both proxies are built once in the constructor. GetProxyToUse returns one of these two
        /// instances, and callers compare against _localProxy to log which side served a call.
        /// </summary>
        private readonly IDataPortalProxy _localProxy;
        private readonly IDataPortalProxy _remoteProxy;
        private bool _enabled;
        /// <summary>
        /// Starts at today's midnight, which is already past, so sync is not paused until PauseSync
        /// sets a later time.
        /// </summary>
        private DateTime _syncPauseDate = DateTime.Today;
        /// <summary>
        /// MinValue means not forced offline. ForceOffline sets a future time that blocks
        /// StartSync, StartSyncAsync and Synchronize, and makes UseOfflineDataOnly true while
        /// LocalReady holds.
        /// </summary>
        private DateTime _forceOfflineUntilDateTime = DateTime.MinValue;
        private Timer _pingTimer;
        /// <summary>
        /// Guards stopping and disposing _pingTimer against the restart in _pingTimer_Elapsed's
        /// finally block, so a timer turned off mid-tick is not started again.
        /// </summary>
        private readonly object _pingTimerLock = new object();
        /// <summary>
        /// Created lazily by StartSyncAsync and reused after that. Its handler stops it, so each
        /// Start gives one delayed check.
        /// </summary>
        private Timer _syncStartDelay;

        /// <summary>
        /// One provider shared by every instance. _providerOwner records whose handlers are
        /// attached to its events, and GetSyncProvider moves them when another instance asks for
        /// the provider.
        /// </summary>
        internal static MedSyncProvider RalteNixProvider;
        private static OfflineProxy _providerOwner;

        /// <summary>
        /// Defaults to true. While it stays true, BeginSync and Synchronize return without doing
        /// anything, so other code must clear it before any sync can run.
        /// </summary>
        public static bool IsWaitingDeviceActivation { get; set; } = true;

        /// <summary>
        /// True by default, because the constructor sets SyncMode to MedSync; GetSyncProvider
        /// throws for any other mode.
        /// </summary>
        private bool IsMedSyncFramework => SyncMode == (int)SyncModeType.MedSync;

        /// <summary>
        /// Static cache behind LocalReady: a true result is reused for 60 seconds, while a false
        /// one is recomputed on every read.
        /// </summary>
        private static DateTime _lastIsLocalDbReadyCheck = DateTime.MinValue;
        private static bool _isLocalDbReady = false;

        #region Constructors, Initializers
        /// <summary>
        /// GetSyncProvider calls this with false when SyncRESTfulUrl is empty, and the constructor
        /// calls it with true. This lets the host fill in the URL, credentials and organization
        /// before they are used.
        /// </summary>
        public static Action<OfflineProxy, bool> RequestParameters { get; set; }
        public string DbFileName
        {
            get { return _dbFileName; }
            set
            {
                // Changing the path clears the cached existence, table and schema checks so they
                // run again against the new file. Assigning the same value keeps them.
                if (_dbFileName != value)
                {
                    _dbFileName = value;
                    _localDbExists = null;
                    _tablesExist = false;
                    _schemaVersionVerified = false;
                }
            }
        }

        /// <summary>
        /// Decides whether the ping timer or the delayed start may launch a sync, and may push
        /// NextSyncDateTime forward as a side effect. While a sync runs, it answers true only when
        /// that sync started over 5 minutes ago. After a failure it waits for a back-off. Otherwise
        /// an active pause moves the due time to the pause end.
        /// </summary>
        private bool SyncDue
        {
            get
            {
                // SyncDue calculated based on NextSyncDate, but if it hasnt updated in awhile and its set to due,
                // then flag it due again.  also set to due if sync was due and we're not already updating 
                // for 30 seconds (time it takes to connect to user, if that takes 60s we'll end up running another
                // synchronization but thats okay as long as its load balanced on the sql server.)

                // get sync is due per what the user has provided
                bool isDue = NextSyncDateTime <= DateTime.Now;

                if (IsCurrentlyUpdating)
                {
                    // already updating and SyncDue is based on a time we're in, leave CurrentlyUpdating = true
                    if (isDue)
                    {
                        // if its been more than 5 minutes since Last Sync Start, then lets assume its broken and start again
                        return (DateTime.Now.Subtract(LastSyncStartDateTime).TotalMinutes > 5); 

                    }

                    // no other reason to set add due to updates already running
                    return false;                 
                }


                if (_lastSyncFailed)
                {
                    // last sync failed, give it a little time before attempting again

                    int delay = Math.Max(5, Math.Min(5 * _consecutiveSyncFailureCount, 45)); // 5 to 45 minutes

                    // Moves the due time to start plus delay when that is later. For example, a
                    // sync started at 10:00 after 2 failures makes the next one no earlier than
                    // 10:10.
                    if (LastSyncStartDateTime.AddMinutes(delay) > NextSyncDateTime) {
                        NextSyncDateTime = LastSyncStartDateTime.AddMinutes(delay);
                    }

                    if (isDue)
                    {
                        // due once the delay has passed since Last Sync Start
                        return (DateTime.Now.Subtract(LastSyncStartDateTime).TotalMinutes > delay);

                    }

                    // not due yet
                    return false;
                }

                // check if sync is actively paused ...
                if ((_syncPauseDate > DateTime.Now) && _syncPauseDate > NextSyncDateTime)
                {
                    //...if it is then disable isdue and update next sync date if its less than pause date
                    NextSyncDateTime = _syncPauseDate;
                    isDue = false;
                }

                // form is active and we're not already updating so return the current 
                // status of the next update date
                return isDue;
            }
        }

        /// <summary>
        /// Compared against SyncModeType values; only MedSync has a provider in GetSyncProvider.
        /// </summary>
        public int SyncMode { get; set; }

        public string SyncUserName { get; set; }

        public string SyncAuth { get; set; }

        public string SyncUrl { get; set; }
        public string SyncRESTfulUrl { get; set; }
        public Guid SessionGuid { get; set; }


        /// <summary>
        /// Optional second store for uploads. When it is set, OnSyncCompleted adds its upload
        /// count, clears uploaded items and can turn a successful sync into a failure, and
        /// PendingUpdatesCount reads from it.
        /// </summary>
        public DortaRex.GalsaNex.Core.Offline.UploadCache.ISplitRepository UploadCache { get; set; }

        /// <summary>
        /// UpdateDataRevisionNo and IsSchemaVersionCurrent set this from ClientLastSync. A value
        /// above 0 is compared with the stored schema version when the local database is checked.
        /// </summary>
        public int SchemaVersion { get; set; }

        /// <summary>
        /// Defaults to 20 minutes and never goes below 2: setting 1 gives 2, and setting 45 gives
        /// 45.
        /// </summary>
        public int WaitBetweenSyncMinutes { get { return Math.Max(2, _maxWaitBetweenSync ?? WAIT_BETWEEN_SYNC_DEFAULT); } set { _maxWaitBetweenSync = value; } }
        private int? _maxWaitBetweenSync = null;

        public int OrganizationId
        {
            get { return _organizationId; }
            set { _organizationId = value; }
        }

        public Guid OrganizationGuid
        {
            get { return _organizationGuid; }
            set { _organizationGuid = value; }
        }

        private static OfflineProxy _activeProxy = null;
        private static OfflineProxy _networkSubscriber;

        /// <summary>
        /// Only the reason "ChangedEnvironment" sets ResetProxy; every other string is ignored.
        /// </summary>
        public static void DoResetProxy(string reason)
        {
            switch (reason)
            {
                case "ChangedEnvironment":
                    ResetProxy = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the constructor clears this, so once it is set, ActiveProxy stays null until a new
        /// instance is built.
        /// </summary>
        private static bool ResetProxy = false;

        /// <summary>
        /// Once ResetProxy is set, this returns null until a new proxy is constructed, which clears
        /// the flag and registers itself.
        /// </summary>
        public static OfflineProxy ActiveProxy
        {
            get
            {
                if (ResetProxy)
                {
                    _activeProxy = null;
                }
                return _activeProxy;
            }
        }

        public bool OfflineEnabled
        {
            get { return _enabled; }
            // Turning offline off also stops the ping timer, clears DbFileName (which resets the
            // file caches) and forgets the last sync time. Turning it on does not restart the
            // monitor.
            set
            {
                _enabled = value;
                if (!_enabled)
                {
                    MonitorEnabled = false;        
                    DbFileName = null;
                    _lastSyncTime = new DateTime(1900, 1, 1);
                }
            }
        }

        public bool UseLongPingTimeout
        {
            // True only when PingTimeout equals the 120-second value.
            get { return PingTimeout == LONG_TIME_OUT; }
            set
            {
                if (value)
                {
                    PingTimeout = LONG_TIME_OUT;
                }
                else
                {
                    PingTimeout = SHORT_TIME_OUT;
                }
            }
        }


        public bool MonitorEnabled
        {
            // Reports true while a ping timer exists.
            get { return _pingTimer != null; }
            set
            {
                if (value)
                {
                    // A repeated true keeps the existing timer instead of creating another one.
                    if (_pingTimer == null)
                    {
                        // 1000 * 10 = 10 seconds
                        _pingTimer = new Timer(1000 * 10);
                        _pingTimer.Elapsed += _pingTimer_Elapsed;
                        _pingTimer.Start();
                    }
                }
                else
                {
                    // Nulling the field inside the lock stops _pingTimer_Elapsed from restarting a
                    // disposed timer, because it restarts only when its timer is still _pingTimer.
                    lock (_pingTimerLock)
                    {
                        if (_pingTimer != null)
                        {
                            _pingTimer.Stop();
                            _pingTimer.Dispose();
                            _pingTimer = null;
                        }
                    }
                }
            }
        }

        private void SpecialLogEntry(string value)
        {
        }

        /// <summary>
        /// Handles the operating system's network-availability event. Only the instance in
        /// _networkSubscriber is subscribed.
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // it won't be available instantaneously so give it some time then ping...
            System.Threading.Thread.Sleep(1000);
            // Passes 20 as the timeout in seconds. The ping updates Connected and may fire
            // ConnectedStateChanged.
            PingServer(WAIT_BETWEEN_SYNC_DEFAULT);
        }

        /// <summary>
        /// Stopping first makes this a one-shot check. SyncDue, Connected and IsCurrentlyUpdating
        /// are checked again because the state may have changed during the wait.
        /// </summary>
        private void _syncStartDelay_Elapsed(object sender, ElapsedEventArgs e)
        {
            _syncStartDelay.Stop();
            Thread.CurrentThread.Name = Thread.CurrentThread.Name ?? "OfflineProxy._syncStartDelay Thread";
            if (SyncDue && Connected && !IsCurrentlyUpdating)
            {
                StartSync();
            }
        }

        /// <summary>
        /// Each 10-second tick refreshes Connected once PingTimeout has passed, then starts a sync
        /// if SyncDue allows. The timer stays stopped for the whole tick, so a slow ping or sync
        /// does not overlap the next tick.
        /// </summary>
        private void _pingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Timer timer = (Timer)sender;
            try
            {
                timer.Stop();
                if (Thread.CurrentThread.Name == null)
                {
                    Thread.CurrentThread.Name = $"_pingTimer Thread";
                }

                // only ping server if over pingtimeout since last ping attempt
                if (DateTime.Now - _lastPingTime > PingTimeout)
                {
                    // The time is recorded before pinging, so a failed or slow ping still waits a
                    // full PingTimeout before the next try.
                    _lastPingTime = DateTime.Now;
                    PingServer(WAIT_BETWEEN_SYNC_DEFAULT);
                }

                // if online and sync is due and this process is not already updating, then sync
                if (SyncDue && Connected && !IsCurrentlyUpdating)
                {
                    // lock the synchronization to avoid updating at the same time as another enterprise raltenix process
                    if (CrossApplicationLock.GetLock("RalteNix_Sync", 360, true))
                    {
                        try
                        {
                            // System.Timers.Timer discards exceptions thrown from Elapsed
                            // handlers. A BeginSync failure therefore ends this tick quietly once
                            // both finally blocks have released the lock and restarted the timer.
                            BeginSync();
                        }
                        finally
                        {
                            CrossApplicationLock.ReleaseLock("RalteNix_Sync");
                        }
                    }
                }
            }
            finally
            {
                lock (_pingTimerLock)
                {
                    // Restarts only if MonitorEnabled has not replaced or removed this timer in
                    // the meantime.
                    if (timer == _pingTimer)
                    {
                        timer.Start();
                    }
                }
            }

        }

        private void OnSyncStatusUpdate(BaseSyncProvider sender, string statusMessage)
        {
            // Relays provider progress messages to SyncStatusChanged subscribers, with this proxy
            // as the sender.
            if (SyncStatusChanged != null)
            {
                SyncStatusChanged(this, statusMessage);
            }
        }

        private static readonly object _syncStartLock = new object();

        private static bool TryMarkUpdating()
        {
            // Checks and sets the static IsCurrentlyUpdating under a static lock, so only one
            // concurrent caller across all instances wins. BeginSync and Synchronize throw for the
            // others.
            lock (_syncStartLock)
            {
                if (IsCurrentlyUpdating)
                {
                    return false;
                }
                IsCurrentlyUpdating = true;
                return true;
            }
        }

        private void OnSyncStarted()
        {
            // The flag is already true after TryMarkUpdating. This step records the start time and
            // raises SyncStarted.
            IsCurrentlyUpdating = true;
            LastSyncStartDateTime = DateTime.Now;
            if (SyncStarted != null)
            {
                SyncStarted(this);
            }
        }

        private void OnSyncCompleted(BaseSyncProvider replication, SyncResults result)
        {
            // Runs when the provider finishes, or directly from BeginSync and Synchronize when
            // starting fails. It stores revision and schema numbers, writes the outcome to
            // SyncStatus, may validate or reinitialize, sets SyncFailure and the failure count,
            // and picks the next sync time. The finally block always clears IsCurrentlyUpdating
            // and raises SyncFinished.
            DataSyncException ex = null;
            Exception e = result.Exception;
            try
            {
                Trace.WriteLine("Entering OnSyncCompleted");

                var hsUploadCount = UploadCache?.LastUploadCount ?? 0;
                // For example, 4 provider uploads plus 2 from the upload cache and 10 downloads
                // give "6 Uploaded, 10 Downloaded.".
                string stat = $"{result.UploadCount + hsUploadCount} Uploaded, {result.DownloadCount} Downloaded.";

                // The start time of this sync. It is saved as the attempt time in SyncStatus and
                // used to measure how long the sync took.
                DateTime previousSyncTime = LastSyncStartDateTime;

                // Runs before the outcome is checked, so revision and schema numbers are refreshed
                // after failures too.
                UpdateDataRevisionNo();

                if (e == null)
                {
                    _pendingUpdatesCount = 0;
                    _lastSyncTime = DateTime.Now;
                    _lastSyncDownloadCount = result.DownloadCount;

                    LastSyncResult = "SUCCESS: " + stat;

                    if (UploadCache != null && result.DownloadCount > 0)
                    {
                        // Clears only after a sync that downloaded rows and that started later
                        // than the cache's own last sync date.
                        if (UploadCache.LastSyncDate < previousSyncTime)
                        {
                            // at this point we've successfully synchronized to the database, now we can clear the
                            // cache of all records that have been uploaded and synchronized so its not using up space on the device
                            UploadCache.ClearUploadedItems();
                        }
                    }

                    // More than 1000 downloaded rows triggers adding the client indexes.
                    // CreateClientIndexes ignores errors, so indexes that already exist do no
                    // harm.
                    if (result.DownloadCount > 1000)
                    {
                        // the download ran faster without the indexes, so create them afterwards.
                        CreateClientIndexes();
                    }

                    if (_lastValidateTime.AddHours(1) < DateTime.Now)
                    {
                        // we have not validated the data in the last hour - it can be time consuming
                        if ((_lastSyncTime.Subtract(previousSyncTime).TotalSeconds) < 5)
                        {
                            /* if we validated within the past hour and this sync took more than  
                             * 5 seconds then either the record counts are off or the revision 
                             * number changed and we need to do a complete sync or re-initialize
                             * note: validate is more important than long sync that causes us to 
                             * miss merge updates and ends up causing a full refresh on every sync
                             * this ensures that we can do a delta sync mostly except for the revision
                             * changes made to areas that affect all other rows
                             */

                            string failedValidation = null;

                            Trace.WriteLine("Validating RalteNix Data...");

                            // On success, the validation time is saved and the failure count
                            // reset. A sync from 10:00:00 to 10:00:03 with the last validation at
                            // 08:30 is validated; one lasting 7 seconds skips validation but still
                            // counts as a success.
                            if (_pingHandler.ValidateData(30, ref failedValidation))
                            {
                                Trace.Write("Successfully loaded local and remote Sync counters");
                                _lastValidateTime = DateTime.Now;

                                SyncFailure = false;
                                _consecutiveSyncFailureCount = 0;
                                UpdateSyncStats(_pendingUpdatesCount, _lastSyncTime, previousSyncTime, LastSyncResult, _lastValidateTime);
                            }
                            else
                            {
                                // one or more of the tables failed validation check so lets flag it failure and 
                                // recheck after the next synchronization - with any luck we'll get a single
                                // synchronization that syncs all the tables that are out of sync even though
                                // that would tend to be a re-initialization it isnt safe to risk it taking place
                                Trace.Write("Failed validation of data: " + failedValidation);
                                LastSyncResult = "FAILURE: " + failedValidation;

                                SyncFailure = true;
                                _consecutiveSyncFailureCount++;
                                // Passing null for the pending count and the validation time
                                // leaves those columns unchanged, so only the result text and the
                                // times are written.
                                UpdateSyncStats(null, _lastSyncTime, previousSyncTime, LastSyncResult, null);
                                // Replacing e makes SyncFinished report the validation failure,
                                // while result.Exception stays null for the retry rule further
                                // down.
                                e = new Exception(failedValidation);


                                if (_consecutiveSyncFailureCount > 2 && !IsMedSyncFramework)
                                {
                                    // if its been 3 attempts without sorting it out, just
                                    // re-initialize which will bring everything back down
                                    Reinitialize();
                                }
                            }
                        }
                        else
                        {
                            SyncFailure = false;
                            _consecutiveSyncFailureCount = 0;
                            UpdateSyncStats(_pendingUpdatesCount, _lastSyncTime, previousSyncTime, LastSyncResult, null);
                        }
                    }
                    else
                    {
                        SyncFailure = false;
                        _consecutiveSyncFailureCount = 0;
                        UpdateSyncStats(_pendingUpdatesCount, _lastSyncTime, previousSyncTime, LastSyncResult, null);
                    }
                    
                    // final check for failures on the upload cache
                    if (UploadCache?.LastSyncSuccess == false)
                    {
                        // Checked after the success bookkeeping, so an upload-cache failure still
                        // reports FAILURE and sets SyncFailure, but does not raise the consecutive
                        // failure count.
                        LastSyncResult = "FAILURE: " + UploadCache.LastSyncStatus;
                        SyncFailure = true;
                        e = new Exception(UploadCache.LastSyncStatus);
                    }

                }
                else
                {
                    // Matched by message prefix. A cancelled sync is not counted as a failure and
                    // leaves SyncFailure and the counter as they were.
                    if (e.Message.StartsWith("The sync has been cancel"))
                    {
                        // sync operation was manually cancelled
                        LastSyncResult = "Sync Cancelled ";
                        _lastSyncDownloadCount = 0;
                        UpdateSyncStats(null, _lastSyncTime, previousSyncTime, LastSyncResult, null);
                    }
                    else
                    {
                        // sync operation failed for some reason, reason for most failures in the validate
                        // method, so the error message should be in there
                        ex = new DataSyncException(e);
                        // DataSyncException wraps e, its message becomes the stored result text,
                        // and SyncFinished receives this wrapper.
                        LastSyncResult = "FAILURE: " + ex.Message;
                        _lastSyncDownloadCount = 0;

                        SyncFailure = true;
                        _consecutiveSyncFailureCount++;
                        UpdateSyncStats(null, _lastSyncTime, previousSyncTime, LastSyncResult, null);
                    }
                }

                if (!SyncFailure)
                {
                    // synchronization was successful and non has occurred recently, set next sync date.
                    if (NextSyncDateTime < DateTime.Now.AddMinutes(WaitBetweenSyncMinutes))
                    {
                        NextSyncDateTime = DateTime.Now.AddMinutes(WaitBetweenSyncMinutes);
                    }
                }
                else if (SyncFailure && _consecutiveSyncFailureCount < 2)
                {
                    // Applies while there are fewer than 2 failures in a row. When
                    // result.Exception is null (a failed validation or upload-cache failure) or
                    // carries that prefix, the back-off flag is cleared and the sync retries in 30
                    // seconds. From 2 failures on, SyncDue's back-off applies instead.
                    if (result.Exception == null || result.Exception.Message.StartsWith(".One or more tables failed Validation Tests."))
                    {
                        /* in some cases we will have a failure due to bad schema, 
                         * which can be fixed by restting the connection, so we'll 
                         * try again after waiting 30 seconds
                         */
                        _lastSyncFailed = false;
                        NextSyncDateTime = DateTime.Now.AddSeconds(30);
                    }
                }
                
                // A last guard so the schedule is not left in the past at this point; after a
                // cancelled sync, for example, the next sync becomes now plus
                // WaitBetweenSyncMinutes.
                if (NextSyncDateTime < DateTime.Now)
                {
                    NextSyncDateTime = DateTime.Now.AddMinutes(WaitBetweenSyncMinutes);
                }
            }
            catch (Exception xX)
            {
                Trace.WriteLine("Exception when processing OnSyncCompleted: " + xX.Message);
                // Errors in this bookkeeping are logged and rethrown, and the finally block still
                // clears IsCurrentlyUpdating first.
                throw;
            }
            finally
            {
                IsCurrentlyUpdating = false;
                if (SyncFinished != null)
                {
                    // ex is set only for ordinary failures. Validation and upload-cache failures
                    // arrive as the plain Exception in e, and a clean success arrives as null.
                    SyncFinished(this, ex ?? e);
                }
                else
                {
                    Trace.WriteLine("SyncFinished handler is not set in OnSyncCompleted");
                }
            }
        }

        private void PingServer(int timeoutSeconds = WAIT_BETWEEN_SYNC_DEFAULT)
        {
            // Does nothing without a ping handler. Otherwise Connected follows the handler's
            // answer, or becomes false without contacting the server when the OS reports no
            // network.
            if (_pingHandler != null)
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    bool pingResult = _pingHandler.Ping(null, timeoutSeconds);
                    SetConnected(pingResult);
                    if (!pingResult)
                    {
                        SpecialLogEntry($"PingServer: NOT CONNECTED, NetworkInterface.GetIsNetworkAvailable() is true, Timeout set to: {timeoutSeconds}\r\n{Environment.StackTrace}");
                    }
                }
                else
                {
                    SpecialLogEntry("PingServer: NetworkInterface.GetIsNetworkAvailable() is false, setting Connected to false.");
                    Trace.WriteLine("PingServer: NetworkInterface.GetIsNetworkAvailable() is false");
                    SetConnected(false);
                }

            }
        }

        private BaseSyncProvider GetSyncProvider()
        {
            // Returns the single shared MedSync provider, creating it on first use and attaching
            // this instance's event handlers. A missing URL, organization or file name throws
            // before anything is created, and a mode other than MedSync always throws
            // RalteNixException.
            Trace.WriteLine("Entering GetSyncProvider()");

            // checks to see if parameters for sync have been provided
            if (string.IsNullOrEmpty(SyncRESTfulUrl) && RequestParameters != null) 
            {
                Trace.WriteLine("URL is empty so fetching parameters");
                bool blConnect = false;
                // May fill SyncRESTfulUrl and the other settings before the checks below read
                // them.
                RequestParameters(this, blConnect);
            }
            
            if (IsMedSyncFramework)
            {
                if (string.IsNullOrEmpty(SyncUrl) && string.IsNullOrEmpty(SyncRESTfulUrl))
                {
                    throw new Exception("Synchronization Settings Error: URL is invalid or empty. Contact product support.");
                }
                if (_organizationId == 0 || _organizationGuid == Guid.Empty)
                {
                    throw new Exception("Synchronization Settings Error: Organization ID or Guid is invalid or empty. Contact product support.");
                }
                if (string.IsNullOrEmpty(_dbFileName))
                {
                    throw new Exception("Synchronization Settings Error: Local database file name invalid. Contact product support.");
                }

                if (RalteNixProvider == null)
                {
                    // Built from the current settings. Later calls refresh only the session, plus
                    // the connection details when the file name differs.
                    RalteNixProvider = new MedSyncProvider(
                        _dbFileName, 
                        StringExtensions.ToClear(Xylon.Id),
                        _organizationGuid, 
                        SyncUrl, 
                        SyncUserName, 
                        SyncAuth, 
                        SessionGuid,
                        SyncRESTfulUrl);
                    RalteNixProvider.SyncStatusUpdate += OnSyncStatusUpdate;
                    RalteNixProvider.SyncCompleted += OnSyncCompleted;
                    RalteNixProvider.OnMedSyncException += msp_OnMedSyncException;
                    _providerOwner = this;
                }
                else
                {
                    // Moves the event handlers from the previous owner to this instance, so each
                    // provider event reaches one proxy, for example after a new proxy replaces the
                    // old ActiveProxy.
                    if (_providerOwner != this)
                    {
                        if (_providerOwner != null)
                        {
                            RalteNixProvider.SyncStatusUpdate -= _providerOwner.OnSyncStatusUpdate;
                            RalteNixProvider.SyncCompleted -= _providerOwner.OnSyncCompleted;
                            RalteNixProvider.OnMedSyncException -= _providerOwner.msp_OnMedSyncException;
                        }
                        RalteNixProvider.SyncStatusUpdate += OnSyncStatusUpdate;
                        RalteNixProvider.SyncCompleted += OnSyncCompleted;
                        RalteNixProvider.OnMedSyncException += msp_OnMedSyncException;
                        _providerOwner = this;
                    }
                    // The session is refreshed on every call, but the other settings only when the
                    // database file changes. Changed credentials for the same file are therefore
                    // not applied here.
                    RalteNixProvider.SessionGuid = SessionGuid;
                    if (RalteNixProvider.DbFileName != _dbFileName)
                    {
                        RalteNixProvider.SyncRESTfulUrl = SyncRESTfulUrl;
                        RalteNixProvider.SyncUserName = SyncUserName;
                        RalteNixProvider.SyncAuth = SyncAuth;
                        RalteNixProvider.PartitionGuid = OrganizationGuid;
                        RalteNixProvider.DbFileName = DbFileName;
                    }
                }

                return RalteNixProvider;
            }

            throw new RalteNixException("Synchronization Provider not defined");
        }

        private void BeginSync()
        {
            // Starts an asynchronous sync: it marks updating, gets the provider, raises
            // SyncStarted, starts the upload cache, then calls SyncAsync. SyncAsync's completion
            // reaches OnSyncCompleted through the SyncCompleted event. Throws if a sync is already
            // running.
            if (IsWaitingDeviceActivation) { return; }

            if (!TryMarkUpdating())
            {
                throw new Exception("Error: Synchronization Process is already running. Cannot start another process until the previous one has completed.");
            }
            BaseSyncProvider replication = null;
            try
            {
                replication = GetSyncProvider();

                OnSyncStarted();

                // Forces LocalDatabaseExists and TablesExist to read the file again.
                _localDbExists = null;
                _tablesExist = false;
                if (!IsMedSyncFramework && !LocalDatabaseExists)
                {
                    // first time create the db so everything else works properly
                    using (SqlCeEngine engine = new SqlCeEngine(ConnectionString))
                    {
                        engine.CreateDatabase();
                    }
                    _localDbExists = File.Exists(DbFileName);
                    CreateSyncStatsTable();
                }

                // The upload cache starts first, so its session exists before the main sync
                // begins.
                if (UploadCache != null && !UploadCache.CurrentlySyncing)
                {
                    UploadCache.StartSync();
                    Thread.Sleep(1000); // wait to allow upload cache to finish creating a sync session.
                }

                // Set again just before the provider starts, so the recorded start leaves out the
                // upload-cache wait.
                LastSyncStartDateTime = DateTime.Now;

                // start sync...
                replication.SyncAsync();

                // ...in background thread, reporting progress through OnSyncStatusUpdate.
            }
            catch (Exception ex)
            {
                // If the provider cannot be obtained, OnSyncStarted never ran. The completion path
                // is then skipped, so IsCurrentlyUpdating is cleared here.
                if (replication != null)
                {
                    // Once a provider exists, a failure is passed through OnSyncCompleted so the
                    // result is stored and SyncFinished is raised. The exception is still rethrown
                    // to the caller.
                    OnSyncCompleted(replication, new SyncResults
                    {
                        Exception = ex
                    });
                }
                else
                {
                    IsCurrentlyUpdating = false;
                }
                throw;
            }
        }

        void msp_OnMedSyncException(object sender, MedSyncExceptionArgs e)
        {
            // Forwards provider exceptions to this proxy's OnMedSyncException subscribers, keeping
            // the provider as sender.
            if (OnMedSyncException != null)
            {
                OnMedSyncException(sender, e);
            }
        }

        private void CreateClientIndexes()
        {
            // It ran faster without the indexes
            if (LocalDatabaseExists)
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    conn.Open();
                    ExecuteAndIgnoreErrors(conn,
                    "CREATE NONCLUSTERED INDEX IX_tblTreatmentResult_TreatmentGUID_Client ON tblTreatmentResult (TreatmentGUID ASC,AdministeredTime ASC)");
                    ExecuteAndIgnoreErrors(conn,
                    "CREATE NONCLUSTERED INDEX IX_tblTreatment_PatientGUID_Client ON tblTreatment (PatientGUID ASC, GUID ASC)");
                    ExecuteAndIgnoreErrors(conn,
                    "CREATE NONCLUSTERED INDEX IX_tblPatient_PatientGUID_Client ON tblPatient (PatientGUID ASC)");
                    ExecuteAndIgnoreErrors(conn,
                    "CREATE NONCLUSTERED INDEX IX_tblPatient_CartGUID_Client ON tblPatient (CartGUID ASC)");
                    ExecuteAndIgnoreErrors(conn,
                    "CREATE NONCLUSTERED INDEX IX_tblTreatmentSchedule_TreatmentGUID_Client ON tblTreatmentSchedule (TreatmentGUID ASC)");
                    ExecuteAndIgnoreErrors(conn,
                    "CREATE NONCLUSTERED INDEX IX_tblTreatmentSchedule_SplitGUID_Client ON tblTreatmentSchedule (SplitGUID ASC)");
                    ExecuteAndIgnoreErrors(conn,
                    "CREATE NONCLUSTERED INDEX IX_tblTreatmentSplit_TreatmentGUID_Client ON tblTreatmentSplit (TreatmentGUID ASC)");
                    conn.Close();
                }
            }
        }

        private void ExecuteAndIgnoreErrors(SqlCeConnection conn, string sql)
        {
            // Runs one statement and discards any exception it throws.
            try
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // ignore all errors.
            }
        }
        
        private void UpdateSyncStats(int? newPendingCount, DateTime? lastSyncDate, DateTime? lastSyncAttemptDate, string syncResult, DateTime? lastValidateTime)
        {
            // Writes only the non-null arguments into SyncStatus, inserting an empty row first if
            // the update touched none. Does nothing when the file is missing or offline is
            // disabled.
            if (LocalDatabaseExists)
            {
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    List<string> where = new List<string>();
                    Dictionary<string, object> paramaters = new Dictionary<string, object>();
                    if (newPendingCount != null)
                    {
                        where.Add("PendingChangesCount = @PendingCount");
                        paramaters.Add("@PendingCount", newPendingCount.Value);
                    }
                    if (lastSyncDate != null)
                    {
                        where.Add("SyncDateTime = @SyncTime");
                        paramaters.Add("@SyncTime", lastSyncDate.Value);
                    }
                    if (syncResult != null)
                    {
                        where.Add("SyncResult = @SyncResult");
                        // The result text is cut to 1000 characters to fit the nvarchar(1000)
                        // column.
                        paramaters.Add("@SyncResult", syncResult.Truncate(1000, true));
                    }
                    if (lastSyncAttemptDate != null)
                    {
                        where.Add("SyncAttemptDateTime = @SyncAttemptTime");
                        paramaters.Add("@SyncAttemptTime", lastSyncAttemptDate.Value);
                    }
                    if (lastValidateTime != null)
                    {
                        where.Add("ValidateDateTime = @ValidateDateTime");
                        paramaters.Add("@ValidateDateTime", lastValidateTime.Value);
                    }

                    // For example, a pending count of 3 and a result text give "UPDATE SyncStatus
                    // SET  PendingChangesCount = @PendingCount,SyncResult = @SyncResult". The
                    // statement has no WHERE, so it updates every row.
                    string sql = "UPDATE SyncStatus SET  " + string.Join(",", where.ToArray());

                    try
                    {
                        conn.Open();
                        using (var cmd = conn.CreateCommand())
                        {

                            cmd.CommandText = sql;
                            foreach (var key in paramaters.Keys)
                            {
                                cmd.Parameters.AddWithValue(key, paramaters[key]);
                            }

                            // Zero rows means the table is empty. After inserting a row of nulls,
                            // the same command runs again against it.
                            if (cmd.ExecuteNonQuery() == 0) // hasn't been initialized so insert a row.
                            {
                                IDbCommand insertCmd = conn.CreateCommand();
                                insertCmd.CommandText = "INSERT SyncStatus (SyncDateTime,PendingChangesCount) VALUES (NULL,NULL)";
                                insertCmd.ExecuteNonQuery();

                                // run it again.
                                cmd.ExecuteNonQuery();
                            }
                        }
                        conn.Close();
                    }
                    catch (Exception x)
                    {
                        Trace.WriteLine("UpdateSyncStats Error: " + x.Message);
                        // Errors are logged and rethrown to the caller, such as OnSyncCompleted or
                        // GetProxyToUse.
                        throw;
                    }
                }
            }
        }

        private void SetSyncStatusValidateDateTime(DateTime value)
        {
            // Stores the validation time alone, first adding the ValidateDateTime column if the
            // table lacks it.
            try
            {
                if (LocalDatabaseExists)
                {
                    using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                    {
                        conn.Open();

                        CheckSyncStatsTableSchema(conn);

                        var cmd = conn.CreateCommand();
                        cmd.CommandText = "UPDATE SyncStatus SET ValidateDateTime = @ValidateDateTime";
                        cmd.Parameters.AddWithValue("@ValidateDateTime", value);
                        cmd.ExecuteNonQuery();

                        conn.Close();
                    }
                }
            }
            catch (Exception x)
            {
                Trace.WriteLine("Error: " + x.Message);
                throw;
            }
        }

        private void LoadSyncStats()
        {
            // Restores the last sync time, pending count, start time, result text and validation
            // time from SyncStatus, using 1900-01-01, 0 or null for null columns. A missing table
            // or an old database format gets created or upgraded; other database errors mark the
            // last sync as failed.
            string syssql = "SELECT SyncDateTime, PendingChangesCount, SyncAttemptDateTime, SyncResult, ValidateDateTime FROM SyncStatus";
            try
            {
                if (LocalDatabaseExists)
                {
                    using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                    {
                        conn.Open();

                        CheckSyncStatsTableSchema(conn);

                        var cmd = conn.CreateCommand();
                        cmd.CommandText = syssql;
                        var dr = cmd.ExecuteReader();
                        // Only the first row is read; UpdateSyncStats inserts a row only when the
                        // table is empty.
                        if (dr.Read())
                        {
                            _lastSyncTime = dr.GetSqlDateTime(0).IsNull ? new DateTime(1900, 1, 1) : dr.GetSqlDateTime(0).Value;
                            _pendingUpdatesCount = dr.GetSqlInt32(1).IsNull ? 0 : dr.GetSqlInt32(1).Value;
                                LastSyncStartDateTime = dr.GetSqlDateTime(2).IsNull ? new DateTime(1900, 1, 1) : dr.GetSqlDateTime(2).Value;
                            LastSyncResult = dr.GetSqlString(3).IsNull ? null : dr.GetSqlString(3).Value;
                            _lastValidateTime = dr.GetSqlDateTime(4).IsNull ? new DateTime(1900, 1, 1) : dr.GetSqlDateTime(4).Value;
                            Trace.WriteLine($"LoadSyncStats() LastSyncTime={_lastSyncTime}, PendingUpdatesCount={_pendingUpdatesCount}, LastSyncStartTime={LastSyncStartDateTime}, LastSyncResult={LastSyncResult}, LastValidateTime = {_lastValidateTime}");
                        }
                        conn.Close();
                    }
                }
            }
            catch (SqlCeException sqx)
            {
                Trace.WriteLine("Error: " + sqx.Message);

                // Decided from the message text, so the repair steps run only for messages
                // containing these phrases.
                if (sqx.Message.Contains("specified table does not exist"))
                {
                    // sync stats table doesnt exist so lets create it.
                    CreateSyncStatsTable();
                } 
                else if (sqx.Message.Contains("earlier version of SQL Server"))
                {
                    // The stats are not reloaded in this call after the upgrade, so the fields
                    // keep their previous values until the next LoadSyncStats.
                    UpgradeSqlDatabase();
                }
                else
                {
                    Trace.WriteLine("Error: " + sqx.Message);
                    _lastSyncFailed = true;
                    LastSyncResult = "Unable to Access Database: " + sqx.Message;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("LoadSyncStats() - Unable to Access RalteNix Database: " + ex.Message + "\r\n" + ex.StackTrace);
                LastSyncResult = "Unable to Access RalteNix Database: " + ex.Message;
            }
        }

        private void CheckSyncStatsTableSchema(SqlCeConnection conn)
        {
            // Adds ValidateDateTime when INFORMATION_SCHEMA shows it missing, so tables created
            // without that column still accept the reads and updates that use it.
            using (var cmd = new SqlCeCommand("SELECT * FROM INFORMATION_SCHEMA.COLUMNS " + 
                              "WHERE (TABLE_NAME = 'SyncStatus') AND (COLUMN_NAME = 'ValidateDateTime')", conn))
            {

                if (!cmd.ExecuteReader().Read())
                {
                    using (var alterCmd = new SqlCeCommand("ALTER TABLE SyncStatus ADD ValidateDateTime datetime NULL", conn))
                    {
                        alterCmd.ExecuteNonQuery();
                    }
                }
            }
        }

        private void UpdateDataRevisionNo()
        {
            // Reads DataRevision and the schema version from the local database into the fields
            // behind DataRevisionNo and SchemaVersion. Each query fails on its own and leaves the
            // earlier value in place.
            if (LocalDatabaseExists)
            {

                try // this table and column exists in QM6x and later
                {
                    using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                    {
                        conn.Open();
                        SqlCeCommand cmd = conn.CreateCommand();
                        cmd.CommandText = "SELECT DataRevision FROM tblAssistedLivingCenter";
                        try
                        {
                            var revisionReader = cmd.ExecuteReader();
                            if (revisionReader.Read())
                            {
                                _lastRevisionNo = revisionReader.GetSqlInt32(0).IsNull ? 0 : revisionReader.GetSqlInt32(0).Value;
                            }
                        }
                        catch (Exception) { }

                        try
                        {
                            cmd.CommandText = "SELECT * FROM ClientLastSync";
                            var lastSyncReader = cmd.ExecuteReader();
                            // Fewer than 3 columns means a ClientLastSync layout without
                            // SchemaVersion, which is then left unread.
                            if (lastSyncReader.Read() && lastSyncReader.FieldCount >= 3)
                            {
                                SchemaVersion = (int)lastSyncReader["SchemaVersion"];
                            }
                        }
                        catch { /* old schema alert! */ }

                        conn.Close();
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Error UpdateDataRevisionNo(): " + ex.Message);
                }
            }
        }

        private void UpgradeSqlDatabase()
        {
            // must be done outside sqlce connection
            using (SqlCeEngine ceEngine = new SqlCeEngine(ConnectionString))
            {
                // Upgrades the database file to the current engine format in place; LoadSyncStats
                // calls this when opening reports an earlier version.
                ceEngine.Upgrade();
            }
        }

        private void CreateSyncStatsTable()
        {
            // Creates the status table that UpdateSyncStats and LoadSyncStats use; it throws if
            // the table already exists.
            using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
            {
                conn.Open();
                var cmd = conn.CreateCommand();
                cmd.CommandText = @"CREATE TABLE SyncStatus (
                              SyncDateTime datetime null
                              ,PendingChangesCount int null 
                              , SyncAttemptDateTime datetime null
                              , SyncResult nvarchar(1000) null
                              , ValidateDateTime datetime null )";
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        public void SetConnected(bool connected)
        {
            // Raises ConnectedStateChanged only on a real change, so repeated pings with the same
            // result stay quiet.
            if (connected != _connected)
            {
                _connected = connected;
                SpecialLogEntry($"Connected Changed, new state: Connected = {connected}");
                if (ConnectedStateChanged != null)
                {
                    ConnectedStateChanged(this);
                }
            }
        }

        public void ResetDatabase(bool backupExisting)
        {
            // Keeps going past a failing backup or delete, because throwException is false here.
            ResetDatabase(backupExisting, false);
        }

        public void ResetDatabase(bool backupExisting, bool throwException)
        {
            // Optionally backs up the database file and the upload cache, then deletes the file
            // and resets the in-memory sync stats so the next sync downloads everything. A failing
            // step is logged, and unless throwException is set, the next step still runs.
            if (backupExisting)
            {
                try
                {
                    // if there is an existing database backup (rename) the existing one
                    DBMgr.ResetMSSQLCEConnection();
                    // Uses the 24-hour "HH" format, so backups taken twelve hours apart get
                    // distinct names.
                    string newFileBackup = this.DbFileName + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".backup";
                    // File.Copy does not overwrite, so a second backup within the same second
                    // fails and is logged.
                    File.Copy(DbFileName, newFileBackup);

                    if (UploadCache != null)
                    {
                        UploadCache.ResetDatabase(true, throwException);
                    }
                }
                catch (Exception x)
                {
                    Trace.WriteLine("Unable to Backup Offline Data!\nError:" + x.Message);
                    if (throwException) throw;
                }
            }

            try
            {
                DBMgr.ResetMSSQLCEConnection();

                // delete existing database
                _localDbExists = null;
                File.Delete(DbFileName);

            }
            catch (Exception x)
            {
                Trace.WriteLine("Unable to Delete existing DB!\nError:" + x.Message);
                if (throwException) throw;
            }

            // These run even if the delete failed without throwing, so the stats report a reset
            // either way.
            _lastSyncTime = new DateTime(1900, 1, 1);
            _pendingUpdatesCount = 0;
            LastSyncResult = "Database Reset.  Data will be re-downloaded at next Sync.";
            _lastSyncFailed = false;

        }

        public void MarkToValidateOnSync()
        {
            // Makes the next successful sync that takes under 5 seconds run data validation. The
            // time is also saved, so this holds after a restart too.
            _lastValidateTime = new DateTime(1900, 1, 1);
            SetSyncStatusValidateDateTime(_lastValidateTime);
        }

        #endregion

        public void StartSyncAsync(int minSecondsDelay, int maxSecondsDelay)
        {
            // Schedules a sync between minSecondsDelay and maxSecondsDelay from now and arms
            // _syncStartDelay to check SyncDue at that time. At 12:00:00 with (10, 30) and a due
            // time of 12:20, the due time becomes 12:00:30 and the timer fires after about 31
            // seconds. A due time in the past is raised to 12:00:10 instead.
            if (!IsCurrentlyUpdating && DateTime.Now > _forceOfflineUntilDateTime)
            {
                DateTime newDueTimeMax = DateTime.Now.AddSeconds(maxSecondsDelay);
                DateTime newDueTimeMin = DateTime.Now.AddSeconds(minSecondsDelay);
                if (newDueTimeMax < NextSyncDateTime)
                {
                    NextSyncDateTime = newDueTimeMax;
                    Trace.WriteLine($"OfflineProxy.StartSyncAsync.newDueTimeMax: Setting NextSyncDate to {NextSyncDateTime}");
                }
                else if (NextSyncDateTime < newDueTimeMin)
                {
                    NextSyncDateTime = newDueTimeMin;
                    Trace.WriteLine($"OfflineProxy.StartSyncAsync.newDueTimeMin: Setting NextSyncDate to {NextSyncDateTime}");
                }
                // A due time in the past gives a value of 0 or less, and the interval below adds 1
                // so the timer never gets an interval of zero.
                int delaySeconds = (int)NextSyncDateTime.Subtract(DateTime.Now).TotalSeconds + 1;
                // The timer is created on the first call and reused afterwards, with only its
                // interval changed.
                if (_syncStartDelay == null)
                {
                    _syncStartDelay = new Timer(delaySeconds * 1000);
                    _syncStartDelay.Elapsed += _syncStartDelay_Elapsed;
                }
                // reset the interval
                _syncStartDelay.Interval = (delaySeconds + 1) * 1000;
                // start the delayed sync timer
                _syncStartDelay.Start();
            }
        }

        public void StartSync()
        {
            NextSyncDateTime = DateTime.Now; // prevent duplicate calls
            // The due time is set to now even when the sync is skipped below, so the next SyncDue
            // check finds it due.
            if (!IsCurrentlyUpdating && DateTime.Now > _forceOfflineUntilDateTime)
            {
                if (_syncStartDelay != null)
                {
                    _syncStartDelay.Stop();
                }

                // lock the synchronization to avoid updating at the same time as another enterprise raltenix process
                if (CrossApplicationLock.GetLock("RalteNix_Sync", 360, true))
                {
                    try
                    {
                        // BeginSync throws if another caller has marked a sync running since the
                        // check above. The lock is released in either case.
                        BeginSync();
                    }
                    finally
                    {
                        CrossApplicationLock.ReleaseLock("RalteNix_Sync");
                    }
                }
            }
        }

        public void StartSyncAsync(int secondsDelay)
        {
            StartSyncAsync(0, secondsDelay);
        }

        public string DiagnosticConnectivityCheck()
        {
            // Asks the provider for its connectivity report; GetSyncProvider's settings checks can
            // throw before that.
            BaseSyncProvider provider = GetSyncProvider();
            string results = provider.DiagnosticConnectivityCheck();

            return results;
        }

        public void Synchronize()
        {
            // Runs a blocking sync with data validation turned on in the provider, and rethrows
            // any failure wrapped in DataSyncException. Returns without syncing while device
            // activation is pending.
            if (IsWaitingDeviceActivation) { return; }

            if (!TryMarkUpdating())
            {
                throw new Exception("Error: Synchronization Process is already running. Cannot start another process until the previous one has completed.");
            }

            if (_forceOfflineUntilDateTime > DateTime.MinValue && DateTime.Now < _forceOfflineUntilDateTime)
            {
                // The updating flag is cleared before throwing, since no sync started.
                IsCurrentlyUpdating = false;
                throw new Exception("Error: Currently Offline, RalteNix sync process aborted.");
            }

            BaseSyncProvider provider = null;
            // Marks when OnSyncCompleted becomes the provider's SyncCompleted event's job.
            // Failures before that point are completed here, and are not completed twice.
            bool completing = false;
            try
            {
                provider = GetSyncProvider();
                provider.ValidateData = true;

                OnSyncStarted();

                if (UploadCache != null && !UploadCache.CurrentlySyncing)
                {
                    UploadCache.StartSync();
                    Thread.Sleep(1000); // wait to allow upload cache to finish creating a sync session.
                }

                LastSyncStartDateTime = DateTime.Now;
                // The provider raises SyncCompleted when it ends, even when it throws, and that
                // runs OnSyncCompleted once.
                completing = true;
                provider.Synchronize(); // synchronous
            }
            catch (Exception ex)
            {
                if (!completing)
                {
                    OnSyncCompleted(provider,
                        new SyncResults()
                        {
                            Exception = ex
                        });
                }
                // Every exception, including one from the provider, is rethrown wrapped.
                throw new DataSyncException(ex);
            }
        }

        public bool RepairDatabase()
        {
            // Repairs the upload cache, then the provider's database, and returns true only if
            // both succeed. A false from the cache skips the provider repair because &&
            // short-circuits.
            if (IsCurrentlyUpdating)
            {
                throw new Exception("Error: Synchronization Process is running. Cannot start attempt to repair until the current process has completed.");
            }

            bool success = true;
            if (UploadCache != null)
            {

                try
                {
                    success = UploadCache.RepairDatabase();
                }
                catch (SqlCeException x)
                {
                    // A SqlCeException from the cache goes to OfflineProxyError subscribers when
                    // there are any, leaving success true; otherwise it is rethrown.
                    if (OfflineProxyError != null)
                    {
                        OfflineProxyError(this, x);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            BaseSyncProvider replication = GetSyncProvider();
            return success && replication.RepairDatabase();
        }

        public void Reinitialize()
        {
            // Asks the provider to reinitialize so the next sync reloads all data, and refuses
            // while a sync is running.
            if (IsCurrentlyUpdating)
            {
                throw new Exception("Error: Synchronization Process is running. Cannot start Reinitializing until the current process has completed.");
            }

            BaseSyncProvider replication = GetSyncProvider();
            replication.Reinitialize();

            LastSyncResult = "Reinitialized.  Data will be refreshed completely at next sync.";
            _lastSyncFailed = false;
        }

        public void CancelSync()
        {
            // Acts on the shared provider only while a sync is marked as running.
            if (RalteNixProvider != null && IsCurrentlyUpdating)
            {
                RalteNixProvider.CancelSync();
            }
        }

        public void PauseSync(DateTime untilTime)
        {
            // Stores the pause end, which SyncDue uses to hold off the next sync. A running sync
            // is cancelled only when the pause lies in the future, and cancel errors are only
            // logged.
            _syncPauseDate = untilTime;

            // was it updating?
            if (IsCurrentlyUpdating && untilTime > DateTime.Now)
            {
                // cancel the update
                try
                {
                    CancelSync();
                }
                catch (Exception x)
                {
                    Trace.WriteLine("Unable to cancel Update with Error:" + x.Message);
                }
            }
        }

        public void ConnectToLocalDatabase(string localFileName, int organizationId, Guid organizationGuid)
        {
            // Sets the file through the property and the ids through their fields, then loads
            // saved sync stats. Loading does nothing while offline is disabled.
            this.DbFileName = localFileName;
            this._organizationId = organizationId;
            this._organizationGuid = organizationGuid;
            LoadSyncStats();
        }

        public void ForceOffline(int durationSeconds)
        {
            // ForceOffline(300), for example, keeps routing local and blocks syncs for 5 minutes.
            // Connected is set false now, but the next ping can set it back.
            _forceOfflineUntilDateTime = DateTime.Now.AddSeconds(durationSeconds);
            SetConnected(false);
        }

        public bool LocalReady
        {
            // True when offline is enabled and the local file exists, is larger than an empty
            // database, holds data in the six key tables and has a current schema version.
            get
            {
                if (_isLocalDbReady && OfflineEnabled)
                {
                    if ((DateTime.Now - _lastIsLocalDbReadyCheck).TotalSeconds < 60)
                    {
                        return _isLocalDbReady;
                    }
                }

                // The order matters: the size, table and schema checks, which open the database,
                // run only once the file is known to exist.
                bool localReady = OfflineEnabled && LocalDatabaseExists && IsLocalDBsizeOk && TablesExist && IsSchemaVersionCurrent;
                if (localReady)
                {
                    _lastIsLocalDbReadyCheck = DateTime.Now;
                }
                _isLocalDbReady = localReady;
                return localReady;
            }
        }

        public bool IsUploadCacheReady(string uploadCacheFileName)
        {
            // Only checks that the given file exists. Errors go to OfflineProxyError and the
            // trace, and give false.
            try
            {
                return File.Exists(uploadCacheFileName);
            }
            catch (Exception e)
            {
                if (OfflineProxyError != null)
                {
                    OfflineProxyError(this, e);
                }
                Trace.WriteLine($"Error : IsUploadCacheReady() Failed with: {e.Message}");
            }
            return false;
        }

        /// <summary>
        /// True when the local database exists and the last successful sync was less than 30
        /// minutes ago.
        /// </summary>
        internal bool LocalUpToDate { get { return LocalDatabaseExists && (_lastSyncTime.AddMinutes(30) > DateTime.Now); } }

        internal bool TablesExist
        {
            // Caches only success; a false answer runs CheckKeyTablesExist again on the next read.
            get
            {
                if (!_tablesExist)
                {
                    _tablesExist = CheckKeyTablesExist();
                }
                return _tablesExist;
            }
        }

        private DateTime _lastFailedCheckKeyTablesExist = DateTime.MinValue;

        private bool CheckKeyTablesExist()
        {
            // if it hasnt been 60s since we checked for tables and didnt exist ... 
            if ((DateTime.Now - _lastFailedCheckKeyTablesExist).TotalSeconds < 60 && IsCurrentlyUpdating)
            {
                return false;
            }

            string tablesExistSql = @"SELECT COUNT(*) as TableCount FROM INFORMATION_SCHEMA.TABLES 
                                    WHERE [TABLE_NAME] IN ('tblOrganization','tblAssistedLivingCenter','tblPharmacy','tblPatient','tblTreatment','tblTreatmentSchedule') ";
            using (var conn = new SqlCeConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    using (var cmd = new SqlCeCommand(tablesExistSql, conn))
                    {
                        var totalTables = (int)cmd.ExecuteScalar();
                        // Any missing table gives false without running the row-count query.
                        if (totalTables == 6)
                        {
                            tablesExistSql = @"SELECT 'tblOrganization' AS TABLENAME,count(*) AS [RowCount] FROM tblOrganization 
                                            UNION ALL SELECT 'tblAssistedLivingCenter' AS TABLENAME,count(*) AS [RowCount] FROM tblAssistedLivingCenter 
                                            UNION ALL SELECT 'tblPharmacy' AS TABLENAME,count(*) AS [RowCount] FROM tblPharmacy 
                                            UNION ALL SELECT 'tblPatient' AS TABLENAME,count(*) AS [RowCount] FROM tblPatient 
                                            UNION ALL SELECT 'tblTreatment' AS TABLENAME,count(*) AS [RowCount] FROM tblTreatment 
                                            UNION ALL SELECT 'tblTreatmentSchedule' AS TABLENAME,count(*) AS [RowCount] FROM tblTreatmentSchedule ";
                            cmd.CommandText = tablesExistSql;
                            using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                            {
                                using (DataTable dt = new DataTable())
                                {
                                    da.Fill(dt);
                                    // The UNION ALL returns one row per table, so a single empty
                                    // table, such as tblPharmacy with 0 rows, makes the result
                                    // false.
                                    return dt.Rows.Cast<DataRow>().All(r => (int)r["RowCount"] > 0);
                                }
                            }
                        }
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    _lastFailedCheckKeyTablesExist = DateTime.Now;
                    Trace.WriteLine("Error CheckKeyTablesExist(): " + ex.Message);
                    return false;
                }
            }
        }

        internal bool IsLocalDBsizeOk
        {
            // The file must be larger than 90,000 bytes; a missing file or any file error counts
            // as too small.
            get
            {
                bool ok = false;
                try
                {
                    var fi = new FileInfo(DbFileName);
                    ok = fi.Exists && fi.Length > 90000; // original empty db was 90112 bytes;
                }
                catch { }
                return ok;
            }
        }
        
        internal bool LocalDatabaseExists
        {
            // Checks for the file again on each read until it is found. The result is false while
            // offline is disabled, whatever the file state.
            get
            {
                if (_localDbExists == null || _localDbExists == false)
                {
                    _localDbExists = File.Exists(DbFileName);
                }
                return _enabled && _localDbExists.Value;    
            }
        }

        private bool IsSchemaVersionCurrent
        {
            // Compares ClientLastSync in the local database with the running app version and the
            // known schema version, caching a pass in _schemaVersionVerified. Any failed test,
            // empty table or error gives false, which makes LocalReady false.
            get
            {
                if (!_schemaVersionVerified && Connected)
                {
                    Version myVersion = new Version(AppConfig.GetAppVersion());
                    string versionCheckSql = "SELECT * FROM ClientLastSync";
                    using (var conn = new SqlCeConnection(ConnectionString))
                    {
                        try
                        {
                            conn.Open();
                            int version;
                            using (var cmd = new SqlCeCommand(versionCheckSql, conn))
                            {
                                using (var reader = cmd.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        if (myVersion.Major >= 3 && myVersion.Minor >= 3 && reader.FieldCount < 3)
                                        {
                                            // client app is version 3.3 or newer, but tblClientLastSync doesnt have the two new columns so force re-download
                                            return false;
                                        }

                                        version = (int)reader["SchemaVersion"];
                                        // A stored schema version of 1 or less is never accepted.
                                        // Above 1, it must match SchemaVersion when that is
                                        // already known.
                                        if (version > 1)
                                        {
                                            if (SchemaVersion > 0 && SchemaVersion != version)
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                        if (reader["ClientVersion"] != DBNull.Value && !string.IsNullOrEmpty(reader["ClientVersion"].ToString()))
                                        {
                                            Version clientStartedSchemaVersion = new Version(reader["ClientVersion"].ToString());
                                            if (!(myVersion.Major.Equals(clientStartedSchemaVersion.Major) && 
                                                  myVersion.Minor.Equals(clientStartedSchemaVersion.Minor) && 
                                                  myVersion.Revision.Equals(clientStartedSchemaVersion.Revision)))
                                            {
                                                return false; // Client (app version) has changed and old local offline data cannot be used.
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false; // Error
                                    }
                                }
                            }

                            this._schemaVersionVerified = true;
                            // The verified version becomes SchemaVersion, which later checks
                            // compare against.
                            this.SchemaVersion = version;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                }
                return true; // assume correct unless user is connected and we can confirm
            }
        }

        public DateTime LastSyncDateTime => _lastSyncTime;
        public static DateTime LastSyncStartDateTime {
            get { return _lastSyncStartTime; }
            private set { _lastSyncStartTime = value; }
        }
        public static string LastSyncResult
        {
            get { return _lastSyncResult; }
            private set { _lastSyncResult = value; }
        }

        public int LastSyncDownloadCount { get { return _lastSyncDownloadCount; } }

        /// <summary>
        /// Shared by all instances. SyncDue compares it with now, and OnSyncCompleted, StartSync
        /// and StartSyncAsync move it. The setter traces a message when the new time is earlier
        /// than now, the current value or the last start, but stores it anyway.
        /// </summary>
        public static DateTime NextSyncDateTime
        {
            get { return _nextSyncDate; }
            private set
            {
                if (value < DateTime.Now || value < _nextSyncDate || value < LastSyncStartDateTime)
                {
                    Trace.WriteLine("Next Sync Date is less than the current time.");
                }
                _nextSyncDate = value;
            }
        }
        public int DataRevisionNo => _lastRevisionNo;
        public bool IsPaused => _syncPauseDate > DateTime.Now;
        private static int _pendingUpdatesCount;
        public int PendingUpdatesCount
        {
            // Reads the upload cache's count when there is a cache. A database error there goes to
            // OfflineProxyError if anyone handles it, and the static counter is returned instead;
            // otherwise the error is rethrown.
            get
            {
                if (UploadCache != null)
                {
                    try
                    {
                       return UploadCache.PendingUpdates;
                    }
                    catch (SqlCeException x)
                    {
                        if (OfflineProxyError != null)
                        {
                            OfflineProxyError(this, x);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                return _pendingUpdatesCount;
            }
            set
            {
                _pendingUpdatesCount = value;
            }
        }

        public IPingHandler PingHandler { get { return _pingHandler; } set { _pingHandler = value; } }

        public bool Connected => _connected;

        public bool UseOfflineDataOnly
        {
            get
            {
                // Data is local-only when the local database is ready and either the server is
                // unreachable or ForceOffline is still in effect.
                return ((LocalReady) && (!Connected || DateTime.Now < _forceOfflineUntilDateTime));
            }
        }

        public bool SyncFailure
        {
            get
            {
                return _lastSyncFailed;
            }

            protected set
            {
                // ConnectedStateChanged fires only when the value changes, so subscribers to that
                // event also learn about sync failures.
                if (value != _lastSyncFailed)
                {
                    _lastSyncFailed = value;
                    if (ConnectedStateChanged != null)
                    {
                        ConnectedStateChanged(this);
                    }
                }
            }
        }

        /// <summary>
        /// Static and shared: TryMarkUpdating sets it, OnSyncCompleted's finally clears it, and
        /// CurrentlyUpdating exposes it on each instance.
        /// </summary>
        public static bool IsCurrentlyUpdating { get; set; } = false;
        public bool CurrentlyUpdating => IsCurrentlyUpdating;

        internal string ConnectionString
        {
            get
            {
                // Built on each read: Xylon.DbStr, after ToClear, is the format, and DbFileName
                // and the ToClear result of Xylon.Id are its arguments.
                return string.Format(StringExtensions.ToClear(Xylon.DbStr), DbFileName, StringExtensions.ToClear(Xylon.Id));
            }
        }

        public delegate void OfflineProxyErrorHandler(object sender, Exception e);
        public event OfflineProxyErrorHandler OfflineProxyError;

        public delegate void OnSyncStartedEventHandler(OfflineProxy sender);
        public event OnSyncStartedEventHandler SyncStarted;

        public delegate void OnSyncFinishedEventHandler(OfflineProxy sender, Exception ex);
        public event OnSyncFinishedEventHandler SyncFinished;

        public delegate void OnSyncStatusChangedEvent(OfflineProxy sender, string statusMsg);
        public event OnSyncStatusChangedEvent SyncStatusChanged;

        public delegate void OnConnectedStateChangedEventHandler(OfflineProxy sender);
        public event OnConnectedStateChangedEventHandler ConnectedStateChanged;

        public delegate void OnSyncParamsNeeded(OfflineProxy sender);

        public event MedSyncExceptionHandler OnMedSyncException;

        /// <summary>
        /// Static event raised by each constructor after both proxies are built.
        /// </summary>
        public static event EventHandler Initialize;

        /// <summary>
        /// Registers itself as the static ActiveProxy and subscribes to a static OS network event.
        /// A later instance removes that subscription when it subscribes in turn.
        /// </summary>
        public OfflineProxy()
        {
            SpecialLogEntry($"Initializing OfflineProxy");

            // The newest instance becomes ActiveProxy and clears ResetProxy.
            _activeProxy = this;
            ResetProxy = false;
            SyncMode = (int)SyncModeType.MedSync;

            // Only the latest instance handles network changes. The previous subscriber is
            // detached, so the static event keeps a reference only to the newest instance.
            if (_networkSubscriber != null)
            {
                NetworkChange.NetworkAvailabilityChanged -= _networkSubscriber.NetworkChange_NetworkAvailabilityChanged;
            }
            _networkSubscriber = this;
            NetworkChange.NetworkAvailabilityChanged += NetworkChange_NetworkAvailabilityChanged;

            _localProxy = new LocalProxy(false);
            _remoteProxy = BuildRemoteProxyInstance();
            
            // Initialize runs before RequestParameters, so handlers see the proxy before its
            // settings are supplied.
            Initialize?.Invoke(this, new EventArgs());
            bool blConnect = true;
            RequestParameters?.Invoke(_activeProxy, blConnect);
        }

        public DataTable GetTableSchema(string tablename)
        {
            // Returns the columns of a local table in ordinal order, or an empty DataTable on any
            // error or for an unknown name.
            DataTable dt = new DataTable();
            try
            {
                var columnsSql = @"SELECT COLUMN_NAME,IS_NULLABLE,DATA_TYPE,CHARACTER_MAXIMUM_LENGTH,NUMERIC_PRECISION,NUMERIC_SCALE 
                                        FROM INFORMATION_SCHEMA.COLUMNS 
                                        WHERE TABLE_NAME = @TableName ORDER BY ORDINAL_POSITION";
                using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
                {
                    conn.Open();
                    using (var da = new SqlCeDataAdapter(columnsSql, conn))
                    {
                        da.SelectCommand.Parameters.AddWithValue("@TableName", tablename ?? string.Empty);
                        da.Fill(dt);
                    }
                }
            }
            catch
            {
            }
            return dt;
        }

        #region Proxy REST and SOAP
        private static IDataPortalProxy BuildRemoteProxyInstance()
        {
            // The remote proxy type follows AppConfig.DataPortalType: web services or remoting.
            if (AppConfig.DataPortalType == PortalType.WebService)
            {
                return new WebServicesProxy();
            }
            else
            {
                return new RemotingProxy();
            }
        }

        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            // Create goes to whichever proxy GetProxyToUse picks, with no fallback if the call
            // fails.
            IDataPortalProxy proxy = GetProxyToUse(objectType, DataPortalAction.Create);

            Trace.WriteLine($"{"Creating"} {objectType.Name} [{(proxy == _localProxy ? "Local" : "Remote")}]");

            DataPortalResult result =  proxy.Create(objectType, criteria, context);
            

            return result;
        }

        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            // Fetches through the proxy that GetProxyToUse picks. If the remote side returns an
            // error result or throws, the local proxy is tried when the local database is ready
            // and the type allows local fetches. The remote error is kept if the local fetch also
            // fails.
            var execLoc = GetExecLocationFromCriteria(criteria);
            IDataPortalProxy proxyToUse = GetProxyToUse(objectType, DataPortalAction.Fetch, false, execLoc);

            try
            {
                Trace.WriteLine($"{"Fetching"} {objectType.Name} [{(proxyToUse == _localProxy ? "Local" : "Remote")}]");

                DataPortalResult result = proxyToUse.Fetch(objectType, criteria, GetProperContext(context, proxyToUse));

                if (result.ErrorData != null && proxyToUse != _localProxy && LocalReady)
                {
                    OfflineClassAttribute attr = OfflineClassAttribute.FromType(objectType);
                    if (attr.CanFetch && !attr.ForceRemoteCall)
                    {
                        // fallback to local proxy.
                        try
                        {
                            var resultLocalProxy = _localProxy.Fetch(objectType, criteria, GetProperContext(context, _localProxy));
                            if (resultLocalProxy.ErrorData != null)
                            {
                                // return the remote proxy error data since the source should be most accurate.
                                return result;
                            }
                            // local proxy did not return an error, so return it instead of the remote one.
                            result = resultLocalProxy;
                        }
                        catch (Exception)
                        { 
                            // could be request for offline data during synch (for error logging attempt) so report the remote error data
                            return result;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                OfflineClassAttribute attr = OfflineClassAttribute.FromType(objectType);
                // The exception path also respects criteria that force a remote call.
                if (proxyToUse != _localProxy && LocalReady && attr.CanFetch && !attr.ForceRemoteCall && execLoc != ExecLocation.ForceRemote)
                {
                    // fallback to local proxy.
                    try
                    {
                        var resultLocalProxy = _localProxy.Fetch(objectType, criteria, GetProperContext(context, _localProxy));
                        if (resultLocalProxy.ErrorData != null)
                        {
                            // return the remote proxy error data since the source should be most accurate.
                            return new DataPortalResult(new ErrorInfo(ex));
                        }
                        // local proxy did not return an error, so return it instead of the remote one.
                        return resultLocalProxy;
                    }
                    catch (Exception)
                    {
                        // throw original exception
                        throw ex;
                    }
                }

                Trace.WriteLine($"OfflineProxy Fetch: ProxyType={(proxyToUse is RemotingProxy ? ("Remote Proxy") : ("Local Proxy"))}: Error:{ex.Message}");

                // Without a usable local database, the error is replaced by a message asking the
                // user to reconnect.
                if (!LocalReady)
                {
                    throw new Exception("Your local database failed to synchronize properly or lacks sufficient data for offline use. Please connect to the internet and try again.");
                }
                else
                {
                    throw;
                }
            }
        }

        internal static ExecLocation GetExecLocationFromCriteria(object criteria)
        {
            // PreferFetchLocal wins over ForceRemote when both are set. Criteria not derived from
            // CriteriaBase mean Any.
            if (criteria is CriteriaBase)
            {
                var cb = (CriteriaBase)criteria;
                if (cb.PreferFetchLocal)
                {
                    return ExecLocation.PreferLocal;
                }
                else if (cb.ForceRemote)
                {
                    return ExecLocation.ForceRemote;
                }
                else
                {
                    return ExecLocation.Any;
                }
            }
            else
            {
                return ExecLocation.Any;
            }
        }

        public DataPortalResult Update(object obj, DataPortalContext context)
        {
            // Saves through the proxy picked for the object's real action, counting a pending
            // change when the save is local. A network error triggers a ping with a 5-second
            // timeout and a second save through the newly picked proxy. Other errors fall back to
            // the local proxy when that is allowed.
            DataPortalResult result = null;
            var realAction = GetRealUpdateAction(obj);
            try
            {
                Type objType = obj.GetType();
                IDataPortalProxy proxy = GetProxyToUse(objType, realAction, true);

                Trace.WriteLine($"{"Updating"} {objType.Name} [{(proxy == _localProxy ? "Local" : "Remote")}]");
                
                result = proxy.Update(obj, GetProperContext(context, proxy));

                if (!(obj is CommandBase))
                {
                    // assume thats its an update call so that we trigger a sync especially in offline mode
                    // it the object is already dirty the property call will be discarded.

                    if (OfflineEnabled)
                    {
                        // Requests a sync 10 to 30 seconds after the save, so local changes are
                        // uploaded soon.
                        StartSyncAsync(10, 30);
                    }
                }
            }
            catch (System.Net.WebException)
            {
                // On a network failure, a 5-second ping refreshes Connected so routing can choose
                // the local proxy. That second result is returned to the caller.
                if (OfflineEnabled && !(obj is CommandBase))
                {
                    // assume its an update call so that we have an accurate pending updates count
                    // issue is that on spotty connections they might not get updated??? need to watch for faults.
                    PingServer(5);
                    // If the ping still reports the server as reachable, this can pick the remote
                    // proxy again, and a second failure is thrown to the caller.
                    IDataPortalProxy proxy = GetProxyToUse(obj.GetType(), realAction, true);
                    result = proxy.Update(obj, GetProperContext(context, proxy));
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                // Other errors save locally only when the type allows local updates and is not
                // forced remote, offline is enabled, and LocalReady holds.
                var attr = OfflineClassAttribute.FromType(obj.GetType());
                if (!attr.ForceRemoteCall && attr.CanUpdate && OfflineEnabled && LocalReady)
                {
                    result = _localProxy.Update(obj, GetProperContext(context, _localProxy));
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        internal static DataPortalAction GetRealUpdateAction(object obj)
        {
            // Maps a BusinessBase's state to the action used for routing: deleted gives Delete,
            // then new gives Create, otherwise Update. Any other object is treated as Update.
            DataPortalAction action = DataPortalAction.Update;
            if (obj is BusinessBase)
            {
                // determine real action to take based on state of the object
                var b = (BusinessBase)obj;
                action = b.IsDeleted ? DataPortalAction.Delete : (b.IsNew ? DataPortalAction.Create : DataPortalAction.Update);
            }
            return action;
        }

        public DataPortalResult Delete(object criteria, DataPortalContext context)
        {
            // Routes by the criteria's type, counting a pending change when the delete is local,
            // and always requests a sync 10 to 30 seconds later.
            Type objType = criteria.GetType();
            IDataPortalProxy proxy = GetProxyToUse(objType, DataPortalAction.Delete, true);

            Trace.WriteLine($"{"Deleting"} {objType.Name} [{(proxy == _localProxy ? "Local" : "Remote")}]");


            DataPortalResult result = proxy.Delete(criteria, GetProperContext(context, proxy));

            StartSyncAsync(10, 30);


            return result;
        }

        public bool IsServerRemote => false; // returns its a serviced client only so that save is called on the save component not on the dataservices class itself   

        private static DataPortalContext GetProperContext(DataPortalContext context, IDataPortalProxy proxy)
        {
            // A fresh context with the same principal that tells the target whether it is remote,
            // since this proxy itself reports false.
            return new DataPortalContext(context.Principal, proxy.IsServerRemote);
        }

        internal IDataPortalProxy GetProxyToUse(Type objType, DataPortalAction action)
        {
            return GetProxyToUse(objType, action, false);
        }

        internal IDataPortalProxy GetProxyToUse(Type objType, DataPortalAction action, bool incrementPendingCount)
        {
            return GetProxyToUse(objType, action, incrementPendingCount, ExecLocation.Any);
        }

        internal enum DataPortalAction
        {
            Create,
            Fetch,
            Delete,
            Update
        }

        internal enum ExecLocation
        {
            // these are progressively more restricitive
            Any = 0,
            PreferLocal = 1,
            ForceLocal = 2,
            PreferRemote = 3,
            ForceRemote = 4        
        }

        internal IDataPortalProxy GetProxyToUse(Type objType, DataPortalAction action, bool incrementPendingCount, ExecLocation execLoc)
        {
            // Chooses local or remote for one call. Local is used only when the call should go
            // local, the server is unreachable or the type does not prefer remote saves, and the
            // call is not forced remote while offline is enabled and the file exists. The call
            // should go local in offline-only mode, under ForceLocal, or when the database is
            // ready and local is preferred. Everything else goes remote.
            var attr = OfflineClassAttribute.FromType(objType);

            // Uses the attribute flag that matches the action; Delete, for example, reads
            // CanDelete.
            bool canAction = (action == DataPortalAction.Fetch ? attr.CanFetch : (action == DataPortalAction.Update ? attr.CanUpdate : (action == DataPortalAction.Delete ? attr.CanDelete : (action == DataPortalAction.Create ? attr.CanCreate : false))));

            bool localReady = LocalReady;

            // The pending counter goes up only for local saves of types whose attribute asks for
            // counting.
            incrementPendingCount = incrementPendingCount && attr.IncrementCount;
            // Saves cover Create, Update and Delete. With LocalReady true and PreferSaveLocal and
            // CanUpdate set, for example, an Update should save locally even while connected.
            bool shouldSave = action != DataPortalAction.Fetch && (UseOfflineDataOnly || execLoc == ExecLocation.ForceLocal || (localReady && attr.PreferSaveLocal && canAction));
            bool shouldFetch = action == DataPortalAction.Fetch && (UseOfflineDataOnly || execLoc == ExecLocation.ForceLocal || (localReady && (attr.PreferFetchLocal || execLoc == ExecLocation.PreferLocal) && canAction));
            
            if (shouldSave || shouldFetch)
            {
                // PreferSaveRemote applies to fetches as well as saves: with the server reachable
                // and that flag true, the call goes remote.
                if (!Connected || attr.PreferSaveRemote == false)
                {
                    if (execLoc != ExecLocation.ForceRemote && !attr.ForceRemoteCall && OfflineEnabled && LocalDatabaseExists)
                    {
                        // Reached only once local has been chosen, so an action the type cannot
                        // perform offline throws instead of going remote.
                        if (!canAction)
                        {
                            throw new NotSupportedOfflineException("Cannot " + action.ToString() + " " + objType.Name + " while offline.");
                        }
                        if (incrementPendingCount)
                        {
                            _pendingUpdatesCount++;
                            // Only the pending count is written, leaving the dates and result text
                            // in SyncStatus unchanged.
                            UpdateSyncStats(_pendingUpdatesCount, default(DateTime?), default(DateTime?), null, default(DateTime?));
                        }
                        return _localProxy;
                    }
                }
            }

            return _remoteProxy;
        }
        #endregion
    }
}
