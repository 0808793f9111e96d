/*
 * Read-only list of OrganizationReleaseInfo items fetched by client app id and release id. Get
 * passes a ClientAppCriteria through DataPortal.Fetch, and DataPortal_Fetch runs the SQL statement
 * stored in the project resources with those two ids as parameters, adding one item per returned
 * row.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Deployment;

namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
    [Serializable]
    public class OrganizationReleaseInfoList : ValmenexHibernateROBusinessListBase<OrganizationReleaseInfoList, OrganizationReleaseInfo>
    {
        public static OrganizationReleaseInfoList Get(Guid clientAppId, Guid clientAppReleaseId)
        {
            return DataPortal.Fetch<OrganizationReleaseInfoList>(new ClientAppCriteria { ClientAppId = clientAppId, ClientAppReleaseId = clientAppReleaseId });
        }

        /// <summary>
        /// The criteria object carried by the data portal. RegisterState lists both ids so that
        /// they travel with it.
        /// </summary>
        [Serializable]
        internal class ClientAppCriteria : MobileObject
        {
            Guid _clientAppId;
            Guid _clientAppReleaseId;

            public Guid ClientAppId { get { return _clientAppId; } set { _clientAppId = value; } }
            public Guid ClientAppReleaseId { get { return _clientAppReleaseId; } set { _clientAppReleaseId = value; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_clientAppId", ref this._clientAppId, getState);
                GetOrSet(info, "_clientAppReleaseId", ref this._clientAppReleaseId, getState);
            }
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // The list is unlocked only while rows are added. The finally block locks it again
                // even if the query or a row constructor throws, in which case any rows already
                // added stay in the list.
                this.IsReadOnly = false;
                var crit = (ClientAppCriteria)criteria;
                string stmt = Objects.Properties.Resources.SQLGetOrganizationReleaseInfo;

                // The array alternates names and values, pairing @ClientAppId and @ReleaseId with
                // the criteria ids.
                object[] parameters = new object[]{
                                                    "@ClientAppId",crit.ClientAppId,
                                                    "@ReleaseId",crit.ClientAppReleaseId
                                                  };

                foreach (var rotor in Utils.Database.GetSqlData(Core.DBConnectionGroup.Default, stmt, parameters))
                {
                    this.Add(new OrganizationReleaseInfo(rotor));
                }
            }
            finally
            {
                this.IsReadOnly = true;
            }
        }

        /// <summary>
        /// This list adds no state of its own, so only the base state is registered.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
