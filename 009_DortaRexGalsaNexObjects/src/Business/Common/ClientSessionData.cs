/*
 * Takes a snapshot of the running client and writes it to the database in LogData. The snapshot
 * covers process, machine, application, organization, user, offline-sync state, med cart and OS.
 * When asked, it also takes the flushed metrics, feature usage and a computer-info snapshot. The
 * object is also a MobileObject: RegisterState reads or writes its fields by name, and
 * ClientSessionDataObjectWrapper passes it to the upload cache after PrepareDataToCache. LogData
 * writes a session row, metrics in batches of ten, one row per feature usage and a computer-info
 * row, all on one connection, and swallows any error. Metric and usage times are shifted by the
 * seconds between the snapshot and the logging call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Diagnostics;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Business.Common
{
    [Serializable]
    public class ClientSessionData : MobileObject, ICachedItem
    {
        #region Member variables

        /// <summary>
        /// Static, so all instances share one cached web server name, filled on the first read of
        /// WebServerName.
        /// </summary>
        private static string _webServerName;

        private int? _clientPID;
        private string _clientPCName;
        private Guid? _sessionGuid;
        private Guid? _contactGuid;
        private string _appName;
        private string _appVersion;
        private int? _organizationId;
        private Guid? _cartGuid;
        private int? _pendingCount;
        private DateTime? _lastSyncTime;
        /// <summary>
        /// The moment the snapshot was taken. The command builders measure the offset from this
        /// time to the logging call.
        /// </summary>
        private DateTime? _clientDateTime;
        private string _osDesc;

        private ClientComputerInfoSnapshot _computerInfo;
        private MobileList<MetricValue> _metrics;
        private MobileList<SoftwareFeatureUsageInfo> _featureUsage;

        private string _computerId;

        private DateTime? _startDateTime;
        private DateTime? _updateDateTime;
        private DateTime? _startDateTimeUTC;
        private DateTime? _updateDateTimeUTC;
        private int _version;

        /// <summary>
        /// Set once per process by the static initializer, so every snapshot built by the
        /// includeMetrics constructor carries the same session id.
        /// </summary>
        internal static Guid CurrentSessionGUID = Database.GenerateCombGUID();

        #endregion

        #region Properties

        public Guid? SessionGuid
        {
            get { return _sessionGuid; }
            set { _sessionGuid = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public string AppVersion
        {
            get { return _appVersion; }
            set { _appVersion = value; }
        }

        public string ClientPCName
        {
            get { return _clientPCName; }
            set { _clientPCName = value; }
        }

        public int? ClientPID
        {
            get { return _clientPID; }
            set { _clientPID = value; }
        }

        public int? OrganizationId
        {
            get { return _organizationId; }
            set { _organizationId = value; }
        }

        public Guid? ContactGuid
        {
            get { return _contactGuid; }
            set { _contactGuid = value; }
        }

        public int? PendingCount
        {
            get { return _pendingCount; }
            set { _pendingCount = value; }
        }

        public DateTime? LastSyncTime
        {
            get { return _lastSyncTime; }
            set { _lastSyncTime = value; }
        }

        public string OsDesc
        {
            get { return _osDesc; }
            set { _osDesc = value; }
        }

        public Guid? CartGuid
        {
            get { return _cartGuid; }
            set { _cartGuid = value; }
        }

        public string ComputerId
        {
            get { return _computerId; }
            set { _computerId = value; }
        }

        /// <summary>
        /// Allows this property to be set with the date-time from the client.
        /// </summary>
        public DateTime? StartDateTime
        {
            get { return _startDateTime; }
            set { _startDateTime = value; }
        }

        /// <summary>
        /// Allows this property to be set with the date-time from the client.
        /// </summary>
        public DateTime? UpdateDateTime
        {
            get { return _updateDateTime; }
            set { _updateDateTime = value; }
        }

        public DateTime? StartDateTimeUTC
        {
            get
            {
                return _startDateTimeUTC;
            }
            set
            {
                _startDateTimeUTC = value;
            }
        }

        public DateTime? UpdateDateTimeUTC
        {
            get
            {
                return _updateDateTimeUTC;
            }
            set
            {
                _updateDateTimeUTC = value;
            }
        }

        #endregion

        #region Constructors
        private ClientSessionData() { }

        /// <summary>
        /// Reads every value from the current process and environment. If any step throws, the
        /// later steps are skipped and the fields already set are kept. includeMetrics adds the
        /// results of the metric and feature-usage Flush calls and a computer-info snapshot.
        /// </summary>
        internal ClientSessionData(bool includeMetrics)
        {
            try
            {
                _sessionGuid = ClientSessionData.CurrentSessionGUID;
                _clientPID = Process.GetCurrentProcess().Id;
                _clientPCName = System.Environment.MachineName;
                // Uses the current facility's organization when a facility is set, otherwise the
                // environment-wide organization id.
                _organizationId = EnvironmentInfo.CurrentFacility != null ? EnvironmentInfo.CurrentFacility.OrganizationId : EnvironmentInfo.OrganizationId;
                _contactGuid = Security.UserIdentity.LoggedInUser?.ContactGUID;

                _appName = Assembly.GetEntryAssembly().GetName().Name;
                _appVersion = EnvironmentInfo.ApplicationVersion;
                _clientDateTime = DateTime.Now;

                _computerId = ProcessorInfo.ProcessorId;

                if (OfflineMonitor.OfflineEnabled)
                {
                    _lastSyncTime = OfflineMonitor.CurrentMonitor?.LastSyncDateTime;
                    if (_lastSyncTime.HasValue)
                    {
                        // Any last sync time before the year 2000 is replaced by the same 1900
                        // placeholder that LogData uses for computer-info times.
                        if (_lastSyncTime.Value.Year < 2000)
                            _lastSyncTime = new DateTime(1900, 1, 1);
                    }

                    // Pending count and last sync time stay null when offline mode is off, and
                    // become null when there is no current monitor.
                    _pendingCount = OfflineMonitor.CurrentMonitor?.PendingUpdatesCount;
                }

                // IntPtr.Size is 8 only in a 64-bit process, so the suffix shows the process
                // bitness.
                bool is64 = IntPtr.Size == 8;
                _osDesc = System.Environment.OSVersion.ToString() + (is64 ? " 64 bit" : "");

                // The cart guid stays null unless the reminder monitor holds a non-empty one.
                if (ReminderMonitor.MedCartGuid != Guid.Empty)
                {
                    _cartGuid = ReminderMonitor.MedCartGuid;
                }

                if(includeMetrics)
                {
                    _metrics = new MobileList<MetricValue>(Common.ClientMetrics.Flush());
                    _computerInfo = Common.ClientComputerInfo.Instance.GetSnapshot(true);

                    _featureUsage = new MobileList<SoftwareFeatureUsageInfo>(SoftwareFeatureUsage.Flush());
                }

                // Start and update times are set to the same moment, in both local time and UTC.
                _updateDateTime = _startDateTime = DateTime.Now;
                _updateDateTimeUTC = _startDateTimeUTC = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                //ignore
            }
        }

        /// <summary>
        /// Builds a record from the given values only. Process, app, metric and clock fields are
        /// left unset, so _clientDateTime is null and the command builders use an offset of 0.
        /// </summary>
        internal ClientSessionData(int organizationId, string computerName, Guid sessionGuid, int pendingCount, DateTime lastSyncDateTime)
        {
            _organizationId = organizationId;
            _clientPCName = computerName;
            _sessionGuid = sessionGuid;
            _pendingCount = pendingCount;
            _lastSyncTime = lastSyncDateTime;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Passes each string through DataUtils.TruncateField with a fixed limit: 50 for the app
        /// name, app version and PC name, 200 for the OS description and 100 for the computer id.
        /// </summary>
        internal void TrimData()
        {
            _appName = DataUtils.TruncateField(_appName, 50);
            _appVersion = DataUtils.TruncateField(_appVersion, 50);
            _clientPCName = DataUtils.TruncateField(_clientPCName, 50);
            _osDesc = DataUtils.TruncateField(_osDesc, 200);
            _computerId = DataUtils.TruncateField(_computerId, 100);
        }

        /// <summary>
        /// Sets the stored times to DateTimeKind.Unspecified before the object goes into the cache.
        /// The local start and update times are not changed here.
        /// </summary>
        internal void PrepareDataToCache()
        {
            if (_lastSyncTime.HasValue)
                _lastSyncTime = DateTime.SpecifyKind(_lastSyncTime.Value, DateTimeKind.Unspecified);

            if (_clientDateTime.HasValue)
                _clientDateTime = DateTime.SpecifyKind(_clientDateTime.Value, DateTimeKind.Unspecified);

            if (_updateDateTimeUTC.HasValue)
                _updateDateTimeUTC = DateTime.SpecifyKind(_updateDateTimeUTC.Value, DateTimeKind.Unspecified);

            if (_startDateTimeUTC.HasValue)
                _startDateTimeUTC = DateTime.SpecifyKind(_startDateTimeUTC.Value, DateTimeKind.Unspecified);

            if (_updateDateTimeUTC.HasValue)
                _updateDateTimeUTC = DateTime.SpecifyKind(_updateDateTimeUTC.Value, DateTimeKind.Unspecified);

        }

        /// <summary>
        /// Takes only the start times from data and keeps this record's update times and all other
        /// fields. Null data leaves the object unchanged.
        /// </summary>
        internal void Merge(ClientSessionData data)
        {
            if (data == null)
                return;

            _startDateTime = data.StartDateTime;
            _startDateTimeUTC = data.StartDateTimeUTC;            
        }

        /// <summary>
        /// Runs its commands in a fixed order: session, metrics, feature usage, computer info. An
        /// exception stops the rest without reporting, so the earlier rows may already be written
        /// when a later one fails.
        /// </summary>
        internal void LogData()
        {
            try
            {
                using (IDbConnection cn = DBMgr.GetDBConnection(true))
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandText = Resources.SQLLogClientSessionInfo;

                        Database.BuildCommandParameters(cm, new object[] { 
                            "@SessionGUID", _sessionGuid,
                            "@AppName", _appName,
                            "@AppVersion", _appVersion,
                            "@PCName", _clientPCName,
                            "@ProcessId", _clientPID,
                            "@OrganizationId", _organizationId,
                            "@ContactGUID", _contactGuid,
                            "@PendingUpdateCount", _pendingCount,
                            "@LastSyncTime", _lastSyncTime,
                            "@CartGUID", _cartGuid,
                            "@OSDesc", _osDesc,
                            "@ComputerId", _computerId,
                            "@WebServerName", WebServerName
                        }, true);

                        cm.ExecuteNonQuery();
                    }

                    // The guard is needed: with zero metrics, GetMetricsCommands sizes its array
                    // to 0, and its padding loop would then index slot 0.
                    if(_metrics?.Any() == true)
                    {
                        foreach (var cm in GetMetricsCommands(_metrics, cn))
                        {
                            // Each batch command is disposed as soon as it has run.
                            using (cm)
                            {
                                cm.ExecuteNonQuery();
                            }
                        }
                    }

                    if (_featureUsage?.Any() == true)
                    {
                        // The usage commands are produced lazily by yield, so each one is created
                        // on this connection just before it executes.
                        foreach (var cm in GetFeatureUsageCommands(_featureUsage, cn))
                        {
                            using (cm)
                            {
                                cm.ExecuteNonQuery();
                            }
                        }
                    }

                    // The computer-info row is written only when a snapshot exists and has a
                    // non-blank ComputerId.
                    if(!string.IsNullOrWhiteSpace(_computerInfo?.ComputerId))
                    {
                        using (IDbCommand cm = cn.CreateCommand())
                        {
                            cm.CommandText = Resources.SQLLogClientComputerInfo;

                            // Times before the year 2000 are sent as the 1900 placeholder, as in
                            // the constructor.
                            var lastSyncSuccessTime = _computerInfo.LastSyncSuccessTime.Year < 2000 ? new DateTime(1900, 1, 1) : _computerInfo.LastSyncSuccessTime;
                            var lastSyncTime = _computerInfo.LastSyncTime.Year < 2000 ? new DateTime(1900, 1, 1) : _computerInfo.LastSyncTime;

                            Database.BuildCommandParameters(cm, new object[] { "@ComputerId", _computerInfo.ComputerId,
                                "@AppName", _appName,
                                "@AppVersion", _appVersion,
                                "@PCName", _clientPCName,
                                "@PendingUploadCount", _computerInfo.PendingUploadCount,
                                "@LastSyncSuccessDateTime", lastSyncSuccessTime,
                                "@OSDesc", _osDesc,
                                "@RalteNixEnabled", _computerInfo.RalteNixEnabled,
                                "@EmergencyMARsEnabled", _computerInfo.EmergencyMAREnabled,
                                "@ItemsPassedCount", _computerInfo.ItemsPassedInSessionCount,
                                "@ItemsScannedCount", _computerInfo.ItemsScannedInSessionCount,
                                "@LastSyncStatus", _computerInfo.LastSyncStatus,
                                "@LastSyncAttemptDateTime", lastSyncTime,
                                "@MfrName", _computerInfo.MfrName,
                                "@MfrModel", _computerInfo.MfrModel,
                                "@EmergencyMARsLastDownloaded", _computerInfo.EmergencyMARDownloadTime,
                                "@DotNetVersion", _computerInfo.DotNetVersion,
                                "@SerialNumber", _computerInfo.SerialNumber
                            }, true);

                            cm.ExecuteNonQuery();
                        }
                    }
                }
            }
            
            catch (Exception exc)
            {
                //We don't care if this doesn't work - fail silently
            }

        }

        /// <summary>
        /// Packs metrics ten to a command, with parameter names suffixed 0 to 9. For example, 23
        /// metrics give floor(22/10)+1 = 3 commands: metrics 0 to 9, 10 to 19, and 20 to 22 in
        /// slots 0 to 2. The parameter _metrics hides the field of the same name.
        /// </summary>
        IDbCommand[] GetMetricsCommands(IList<MetricValue> _metrics, IDbConnection cn)
        {
            var offset = 0;
            if (_clientDateTime.HasValue)
            {
                // Seconds from the snapshot to now. For example, a snapshot at 10:00:00 logged at
                // 10:05:30 gives 330, which is added to each metric's StartDateTime.
                offset = (int)DateTime.Now.Subtract(_clientDateTime.Value).TotalSeconds;
            }

            var cmds = new IDbCommand[(int)Math.Floor(((double)_metrics.Count - 1) / 10) + 1];
            int idx = 0;
            int batchNo = 0;

            for (int i = 0; i < _metrics.Count; i++)
            {
                idx = i % 10;
                batchNo = (int)Math.Floor((double)i / 10);

                //Build the query if this is a new batch
                if (cmds[batchNo] == null)
                {
                    // Each batch command gets the session GUID once, then six parameters for each
                    // metric in it.
                    cmds[batchNo] = cn.CreateCommand();
                    cmds[batchNo].CommandText = Resources.SQLLogClientMetrics;

                    Database.BuildCommandParameters(cmds[batchNo], new object[] { 
                        "@SessionGUID", _sessionGuid
                    }, true);
                }

                var m = _metrics[i];

                var im = idx.ToString();

                //Bump the metric time by the client/server time zone difference
                Database.BuildCommandParameters(cmds[batchNo], new object[] { 
                    "@MetricName"+im, m.Name,
                    "@MetricDateTime"+im, m.StartDateTime.AddSeconds(offset),
                    "@MetricType"+im, (int)m.MetricType,
                    "@Value"+im, m.Value,
                    "@ExecCount"+im, m.ExecCount,
                    "@LoadFactor"+im, m.LoadFactor
                }, true);
            }

            // Fills the unused slots of the last batch with nulls, so its SQL always finds all ten
            // parameter sets. When the count is a multiple of ten, idx is 9 and the loop does not
            // run.
            for (int i = idx + 1; i <= 9; i++)
            {
                var im = i.ToString();

                Database.BuildCommandParameters(cmds[batchNo], new object[] { 
                    "@MetricName"+im, null,
                    "@MetricDateTime"+im, null,
                    "@MetricType"+im, null,
                    "@Value"+im, null,
                    "@ExecCount"+im, null,
                    "@LoadFactor"+im, null
                }, true);
            }

            return cmds;
        }

        /// <summary>
        /// Builds one command per usage entry. The date is today shifted by the same snapshot
        /// offset, then cut to the day.
        /// </summary>
        private IEnumerable<IDbCommand> GetFeatureUsageCommands(List<SoftwareFeatureUsageInfo> usagesInfos, IDbConnection cn)
        {
            int secondsOffset = 0;
            if (_clientDateTime.HasValue)
            {
                DateTime now = DateTime.Now;
                secondsOffset = (int)now.Subtract(_clientDateTime.Value).TotalSeconds;
            }

            foreach (var usageInfo in usagesInfos)
            {
                var cmd = cn.CreateCommand();
                cmd.CommandText = Resources.SQLLogSoftwareFeatureUsage;

                Database.BuildCommandParameters(cmd, new object[] { 
                        "@OrganizationId", OrganizationId,
                        "@UsageDate", DateTime.Today.AddSeconds(secondsOffset).Date,
                        "@Name", usageInfo.Feature.ToString(),
                        "@TotalUses", usageInfo.Count
                    }, true);

                yield return cmd;
            }
        }

        /// <summary>
        /// The machine name of the process that runs LogData, cached in the static field. Returns
        /// null if reading it throws.
        /// </summary>
        private string WebServerName
        {
            get
            {
                try
                {
                    return _webServerName ?? 
                        (_webServerName = System.Environment.MachineName);
                }
                catch (Exception ex)
                {

                }
                return null;
            }
        }
        #endregion

        #region Serialization

        /// <summary>
        /// getState chooses between reading and writing. Each string is the key a field is stored
        /// under, so renaming one stops existing cached items from restoring that field.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_clientPID", ref _clientPID, getState);
            GetOrSet(info, "_clientPCName", ref _clientPCName, getState);
            GetOrSet(info, "_sessionGuid", ref _sessionGuid, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_appName", ref _appName, getState);
            GetOrSet(info, "_appVersion", ref _appVersion, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            GetOrSet(info, "_pendingCount", ref _pendingCount, getState);
            GetOrSet(info, "_lastSyncTime", ref _lastSyncTime, getState);
            GetOrSet(info, "_clientDateTime", ref _clientDateTime, getState);
            GetOrSet(info, "_osDesc", ref _osDesc, getState);
            GetOrSet(info, "_computerInfo", ref _computerInfo, getState);

            GetOrSet(info, "_metrics", ref _metrics, getState);
            GetOrSet(info, "_featureUsage", ref _featureUsage, getState);
            GetOrSet(info, "_computerId", ref _computerId, getState);

            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_updateDateTime", ref _updateDateTime, getState);

            GetOrSet(info, "_startDateTimeUTC", ref _startDateTimeUTC, getState);
            GetOrSet(info, "_updateDateTimeUTC", ref _updateDateTimeUTC, getState);

            GetOrSet(info, "_version", ref _version, getState);
        }
        #endregion

        #region StandardImplementations

        /// <summary>
        /// The session guid, or Guid.Empty when none is set. The setter ignores its value.
        /// </summary>
        public Guid GUID
        {
            get { return SessionGuid ?? Guid.Empty; }
            set {}
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public Guid FilterGUID
        {
            get { return Guid.Empty; }
        }

        /// <summary>
        /// Always reports true, and the setter ignores its value.
        /// </summary>
        public bool IsNew
        {
            get { return true; }
            set { }
        }

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
        #endregion
    }

    /// <summary>
    /// Adapts a ClientSessionData to the upload cache. Init casts with as, so any other ICachedItem
    /// leaves Data null, and GetIdValue or ToLocalItemCache then fails on it.
    /// </summary>
    internal class ClientSessionDataObjectWrapper : DortaRex.GalsaNex.Core.CSLACore.BusinessBase<ClientSessionDataObjectWrapper>, DortaRex.GalsaNex.Core.Offline.UploadCache.ISaveLocal<ClientSessionDataObjectWrapper>
    {
        public ClientSessionData Data
        {
            get;
            private set;
        }

        #region Constructor

        public ClientSessionDataObjectWrapper() { }

        public ClientSessionDataObjectWrapper(ICachedItem data)
        {
            Init(data);
        }
        #endregion

        #region Protected
        public ClientSessionDataObjectWrapper FromLocalItemCache(ICachedItem data)
        {
            Init(data);
            return this;
        }

        protected override object GetIdValue()
        {
            return this.Data.GUID;
        }

        private void Init(ICachedItem data)
        {
            this.Data = data as ClientSessionData;
        }
        #endregion

        #region Public

        /// <summary>
        /// Normalises the date kinds first, then returns the record as the only cached item.
        /// </summary>
        public ICachedItem[] ToLocalItemCache()
        {
            this.Data.PrepareDataToCache();
            return new ICachedItem[] { this.Data };
        }

        /// <summary>
        /// Delegates to the base Save.
        /// </summary>
        public ClientSessionDataObjectWrapper SaveNormal()
        {
            return Save();
        }
        #endregion
    }
}
