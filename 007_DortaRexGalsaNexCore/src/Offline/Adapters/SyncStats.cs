/*
 * Serializable record of sync timestamps, a nullable pending-change count and the last sync result
 * text.
 */
using System;

namespace DortaRex.GalsaNex.Core.Offline.Adapters {
    [Serializable()]
    public class SyncStats {
        public DateTime? SyncAttemptDateTime;
        public DateTime? SyncCompleteDateTime;
        public DateTime? ValidateDateTime;
        public int? PendingChangesCount;
        public string LastSyncResult;
    }
}
