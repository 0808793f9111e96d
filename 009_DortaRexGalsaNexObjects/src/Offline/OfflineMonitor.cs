/*
 * Keeps one process-wide monitor that ties the application to the offline sync proxy. It picks the
 * local database for the current environment and organization, relays the proxy's sync and
 * connection events to static subscribers, and decides when to start a sync from each ping result.
 * Initialize creates the monitor, which reads the saved facility, server group and sync mode from
 * the offline config file, then hooks the active proxy or, if there is none yet, waits for the
 * proxy's Initialize event. Ping runs the server ping on its own thread with a timeout, compares
 * cart and data revision numbers with the last ones seen, and schedules a sync whose delay grows
 * with the time since the last med pass activity. Static fields such as the current monitor, sync
 * mode, cart GUID and delayed-sync flag are shared by every caller, and Disable clears the monitor
 * and removes its event hooks.
 */
using System;
using System.IO;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using GalsaNex.Sync.Core;
using System.Collections.Generic;
using AppUpdaterObjects;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Extensions;

namespace DortaRex.GalsaNex.Objects.Offline
{
    /// <summary>
    /// Acts as the proxy's ping handler: ConnectToOfflineProxy and GetSyncParameters set this
    /// instance as PingHandler, so the proxy calls back into Ping and ValidateData below.
    /// </summary>
    public class OfflineMonitor : IPingHandler
    {
        /// <summary>
        /// The status event raised when the connection status changes, or a sync status message changese.
        /// </summary>
        /// <param name="sender">The instance of this object</param>
        /// <param name="connected">If <c>True</c>, we are connected to the remote server.</param>
        /// <param name="status">The current sync status (or last sync message)</param>
        /// <param name="pendingUpdates">Number of records waiting to be sent to server.</param>
        /// <param name="dataUpToDate">If <c>True</c>, the client is up to date with the last update.</param>
        /// <param name="currentlyUpdating">If <c>True</c>, we are currently updating from the server.</param>
        public delegate void OfflineStatusNotifyEventHandler(OfflineMonitor sender, bool connected, string status, int pendingUpdates, bool dataUpToDate, bool currentlyUpdating, string errorMessage);
        /// <summary>
        /// Raised by FireConnectionStateChanged with a value that is true only when the server
        /// answered and the proxy is not limited to offline data.
        /// </summary>
        public delegate void ConnectionStateChangedEventHandler(OfflineMonitor sender, bool connected);

        /// <summary>
        /// Stored in the config file as its integer value and handed to the proxy as an int in
        /// SetOrganizationId, so the numeric values must stay stable.
        /// </summary>
        public enum SyncMode
        {
            SQLReplication = 0, 
            MedSync = 1
        }

        #region Private Fields

        /// <summary>
        /// The single monitor. It is null until Initialize runs and again after Disable, and
        /// OfflineEnabled and CurrentMonitor read it.
        /// </summary>
        private static OfflineMonitor _currentMonitor;
        /// <summary>
        /// Starts at type load and is moved forward by MarkMedPassActivity. Ping measures the
        /// minutes since this value to choose how long to delay a sync.
        /// </summary>
        private static DateTime _lastMedPassActivity = DateTime.Now;
        /// <summary>
        /// The default is replaced in the constructor by the saved sync mode from the config file.
        /// </summary>
        private static SyncMode _syncMode = SyncMode.MedSync;
        /// <summary>
        /// Pushed to the proxy when the monitor connects, when sync parameters are fetched, and by
        /// the setter below.
        /// </summary>
        private static int _schemaVersion = 0;

        // -------------------- //

        private int _organizationId;
        private string _serverGroup;
        /// <summary>
        /// Last cart revision number reported by a ping. Ping compares each new report against it
        /// to detect new cart data.
        /// </summary>
        private int? _lastCartRevisionNo = 0;
        private Guid _organizationGuid;
        /// <summary>
        /// Last data revision number known. cache_SyncFinished only raises it, while Ping replaces
        /// it with any different positive value the server reports.
        /// </summary>
        private int _lastDataRevision;
        /// <summary>
        /// Starts as true, so the first ping that finds the server unreachable raises
        /// ConnectionStateChanged even though nothing was reported before.
        /// </summary>
        private bool _lastIsConnectedStatus = true;
        /// <summary>
        /// Exception from the last finished sync, or null after a successful one. FireStatusEvent
        /// falls back to its message when no error text is passed.
        /// </summary>
        private Exception _syncException;
        private DateTime _lastSyncDate;
        /// <summary>
        /// The early date lets the first server reinit request through at once. Later requests are
        /// honoured at most once per 5 minutes.
        /// </summary>
        private DateTime _lastAutoReInitDateTime = new DateTime(1900, 1, 1);
        /// <summary>
        /// Starts at DateTime.MinValue, so the first logged offline transaction also runs the log
        /// file cleanup.
        /// </summary>
        private static DateTime _lastLogFileCleanup;
        /// <summary>
        /// Created on first use by the Config property and kept for the life of the process.
        /// </summary>
        private static OfflineConfigFile _config;

        #region Private Constants

        private const string connString_SDF = "Data Source={0}";

        #endregion

        #region SchemaVersion
        public static int SchemaVersion
        {
            get { return _schemaVersion; }
            // Stores the value and copies it to the current monitor's proxy only when a proxy
            // exists and its version differs.
            set
            {
                _schemaVersion = value;
                if (_currentMonitor._proxy != null && _currentMonitor._proxy.SchemaVersion != _schemaVersion)
                {
                    _currentMonitor._proxy.SchemaVersion = _schemaVersion;
                }
            }
        }
        #endregion

        #region OfflineSyncMode

        /// <summary>
        /// Gets or sets the synchronization mode used by Offline Monitor
        /// </summary>
        public static SyncMode OfflineSyncMode
        {
            get { return _syncMode; }
            set { _syncMode = value; }
        }

        #endregion

        #endregion

        #region Public Events

        /// <summary>
        /// The offline status notify event will occur when a sync starts, and again when it finishes
        /// </summary>
        public static event OfflineStatusNotifyEventHandler OfflineStatusNotify;
        public static event ConnectionStateChangedEventHandler ConnectionStateChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers GetSyncParameters as the proxy's parameter callback, loads the saved facility,
        /// server group and sync mode, and switches the application environment when the saved
        /// group differs. It then selects the per-environment config section and calls
        /// SetOrganizationId, which saves the config and connects the proxy to the matching local
        /// database. At this point _organizationGuid still holds its default value.
        /// </summary>
        public OfflineMonitor()
        {
            OfflineProxy.RequestParameters = GetSyncParameters;

            _organizationId = Config.DefaultFacilityId;
            _serverGroup = Config.DefaultServerGroup;
            _syncMode = (SyncMode)Config.DefaultSyncMode;

            // An empty saved group, or one that matches the current group, leaves the environment
            // untouched. Only a different group triggers SetEnvironmentParameters.
            if (!string.IsNullOrEmpty(_serverGroup) && _serverGroup != AppConfig.CurrentServerGroup)
            {
                AppConfig.SetEnvironmentParameters(_serverGroup, _organizationId, 0);
            }

            // Selects the config section for this environment and organization, for example key
            // Prod_12 for environment Prod and organization 12.
            Config.UseEnvironment(GetEnvironmentKeyName(_organizationId));

            SetOrganizationId(_organizationId, _organizationGuid, _serverGroup, _syncMode);

            // Lets a remote config change pause syncing right away instead of waiting for the next
            // ping.
            RemoteSystemConfig.ConfigUpdated += RemoteSystemConfig_ConfigUpdated;
        }

