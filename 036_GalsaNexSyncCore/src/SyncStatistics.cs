/*
 * Collects the outcome of one sync run and renders it as summary or detail text. The outcome
 * covers per-table row counts, failures and errors, plus client, server and overall start and end
 * times. SyncStatistics owns a list of TableStatistic entries that the Update, Add and
 * AddTableFailed methods look up by table name, ignoring case, and create on first use. The total
 * methods then sum or count over that list. Times other than SyncStart begin at 1 Jan 1900 as an
 * unset marker. Errors caught inside are raised through SyncUpdate and Log with a fixed number;
 * some methods rethrow them, others return a fallback value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace GalsaNex.Sync.Core
{
    public class SyncStatistics : ISyncStatistics
    {
        #region declarations
        /// <summary>
        /// Raised only from ReportException, with progress 0 and the formatted error text.
        /// </summary>
        public event SendProgessUpdate SyncUpdate;
        public event OnLog Log;
        /// <summary>
        /// GetSummary and GetDetails append this text under a Comments heading only when it is
        /// non-empty; Clear empties it.
        /// </summary>
        public StringBuilder Comments = new StringBuilder();
        #endregion

        #region Constructors

        /// <summary>
        /// SyncStart is the only time set to now; the other five get the 1900 marker, so a runtime
        /// read before its end time is assigned comes from a negative span. Successful keeps its
        /// default of false.
        /// </summary>
        public SyncStatistics()
        {
            var unsetTime = new DateTime(1900, 1, 1);
            SyncStart = DateTime.Now;
            ClientSideSyncStart = unsetTime;
            ClientSideSyncEnd = unsetTime;
            ServerSideSyncStart = unsetTime;
            ServerSideSyncEnd = unsetTime;
            SyncEnd = unsetTime;
            SessionGuid = Guid.Empty;
            TransactionId = Guid.Empty;
            TableStatistic = new List<TableStatistic>();
            Error = string.Empty;
        }

        private void SendSyncUpdate(int upd, string report)
        {
            if (SyncUpdate != null)
            {
                SyncUpdate(upd, report);
            }
        }

        private void SendLog(LogEventArgs e)
        {
            if (Log != null)
            {
                Log(e);
            }
        }

        private void SendLog(string msg)
        {
            if (Log != null)
            {
                Log(new LogEventArgs(msg));
            }
        }

        /// <summary>
        /// Puts the number before the message, so errorNo 239 with message "X" gives
        /// "SyncStatistics Error 239: X". The text goes to both SyncUpdate and Log; this method
        /// does not throw or stop its caller.
        /// </summary>
        private void ReportException(Exception error, int errorNo)
        {
            var err = string.Format("SyncStatistics Error {1}: {0}", error.Message, errorNo);
            SendSyncUpdate(0, err);
            SendLog(err);
        }
        #endregion

        #region public properties

        public DateTime ClientSideSyncStart { get; set; }

        public DateTime ClientSideSyncEnd { get; set; }
        
        public DateTime ServerSideSyncStart { get; set; }
        
        public DateTime ServerSideSyncEnd { get; set; }
        
        public DateTime SyncStart { get; set; }

        public DateTime SyncEnd { get; set; }

        public Guid SessionGuid { get; set; }

        public Guid TransactionId { get; set; }

        public string Error { get; set; }

        public List<TableStatistic> TableStatistic { get; set; }

        /// <summary>
        /// DefaultValue and Description are metadata only. The value starts false because bool
        /// defaults to false, and within this class only Clear assigns it.
        /// </summary>
        [DefaultValue(false)]
        [Description("Set to true only if no client code errors were encountered.")]
        public bool Successful { get; set; }
        #endregion

        #region public methods
        /// <summary>
        /// Returns the instance to its constructed state. The existing list is emptied rather than
        /// replaced, so a reference to it taken earlier also sees it empty. The null check is
        /// needed because TableStatistic has a public setter.
        /// </summary>
        public void Clear()
        {
            var unsetTime = new DateTime(1900, 1, 1);
            Comments.Clear();
            if (TableStatistic != null)
            {
                TableStatistic.Clear();
            }

            SyncStart = DateTime.Now;
            ClientSideSyncStart = unsetTime;
            ClientSideSyncEnd = unsetTime;
            ServerSideSyncStart = unsetTime;
            ServerSideSyncEnd = unsetTime;
            SyncEnd = unsetTime;
            SessionGuid = Guid.Empty;
            TransactionId = Guid.Empty;
            Error = string.Empty;
            Successful = false;
        }

        /// <summary>
        /// GetInsertedTotal, GetUpdatedTotal, GetDeletedTotal and both side runtimes rethrow their
        /// errors. Any such failure lands in the catch below, which reports it as 147 and returns
        /// the lines appended so far.
        /// </summary>
        public string GetSummary()
        {
            var tmpStr = new StringBuilder();
            try
            {
                tmpStr.Append("Sync Statistics Summary" + Environment.NewLine);
                tmpStr.Append("    Inserted: " + Convert.ToString(GetInsertedTotal()) + Environment.NewLine);
                tmpStr.Append("    Updated: " + Convert.ToString(GetUpdatedTotal()) + Environment.NewLine);
                tmpStr.Append("    Deleted: " + Convert.ToString(GetDeletedTotal()) + Environment.NewLine);
                tmpStr.Append("    Fails: " + Convert.ToString(GetFailedTotal()) + Environment.NewLine);
                tmpStr.Append("Client Runtime: " + GetClientSideSyncRunTime() + Environment.NewLine);
                tmpStr.Append("Server Runtime: " + GetServerSideSyncRunTime() + Environment.NewLine);
                tmpStr.Append("Start: " + SyncStart.ToString("MM/dd/yyyy HH:mm:ss") + Environment.NewLine);
                tmpStr.Append("End: " + SyncEnd.ToString("MM/dd/yyyy HH:mm:ss") + Environment.NewLine);
                tmpStr.Append("Runtime: " + GetSyncRuntime() + Environment.NewLine);
                if (Comments.Length > 0)
                {
                    tmpStr.Append("Comments:\r\n" + Comments.ToString() + Environment.NewLine);
                }

                return tmpStr.ToString();
            }
            catch (Exception error)
            {
                ReportException(error, 147);
                return tmpStr.ToString();
            }
        }

        /// <summary>
        /// Writes one block per table. An empty list writes no blocks, only the runtime lines. A
        /// null list prints zeros, since every total method returns 0 for a null list. Failures are
        /// reported as 134, and the partial text is returned.
        /// </summary>
        public string GetDetails()
        {
            var tmpStr = new StringBuilder();
            try
            {
                tmpStr.Append("Sync Statistics Details" + Environment.NewLine);

                if (TableStatistic == null)
                {
                    tmpStr.Append("No records to sync" + Environment.NewLine);
                    tmpStr.Append("    Inserted: " + Convert.ToString(GetInsertedTotal()) + Environment.NewLine);
                    tmpStr.Append("    Updated: " + Convert.ToString(GetUpdatedTotal()) + Environment.NewLine);
                    tmpStr.Append("    Deleted: " + Convert.ToString(GetDeletedTotal()) + Environment.NewLine);
                    tmpStr.Append("    Fails: " + Convert.ToString(GetFailedTotal()) + Environment.NewLine);
                }
                else
                {
                    foreach (var tbl in TableStatistic)
                    {
                        tmpStr.Append("Table: " + tbl.TableName + Environment.NewLine);
                        tmpStr.Append("    Inserted: " + Convert.ToString(tbl.RowsInserted) + Environment.NewLine);
                        tmpStr.Append("    Updated: " + Convert.ToString(tbl.RowsUpdated) + Environment.NewLine);
                        tmpStr.Append("    Deleted: " + Convert.ToString(tbl.RowsDeleted) + Environment.NewLine);
                        tmpStr.Append("    Failed: " + Convert.ToString(tbl.Failed) + Environment.NewLine);
                        if (tbl.Failed)
                        {
                            tmpStr.Append("    Error: " + tbl.Error + Environment.NewLine);
                        }
                    }
                }

                tmpStr.Append("Client Runtime: " + GetClientSideSyncRunTime() + Environment.NewLine);
                tmpStr.Append("Server Runtime: " + GetServerSideSyncRunTime() + Environment.NewLine);
                tmpStr.Append("Start: " + SyncStart.ToString("MM/dd/yyyy HH:mm:ss") + Environment.NewLine);
                tmpStr.Append("End: " + SyncEnd.ToString("MM/dd/yyyy HH:mm:ss") + Environment.NewLine);
                tmpStr.Append("Runtime: " + GetSyncRuntime() + Environment.NewLine);
                if (Comments.Length > 0)
                {
                    tmpStr.Append("Comments:\r\n" + Comments.ToString() + Environment.NewLine);
                }

                return tmpStr.ToString();
            }
            catch (Exception error)
            {
                ReportException(error, 134);
                return tmpStr.ToString();
            }
        }

        /// <summary>
        /// Adds the three row totals; for example, 5 inserted, 2 updated and 1 deleted give 8. Each
        /// total reports and rethrows its own failure, such as an OverflowException from
        /// Enumerable.Sum, and this catch turns any of them into 0 without reporting again.
        /// </summary>
        public int GetDownloadTotal()
        {
            try
            {
                return GetDeletedTotal() + GetInsertedTotal() + GetUpdatedTotal();
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Counts tables whose Failed flag is set, not individual errors, so a table with three
        /// appended messages counts once. A null list gives 0. An exception is reported as 214 and
        /// yields 1, so callers still see a nonzero failure count.
        /// </summary>
        public int GetFailedTotal()
        {
            var ret = 0;
            try
            {
                if (TableStatistic != null)
                {
                    ret = TableStatistic.Count(inst => inst.Failed.Equals(true));
                }
            }
            catch (Exception error)
            {
                ReportException(error, 214);
                return 1;
            }

            return ret;
        }

        /// <summary>
        /// Sums RowsInserted, or returns 0 for a null list. Enumerable.Sum over int is checked, so
        /// a total past int.MaxValue throws OverflowException, which is reported as 239 and
        /// rethrown.
        /// </summary>
        public int GetInsertedTotal()
        {
            try
            {
                if (TableStatistic != null)
                {
                    return TableStatistic.Sum(inst => inst.RowsInserted);
                }
            }
            catch (Exception error)
            {
                ReportException(error, 239);
                throw;
            }

            return 0;
        }

        /// <summary>
        /// Same pattern for RowsUpdated, reported as 256.
        /// </summary>
        public int GetUpdatedTotal()
        {
            try
            {
                if (TableStatistic != null)
                {
                    return TableStatistic.Sum(inst => inst.RowsUpdated);
                }
            }
            catch (Exception error)
            {
                ReportException(error, 256);
                throw;
            }

            return 0;
        }

        /// <summary>
        /// Same pattern for RowsDeleted, reported as 274.
        /// </summary>
        public int GetDeletedTotal()
        {
            try
            {
                if (TableStatistic != null)
                {
                    return TableStatistic.Sum(inst => inst.RowsDeleted);
                }
            }
            catch (Exception error)
            {
                ReportException(error, 274);
                throw;
            }

            return 0;
        }

        /// <summary>
        /// Formats SyncEnd minus SyncStart, so a start of 10:00:00 and an end of 10:01:30.250 give
        /// 00:01:30.250. The hh field holds only the hours part, so whole days are dropped and a
        /// 25-hour run prints 01:00:00.000. If SyncEnd is still the 1900 marker, the span is
        /// negative and the custom format prints it without a sign.
        /// </summary>
        public string GetSyncRuntime()
        {
            try
            {
                var runTime = SyncEnd.Subtract(SyncStart);
                return runTime.ToString(@"hh\:mm\:ss\.fff");
            }
            catch (Exception error)
            {
                ReportException(error, 296);
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same format as GetSyncRuntime. Unlike GetSyncRuntime, it reports a failure as
        /// 315 and rethrows it rather than returning an empty string.
        /// </summary>
        public string GetClientSideSyncRunTime()
        {
            TimeSpan runTime;
            var ret = string.Empty;
            try
            {
                runTime = ClientSideSyncEnd.Subtract(ClientSideSyncStart);
                ret = runTime.ToString(@"hh\:mm\:ss\.fff");
            }
            catch (Exception error)
            {
                ReportException(error, 315);
                throw;
            }

            return ret;
        }

        /// <summary>
        /// Server-side counterpart, reported as 342 and rethrown.
        /// </summary>
        public string GetServerSideSyncRunTime()
        {
            TimeSpan runTime;
            var ret = string.Empty;
            try
            {
                runTime = ServerSideSyncEnd.Subtract(ServerSideSyncStart);
                ret = runTime.ToString(@"hh\:mm\:ss\.fff");
            }
            catch (Exception error)
            {
                ReportException(error, 342);
                throw;
            }

            return ret;
        }


        /// <summary>
        /// Accumulates into the entry for tableName, matched with OrdinalIgnoreCase, so "Orders"
        /// and "ORDERS" share one entry. UpdateStatistics then adds the counts and keeps Failed
        /// true once it is set. It also stores the latest name casing and timestamp and measures
        /// elapsed time from the entry's creation. For example, calls with 3 and then 4 inserted
        /// leave RowsInserted at 7.
        /// </summary>
        public void UpdateTableStatistic(string tableName, long lastSyncTimestamp, bool failed, int inserted, int updated, int deleted, DateTime lastContact)
        {
            try
            {
                if (TableStatistic == null)
                {
                    TableStatistic = new List<TableStatistic>();
                }

                var ti = TableStatistic.FirstOrDefault(t => t.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase));
                if (ti == null)
                {
                    ti = new TableStatistic();
                    TableStatistic.Add(ti);
                }

                ti.UpdateStatistics(tableName, lastSyncTimestamp, DateTime.Now, failed, inserted, updated, deleted);
            }
            catch (Exception error)
            {
                ReportException(error, 370);
                throw;
            }
        }

        /// <summary>
        /// Overwrites rather than adds, so an entry holding 7 inserted ends at 2 after a call that
        /// passes 2. On an existing entry it also overwrites Failed, so passing false clears an
        /// earlier failure flag while Error keeps its text. TableName and LastSyncDateTime are left
        /// unchanged.
        /// </summary>
        public void AddTableSatistics(string tableName, long lastSyncTimestamp, bool failed, int inserted, int updated, int deleted, bool isBulk, long processElapseMilliseconds)
        {
            try
            {
                if (TableStatistic == null)
                {
                    TableStatistic = new List<TableStatistic>();
                }

                var ti = TableStatistic.FirstOrDefault(t => t.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase));
                if (ti == null)
                {
                    ti = new TableStatistic();
                    ti.AddStatistics(tableName, lastSyncTimestamp, DateTime.Now, failed, inserted, updated, deleted, isBulk, processElapseMilliseconds);
                    TableStatistic.Add(ti);
                }else
                {
                    ti.LastSyncTimestamp = lastSyncTimestamp;
                    ti.Failed = failed;
                    ti.RowsInserted = inserted;
                    ti.RowsUpdated = updated;
                    ti.RowsDeleted = deleted;
                    ti.IsBulk = isBulk;
                    ti.ProcessElapseMilliseconds = processElapseMilliseconds;
                }
            }
            catch (Exception error)
            {
                ReportException(error, 370);
                throw;
            }
        }

        /// <summary>
        /// Marks a table as failed without touching its counts. A new entry gets error number 0. An
        /// existing entry has its message appended, so "timeout" followed by "deadlock" gives
        /// "timeout , deadlock".
        /// </summary>
        public void AddTableFailed(string tableName, long lastSyncTimestamp, string errorMessage)
        {
            try
            {
                if (TableStatistic == null)
                {
                    TableStatistic = new List<TableStatistic>();
                }

                var ti = TableStatistic.FirstOrDefault(t => t.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase));
                if (ti == null)
                {
                    ti = new TableStatistic();
                    ti.AddFailStatistic(tableName, lastSyncTimestamp, DateTime.Now, errorMessage);
                    TableStatistic.Add(ti);
                }else
                {
                    ti.Failed = true;
                    ti.Error = string.IsNullOrEmpty(ti.Error) ? errorMessage : ti.Error + " , " + errorMessage;
                }
            }
            catch (Exception error)
            {
                ReportException(error, 391);
                throw;
            }
        }

        #endregion
    }

    /// <summary>
    /// StartSync is stamped when the entry is created, so for entries made by SyncStatistics the
    /// elapsed time runs from the first call for that table.
    /// </summary>
    [Serializable]
    public class TableStatistic : ITableStatistic
    {
        #region Constructors
        public TableStatistic()
        {
            TableName = string.Empty;
            LastSyncTimestamp = 0L;
            Failed = false;
            RowsDeleted = 0;
            RowsInserted = 0;
            RowsUpdated = 0;
            Error = string.Empty;
            ErrorNo = 0;
            IsReinit = false;
            StartSync = DateTime.Now;
        }
        #endregion
        #region methods
        #region Export Table Statistics
        /// <summary>
        /// Counts are added, while the name, timestamp and date are replaced and IsBulk is forced
        /// to false. Elapsed time is lastSyncDate minus StartSync: a start of 10:00:00.000 and a
        /// date of 10:00:02.500 give 2500. Convert.ToInt64 rounds to the nearest whole millisecond.
        /// </summary>
        public void UpdateStatistics(string tableName, long lastSyncTimeStamp, DateTime lastSyncDate, bool failed, int inserted, int updated, int deleted)
        {
            TableName = tableName;
            LastSyncDateTime = lastSyncDate;
            LastSyncTimestamp = lastSyncTimeStamp;
            Failed |= failed;  // once true if ever false it stay true
            RowsDeleted += deleted;
            RowsInserted += inserted;
            RowsUpdated += updated;
            IsBulk = false;
            ProcessElapseMilliseconds = Convert.ToInt64(lastSyncDate.Subtract(StartSync).TotalMilliseconds);
        }

        /// <summary>
        /// Assigns every value as given, with no accumulation; Error, ErrorNo and StartSync are not
        /// touched.
        /// </summary>
        public void AddStatistics(string tableName, long lastSyncTimeStamp, DateTime lastSyncDate, bool failed, int inserted, int updated, int deleted, bool isBulk, long processElapseMilliseconds)
        {
            TableName = tableName;
            LastSyncDateTime = lastSyncDate;
            LastSyncTimestamp = lastSyncTimeStamp;
            Failed = failed;
            RowsDeleted = deleted;
            RowsInserted = inserted;
            RowsUpdated = updated;
            IsBulk = isBulk;
            ProcessElapseMilliseconds = processElapseMilliseconds;
        }

        /// <summary>
        /// Row counts stay as they were, which is zero on a new entry. AddTableFailed never passes
        /// errorNo, so it stays 0 there.
        /// </summary>
        public void AddFailStatistic(string tableName, long lastSyncTimeStamp, DateTime lastSyncDate, string error, int errorNo = 0)
        {
            TableName = tableName;
            LastSyncDateTime = lastSyncDate;
            LastSyncTimestamp = lastSyncTimeStamp;
            Failed = true;
            Error = error;
            ErrorNo = errorNo;
        }
        #endregion

        #endregion
        #region properties

        public string TableName { get; set; }

        public long LastSyncTimestamp { get; set; }

        public DateTime LastSyncDateTime { get; set; }

        public bool Failed { get; set; }

        public int RowsInserted { get; set; }

        public int RowsUpdated { get; set; }

        public int RowsDeleted { get; set; }

        public string Error { get; set; }
        
        public int ErrorNo { get; set; }
        
        public bool IsReinit { get; set; }

        public bool IsBulk { get; set; }

        public long ProcessElapseMilliseconds { get; set; }

        public DateTime StartSync { get; set; }

        public DateTime EndSync { get; set; }

        #endregion
    }
}
