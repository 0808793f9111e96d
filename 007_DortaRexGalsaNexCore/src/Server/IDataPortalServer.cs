using System;

namespace DortaRex.GalsaNex.Core.Server
{
    /// <summary>
    /// The four data portal operations, as a server (or a proxy to one) carries them out.
    /// </summary>
    public interface IDataPortalServer
    {
        DataPortalResult Create(Type objectType, object criteria, DataPortalContext context);
        DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context);
        DataPortalResult Update(object obj, DataPortalContext context);
        DataPortalResult Delete(object criteria, DataPortalContext context);
    }
}
