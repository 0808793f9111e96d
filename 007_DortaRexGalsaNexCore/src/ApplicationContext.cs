using System;
using System.Security.Principal;
using System.Threading;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// The logged-in principal and the data portal address, for the whole application.
    /// </summary>
    public static class ApplicationContext
    {
        private static IPrincipal _user;

        /// <summary>
        /// The principal the data portal hands to the server; a desktop program has one user at a
        /// time, so it is kept for every thread, and also set on the current one.
        /// </summary>
        public static IPrincipal User
        {
            get { return _user ?? Thread.CurrentPrincipal; }
            set
            {
                _user = value;
                if (value != null) Thread.CurrentPrincipal = value;
            }
        }

        public static Uri DataPortalUrl
        {
            get { return new Uri(AppConfig.DataPortalURL); }
        }

        /// <summary>
        /// Connections allowed at once to the data portal host ("ConnectionLimit", default 10).
        /// </summary>
        public static int ConnectionLimit
        {
            get
            {
                int limit;
                return int.TryParse(AppConfig.GetConfigValue("ConnectionLimit", "10"), out limit) ? limit : 10;
            }
        }
    }
}