        private void RemoteSystemConfig_ConfigUpdated(object sender, EventArgs e)
        {
            CheckForPausedInConfig(RemoteSystemConfig.CurrentConfig);
        }

        /// <summary>
        /// While the remote config has its paused flag set, each check pushes the pause to five
        /// minutes from now. Because Ping also runs this check, the pause keeps extending until the
        /// flag is cleared.
        /// </summary>
        private void CheckForPausedInConfig(RemoteSystemConfig config)
        {
            if (config != null && config.OfflineSyncPaused && OfflineEnabled)
            {
                CurrentMonitor.PauseSync(DateTime.Now.AddMinutes(5));
            }
        }

        #endregion

        /// <summary>
        /// Indicates whether offline support is enabled in the application.
        /// This property reads the 'OfflineEnabled' setting from the application's configuration file.
        /// If the setting is present and not set to 'Y', offline support is considered not supported.
        /// </summary>
        public static bool OfflineSupported
        {
            get
            {
                // The custom settings are read only once per process, and later reads reuse the
                // cached result.
                if (!_offlineSupported.HasValue)
                {
                    bool offlineSupport = true;

                    if (AppConfigFile.Exists())
                    {
                        AppConfigFile appConfig = new AppConfigFile();
                        // A missing setting counts as "Y", so offline support is on by default.
                        // Any value other than exactly "Y" turns it off.
                        offlineSupport = appConfig.GetCustomSetting("OfflineEnabled", "Y") == "Y";
                        // When this setting is "Y", the data directory moves to the user's
                        // application data folder. Cache, database and log paths built after this
                        // point then resolve there.
                        if(appConfig.GetCustomSetting("StoreDataInUserProfile", "N") == "Y")
                        {
                            AppConfig.DataDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GalsaNex");
                        }
                    }
                    _offlineSupported = offlineSupport;
                }
                // Both the cached local setting and AppConfig.OfflineEnabled must be true.
                // Initialize sets the latter to true and Disable sets it to false.
                return (_offlineSupported.Value && AppConfig.OfflineEnabled);
            }
        }

        /// <summary>
        /// Indicates whether offline functionality is currently enabled in the application.
        /// This property checks if the <see cref="CurrentMonitor"/> is not null, which indicates
        /// that the OfflineMonitor has been initialized and started monitoring. Otherwise, it
        /// implies that offline functionality is disabled, either because the OfflineMonitor is
        /// not initialized, or it has been disabled.
        /// </summary>
        public static bool OfflineEnabled
        {
            get
            {
                return CurrentMonitor != null;
            }
        }

        /// <summary>
        /// Gets the Repository class we should use for updating data.
        /// </summary>
        public static IRepository LocalRepository
        {
            get
            {
                if (OfflineEnabled && CurrentMonitor != null)
                {
                    // If the monitor never hooked a proxy but one now exists, it is attached here
                    // so the upload cache can be built below.
                    if(CurrentMonitor._proxy == null) // forced because it was nether created, nor initialized???
                    {
                        if(OfflineProxy.ActiveProxy != null)
                            CurrentMonitor.ConnectToOfflineProxy(OfflineProxy.ActiveProxy); // proxy brought online as a web proxy
                    }
                    if (CurrentMonitor._proxy != null)
                    {
                        OfflineProxy proxy = CurrentMonitor._proxy;

                        // The upload cache is built once and stored on the proxy, so later calls
                        // return the same repository.
                        if (proxy.UploadCache == null)
                        {
                            string dbFileName = CurrentMonitor.LocalUploadCacheFileName;
                            // A local repository is built only when the proxy's local store is
                            // ready or the upload cache file checks out. Otherwise writes go to
                            // the server repository.
                            if (proxy.LocalReady || proxy.IsUploadCacheReady(dbFileName))
                            {
                                try
                                {
                                    // If construction throws, UploadCache stays null and the next
                                    // call tries again.
                                    proxy.UploadCache = new SQLCERepository<UploadChangesCommand>(dbFileName);
                                }
                                catch (Exception exc) // if something goes terribly wrong...revert to web
                                {
                                    ExceptionLoggingCommand.LogException(exc, System.Threading.Thread.CurrentThread, false); //can be called without server dependency
                                    return new BusinessObjectRepository();
                                }
                            }
                            else // if no local cache exists return the web
                            {
                                return new BusinessObjectRepository();
                            }
                        }

                        return proxy.UploadCache;
                    }
                }
                // return default
                return new BusinessObjectRepository();
            }
        }


        /// <summary>
        /// The local cache is ready if the database file exists locally.
        /// </summary>
        public static bool OfflineReady
        {
            get
            {
                // Reports true only when the monitor exists and the per-organization database file
                // is present on disk.
                return 
                    OfflineEnabled && 
                    !string.IsNullOrEmpty(CurrentMonitor.LocalDatabaseFileName) &&
                    File.Exists(CurrentMonitor.LocalDatabaseFileName);
            }
        }

        public static bool CurrentlyOffline
        {
            get
            {
                // Requires a monitor, offline support, and a Connected value of false. Connected
                // is false when there is no proxy, when the proxy is limited to offline data, or
                // when the proxy reports itself disconnected.
                return
                    _currentMonitor != null && 
                    OfflineSupported &&
                    !_currentMonitor.Connected;
            }
        }

        public static void ForceOffline(int durationSeconds)
        {
            // Does nothing when no monitor or proxy exists yet.
            if (_currentMonitor != null && _currentMonitor._proxy != null)
            {
                _currentMonitor._proxy.ForceOffline(durationSeconds);
            }
        }


        /// <summary>
        /// Actives offline mode if supported, also activates the Monitor connection proxy to start listening for events.
        /// </summary>
        public static void Initialize()
        {
            // Only the first call builds the monitor. Later calls just re-apply the organization
            // settings below.
            if (_currentMonitor == null)
            {
                _currentMonitor = new OfflineMonitor();
                // When ActiveProxy is null, ConnectToOfflineProxy subscribes to
                // OfflineProxy.Initialize and connects once the proxy appears.
                _currentMonitor.ConnectToOfflineProxy(OfflineProxy.ActiveProxy);
            }

           // Re-applies the stored organization so the proxy, if present, is connected to the
           // right local database and the config is saved.
           _currentMonitor.SetOrganizationId(_currentMonitor._organizationId, _currentMonitor._organizationGuid, _currentMonitor._serverGroup, _syncMode);

            // Needed for OfflineSupported to report true, since that property also requires this
            // flag.
            AppConfig.OfflineEnabled = true;

            // doing this to make sure repository is hooked
            var tmpRepository = LocalRepository;

            // and to keep the current enviroment in sync
            AppConfig.EnvironmentChanged -= AppConfigEnvironmentChanged;
            // Removing the handler before adding it keeps exactly one subscription, however often
            // Initialize is called.
            AppConfig.EnvironmentChanged += AppConfigEnvironmentChanged;
        }

