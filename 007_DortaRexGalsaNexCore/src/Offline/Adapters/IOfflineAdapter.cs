/*
 * Contract for the local database used for offline work: its connection string and file, schema
 * and data revision checks, client indexes and stored sync statistics.
 */
using System;
using DortaRex.GalsaNex.Core.Data;
using ClientDatabaseType = DortaRex.GalsaNex.Core.Offline.SyncDbType;

namespace DortaRex.GalsaNex.Core.Offline.Adapters
{
    public interface IOfflineAdapter
    {
        string ConnectionString { get; set; }  

        string DbFileName { get; set; }

        /// <summary>
        /// ClientDatabaseType is an alias of SyncDbType, so this reports SqlCompact or SQLite.
        /// </summary>
        ClientDatabaseType ClientDbType { get; }

        bool CheckKeyTablesExist();
        SchemaVersionInfo GetSchemaVersionInfo();
        void CreateClientIndexes();

        void UpdateSyncStats(SyncStats stats);

        SyncStats LoadSyncStats();

        void SetSyncStatusValidateDateTime(DateTime value);

        DataRevisionInfo GetDataRevisionNo();

        bool IsLocalDBFileSizeOK { get; }
    }
}
