using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// The server's response package: one DataTable per synced table in Data (plus a "Validation"
    /// table when validation data is sent), the schema of the tables, the tables the client must
    /// rebuild, and the timestamp and schema version the client records once it has applied them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SyncronizationData
    {
        public SyncronizationData()
        {
            Data = new DataSet();
            SchemaTables = new List<SchemaTable>();
            ReinitializedTables = new List<string>();
        }

        [DataMember]
        public DataSet Data { get; set; }

        [DataMember]
        public List<SchemaTable> SchemaTables { get; set; }

        [DataMember]
        public List<string> ReinitializedTables { get; set; }

        [DataMember]
        public long LastSyncTimestamp { get; set; }

        [DataMember]
        public int SchemaVersion { get; set; }
    }
}