        /// <summary>
        /// A non-empty sender resets both the offline proxy and the data portal proxy. Then, if
        /// offline mode is on, sync parameters are reloaded for the new environment. Any exception
        /// is swallowed.
        /// </summary>
        static void AppConfigEnvironmentChanged(object sender, EventArgs e)
        {
            try
            {
                string senderString = sender?.ToString();
                if(!senderString.IsNullOrEmpty())
                {
                    OfflineProxy.DoResetProxy("ChangedEnvironment");
                    DataPortal.DoResetProxy("ChangedEnvironment");
                }
                if (OfflineEnabled && OfflineProxy.ActiveProxy != null)
                {
                    GetSyncParameters(OfflineProxy.ActiveProxy);
                }
            }
            catch (Exception)
            {
                // fail silently
            }
        }

        /// <summary>
        /// Disables Offline Monitor
        /// </summary>
        public static void Disable()
        {
            // Turns off the proxy and the application flag before the monitor's event handlers are
            // detached.
            if(OfflineProxy.ActiveProxy != null) 
                OfflineProxy.ActiveProxy.OfflineEnabled = false;
            AppConfig.OfflineEnabled = false;
            // Clearing the monitor makes OfflineEnabled false. Proxy event subscriptions made in
            // ConnectToOfflineProxy are removed here.
            OfflineMonitor monitor = _currentMonitor;
            if (monitor != null)
            {
                RemoteSystemConfig.ConfigUpdated -= monitor.RemoteSystemConfig_ConfigUpdated;
                OfflineProxy.Initialize -= monitor.OfflineProxy_Initialize;
                if (monitor._proxy != null)
                {
                    monitor._proxy.SyncStarted -= monitor.cache_SyncStarted;
                    monitor._proxy.SyncFinished -= monitor.cache_SyncFinished;
                    monitor._proxy.SyncStatusChanged -= monitor.proxy_SyncStatusChanged;
                    monitor._proxy.ConnectedStateChanged -= monitor.proxy_ConnectedStateChanged;
                    monitor._proxy.OnMedSyncException -= monitor.proxy_OnMedSyncException;
                    monitor._proxy.OfflineProxyError -= monitor.proxy_OfflineProxyError;
                }
            }
            AppConfig.EnvironmentChanged -= AppConfigEnvironmentChanged;
            // After this, OfflineEnabled is false and LocalRepository hands out server
            // repositories only.
            _currentMonitor = null;
        }

        /// <summary>
        /// Starts monitoring server activity
        /// </summary>
        /// <remarks>
        /// Monitoring is only turned off by default currently after the first ping request is made.  If
        /// a different procedure is sent to the server that should be monitored this method can be
        /// called to enable future monitoring.
        /// </remarks>
        public static void StartMonitoring()
        {
            // Does nothing when no proxy has been created.
            if(OfflineProxy.ActiveProxy != null)
                OfflineProxy.ActiveProxy.MonitorEnabled = true;
        }

        /// <summary>
        /// This is the local configuration file for offline settings.
        /// </summary>
        public static OfflineConfigFile Config
        {
            get
            {
                if (_config == null)
                {
                    // The file sits in the data directory as OfflineCache.config. Its path is
                    // fixed on first use, so a later data directory change does not move it.
                    _config = new OfflineConfigFile(GetCacheDirectory() + "\\OfflineCache.config");
                }
                return _config;
            }
        }

        #region Connect To Offline Proxy Monitor

        // -------------------- //

        /// <summary>
        /// Connects to a <see cref="OfflineProxy"/> class to monitor the status
        /// of the DataPortal.  Any easy way to access this is to subscribe to the 
        /// <see cref="OfflineProxy.Initialize"/> event during a server connection.
        /// </summary>
        private void ConnectToOfflineProxy(OfflineProxy proxy)
        {
            // With no proxy yet, the monitor waits for OfflineProxy.Initialize, whose handler
            // passes the new proxy back into this method.
            if (proxy == null)
            {
                OfflineProxy.Initialize += OfflineProxy_Initialize;
                return;
            }
            // Uses the static monitor, which Initialize has already assigned to this instance
            // before calling here.
            proxy.PingHandler = _currentMonitor;
            proxy.SyncStarted += cache_SyncStarted;
            proxy.SyncFinished += cache_SyncFinished;
            proxy.SyncStatusChanged += proxy_SyncStatusChanged;
            proxy.ConnectedStateChanged += proxy_ConnectedStateChanged;
            proxy.OnMedSyncException += proxy_OnMedSyncException;
            proxy.OfflineProxyError += proxy_OfflineProxyError;
            proxy.OfflineEnabled = true;
            proxy.SessionGuid = ClientSessionData.CurrentSessionGUID;
            proxy.SchemaVersion = SchemaVersion;
            // Stored last, after all handlers and settings are in place.
            _proxy = proxy;
        }

        // we pulled this up from websites and it just needed to be offlinemonitor awareness and all others that relied on it would overwrite it
        public static void ResetSessionGuid(Guid newSessionGuid)
        {
            // Does nothing without a monitor or proxy. Otherwise later calls to the proxy carry
            // the new session GUID.
            if (CurrentMonitor?._proxy != null)
                CurrentMonitor._proxy.SessionGuid = newSessionGuid;
        }

        // -------------------- //

        void proxy_OfflineProxyError(object sender, Exception e)
        {
            ExceptionLoggingCommand.LogException(e, Thread.CurrentThread, false); //can be called without server dependency
        }

        // -------------------- //

        void proxy_OnMedSyncException(object sender, MedSyncExceptionArgs e)
        {
            try
            {
                // Only error cases are logged locally, but every sync exception event is posted.
                // Failures while reporting are only traced.
                if (e.IsError)
                {
                    ExceptionLoggingCommand.LogException(e.Error, Thread.CurrentThread);
                }
                PostMedSyncErrorCommand.Execute(e);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine("Error: proxy_OnMedSyncException " + exc.Message);
                return;
            }
        }

        // -------------------- //

        void proxy_SyncStatusChanged(OfflineProxy sender, string statusMsg)
        {
            System.Diagnostics.Trace.WriteLine("Sync Status Changed to: " + statusMsg);
            // The connected flag is the inverse of UseOfflineDataOnly, and data is never reported
            // as up to date from a status message.
            FireStatusEvent(!sender.UseOfflineDataOnly, statusMsg, sender.PendingUpdatesCount, false, sender.CurrentlyUpdating, null);
        }

        // -------------------- //

        void proxy_ConnectedStateChanged(OfflineProxy sender)
        {
            System.Diagnostics.Trace.WriteLine("Sync proxy connected state changed");
            FireStatusEvent(!sender.UseOfflineDataOnly, "", sender.PendingUpdatesCount, false, sender.CurrentlyUpdating, "");

            // Passing false for fireOnlyIfChanged makes subscribers hear every proxy state change,
            // even when the value is the same as the last one reported.
            FireConnectionStateChanged(sender.Connected && !sender.UseOfflineDataOnly, false);
        }

