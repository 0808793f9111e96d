using System;

namespace DortaRex.GalsaNex.Core.Offline
{
    /// <summary>
    /// What the offline proxy asks of the program: whether the server answers, and whether the
    /// local data matches the server's.
    /// </summary>
    public interface IPingHandler
    {
        bool Ping(Guid? subscriptionGuid, int timeoutSeconds);
        bool ValidateData(int timeoutSeconds, ref string errorMsg);
    }
}
