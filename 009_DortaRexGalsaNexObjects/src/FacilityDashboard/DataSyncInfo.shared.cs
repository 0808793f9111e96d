/*
 * Read-only dashboard row that reports the sync state of one device, filled from a single
 * SafeDataReader row. The constructor copies each column into a private field once, and the
 * properties turn those fields into display text: dates older than the dashboard StartDate become
 * placeholders, flags become "Yes"/"No", and the device status becomes upper-case text or "--".
 * Only ForceEnableRalteNix and DeviceAccess have setters. RegisterState keeps every field in step
 * with the mobile serialization, so a copy sent across the data portal keeps the same state.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.FacilityDashboard
{
    [Serializable]
    public class DataSyncInfo : ReadOnlyBase<DataSyncInfo>
    {
        #region Private Fields
        private Guid _guid;
        private string _appVersion;
        private string _pcName;
        private string _computerID;
        private DateTime? _lastSyncSuccessDateTime;
        private int _pendingUpdateCount;
        private string _cartName;
        private bool _ralteNixEnabled;
        private bool _emergencyMARsEnabled;
        private DateTime? _emergencyMARsLastDownloaded;
        private bool _forceEnableRalteNix;
        private DeviceStatus _deviceAccess;
        #endregion

        #region Constructors

        private DataSyncInfo() { }

        /// <summary>
        /// Reads one row by column name. The "DeviceAccess" text is turned into a DeviceStatus,
        /// with DeviceStatus.Unknown passed as the fallback value.
        /// </summary>
        internal DataSyncInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _appVersion = dr.GetString("CurrentAppVersion");
            _pcName = dr.GetString("PCName");
            _computerID = dr.GetString("ComputerId");
            _lastSyncSuccessDateTime = dr.GetDateTime("LastSyncSuccessDateTime");
            _pendingUpdateCount = dr.GetInt32("PendingUploadCount");
            _cartName = dr.GetString("CartName");
            _ralteNixEnabled = dr.GetBoolean("RalteNixEnabled");
            _forceEnableRalteNix = dr.GetBoolean("ForceEnableRalteNix");
            _emergencyMARsEnabled = dr.GetBoolean("EmergencyMARsEnabled");
            _emergencyMARsLastDownloaded = dr.GetDateTime("EmergencyMARsLastDownloaded");

            var strDeviceAccess = dr.GetString("DeviceAccess");
            _deviceAccess = Types.GetEnumFromString<DeviceStatus>(strDeviceAccess, DeviceStatus.Unknown);
        }
        #endregion

        /// <summary>
        /// The row GUID is the identity used for equality by the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        #region Properties

        public Guid Guid { get { return _guid; } }
        public string AppVersion { get { return _appVersion; } }
        public string PCName { get { return _pcName; } }
        public string ComputerId { get { return _computerID; } }
        public string LastSyncSuccessDateTime
        {
            get
            {
                // Dates earlier than the dashboard StartDate count as never synced. The fallback
                // is "Never" only when RalteNix is enabled, otherwise " -- ".
                return _lastSyncSuccessDateTime.HasValue && _lastSyncSuccessDateTime.Value >= FacilityDashboardHelper.StartDate ? _lastSyncSuccessDateTime.Value.ToString(FacilityDashboardHelper.DateTimeFormat) : (_ralteNixEnabled ? "Never" : " -- ");
            }
        }
        public int PendingUpdateCount { get { return _pendingUpdateCount; } }

        public string CartName { get { return _cartName; } }

        public string RalteNixEnabled
        {
            get { return _ralteNixEnabled ? "Yes" : "No"; }
        }

        public bool ForceEnableRalteNix { get { return _forceEnableRalteNix; } set { _forceEnableRalteNix = value; } }


        /// <summary>
        /// Gives "Yes" or "No" for binding, as RalteNixEnabled does, rather than the raw flag.
        /// </summary>
        public string EmergencyMARsEnabled
        {
            get { return _emergencyMARsEnabled ? "Yes" : "No"; }
        }

        /// <summary>
        /// Unlike LastSyncSuccessDateTime, the fallback here is always "--", without spaces and
        /// whatever the flags are. A missing date and a date before StartDate both give "--".
        /// </summary>
        public string EmergencyMARsLastDownloaded
        {
            get
            {
                return _emergencyMARsLastDownloaded.HasValue && _emergencyMARsLastDownloaded.Value >= FacilityDashboardHelper.StartDate ? _emergencyMARsLastDownloaded.Value.ToString(FacilityDashboardHelper.DateTimeFormat) : ("--");
            }
        }

        /// <summary>
        /// Unknown shows as "--". Any other status shows as its enum member name in upper case.
        /// </summary>
        public string DeviceAccessText
        {
            get
            {
                return _deviceAccess == DeviceStatus.Unknown ? "--" : _deviceAccess.ToString().ToUpper();
            }
        }

        /// <summary>
        /// The raw enum value, for code that compares statuses instead of showing them.
        /// </summary>
        public DeviceStatus DeviceAccess { get { return _deviceAccess; } set { _deviceAccess = value; } }
        #endregion

        /// <summary>
        /// One method serves both directions of mobile serialization, and getState picks which.
        /// Each key string must match on both ends, and a new field needs a line here or it is lost
        /// when the object is copied.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_appVersion", ref _appVersion, getState);
            GetOrSet(info, "_pcName", ref _pcName, getState);
            GetOrSet(info, "_computerID", ref _computerID, getState);
            GetOrSet(info, "_lastSyncSuccessDateTime", ref _lastSyncSuccessDateTime, getState);
            GetOrSet(info, "_pendingUpdateCount", ref _pendingUpdateCount, getState);
            GetOrSet(info, "_cartName", ref _cartName, getState);

            GetOrSet(info, "_ralteNixEnabled", ref _ralteNixEnabled, getState);
            GetOrSet(info, "_emergencyMARsEnabled", ref _emergencyMARsEnabled, getState);
            GetOrSet(info, "_emergencyMARsLastDownloaded", ref _emergencyMARsLastDownloaded, getState);
            GetOrSet(info, "_forceEnableRalteNix", ref _forceEnableRalteNix, getState);
            GetOrSet(info, "_deviceAccess", ref _deviceAccess, getState);
        }
    }
}
