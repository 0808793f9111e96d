/*
 * Builds the pharmacy dashboard's list of resident status changes, such as admissions, discharges
 * and leaves, and lets a user mark each change as noted. ResidentStatusChangesList.Get packs the
 * pharmacy, alcGuid, date range and three exclude flags into a criteria object. DataPortal_Fetch
 * runs a stored SQL text, builds one ResidentStatusChangeInfo per row and keeps one item per Guid.
 * Each item formats names and a readable change description. Setting IsNoted sends the new review
 * status back through DataReviewUpdateCommand to the item's SourceServer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    /// <summary>
    /// Represents one status-change row. Its guid is both the base identity and the key that
    /// DataPortal_Fetch uses to collapse repeated rows.
    /// </summary>
    [Serializable]
    public class ResidentStatusChangeInfo :
        MultiServerItem<ResidentStatusChangeInfo>
    {
        #region Business Methods

       
        private Guid _guid;
        private Guid _patientGuid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _changedByFirstName;
        private string _changedByLastName;
        private DateTime _changeDateTime;
        private string _alcName;
        private Guid _alcGuid;
        private string _objectType;
        private string _reviewType;
        private string _reviewStatus;
        private bool _isNoted;
        private string _details;

        #endregion

        #region Constructors

        private ResidentStatusChangeInfo()
        { }

        /// <summary>
        /// Reads every field from the row, including _alcGuid, _patientGuid and _objectType. These
        /// are not displayed, but they are passed to DataReviewUpdateCommand when IsNoted changes.
        /// </summary>
        internal ResidentStatusChangeInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Guid");
            _patientGuid = dr.GetGuid("PatientGuid");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _alcName = dr.GetString("AlcName");
            _alcGuid = dr.GetGuid("AlcGuid");
            _objectType = dr.GetString("ObjectType");
            _reviewType = dr.GetString("ReviewType");
            _reviewStatus = dr.GetString("ReviewStatus");
            _isNoted = dr.GetBoolean("IsNotedOrCompleted");
            _changeDateTime = dr.GetDateTime("ChangeDateTime");
            _changedByFirstName = dr.GetString("ChangedByFirstName");
            _changedByLastName = dr.GetString("ChangedByLastName");
            _details = dr.GetString("EventDetails");
        }
        #endregion

        #region Properties

        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>
        /// This internal accessor exists so DataPortal_Fetch can key its dictionary by the change
        /// guid.
        /// </summary>
        internal Guid Guid
        {
            get { return _guid; }
        }

        public string FullName
        {
            get { return string.Format("{0}, {1}", _lastName, _firstName); }
        }

        public string AlcName
        {
            get { return _alcName; }
        }

        public DateTime ChangeDateTime
        {
            get { return _changeDateTime; }
        }

        public string Details
        {
            get { return _details; }
        }

        public string ChangeDesc
        {
            get
            {
                // A null or empty review type shows <UNKNOWN>. This check must come before the
                // switch, because ToUpper would throw on null.
                if (string.IsNullOrEmpty(_reviewType)) return "<UNKNOWN>";

                // Matching is done on the upper-cased type, so PatientLeave and PATIENTLEAVE both
                // give OUT OF FACILITY. An unlisted type such as Transfer comes back upper-cased
                // as TRANSFER.
                switch (_reviewType.ToUpper())
                {
                    case "PATIENTDISCHARGE":
                        return "DISCHARGED";
                    case "PATIENTREADMIT":
                        return "RE-ADMITTED";
                    case "PATIENTADMIT":
                        return "ADMITTED";
                    case "PATIENTLEAVE":
                        return "OUT OF FACILITY";
                    case "PATIENTRETURN":
                        return "RETURNED";
                    default:
                        return _reviewType.ToUpper();
                }
            }
        }

        public bool IsNoted 
        { 
            get { return _isNoted;  }

            set
            {
                // Only a real change triggers an update, so assigning the current value makes no
                // database call.
                if (_isNoted != value)
                {
                    _isNoted = value;
                    // true maps to the review status Noted, and false maps to New. SourceServer
                    // from the base class chooses where the update goes. The guids, object type
                    // and review type sent with it all come from the original row.
                    string reviewStatus = _isNoted ? "Noted" : "New";
                    // fire DataReviewUpdateCommand
                    DataReviewUpdateCommand.Update(SourceServer, 
                                                    _guid, _alcGuid, _patientGuid,
                                                    _objectType, _reviewType, reviewStatus, null, _isNoted); 
                }
            }
        }

        public string ChangedBy
        {
            // Produces by followed by the changing user's first and last name, separated by a
            // space.
            get { return string.Format("by {0} {1}", _changedByFirstName, _changedByLastName); }
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state goes first, then every field under its own key. Because _isNoted is
            // carried, the change check in IsNoted compares against the same value after
            // serialization.
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_changedByFirstName", ref _changedByFirstName, getState);
            GetOrSet(info, "_changedByLastName", ref _changedByLastName, getState);
            GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_objectType", ref _objectType, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_isNoted", ref _isNoted, getState);
            GetOrSet(info, "_details", ref _details, getState);
        }
        #endregion
    }

    /// <summary>
    /// Holds the list of status changes. Get forwards its seven filters through
    /// ResidentStatusChangesCriteria.
    /// </summary>
    [Serializable]
    public class ResidentStatusChangesList :
        MultiServerList<ResidentStatusChangesList, ResidentStatusChangeInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Gets a list of all available ResidentStatusChangesList
        /// </summary>
        public static ResidentStatusChangesList Get(int pharmacyId, Guid alcGuid, 
                DateTime startDate, DateTime endDate, 
                bool excludeManuallyEnteredPatients,
                bool excludeNotedItems,
                bool excludeNewItems)
        {
            return DataPortal.Fetch<ResidentStatusChangesList>(
                new ResidentStatusChangesCriteria(pharmacyId, alcGuid, startDate, endDate, 
                                    excludeManuallyEnteredPatients, excludeNotedItems, excludeNewItems));
        }

        #endregion

        /// <summary>
        /// Adds three exclude flags to the PharmacyCriteria filters. Each flag is fixed once the
        /// criteria is constructed.
        /// </summary>
        [Serializable]
        class ResidentStatusChangesCriteria : PharmacyCriteria
        {
            private bool _excludeManuallyEnteredPatients;
            public bool ExcludeManuallyEnteredPatients { get { return _excludeManuallyEnteredPatients; } }

            private bool _excludeNotedItems;
            public bool ExcludeNotedItems { get { return _excludeNotedItems; } }

            private bool _excludeNewItems;
            public bool ExcludeNewItems { get { return _excludeNewItems; } }

            private ResidentStatusChangesCriteria()
                : base()
            { }

            public ResidentStatusChangesCriteria(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate,
                                    bool excludeManuallyEnteredPatients, bool excludeNotedItems, bool excludeNewItems)
                : base(pharmacyId, alcGuid, startDate, endDate)
            {
                _excludeManuallyEnteredPatients = excludeManuallyEnteredPatients;
                _excludeNotedItems = excludeNotedItems;
                _excludeNewItems = excludeNewItems;
            }

            #region Serialization

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                // Base fields are registered first, then the three flags, so all seven filters
                // reach DataPortal_Fetch.
                base.RegisterState(info, getState);

                GetOrSet(info, "_excludeManuallyEnteredPatients", ref _excludeManuallyEnteredPatients, getState);
                GetOrSet(info, "_excludeNotedItems", ref _excludeNotedItems, getState);
                GetOrSet(info, "_excludeNewItems", ref _excludeNewItems, getState);
            }
            #endregion
        }

		#region Server-side Code

		// Called when retrieving an instance of the ResidentStatusChangesList type
		protected override void DataPortal_Fetch(Object criteria)
        {
            try
            {
                this.RaiseListChangedEvents = false;

                using (IDbConnection dbConnection = DBMgr.GetDBConnection())
                {
                    using (IDbCommand dbCommand = dbConnection.CreateCommand())
                    {
                        // The cast needs the criteria built by Get, because the exclude flags
                        // exist only on this nested type.
                        ResidentStatusChangesCriteria pc = (ResidentStatusChangesCriteria)criteria;

                        dbCommand.CommandType = CommandType.Text;
                        // This SQL text is used as is, with no %whereClause% substitution, unlike
                        // the reorder and expiring-order lists.
                        dbCommand.CommandText = Resources.SQLGetPharmacyResidentStatusChangesList;

                        // The three flags are bound as 1 or 0 rather than as bools. Two of them
                        // use the singular names @ExcludeNotedItem and @ExcludeNewItem, so the SQL
                        // text must use those exact names.
                        Database.BuildCommandParameters(dbCommand,
                            "@PharmacyId", pc.PharmacyId != 0 ? pc.PharmacyId : (object)DBNull.Value,
                            "@AssistedLivingCenterGuid", pc.AlcGuid != Guid.Empty ? pc.AlcGuid : (object)DBNull.Value,
                            "@StartDate", pc.StartDate,
                            "@EndDate", pc.EndDate,
                            "@ExcludeManuallyEnteredPatients", pc.ExcludeManuallyEnteredPatients ? 1 : 0,
                            "@ExcludeNotedItem", pc.ExcludeNotedItems ? 1 : 0,
                            "@ExcludeNewItem", pc.ExcludeNewItems ? 1 : 0
                            );

                        // Rows are collected by Guid before any are added, so a Guid repeated in
                        // the result yields one item holding the last row read. For example, rows
                        // g1, g2, g1 give two items, and g1 holds the third row's data.
                        Dictionary<Guid, ResidentStatusChangeInfo> dict = new Dictionary<Guid, ResidentStatusChangeInfo>();

                        using (var dataReader = new SafeDataReader(dbCommand.ExecuteReader()))
                        {
                            while (dataReader.Read())
                            {
                                ResidentStatusChangeInfo info = new ResidentStatusChangeInfo(dataReader);
                                dict[info.Guid] = info;
                            }
                        }
                        
                        // The list is unlocked only for this loop, which runs after the reader has
                        // been disposed, and is locked again right after.
                        IsReadOnly = false;
                        foreach (KeyValuePair<Guid, ResidentStatusChangeInfo> p in dict)
                        {
                            this.Add(p.Value);
                        }
                        IsReadOnly = true;
                    }

                    dbConnection.Close();
                }
            }
            finally
            {
                // Restored in finally, so an error in the query or a row constructor cannot leave
                // change events switched off.
                this.RaiseListChangedEvents = true;
            }
        }
        #endregion

    }
}
