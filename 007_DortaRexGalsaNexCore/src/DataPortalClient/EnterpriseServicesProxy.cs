using System;
using DortaRex.GalsaNex.Core.Server;

namespace DortaRex.GalsaNex.Core.DataPortalClient
{
    /// <summary>
    /// Implements an EnterpriseServices (COM+)
    /// proxy for the DataPortal.
    /// </summary>
    public abstract class EnterpriseServicesProxy : IDataPortalProxy, IDataPortalServer
    {
        /// <summary>
        /// Returns the server-side DataPortal object.
        /// </summary>
        protected abstract Server.Hosts.EnterpriseServicesPortal GetServerObject();

        /// <summary>
        /// Gets a value indicating whether the proxy
        /// object is communicating with a remote server.
        /// </summary>
        public virtual bool IsServerRemote
        {
            get
            {
                // here we might not really be remote, but COM+
                // interception always makes this object appear
                // remote
                return true;
            }
        }

        /// <summary>
        /// Calls the server-side DataPortal.Create method.
        /// </summary>
        /// <param name="objectType">
        /// Type of business object to create.
        /// </param>
        /// <param name="criteria">Object-specific criteria.</param>
        /// <param name="context">Context data from the client.</param>
        public virtual DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            // Each call gets its own server object and disposes it afterward, so an override of
            // GetServerObject should not return an instance that other calls still use.
            Server.Hosts.EnterpriseServicesPortal portal = GetServerObject();
            try
            {
                return portal.Create(objectType, criteria, context);
            }
            finally
            {
                // This runs whether the server call returns or throws, so the serviced component
                // is released promptly rather than left for finalization.
                if (portal != null) portal.Dispose();
            }
        }

        /// <summary>
        /// Calls the server-side DataPortal.Fetch method.
        /// </summary>
        /// <param name="objectType">
        /// Type of business object to fetch.
        /// </param>
        /// <param name="criteria">Object-specific criteria.</param>
        /// <param name="context">Context data from the client.</param>
        public virtual DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            Server.Hosts.EnterpriseServicesPortal portal = GetServerObject();
            try
            {
                // Same get, call and dispose pattern as Create.
                return portal.Fetch(objectType, criteria, context);
            }
            finally
            {
                if (portal != null) portal.Dispose();
            }
        }

        /// <summary>
        /// Calls the server-side DataPortal.Update method.
        /// </summary>
        /// <param name="obj">A reference to the object being updated.</param>
        /// <param name="context">Context data from the client.</param>
        public virtual DataPortalResult Update(object obj, DataPortalContext context)
        {
            Server.Hosts.EnterpriseServicesPortal portal = GetServerObject();
            try
            {
                // Same get, call and dispose pattern as Create. The object is passed to the server
                // as given.
                return portal.Update(obj, context);
            }
            finally
            {
                if (portal != null) portal.Dispose();
            }
        }

        /// <summary>
        /// Calls the server-side DataPortal.Delete method.
        /// </summary>
        /// <param name="criteria">Object-specific criteria.</param>
        /// <param name="context">Context data from the client.</param>
        public virtual DataPortalResult Delete(object criteria, DataPortalContext context)
        {
            Server.Hosts.EnterpriseServicesPortal portal = GetServerObject();
            try
            {
                // Same get, call and dispose pattern as Create.
                return portal.Delete(criteria, context);
            }
            finally
            {
                if (portal != null) portal.Dispose();
            }
        }

    }
}
