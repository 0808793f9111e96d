using System;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// A failed or server-refused sync, with the sync state it happened in; the program posts it to
    /// the server's sync error log. Knowledge or statistics may be missing when the sync failed
    /// before they were built.
    /// </summary>
    public class MedSyncExceptionArgs : EventArgs
    {
        public MedSyncExceptionArgs(Knowledge knowledge, SyncStatistics statistics, Exception error)
        {
            Error = error;
            if (knowledge != null)
            {
                TransactionId = knowledge.TransactionId;
                SessionGUID = knowledge.SessionID;
                LastSyncTimeStamp = knowledge.LastSyncTimeStamp;
                SchemaVersion = knowledge.SchemaVersion;
                ClientVersion = knowledge.ClientVersion?.ToString();
                PartitionGuid = knowledge.PartitionGuid;
            }

            if (statistics != null)
            {
                if (TransactionId == Guid.Empty) TransactionId = statistics.TransactionId;
                if (SessionGUID == Guid.Empty) SessionGUID = statistics.SessionGuid;
            }

            Message = error != null ? error.Message : knowledge?.Message;
        }

        public Exception Error { get; private set; }

        public Guid TransactionId { get; private set; }

        public Guid SessionGUID { get; private set; }

        public long LastSyncTimeStamp { get; private set; }

        public int SchemaVersion { get; private set; }

        public string ClientVersion { get; private set; }

        public Guid PartitionGuid { get; private set; }

        public bool IsError => Error != null;

        public string Message { get; private set; }
    }
}
