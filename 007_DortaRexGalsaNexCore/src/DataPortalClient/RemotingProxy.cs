/*
 * Forwards each data portal call through .NET Remoting to the RemotingPortal at
 * AppConfig.DataPortalURL, and returns its DataPortalResult as it is, so DataPortal reads any
 * server error from ErrorData.
 */
using System;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Core.Server.Hosts;

namespace DortaRex.GalsaNex.Core.DataPortalClient
{
    /// <summary>
    /// Calls a RemotingPortal at the data portal URL through .NET Remoting.
    /// </summary>
    public class RemotingProxy : IDataPortalProxy
    {
        /// <summary>
        /// This is built anew on every access and rereads DataPortalURL, so a changed URL applies
        /// to the next call.
        /// </summary>
        private IDataPortalServer Portal
        {
            get { return (IDataPortalServer)Activator.GetObject(typeof(RemotingPortal), AppConfig.DataPortalURL); }
        }

        /// <summary>
        /// Because this is true, DataPortal applies criteria and command timeouts to calls through
        /// this proxy.
        /// </summary>
        public bool IsServerRemote
        {
            get { return true; }
        }

        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            return Portal.Create(objectType, criteria, context);
        }

        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            return Portal.Fetch(objectType, criteria, context);
        }

        public DataPortalResult Update(object obj, DataPortalContext context)
        {
            return Portal.Update(obj, context);
        }

        public DataPortalResult Delete(object criteria, DataPortalContext context)
        {
            return Portal.Delete(criteria, context);
        }
    }
}
