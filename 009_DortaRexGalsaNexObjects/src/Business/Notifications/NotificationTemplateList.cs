using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using Database = DortaRex.GalsaNex.Objects.Utils.Database;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    /// <summary>
    /// Read only list view of notification templates.
    /// </summary>
    [Serializable]
    [global::DortaRex.GalsaNex.Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public partial class NotificationTemplateList : ValmenexHibernateROBusinessListBase<NotificationTemplateList, NotificationTemplateInfo>
    {
        #region Business Methods

        public static NotificationTemplateList Get()
        {
            // Uses the facility's organization when a facility is selected and falls back to the
            // current organization otherwise; both null throws before any fetch.
            int orgId = EnvironmentInfo.CurrentFacility == null ? EnvironmentInfo.CurrentOrganization.OrganizationId : EnvironmentInfo.CurrentFacility.OrganizationId;

            // The empty org type goes to @ORGTYPE unchanged, so what it selects depends on the
            // stored SQL, not on this method.
            return DataPortal.Fetch<NotificationTemplateList>(new Criteria(string.Empty, orgId)
            {
                ClientVersion = EnvironmentInfo.ApplicationVersion
            });
        }

        /// <summary>
        /// Caller chooses the organization and type; the client version still comes from the
        /// running application, so templates are filtered for this client.
        /// </summary>
        public static NotificationTemplateList Get(int orgId, string orgType)
        {
            return DataPortal.Fetch<NotificationTemplateList>(new Criteria(orgType, orgId)
            {
                ClientVersion = EnvironmentInfo.ApplicationVersion
            });
        }

        public List<string> Categories
        {
            get
            {
                // Order follows the first occurrence of each category in the list; a null category
                // survives as one null entry.
                return this.Select(o => o.Category).Distinct().ToList();
            }
        }

        public List<NotificationTemplateInfo> GetTemplatesForCategory(string category)
        {
            // Matching is exact and case-sensitive; a null category matches templates with a null
            // Category, and an unknown category gives an empty list.
            return this.Where(t => string.Equals(t.Category, category)).Select(t => t).ToList();
        }


        protected void DataPortal_Fetch(Criteria criteria)
        {
            // The query text is kept in the resources file, so changing parameter names means
            // editing both places.
            string sql = Properties.Resources.SQLGetNotificationTemplateList;

            using (System.Data.IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (System.Data.IDbCommand command = cn.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = sql;

                    // Parameter names must match the placeholders in the resource SQL exactly.
                    Database.BuildCommandParameters(command, "@ORGID", criteria.OrgId);
                    Database.BuildCommandParameters(command, "@ORGTYPE", criteria.OrgType);


                    // SafeDataReader wraps the raw reader; disposing it ends the read before the
                    // command and connection are disposed.
                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        // The list is read only to callers, so it is unlocked only while rows are
                        // added and locked again afterward.
                        this.IsReadOnly = false;
                        while (dr.Read())
                        {
                            // Only include datasets that are compatible with the current release
                            if (IsVersionCompatible(criteria.ClientVersion, dr["MinClientVersion"]))
                            {
                                this.Add(new NotificationTemplateInfo(dr));
                            }
                        }
                        // If a row throws during the loop this line is skipped and the list stays
                        // writable.
                        this.IsReadOnly = true;
                    }
                }
            }
        }


        /// <summary>
        /// Test to see if dataVersion should be compatible with the clientVersion.
        /// <br><b>1. If the data version is blank, this test will return true.</b></br>
        /// <br><b>2. If the client version is blank (or not supplied) this will return false.</b></br>
        /// </summary>
        /// <param name="clientVersion"></param>
        /// <param name="dataVersion"></param>
        /// <returns></returns>
        private bool IsVersionCompatible(string clientVersion, object dataVersion)
        {
            // If the data version isn't supplied, assume it will work with all clients.
            if (dataVersion == null || string.IsNullOrEmpty(dataVersion.ToString()) || !dataVersion.ToString().Contains('.'))
                return true;

            // If we're expecting a client version check, but the client hasn't supplied this version, disable
            //  this data source.
            if (clientVersion == null)
                return false;

            // Convert string into version objects.
            Version cv = new Version(clientVersion);
            // Both strings must parse as System.Version; text like "1.x" throws here and aborts
            // the whole fetch. A value without a dot was already let through above.
            Version dataCode = new Version(dataVersion.ToString());

            // Compares part by part, e.g. client 4.10.0 against data 4.9 passes since 10 > 9,
            // which a string compare would get wrong.
            return cv.CompareTo(dataCode) >= 0;
        }
        #endregion // Data Access

        /// <summary>
        /// Register the current state of the law for this object.  This method (auto-generated for SAF) is only used for Silverlight.. ignore!
        /// </summary>
        /// <param name="getState"></param>
        /// <returns></returns>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // No fields of its own; the list items are handled by the base.
            base.RegisterState(info, getState);
        }
    }
}