        private static void SpecialLogEntry(string value)
        {
        }

        // -------------------- //

        void OfflineProxy_Initialize(object sender, EventArgs e)
        {
            SpecialLogEntry("OfflineMonitor.OfflineProxy_Initialize");
            // The event sender is the proxy that just came up, so the monitor hooks it now.
            ConnectToOfflineProxy((OfflineProxy)sender);
            // The organization is re-applied only when one is known, so that an id of 0 does not
            // connect the proxy to a database.
            if (_currentMonitor != null && _organizationId != 0)
            {
                _currentMonitor.SetOrganizationId(_organizationId, _organizationGuid, _serverGroup, _syncMode);
            }
        }

        #endregion

        #region SetOrganizationId

        // -------------------- //

        public void SetOrganizationId(int organizationId, Guid organizationGuid, string serverGroup, SyncMode syncMode)
        {
            SpecialLogEntry(string.Format("OfflineMonitor.SetOrganizationId(OrgId={0},OrgGuid={1},ServerGroup={2},SyncMode={3}) OfflineProxy.ActiveProxy is active?{4}", 
                organizationId, organizationGuid, serverGroup, syncMode, OfflineProxy.ActiveProxy!=null));
            // The fields are updated first, because GetEnvironmentKeyName and GetLocalDBFileName
            // below read them.
            _organizationId = organizationId;
            _serverGroup = serverGroup;
            _organizationGuid = organizationGuid;
            _syncMode = syncMode;
            // The environment section is selected before the defaults are written, so each
            // environment and organization keeps its own saved values.
            Config.UseEnvironment(GetEnvironmentKeyName(_organizationId));
            Config.DefaultFacilityId = _organizationId;
            Config.DefaultServerGroup = _serverGroup;
            Config.DefaultSyncMode = (int)syncMode;
            // The next constructor reads these saved values, so the last organization chosen is
            // restored on the following start.
            Config.Save();

            // Without an active proxy only the config is updated. OfflineProxy_Initialize calls
            // this method again once the proxy exists.
            if (OfflineProxy.ActiveProxy != null)
            {
                string fileName = GetLocalDBFileName(_organizationId);
                OfflineProxy.ActiveProxy.SyncMode = (int)_syncMode;
                OfflineProxy.ActiveProxy.ConnectToLocalDatabase(
                    fileName, organizationId, organizationGuid
                    );
                // Caches the proxy's last sync time for LastSyncDateTime.
                _lastSyncDate = OfflineProxy.ActiveProxy.LastSyncDateTime;

                // important so that new connections started are associated with the right database
                DBMgr.ResetMSSQLCEConnection();
            }
            else
            {
                SpecialLogEntry(string.Format("OfflineMonitor.SetOrganizationId(OrgId={0},OrgGuid={1},ServerGroup={2},SyncMode={3}) OfflineProxy.ActiveProxy IS NULL, Trace={4}",
                    organizationId, organizationGuid, serverGroup, syncMode, "Skipped"));
            }



        }

        #endregion

        #region SetCart
        /// <summary>
        /// Updates offline monitor with the currently logged in Cart GUID.
        /// </summary>
        /// <param name="cartGUID"></param>
        public static void SetCart(Guid? cartGUID)
        {
            // An empty GUID is stored as null, so pings then carry no cart.
            if (cartGUID.HasValue && cartGUID.Value == Guid.Empty)
                _cartGUID = null;
            else
                _cartGUID = cartGUID;
        }
        #endregion

        #region Sync Methods

        // -------------------- //

        void cache_SyncFinished(OfflineProxy sender, Exception ex)
        {
            System.Diagnostics.Trace.WriteLine("Entering cache_SyncFinished");
            // Closes the timing metric that cache_SyncStarted opened.
            if (_syncElapsedMetric != null)
            {
                _syncElapsedMetric.LogElapsed();
            }
            _syncException = ex;

            // set the last sync DateTime value found for the proxy
            _lastSyncDate = sender.LastSyncDateTime;
            System.Diagnostics.Trace.WriteLine(string.Format("Monitor._lastSyncDate set to proxy date of {0}", _lastSyncDate));

            // dataUpToDate is true here. If the sync failed, its exception message becomes the
            // error text.
            FireStatusEvent(
                !sender.UseOfflineDataOnly, 
                "Update Complete", 
                sender.PendingUpdatesCount, 
                true, 
                sender.CurrentlyUpdating, 
                ex != null ? ex.Message : null
                );

            // Consecutive failures are counted. A success resets the count and clears the
            // delayed-sync flag that Ping may have set.
            if (_syncException != null)
            {
                _syncFailureCount++;
            }
            else
            {
                _syncFailureCount = 0;
                _syncDelayed = false;
            }

            // The reminders get a refresh with delay 5 if they were never refreshed, and with
            // delay 15 after a successful sync that downloaded at least one record.
            if (!ReminderMonitor.LastRefreshTime.HasValue)
            {
                ReminderMonitor.RefreshDelayed(5);
            }
            else if (sender.LastSyncDownloadCount > 0 && ex == null)
            {
                ReminderMonitor.RefreshDelayed(15);
            }

            int dataRevision = sender.DataRevisionNo;
            // Only a higher revision replaces the stored one here, so an older value from the
            // proxy does not roll it back.
            if (dataRevision > _lastDataRevision)
            {
                _lastDataRevision = dataRevision;
            }
        }

        /// <summary>
        /// Retreives the method sync parameter values from the server and updates the proxy.
        /// </summary>
        /// <param name="proxy"></param>
        public static void GetSyncParameters(DortaRex.GalsaNex.Core.Offline.OfflineProxy proxy, bool defaultOnly = false)
        {
            // Also serves as the proxy's RequestParameters callback. It fills server sync
            // settings, session, schema, organization and database file name, and hooks the
            // monitor's handlers if the proxy has none.
            try
            {
                System.Diagnostics.Trace.WriteLine("Entering GetSyncParameters()");
                // Before Initialize there is no organization to apply, so the call returns without
                // changing the proxy.
                if (_currentMonitor == null)
                {
                    System.Diagnostics.Trace.WriteLine("Skip getting sync parameters, Current Monitor not yet initialized.");
                    return;
                }

                // Server-side settings are fetched only when online and not limited to defaults.
                // The local fields below are always refreshed.
                if (!CurrentlyOffline && !defaultOnly)
                {
                    GetSyncParametersCommand cmd = GetSyncParametersCommand.GetParams();

                    proxy.SyncUrl = cmd.Url;
                    proxy.SyncRESTfulUrl = cmd.UrlRestFul;
                    proxy.WaitBetweenSyncMinutes = cmd.MaxSyncDelayMinutes;
                    proxy.SyncUserName = cmd.User;
                    proxy.SyncAuth = cmd.Auth;
                }

                proxy.SessionGuid = ClientSessionData.CurrentSessionGUID;
                proxy.SchemaVersion = _schemaVersion;
                proxy.OrganizationId = _currentMonitor._organizationId;
                proxy.OrganizationGuid = _currentMonitor._organizationGuid;
                // Points the proxy at the per-environment, per-organization database file.
                proxy.DbFileName = GetLocalDBFileName(_currentMonitor._organizationId);
                proxy.OfflineEnabled = true;


                // A proxy that already has a ping handler was hooked by ConnectToOfflineProxy, so
                // the handlers are added only when none is set, which avoids double subscriptions.
                if(proxy.PingHandler == null)
                {

                    proxy.PingHandler = _currentMonitor;
                    proxy.SyncStarted += _currentMonitor.cache_SyncStarted;
                    proxy.SyncFinished += _currentMonitor.cache_SyncFinished;
                    proxy.SyncStatusChanged += _currentMonitor.proxy_SyncStatusChanged;
                    proxy.ConnectedStateChanged += _currentMonitor.proxy_ConnectedStateChanged;
                    proxy.OnMedSyncException += _currentMonitor.proxy_OnMedSyncException;
                    proxy.OfflineProxyError += _currentMonitor.proxy_OfflineProxyError;
                }

            }
            catch (DataPortalException exc)
            {
                // Only a DataPortalException whose inner message mentions that the user must be
                // authenticated is ignored. Every other one is rethrown.
                if (exc.InnerException == null || !exc.InnerException.Message.Contains("User must be authenticated"))
                    throw;
            }
        }

