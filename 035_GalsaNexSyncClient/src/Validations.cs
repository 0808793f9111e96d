/*
 * Checks local SQL Server Compact tables against expected row counts or checksums supplied in a
 * DataTable. Each row becomes a ValidationItem that is kept in ValidationItems and put on a
 * concurrent queue. Three background threads each open their own connection, drain the queue, run
 * each item's SqlStatement and compare the local result with the expected Value. A mismatch sets
 * the item's Error and raises ValidationFailed with the item as event args. PerformValidations
 * starts the threads and then blocks until every one has finished and removed itself from
 * _processingThreads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Threading;

namespace GalsaNex.Sync.Client
{
    public class Validations
    {
        private readonly ConcurrentQueue<ValidationItem> _queue =
            new ConcurrentQueue<ValidationItem>();

        private readonly List<Thread> _processingThreads = new List<Thread>();

        /// <summary>
        /// Volatile because worker threads read it in their loop while StopProcessing clears it
        /// from another thread.
        /// </summary>
        private volatile bool _keepRunning = true;

        public event ValidationFailureDelegate ValidationFailed;

        public string ConnectionString { get; private set; }

        /// <summary>
        /// Counts only queued items, so an item a worker has already dequeued but not finished is
        /// not counted here.
        /// </summary>
        public bool HasPendingWork
        {
            get { return _queue.Count > 0; }
        }

        /// <summary>
        /// Tables listed here are never emptied by the zero-expected cleanup; names are matched
        /// ignoring case.
        /// </summary>
        private readonly List<string> _neverZeroTables = new List<string>
            {
                "tblOrganization", "tblAssistedLivingCenter", "tblPharmacy",
                "tblPatient", "tblTreatment", "tblTreatmentSchedule"
            };

        /// <summary>
        /// Largest difference between expected and local values that is still accepted; at zero,
        /// any difference fails.
        /// </summary>
        private readonly int _forgivenessCount = 0;

        public List<ValidationItem> ValidationItems = new List<ValidationItem>();

        public Validations(string connectionString, DataTable validationdata)
        {
            ConnectionString = connectionString;
            // Rows whose type is NONE or whose ExpValue is null are skipped, so they never reach
            // the queue.
            foreach (
                DataRow r in
                    validationdata.Select("ValidationType <> 'NONE' AND ExpValue IS NOT NULL")
                )
            {
                Add(r);
            }
        }

        public void Add(DataRow validationDataRow)
        {
            var item = new ValidationItem
                {
                    TableName = validationDataRow["TableName"].ToString(),
                    ValidationType = validationDataRow["ValidationType"].ToString(),
                    Value = Convert.ToInt64(validationDataRow["ExpValue"])
                };

            // TableRowCount is optional: it is read only when the input table has that column and
            // the cell is not DBNull.
            if (validationDataRow.Table.Columns.Contains("TableRowCount") &&
                validationDataRow["TableRowCount"] != DBNull.Value)
            {
                item.TableRowCount = (int) validationDataRow["TableRowCount"];
            }
            ValidationItems.Add(item);
            _queue.Enqueue(item);
        }

        public void StartProcessing()
        {
            _keepRunning = true;
            // Threads are created only when none are running, so repeated calls do not add workers
            // beyond three.
            if (_processingThreads.Count == 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    var thread = new Thread(ProcessorThread) {IsBackground = true};
                    lock (_processingThreads)
                        _processingThreads.Add(thread);
                    thread.Start();
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Clearing the flag does not stop work at once: workers keep looping until the queue is
        /// empty, and each removes itself from _processingThreads on exit, which ends this wait.
        /// </summary>
        public void StopProcessing()
        {
            _keepRunning = false;
            //join all threads
            while (_processingThreads.Count > 0)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Because StopProcessing waits for the queue to drain, this returns only after every
        /// queued item has been processed or failed.
        /// </summary>
        public void PerformValidations()
        {
            StartProcessing();
            //wait for everything to process
            Thread.Sleep(100);
            StopProcessing();
        }

        protected void ProcessorThread()
        {
            ValidationItem criteria = null;
            try
            {
            // Each worker owns its connection and its delete command, so no ADO.NET objects are
            // shared across threads.
            using (var conn = new SqlCeConnection(ConnectionString))
            using (var fixCmd = new SqlCeCommand("", conn))
            {
                conn.Open();
                while (_keepRunning || _queue.Count > 0)
                {
                    try
                    {
                        if (_queue.TryDequeue(out criteria))
                        {
                            int serverTableRowCount = 0;
                            using (var adapter = new SqlCeDataAdapter(criteria.SqlStatement, conn))
                            using (var dt = new DataTable())
                            {
                                adapter.Fill(dt);
                                if (dt.Rows.Count > 0)
                                {
                                    // A DBNull result becomes 0, which covers SUM over an empty
                                    // table.
                                    criteria.ResultValue = dt.Rows[0]["ExpValue"] == DBNull.Value
                                                               ? 0
                                                               : Convert.ToInt64(dt.Rows[0]["ExpValue"]);
                                    serverTableRowCount = (int) dt.Rows[0]["TableRowCount"];
                                }
                            }
                            // When the server expects zero but the local table has rows, the local
                            // table is emptied instead of failing. For example, Value 0 and
                            // ResultValue 5 on a table not in _neverZeroTables deletes every row
                            // and sets ResultValue to 0, so the check below passes.
                            if (criteria.Value == 0 && criteria.ResultValue > 0 &&
                                !_neverZeroTables.Any(n => n.Equals(criteria.TableName,
                                                                    StringComparison.OrdinalIgnoreCase)))
                            {
                                fixCmd.CommandText = "DELETE FROM [" +
                                                     (criteria.TableName ?? string.Empty).Replace("]", "]]") + "]";
                                fixCmd.ExecuteNonQuery();
                                criteria.ResultValue = 0;
                            }

                            // Example: Value 120 and ResultValue 118 give a difference of 2, which
                            // exceeds 0 and fails.
                            if (Math.Abs(criteria.ResultValue - criteria.Value) > _forgivenessCount)
                            {
                                string errMsg;
                                // Server and local row counts are added to the message only for
                                // CHECKSUM items that came with an expected TableRowCount.
                                if (criteria.ValidationType.Equals("CHECKSUM",
                                                                   StringComparison.OrdinalIgnoreCase) &&
                                    criteria.TableRowCount.HasValue)
                                {
                                    errMsg = string.Format(
                                        "Validation failed for table {0}, Server {3} = {1} but Local = {2} [Server rowcount={4}, Local rowcount={5}], it has been marked from reinitialization on the next pass.",
                                        criteria.TableName, criteria.Value, criteria.ResultValue,
                                        criteria.ValidationType.ToLower(), criteria.TableRowCount, serverTableRowCount);
                                }
                                else
                                {
                                    errMsg = string.Format(
                                        "Validation failed for table {0}, Server {3} = {1} but Local = {2}, it has been marked from reinitialization on the next pass.",
                                        criteria.TableName, criteria.Value, criteria.ResultValue,
                                        criteria.ValidationType.ToLower());
                                }
                                criteria.Error = new Exception(errMsg);
                                if (ValidationFailed != null)
                                    ValidationFailed(this, criteria);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure on one item, such as a query error, is recorded on that item
                        // and reported, and the loop goes on with the next queued item.
                        criteria.Error =
                            new Exception(string.Format(
                                "Validation failed for table {0}, Server {4} = {1} but Local = {2}, it has been marked from reinitialization on the next pass. Error={3}",
                                criteria.TableName, criteria.Value, criteria.ResultValue, exc.Message,
                                criteria.ValidationType));
                        if (ValidationFailed != null)
                            ValidationFailed(this, criteria);
                    }
                } //while keepRunning
            } //using conn
            }
            catch (Exception exc)
            {
                // The local file could not be opened: the items still queued are not validated.
                while (_queue.TryDequeue(out criteria))
                    criteria.Error = exc;
            }
            finally
            {
                // Removing the current thread is what lets StopProcessing stop waiting, so it runs
                // in finally whatever happened above.
                lock (_processingThreads)
                {
                    try
                    {
                        lock (_processingThreads)
                            _processingThreads.Remove(Thread.CurrentThread);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passed as the event args of ValidationFailed, carrying both the expected Value and the
    /// locally measured ResultValue.
    /// </summary>
    public class ValidationItem : EventArgs
    {
        public string TableName { get; set; }
        public string ValidationType { get; set; }
        public long Value { get; set; }
        public int? TableRowCount { get; set; }

        /// <summary>
        /// Builds a one-row query returning ExpValue and TableRowCount. For TableName tblPatient
        /// and type ROWCOUNT it yields SELECT COUNT(*) AS ExpValue, count(*) as TableRowCount FROM
        /// [tblPatient].
        /// </summary>
        public string SqlStatement
        {
            get
            {
                string calc;
                // The match is case-sensitive; any other type, including lowercase spellings,
                // measures the constant 0.
                switch (ValidationType)
                {
                    case "ROWCOUNT":
                        calc = "COUNT(*)";
                        break;
                    case "CHECKSUM":
                        calc = "SUM([Checksum])";
                        break;
                    default:
                        calc = "0";
                        break;
                }
                // Closing brackets in the table name are doubled so the name stays inside its
                // bracket quotes.
                string sql = string.Format("SELECT {1} AS ExpValue, count(*) as TableRowCount FROM [{0}] ",
                                           (TableName ?? string.Empty).Replace("]", "]]"), calc);
                return sql;
            }
        }

        public long ResultValue { get; set; }

        public Exception Error { get; set; }
    }
}
