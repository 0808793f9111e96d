/*
 * Gives the client a new comb GUID as its session id and passes that same value to the offline
 * monitor.
 */
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Common
{
    public static class ClientSessionIdReseter
    {
        public static void RessetSessionId()
        {
            ClientSessionData.CurrentSessionGUID = Database.GenerateCombGUID();
            GalsaNex.Objects.Offline.OfflineMonitor.ResetSessionGuid(ClientSessionData.CurrentSessionGUID);
        }
    }
}