        // -------------------- //

        void cache_SyncStarted(OfflineProxy sender)
        {
            FireStatusEvent(!sender.UseOfflineDataOnly, "Updating Offline Data", sender.PendingUpdatesCount, false, sender.CurrentlyUpdating, null);

            // The metric stays open until cache_SyncFinished logs the elapsed time.
            _syncElapsedMetric = ClientMetrics.StartMetric("RalteNixSync", true);
        }

        // -------------------- //

        private void FireStatusEvent(bool connected, string status, int pendingUpdates, bool dataUpToDate, bool currentlyUpdating, string errorMessage)
        {
            System.Diagnostics.Trace.WriteLine(
                string.Format("[OfflineMonitor.FireStatusEvent] connected={0}, status={1}, pendingUpdates={2}, dataUpToDate={3}, currentlyUpdating={4}, errorMessage={5}",
                    connected, status, pendingUpdates, dataUpToDate, currentlyUpdating, errorMessage)
                );
            if (OfflineStatusNotify != null)
            {
                // The updating flag is reported only while connected. An empty error message is
                // replaced by the last sync exception's message, so a failed sync's error keeps
                // showing until a later sync succeeds.
                OfflineStatusNotify(this, connected, status, pendingUpdates, dataUpToDate, (connected & currentlyUpdating),
                    (string.IsNullOrEmpty(errorMessage) && _syncException != null) ? _syncException.Message : errorMessage);
            }
        }
        #endregion

        #region Paths/File Names
        /// <summary>
        /// The environment name is read at call time, so an environment change switches to a
        /// different file.
        /// </summary>
        public static string GetLocalDBFileName(int orgId)
        {
            // The file is named per environment and organization, for example environment Prod
            // with org 12 gives RALTENIX_Prod_12.sdf.
            return
                Path.Combine(GetCacheDirectory(), string.Format("RALTENIX_{0}_{1}.sdf", AppConfig.CurrentEnvironment, orgId));
        }

        public static string GetUploadCacheFileName(int orgId)
        {
            // For environment Prod and organization 12 this gives UploadData_Prod_12.sdf in the
            // data directory.
            string fileName = string.Format("UploadData_{0}_{1}.sdf", AppConfig.CurrentEnvironment, orgId);
            return
                Path.Combine(GetCacheDirectory(), fileName);
        }

        private static string GetEnvironmentKeyName(int orgId)
        {
            // Joins environment and organization with an underscore, for example Prod_12. The same
            // key selects the config section.
            return string.Join("_", 
                AppConfig.CurrentEnvironment, 
                orgId.ToString()
                );
        }

        private static string GetCacheDirectory()
        {
            // Every cache, database, config and log path in this class is built from this
            // directory.
            return AppConfig.DataDirectory;
        }
        #endregion

        public static OfflineMonitor CurrentMonitor
        {
            get { return _currentMonitor; }
        }


        #region IPingHandler Members

        #region DiagnosticConnectivityCheck
        public static string DiagnosticConnectivityCheck()
        {
            // Returns the proxy's diagnostic text, or a fixed failure status when there is no
            // proxy.
            if (OfflineProxy.ActiveProxy != null)
            {
                return OfflineProxy.ActiveProxy.DiagnosticConnectivityCheck();
            }
            else
            {
                return "Status = Failed, Offline Proxy has not been initialized.";
            }
        }
        #endregion

        public DateTime LastSyncDateTime
        {
            get
            {
                // Set in SetOrganizationId and in cache_SyncFinished from the proxy's value.
                return _lastSyncDate;
            }
        }

        public DateTime LastSyncStartDateTime
        {
            get
            {
                return OfflineProxy.LastSyncStartDateTime;
            }
        }

        public string LastSyncResult
        {
            get {
                return OfflineProxy.LastSyncResult;
            }
        }

        public string LocalDatabaseFileName
        {
            get
            {
                return GetLocalDBFileName(_organizationId);
            }
        }

        public int OrganizationId
        {
            get { return _organizationId; }
        }

        public string SyncUrl
        {
            get
            {
                // ugly - but we don't have the info - attempt to sync
                if(_proxy!=null)
                {
                    // When online and enabled but no RESTful URL is known yet, the sync parameters
                    // are fetched from the server first, which blocks on that call.
                    if (Connected && OfflineEnabled && _proxy.SyncRESTfulUrl.IsNullOrEmpty())
                    {
                        GetSyncParameters(_proxy);
                    }

                    return _proxy.SyncRESTfulUrl;
                }
                
                return string.Empty;

            }
        }

        /// <summary>
        /// Returns the full path to the local database file that updates will be cached to.
        /// </summary>
        public string LocalUploadCacheFileName
        {
            get
            {
                return GetUploadCacheFileName(_organizationId);
            }
        }

        /// <summary>
        /// Returns the number of pending updates sitting in the local database cache.
        /// </summary>
        public int PendingUpdatesCount
        {
            get
            {
                // Reports 0 until a proxy is hooked.
                if (_proxy == null)
                    return 0;

                return _proxy.PendingUpdatesCount;
            }
        }

        public DateTime NextSyncDateTime
        {
            get
            {
                return OfflineProxy.NextSyncDateTime;
            }
        }

        public bool Connected
        {
            get
            {
                // Connected only when a proxy exists, it is not limited to offline data, and it
                // reports itself connected.
                bool connected = false;
                if (_proxy != null)
                {
                    connected = !_proxy.UseOfflineDataOnly;
                    if (connected)
                    {
                        connected = _proxy.Connected;
                    }
                }

                if (!connected)
                {
                    SpecialLogEntry(string.Format("OfflineMonitor.Connected is False, is _proxy null? {0}, _proxy.UseOfflineDataOnly = {1}",
                        _proxy == null ? "True" : "False", _proxy != null && _proxy.UseOfflineDataOnly));
                }

                return connected;
            }
        }

        public bool Paused
        {
            get
            {
                if (_proxy == null)
                    return false;

                return _proxy.IsPaused;
            }
        }

