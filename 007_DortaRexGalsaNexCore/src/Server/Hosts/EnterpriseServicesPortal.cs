using System;

namespace DortaRex.GalsaNex.Core.Server.Hosts
{
    /// <summary>
    /// The data portal as a component that EnterpriseServicesProxy gets for each call and disposes
    /// after it; it runs the calls in the process that hosts it.
    /// </summary>
    public class EnterpriseServicesPortal : IDataPortalServer, IDisposable
    {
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

        public void Dispose()
        {
        }
    }
}
