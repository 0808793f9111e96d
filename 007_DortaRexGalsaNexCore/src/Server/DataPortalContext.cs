/*
 * Carries the caller's principal, its culture and UI culture names and a remote flag to the
 * server, and travels through MobileFormatter by registering those four fields. The cultures are
 * taken from the constructing thread. Apply, which SimpleDataPortal calls before each operation,
 * puts them and the principal on the server thread only when the call is remote.
 */
using System;
using System.Globalization;
using System.Security.Principal;
using System.Threading;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Server
{
    /// <summary>
    /// What the client hands to the server with each call: its principal and cultures, and
    /// whether the call crosses to a remote server.
    /// </summary>
    [Serializable]
    public class DataPortalContext : MobileObject
    {
        private IPrincipal _principal;
        private bool _remotePortal;
        private string _clientCulture;
        private string _clientUICulture;

        /// <summary>
        /// Used by MobileFormatter, which creates objects through non-public parameterless
        /// constructors before SetState fills their fields.
        /// </summary>
        private DataPortalContext() { }

        public DataPortalContext(IPrincipal principal, bool isRemotePortal)
        {
            _principal = principal;
            _remotePortal = isRemotePortal;
            // Culture names rather than CultureInfo objects travel as plain strings; the invariant
            // culture has an empty name, which Apply skips.
            _clientCulture = Thread.CurrentThread.CurrentCulture.Name;
            _clientUICulture = Thread.CurrentThread.CurrentUICulture.Name;
        }

        public IPrincipal Principal
        {
            get { return _principal; }
        }

        public bool IsRemotePortal
        {
            get { return _remotePortal; }
        }

        public string ClientCulture
        {
            get { return _clientCulture; }
        }

        public string ClientUICulture
        {
            get { return _clientUICulture; }
        }

        /// <summary>
        /// On a remote server, takes over the client's principal and cultures for this thread.
        /// </summary>
        internal void Apply()
        {
            // A local context leaves the thread's user and cultures untouched.
            if (!_remotePortal) return;
            if (_principal != null) ApplicationContext.User = _principal;
            if (!string.IsNullOrEmpty(_clientCulture))
                Thread.CurrentThread.CurrentCulture = new CultureInfo(_clientCulture);
            if (!string.IsNullOrEmpty(_clientUICulture))
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(_clientUICulture);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Each name must match between writing and reading. _principal is encoded by
            // MobileFormatter, so unless it is a mobile object its type must be [Serializable] or
            // writing throws.
            GetOrSet(info, "_principal", ref _principal, getState);
            GetOrSet(info, "_remotePortal", ref _remotePortal, getState);
            GetOrSet(info, "_clientCulture", ref _clientCulture, getState);
            GetOrSet(info, "_clientUICulture", ref _clientUICulture, getState);
        }
    }
}
