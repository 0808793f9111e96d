/*
 * Exposes SimpleDataPortal to .NET Remoting. As a MarshalByRefObject it is reached through a
 * proxy, so each call runs in the hosting process. Every operation goes through
 * WebServicePortal.Guard, which turns any exception, SimpleDataPortal's DataPortalException
 * included, into a DataPortalResult carrying ErrorInfo, so callers check ErrorData instead of
 * catching.
 */
using System;

namespace DortaRex.GalsaNex.Core.Server.Hosts
{
    /// <summary>
    /// The data portal as a .NET Remoting server object (RemotingPortal.rem). A failure goes back
    /// as the result's error data.
    /// </summary>
    public class RemotingPortal : MarshalByRefObject, IDataPortalServer
    {
        /// <summary>
        /// SimpleDataPortal holds no fields, so one instance serves every call on this object.
        /// </summary>
        private readonly SimpleDataPortal _portal = new SimpleDataPortal();

        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            return WebServicePortal.Guard(() => _portal.Create(objectType, criteria, context));
        }

        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            return WebServicePortal.Guard(() => _portal.Fetch(objectType, criteria, context));
        }

        public DataPortalResult Update(object obj, DataPortalContext context)
        {
            return WebServicePortal.Guard(() => _portal.Update(obj, context));
        }

        public DataPortalResult Delete(object criteria, DataPortalContext context)
        {
            return WebServicePortal.Guard(() => _portal.Delete(criteria, context));
        }
    }
}
