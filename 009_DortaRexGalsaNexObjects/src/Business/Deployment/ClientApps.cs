/*
 * Read-only list of client applications loaded through DataPortal. Get() fetches every row with an
 * unfiltered ListCriteria, while Get(Guid) filters on Id and returns the first match or null.
 * ClientAppRelease.ClientApp uses the second form to fill its cache.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

// ReSharper disable once CheckNamespace
namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
    [Serializable]
    public class ClientApps : ValmenexHibernateROBusinessListBase<ClientApps, ClientApp>
    {

        #region Constructors

        /// <summary>
        /// Private, so lists come only from the static Get methods.
        /// </summary>
        private ClientApps()
        {
            //To force use of factory methods
        }

        #endregion

        #region Factory Methods

        public static ClientApps Get()
        {
            return DataPortal.Fetch<ClientApps>(new ListCriteria(typeof(ClientApps)));
        }

        public static ClientApp Get(Guid clientAppId)
        {
            ClientApps apps = DataPortal.Fetch<ClientApps>(new ListCriteria(typeof(ClientApps))
            {
                Filter = ExtraFilter.Equals("Id", clientAppId)
            });
            if (apps == null || apps.Count == 0)
                return null;
            return apps[0];
        }

        #endregion

        #region Mobile Object Overrides


        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion

    }
}
