using System;
using System.Collections;
using System.Linq;
using System.Runtime.ExceptionServices;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Server;

namespace DortaRex.GalsaNex.Core.DataPortalClient
{
    /// <summary>
    /// Runs the data portal in this process. A failing DataPortal_ method throws its own exception
    /// to the caller. With cloneOnUpdate, an update works on a copy, so a failed save leaves the
    /// caller's object as it was.
    /// </summary>
    public class LocalProxy : IDataPortalProxy
    {
        private readonly bool _cloneOnUpdate;
        private readonly SimpleDataPortal _portal = new SimpleDataPortal();

        public LocalProxy(bool cloneOnUpdate)
        {
            _cloneOnUpdate = cloneOnUpdate;
        }

        public bool IsServerRemote
        {
            get { return false; }
        }

        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            return Run(() => _portal.Create(objectType, criteria, context));
        }

        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            return Run(() => _portal.Fetch(objectType, criteria, context));
        }

        public DataPortalResult Update(object obj, DataPortalContext context)
        {
            if (_cloneOnUpdate) obj = ObjectCloner.Clone(obj);
            return Run(() => _portal.Update(obj, context));
        }

        public DataPortalResult Delete(object criteria, DataPortalContext context)
        {
            return Run(() => _portal.Delete(criteria, context));
        }

        private static DataPortalResult Run(Func<DataPortalResult> call)
        {
            try
            {
                DataPortalResult result = call();
                // A remote portal's caller reads each result back deserialized (OnDeserialized raised on it and on a list's
                // items, as 009's TreatmentSchedule takes its description to log a change from); the local one does the same.
                foreach (object item in new[] { result.ReturnObject }.Concat((result.ReturnObject as IEnumerable)?.Cast<object>() ?? new object[0]))
                    (item as BusinessBase)?.OnDeserializedInternal();
                return result;
            }
            catch (Server.DataPortalException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
