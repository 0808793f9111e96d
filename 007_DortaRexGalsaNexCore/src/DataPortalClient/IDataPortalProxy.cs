using DortaRex.GalsaNex.Core.Server;

namespace DortaRex.GalsaNex.Core.DataPortalClient
{
    /// <summary>
    /// The client's way to a data portal server.
    /// </summary>
    public interface IDataPortalProxy : IDataPortalServer
    {
        bool IsServerRemote { get; }
    }
}
