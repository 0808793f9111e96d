/*
 * Declares sync state properties: a last sync timestamp, schema and client versions, partition,
 * session and transaction ids, a SyncMessage with text, reinit table names and a long per table
 * name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalsaNex.Sync.Core
{
    public interface IKnowledge
    {
        long LastSyncTimeStamp { get; set; }

        int SchemaVersion { get; set; }

        Version ClientVersion { get; set; }

        Guid PartitionGuid { get; set; }

        SyncMessage SyncMessage { get; set; }

        string Message { get; set; }

        List<string> ReinitTables { get; set; }

        Dictionary<string, long> Tables { get; set; }

        Guid SessionID { get; set; }

        Guid TransactionId { get; set; }
    }
}
