/*
 * Loads all notification condition types, or only those whose minimum client version the running
 * application meets, into a read-only list. The static Get and GetByClientVersion methods go
 * through DataPortal, which calls the matching DataPortal_Fetch overload. The version overload
 * carries the client version in a Criteria object. Each fetch unlocks the list, adds one
 * NotificationConditionTypeInfo per row, and locks it again. Find then looks items up by name.
 */
using System;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class NotificationConditionTypeList : ValmenexHibernateROBusinessListBase<NotificationConditionTypeList, NotificationConditionTypeInfo>
    {
        #region Constructors
        public NotificationConditionTypeList()
        {
        }
        #endregion
        #region Public DataPortal methods

        /// <summary>
        /// Fetches every row, with no version filtering.
        /// </summary>
        public static NotificationConditionTypeList Get()
        {
            return DataPortal.Fetch<NotificationConditionTypeList>();
        }

        /// <summary>
        /// Sends the running application's version as a string, so the fetch can leave out
        /// condition types that need a newer client.
        /// </summary>
        public static NotificationConditionTypeList GetByClientVersion()
        {
            return DataPortal.Fetch<NotificationConditionTypeList>(
                new Criteria(EnvironmentInfo.ApplicationVersion.ToString()));
        }

        /// <summary>
        /// Compares names without regard to case and returns the first match, or null when none
        /// exists.
        /// </summary>
        public NotificationConditionTypeInfo Find(string conditionName)
        {
            return this.FirstOrDefault(c => c.Name.Equals(conditionName, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region Private DataPortal methods
        protected void DataPortal_Fetch()
        {
            string selectCommand = GalsaNex.Objects.Properties.Resources.SQLGetNotificationConditionType;

            using (IDbConnection cn = DBMgr.GetDBConnection()) {
                using (IDbCommand cm = cn.CreateCommand()) {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = selectCommand;

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The list is read-only outside loading, so it has to be unlocked for Add
                        // and locked again after the last row.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            this.Add(new NotificationConditionTypeInfo(dr));
                        }
                        IsReadOnly = true;
                    }
                }
            }
        }

        protected void DataPortal_Fetch(Criteria criteria)
        {
            string selectCommand = GalsaNex.Objects.Properties.Resources.SQLGetNotificationConditionTypeByVersion;

            using (IDbConnection cn = DBMgr.GetDBConnection()) {
                using (IDbCommand cm = cn.CreateCommand()) {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = selectCommand;

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            // Reads MinClientVersion from the row to decide whether to add it. A
                            // row that is not compatible is never constructed.
                            if (IsVersionCompatible(criteria.ClientVersion, dr["MinClientVersion"]))
                            {
                                this.Add(new NotificationConditionTypeInfo(dr));
                            }
                        }
                        IsReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the row has no minimum version. It returns false when the client
        /// version is null. Otherwise it compares both strings as System.Version values: a client
        /// at 2.1.0 passes a minimum of 2.0.5 but fails one of 2.2. A string that is not a valid
        /// version makes the Version constructor throw.
        /// </summary>
        private bool IsVersionCompatible(string clientVersion, object dataVersion)
        {
            if (dataVersion == null || String.IsNullOrEmpty(dataVersion.ToString()))
            {
                return true;
            }
            if (clientVersion == null)
            {
                return false;
            }
            var check = new Version(clientVersion);
            var minVersion = new Version(dataVersion.ToString());
            return check.CompareTo(minVersion) >= 0;
        }
        #endregion

        #region Mobile methods
        protected override void RegisterState(SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
        }

        /// <summary>
        /// Carries the client version string across the data portal to DataPortal_Fetch(Criteria).
        /// </summary>
        [Serializable]
        public class Criteria : MobileObject
        {
            private string _clientVersion;
            public string ClientVersion
            {
                get { return _clientVersion; }
                private set { _clientVersion = value; }
            }

            #region Constructors
            private Criteria() {}

            public Criteria(string clientVersion)
            {
                _clientVersion = clientVersion;
            }

            #endregion
            #region Mobile Object Overrides

            protected override void RegisterState(SerializationInfo info, bool getState = false) {
                base.RegisterState(info, getState);

                // The key "_clientVersion" must match on both the sending and the receiving side.
                GetOrSet(info, "_clientVersion", ref _clientVersion, getState);
            }
            #endregion
        }
        #endregion
    }
}