        public void PauseSync(DateTime untilTime)
        {
            // Does nothing without a proxy. Otherwise it tells subscribers that syncing is paused.
            if (_proxy != null)
            {
                _proxy.PauseSync(untilTime);
                FireStatusEvent(this.Connected, "Syncing Paused", PendingUpdatesCount, false, _proxy.CurrentlyUpdating, "");
            }
        }

        /// <summary>
        /// By default, this method will not attempt to check connections that 
        /// we already know are offline.
        /// </summary>
        public void CheckOnlineState()
        {
            CheckOnlineState(false);
        }

        public void CheckOnlineState(bool skipIfAlreadyOffline)
        {
            // The current state decides the timeout. A real ping of up to 10 seconds runs when
            // connected or when not skipping. An already offline monitor asked to skip still
            // pings, but with a 1 second timeout.
            bool connected = Connected;
            try
            {
                if (connected || !skipIfAlreadyOffline)
                {
                    // Ping catches its own errors and returns false, so timeouts and server errors
                    // arrive here as a false result.
                    connected = ((IPingHandler)this).Ping(null, 10);
                }
                else if (skipIfAlreadyOffline)
                {
                    connected = ((IPingHandler)this).Ping(null, 1);
                }

                if (OfflineProxy.ActiveProxy != null)
                {
                    // Pushes the measured state into the proxy, which can raise
                    // ConnectedStateChanged and so reach proxy_ConnectedStateChanged.
                    OfflineProxy.ActiveProxy.SetConnected(connected);
                    if (connected == false)
                    {
                        SpecialLogEntry("OfflineMonitor.CheckOnlineState Setting Connected to False");
                    }
                }
                else
                {
                    SpecialLogEntry("OfflineMonitor.CheckOnlineState() OfflineProxy.ActiveProxy is NULL");
                }

            }
            catch (SqlCeException exc)
            {
                System.Diagnostics.Trace.WriteLine("CE Error - OfflineMonitor.CheckOnlineState(): " + exc.Message);
                SpecialLogEntry("OfflineMonitor.CheckOnlineState: " + exc);
            }
        }

