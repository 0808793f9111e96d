/*
 * Holds a read-only row describing one workstation's most recent data sync. The internal reader
 * constructor fills it, and DataSyncList's fetch calls that constructor once per row. The object's
 * identity is its GUID. Its display properties are named in the nested Prop class so grids can
 * bind to them by constant. LastSyncDateTime is exposed as formatted text, with "Not applicable"
 * for a missing or too-early time. RegisterState lists all seven fields for serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Utils;
using System.Linq;
using System.Data;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
	#region DataSyncInfo

	/// <summary>
	/// Represents last data sync event
	/// </summary>
	[Serializable]
    public class DataSyncInfo : ReadOnlyBase<DataSyncInfo>
    {
        /// <summary>
        /// Names of the properties the dashboard grids bind their columns to.
        /// </summary>
        public static class Prop
        {
            /// <summary>
            /// nameof makes each constant follow a property rename at compile time, so grid
            /// bindings built from Prop stay in step with the property names.
            /// </summary>
            public const string AlcName = nameof(DataSyncInfo.AlcName);
            public const string PCName = nameof(DataSyncInfo.PCName);
            public const string AppVersion = nameof(DataSyncInfo.AppVersion);
            public const string CartName = nameof(DataSyncInfo.CartName);
            public const string LastSyncDateTime = nameof(DataSyncInfo.LastSyncDateTime);
            public const string PendingUpdateCount = nameof(DataSyncInfo.PendingUpdateCount);
        }

        #region Business Methods

        private Guid _guid;
        private string _appVersion;
        private string _pcName;
        private DateTime? _lastSyncDateTime;
        private int _pendingUpdateCount;
        private string _cartName;
        private string _alcName;

        /// <summary>
        /// Outside code cannot build an empty instance; populated rows come only through the reader
        /// constructor.
        /// </summary>
        private DataSyncInfo() { }

		#endregion

		#region Factory Methods

		/// <summary>
		/// Columns are read by name, so the list's SQL must return GUID, AppVersion, PCName,
		/// LastSyncTime, PendingUpdateCount, CartName and AlcName. Note that the column is
		/// LastSyncTime while the property is LastSyncDateTime.
		/// </summary>
		internal DataSyncInfo(SafeDataReader dr)
		{
            _guid = dr.GetGuid("GUID");
            _appVersion = dr.GetString("AppVersion");
            _pcName = dr.GetString("PCName");
            _lastSyncDateTime = dr.GetDateTime("LastSyncTime");
            _pendingUpdateCount = dr.GetInt32("PendingUpdateCount");
            _cartName = dr.GetString("CartName");
            _alcName = dr.GetString("AlcName");
		}

        /// <summary>
        /// The GUID is the identity value reported to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

		#endregion

        #region Properties

        public Guid Guid
        {
            get { return _guid; }
        }

        public string AppVersion
        {
            get { return _appVersion; }
        }

        public string PCName
        {
            get { return  _pcName; }
        }

        public string LastSyncDateTime
        {
            get
            {
                // A null value, or any value strictly earlier than
                // FacilityDashboardHelper.StartDate, becomes "Not applicable". Otherwise the value
                // is formatted with FacilityDashboardHelper.DateFormat, so a time exactly equal to
                // StartDate is still shown as a date. Because the result is a string, callers
                // cannot get the raw time back.
                return !_lastSyncDateTime.HasValue || _lastSyncDateTime.Value < FacilityDashboardHelper.StartDate
                    ? "Not applicable" :
                    _lastSyncDateTime.Value.ToString(FacilityDashboardHelper.DateFormat);
            }
        }

        public int PendingUpdateCount
        {
            get { return _pendingUpdateCount; }
        }

        public string CartName
        {
            get {  return _cartName; }
        }

        public string AlcName
        {
            get { return _alcName; }
        }
        #endregion

        #region Serialization

		/// <summary>
		/// Override this method to fetch additional fields from SerializationInfo 
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

            // The keys must match on both the get and the set pass. The nullable _lastSyncDateTime
            // is registered as a nullable value.
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_appVersion", ref _appVersion, getState);
            GetOrSet(info, "_pcName", ref _pcName, getState);
            GetOrSet(info, "_lastSyncDateTime", ref _lastSyncDateTime, getState);
            GetOrSet(info, "_pendingUpdateCount", ref _pendingUpdateCount, getState);
            GetOrSet(info, "_cartName", ref _cartName, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
        }
        #endregion
	}

	#endregion
}
