using System;
using System.Collections.Generic;
using System.Data;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// The server's response package: one DataTable per synced table in Data (plus a "Validation"
    /// table when validation data is sent), the schema of the tables, the tables the client must
    /// rebuild, and the timestamp and schema version the client records once it has applied them.
    /// </summary>
    [Serializable]
    public class SyncronizationData
    {
        public SyncronizationData()
        {
            Data = new DataSet();
            SchemaTables = new List<SchemaTable>();
            ReinitializedTables = new List<string>();
        }

        public DataSet Data { get; set; }

        public List<SchemaTable> SchemaTables { get; set; }

        public List<string> ReinitializedTables { get; set; }

        public long LastSyncTimestamp { get; set; }

        public int SchemaVersion { get; set; }
    }
}
