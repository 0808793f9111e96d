/*
 * Loads the notification rules for one organization id. Get hands a Criteria holding the id to
 * DataPortal.Fetch. DataPortal_Fetch runs the SQL stored in the SQLGetNotificationRuleList
 * resource with that id bound to @ORGID, and builds a NotificationRule from each row through its
 * reader constructor.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    [Serializable]
    public class NotificationRules : BusinessListBase<NotificationRules, NotificationRule>
    {

        #region Initialization

        /// <summary>
        /// Private, so callers get lists only through Get.
        /// </summary>
        private NotificationRules()
        { /* Require use of factory methods */ }
        #endregion

        #region Business Logic

        /// <summary>
        /// Returns false, so the base list does not treat the rules it holds as child objects.
        /// </summary>
        protected override bool MarkItemsAsChildren { get { return false; } }

        #endregion

        #region "Factory"


        public static NotificationRules Get(int orgId)
        {
            return DataPortal.Fetch<NotificationRules>(new Criteria(orgId));
        }

        protected void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed events are switched off while rows are added and back on once the
            // reader is done, so listeners are not notified once per row.
            RaiseListChangedEvents = false;
            using (var cnn = DBMgr.GetDBConnection())
            using (var cmd = cnn.CreateCommand())
            {
                cmd.CommandText = Resources.SQLGetNotificationRuleList;
                cmd.CommandType = CommandType.Text;

                Utils.Database.BuildCommandParameters(cmd, "@ORGID", criteria.OrgId);

                using (var reader = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (reader.Read())
                    {
                        Add(new NotificationRule(reader));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        #region Serialization
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion Serialization

        #region Critieria

        [Serializable]
        public class Criteria : MobileObject
        {
            private int _orgId;

            public int OrgId
            {
                get { return _orgId; }
                private set { _orgId = value; }
            }

            public Criteria(int orgId)
            {
                OrgId = orgId;
            }

            /// <summary>
            /// Private, so code outside this class can build a Criteria only by passing an
            /// organization id.
            /// </summary>
            private Criteria()
            { /* Require use of factory methods */ }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                // Carries the organization id through serialization under the key "_orgId".
                GetOrSet(info, "_orgId", ref _orgId, getState);

            }
        }

        #endregion // Criteria
    }
}
