using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Ht.Cds.Client.Common.DatabaseUtilities;
using GalsaNex.Sync.Client.SqlCeBulk;
using GalsaNex.Sync.Core;
using System.Text;
using System.Reflection;
using System.Threading;

namespace GalsaNex.Sync.Client
{
    /// <summary>
    /// Most database calls build a fresh connection, adapter or engine from the connection string
    /// held in _ceDataSource and dispose it before returning, so no connection stays open between
    /// calls. Failures are usually rethrown as RalteNixException carrying the collected trace text.
    /// </summary>
    public class ClientProxy : IClientProxy
    {

        #region Fields
        /// <summary>
        /// The SQL CE connection string; the Database value parsed from it is the file path used by
        /// DoesExist, DatabaseFileName, the backup and restore methods and the recovery steps.
        /// </summary>
        private readonly string _ceDataSource;
        /// <summary>
        /// Volatile so that a DoCancel call made on another thread is seen by the loops that test
        /// it through CheckForAbort.
        /// </summary>
        private volatile bool _userAbort;
        /// <summary>
        /// Becomes true only after the file has been opened successfully, repaired and reopened, or
        /// newly created; VerifiyCompactDatabase returns this value.
        /// </summary>
        private bool _ceDbVerified;
        /// <summary>
        /// Cleared at the start of TryToOpenRalteNixWithRepairOption and set there only after
        /// native error 25017; RecoverDatabase moves the damaged file aside only while it is true.
        /// </summary>
        private bool _isRenameRalteNixFileAllowed;
        /// <summary>
        /// Set after a repair or a swap to the backup file, or by GetClientKnowledge when the last
        /// SyncResult starts with FAILURE; while set, the request carries the ForceValidation
        /// option. It is reset only at the start of TryToOpenRalteNixWithRepairOption.
        /// </summary>
        private bool _forceValidationDataRequest;

        /// <summary>
        /// Every progress, log and debug message passes through AddTrace into this list, and most
        /// wrapped exceptions append the whole list joined with CRLF, so the error text shows the
        /// steps that led to the failure.
        /// </summary>
        private List<string> _traceMessages;
        /// <summary>
        /// One timing record per step of ProcessDataBulk, collected in order and written to the log
        /// after the table has been bulk-copied.
        /// </summary>
        private struct ProcessTimeSpan
        {
            public int Step { get; set; }
            public string StepName { get; set; }
            public TimeSpan Elapsed { get; set; }
        }

        /// <summary>
        /// The statistics object passed to the constructor; the table-processing and validation
        /// methods record inserts, updates, deletes, failures and comment lines on it.
        /// </summary>
        private readonly SyncStatistics _statistics;

        #endregion

        #region Properties

        /// <summary>
        /// Reads ValidateDateTime from the first SyncStatus row and converts it to UTC. If the
        /// query throws or returns no rows, the empty catch leaves the fixed value built on the
        /// next line, so callers always get a date.
        /// </summary>
        private DateTime ValidateDateTime
        {
            get
            {
                DateTime retVal = new DateTime(1990, 1, 1, 11, 24, 20);
                DataTable dt = new DataTable();
                try
                {
                    const string sql = "SELECT [ValidateDateTime] FROM SyncStatus" + "\r\n";
                    // RunCeSqlSelect returns false when no rows come back, which keeps the default
                    // value.
                    if (RunCeSqlSelect(sql, ref dt))
                    {

                        // Only the first row is read; Initialize creates SyncStatus with exactly
                        // one inserted row.
                        retVal = (DateTime)dt.Rows[0]["ValidateDateTime"];
                        // The value read from CE normally has an unspecified kind, which
                        // ToUniversalTime treats as local time before shifting it to UTC.
                        retVal = retVal.ToUniversalTime();
                    }
                }
                catch { }
                finally
                {
                    dt.Dispose();
                }
                return retVal;
            }
        }

        /// <summary>
        /// Can be set by the UI after a user cancels sync process and chooses to archive the file
        /// Used during and after verify raltenix file
        /// </summary>
        public bool IsRenameRalteNixFileAllowed
        {
            get => _isRenameRalteNixFileAllowed;
            set => _isRenameRalteNixFileAllowed = value;
        }

        /// <summary>
        /// The connection is only constructed to parse the file path out of the connection string
        /// and is never opened, so the check also works when the file is missing.
        /// </summary>
        public bool DoesExist
        {
            get
            {
                using (var cn = new SqlCeConnection(_ceDataSource))
                {
                    return File.Exists(cn.Database);
                }
            }
        }

        /// <summary>
        /// Tells the code if the sync is done in Diagnostic mode
        /// </summary>
        public bool IsDiagnostics { get; set; }

        /// <summary>
        /// Returns database file name
        /// </summary>
        public string DatabaseFileName
        {
            // Same parsing trick as DoesExist: the connection is built and disposed without
            // opening it, only to return its Database path.
            get
            {
                using (var cn = new SqlCeConnection(_ceDataSource))
                {
                    return cn.Database;
                }
            }
        }

        /// <summary>
        /// Sync Response Package with CDS
        /// </summary>
        public SyncronizationData ServerResponsePackage { set; get; }

        /// <summary>
        /// Tables whose processing failed in ProcessData or ProcessDataBulk are added here;
        /// RestoreDatabase sets their TablesLastSync stamp back to 0 after copying the backup file
        /// over the database.
        /// </summary>
        public List<string> FailedTablesRequiringReinit = new List<string>();

        #endregion

        #region Event receiver

        /// <summary>
        /// Raised by SendSyncUpdate; within this class the first argument is 1 for progress text
        /// and 0 for error text.
        /// </summary>
        public event SendProgessUpdate SyncUpdate;
        /// <summary>
        /// Raised by both SendLog overloads, and by SendDebugLog when IsDiagnostics is set.
        /// </summary>
        public event OnLog Log;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores its arguments; no file or database access happens until a method is called.
        /// </summary>
        public ClientProxy(string ceDataSource, ref SyncStatistics statistics)
        {
            _traceMessages = new List<string>();
            _ceDataSource = ceDataSource;
            _statistics = statistics;
        }

        #endregion

        #region Public Methods

        #region Validate RalteNix file

        /// <summary>
        /// Replaces the list instead of clearing it, so earlier messages no longer appear in the
        /// trace text of later exceptions.
        /// </summary>
        public void ResetTrace()
        {
            _traceMessages = new List<string>();
        }

