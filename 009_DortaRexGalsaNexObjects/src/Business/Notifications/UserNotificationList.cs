/*
 * Fetches the logged-in user's notifications from one or more servers and merges newer ones into
 * an existing list. The public static Get, GetNew and GetArchived methods first refresh the cached
 * server list. They then store their input in a static field and pass the parameterless GetList or
 * GetArchived to MultiServerUtils, which calls it for those servers. Those helpers read the static
 * field to build a Criteria, and DataPortal_Fetch uses the Criteria to choose one of three
 * queries. Because this handoff goes through shared static fields, the field has to be set before
 * the multi-server call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class UserNotificationList: BusinessListBase
        <UserNotificationList, UserNotificationInfo>
    {
        #region Business Methods
        /// <summary>
        /// These fields are shared by every list instance and every caller. _sourceServers caches
        /// server names, and the two date fields pass the fetch start date from the public methods
        /// to GetList and GetArchived.
        /// </summary>
        private static List<string> _sourceServers = new List<string>();
        private static DateTime _sourceServerLastRefresh;
        private static DateTime _archivedFromDate;
        private static DateTime? _mostRecentFetchUtc;

        /// <summary>
        /// Counts the items that have not been acknowledged.
        /// </summary>
        public int NotDismissedCount
        {
            get
            {
                if (this.Count > 0) {
                    return this.Count(i => !i.Acknowledged);
                }
                return 0;
            }
        }

        [Obsolete("Use LastUpdatedUtc going forward as it is more accurate than this property, and this property will be removed in a later revision")]
        public DateTime MostRecentRowTimeStampUTC
        {
            get
            {
                if (this.Count > 0)
                {
                    return this.Max(n => n.RowTimeStampUTC);
                }
                return DateTime.MinValue;                    
            }
        }


        /// <summary>
        /// The latest LastUpdatedUTC in the list, or DateTime.MinValue when the list is empty.
        /// GetNew uses it as the lower bound of the next fetch.
        /// </summary>
        public DateTime LastUpdatedUtc
        {
            get
            {
                if (this.Count > 0)
                {
                    return this.Max(n => n.LastUpdatedUTC);
                }
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Lower numbers mean higher priority here, so this returns the smallest Priority among
        /// unacknowledged items. For priorities 3 and 2 it returns 2. It returns 1 when nothing is
        /// left unacknowledged.
        /// </summary>
        public int HighestPriority
        {
            get
            {
                if (NotDismissedCount > 0)
                {
                    return this.Where(i => !i.Acknowledged).Min(n => n.Priority);
                }
                return 1;
            }
        }

        protected static void LoadSourceServers()
        {
            //Refresh our list at most every 60 minutes 
            bool isCorporate = UserIdentity.LoggedInUser.IsCorporateUser;
            // Only corporate or pharmacy users have their server list loaded. For other users it
            // keeps whatever it already holds, which is empty at first.
            bool isPharmacy = UserIdentity.LoggedInUser.IsPharmacyUser;
            if (isCorporate || isPharmacy)
            {
                // The last-refresh field starts at DateTime.MinValue, so the first call always
                // reloads. After that the list is rebuilt only when more than 60 minutes have
                // passed.
                if (_sourceServers == null || (DateTime.UtcNow - _sourceServerLastRefresh).TotalMinutes > 60)
                {
                    _sourceServers = new List<string>();
                    //Load our affiliated facilities so we can fetch data from multiple databases as necessary
                    AssistedLivingCenterList acl = isCorporate ? AssistedLivingCenterList.GetAffiliated(UserIdentity.LoggedInUser.OrganizationId, false) : AssistedLivingCenterList.Get(UserIdentity.LoggedInUser.OrganizationId, false);
                    if (acl != null) {
                        // Adds each facility's non-empty ServerGroup once, so a group shared by
                        // several facilities is queried only once.
                        foreach (string srvGroup in acl.Select(facility => facility.ServerGroup ?? "").Where(srvGroup => !String.IsNullOrEmpty(srvGroup) && !_sourceServers.Contains(srvGroup))) {
                            _sourceServers.Add(srvGroup);
                        }
                        //Add in the pharmacy user's server instance
                        if (isPharmacy && EnvironmentInfo.CurrentPharmacy.ServerInstance != null && !_sourceServers.Contains(EnvironmentInfo.CurrentPharmacy.ServerInstance)) {
                            _sourceServers.Add(EnvironmentInfo.CurrentPharmacy.ServerInstance);
                        }
                    }
                    _sourceServerLastRefresh = DateTime.UtcNow;
                }
            }
        }

        //The methods below are used solely by corporate/pharmacy users;
        //to retrieve their latest notifications via a cross-db call
        public static UserNotificationList Get()
        {
            LoadSourceServers();
            // Clearing the start date makes GetList ask for the whole list. Criteria later raises
            // MinValue to 1753-01-01.
            _mostRecentFetchUtc = DateTime.MinValue;
            return (UserNotificationList)MultiServerUtils.GetMultiServerData<UserNotificationList, UserNotificationInfo>(GetList, _sourceServers.ToArray());
        }

        //To get new notifications, we need to start with the latest list, find the max LastUpdated, and reach out to the servers to find any new ones
        //Returns the total number of notifications added, and reloads the notifications object
        public static int GetNew(ref UserNotificationList ulList)
        {
            LoadSourceServers();
            //Move our most recent LastUpdateUTC up to the passed in list
            _mostRecentFetchUtc = ulList.LastUpdatedUtc;
            // Queries the servers from the list's latest update onward. The result is merged below
            // rather than returned.
            var newNotifications = (UserNotificationList) MultiServerUtils.GetMultiServerData<UserNotificationList, UserNotificationInfo>(GetList, _sourceServers.ToArray());
            // Merges by Id: an unknown notification is added, and a known one is refreshed in
            // place so the caller's item objects stay the same.
            foreach (var item in newNotifications) {
                var nInfo = ulList.FirstOrDefault(n => n.Id == item.Id);
                if (nInfo == null) {
                    ulList.Add(item);
                } else {
                    //Don't just add in, we need to make sure the values are up-to-date
                    nInfo.ReloadValues(item);
                }
            }

            //Return the # affected
            return ulList.Count(r => r.LastUpdatedUTC > _mostRecentFetchUtc);
        }

        //Gets the notifications archived going back to the specified fromDate
        public static UserNotificationList GetArchived(DateTime fromDate)
        {
            LoadSourceServers();
            // Stored for the parameterless GetArchived, which the multi-server call invokes for
            // each server.
            _archivedFromDate = fromDate;
            return (UserNotificationList)MultiServerUtils.GetMultiServerData<UserNotificationList, UserNotificationInfo>(GetArchived, _sourceServers.ToArray());
        }

        protected static UserNotificationList GetArchived()
        {
            // The third argument selects the archive query in DataPortal_Fetch, with
            // _archivedFromDate as its start date.
            return DataPortal.Fetch<UserNotificationList>(new Criteria(UserIdentity.LoggedInUser.ContactGUID, _archivedFromDate, true));
        }

        protected static UserNotificationList GetList()
        {
            // A null start date is treated as DateTime.MinValue.
            var lastCheck = _mostRecentFetchUtc ?? DateTime.MinValue;
            return DataPortal.Fetch<UserNotificationList>(new Criteria(UserIdentity.LoggedInUser.ContactGUID, lastCheck));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
        }

        [Obsolete("Use the new Static method passing in the current list as the parameter")]
        public int GetNew()
        {
            var lastUpdate = this.LastUpdatedUtc;
            var newNotifications =
                DataPortal.Fetch<UserNotificationList>(new Criteria(UserIdentity.LoggedInUser.ContactGUID, this.LastUpdatedUtc));
            foreach (var item in newNotifications) {
                var nInfo = this.FirstOrDefault(n => n.Id == item.Id);
                if (nInfo == null) {
                    this.Add(item);
                } else {
                    nInfo.ReloadValues(item);
                }
            }
            return this.Count(r => r.LastUpdatedUTC > lastUpdate);
        }

        /// <summary>
        /// Passes the call to the notification itself, and the list is left as it is.
        /// </summary>
        public void Dismiss(UserNotificationInfo notification)
        {
            notification.Dismiss();
        }

        #endregion


        #region Data Access - Fetch

        /// <summary>
        /// Load UserNotificationList collection from database.
        /// </summary>
        protected void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = DBMgr.GetDBConnection()) {
                using (var cm = cn.CreateCommand()) {
                    cm.CommandType = CommandType.Text;
                    if (!criteria.GetArchived)
                    {
                        // Only the Criteria(Guid userNotificationId) constructor sets this ID, and
                        // that constructor leaves the contact and LastCheck at their defaults.
                        if (criteria.UserNotificationId != null)
                        {
                            cm.CommandText = GalsaNex.Objects.Properties.Resources.SQLGetNotificationListByID;
                            cm.BuildCommandParameters("@UserNotificationId", criteria.UserNotificationId.Value);
                        }
                        else
                        {
                            cm.CommandText = GalsaNex.Objects.Properties.Resources.SQLGetNotificationList;
                            cm.BuildCommandParameters("@ContactGuid", criteria.ContactGuid);
                            cm.BuildCommandParameters("@LastCheck", criteria.LastCheck);
                        }
                    }
                    else
                    {
                        cm.CommandText = GalsaNex.Objects.Properties.Resources.SQLGetUserNotificationArchiveList;
                        cm.BuildCommandParameters("@ContactGuid", criteria.ContactGuid);
                        cm.BuildCommandParameters("@LastCheck", criteria.LastCheck);
                    }
                    cm.Connection = cn;
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
                        while (dr.Read()) {
                            this.Add(new UserNotificationInfo(dr));
                        }
                    }
                }

                cn.Close();
            }

        }

        [Serializable]
        public class Criteria : MobileObject
        {
            private bool _getArchived;
            public bool GetArchived
            {
                get { return _getArchived; }
                set { _getArchived = value; }
            }

            private Guid _contactGuid;
            public Guid ContactGuid
            {
                get { return _contactGuid; }
            }

            private DateTime _lastCheck;
            public DateTime LastCheck
            {
                get { return _lastCheck; }
            }

            private Guid? _userNotificationId;
            public Guid? UserNotificationId
            {
                get { return _userNotificationId; }
            }

            private Criteria() {}

            /// <summary>
            /// getArchived defaults to false, so the two-argument form asks for current
            /// notifications.
            /// </summary>
            public Criteria(Guid contactGuid, DateTime lastCheck, bool getArchived = false)
            {
                _getArchived = getArchived;
                _contactGuid = contactGuid;

                //Make sure we aren't passing too old of a LastCheck in
                var minDate = new DateTime(1753, 1, 1);
                // Any earlier date is raised to 1753-01-01. For example, an empty list's
                // DateTime.MinValue is sent as that date.
                if (lastCheck < minDate)
                    lastCheck = minDate;

                _lastCheck = lastCheck;
            }

            public Criteria(Guid userNotificationId)
            {
                _getArchived = false;
                _userNotificationId = userNotificationId;
            }

            #region - System.Runtime.Serializable Methods

            /// <summary>
            /// Each field is registered under a fixed key, and the keys must match on both the
            /// sending and the receiving side.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false) {
                base.RegisterState(info, getState);

                GetOrSet(info, "_getArchived", ref _getArchived, getState);
                GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
                GetOrSet(info, "_lastCheck", ref _lastCheck, getState);
                GetOrSet(info, "_userNotificationId", ref _userNotificationId, getState);
            }
            #endregion

        }
        #endregion
    }
}
