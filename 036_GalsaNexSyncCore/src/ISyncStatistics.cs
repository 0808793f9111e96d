/*
 * Declares the statistics contract that SyncStatistics implements: progress and log events,
 * client, server and overall start and end times, session and transaction ids, a per-table list,
 * totals, runtime text and report builders. In SyncStatistics, UpdateTableStatistic adds to a
 * table's counts, AddTableSatistics overwrites them, AddTableFailed appends an error message, and
 * Clear resets everything so the instance can be reused.
 */
using System;
using System.Collections.Generic;

namespace GalsaNex.Sync.Core
{
    public interface ISyncStatistics
    {
        event SendProgessUpdate SyncUpdate;
        event OnLog Log;
        DateTime ClientSideSyncStart { get; set; }

        DateTime ClientSideSyncEnd { get; set; }

        DateTime ServerSideSyncStart { get; set; }

        DateTime ServerSideSyncEnd { get; set; }

        DateTime SyncStart { get; set; }

        DateTime SyncEnd { get; set; }

        Guid SessionGuid { get; set; }

        Guid TransactionId { get; set; }

        string Error { get; set; }

        List<TableStatistic> TableStatistic { get; set; }

        string GetSummary();

        string GetDetails();

        int GetFailedTotal();

        int GetDownloadTotal();

        int GetInsertedTotal();

        int GetUpdatedTotal();

        int GetDeletedTotal();

        string GetSyncRuntime();

        string GetClientSideSyncRunTime();

        string GetServerSideSyncRunTime();

        void UpdateTableStatistic(string tableName, long lastSyncTimestamp, bool failed, int inserted, int updated, int deleted, DateTime lastContact);
        void AddTableSatistics(string tableName, long lastSyncTimestamp, bool failed, int inserted, int updated, int deleted, bool isBulk, long processElapseMilliseconds);
        void AddTableFailed(string tableName, long lastSyncTimestamp, string errorMessage);
        void Clear();
      }
}
