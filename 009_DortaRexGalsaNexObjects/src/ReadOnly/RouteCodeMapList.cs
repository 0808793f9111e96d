using System;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Contains RouteCode and their frequency
    /// </summary>
    [Serializable()]
    public class RouteCodeMapList :  ValmenexHibernateROBusinessListBase<RouteCodeMapList, RouteCodeMapInfo>
    {
        /// <summary>
        /// RouteCodes can be changed by Active Directory, so we need to allow the chance to expire
        /// and fetch new ones from the db.
        /// </summary>
        static DateTime _routeCodesLoaded = DateTime.MinValue;

        /// <summary>
        /// One cached list for the whole process, shared by all callers of Get.
        /// </summary>
        static RouteCodeMapList _map;

        #region Factory Methods
        private RouteCodeMapList()
        {
        }

        /// <summary>
        /// RouteCodes can be changed by Active Directory, so we are forcing 30 min expiration
        /// and fetching new ones from the db.
        /// </summary>
        /// <returns></returns>
        public static RouteCodeMapList Get()
        {
            // Refetches on first use or once more than 30 minutes have passed since the last load;
            // for example, a list loaded at 10:00 is reused until just after 10:30.
            if (_map == null || (DateTime.Now - _routeCodesLoaded).TotalMinutes > 30)
            {
                _map = DataPortal.Fetch<RouteCodeMapList>(new ListCriteria(typeof(RouteCodeMapList)));
                // The load time is stored only after the fetch returns, so a failed fetch leaves
                // the old time and the next call tries again.
                _routeCodesLoaded = DateTime.Now;
            }
            return _map;
        }
        #endregion

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
