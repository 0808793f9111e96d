/*
 * Lists client application releases fetched through DataPortal with ListCriteria filters. One
 * static Get returns a given app's releases and the other returns a single release by id. Add
 * creates an item with AddNew and binds it to its ClientApp through ClientAppRelease.Init.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

using DortaRex.GalsaNex.Objects.Business.Base;

// ReSharper disable once CheckNamespace
namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
    [Serializable]
    public class ClientAppReleases : BusinessListBase<ClientAppReleases, ClientAppRelease>
    {
        protected override bool MarkItemsAsChildren => false;

        #region Constructors

        /// <summary>
        /// Private, so lists come only from the static methods; AllowEdit and AllowNew start false.
        /// </summary>
        private ClientAppReleases()
        {
            //To force use of factory methods
            AllowEdit = AllowNew = false;
        }

        #endregion

        #region GetClientAppReleases

        /// <summary>
        /// IsDeleted must equal !activeOnly, so true returns only undeleted releases and false
        /// returns only deleted ones, not both. StartDate must be later than today's midnight two
        /// years back, and rows are sorted by StartDate.
        /// </summary>
        public static ClientAppReleases Get(Guid clientAppId, bool activeOnly)
        {
            ListCriteria criteria = new ListCriteria(typeof(ClientAppReleases))
            {
                Filter = ExtraFilter.And(ExtraFilter.Equals("ClientAppId", clientAppId),
                    ExtraFilter.Equals("IsDeleted", !activeOnly),
                    ExtraFilter.GreaterThan("StartDate", DateTime.Today.AddYears(-2))
                    )
            };
            criteria.Sorting = ExtraFilter.SortBy(Columns.StartDate);
            return DataPortal.Fetch<ClientAppReleases>(criteria);
        }

        #endregion

        #region GetClientAppReleases

        public static ClientAppRelease Get(Guid clientAppReleaseId)
        {
            ClientAppReleases releases = DataPortal.Fetch<ClientAppReleases>(new ListCriteria(typeof(ClientAppReleases))
            {
                Filter = ExtraFilter.Equals("Id", clientAppReleaseId)
            });
            // Returns null when the fetch gives null or an empty list; otherwise returns the first
            // row.
            if(releases == null || releases.Count == 0)
                return null;
            return releases[0];
        }

        #endregion

        public ClientAppRelease Add(ClientApp clientApp)
        {
            // Rejects a null app before AddNew, since Init would otherwise store an empty id on a
            // new item.
            if (clientApp == null)
                throw new ArgumentNullException(nameof(clientApp));
            ClientAppRelease release = AddNew();
            release.Init(clientApp);
            return release;
        }

        #region Mobile Object Overrides


        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion
    }
}