        public void RefreshStatusInfo()
        {
            try
            {
                if (_proxy != null)
                {
                    // Data counts as up to date exactly when the proxy has no pending updates. Any
                    // exception is swallowed.
                    FireStatusEvent(
                        (this.Connected && !_proxy.UseOfflineDataOnly), 
                        "", 
                        _proxy.PendingUpdatesCount,
                        (_proxy.PendingUpdatesCount == 0),
                        _proxy.CurrentlyUpdating,
                        ""
                        );
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses OfflineProxy.ActiveProxy directly. Validation is marked first, then the sync either
        /// starts in the background or runs on the caller's thread.
        /// </summary>
        public void UpdateNow(bool async, bool markToValidate = false)
        {
            if (markToValidate)
                OfflineProxy.ActiveProxy.MarkToValidateOnSync();

            if (async)
            {
                OfflineProxy.ActiveProxy.StartSync();
                return;
            }
            OfflineProxy.ActiveProxy.Synchronize();
        }

        /// <summary>
        /// This method is for correcting problems with the local database located on the
        /// local client machine.
        /// 
        /// This method is currently being used by RalteNix™as a way to repair the database
        /// when an error occurs while processing an update sent from the server.
        /// </summary>
        /// <returns></returns>
        public bool RepairDatabase()
        {
            // Passes the proxy's repair result straight back to the caller.
            return _proxy.RepairDatabase();
        }

        public void Reinitialize()
        {
            _proxy.Reinitialize();
        }

        #region Last Sync Info
        public static string GetElapsedTimeString(TimeSpan timeSinceSync)
        {
            // Days and hours appear only when positive, and minutes appear only under one day and
            // when there are minutes or no hours. For example, 1 day 2 hours 5 minutes gives "1
            // Day, 2 Hours", 3 hours 0 minutes gives "3 Hours", and 0 minutes gives "0 Minutes".
            string syncString = 
                (timeSinceSync.Days > 0 ? timeSinceSync.Days.ToString() + " Day" + (timeSinceSync.Days > 1 ? "s" : "") : "") +
                (timeSinceSync.Hours > 0 ? ", " + timeSinceSync.Hours.ToString() + " Hour" + (timeSinceSync.Hours > 1 ? "s" : "") : "") +
                (timeSinceSync.Days < 1 && (timeSinceSync.Minutes > 0 || timeSinceSync.Hours < 1) ? ", " + timeSinceSync.Minutes.ToString() + " Minute" + (timeSinceSync.Minutes != 1 ? "s" : "") : "");

            // Without a day part, the first part starts with ", ". The leading comma and space
            // are stripped here, for example "5 Minutes".
            while (syncString.StartsWith(",") || syncString.StartsWith(" "))
            {
                syncString = syncString.Substring(1);
            }
            return syncString;
        }
        #endregion
        #endregion


        #region IPingHandler Members

        /// <summary>
        /// The timeout is converted from seconds to milliseconds. Any exception gives false, with
        /// the exception message as the error text.
        /// </summary>
        bool IPingHandler.ValidateData(int timeoutSeconds, ref string errorMsg)
        {
            errorMsg = null;
            try
            {
                return DataValidationCommand.ValidateOfflineData(EnvironmentInfo.CurrentFacility.OrganizationId, out errorMsg, timeoutSeconds * 1000);
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns false when the ping fails or times out, and true otherwise. Along the way it may
        /// reinitialize, schedule a sync, fire status events, re-check the remote pause flag and
        /// report a connection change.
        /// </summary>
        bool IPingHandler.Ping(Guid? subscriptionGuid, int timeoutSeconds)
        {
            bool online = true;
            bool currentlyUpdating = false;
            bool usingOfflineDataOnly = false;

            try
            {
                // Throws on timeout or ping failure. The catch below turns that into an offline
                // result.
                RemoteServerPingCommand pingCmd = PingServerOnDifferentThread(subscriptionGuid, timeoutSeconds);
                OfflineProxy proxy = OfflineProxy.ActiveProxy;
                if (proxy == null)
                {
                    SpecialLogEntry("OfflineMonitor.Ping()  OfflineProxy.ActiveProxy IS NULL");
                }
                currentlyUpdating = proxy.CurrentlyUpdating;
                usingOfflineDataOnly = proxy.UseOfflineDataOnly;

                // A server reinit request is honoured only when no update is running, and at most
                // once per 5 minutes. It reinitializes the proxy, then starts a sync with a 10
                // second delay.
                if (pingCmd.ReinitRequested && !proxy.CurrentlyUpdating)
                {
                    if (_lastAutoReInitDateTime.AddMinutes(5) < DateTime.Now)
                    {
                        _lastAutoReInitDateTime = DateTime.Now;
                        proxy.Reinitialize();
                        SpecialLogEntry("OfflineMonitor.Ping() - Calling StartSyncAsync from within Ping");
                        proxy.StartSyncAsync(10);
                    }
                }

                bool hasNewData = false;

                // A changed cart revision takes priority. The data revision is compared only when
                // there is no cart revision or it is unchanged.
                if (pingCmd.CartRevisionNo != null && _lastCartRevisionNo != pingCmd.CartRevisionNo)
                {
                    hasNewData = (_lastCartRevisionNo != null); // Set to false only if this is the first time requested
                    _lastCartRevisionNo = pingCmd.CartRevisionNo;

                }
                else if (pingCmd.DataRevisionNo > 0 && pingCmd.DataRevisionNo != _lastDataRevision)
                {
                    // A data revision counts as new only when it is positive and differs from the
                    // stored one, which it then replaces.
                    hasNewData = true;
                    _lastDataRevision = pingCmd.DataRevisionNo;
                }

                if (hasNewData)
                {
                    if (proxy.MonitorEnabled)
                    {
                        // The delay grows with time since MarkMedPassActivity. Over 15 minutes
                        // gives 240 seconds, over 5 minutes gives 120, and otherwise 40. For
                        // example, activity 7 minutes ago gives StartSyncAsync(120) and marks the
                        // sync as delayed.
                        if (DateTime.Now.Subtract(_lastMedPassActivity).TotalMinutes > 15)
                        {
                            // don't update if bcma has not been used in 15 minutes
                            proxy.StartSyncAsync(4 * 60);
                            _syncDelayed = true;
                        }
                        else if (DateTime.Now.Subtract(_lastMedPassActivity).TotalMinutes > 5)
                        {
                            // don't update if bcma has not been used in 5 minutes
                            proxy.StartSyncAsync(2 * 60);
                            _syncDelayed = true;
                        }
                        else
                        {
                            proxy.StartSyncAsync(40); // 40 seconds
                            _syncDelayed = false;
                        }
                    }
                    FireStatusEvent(!usingOfflineDataOnly, "", OfflineProxy.ActiveProxy.PendingUpdatesCount, false, currentlyUpdating, "");
                }
                else
                {
                    // If a longer delay is pending and med pass activity happened within the last
                    // minute, a sync is started in 10 seconds instead. The flag is cleared either
                    // way.
                    if (_syncDelayed && DateTime.Now.Subtract(_lastMedPassActivity).TotalMinutes < 1)
                    {
                        if (proxy.MonitorEnabled)
                        {
                            proxy.StartSyncAsync(10); // 10 seconds
                        }
                        _syncDelayed = false;
                    }
                    else if (OfflineProxy.ActiveProxy.PendingUpdatesCount > 0)
                    {
                        if (proxy.MonitorEnabled && !currentlyUpdating)
                        {
                            // Pending uploads start a sync in 30 seconds when the last sync did
                            // not fail. After a failure this happens only while the last sync time
                            // is within the past 5 minutes.
                            if (!proxy.SyncFailure || proxy.LastSyncDateTime.AddMinutes(5) > DateTime.Now)
                            {
                                OfflineProxy.ActiveProxy.StartSyncAsync(30);
                            }
                        }
                        FireStatusEvent(!usingOfflineDataOnly, "", OfflineProxy.ActiveProxy.PendingUpdatesCount, false, currentlyUpdating, "");
                    }
                    else
                    {
                        // With nothing new and nothing pending, subscribers are told the data is
                        // up to date.
                        FireStatusEvent(!usingOfflineDataOnly, "", OfflineProxy.ActiveProxy.PendingUpdatesCount, true, currentlyUpdating, "");
                    }
                }
            }
            catch (Exception e)
            {
                SpecialLogEntry("OfflineMonitor.Ping() Error: " + e);
                Trace.WriteLine("Ping Error:");
                Trace.WriteLine(e);
                if (OfflineProxy.ActiveProxy != null)
                {
                    // An error is reported as disconnected, and the method returns false.
                    FireStatusEvent(false, "", OfflineProxy.ActiveProxy.PendingUpdatesCount, false, currentlyUpdating, null);
                }
                online = false;
            }

            //When pings are defaulted to only every 10 minutes we should break up or break down our checks like this if there's a risk it came in changed
            CheckForPausedInConfig(RemoteSystemConfig.CurrentConfig);

            // Fires only on a change, and treats a proxy limited to offline data as disconnected
            // even when the server answered.
            FireConnectionStateChanged(online && !usingOfflineDataOnly, true);

            return online;
        }

        private void FireConnectionStateChanged(bool newState, bool fireOnlyIfChanged)
        {
            // The stored state is updated only when a subscriber exists. A change seen while
            // nobody listens is therefore still reported to the first later subscriber.
            if (_lastIsConnectedStatus != newState || !fireOnlyIfChanged)
            {
                if (ConnectionStateChanged != null)
                {
                    ConnectionStateChanged(this, newState);
                    _lastIsConnectedStatus = newState;
                }
            }
        }

        public RemoteServerPingCommand PingServerOnDifferentThread(Guid? subscriptionGuid, int timeoutSeconds)
        {
            // The command carries the organization and current cart. The timeout is converted to
            // milliseconds, for example 10 seconds becomes 10000.
            RemoteServerPingCommand cmd = new RemoteServerPingCommand(_organizationId, _cartGUID);
            cmd.Timeout = timeoutSeconds * 1000;
            try
            {
                OfflineProxy proxy = OfflineProxy.ActiveProxy;
                if (proxy == null)
                {
                    SpecialLogEntry("OfflineMonitor.PingServerOnDifferentThread, OfflineProxy.ActiveProxy is NULL");
                }
                // Errors while filling these details are only traced, so the ping is still sent
                // with whatever was set.
                cmd.ComputerName = Environment.MachineName;
                cmd.SessionGuid = ClientSessionData.CurrentSessionGUID;
                cmd.SubscriptionGuid = subscriptionGuid;
                cmd.LastSyncTime = proxy.LastSyncDateTime;
                cmd.PendingUpdateCount = proxy.PendingUpdatesCount;
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Ping Error:");
                Trace.WriteLine(exc);

                SpecialLogEntry("OfflineMonitor.PingServerOnDifferentThread, Error: " + exc);
            }
          
            using (BackgroundWorker bg = new BackgroundWorker())
            {
                // The ping runs on its own thread so the caller can stop waiting once the timeout
                // passes.
                Thread pingThread = new Thread(new ParameterizedThreadStart(pingThread_Start));
                pingThread.Name = "Ping_WorkerThread";
                pingThread.Start(cmd);
                bool success = pingThread.Join(timeoutSeconds * 1000);
                // The result is returned only when the thread finished in time and produced one.
                // Otherwise the thread is aborted, and either the stored exception or a
                // TimeoutException is thrown.
                if (success && cmd.Result != null)
                {
                    return cmd.Result;
                }
                else
                {
                    pingThread.Abort();
                    if (cmd.Exception != null)
                    {
                        SpecialLogEntry("OfflineMonitor.PingServerOnDifferentThread, cmd.Exception != null: " + (cmd.Exception != null ? cmd.Exception.ToString() : null));
                        throw cmd.Exception;
                    }
                    else
                    {
                        SpecialLogEntry("OfflineMonitor.PingServerOnDifferentThread, TimeoutException");
                        throw new TimeoutException("Ping Timed out.");
                    }
                }
            }
        }

        void pingThread_Start(object pingCmd)
        {
            // Runs on the ping thread. Any exception from sending is stored on the command with
            // SetException, and the waiting thread rethrows it.
            RemoteServerPingCommand cmd = (RemoteServerPingCommand)pingCmd;
            try
            {
                lock (cmd)
                {
                    RemoteServerPingCommand.Send(cmd);
                }
            }
            catch (Exception ex)
            {
                cmd.SetException(ex);
            }
        }

        #endregion
        #region Local Database methods
        public void ResetDatabase(bool backupExisting, bool throwException)
        {
            // After the proxy resets its database, the failure count returns to zero.
            OfflineProxy.ActiveProxy.ResetDatabase(backupExisting, throwException);
            _syncFailureCount = 0;
        }
        #endregion

        /// <summary>
        /// Writes one tab-separated record of 20 fields. When there is no result, fields 5 to 19
        /// stay null, and string.Join writes them as empty fields. Any error is only traced.
        /// </summary>
        internal static void LogTreatmentResult(PickListItem pickListItem)
        {
            try
            {
                //----------------------------------------------------------
                // This collects the pick list item values into a data record
                // that is easy to import into the server database.
                //----------------------------------------------------------
                string[] parts = new string[20];
                parts[0] = pickListItem.TreatmentGUID.ToString();
                parts[1] = pickListItem.TypeOfTreatment.ToString();
                parts[2] = pickListItem.Description;
                parts[3] = pickListItem.ScheduleGUID.ToString();
                parts[4] = pickListItem.ScheduledDateTime.ToString(Resources.SQL_TIME_FORMAT);
                if (pickListItem.Result != null)
                {
                    parts[5] = pickListItem.Result.AdministeredTime.ToString(Resources.SQL_TIME_FORMAT);
                    parts[6] = pickListItem.Result.ContactGUID.ToString();
                    parts[7] = pickListItem.Result.Exception;
                    parts[8] = pickListItem.Result.BodyLocationCode;
                    parts[9] = pickListItem.TypeOfTreatment.ToString();
                    parts[10] = pickListItem.Result.VitalSign1;
                    parts[11] = pickListItem.Result.ReasonGiven;
                    // A missing dose becomes 0 and is written as "0.0". For example, 2.5 gives
                    // "2.5" and 1.25 gives "1.25".
                    parts[12] = pickListItem.Result.DosesGiven.GetValueOrDefault().ToString("0.0##");
                    parts[13] = pickListItem.Result.Guid.ToString();
                    parts[14] = pickListItem.Result.VitalSign2;
                    parts[15] = pickListItem.Result.VitalSign3;
                    parts[16] = pickListItem.Result.VitalSign4;
                    parts[17] = pickListItem.Result.VitalSign5;
                    parts[18] = pickListItem.Result.VitalSign6;
                    parts[19] = pickListItem.Result.TypeCode;
                }
                LogOfflineTransaction("TreatmentResult", string.Join("\t", parts));
            }
            catch(Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Unable to log offline transaction: " + e);
            }
        }

        /// <summary>
        /// Appends one line to a per-day file named offline_transactions_ followed by the date in
        /// yyyy_MM_dd format, so each day has its own log.
        /// </summary>
        private static void LogOfflineTransaction(string objectType, string data)
        {
            string directory = GetCacheDirectory();
            string file = "\\offline_transactions_";
            DateTime now = DateTime.Now;
            string path = directory + file + now.ToString("yyyy_MM_dd") + ".log";
            using (StreamWriter writer = new StreamWriter(path, true))
            {
                writer.WriteLine(objectType + "\t" + data);
                writer.Close();
            }

            // clean up logs that are older than 15 days.
            now = DateTime.Now;
            // Cleanup runs at most once per 12 hours and removes transaction logs last written
            // more than 15 days ago.
            if (now.Subtract(_lastLogFileCleanup).TotalHours > 12)
            {
                _lastLogFileCleanup = DateTime.Now;
                CleanupLogFiles(GetCacheDirectory(), "offline_transactions_*", 15);
            }
        }

        public static void MarkMedPassActivity()
        {
            // Ping measures its sync delays from this time. Activity within the last minute also
            // brings a delayed sync forward.
            _lastMedPassActivity = DateTime.Now;
        }

        private static void CleanupLogFiles(string logDirectory, string filter, int daysToKeep)
        {
            // A missing directory leaves nothing to delete. A file that cannot be deleted is
            // skipped, and the loop moves on.
            DirectoryInfo d = new DirectoryInfo(logDirectory);

            if (d.Exists)
            {
                foreach (FileInfo f in d.GetFiles(filter))
                {
                    try
                    {
                        if (f.LastWriteTime.AddDays(daysToKeep) < DateTime.Now)
                        {
                            f.Delete();
                        }
                    }
                    catch
                    {
                        // move on..
                    }
                }
            }
        }

        /// <summary>
        /// Counts cached rows that are neither uploaded nor read-only. It returns 0 when the
        /// CachedItem table does not exist or when opening or querying fails.
        /// </summary>
        public static int GetPendingUpdateDataCount(string filename)
        {
            string connString = string.Format(Xylon.DbStr.ToClear(), filename, Xylon.Id.ToClear());
            string tableCheckSQL = "SELECT COUNT(*) AS TableNameCount FROM  INFORMATION_SCHEMA.TABLES WHERE (Table_Name = 'CachedItem')";
            string countSQL = "SELECT COUNT(*) AS PendingCount FROM CachedItem WHERE IsUploaded = 0 AND IsReadOnly = 0";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                try
                {
                    conn.Open();

                    using (SqlCeCommand cmd = new SqlCeCommand(tableCheckSQL, conn))
                    {
                        // The table check comes first, so a new or empty database file returns 0
                        // instead of failing on the count query.
                        if ((int)cmd.ExecuteScalar() > 0)
                        {
                            cmd.CommandText = countSQL;
                            return (int)cmd.ExecuteScalar();
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                catch (Exception exc)
                {
                    System.Diagnostics.Trace.WriteLine("GetPendingUpdateDataCount Error: " + exc.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Incremented by each failed sync, and reset by a successful sync or by ResetDatabase.
        /// </summary>
        private int _syncFailureCount;
        /// <summary>
        /// Opened in cache_SyncStarted and logged in cache_SyncFinished.
        /// </summary>
        private MetricValue _syncElapsedMetric;
        /// <summary>
        /// Set by ConnectToOfflineProxy. Members that read it return defaults while it is null.
        /// </summary>
        private OfflineProxy _proxy;

        public bool CurrentlyUpdating
        {
            get {
                // False until a proxy is hooked.
                return (_proxy != null && _proxy.CurrentlyUpdating);
            }
        }

        public void CancelUpdate()
        {
            _proxy.CancelSync();
        }


        /// <summary>
        /// Null until OfflineSupported first reads the settings file.
        /// </summary>
        private static bool? _offlineSupported;
        /// <summary>
        /// Set when Ping postpones a sync by 2 or 4 minutes. Cleared by a shorter sync start, by
        /// recent med pass activity, or by a successful sync.
        /// </summary>
        private static bool _syncDelayed;


        /// <summary>
        /// Set through SetCart and sent with every ping command.
        /// </summary>
        private static Guid? _cartGUID;
    }
}
