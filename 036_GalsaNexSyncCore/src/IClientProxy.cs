/*
 * Declares the client-side sync contract: progress and log events, state flags, initialization
 * from a SchemaTable list, handling of the ServerResponsePackage, validation by row counts and
 * checksums, backup, restore and upkeep of the local database, and direct SQL execution. The ref
 * parameters let an implementation hand back a new DataTable or Knowledge in place of the caller's
 * object.
 */
using System;
using System.Data;

namespace GalsaNex.Sync.Core
{
    public interface IClientProxy
    {
        event SendProgessUpdate SyncUpdate;

        event OnLog Log;

        string DatabaseFileName { get; }

        bool DoesExist { get; }

        bool NeedsSnapShot { get; }

        bool IsDiagnostics { get; set; }

        void Initialize(System.Collections.Generic.List<SchemaTable> tables, bool reintialize);

        void ProcessSchemaChanges();

        System.Text.StringBuilder ProcessServerResponse();

        bool VerifiyCompactDatabase();

        bool PerformFullValidation(DataTable validationTable, long lastSyncTimeStamp);

        bool RestoreDatabase();

        bool BackupDatabase();

        int GetRowCount(string table);

        int GetSumOfCheckSums(string scopeName, ValidateType valType);

        /// <summary>
        /// The bool result and the rows are separate outputs; the rows come back through the ref
        /// table, whose reference the implementation may replace.
        /// </summary>
        bool RunCeSqlSelect(string sql, ref DataTable dt);

        void RunCeSqlTran(System.Collections.Generic.List<string> statements);

        void RunCeSqlTran(string sql);

        void GetClientKnowledge(ref Knowledge knowledge);

        void UpdateClientLastSync(Knowledge knowledge);

        void UpdateClientLastSyncTimestamps(Version version);

        void Reinitialize();

        SyncronizationData ServerResponsePackage { get; set; }

        void DoCancel();

        void CreateClientIndexes();

        void ShrinkDatabase();

        void RemoveTempTablesFromDb();

        bool CreateTempTable(string tablename);

        void DumpTableIntoCe(DataTable fromServerTable);

        void ResetTrace();
    }
}
