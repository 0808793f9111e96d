using System;
using System.Runtime.Serialization;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// Reply of ISyncService.GetStatus. The server fills it; the client only passes it on.
    /// </summary>
    [Serializable]
    [DataContract]
    public class StatusCheckResult
    {
    }
}