        /// <summary>
        /// This is the database initializer
        /// </summary>
        public void Initialize(List<SchemaTable> tables, bool reintialize)
        {
            // Verifies or creates the file, collects CREATE, ALTER and INSERT scripts for every
            // missing table, runs them in one transaction, then fills the tables from backup
            // copies on reinitialization or seeds TablesLastSync otherwise, and finally creates
            // any missing indexes.
            try
            {
                SendLog(reintialize ? "Reinitializing Client CE Database." : "Initializing Client CE Database.");
                // When this returns false the else branch throws with the trace collected during
                // the open and recovery attempts.
                if (VerifiyCompactDatabase())
                {
                    var scripts = new List<string>();

                    //first create the schema tables...
                    if (tables is { Count: > 0 })
                    {
                        // Tables missing locally get a CREATE script; tables that already exist
                        // are only compared against the server schema and are never altered here.
                        foreach (var t in tables)
                        {
                            // make sure the table doesn't already exist
                            if (!DoesTableExist(t.TableName))
                            {
                                // Each column line ends in a comma; the Checksum line appended
                                // after the loop closes the list without one.
                                var cols = string.Empty;
                                foreach (var c in t.Columns)
                                {
                                    var nullstate = "not null";
                                    if (c.IsNullable)
                                    {
                                        nullstate = "null";
                                    }
                                    // Example: a nullable column Name of type VARCHAR(50) with an
                                    // empty PrimaryKey text gives "  [Name]  nvarchar(50)  null,"
                                    // because the type is lowercased and ConvertToCE_DataType
                                    // turns varchar into nvarchar.
                                    cols += "\r\n" + "  [" + c.ColumnName + "]  " + ConvertToCE_DataType(c.DataType.ToLower()) + " "
                                            + c.PrimaryKey + " " + nullstate + ",";
                                }

                                // Every table created here gets an extra nullable bigint Checksum
                                // column, which GetSumOfCheckSums later reads for validation.
                                cols += "\r\n" +
                                        "  [Checksum] bigint null";

                                // Only queued; nothing runs until RunCeSqlTran(scripts) below, so
                                // all creations succeed or fail together.
                                scripts.Add("\r\n" +
                                            "CREATE TABLE " + t.TableName + "\r\n" +
                                            "( " + cols + "\r\n" +
                                            "); ");
                            }
                            else if (ServerResponsePackage != null)
                            {
                                //if it is not listed for re-initialization, we should ensure that the schema is also correct
                                if (ServerResponsePackage.ReinitializedTables == null || !ServerResponsePackage.ReinitializedTables.Contains(t.TableName))
                                {
                                    // Tables listed in ReinitializedTables are skipped here
                                    // because their schema is rebuilt during data processing.
                                    var createScript = t.CreateTableScript(true, "");
                                    var existingSchemaScript = GetExistingTableSchemaCreateScript(t.TableName);

                                    //NUMERIC vs DECIMAL
                                    createScript = createScript.ToUpper()
                                        .Replace(" ", "")
                                        .Replace("\r\n", "")
                                        .Replace(";", "")
                                        .Replace("DECIMAL", "NUMERIC");
                                    // Both scripts are uppercased and stripped of spaces, line
                                    // breaks and semicolons; only the server script has DECIMAL
                                    // turned into NUMERIC, so a server decimal column matches the
                                    // numeric type the local catalog reports.
                                    existingSchemaScript = existingSchemaScript.ToUpper()
                                        .Replace(" ", "")
                                        .Replace("\r\n", "")
                                        .Replace(";", "");

                                    // A mismatch is only written to the log; the table keeps its
                                    // current structure until ProcessSchemaChanges handles it.
                                    if (createScript != existingSchemaScript)
                                    {
                                        //let's just report the error to the log

                                        SendLog("ERROR: Scripts do not match for Table: " + t.TableName);

                                    }

                                }

                            }

                        }

                    }

                    // finalize client sync status
                    if (!DoesTableExist("ClientLastSync"))
                    {
                        // ClientLastSync holds a single row; it starts with LastSync 0 and
                        // SchemaVersion -1. GetClientKnowledge only raises the requested schema
                        // version, so -1 never overrides the caller's value.
                        scripts.Add("\r\n" +
                                    "CREATE TABLE ClientLastSync" + "\r\n" +
                                    "(" + "\r\n" +
                                    "  LastSync bigint not null, " + "\r\n" +
                                    "  SchemaVersion int not null, " + "\r\n" +
                                    "  ClientVersion NVARCHAR(15) NULL " + "\r\n" +
                                    ");");
                        //*** INITIALIZE THE TABLE ***
                        scripts.Add("\r\n" +
                                    "INSERT INTO ClientLastSync (LastSync,SchemaVersion,ClientVersion) VALUES (0,-1,null) " + "\r\n");
                    }
                    else if (DoesTableExist("ClientLastSync") && !DoesColumnExist("ClientLastSync", "ClientVersion"))
                    {
                        // Files created before the ClientVersion column existed get it added, so
                        // UpdateClientLastSyncTimestamps can write the version.
                        scripts.Add("\r\n" +
                                    "ALTER TABLE [ClientLastSync] ADD COLUMN ClientVersion NVARCHAR(15) NULL" + "\r\n");
                    }

                    // finalize tables sync status
                    if (!DoesTableExist("TablesLastSync"))
                    {
                        // One row per synced table; a LastSync of 0 or less makes
                        // GetSyncTableKnowledge list that table for reinitialization.
                        scripts.Add("\r\n" +
                                    "CREATE TABLE TablesLastSync" + "\r\n" +
                                    "(" + "\r\n" +
                                    "  TableName nvarchar(100) NOT NULL, " + "\r\n" +
                                    "  LastSync bigint NOT NULL " + "\r\n" +
                                    ")");

                    }

                    // finalize sync status
                    if (!DoesTableExist("SyncStatus"))
                    {
                        // SyncStatus also holds one row: ValidateDateTime feeds the
                        // ValidateDateTime property, and a SyncResult starting with FAILURE forces
                        // validation on the next request.
                        scripts.Add("\r\n" +
                                    "CREATE TABLE [SyncStatus]" + "\r\n" +
                                    "(" + "\r\n" +
                                    "   [SyncDateTime] DATETIME," + "\r\n" +
                                    "   [PendingChangesCount] INT," + "\r\n" +
                                    "   [SyncAttemptDateTime] DATETIME," + "\r\n" +
                                    "   [SyncResult] NVARCHAR(1000)," + "\r\n" +
                                    "   [ValidateDateTime] DATETIME" + "\r\n" +
                                    ")");
                        // All three dates start at the current time, so ValidateDateTime right
                        // after creation is the moment the table was built.
                        scripts.Add("\r\n" +
                                    "INSERT INTO SyncStatus(SyncDateTime,PendingChangesCount,SyncAttemptDateTime,SyncResult,ValidateDateTime) " +
                                            "VALUES(GETDATE(),0,GETDATE(),'',GETDATE()) ");
                    }

                    // One transaction for the whole list: if any script fails, everything is
                    // rolled back and the catch below wraps the error; an empty list just opens
                    // and commits.
                    RunCeSqlTran(scripts);

                    // Reinitialization copies rows back from the newest "<table>_bkp" table; a
                    // normal initialization only inserts TablesLastSync rows with LastSync 0 for
                    // tables not yet listed.
                    if (reintialize && tables != null)
                    {
                        UpdateTablesFromBackup(tables);
                        SendSyncUpdate(1, "Re-Initialization of schema is complete." + Environment.NewLine);
                    }
                    else if (tables != null)
                    {
                        InitializeTablesLastSync(tables);
                        SendSyncUpdate(1, "Initialization of schema is complete." + Environment.NewLine);
                    }

                    // Create or repair all indexes
                    CreateClientIndexes();
                }
                else
                {
                    // The trace shows why opening, repair and recovery did not give a usable file.
                    throw new RalteNixException("Could not Validate the local RalteNix file. TRACE: " + string.Join("\r\n", _traceMessages));
                }
            }
            catch (Exception ex)
            {
                // Logs the error with its trace before deciding how to rethrow.
                ReportException(ex, 205, "Initialize Failed");

                // rethrow with full stack
                if (ex is RalteNixException) throw;

                // Any other exception is wrapped, so callers only receive RalteNixException from
                // this method.
                throw new RalteNixException("Initialize Failed. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
        }

        /// <summary>
        /// Tries to open and close the file up to retryCount times, sleeping after each
        /// SqlCeException. With the default of 5, a 25017 error on try 1 repairs the file and sets
        /// retry to 4; the loop test then makes it 5 and allows exactly one more open. Other SQL CE
        /// errors repair only on the fifth try, after which the loop ends without reopening, so
        /// VerifiyCompactDatabase falls through to RecoverDatabase.
        /// </summary>
        public void TryToOpenRalteNixWithRepairOption(SqlCeConnection clientConn, int retryCount = 5, int secondsToWaitBetweenTries = 1)
        {
            var retry = 0;
            // allow file to be renamed if needed, only when enabled by the UI with IsRenameRalteNixFileAllowed property
            _ceDbVerified = false;
            // Cleared along with the verified flag so no state from an earlier run leaks into this
            // one.
            _forceValidationDataRequest = false;
            // Any value set beforehand is discarded; only the 25017 path below sets it again.
            _isRenameRalteNixFileAllowed = false;
            int lastNativeErrorCode = 0;

            // Only the file path is needed here; the connection itself is opened inside the loop.
            var ceFileName = clientConn.Database;
            // When the file is missing nothing happens and the verified flag stays false;
            // VerifiyCompactDatabase then creates a new file.
            if (File.Exists(ceFileName))
            {
                // The post-increment means retry already holds the attempt number (1, 2, …) inside
                // the loop body.
                while (retry++ < retryCount && !_ceDbVerified)
                {

                    try
                    {
                        SendSyncUpdate(1, string.Format("Attempting to Open RalteNix file. Try #{0}", retry));
                        // The open is only a test; the connection is closed at once so the file is
                        // not held.
                        clientConn.Open();
                        clientConn.Close();
                        SendSyncUpdate(1, "RalteNix successfully opened...");
                        _ceDbVerified = true;
                        _isRenameRalteNixFileAllowed = false;
                    }
                    catch (SqlCeException sqlEx)
                    {
                        try
                        {
                            // The pause runs before any repair, giving another process time to let
                            // go of the file.
                            Thread.Sleep(1000 * secondsToWaitBetweenTries);
                            // The error number decides whether to repair right away or only on the
                            // last try.
                            switch (sqlEx.NativeError)
                            {
                                case 25017: // Missing Transaction file
                                    {
                                        lastNativeErrorCode = sqlEx.NativeError;
                                        _isRenameRalteNixFileAllowed = true;
                                        SendSyncUpdate(1, "CE Native Error 25017, RalteNix file is corrupt, attempting to repair...");
                                        // SqlCeEngine.Repair with RecoverCorruptedRows rewrites
                                        // the file and keeps the rows it can read.
                                        using var engine = new SqlCeEngine(_ceDataSource);
                                        engine.Repair(_ceDataSource, RepairOption.RecoverCorruptedRows);
                                        // Leaves exactly one more pass in the loop to check
                                        // whether the repaired file opens.
                                        retry = retryCount - 1;
                                        _forceValidationDataRequest = true;
                                        break;
                                    }
                                default:
                                    {
                                        // Repeated failures with other errors trigger a repair
                                        // only once, on the final attempt.
                                        if (retry == retryCount)
                                        {
                                            SendSyncUpdate(1, "RalteNix may be corrupt, attempting a repair...");
                                            using var engine = new SqlCeEngine(_ceDataSource);
                                            engine.Repair(_ceDataSource, RepairOption.RecoverCorruptedRows);
                                            _forceValidationDataRequest = true;
                                        }
                                        break;
                                    }
                            }
                            // Reports the readable error text after the repair decision, using the
                            // lookup in GetSqlCeErrorDescription.
                            SendSyncUpdate(1, GetSqlCeErrorDescription(sqlEx));
                        }
                        catch (Exception e)
                        {
                            // A failing repair is only traced; the loop keeps going unless the
                            // 25017 condition below ends it.
                            AddTrace("Repair Attempt Error: " + e.Message);
                            // check for problem (25017) and allow user to fix/archive
                            if (_isRenameRalteNixFileAllowed && lastNativeErrorCode == 25017)
                            {
                                // Returning with the verified flag false and renaming allowed lets
                                // RecoverDatabase move the damaged file aside.
                                return;
                            }
                        }
                        // Skips the break at the end of the loop so the next attempt runs.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // Errors other than SqlCeException neither pause nor repair; the loop
                        // simply tries again.
                        SendSyncUpdate(1, "General Error opening CE file: " + ex.Message);
                        continue;
                    }
                    //** break out of the loop if the database was verified ***
                    break;
                }
            }

        }

        /// <summary>
        /// Tries to open a CE file
        /// </summary>
        /// <param name="ceFileName">CE file name</param>
        ///  <returns>True if the file is opened</returns>
        public bool CanOpenCeFile(string ceFileName)
        {
            // Substitutes the given file for the current database path inside the connection
            // string; for example "Data Source=C:\d\a.sdf" with "C:\d\a.backup" opens the second
            // file with the same settings. Any failure gives false instead of an exception.
            try
            {
                using (var clientConn = new SqlCeConnection(_ceDataSource.Replace(DatabaseFileName, ceFileName)))
                {
                    clientConn.Open();
                    clientConn.Close();
                    return true;
                }
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Step 2 of the verify database.
        /// </summary>
        /// <returns>Returns true if the CE is verified.</returns>
        public bool VerifiyCompactDatabase()
        {
            // Stays empty; it is only appended to the error report below.
            var errMsg = string.Empty;
            try
            {
                // Ordering matters: open with retries, then recover, then create a new file if
                // none exists at the path by that point.
                using (var clientConn = new SqlCeConnection(_ceDataSource))
                {
                    var ceFileName = clientConn.Database;
                    if (File.Exists(ceFileName))
                    {
                        // attempt to open RalteNix with retry limit
                        TryToOpenRalteNixWithRepairOption(clientConn);

                        // File exists but couldn't be opened
                        if(!_ceDbVerified)
                        {
                            // Reached after every open attempt has failed on an existing file.
                            SendSyncUpdate(1, "RalteNix file could not be opened, attempting to recover...");

                            // RecoverDatabase may move the file away; the second existence check
                            // below then creates a fresh database in its place.
                            _ceDbVerified = RecoverDatabase();
                        }
                    }
                    // Checked again rather than using else, because recovery may have renamed the
                    // damaged file and left no file at this path.
                    if (!File.Exists(ceFileName))
                    {
                        SendSyncUpdate(1, "Creating new Sql CE database on client.");
                        using (var engine = new SqlCeEngine(_ceDataSource))
                        {
                            // Creates an empty file; Initialize then adds the tables.
                            engine.CreateDatabase();
                            // verify creation
                            SendSyncUpdate(1, "Attempting to Open New RalteNix file.");
                            clientConn.Open();
                            clientConn.Close();
                            SendSyncUpdate(1, "RalteNix succesfully opened...");
                            // A newly created and opened file counts as verified, so the method
                            // returns true even though the earlier data is gone.
                            _ceDbVerified = true;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged, then rethrown unchanged if already RalteNixException or
                // wrapped with the trace otherwise.
                ReportException(ex, 369, "VerifiyCompactDatabase() " + errMsg);

                // rethrow with full stack
                if (ex is RalteNixException) throw;

                throw new RalteNixException(ex.ToString() + " TRACE: " + string.Join("\r\n", _traceMessages));
            }
            // True when the file opened after retries, after recovery, or was created new.
            return _ceDbVerified;
        }

        /// <summary>
        /// Steps in order: check the CE install, trace processes running from the same folder,
        /// repair, verify, reopen; then copy the file and try the copy to tell a lock from damage;
        /// then swap in "&lt;name&gt;.backup" if rename is allowed; finally move the file aside
        /// when it is not locked. Returns true only when the file opens after repair or when the
        /// backup was swapped in.
        /// </summary>
        public bool RecoverDatabase()
        {
            try
            {
                try
                {
                    AddTrace("Checking Ce Environment");
                    var ceDiag = new CeDiagnostic(_ceDataSource);
                    var ceProblem =ceDiag.WhatIsWrongWithMyRalteNix();
                    // The diagnostic text is only traced; the decision below uses
                    // IsCorrectCeInstall alone.
                    AddTrace(string.IsNullOrEmpty(ceProblem) ? "\r\nNothing Wrong with the RalteNix Ce Environment" : "\r\nProblem with RalteNix Environment: " + ceProblem );

                    // With the wrong CE binaries installed, no repair or file move is attempted.
                    if (!ceDiag.IsCorrectCeInstall)
                    {
                        SendSyncUpdate(1, "Wrong version of SQL CE Binaries");
                        AddTrace("Incorrect CE binaries, need to upgrade");
                        return false;
                    }

                    AddTrace("Correct CE Binaries confirmed");

                }
                catch (Exception ex)
                {
                    // A failure of the diagnostic check is traced and recovery carries on as if it
                    // had passed.
                    AddTrace(string.Format($"Failure when reading process information: {ex.Message}"));
                }

                // create a process list of any process that appears to be referencing the sync file
                try
                {
                    // The process list below is written to the trace only; nothing is stopped or
                    // changed.
                    var curProc = Process.GetCurrentProcess();
                    AddTrace($"RecoverDatabase() Started from App: {curProc.ProcessName}");
                    var curDir = Path.GetDirectoryName(curProc.MainModule.FileName);

                    // Make a process list of processes running from the same dir
                    var activeProcesses = from p in Process.GetProcesses()
                        where p.ProcessName != "Idle" && (p.Id != curProc.Id)
                        select p;

                    // Compares each process's executable folder with this process's folder,
                    // excluding this process and Idle.
                    foreach (var proc in activeProcesses)
                    {
                        try
                        {
                            // Reading MainModule of another process can throw, for example when
                            // access is denied, so each process has its own catch.
                            if (Path.GetDirectoryName(proc.MainModule.FileName) == curDir)
                            {
                                AddTrace($"Process potentially using RalteNix: {proc.ProcessName}");
                            }
                        }
                        catch
                        {
                            // do nothing
                        }
                    } 
                }
                catch (Exception ex)
                {
                    AddTrace(string.Format($"Failure when reading process information: {ex.Message}"));

                }

                using (var cn = new SqlCeConnection(_ceDataSource))
                {
                    var ceFileName = cn.Database;
                    using var engine = new SqlCeEngine(_ceDataSource);

                    try
                    {
                        // Repair errors are traced but do not stop the verify and reopen steps.
                        engine.Repair(_ceDataSource, RepairOption.RecoverCorruptedRows);
                    }
                    catch (Exception ex)
                    {
                        AddTrace("Failed attempt to repair file: " + ex.Message);
                    }
                    try
                    {
                        // The Verify result is only traced; the reopen below decides success.
                        AddTrace(engine.Verify(VerifyOption.Enhanced)
                            ? "RalteNix File verified with Ce Verify()"
                            : "RalteNix File verification failed");
                    }
                    catch (Exception ex)
                    {
                        AddTrace("Failed to execute Ce Verify command: " + ex.Message);
                    }
                    try
                    {
                        // A plain open and close after repair is the success test for recovery.
                        cn.Open();
                        cn.Close();
                        AddTrace("RalteNix file opened after Repair and Verify");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        AddTrace("Failed secondary file open after verify: " + ex.Message);
                    }
                    
                    // Create file name to use as a backup
                    var bkFileName = Path.Combine(Path.GetDirectoryName(ceFileName),Path.GetFileName(ceFileName) + DateTime.Now.ToString("yyyyMMddHHmmss") + ".backup");
                    // The name ends in a second-resolution timestamp; an existing file with the
                    // same name is removed so the copy can be made.
                    if (File.Exists(bkFileName))
                    {
                        File.Delete(bkFileName); 
                    }

                    try
                    {
                        AddTrace("Trying to copy " + Path.GetFileName(ceFileName) + " TO " + Path.GetFileName(bkFileName));
                        // Copying works on files that cannot be opened, which lets the next check
                        // tell a locked file from a damaged one.
                        File.Copy(ceFileName, bkFileName, true);
                        AddTrace("Successfully Copied RalteNix File");

                        // See if the backup file can open
                        if (CanOpenCeFile(bkFileName))
                        {
                            // If the copy opens, the data is readable and the original is most
                            // likely held by another program, so the file is left alone and false
                            // is returned.
                            AddTrace("Successfully Opened a copy of the RalteNix File");
                            SendSyncUpdate(1, "RalteNix file maybe open in another process");
                            return false;
                        }

                        AddTrace("Failed to open a copy of the RalteNix File");
                        SendSyncUpdate(1, "RalteNix file maybe damaged, or locked by another program");


                    }
                    catch (Exception ex)
                    {
                        AddTrace("Failed to copy RalteNix File: " + ex.Message);
                        SendSyncUpdate(1,
                            "RalteNix file cannot be copied or opened, maybe damaged, or locked by another program");
                    }
                    finally
                    {
                        // Remove Backup file fi copy was made
                        if (File.Exists(bkFileName))
                        {
                            // The temporary copy is removed in every case, so bkFileName is free
                            // again to serve as the move target below.
                            File.Delete(bkFileName);
                        }

                    }

                    // For "C:\d\a.sdf" this gives "C:\d\a.backup"; on Windows' usual
                    // case-insensitive file systems that is the file BackupDatabase writes with
                    // Path.ChangeExtension(..., "BACKUP").
                    var bkForceFileName = Path.Combine(Path.GetDirectoryName(ceFileName), Path.GetFileNameWithoutExtension(ceFileName) + ".backup");
                    // The backup is only used if it opens itself.
                    if (CanOpenCeFile(bkForceFileName))
                    {
                        // Without rename permission the backup is only reported and the file stays
                        // as it is.
                        AddTrace("Backup file: " + bkForceFileName + " can be opened");

                        // We need to forcibly replace the file
                        if (_isRenameRalteNixFileAllowed)
                        {
                            // Allows rename and reset
                            try
                            {
                                // The damaged file moves to the timestamped name first, freeing
                                // its path for the backup.
                                AddTrace("Trying to move " + Path.GetFileName(ceFileName) + " TO " +  Path.GetFileName(bkFileName));
                                // If this move fails, the catch returns false and the backup stays
                                // where it was.
                                File.Move(ceFileName, bkFileName);
                                // The backup is moved, not copied, so it no longer exists as a
                                // backup after the swap.
                                if (File.Exists(bkFileName))
                                {
                                   // Set the backup file to be the main file
                                    File.Move(bkForceFileName, ceFileName);
                                    // The swapped-in backup may be older than the last sync, which
                                    // is why validation is forced next.
                                    AddTrace("Successfully backedup RalteNix File");

                                    // if the validation file can be opened the file is good, and we can forceValidation on next request
                                    _forceValidationDataRequest = true;

                                    // The main path now holds the backup copy, which opened
                                    // successfully above.
                                    return true;
                                }
                            }
                            catch (Exception ex)
                            {
                                AddTrace("Failed to rename RalteNix file, file maybe in use: " + ex.Message);
                                return false;

                            }
                        }
                    }

                    // If we get to this point there are problems with the backup file, and not possible to rename
                    if (FileUtilities.IsFileLocked(ceFileName, 3))
                    {
                        // A locked file is left alone; false tells VerifiyCompactDatabase that
                        // recovery failed while the file still exists.
                        AddTrace("File is currently locked by abother process");
                        return false;
                    }

                    // File not locked so on last try we can reset it.
                    if (_isRenameRalteNixFileAllowed)
                    {
                        // Moving the file aside leaves no file at the main path, so
                        // VerifiyCompactDatabase creates an empty database and Initialize rebuilds
                        // the tables.
                        try
                        {
                            AddTrace("Trying to backup " + Path.GetFileName(ceFileName) + " TO " + Path.GetFileName(bkFileName));
                            // Same timestamped name as the earlier copy, which the finally block
                            // has already removed.
                            File.Move(ceFileName, bkFileName);
                            if (File.Exists(bkFileName))
                            {
                                AddTrace("Successfully reset RalteNix File");
                            }
                        }
                        catch (Exception ex)
                        {
                            AddTrace("Failed to reset RalteNix file, file maybe in use: " + ex.Message);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any unexpected error in the steps above ends recovery with false.
                AddTrace("Failed RecoverDatabase(): " + ex.Message);
            }

            // Also reached after the final move-aside; the new file is created by the caller, not
            // here.
            return false;   // still couldn't open file
        }


        /// <summary>
        /// Sets the client side LastSync timestamp to 0, which will force a full refresh
        /// on the next syncronization.  The client side database must already exist.
        /// </summary>
        public void Reinitialize()
        {
            // Zeroes the stored stamps so the next request lists every table for reinitialization;
            // each UPDATE runs in its own transaction and is skipped when its table is missing.
            SendLog("Reinitializing", true);
            // handle old databases missing TableLastSync
            if (DoesTableExist("TablesLastSync"))
            {
                // Every row is updated; a stamp of 0 makes GetSyncTableKnowledge add each table to
                // ReinitTables.
                RunCeSqlTran("UPDATE TablesLastSync SET LastSync = 0");
            }
            if (DoesTableExist("ClientLastSync")) RunCeSqlTran("UPDATE ClientLastSync SET LastSync = 0, SchemaVersion = 0");
            SendLog("Reinitializing completed", true);
        }

        /// <summary>
        /// We need to gather the timestamp and checksum information regarding
        /// the current state of the client's database to transmit to the server.
        /// </summary>
        /// <returns></returns>
        public void GetClientKnowledge(ref Knowledge knowledge)
        {
            // Fills the request: the global LastSync, a schema version that is only ever raised,
            // per-table stamps, the validation date, this assembly's version, and the
            // ForceValidation flag. A SQL CE error 25046 turns the request into a reinitialization
            // instead of failing.
            var dt = new DataTable();
            var sql = "SELECT [LastSync],[SchemaVersion] FROM ClientLastSync" + "\r\n";

            try
            {
                SendDebugLog("GetClientKnowledge");
                // read existing LastSynch timestamp
                if (RunCeSqlSelect(sql, ref dt))
                {
                    // ClientLastSync is expected to hold one row; only the first is read.
                    var row = dt.Rows[0];
                    knowledge.LastSyncTimeStamp = (Convert.ToInt64(row["LastSync"]));
                    var schemaVersion = (Convert.ToInt32(row["SchemaVersion"]));
                    // Honors the reinitialization of the schema.
                    if (schemaVersion > knowledge.SchemaVersion)
                    {
                        // Example: the caller passes SchemaVersion 3; a stored 5 raises it to 5,
                        // while the -1 seeded by Initialize leaves it at 3.
                        knowledge.SchemaVersion = schemaVersion;
                    }
                }
                // Messages that are passed to server that are used on the server configuration
                GetSyncTableKnowledge(ref knowledge);
                // Falls back to the fixed default date when SyncStatus cannot be read.
                knowledge.LastValidatedDateTimeUTC = ValidateDateTime;
                // The version of the assembly that holds ClientProxy, so the server sees which
                // client build is asking.
                knowledge.SyncClientVersion = Assembly.GetAssembly(typeof(ClientProxy)).GetName().Version;

                // Check to see if this is recovering from a failed down Sync, and a forced validation should be done
                if (!_forceValidationDataRequest)
                {
                    // A new table is needed because the string overload of RunCeSqlSelect appends
                    // to whatever the table already holds.
                    dt = new DataTable();
                    sql = "SELECT * FROM SyncStatus" + "\r\n";
                    if (RunCeSqlSelect(sql, ref dt))
                    {
                        if(dt.Rows.Count > 0)
                        {
                            var row = dt.Rows[0];
                            // Example: a SyncResult of "FAILURE: ..." sets the flag; an empty
                            // result leaves it false.
                            _forceValidationDataRequest = row["SyncResult"].ToString().StartsWith("FAILURE");
                        }
                    }
                    
                }


                // indicate to the server that we need the validation data
                if (_forceValidationDataRequest)
                {
                    // Added only when the flag is set, so a normal request carries no validation
                    // option.
                    knowledge.AddOptionData("ForceValidation", true);
                }


                SendDebugLog("GetClientKnowledge completed");
            }
            catch (SqlCeException sqlEx)
            {
                // Error 25046 marks the request for reinitialization; any other SQL CE error is
                // rethrown unchanged by the bare throw below.
                ReportException(sqlEx, 892);

                // need to initialize the database, set timestamp to 0
                if (sqlEx.NativeError == 25046) // invalid file...
                {
                    // Both stamps go to 0 so the server treats the client as empty.
                    knowledge.SyncMessage = SyncMessage.ReInitClient; // force re-initialization
                    knowledge.LastSyncTimeStamp = 0;
                    knowledge.SchemaVersion = 0;
                }
                else
                    throw;
            }
            catch (RalteNixException rnEx) when (rnEx.InnerException is SqlCeException { NativeError: 25046 })
            {
                // The string overload of RunCeSqlSelect wraps a SqlCeException as the inner
                // exception of a RalteNixException; this filter catches that form when its error
                // is 25046.
                ReportException(rnEx, 892);

                // need to initialize the database, set timestamp to 0
                knowledge.SyncMessage = SyncMessage.ReInitClient; // force re-initialization
                knowledge.LastSyncTimeStamp = 0;
                knowledge.SchemaVersion = 0;
            }
            catch (Exception ex)
            {
                // Everything else is wrapped with the trace and rethrown.
                ReportException(ex, 902);

                // rethrow with full stack
                throw new RalteNixException("Failed Get Sync Request Information. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            finally
            {
                // Disposes whichever DataTable dt refers to at this point.
                dt?.Dispose();
            }
        }

        /// <summary>
        /// Saves to local client's database the last LastSync timestamp
        /// value.  The adapter and connection must already be open.
        /// </summary>
        /// <param name="version"></param>
        public void UpdateClientLastSyncTimestamps(Version version)
        {
            // if we received a response...
            if (ServerResponsePackage != null)
            {
                // Without a response nothing is written and no error is raised.
                try
                {
                    SendDebugLog("UpdateCientLastSyncTimestamps");
                    // update the LastSync timestamp
                    RunCeSqlTran(string.Format("UPDATE ClientLastSync SET LastSync = {0},SchemaVersion = {1},ClientVersion = '{2}'", ServerResponsePackage.LastSyncTimestamp, ServerResponsePackage.SchemaVersion, version));
                    SendDebugLog("UpdateCientLastSyncTimestamps completed");
                }
                catch (Exception ex)
                {
                    ReportException(ex, 335);
                    // Wrapped with the trace so the caller sees the steps that led up to the
                    // failure.
                    throw new RalteNixException("Failed to Update the client Last Sync Timestamp. TRACE: " + string.Join("\r\n", _traceMessages), ex);
                } 
            }
        }


        /// <summary>
        /// Same UPDATE as UpdateClientLastSyncTimestamps, but the values come from the Knowledge
        /// object instead of the server response.
        /// </summary>
        [Obsolete("Replaced by UpdateClientLastSyncTimestamps")]
        public void UpdateClientLastSync(Knowledge knowledge)
        {
            try
            {
                SendDebugLog("UpdateCientLastSync");
                // update the timestamp
                RunCeSqlTran(string.Format("UPDATE ClientLastSync SET LastSync = {0},SchemaVersion = {1},ClientVersion = '{2}'", knowledge.LastSyncTimeStamp, knowledge.SchemaVersion, knowledge.ClientVersion));
                SendDebugLog("UpdateCientLastSync completed");
            }
            catch (Exception ex)
            {
                ReportException(ex, 1080);
                throw new RalteNixException("Failed to Upcate the Client Last Sync timestamp. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            } 
        }

        /// <summary>
        /// Copies "&lt;name&gt;.BACKUP" over the database file, then sets LastSync to 0 for every
        /// table recorded in FailedTablesRequiringReinit so the next request asks for them again.
        /// </summary>
        public bool RestoreDatabase()
        {
            // create backup file name

            var ceFileName = GetDatabaseFileName();
            // Example: "C:\d\a.sdf" becomes "C:\d\a.BACKUP", the same name BackupDatabase writes.
            var bkFileName = Path.ChangeExtension(ceFileName, "BACKUP");

            try
            {
                // Path.ChangeExtension returns null only for a null path, so both names are null
                // only when no file name could be read.
                if (bkFileName != null && ceFileName != null)
                {
                    // A missing backup file raises FileNotFoundException, which the catch below
                    // wraps as RalteNixException.
                    if (!File.Exists(bkFileName)) throw new FileNotFoundException("Backup file name not found, Restore failed", bkFileName);

                    // Overwrites the current file; the stamp updates below therefore run against
                    // the restored copy.
                    File.Copy(bkFileName, ceFileName, true);
                    // element restoration only
                    if (FailedTablesRequiringReinit.Count > 0)
                    {
                        foreach (var tablename in FailedTablesRequiringReinit)
                        {
                            // A stamp of 0 makes GetSyncTableKnowledge list the table for
                            // reinitialization on the next request.
                            UpdateTablesLastSync(tablename,0);
                        }

                    } // no further work needed for full restoration, reinit will cause next pass to restore tables 
                    // With no failed tables recorded, only the file copy is done.
                    return true;
                }

                AddTrace("RestoreDatabase() either ceFileName or bkFileName is null");
                return false;
            }
            catch (Exception ex)
            {
                ReportException(ex, 658);
                throw new RalteNixException("Failed to Restore the Database: " + ex.Message + ". TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
        }




        /// <summary>
        /// Copies the database to "&lt;name&gt;.BACKUP", replacing any earlier backup, and returns
        /// whether that file exists after the copy.
        /// </summary>
        public bool BackupDatabase() // backup and restore should be independent of the sync functionality
        {
            // create backup file name

            var ceFileName = GetDatabaseFileName();
            var bkFileName = Path.ChangeExtension(ceFileName, "BACKUP");
            var isBackedup = false;

            try
            {
                // A missing database file raises FileNotFoundException, which the catch below
                // wraps.
                if (!File.Exists(ceFileName))
                {
                    AddTrace("Main Database file name not found, Backup failed");
                    throw new FileNotFoundException("Main Database file name not found, Backup failed", ceFileName );
                }

                if (ceFileName != null)
                {
                    // The true flag allows overwriting the previous backup.
                    File.Copy(ceFileName, bkFileName, true);
                    isBackedup = File.Exists(bkFileName);
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 660);
                throw new RalteNixException("Failed to backup the RalteNix file. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            return isBackedup;
        }

        /// <summary>
        /// Returns boolean so the caller will know whether to use Snapshot initial sync
        /// or incremental sync
        /// </summary>
        public bool NeedsSnapShot
        {
            // Returns false, meaning incremental sync, only when the file exists, TablesLastSync
            // exists and has more than 30 rows, the database holds more than 30 tables, and fewer
            // tables need reinitialization than there are rows. Example: 40 rows, 35 tables and 5
            // stamps at 0 give false; any error gives true.
            get
            {
                try
                {
                    // A missing file falls through to the true result.
                    if (DoesExist)
                    {
                        if (DoesTableExist("TablesLastSync")) // handles legacy systems without the TableSyncTimestamp table
                        {
                            // check the number of rows
                            var rowCount = GetRowCount("TablesLastSync");
                            // check to see if any tables need to be reinitialized
                            var tablesReInt = GetTableCountNeedingReInit();


                            // GetRowCount counts the tables when given INFORMATION_SCHEMA.TABLES
                            // as the table name, because the name is placed straight into the FROM
                            // clause.
                            if (rowCount > 30 && GetRowCount("INFORMATION_SCHEMA.TABLES") > 30 && tablesReInt < rowCount)
                                return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported, not thrown, and the getter then returns true.
                    ReportException(ex, 811);
                }
                // default to return true, close to 1st time sync
                return true;
            }
        }

        #endregion


        /// <summary>
        /// Gets a description of what the Native Error Code from SqlCeException
        /// actually means, including the "SQLCECXXXXXX" code.
        /// </summary>
        /// <param name="sqlEx">SqlCeException object</param>
        /// <returns>Returns the description of the Native Error passed in.</returns>
        public string GetSqlCeErrorDescription(SqlCeException sqlEx)
        {
            // The cast is needed because the lookup dictionary is keyed by uint.
            var nativeError = (uint)sqlEx.NativeError;
            var display = string.Empty;

            try
            {
                // Known codes give "<Code>: <Description>" from the lookup table.
                if (SqlCeErrorDetails.SqlCeErrorDetailDictionary.ContainsKey(nativeError))
                {
                    var errorDetail = SqlCeErrorDetails.SqlCeErrorDetailDictionary[nativeError];

                    display = errorDetail.Code + ": " + errorDetail.Description;
                }
                else
                {
                    // Example: message "X" with native error 25017 gives "X; Native Error: 25017".
                    display = sqlEx.Message + "; " + "Native Error: " + sqlEx.NativeError.ToString();
                }

            }
            catch { }

            // Returns an empty string if building the text threw.
            return display;
        }


        /// <summary>
        /// Returns the number of records in a client table
        /// </summary>
        /// <param name="table">The table to be queried.</param>
        /// <returns></returns>
        public int GetRowCount(string table)
        {
            // Returns 0 when the table is missing or the query fails; a missing table is not even
            // reported.
            var rowCount = 0;
            var dt = new DataTable();
            try
            {
                // The name goes straight into the FROM clause, so callers can pass catalog views
                // such as INFORMATION_SCHEMA.TABLES.
                var sql = "SELECT COUNT(*) AS CNT FROM " + table;
                if (RunCeSqlSelect(sql, ref dt))
                {
                    rowCount = Convert.ToInt32(dt.Rows[0]["CNT"]);
                }
            }
            catch (Exception ex)
            {
                // The "table does not exist" message is filtered out so that probing absent tables
                // does not fill the log.
                if (!ex.Message.Contains("The specified table does not exist."))
                    ReportException(ex, 424);
            }
            finally
            {
                dt.Dispose();
            }
            return rowCount;
        }

        /// <summary>
        /// Gets the sum of all checksums in one table of the Client's database
        /// </summary>
        /// <param name="scopeName">Name of the Scope Table to check.</param>
        /// <param name="valType">Validate using Checksum or Count</param>
        /// <returns>Int representing the sum of all checksums of a table</returns>
        public int GetSumOfCheckSums(string scopeName, ValidateType valType)
        {
            // Checksum modes fetch every row's CheckSum value; RowCount mode fetches one COUNT(*)
            // row with the same alias, so the SUM below works for both. Example: checksums 10, 20
            // and 5 give 35; a count of 42 gives 42. Any failure returns -1.
            var retVal = 0;

            try
            {
                var selectField = string.Empty;
                switch (valType)
                {
                    case ValidateType.Checksum:
                    case ValidateType.ChecksumPK:
                        selectField = "CheckSum";
                        break;
                    case ValidateType.RowCount:
                        selectField = " COUNT(*)";
                        break;

                }

                var dt = new DataTable();
                var sql = "SELECT " + selectField + " AS CheckSum FROM [" + scopeName + "]";
                // The return value is ignored; the row count is checked directly below.
                RunCeSqlSelect(sql, ref dt);
                if (dt.Rows.Count > 0)
                {
                    var oTotal = dt.Compute("SUM(CheckSum)", string.Empty);
                    // DataTable.Compute sums in memory; a total outside the int range makes
                    // Convert.ToInt32 throw, and the catch then returns -1.
                    retVal = Convert.ToInt32(oTotal);
                }
            }
            catch (Exception ex)
            {
                // Callers can tell -1 apart from a genuine zero total.
                retVal = -1; // -1 flags a table that had problems
                ReportException(ex, 465);
            }
            return retVal;
        }

        /// <summary>
        /// Sets _userAbort in response to the user choosing the CANCEL option.
        /// </summary>
        public void DoCancel()
        {
            // Only sets the flag; the next CheckForAbort in a processing loop or transaction
            // throws, and the statement already running completes first.
            _userAbort = true;
        }

        public List<string> GetMissingIndexes()
        {
            // Compares the index set from the parameterless DataIndexes constructor with the
            // non-primary-key indexes present in the file, by name only, and returns the
            // CreateIndexSql of those not found.
            DataTable dtIndexes = new DataTable();
            var indexList = new DataIndexes();
            var retList = new List<string>();
            try
            {
                SendLog("Checking local indexes");
                // Names starting with "PK__" are excluded so primary-key indexes are not matched
                // against the defined list.
                RunCeSqlSelect("SELECT DISTINCT TABLE_NAME,INDEX_NAME FROM INFORMATION_SCHEMA.INDEXES WHERE SUBSTRING(INDEX_NAME,1,4) <> 'PK__'", ref dtIndexes);
                // Built from the catalog rows so both sides can be compared by IndexName.
                var currentIndexes = new DataIndexes(dtIndexes);

                // find the defined indexes that do not exist yet
                var indexesToAdd = (from defIndexSpec in indexList
                                    from curIndSpec in currentIndexes.Where(cur => cur.IndexName == defIndexSpec.IndexName).DefaultIfEmpty()
                                    select new { Spec = defIndexSpec, NeedsIndex = (curIndSpec == null) })
                    .ToList();

                // DefaultIfEmpty in the query above acts as a left join: a defined index with no
                // matching current index gets a null partner and is selected here.
                retList.AddRange(from item in indexesToAdd where item.NeedsIndex select item.Spec.CreateIndexSql);
            }
            finally
            {
                dtIndexes.Dispose();
            }

            return retList;
        }

        public void CreateClientIndexes()
        {
            try
            {
                // Any exception from the catalog query is caught below and only logged.
                var addList = GetMissingIndexes(); 

                // add any missing indexes

                if (addList.Count > 0)
                {
                    // One connection serves all index statements; none of them is run in a
                    // transaction.
                    using (var conn = new SqlCeConnection(_ceDataSource))
                    {
                        conn.Open();

                        foreach (var s in addList)
                        {
                            // Each failure is swallowed, so one bad index statement does not stop
                            // the rest.
                            ExecuteAndIgnoreErrors(conn, s);
                        }

                        conn.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                // Index problems never stop Initialize or ProcessServerResponse; they only reach
                // the log.
                SendLog("Failed to create indexes with error: " + ex.Message);
            }
        }

        public void ShrinkDatabase()
        {
            // Compacts the database file through the CE engine.
            var engine = new SqlCeEngine(_ceDataSource);
            engine.Shrink();
            engine.Dispose();
        }


        /// <summary>
        /// Removes temp tables that can remain if the disk space causes partial application of the update
        /// </summary>
        public void RemoveTempTablesFromDb()
        {
            // Drops every table whose name ends in _TEMP, ignoring case; each DROP is its own
            // transaction, and errors are reported rather than thrown.
            var dt = new DataTable();
            try
            {
                if (RunCeSqlSelect("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES", ref dt))
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r["TABLE_NAME"].ToString().ToUpper().EndsWith("_TEMP"))
                        {
                            // Runs before processing so leftover temp tables from an interrupted
                            // run are not renamed over production tables by
                            // WriteTempTablesToProduction.
                            RunCeSqlTran($"DROP TABLE {r["TABLE_NAME"]}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 2686, "RemoveTempTablesFromDB()");
            }
            finally
            {
                dt.Dispose();
            }
        }

        public void ProcessSchemaChanges()
        {
            // Needs ServerResponsePackage.SchemaTables to be set. For each server table: a missing
            // table is created, an empty one whose schema differs is dropped and recreated, and a
            // table that has rows but a different schema gets LastSync 0 so it is reinitialized.
            foreach (SchemaTable st in ServerResponsePackage.SchemaTables)
            {
                try
                {
                    SendLog("Checking Schema for table: " + st.TableName);

                    // Counted before any change so the decision below sees the current state.
                    var rowCount = GetRowCount(st.TableName);

                    var createScript = st.CreateTableScript(true, "");
                    // Keeps the unnormalized server script; that text is what gets executed when
                    // the table is created.
                    var existingSchemaScript = createScript;
                    var localSchemaScript = GetExistingTableSchemaCreateScript(st.TableName);

                    //NUMERIC vs DECIMAL
                    createScript = createScript.ToUpper()
                        .Replace(" ", "")
                        .Replace("\r\n", "")
                        .Replace(";", "")
                        .Replace("DECIMAL", "NUMERIC")
                        .Replace("VARBINARY(8000)", "IMAGE");
                    // Both sides are normalized as in Initialize; the server side also maps
                    // VARBINARY(8000) to IMAGE, matching what ConvertToCE_DataType produces for
                    // long binaries.
                    localSchemaScript = localSchemaScript.ToUpper()
                        .Replace(" ", "")
                        .Replace("\r\n", "")
                        .Replace(";", "");


                    // Matching schemas fall to the else branch, which only touches empty tables.
                    if (createScript != localSchemaScript)
                    {
                        // When the table has rows, the else branch below keeps its data and sets
                        // LastSync to 0, so the whole table is requested again.
                        SendLog("Schema does not match for Table: " + st.TableName);

                        // A table missing locally is simply created from the server script.
                        if (!DoesTableExist(st.TableName))
                        {
                            RunCeSqlTran(existingSchemaScript);

                        }
                        else if (rowCount == 0)
                        {
                            // there is no data in the table, so lets just create the new table structure
                            RunCeSqlTran("DROP TABLE " + st.TableName);
                            RunCeSqlTran(existingSchemaScript);
                            // The recreated table is stamped with the response's timestamp because
                            // nothing in it needed to be replaced.
                            UpdateTablesLastSync(st.TableName, ServerResponsePackage.LastSyncTimestamp);


                        }
                        else
                        {
                            //mark this table for reinitialization, since we found that the schemas do not match...
                            UpdateTablesLastSync(st.TableName, 0);
                        }

                    }
                    else if (GetRowCount(st.TableName) == 0)
                    {
                        // A stamp of 1 is above the ts <= 0 test in GetSyncTableKnowledge, so the
                        // empty table is not listed for reinitialization.
                        UpdateTablesLastSync(st.TableName, 1); // resync with delta (faster if there were no records in the table before

                    }

                }
                catch (Exception ex)
                {
                    // Any failure stops the loop; schema changes already applied to earlier tables
                    // stay in place.
                    ReportException(ex, 823);

                    // rethrow with full stack
                    throw new RalteNixException("Failed to process schema changes. TRACE: " + string.Join("\r\n", _traceMessages), ex);
                }
            }
        }

        /// <summary>
        /// Takes package 
        /// </summary>
        public StringBuilder ProcessServerResponse()
        {
            // Clears leftover _TEMP tables before any new ones are created.
            RemoveTempTablesFromDb();

            var errs = new StringBuilder();
            try
            {
                // Written only to the trace unless IsDiagnostics is set.
                SendDebugLog($"ProcessData table count={ServerResponsePackage.Data.Tables.Count}");

                // Each response table is processed on its own; a failing table is marked for
                // reinitialization and the loop continues, unless the user cancelled.
                foreach (DataTable dt in ServerResponsePackage.Data.Tables)
                {
                    // Cancelling between tables throws, ending the loop; the finally block still
                    // runs.
                    CheckForAbort();
                    // The table named Validation is skipped here.
                    if (dt.TableName != "Validation")
                    {

                        // Tables absent locally or holding more than 1000 rows take the bulk path:
                        // 1000 rows on an existing table use ProcessData, 1001 use
                        // ProcessDataBulk. A bulk failure falls back to ProcessData.
                        string r;

                        // tables not present yet and large tables use the bulk method
                        if (!DoesTableExist(dt.TableName) || dt.Rows.Count > 1000) // Bulk method , fallback to non-bulk method
                        {
                            try
                            {
                                // A RalteNixException from the bulk path is caught below and the
                                // same table is retried row by row.
                                r = ProcessDataBulk(dt);
                            }
                            catch (Exception ex)
                            {
                                SendDebugLog($"ERROR processing table {dt.TableName}: {ex.Message}");
                                SendDebugLog($"Failed Bulk Import on table {dt.TableName}, Attempting the Non-Bulk method");
                                // retry with non-bulk method
                                r = ProcessData(dt);

                            }
                        }
                        else
                        {
                            // ProcessData returns an empty string when the table went through
                            // without errors.
                            r = ProcessData(dt);
                        }

                        // returned exception messages
                        if (!string.IsNullOrEmpty(r))
                            errs.Append(r);
                    }
                }

            }
            catch (Exception ex)
            {
                // Reached on cancellation or when ProcessData itself throws.
                ReportException(ex, 235);

                // rethrow with full stack
                throw new RalteNixException("Failed to process server response. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            finally
            {
                // Runs in finally, so tables fully processed before a failure are still promoted
                // from their _TEMP copies.
                WriteTempTablesToProduction();
                // Recreates indexes lost when _TEMP tables replaced their originals.
                CreateClientIndexes(); // ensure that indexes exist
                SendSyncUpdate(1, $"Synchronization of data was completed on the client.\r\n");
                SendDebugLog("ProcessData completed");
            }

            // Concatenated per-table error texts; empty means no table reported a failure.
            return errs;
        }

        /// <summary>
        /// Builds the table's complete new content in memory: for reinitialization an empty shell,
        /// otherwise every existing row; rows flagged as deleted are removed, incoming rows are
        /// merged on the first primary key column, and the result is bulk-copied into
        /// "&lt;table&gt;_TEMP" to be renamed over the original later.
        /// </summary>
        private string ProcessDataBulk(DataTable dt)
        {
            var reinit = false;
            var tableUpdated = new DataTable();
            var sbErrs = new StringBuilder();
            // Captured before deleted rows are removed so the statistics line shows the received
            // count.
            var rowCount = dt.Rows.Count;
            var rowDeleteCount = 0;
            var times = new List<ProcessTimeSpan>();
            SendSyncUpdate(1, $"Processing table: {dt.TableName} with {dt.Rows.Count} rows");
            var sw = new Stopwatch();
            var swStep = new Stopwatch();
            sw.Start();

            // Only the first key column returned is used below, for both the delete join and the
            // merge key.
            var primaryKeyColumnNames = GetPrimaryKey(dt.TableName);
            if (primaryKeyColumnNames.Length == 0)
            {
                SendSyncUpdate(0, $"Error #390: on Table: {dt.TableName} - {"Missing Primary Key"}, Table marked for reinitialization on the next run.");
                // ReinitializedTables must be non-null here; the table is listed so the server
                // sends it again in full.
                if (!ServerResponsePackage.ReinitializedTables.Contains(dt.TableName))
                    ServerResponsePackage.ReinitializedTables.Add(dt.TableName); // added for potential missing records from initialization
                FailedTablesRequiringReinit.Add(dt.TableName);
                _statistics.AddTableFailed(dt.TableName, ServerResponsePackage.LastSyncTimestamp, "Missing Primary Key");
                // Returned as text rather than thrown, so the caller moves on to the next table.
                return $"Table {dt.TableName} is missing its primary key(s).";
            }
    
            try
            {
                // Tags the step in progress so the error log below can show where a failure
                // happened.
                var currentStep = 1;

                swStep.Start();
                
                SchemaTable st;
                
                // Reinitialized tables start from an empty shell because the server sends their
                // full content.
                if (ServerResponsePackage.ReinitializedTables.Contains(dt.TableName))
                {
                    reinit = true;

                    //find the schema for the table...
                    st = ServerResponsePackage.SchemaTables.FirstOrDefault(s => s.TableName == dt.TableName);
                    if (st != null)
                    {
                        //we have a schema to work with
                        CreateTempTableFromSchemaTable(st, true);
                    }
                    else
                    {
                        // Without a server schema the temp table copies the local table's
                        // structure.
                        CreateTempTable(dt.TableName);
                    }
                    // TOP(0) returns no rows, only the column layout of the temp table.
                    RunCeSqlSelect("SELECT TOP(0) * FROM " + dt.TableName + "_TEMP",
                        ref tableUpdated); // get table update shell -  inserts or update delta
                }
                else
                {
                    // let's create the temp table anyways for our destination here...
                    CreateTempTable(dt.TableName);
                    // The whole existing table is loaded because the temp table must receive every
                    // row, not only the changed ones.
                    RunCeSqlSelect("SELECT * FROM " + dt.TableName,
                        ref tableUpdated);
                }
                


                swStep.Stop();
                // Each step records its elapsed time; the list is logged after a successful bulk
                // copy.
                times.Add(new ProcessTimeSpan{Step=1, StepName="Create Temp Tables",Elapsed = swStep.Elapsed});

                try
                {
                    // Set the primary key on the Temp (user) table
                    tableUpdated.PrimaryKey = new[] { tableUpdated.Columns[primaryKeyColumnNames[0]] };
                    currentStep = 2;

                    // Get Deletes
                    swStep = new Stopwatch();
                    swStep.Start();
                    // For an incremental update, rows deleted on the server are removed from the
                    // loaded local data.
                    if (!reinit)
                    {
                        //We have to do the deletes independently from the Dt in LINQ, because the temp table is just
                        //a dummy before the merge (the data is not guid ordered).
                        var deletedTimeStampColumnIndex = dt.Columns["DeletedTimestamp"].Ordinal;
                        // Matches incoming rows that have a DeletedTimestamp with local rows whose
                        // first key column equals their TrackGuid; both values are read as Guid,
                        // so the first key column must hold Guid values.
                        var rowsToDelete = from r in dt.AsEnumerable()
                                            where r[deletedTimeStampColumnIndex] != DBNull.Value
                                            join r2 in tableUpdated.AsEnumerable() on r.Field<Guid>("TrackGuid") equals r2.Field<Guid>(primaryKeyColumnNames[0])
                                            select r2;
                        // ToArray materializes the join first, because deleting rows while the
                        // query is still reading them would change its source.
                        foreach (var delRow in (rowsToDelete.ToArray()))
                        {
                            delRow.Delete();
                            rowDeleteCount++;
                        }
                        swStep.Stop();
                        times.Add(new ProcessTimeSpan { Step = 2, StepName = "Deletes Linq",Elapsed = swStep.Elapsed });
                        swStep = new Stopwatch();
                        swStep.Start();
                    } //We are in reinit, or our tableLastSynch = 0, and Delta is equal to the whole table.

                    // In both modes, incoming rows with any non-null DeletedTimestamp are dropped
                    // so they are not merged back; unlike IsDeleteStatement, RestoredTimestamp is
                    // not consulted here.
                    dt.Select("DeletedTimestamp IS NOT NULL").ToList().ForEach(r => r.Delete());
                    // AcceptChanges physically removes the rows marked as deleted.
                    dt.AcceptChanges();
                    swStep.Stop();
                    times.Add(new ProcessTimeSpan { Step = 2, StepName = "Deletes", Elapsed = swStep.Elapsed });

                    swStep = new Stopwatch();
                    swStep.Start();

                    currentStep = 3;
                    // remove any rows marked as 'deleted'
                    dt.PrimaryKey = new[] { dt.Columns[primaryKeyColumnNames[0]] };
                    // The tracking columns exist only in the server table; removing them keeps the
                    // merged table matching the _TEMP schema used by the bulk copy.
                    dt.Columns.Remove("TrackGUID");
                    dt.Columns.Remove("DeletedTimestamp");
                    dt.Columns.Remove("RestoredTimestamp");
                    if (dt.Columns.Contains("UpdatedTimestamp")) dt.Columns.Remove("UpdatedTimestamp");
                    dt.AcceptChanges();

                    swStep.Stop();
                    times.Add(new ProcessTimeSpan {Step = 3, StepName = "Prepare Server table for Merge",Elapsed = swStep.Elapsed});
                    swStep = new Stopwatch();
                    swStep.Start();

                    // FIRST COMMIT the deletes because the record info is no longer needed.
                    tableUpdated.AcceptChanges();
                    // Counts are taken after the deletes were committed so the merge arithmetic
                    // below ignores removed rows.
                    var preMergeDtRowCount = dt.Rows.Count;
                    var preMergeUpdRowCount = tableUpdated.Rows.Count;
                    swStep.Stop();
                    times.Add(new ProcessTimeSpan { Step = 3, StepName="Indexing",Elapsed = swStep.Elapsed});
                    swStep = new Stopwatch();
                    swStep.Start();

                    currentStep = 4;
                    // now merge the remaining rows to our dirty update table
                    tableUpdated.Merge(dt);

                    // Merge overwrites rows with an existing key and appends the others. Example:
                    // 100 local rows, 30 incoming, 110 after the merge give 10 inserts and 20
                    // updates.
                    var rowInsertCount = tableUpdated.Rows.Count - preMergeUpdRowCount;
                    var rowUpdateCount = preMergeDtRowCount - rowInsertCount;

                    swStep.Stop();
                    times.Add(new ProcessTimeSpan { Step = 4, StepName = "Merge",Elapsed = swStep.Elapsed });
                    swStep = new Stopwatch();
                    swStep.Start();

                    currentStep = 5;
                    // finally, save the table
                    tableUpdated.AcceptChanges();
                    // BulkCopyTable takes its destination from the DataTable name, so the renamed
                    // table writes into the temp table.
                    tableUpdated.TableName = dt.TableName + "_TEMP";

                    // The temp table replaces the original only when WriteTempTablesToProduction
                    // runs.
                    BulkCopyTable(tableUpdated);

                    swStep.Stop();
                    times.Add(new ProcessTimeSpan { Step = 5, StepName="Bulk-Insert",Elapsed = swStep.Elapsed});
                    currentStep = 6;
                    sw.Stop();

                    // Stamped after the bulk copy, so a failure above leaves the earlier stamp in
                    // place.
                    UpdateTablesLastSync(dt.TableName, ServerResponsePackage.LastSyncTimestamp);

                    //update the statistics
                    _statistics.UpdateTableStatistic(dt.TableName, ServerResponsePackage.LastSyncTimestamp, false, rowInsertCount, rowUpdateCount, rowDeleteCount, DateTime.Now);
                    // One summary line per table is added to the statistics comments.
                    _statistics.Comments.AppendLine(
                        $"{dt.TableName} *- Rows: {rowCount} Inserts:{rowInsertCount} - Updated:{rowUpdateCount} - Deleted: {rowDeleteCount} - CE TransTime: {sw.Elapsed.ToString("mm\\:ss\\.fff")} "
                    );
                    foreach (var pTime in times)
                    {
                        SendLog($"Step #{pTime.Step} {pTime.StepName}, Elapsed= {pTime.Elapsed.ToString("mm\\:ss\\.fff")}");
                    }
                    

                }
                catch (Exception ex)
                {
                    // A failed table is marked for reinitialization, its temp table is dropped and
                    // the error text is returned; only a user cancel is rethrown.
                    var innerMessage = string.Empty;
                    if (ex.InnerException != null) innerMessage = ex.InnerException.Message;
                    SendDebugLog($"     ProcessData() #472: {ex.Message} : {innerMessage}  STEP:{currentStep}\r\n{ex.StackTrace}");
                    SendSyncUpdate(0, $"Error #472: on Table: {dt.TableName} - {ex.Message}, Table marked for reinitialization on the next run.");
                    if (!ServerResponsePackage.ReinitializedTables.Contains(dt.TableName))
                        ServerResponsePackage.ReinitializedTables.Add(dt.TableName); // added for potential missing records from initialization
                    FailedTablesRequiringReinit.Add(dt.TableName);
                    sbErrs.AppendLine($"Error: There were errors trying to sync table {dt.TableName}");
                    sbErrs.AppendLine($"Exception: {ex.Message}");
                    _statistics.AddTableFailed(dt.TableName, ServerResponsePackage.LastSyncTimestamp, ex.Message);
                    // Dropping the partial temp table keeps WriteTempTablesToProduction from
                    // promoting incomplete data.
                    if (DoesTableExist(dt.TableName + "_TEMP"))
                        RunCeSqlCommand("DROP TABLE " + dt.TableName + "_TEMP");

                    // The extra advice is appended only for invalid-column errors.
                    if (ex.Message.StartsWith("The column name is not valid"))
                    {
                        sbErrs.Append($"To resolve this problem, you should force a complete Reinitialization");
                    }

                    // Rethrowing on cancel sends the error to the outer catch, which stops the
                    // whole response loop.
                    if (_userAbort) throw;
                }
            }
            catch (Exception ex)
            {
                // Also drops the temp table before wrapping the error with the trace.
                ReportException(ex, 493);
                if (DoesTableExist(dt.TableName + "_TEMP"))
                    RunCeSqlCommand("DROP TABLE " + dt.TableName + "_TEMP");

                // rethrow with full stack
                throw new RalteNixException("Failed to process Data Bulk processing for table " + dt.TableName + ". TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            // Empty when the table went through without errors.
            return sbErrs.ToString();
        }

        /// <summary>
        /// Processes data received from the master 
        /// </summary>
        /// <param name="dt"></param>
        private string ProcessData(DataTable dt)
        {
            // Writes rows one statement at a time: each row becomes an INSERT or DELETE built on
            // one shared SqlStatement template, and statements are run in transactions of up to
            // 1000 with statistics. For reinitialization the rows go into a _TEMP table instead.
            var reinit = false;
            var sbErrs = new StringBuilder();

            var transStartDateTime = DateTime.Now;

            // Same missing-key handling as ProcessDataBulk; the table is marked and skipped.
            var primaryKeyColumnNames = GetPrimaryKey(dt.TableName);
            if (primaryKeyColumnNames.Length == 0)
            {
                SendSyncUpdate(0, $"Error #390: on Table: {dt.TableName} - {"Missing Primary Key"}, Table marked for reinitialization on the next run.");
                if (!ServerResponsePackage.ReinitializedTables.Contains(dt.TableName))
                    ServerResponsePackage.ReinitializedTables.Add(dt.TableName); // added for potential missing records from initialization
                FailedTablesRequiringReinit.Add(dt.TableName);
                _statistics.AddTableFailed(dt.TableName, ServerResponsePackage.LastSyncTimestamp, "Missing Primary Key");
                return $"Table {dt.TableName} is missing its primary key(s).";
            }


            // The template carries the key columns, table name and response timestamp into every
            // statement cloned from it.
            var sqlStatement = new SqlStatement(SqlCmd.None)
            {
                PrimaryKeys = primaryKeyColumnNames,
                TableName = dt.TableName,
                LastTableSyncTimeStamp = ServerResponsePackage.LastSyncTimestamp
            };

            var sqlStatementList = new List<SqlStatement>();


            var sw = new Stopwatch();

            try
            {
                sw.Start();

                // Forwards the template's log messages into this class's log and trace until the
                // finally block removes the handler.
                sqlStatement.Log += SendLog;

                // Reinitialized tables are written into a fresh _TEMP table so the old data stays
                // in place until the rename.
                if (ServerResponsePackage.ReinitializedTables.Contains(dt.TableName))
                {
                    reinit = true;
                    //find the schema for the table...

                    var st = ServerResponsePackage.SchemaTables.FirstOrDefault(s => s.TableName == dt.TableName);
                    if (st == null)
                    {
                        // the server has not sent down schemaTables, so we will need to create the table from the structure that already exist in CE.
                        if (DoesTableExist(dt.TableName))
                        {
                            // Without a server schema the local structure is copied; with neither,
                            // the table cannot be processed.
                            CreateTempTable(dt.TableName);
                            sqlStatement.isUsingTemptable = true;
                            SendLog("Creating temp table from existing schema on table " + dt.TableName);
                        }
                        else
                        {
                            throw new RalteNixException("Error ProcessData() Cannot determine schema for table " + dt.TableName + ". TRACE: " + string.Join("\r\n", _traceMessages));
                        }
                    }
                    else
                    {
                        //we have a schema to work with
                        if (CreateTempTableFromSchemaTable(st, true, "_TEMP", true))
                        {
                            // Overwrite is requested so a leftover _TEMP table is dropped and
                            // rebuilt.
                            sqlStatement.isUsingTemptable = true;
                        }
                        else
                        {
                            throw new RalteNixException("Error ProcessData() Cannot determine schema for table " + dt.TableName + ". TRACE: " + string.Join("\r\n", _traceMessages));
                        }
                    }
                }

                try
                {
                    // Sent once per table before the row loop.
                    SendSyncUpdate(1, $"Processing table: {dt.TableName} with {dt.Rows.Count} rows");
                    SendDebugLog($"Processing table: {dt.TableName} with {dt.Rows.Count} rows");

                    // CREATE STATEMENTS FOR ALL RECORDS
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Cancellation is checked on every row.
                        CheckForAbort();
                        // Decided from DeletedTimestamp against RestoredTimestamp; see
                        // IsDeleteStatement.
                        var deleteRecord = IsDeleteStatement(dr);
                        if (deleteRecord)
                        {
                            // if we are in Reinit, there is no possibly that a delete is needed
                            if (!reinit)
                            {
                                // During reinitialization deletes are skipped, since the table is
                                // rebuilt from the rows sent.
                                sqlStatementList.Add(GetDeleteSqlStatement(dr, sqlStatement));

                                // *** CLEAR OUT THE COLUMN LIST AND PARAMETERS ***
                                sqlStatement.ParamListCSV = string.Empty;
                                // The template is reused for the next row, so the delete's
                                // parameter list has to be cleared first.
                                sqlStatement.ParamCollection.Clear();
                            }
                        }
                        else
                        {
                            // Every statement is queued; the shared template is rebuilt per row
                            // and the queue receives the result of Clone.
                            sqlStatementList.Add(GetInsertSqlStatement(dr, sqlStatement));
                        }

                        // Example: 2500 rows run as 1000, 1000 and then the final 500 below; every
                        // batch commits on its own, so a failure in the third keeps the first two.
                        if (sqlStatementList.Count == 1000)
                        {
                            RunCeSqlTran(sqlStatementList, true);
                            sqlStatementList.Clear();
                        }
                    }

                    if (sqlStatementList.Count > 0)
                    {
                        // Runs whatever is left after the last full batch.
                        RunCeSqlTran(sqlStatementList, true);
                        // Written only when a final partial batch exists, so exactly 2000 rows add
                        // no timing line.
                        _statistics.Comments.AppendLine(dt.TableName + " - CE TransTime:  " + DateTime.Now.Subtract(transStartDateTime).ToString("hh\\:mm\\:ss\\.fff"));

                    }



                    //update the last LastSyncTimeStamp for the table
                    UpdateTablesLastSync(dt.TableName, ServerResponsePackage.LastSyncTimestamp);
                    // The stamp above is written only after every batch has committed.
                    sw.Stop();
                    SendDebugLog($"Processing table: {dt.TableName} with {dt.Rows.Count} rows, Elapsed={sw.Elapsed.ToString("mm\\:ss\\.fff")}");
                }
                catch (Exception ex)
                {
                    // Same failure handling as ProcessDataBulk: mark for reinitialization, record
                    // statistics, drop the temp table and return the error text.
                    SendDebugLog("     ProcessData() #437: " + ex.Message + "\r\n" + ex.StackTrace);

                    SendSyncUpdate(0, $"Error: on Table: {dt.TableName} - {ex.Message}, Table marked for reinitialization on the next run.");
                    if (!ServerResponsePackage.ReinitializedTables.Contains(dt.TableName))
                        ServerResponsePackage.ReinitializedTables.Add(dt.TableName); // added for potential missing records from initialization
                    FailedTablesRequiringReinit.Add(dt.TableName);
                     sbErrs.AppendLine($"Error: There were errors trying to sync table {dt.TableName}");
                    sbErrs.AppendLine($"Exception: {ex.Message}");
                    _statistics.AddTableFailed(dt.TableName, ServerResponsePackage.LastSyncTimestamp, ex.Message);
                    // Only a temp table created by this call is dropped.
                    if (sqlStatement.isUsingTemptable && DoesTableExist(dt.TableName + "_TEMP"))
                        RunCeSqlCommand("DROP TABLE " + dt.TableName + "_TEMP");

                    if (ex.Message.StartsWith("The column name is not valid"))
                    {
                        sbErrs.Append($"To resolve this problem, you should force a complete Reinitialization");
                    }

                    // A user cancel goes on to the outer catch and stops the response loop.
                    if (_userAbort) throw;
                }
                finally
                {
                    // Removed in finally so the template does not keep a reference to this
                    // handler.
                    sqlStatement.Log -= SendLog;
                }

            }
            catch (Exception ex)
            {
                ReportException(ex, 747);

                // Wraps the error without the trace text, unlike most wrappers in this class.
                throw new RalteNixException("Failed to process data for table " + dt.TableName, ex);
            }
            return sbErrs.ToString();
        }

        #region Perform Validation

        /// <summary>
        /// Validates that the client UI State is clean or prepared for syncronization
        /// </summary>
        public bool PerformFullValidation(DataTable validationTable,long lastSyncTimeStamp)
        {
            // Runs the Validations checks over the given table, records a new validation date when
            // the table has rows and no failures are recorded, then stamps each validated table:
            // LastSync 0 on error, lastSyncTimeStamp on success. Returns false when any item
            // failed.
            bool retVal = true;

            Validations validator = new Validations(_ceDataSource, validationTable);
            validator.PerformValidations();


            // Insert result into SyncStatus table
            if (validationTable.Rows.Count > 0 && _statistics.GetFailedTotal() == 0)
            {
                // Based on the failure count already in the statistics, not on the item results
                // checked below.
                RunCeSqlTran("UPDATE SyncStatus SET ValidateDateTime = GETDATE()");
            }

            foreach (var item in validator.ValidationItems)
            {
                if (item.Error != null)
                {
                    // update tablesLastSync to 0
                    retVal = false;
                    // A stamp of 0 makes the next request ask for this table again in full.
                    UpdateTablesLastSync(item.TableName, 0);

                    SendSyncUpdate(0, item.Error.Message);
                    var msg = "Validation failed, it has been marked from reinitialization on the next pass.";
                    // fill in missing value if present
                    var stat = _statistics.TableStatistic.FirstOrDefault(s => s.TableName == item.TableName);
                    if (stat == null)
                    {
                        _statistics.AddTableFailed(item.TableName, 0, msg);
                    }
                    else
                    {
                        stat.Failed = true;
                        if (string.IsNullOrEmpty(stat.Error))
                        {

                            // An earlier error text and number are kept; 530 is set only when none
                            // was recorded.
                            stat.ErrorNo = 530;
                            stat.Error = msg;
                        }
                    }
                }
                else
                {
                    SendSyncUpdate(1, $"Table {item.TableName} validated successfully");
                    UpdateTablesLastSync(item.TableName, lastSyncTimeStamp);
                }
            }

            return retVal;
        }

        #endregion

        #region Private Methods

        #region Helpers

        /// <summary>
        /// Counts TablesLastSync rows with LastSync 0; unlike GetRowCount, a failure here is
        /// rethrown.
        /// </summary>
        private int GetTableCountNeedingReInit()
        {
            int tableCount = 0;
            var dt = new DataTable();
            try
            {
                var sql = "SELECT COUNT(*) AS CNT FROM TablesLastSync WHERE LastSync = 0";
                if (RunCeSqlSelect(sql, ref dt))
                {
                    tableCount = Convert.ToInt32(dt.Rows[0]["CNT"]);
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 424);

                // rethrow with full stack
                throw new RalteNixException("Failed to get Table Counts. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            finally
            {
                dt.Dispose();
            }
            return tableCount;
        }

        /// <summary>
        /// Returns trimmed database source name for tracing target
        /// </summary>
        /// <returns></returns>
        private string GetDatabaseFileName()
        {
            // As with DatabaseFileName, the connection is only used to parse the path.
            using (var cn = new SqlCeConnection(_ceDataSource))
            {
                return cn.Database;
            }
        }

        /// <summary>
        /// Gets a list of the client side tables and their LastSync timestamp.
        /// This data set is used to compare with the master to determine which
        /// tables, if any, need synchronization.
        /// </summary>
        /// <param name="knowledge"></param>
        private void GetSyncTableKnowledge(ref Knowledge knowledge)
        {
            // Replaces knowledge.Tables with each stored table and stamp, and adds tables whose
            // stamp is 0 or less to ReinitTables once.
            var dt = new DataTable();

            try
            {
                string sql = "SELECT TableName, LastSync FROM TablesLastSync" + Environment.NewLine;
                if (RunCeSqlSelect(sql, ref dt))
                {
                    // Cleared only when rows were found, so an empty TablesLastSync leaves the
                    // caller's table list as it was.
                    knowledge.Tables.Clear();
                    foreach (DataRow r in dt.Rows)
                    {

                        var tableName = Convert.ToString(r["TableName"]);
                        // A direct unbox, which relies on LastSync being a bigint column as
                        // Initialize creates it.
                        var ts = (long)r["LastSync"];
                        // tables without a last sync are requested for reinitialization
                        if (ts <= 0)
                        {
                            // add table to reinit tables if not already present.
                            if (!knowledge.ReinitTables.Contains(tableName))
                                knowledge.ReinitTables.Add(tableName);
                        }
                        knowledge.Tables.Add(tableName, ts);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 925);

                // rethrow with full stack
                throw new RalteNixException("Failed to get sync request criteria. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Raises the event when someone subscribed, and traces the text in every case.
        /// </summary>
        private void SendSyncUpdate(int upd, string report)
        {
            if (SyncUpdate != null)
            {
                SyncUpdate(upd, report);
            }
            AddTrace(report);
        }

        /// <summary>
        /// Overload matching the event signature used by SqlStatement.Log in ProcessData.
        /// </summary>
        private void SendLog(LogEventArgs e)
        {
            if (Log != null)
            {
                Log(e);
            }
            AddTrace(e.Message);
        }

        /// <summary>
        /// addToTrace false lets ReportException log a message that already contains the whole
        /// trace without adding that text to the trace again.
        /// </summary>
        private void SendLog(string msg, bool addToTrace = true)
        {
            if (Log != null)
            {
                Log(new LogEventArgs(msg));
            }
            if (addToTrace)
            {
                AddTrace(msg);
            }
        }

        /// <summary>
        /// Outside diagnostics mode the message only reaches the trace, not the Log event.
        /// </summary>
        private void SendDebugLog(string msg, bool addToTrace = true )
        {
            if (IsDiagnostics)
                SendLog(msg, addToTrace);
            else if (addToTrace)
            {
                AddTrace(msg);
            }
        }


        /// <summary>
        /// Also writes to System.Diagnostics.Trace, so attached listeners see the same messages.
        /// </summary>
        private void AddTrace(string value)
        {
            _traceMessages.Add(value);
            Trace.WriteLine(value);
        }


        /// <summary>
        /// Example: errorNo 205 with extra text "Initialize Failed" logs "RalteNix Error
        /// ClientProxy#205: &lt;message&gt;::Initialize Failed TRACE: ..."; without extra text the
        /// "::" part is left out. Only a short line goes into the trace.
        /// </summary>
        private void ReportException(Exception err, int errorNo, string optionalAdditionalText = "")
        {
            var msg = string.Format($"RalteNix Error ClientProxy#{errorNo}: {err.Message}{(string.IsNullOrEmpty(optionalAdditionalText) ? optionalAdditionalText : "::" + optionalAdditionalText)} TRACE: {string.Join("\r\n", _traceMessages)}");
            SendLog(msg, false);
            AddTrace("ReportException: " + err.Message);
        }

		#endregion //-- helpers

		#region Process Server Response


		/// <summary>
		/// Determines if the object was deleted by purpose of the timestamp.
		/// </summary>
		/// <param name="row">DataRow can be of any object type</param>
		/// <returns></returns>
		private bool IsDeleteStatement(DataRow row)
        {
            // Missing timestamps count as 0. Example: deleted 500, restored 400 gives true;
            // deleted 500, restored 600 gives false; no DeletedTimestamp gives false.
            var dTimestamp = 0L;
            var rTimestamp = 0L;

            if (!DBNull.Value.Equals(row["DeletedTimestamp"])) dTimestamp = Convert.ToInt64(row["DeletedTimestamp"]);
            if (!DBNull.Value.Equals(row["RestoredTimestamp"])) rTimestamp = Convert.ToInt64(row["RestoredTimestamp"]);
            return dTimestamp != 0L && dTimestamp > rTimestamp;
        }


        /// <summary>
        /// Initializes a new table in the TablesLastSync table
        /// </summary>
        /// <param name="tables"></param>
        private void InitializeTablesLastSync(List<SchemaTable> tables)
        {
            // Inserts a row with LastSync 0 for each table not yet listed, all in one transaction;
            // a 0 stamp asks the server for the full table on the next request.
            try
            {
                var sqlList = new List<SqlStatement>();
                foreach (SchemaTable t in tables)
                {
                    if (!IsInTablesLastSync(t.TableName))
                    {
                        var sql = new SqlStatement(SqlCmd.None);
                        sql.ParamCollection.Add(sql.CreateParameter("@TableName", t.TableName, "System.String"));
                        sql.Statement.Append(" INSERT INTO TablesLastSync ( TableName, LastSync)  VALUES (@TableName, 0)");
                        sqlList.Add(sql);
                    }
                }
                if (sqlList.Count>0)
                    RunCeSqlTran(sqlList);
            }
            catch (Exception ex)
            {
                ReportException(ex, 490);

                // rethrow with full stack
                throw new RalteNixException("Failed to initialize TableLastSync. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
        }


        /// <summary>
        /// True only when the catalog query returns a row; query errors are wrapped and thrown
        /// instead of giving false.
        /// </summary>
        public bool DoesTableExist(string tableName)
        {
            try
            {
                // RunCeSqlSelect(SqlStatement) replaces this table with a new one through the ref
                // parameter.
                var dt = new DataTable();
                var sqlStatement = new SqlStatement(SqlCmd.None);
                sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", tableName, "System.String"));
                sqlStatement.Statement.Append("SELECT Table_Name FROM  INFORMATION_SCHEMA.TABLES WHERE (Table_Name =  @TableName)");

                if (RunCeSqlSelect(sqlStatement, ref dt))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 585);

                // rethrow with full stack
                throw new RalteNixException("Failed to determine if table " + tableName + " exists. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            return false;
        }

        /// <summary>
        /// The DataTable passed in is replaced inside RunCeSqlSelect, so the one disposed in
        /// finally is the filled result.
        /// </summary>
        public bool DoesColumnExist(string tableName, string columnName)
        {
            var dt = new DataTable();
            try
            {
                var sqlStatement = new SqlStatement(SqlCmd.None);
                sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", tableName, "System.String"));
                sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@ColumnName", columnName, "System.String"));
                sqlStatement.Statement.Append("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TableName AND COLUMN_NAME = @ColumnName");
                return RunCeSqlSelect(sqlStatement, ref dt);
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Sets the command type on the shared template, builds it from the row, and returns the
        /// result of Clone rather than the template, which the next row reconfigures.
        /// </summary>
        private SqlStatement GetInsertSqlStatement(DataRow row, SqlStatement statement)
        {
            statement.SqlCmd = SqlCmd.Insert;

            try
            {
                statement.CreateStatement(row);
            }
            catch (Exception ex)
            {
                ReportException(ex, 605, statement.Statement.ToString());
                throw new RalteNixException("Failed to execute SQL. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            return statement.Clone();
        }

        /// <summary>
        /// Same pattern as GetInsertSqlStatement with the Delete command type.
        /// </summary>
        private SqlStatement GetDeleteSqlStatement(DataRow row, SqlStatement statement)
        {
         

            statement.SqlCmd = SqlCmd.Delete;
            try
            {
                statement.CreateStatement(row);
            }
            catch (Exception ex)
            {
                ReportException(ex, 654, statement.Statement.ToString());
                // The exception text becomes the message and the trace travels in a plain inner
                // exception.
                throw new RalteNixException(ex.ToString(), new Exception("TRACE: " + string.Join("\r\n", _traceMessages)));
            }

            return statement.Clone();
        }


        /// <summary>
        /// The "_" prefix anchors each match at the start of the type name. Examples: "varchar(50)"
        /// gives "nvarchar(50)", "nvarchar(5000)" gives "ntext", "varbinary(8000)" gives "image",
        /// "char(10)" gives "nvarchar(10)", "text" gives "ntext"; "nchar(10)" and "ntext" come back
        /// unchanged.
        /// </summary>
        private string ConvertToCE_DataType(string dataType)
        {
            string cDataType;
            try
            {
                cDataType = dataType;
                // "_nvarchar" does not contain "_varchar", so nvarchar types pass this test only
                // through the second condition.
                if (("_" + dataType).Contains("_varchar") || ("_" + dataType).Contains("_nvarchar"))
                {
                    if (IsDataTypeToBig(dataType))
                    {
                        cDataType = "ntext";
                    }
                    else if (("_" + dataType).Contains("_varchar"))
                    {
                        // Only plain varchar reaches this branch; nvarchar stays as it is.
                        cDataType = dataType.Replace("varchar", "nvarchar");
                    }

                }
                else if (("_" + dataType).Contains("_varbinary"))
                {
                    if (IsDataTypeToBig(dataType))
                    {

                        // Short varbinary types keep their original text.
                        cDataType = "image";
                    }
                }
                else if (("_" + dataType).Contains("_char"))
                {
                    // Also reached for "char" inside longer names that start with it, since only
                    // the start of the name is anchored.
                    cDataType = dataType.Replace("char", "nvarchar");
                }
                else if (("_" + dataType).Contains("_text"))
                {
                    // "ntext" does not match "_text", so it is not doubled.
                    cDataType = dataType.Replace("text", "ntext");
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 694, dataType);
                throw new RalteNixException("Could not convert data type: " + dataType + ". TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            return cDataType;
        }

        /// <summary>
        /// Reads the number between the first "(" and the next ")"; -1 or more than 4000 counts as
        /// too big. Example: "(4000)" gives false, "(4001)" true, "(-1)" true, and "decimal(18,2)"
        /// false because "18,2" does not parse.
        /// </summary>
        private bool IsDataTypeToBig(string dataType)
        {
            try
            {
                if (dataType.Contains("(") && dataType.Contains(")"))
                {

                    string[] split1 = dataType.Split('(');
                    if (split1.Length > 1)
                    {
                        string[] split2 = split1[1].Split(')');
                        if (split2.Length > 0)
                        {
                            long LenSize;
                            if (long.TryParse(split2[0], out LenSize))
                            {
                                // Text that does not parse as a number falls through to false.
                                if (LenSize == -1 || LenSize > 4000)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ReportException(ex, 733, dataType);
                throw new RalteNixException(ex.ToString(), new Exception("TRACE: " + string.Join("\r\n", _traceMessages)));
            }
            return false;
        }


        /// <summary>
        /// For each table, finds backup tables whose names contain "&lt;table&gt;_bkp", takes the
        /// one that sorts last, and copies its rows into the table with INSERT … SELECT over the
        /// backup's column list.
        /// </summary>
        private void UpdateTablesFromBackup(List<SchemaTable> tables)
        {
            try
            {
                foreach (SchemaTable t in tables)
                {
                    var colString = new StringBuilder();
                    var dt = new DataTable();

                    var sqlStatement = new SqlStatement(SqlCmd.None);
                    sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", "%" + t.TableName + "_bkp%", "System.String"));
                    sqlStatement.Statement.Append("SELECT Table_Name FROM INFORMATION_SCHEMA.TABLES WHERE (Table_Name LIKE @TableName) ORDER BY Table_Name DESC");

                    // The LIKE pattern is passed as a parameter with % on both sides.
                    if (RunCeSqlSelect(sqlStatement, ref dt))
                    {
                        // Sorted descending, so the first row is the name that sorts last.
                        string backupTableName = Convert.ToString(dt.Rows[0]["Table_Name"]);
                        sqlStatement = new SqlStatement(SqlCmd.None);
                        sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", backupTableName, "System.String"));
                        sqlStatement.Statement.Append(" SELECT column_name FROM INFORMATION_SCHEMA.COLUMNS "
                                                 + " WHERE TABLE_NAME = @TableName ");

                        // dt is passed by ref and replaced with a new table, so the column list
                        // does not mix with the name query's rows.
                        if (RunCeSqlSelect(sqlStatement, ref dt))
                        {
                            foreach (DataRow r in dt.Rows)
                            {
                                // Names are joined with spaces and turned into commas below;
                                // example: "Id Name " becomes "Id,Name".
                                colString.Append(r["column_name"] + " ");
                            }
                            sqlStatement = new SqlStatement(SqlCmd.None);
                            // The same column list is used on both sides, so only columns present
                            // in the backup table are copied.
                            sqlStatement.Statement.Append(" INSERT INTO  " + t.TableName + "( "
                                                 + colString.ToString().TrimEnd().Replace(" ", ",")
                                                 + " )  SELECT "
                                                 + colString.ToString().TrimEnd().Replace(" ", ",")
                                                 + " FROM " + backupTableName);
                        }
                        // Runs as its own transaction per table.
                        RunCeSqlTran(sqlStatement.Statement.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 783);

                // rethrow with full stack
                throw new RalteNixException("Failed to Update Tables From Backup. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
        }

        /// <summary>
        /// Updates the stamp when the table already has a TablesLastSync row and inserts one
        /// otherwise, then copies the value onto the matching in-memory statistic.
        /// </summary>
        private void UpdateTablesLastSync(string tableName, long lastSync)
        {
            try
            {
                var sqlList = new List<SqlStatement>();
                var statement = new SqlStatement(SqlCmd.None);
                statement.ParamCollection.Add(statement.CreateParameter("@TableName", tableName, "System.String"));
                statement.ParamCollection.Add(statement.CreateParameter("@LastSync", lastSync, "System.Int64"));

                // The existence check and the write are separate calls on separate connections.
                statement.Statement.Append(IsInTablesLastSync(tableName)
                    ?
                    "UPDATE TablesLastSync SET [LastSync] = @LastSync WHERE [TableName] = @TableName"
                    : "INSERT INTO TablesLastSync ([TableName],[LastSync] ) VALUES (@TableName, @LastSync)");
                sqlList.Add(statement);
                RunCeSqlTran(sqlList);

                //update the internal statistics if set
                var stat = _statistics.TableStatistic.FirstOrDefault(t => t.TableName.Equals(tableName));
                // Tables without a statistic entry are skipped.
                if (stat != null)
                    stat.LastSyncTimestamp = lastSync;
            }
            catch (Exception ex)
            {
                ReportException(ex, 1109, tableName);

                // rethrow with full stack
                throw new RalteNixException("Failed to Update Tables LastSync for " + tableName + ". TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
        }


        /// <summary>
        /// Checks to see if a table is in the TablesLastSync table already.
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        private bool IsInTablesLastSync(string tablename)
        {
            // True only when at least one TablesLastSync row has this table name.
            var dt = new DataTable();
            try
            {
                var sqlStatement = new SqlStatement(SqlCmd.None);
                sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", tablename, "System.String"));
                sqlStatement.Statement.Append("SELECT * FROM TablesLastSync WHERE TableName = @TableName");
                if (RunCeSqlSelect(sqlStatement, ref dt))
                    return dt.Rows.Count > 0;
                return false;
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reads key column names from INFORMATION_SCHEMA.KEY_COLUMN_USAGE; callers use the first
        /// entry as the merge and delete key.
        /// </summary>
        public string[] GetPrimaryKey(string tableName)
        {
            var retVal = new List<string>();
            try
            {
                var dt = new DataTable();
                var sqlStatement = new SqlStatement(SqlCmd.None);
                sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", tableName, "System.String"));
                sqlStatement.Statement.Append(
                    "SELECT column_name " +
                    " FROM " +
                    "INFORMATION_SCHEMA.KEY_COLUMN_USAGE" +
                    " WHERE table_name = @TableName");
                if (RunCeSqlSelect(sqlStatement, ref dt))
                {
                    // Names come back in the catalog query's row order.
                    retVal.AddRange(from DataRow row in dt.Rows select Convert.ToString(row["column_name"]));
                }
                else
                {
                    //its possible we are reinitializing here, and we are dumping tables before we actually reinit the schemas
                    //let's go to the schema, and just look for primary keys...

                    var st = ServerResponsePackage.SchemaTables.FirstOrDefault(s => s.TableName == tableName);
                    // Falls back to server schema columns whose PrimaryKey text is exactly
                    // "PRIMARY KEY"; this needs ServerResponsePackage with SchemaTables, and with
                    // no match an empty array is returned.
                    if (st != null)
                    {
                        var primaryKeys = from c in st.Columns
                                          where c.PrimaryKey == "PRIMARY KEY"
                                          select c.ColumnName;
                        retVal.AddRange(primaryKeys);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportException(ex, 1141, tableName);

                // rethrow with full stack
                throw new RalteNixException("Failed to get primary key for table " + tableName + ". TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            return retVal.ToArray();
        }


        private void CheckForAbort()
        {
            // Called from loops and transactions; the throw unwinds them, and the transaction
            // methods roll back.
            if (_userAbort) throw new RalteNixException("User Cancelled the Sync Process");
        }

        /// <summary>
        /// Temporary table migration to write to production
        /// </summary>
        public void WriteTempTablesToProduction()
        {
            // Promotes each _TEMP table by dropping the original and renaming the temp table to
            // the original name; the drop and the rename are separate transactions.
            var dt = new DataTable();
            if (RunCeSqlSelect("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME LIKE '%_TEMP'", ref dt))
            {
                foreach (DataRow r in dt.Rows)
                {
                    string tempTable = r["TABLE_NAME"].ToString();
                    // In LIKE the underscore matches any character, so names such as "XTEMP" also
                    // come back; this check keeps only a literal "_TEMP" suffix, ignoring case.
                    if (!tempTable.ToUpper().EndsWith("_TEMP")) continue;
                    // Removes the five suffix characters; example: "Orders_TEMP" becomes "Orders".
                    string newTable = tempTable.Substring(0, tempTable.Length - 5);
                    if (DoesTableExist(newTable))
                    {
                        RunCeSqlTran($"DROP TABLE {newTable}");
                    }
                    // sp_rename renames the table in place, so its rows are kept.
                    RunCeSqlTran($"sp_rename '{tempTable}','{newTable}'");
                }
            }
        }

        /// <summary>
        /// Builds one column line for a CREATE TABLE from an INFORMATION_SCHEMA.COLUMNS row.
        /// </summary>
        private string GetColumnDefinition(DataRow rowFromCreateTemplateTable, string[] primaryKeys)
        {

            var colName = rowFromCreateTemplateTable["COLUMN_NAME"].ToString();
            var dataType = rowFromCreateTemplateTable["DATA_TYPE"].ToString();
            // Example: Id of type uniqueidentifier, a key, not nullable gives "  [Id]
            // uniqueidentifier PRIMARY KEY NOT NULL".
            var returnValue = $"\r\n  [{colName}]  {dataType} ";
            switch (dataType)
            {
                case "varbinary":
                case "nchar":
                case "binary":
                case "nvarchar":
                    // Length-bearing types get their maximum length in parentheses, for example
                    // "nvarchar (100)".
                    returnValue += $"({rowFromCreateTemplateTable["CHARACTER_MAXIMUM_LENGTH"]})";
                    break;
                case "numeric": //numeric precision scale
                    // Example: precision 18, scale 2 gives "numeric (18,2)".
                    returnValue += $"({rowFromCreateTemplateTable["NUMERIC_PRECISION"]},{rowFromCreateTemplateTable["NUMERIC_SCALE"]})";
                    break;
            }
            // The key marker is added per column, so a key made of several columns marks each of
            // them separately.
            if (primaryKeys.Contains(colName)) returnValue += "PRIMARY KEY";
            // The catalog's "YES" or "NO" is compared in lowercase.
            returnValue += rowFromCreateTemplateTable["IS_NULLABLE"].ToString().ToLower() == "yes" ? " NULL" : " NOT NULL";

            return returnValue;

        }


        /// <summary>
        /// Drops any existing "&lt;table&gt;_TEMP" and creates it empty with the local table's
        /// structure; returns false instead of throwing when the CREATE fails.
        /// </summary>
        public bool CreateTempTable(string tablename)
        {

            // if exists, remove it
            if (DoesTableExist(tablename + "_TEMP"))
            {
                RunCeSqlCommand("DROP TABLE " + tablename + "_TEMP");
            }
            // The local column definitions are reused, but the new name goes into the CREATE.
            var sql = GetExistingTableSchemaCreateScript(tablename, tablename + "_TEMP");
            return RunCeSqlCommand(sql);
        }

        /// <summary>
        /// Builds "CREATE TABLE &lt;name&gt;\r\n( col,col)" from the local catalog; returns an
        /// empty string when the table has no columns, for example because it does not exist.
        /// </summary>
        private string GetExistingTableSchemaCreateScript(string existingTablename, string optionalNewTableName = "")
        {
            //create the table
            var createTableString = string.Empty;

            // The key list is read before the column query and passed to every column definition.
            var primaryKeys = GetPrimaryKey(existingTablename);

            var dt = new DataTable();
            try
            {
                if (string.IsNullOrEmpty(optionalNewTableName))
                    optionalNewTableName = existingTablename;
                var sqlStatement = new SqlStatement(SqlCmd.None);
                sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", existingTablename, "System.String"));
                sqlStatement.Statement.Append("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TableName");
                if (RunCeSqlSelect(sqlStatement, ref dt))
                {

                    createTableString = string.Format("CREATE TABLE {0}\r\n( ", optionalNewTableName);
                    createTableString = dt.Rows.Cast<DataRow>().Aggregate(createTableString, (current, row) => current + (GetColumnDefinition(row, primaryKeys) + ","));
                    // Removes the trailing comma left by the last column and closes the
                    // parenthesis.
                    createTableString = createTableString.Substring(0, createTableString.Length - 1) + ")";


                }
            }
            finally
            {
                dt.Dispose();
            }
            return createTableString;
        }

        /// <summary>
        /// Gets the existing table schema as a SchemaTable object
        /// Useful to compare the schema
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        private SchemaTable GetSchemaTable(string tablename)
        {
            // Prefers the server's schema; otherwise builds one from the local catalog with key
            // flags from GetPrimaryKey.
            SchemaTable retVal;
            if (ServerResponsePackage.SchemaTables != null)
            {
                var schemaTable = ServerResponsePackage.SchemaTables.FirstOrDefault(s => s.TableName == tablename);
                if (schemaTable != null)
                {
                    return schemaTable;
                }
            }

            retVal = new SchemaTable { TableName = tablename };
            var dt = new DataTable();
            try
            {
                var primaryKeys = GetPrimaryKey(tablename);
                var sqlStatement = new SqlStatement(SqlCmd.None);
                sqlStatement.ParamCollection.Add(sqlStatement.CreateParameter("@TableName", tablename, "System.String"));
                sqlStatement.Statement.Append("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TableName");
                if (RunCeSqlSelect(sqlStatement, ref dt))
                {
                    foreach (var row in dt.Rows.Cast<DataRow>())
                    {
                        var column = new SchemaColumn();
                        column.LoadFromINFORMATION_SCHEMA_COLUMNS(row, primaryKeys.Contains(Convert.ToString(row["COLUMN_NAME"])));
                        retVal.Columns.Add(column);
                    }
                }
            }
            finally
            {
                dt.Dispose();
            }

            return retVal;
        }

        /// <summary>
        /// Tries to create a new table from a schema object
        /// </summary>
        /// <param name="st"></param>
        /// <param name="asTemp"></param>
        /// <param name="tempSuffix"></param>
        /// <param name="overwriteIfExists"></param>
        /// <returns></returns>
        public bool CreateTempTableFromSchemaTable(SchemaTable st, bool asTemp = false, string tempSuffix = "_TEMP", bool overwriteIfExists = false)
        {
            // Creates "<table><suffix>" when asTemp is set, otherwise the table itself; drops any
            // table in the way, adds a Checksum column if the schema has none, runs everything in
            // one transaction, and returns whether the table exists afterwards.
            var scripts = new List<string>();
            var cols = string.Empty;

            // Example: "Orders" with asTemp and the default suffix gives "Orders_TEMP".
            var tableName = st.TableName + (asTemp ? tempSuffix : "");

            //make sure the table doesn't already exist
            if (asTemp | overwriteIfExists)
            {
                if (DoesTableExist(tableName))
                {
                    scripts.Add("\r\n" + "DROP TABLE " + tableName);
                }
            }

            //we know for a fact that what we know is not matching the server, so we will just use the server knowledge to create the table...
            foreach (var c in st.Columns)
            {
                var nullstate = "not null";
                if (c.IsNullable)
                {
                    nullstate = "null";
                }
                // Same column line layout as in Initialize, ending with a comma.
                cols += "\r\n" + "  [" + c.ColumnName + "]  " + ConvertToCE_DataType(c.DataType.ToLower()) + " " + c.PrimaryKey + " " + nullstate + ",";
            }

            // When the schema already has a Checksum column, the trailing comma of the last line
            // is trimmed instead of adding the extra column.
            if (st.Columns.FirstOrDefault(c => c.ColumnName.ToLower().Equals("checksum")) == null)
                cols += "\r\n" + "  [Checksum] bigint null";
            else//remove the last ","
                cols = cols.Substring(0, cols.Length - 1);
            // Without asTemp the real table is dropped first so the CREATE below can reuse its
            // name.
            if (!asTemp && DoesTableExist(st.TableName)) //we will drop the table before we replace it with the temp table created here...
                scripts.Add("\r\n" + "DROP TABLE " + st.TableName);

            scripts.Add(
                "\r\n" +
                "CREATE TABLE " + tableName + "\r\n" +
                "( " + cols + "\r\n" +
                "); ");


            // The drops and the create commit together, or none of them does.
            RunCeSqlTran(scripts);

            // Checked against the catalog rather than trusting the transaction.
            var retVal = DoesTableExist(tableName);


            return retVal;
        }

        /// <summary>
        /// Uses the bulk copy util to dump a server table into a temp table
        /// </summary>
        /// <param name="fromServerTable"></param>
        public void DumpTableIntoCe(DataTable fromServerTable)
        {
            // Creates "<table>_TEMP" with the schema plus the tracking columns and bulk-copies the
            // server table into it unchanged.
            var tableName = fromServerTable.TableName + "_TEMP";

            SchemaTable schemaTable = null;
            if (ServerResponsePackage.SchemaTables != null)
            {
                schemaTable =
                    ServerResponsePackage.SchemaTables.FirstOrDefault(s => s.TableName == fromServerTable.TableName);
            }

            if (schemaTable == null)
            {
                //since we didn't have a schema table, let's create one
                schemaTable = GetSchemaTable(fromServerTable.TableName);
            }

            //add the TrackGuid, DeletedTimestamp, RestoredTimestamp columns to the temp table...
            schemaTable.Columns.Add(new SchemaColumn { ColumnName = "TrackGuid", DataType = "uniqueidentifier", IsNullable = true });
            // SchemaTable is a reference type, so these columns are added to the object held in
            // ServerResponsePackage itself and stay on it.
            if (schemaTable.Columns.FirstOrDefault(c => c.ColumnName.ToUpper().Equals("CHECKSUM")) == null)
                schemaTable.Columns.Add(new SchemaColumn { ColumnName = "CHECKSUM", DataType = "bigint", IsNullable = true });
            // DeletedTimestamp and RestoredTimestamp are added so the server rows fit the table
            // with their tracking values.
            schemaTable.Columns.Add(new SchemaColumn { ColumnName = "DeletedTimestamp", DataType = "bigint", IsNullable = true });
            schemaTable.Columns.Add(new SchemaColumn { ColumnName = "RestoredTimestamp", DataType = "bigint", IsNullable = true });

            //make sure the table doesn't already exist
            if (DoesTableExist(tableName)) RunCeSqlCommand("DROP TABLE " + tableName);

            //use the schema table to created the table, and make it a temp table as well...
            RunCeSqlCommand(schemaTable.CreateTableScript(true, tableName));
            // KeepNulls is combined with the default bulk-copy options.
            var options = SqlCeBulkCopyOptions.Default | SqlCeBulkCopyOptions.KeepNulls;
            using (var bulkCopy = new SqlCeBulkCopy(_ceDataSource, options))
            {
                bulkCopy.DestinationTableName = tableName;
                bulkCopy.WriteToServer(fromServerTable);
            }

        }

        /// <summary>
        /// The destination is the DataTable's name, so callers rename the table first;
        /// ProcessDataBulk sets it to "&lt;table&gt;_TEMP".
        /// </summary>
        public void BulkCopyTable(DataTable table)
        {
            var sqlCeCopyOptions = SqlCeBulkCopyOptions.Default | SqlCeBulkCopyOptions.KeepNulls;
            using (var bulkCopy = new SqlCeBulkCopy(_ceDataSource, sqlCeCopyOptions))
            {
                bulkCopy.DestinationTableName = table.TableName;
                bulkCopy.WriteToServer(table);
            }
        }


        /// <summary>
        /// Runs a non-query SQL statement.  Example: DROP or ALTER
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool RunCeSqlCommand(string sql)
        {
            // Runs one non-query without a transaction; the second using disposes the adapter's
            // connection. Failures are logged and give false instead of an exception.
            try
            {
                using (var adapter = new SqlCeDataAdapter(sql, _ceDataSource))
                using (adapter.SelectCommand.Connection)
                {
                    adapter.SelectCommand.Connection.Open();
                    adapter.SelectCommand.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                SendLog($"Error: Failed to execute SQL: {sql}");
                ReportException(ex, 1637);

                return false;
            }
        }


        /// <summary>
        /// Takes an SQL statement as a string and runs it against the RalteNix
        /// SQLCE database.  This method always returns a result when called.  It
        /// does not use an ADO transaction with commit/rollback.
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool RunCeSqlSelect(string sql, ref DataTable dt)
        {
            // The adapter opens and closes its own connection; Fill adds rows to dt as given, so
            // the result is true when dt holds any rows afterwards, including rows it had before.
            // Only SqlCeException is wrapped here.
            try
            {
                using (var adapter = new SqlCeDataAdapter(sql, _ceDataSource))
                {
                    adapter.Fill(dt);
                    return dt.Rows.Count > 0;
                }
            }
            catch (SqlCeException ex)
            {
                ReportException(ex, 1176, sql);

                throw new RalteNixException(string.Format($"ERROR ClientProxy#1176 Native Error Code: {ex.NativeError}, ErrMsg: {ex.Message}, SQL: {sql} TRACE: {string.Join("\r\n", _traceMessages)}"), ex);
            }       
        }

        /// <summary>
        /// Runs a single SQL statement as a transaction.
        /// </summary>
        /// <param name="sql"></param>
        public void RunCeSqlTran(string sql)
        {
            // Runs one statement inside a transaction that is rolled back on any error; SQL CE
            // errors are reported as 2686 and other errors as 2692.
            using (var conn = new SqlCeConnection(_ceDataSource))
            {
                SqlCeTransaction trans = null;
                SqlCeCommand cmd = null;
                try
                {
                    conn.Open();
                    cmd = new SqlCeCommand { Connection = conn };

                    trans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = trans;
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    trans.Commit();

                }
                catch (SqlCeException ex)
                {
                    if (trans != null) trans.Rollback();
                    ReportException(ex, 2686, sql);
                    throw new RalteNixException($"Error # 2686 in RalteNix SQL Execution of {sql}. TRACE: {string.Join("\r\n", _traceMessages)}", ex);
                }
                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    ReportException(ex, 2692, sql);
                    throw new RalteNixException($"Failed to execute SQL statment. TRACE: {string.Join("\r\n", _traceMessages)}", ex);
                }
                finally
                {
                    // Clean-up runs on both success and failure, before the using block disposes
                    // the connection again.
                    if (trans != null) trans.Dispose();
                    cmd?.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Takes a list of SQL statements and runs them in a single transaction
        /// against the RalteNix SQLCE database.
        /// </summary>
        /// <param name="statements"></param>
        /// <returns></returns>
        public void RunCeSqlTran(List<string> statements)
        {
            // Runs the statements in order inside one transaction; blank entries are skipped, a
            // cancel rolls back everything, and currSql names the statement that failed.
            using (var conn = new SqlCeConnection(_ceDataSource))
            {
                SqlCeTransaction trans = null;
                SqlCeCommand cmd = null;
                string currSql = string.Empty;
                try
                {
                    conn.Open();
                    cmd = new SqlCeCommand { Connection = conn };
                    trans = cmd.Connection.BeginTransaction();
                    cmd.Transaction = trans;
                    foreach (var sql in statements)
                    {
                        // Checked before each statement so a cancel stops even long script lists.
                        CheckForAbort();
                        currSql = sql;
                        // skip empty strings and white spaces
                        if (string.IsNullOrEmpty(sql) || string.IsNullOrWhiteSpace(sql)) continue;
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }

                catch (Exception ex)
                {
                    if (trans != null) trans.Rollback();
                    ReportException(ex, 1247, currSql);
                    throw new RalteNixException("Failed to run SQL Transaction. TRACE: " + string.Join("\r\n", _traceMessages), ex);
                }
                finally
                {
                    if (trans != null) trans.Dispose();
                    cmd?.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the caller's open connection and swallows any error.
        /// </summary>
        public void ExecuteAndIgnoreErrors(SqlCeConnection conn, string sql)
        {
            try
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {
                // do nothing intentionally
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows.
        /// </summary>
        public object ExecuteScalar(string sql)
        {
            using (var conn = new SqlCeConnection(_ceDataSource))
            using (var cmd = new SqlCeCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs a parameterized query on a new connection and assigns a fresh DataTable to dt,
        /// unlike the string overload, which appends.
        /// </summary>
        public bool RunCeSqlSelect(SqlStatement sqlStatement, ref DataTable dt)
        {
            var blnRetVal = false;
            var conn = new SqlCeConnection(_ceDataSource);
            var adapter = new SqlCeDataAdapter();

            SqlCeCommand cmd = null;
            try
            {
                conn.Open();

                dt = new DataTable();
                // Fresh connection just to ensure that any parameterized transactions don't recycle
                // because it is a single use connection...
                cmd = new SqlCeCommand {Connection = conn, CommandText = sqlStatement.Statement.ToString()};
                // The command is new, so the list is already empty; parameters come only from the
                // statement.
                cmd.Parameters.Clear();
                if (sqlStatement.ParamCollection != null && sqlStatement.ParamCollection.Count > 0)
                {
                    cmd.Parameters.AddRange(sqlStatement.ParamCollection.ToArray());
                }
                adapter.SelectCommand = cmd;
                adapter.Fill(dt);

                if (dt.Rows.Count > 0)
                {
                    blnRetVal = true;
                }
            }
            catch (Exception ex)
            {
                // Reports the text of the command that ran, falling back to the statement's own
                // text.
                ReportException(ex, 1296, adapter.SelectCommand?.CommandText ?? sqlStatement.Statement.ToString());
                throw new RalteNixException("Failed to run Sql Statement. TRACE: " + string.Join("\r\n", _traceMessages), ex);
            }
            finally
            {
                cmd?.Dispose();
                conn.Close();
                conn.Dispose();
            }

            return blnRetVal;
        }

        /// <summary>
        /// Runs the statements in one transaction: each gets its parameters, executes, and has the
        /// parameters cleared. An INSERT hitting error 25016 is retried as an UPDATE, and with
        /// withStatistics the affected rows are counted by command type. Any failure rolls back the
        /// whole list.
        /// </summary>
        public void RunCeSqlTran(List<SqlStatement> sqlStatement, bool withStatistics = false)
        {
            var conn = new SqlCeConnection(_ceDataSource);
            SqlCeTransaction trans = null;
            SqlCeCommand cmd = null;
            SqlStatement currSqlStmt = null;
            int rowsAffected = 0;
            try
            {
                conn.Open();
                cmd = new SqlCeCommand { Connection = conn };

                trans = cmd.Connection.BeginTransaction();
                cmd.Transaction = trans;

                foreach (var statement in sqlStatement)
                {
                    currSqlStmt = statement;
                    CheckForAbort();
                    // skip empty strings and white spaces
                    if (statement == null) continue;
                    // Null and blank statements are skipped, but cancellation has already been
                    // checked.
                    if (string.IsNullOrEmpty(statement.Statement.ToString()) || string.IsNullOrWhiteSpace(statement.Statement.ToString())) continue;

                    // The command text is replaced only when it differs from the previous
                    // statement.
                    if (cmd.CommandText != statement.Statement.ToString())
                    {
                        cmd.CommandText = statement.Statement.ToString();
                    }

                    if (statement.ParamCollection != null)
                    {
                        // Parameters are added per statement and cleared at the end of the
                        // iteration, so each execution sees only its own.
                        cmd.Parameters.AddRange(statement.ParamCollection.ToArray());
                    }
                    try
                    {
                        try
                        {
                            // The count feeds the statistics below.
                            rowsAffected = cmd.ExecuteNonQuery();
                        }

                        catch (SqlCeException ex)
                        {
                            // Invalid-column errors are raised at once with their own text rather
                            // than going through the native error handling.
                            if (ex.Message.Contains("The column name is not valid."))
                            {
                                //here we will mark the table as reinit, and will try to reinitialize it the next run
                                SendLog("Table " + statement.TableName + " Error: " + ex.Message);
                                ReportException(ex, 2879);
                                throw new RalteNixException("Failed to run SQL Statment, Column is not valid. TRACE: " + string.Join("\r\n", _traceMessages), ex);
                            }

                            // Only error 25016 gets special handling; any other native error is
                            // rethrown.
                            switch (ex.NativeError)
                            {
                                case 25016: // Primary key exception
                                    {
                                        // A key violation on an INSERT is treated as a row that
                                        // already exists.
                                        if (statement.SqlCmd == SqlCmd.Insert)
                                        {
                                            // if insert fails, it is possibly an update that failed off primary key.  try it
                                            statement.SqlCmd = SqlCmd.Update;
                                            // After SqlCmd is switched to Update, the statement's
                                            // text is read again as the new command; the
                                            // parameters already on the command are reused.
                                            cmd.CommandText = statement.Statement.ToString();
                                            rowsAffected = cmd.ExecuteNonQuery();

                                            // If the UPDATE changes no row, the key conflict
                                            // cannot be resolved and the whole batch fails.
                                            if (rowsAffected == 0)
                                            {
                                                ReportException(ex, 2890, statement.Statement.ToString());
                                                throw new RalteNixException("Failed to run SQL statement, Primary Key Violation. TRACE: " + string.Join("\r\n", _traceMessages), ex);
                                            }
                                        }
                                        // A 25016 on a statement that is not an Insert ends the
                                        // switch without throwing, and the loop carries on.
                                        break;
                                    }
                                default:
                                    {
                                        // The exception text becomes the message and the trace
                                        // goes into a plain inner exception.
                                        throw new RalteNixException(ex.ToString(), new Exception("TRACE: " + string.Join("\r\n", _traceMessages)));
                                    }
                            }
                        }

                        // default catch to db stats
                        if (withStatistics && rowsAffected > 0)
                        {
                            // The switch reads SqlCmd after any retry, so an insert turned into an
                            // update is counted as an update.
                            switch (statement.SqlCmd)
                            {
                                case SqlCmd.Delete:
                                    _statistics.UpdateTableStatistic(statement.TableName, statement.LastTableSyncTimeStamp, false, 0, 0, rowsAffected, DateTime.Now);
                                    break;
                                case SqlCmd.Insert:
                                    _statistics.UpdateTableStatistic(statement.TableName, statement.LastTableSyncTimeStamp, false, rowsAffected, 0, 0, DateTime.Now);
                                    break;
                                case SqlCmd.Update:
                                    _statistics.UpdateTableStatistic(statement.TableName, statement.LastTableSyncTimeStamp, false, 0, rowsAffected, 0, DateTime.Now);
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // In diagnostics mode the failing SQL and every parameter value are logged
                        // before rethrowing.
                        if (IsDiagnostics)
                        {
                            var details = $"ERROR #1342 Details (RunCeSqlTran)\r\n{ex.Message}\r\nSQL={statement.Statement.ToString()}\r\nParameters:\r\n";
                            details = cmd.Parameters.Cast<SqlCeParameter>()
                                .Aggregate(details, (current, p) => current + $"    {p.ParameterName}={p.Value}\r\n");
                            SendLog(details + $" : {ex.StackTrace}");
                        }
                        // Rethrows unchanged; the outer catch handles rollback and wrapping.
                        throw;
                    }


                    // Clears this statement's parameters before the next one adds its own.
                    cmd.Parameters.Clear(); 
                }

                // One commit for the whole list.
                if (trans != null) trans.Commit();
            }
            catch (Exception ex)
            {
                // Undoes every statement in the list, so ProcessData loses the whole current
                // batch.
                if (trans != null) trans.Rollback();

                //report the exceptions
                if (currSqlStmt == null)
                    ReportException(ex, 1342);
                else
                {
                    // Example: a statement "DELETE … WHERE Id=@Id" with Id 5 reports "DELETE …
                    // WHERE Id=@Id@Id=5,".
                    var msg = currSqlStmt.Statement.ToString();
                    msg = currSqlStmt.ParamCollection.Aggregate(msg,
                        (current, p) => current + $"{p.ParameterName}={p.Value},");
                    ReportException(ex, 1342, msg);
                    // The new exception takes the original's inner exception, not the original
                    // itself.
                    throw new RalteNixException(ex.Message + " :: " + msg + ". TRACE: " + string.Join("\r\n", _traceMessages), ex.InnerException);
                }
                // Reached only when the failure happened before any statement was taken from the
                // list.
                throw new RalteNixException(ex.ToString(), new Exception("TRACE: " + string.Join("\r\n", _traceMessages)));
            }
            finally
            {
                // Disposes the transaction and command and closes the connection on every path.
                if (trans != null) trans.Dispose();
                cmd?.Dispose();
                conn.Close();
                conn.Dispose();
            }
        }

        

        #endregion  // Process Server Response
        #endregion


        #endregion

    }
}
