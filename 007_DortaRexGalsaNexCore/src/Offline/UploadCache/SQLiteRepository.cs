/*
 * Keeps items waiting for upload in one SQLite table, stores each item as XML, and sends the items
 * to a server in batches through a command of type T. Rows are keyed by type name and GUID and
 * carry a generation number. Saves stamp the current generation, while a sync takes a snapshot of
 * it and then increments it, so a sync can mark only rows stamped at or below its snapshot as
 * uploaded. Reads hide uploaded rows from generations before the last clear. The constructor sets
 * the key, makes sure the table exists and picks the starting generation; every query gets its own
 * connection wrapper from SQLiteRepositoryConnections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.SQLite;

using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.CSLACore;
using System.Data;
using DortaRex.GalsaNex.Core.Extensions;
using System.Diagnostics;
using NHibernate;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

/*
 * SQLite references:
 * https://www.codeproject.com/Articles/815629/SQLite-in-WPF-with-Csharp
 * 
 */

namespace DortaRex.GalsaNex.Core.Offline.UploadCache {
    /// <summary>
    /// T is created fresh for each sync with new T(). Rows are added to it with AddItem, and
    /// Execute returns result strings grouped by type name and then by GUID.
    /// </summary>
    public class SQLiteRepository<T> : ISplitRepository, IRepository where T : IUpdateCommand, new()
    {

        #region Fields

        /// <summary>
        /// Built from the file name and the key in use; it is rebuilt with the new key after a
        /// re-key.
        /// </summary>
        private readonly string _connStr;
        /// <summary>
        /// Held for the whole of StartSync, so two syncs on one instance never overlap.
        /// </summary>
        private object _threadLock = new object();
        /// <summary>
        /// Makes reading and bumping CurrentGeneration exclusive with a save stamping it, so each
        /// saved row falls clearly before or after a sync's snapshot.
        /// </summary>
        private readonly object _generationLock = new object();
        /// <summary>
        /// The primary key is (TypeName, GUID), so one GUID may appear once for each type name.
        /// Status holds the "New" or "Updated" text written by SaveCachedItem.
        /// </summary>
        const string TABLE_SPEC = @"CREATE TABLE CachedItem (
            GUID nvarchar(100) NOT NULL
            ,FilterGUID nvarchar(100)
            ,Version int
            ,TypeName nvarchar(200)
            ,Data      ntext
            ,UpdatedTime    datetime
            ,Status     nvarchar(20)
            ,IsUploaded     bit
            ,Generation     int NOT NULL DEFAULT 0
            ,IsReadOnly     bit
            ,CONSTRAINT [PK_CachedItem] PRIMARY KEY (TypeName, GUID))";

        /// <summary>
        /// Cached result of PendingUpdates. Null means the count must be taken again; saves, syncs
        /// and resets set it back to null.
        /// </summary>
        private int? _pendingChanges = null;
        private DateTime _lastSyncStartDate;
        private DateTime _lastSyncSuccessDate;
        private string _lastSyncStatus;
        private bool _currentlySyncing;
        /// <summary>
        /// Generation recorded by the last ClearUploadedItems. Reads show uploaded rows only if
        /// they are stamped at or after it. It starts at 0, so before any clear every row is
        /// visible.
        /// </summary>
        private int _lastClearGen;
        private bool _lastSyncSuccess;
        private int _lastUploadCount;
        private string _dbFileName;
        private bool _licenseApplied;

        #endregion

        /// <summary>
        /// When prevSharedKey is given, the file is opened with it first, because the file still
        /// has that key. It is then re-keyed to sharedKey, and the connection string is rebuilt
        /// with the new key. The format from Xylon.DbStr2.ToClear() takes the file name as argument
        /// 0 and the key as argument 1.
        /// </summary>
        public SQLiteRepository(String fileName, String sharedKey, String prevSharedKey)
        {
            this._connStr = String.Format(Core.Util.Xylon.DbStr2.ToClear()
                                        , fileName
                                        , prevSharedKey ?? sharedKey
                                    );

            _dbFileName = fileName;
            if (prevSharedKey != null)
            {
                AttemptReKey(sharedKey);
                this._connStr = String.Format(Util.Xylon.DbStr2.ToClear(), fileName, sharedKey);
            }

            // The table has to exist before the generation query below can run.
            CheckDBSchema();

            // Get current Generation
            DataTable data = GetData("SELECT MAX(Generation) FROM CachedItem");
            if (data.Rows.Count > 0)
            {
                object value = data.Rows[0][0];
                // MAX over an empty table returns one row holding DBNull, which becomes 0. A
                // stored maximum comes back from SQLite as Int64.
                this.CurrentGeneration = (value is DBNull) ? 0 : Convert.ToInt32((Int64)value);
            }
            // Starts one past the highest stored generation, so new saves never share a generation
            // with rows from earlier sessions. For example, a stored maximum of 7 gives 8, and an
            // empty table gives 1.
            this.CurrentGeneration++;
        }


        public void AttemptReKey(String newKey)
        {
            Trace.WriteLine("Attempting to re-Key database file " + _dbFileName + "...");
            using (SQLiteConnectionWrapper conn = GetConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    try
                    {
                        cmd.CommandText = "PRAGMA rekey = '" + (newKey ?? String.Empty).Replace("'", "''") + "'";
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Error re-keying database: " + ex.Message);
                    }
                }
            }
        }


        #region Properties

        public string LastSyncStatus { get { return _lastSyncStatus; } }
        public bool LastSyncSuccess { get { return _lastSyncSuccess; } }
        public int LastUploadCount { get { return _lastUploadCount; } }

        #endregion


        #region GetItem(s)

        /// <summary>
        /// Matches on GUID alone and takes the first row returned. Its Data is deserialized as
        /// TCacheItem and turned into a TItem through FromLocalItemCache. When no visible row
        /// matches, defaultVal is returned.
        /// </summary>
        public TItem GetItem<TItem, TCacheItem>(Guid itemGuid, TItem defaultVal)
            where TItem : ISaveLocal<TItem>, new ()
            where TCacheItem : ICachedItem
        {
            String sql = "SELECT * FROM CachedItem WHERE GUID = @GUID AND (IsUploaded=0 OR Generation >= @ClearGen)";
            DataTable data = GetData(sql, "@GUID", itemGuid, "@ClearGen", _lastClearGen);
            if (data.Rows.Count > 0)
            {
                TCacheItem item = RepositoryUtils.Deserialize<TCacheItem>(((string)data.Rows[0]["Data"]));
                return new TItem().FromLocalItemCache(item);
            }
            return defaultVal;
        }

        /// <summary>
        /// Matches TypeName against typeof(TItem).Name, the same short name SaveCachedItem stores
        /// from the item's runtime type. TItem therefore has to be that concrete class for rows to
        /// be found.
        /// </summary>
        public TItem[] GetItems<TItem>()
            where TItem : ICachedItem
        {
            String sql = "SELECT * FROM CachedItem WHERE TypeName = @TypeName AND (IsUploaded=0 OR Generation >= @ClearGen)";
            DataTable data = GetData(sql, "@TypeName", typeof(TItem).Name, "@ClearGen", _lastClearGen);

            List<TItem> list = new List<TItem>();
            foreach (DataRow row in data.Rows)
            {
                list.Add(RepositoryUtils.Deserialize<TItem>(((string)row["Data"])));
            }
            return list.ToArray();
        }

        #endregion


        #region SaveItem

        /// <summary>
        /// Saves each cached item produced by newItem on its own. An item with an empty GUID is
        /// first given a new comb GUID from Database.GenerateCombGUID. newItem itself is returned.
        /// </summary>
        public TItem SaveItem<TItem>(TItem newItem, Guid itemGuid)
            where TItem : BusinessBase<TItem>, ISaveLocal<TItem>
        {
            foreach (ICachedItem item in newItem.ToLocalItemCache())
            {
                if (item.GUID == Guid.Empty) item.GUID = Database.GenerateCombGUID();
                SaveCachedItem(item);
            }
            return newItem;
        }

        /// <summary>
        /// Inserts when the item reports itself as new, or when no row has its GUID and runtime
        /// type name. Otherwise it updates Version, Data, UpdatedTime, Status and Generation in
        /// place, and FilterGUID and IsReadOnly keep the values they were inserted with.
        /// </summary>
        private void SaveCachedItem(ICachedItem item)
        {
            String sqlInsert = @"INSERT INTO CachedItem (GUID , FilterGUID, Version ,TypeName ,Data ,UpdatedTime ,Status ,IsUploaded, IsReadOnly ,Generation  )
                           VALUES (@GUID , @FilterGUID, @Version ,@TypeName ,@Data ,@UpdatedTime ,@Status ,@IsUploaded, @IsReadOnly ,@Generation)";
            String sqlUpdate = @"UPDATE CachedItem SET Version = @Version, Data = @Data, UpdatedTime = @UpdatedTime, Status = @Status, Generation = @Generation, IsUploaded = @IsUploaded
                           WHERE GUID =@GUID AND TypeName = @TypeName";

            // The update matches on TypeName and GUID. Every save, including an insert, sets the row back
            // to not uploaded and stamps the current generation, so a sync already in progress
            // will not mark the change as uploaded.
            lock (_generationLock)
            if (item.IsNew || GetData("SELECT 1 FROM CachedItem WHERE GUID = @GUID AND TypeName = @TypeName", "@GUID", item.GUID, "@TypeName", item.GetType().Name).Rows.Count == 0)
            {
                ExecuteSQL(sqlInsert,
                    "@GUID", item.GUID,
                    "@FilterGUID", item.FilterGUID,
                    "@Version", item.Version,
                    "@TypeName", item.GetType().Name,
                    "@Data", RepositoryUtils.Serialize<ICachedItem>(item),
                    "@UpdatedTime", DateTime.Now,
                    "@Status", "New",
                    "@IsUploaded", false,
                    "@Generation", CurrentGeneration,
                    "@IsReadOnly", item.IsReadOnly
                    );
            }
            else
            {
                ExecuteSQL(sqlUpdate,
                    "@GUID", item.GUID,
                    "@TypeName", item.GetType().Name,
                    "@Version", item.Version,
                    "@Data", RepositoryUtils.Serialize<ICachedItem>(item),
                    "@UpdatedTime", DateTime.Now,
                    "@Status", "Updated",
                    "@IsUploaded", false,
                    "@Generation", CurrentGeneration);
            }
            // This step and the check below run outside _generationLock, which covers only the
            // insert-or-update statement above. Clearing the count makes PendingUpdates query
            // again.
            _pendingChanges = null;

            //validate save worked, test logging.
            if (!Exists(item.GUID))
            {
                // Exists checks the GUID only, so a row of any type with this GUID passes. When no
                // row is found, the failure is logged and then thrown.
                LogDetails($"SaveCachedItem Failed to apply {item.GUID} to RalteNix");
                throw new Exception($"SaveCachedItem Failed to apply {item.GUID} to RalteNix");
            }
        }

        private bool Exists(Guid objGuid)
        {
            String sql = "SELECT 1 FROM CachedItem WHERE GUID = @GUID";
            return GetData(sql, "@GUID", objGuid).Rows.Count > 0;
        }

        #endregion


        #region Managing Cache (ClearCache clear etc.)

        /// <summary>
        /// Stamped on every saved row. It is set by the constructor and incremented by each
        /// StartSync.
        /// </summary>
        public int CurrentGeneration { get; set; }

        public void ClearUploadedItems()
        {
            // The current generation is recorded first, so reads hide uploaded rows from earlier
            // generations even when the delete below keeps them.
            _lastClearGen = CurrentGeneration;
            // Removes every read-only row, plus uploaded rows whose UpdatedTime compares below the
            // cutoff. The cutoff is the date five days before now, written as yyyyMMdd text.
            String sql = "DELETE FROM CachedItem WHERE IsReadOnly = 1 OR (IsUploaded=1 AND UpdatedTime < @Cutoff)";
            ExecuteSQL(sql, "@Cutoff", string.Format("{0:yyyyMMdd}", DateTime.Now.AddDays(-5)));
        }

    
        /// <summary>
        /// Writes a timestamped line to a .log file named after the database and kept in the same
        /// folder, creating the file on first use. Null or empty values are skipped, and any I/O
        /// error is swallowed.
        /// </summary>
        private void LogToFileLog(string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    string now = String.Format("{0:yyyyMMdd HH:mm:ss} - {1}", DateTime.Now, value);
                    string logFile = Path.Combine(Path.GetDirectoryName(_dbFileName),
                                                    Path.GetFileNameWithoutExtension(_dbFileName) + ".log");

                    if (!File.Exists(logFile))
                    {
                        using (StreamWriter outputFile = File.CreateText(logFile))
                        {
                            outputFile.WriteLine(now);
                        }
                    }
                    else
                    {
                        using (StreamWriter outputFile = File.AppendText(logFile))
                        {
                            outputFile.WriteLine(now);
                        }
                    }
                }
                ;
            }
            catch
            {
                // Nothing to do
            }
        }


        /// <summary>
        /// Deletes the database file, optionally after copying it to a timestamped .backup file,
        /// and then recreates the table through CheckDBSchema. If a requested backup was not
        /// produced, or the delete throws, the exception is caught and the rows are deleted
        /// instead. In that case the file stays, but the cache ends up empty.
        /// </summary>
        public void ResetDatabase(bool backupExisting, bool throwException)
        {
            // get rid of existing file
            String dbFileName = _dbFileName;

            // The backup name uses the 24-hour "HH" format. The copy is made only when a backup is
            // requested and the file exists.
            String backupName = _dbFileName + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".backup";
            // File.Copy runs outside the try block, so a failing copy propagates to the caller
            // before anything is deleted.
            if (backupExisting && File.Exists(dbFileName)) File.Copy(dbFileName, backupName);

            try
            {
                // Deletes when no backup was requested, when there is no file to back up, or when
                // the backup copy exists.
                if (!backupExisting || !File.Exists(dbFileName) || File.Exists(backupName))
                {
                    // Pooled connections are released before the file is deleted.
                    ClearAllPools();
                    LogToFileLog("Reset Database using Delete File method");
                    File.Delete(dbFileName);
                }
                else
                {
                    LogToFileLog("Backup File missing on Reset Database Command. Ignored");
                    throw new Exception(String.Format("Backup file {0} missing, aborting Reset Database command.", backupName));
                }
            }
            catch (Exception ex)
            {
               
                // delete the cached items instead
                LogToFileLog("ResetDatabase error, Deleting Cache instead of the file. Error: " + ex.Message);
                    ExecuteSQL("DELETE FROM CachedItem");
            }
            
            // Recreates the table after the file was deleted; after the row-delete fallback the
            // table already exists and is left as is.
            CheckDBSchema();
            _pendingChanges = null;
        }

        #endregion


        #region Syncing Data (that is uploading)

        /// <summary>
        /// Uploads at most 500 of the oldest pending rows through a new T and records the outcome
        /// in the last-sync fields. Exceptions from reading rows or from Execute propagate to the
        /// caller, and the finally block only clears the syncing flag.
        /// </summary>
        public void StartSync()
        {
            lock (_threadLock)
            {
                try
                {
                    _currentlySyncing = true;
                    // The upload count is reset before anything else, so after a failed sync it
                    // shows only the items counted before the failure.
                    _lastUploadCount = 0;
                    _lastSyncStartDate = DateTime.Now;
                    int myStartGeneration;
                    DataRowCollection unsyncedItems;
                    // The snapshot is taken and the generation bumped together under the lock, and
                    // only then are pending rows read. For example, with CurrentGeneration 4 this
                    // sync keeps 4, and later saves stamp 5. An item edited during the upload then
                    // carries Generation 5, so UpdateStatus with MaxGen 4 leaves it pending.
                    lock (_generationLock)
                    {
                        myStartGeneration = CurrentGeneration;
                        CurrentGeneration++;

                        unsyncedItems = GetItemsToSync().Rows;
                    }
                    if (unsyncedItems.Count > 0)
                    {
                        T upload = new T();

                        List<String> errors = new List<String>();
                        int syncCount = 0;

                        foreach (DataRow row in unsyncedItems) // Prepare the update package
                        {
                            // syncCount counts rows added. The break after the 500th row keeps a
                            // batch to at most 500 items; rows are read ordered by UpdatedTime, so
                            // the newest ones wait for the next sync.
                            syncCount++;

                            upload.AddItem((String)row["TypeName"], Guid.Parse((string)row["GUID"]), (String)row["Data"], (int)row["Generation"], (String)row["Status"]);
                            // Logs the full stored XML of each item added to the batch.
                            LogDetails($"AddSyncItem: TypeName={row["TypeName"]}, GUID={row["GUID"]}, Generation={row["Generation"]}, Status={row["Status"]}, Data={row["Data"]}");

                            //throttle Sync Count
                            if (syncCount >= 500) break;
                        }

                        LogDetails($"Executing Data Upload for {syncCount} items");
                        //handle server response
                        foreach (var encounterGroup in upload.Execute())
                        {
                            // An item whose result string starts with SUCCESS counts as uploaded;
                            // any other text is kept as an error message.
                            foreach (var item in encounterGroup.Value)
                            {
                                bool isSuccess = item.Value.StartsWith("SUCCESS");

                                // Failed items are written too, with IsUploaded false. In both
                                // cases only rows at or below the snapshot generation change.
                                UpdateStatus(encounterGroup.Key, item.Key, isSuccess, myStartGeneration);

                                if (isSuccess) _lastUploadCount++;
                                else errors.Add(item.Value);
                            }
                        }


                        if (errors.Count > 0)
                        {
                            // Error messages are joined with CRLF into the status text, and the
                            // last success date keeps its value from the previous successful sync.
                            _lastSyncStatus = string.Join("\r\n", errors.ToArray());
                            _lastSyncSuccess = false;
                        }
                        else
                        {
                            _lastSyncSuccessDate = DateTime.Now;
                            _lastSyncStatus = "SUCCESS";
                            _lastSyncSuccess = true;
                        }
                    }
                    else
                    {
                        // With no pending rows the sync counts as a success without creating T.
                        _lastSyncSuccessDate = DateTime.Now;
                        _lastSyncStatus = "SUCCESS";
                        _lastSyncSuccess = true;
                    }
                    // The cached count is cleared because uploads change which rows are pending.
                    _pendingChanges = null;
                }
                finally
                {
                    _currentlySyncing = false;
                }
            }
        }

        /// <summary>
        /// True only while StartSync is running on this instance.
        /// </summary>
        public bool CurrentlySyncing { get { return _currentlySyncing; } }

        /// <summary>
        /// Marks the row with this type name and GUID, but only while its Generation is at most
        /// maxGeneration. A row saved again after the sync's snapshot keeps its newer generation
        /// and stays pending.
        /// </summary>
        public void UpdateStatus(string className, Guid itemGUID, bool isUploaded, int maxGeneration)
        {
            LogDetails($"UPDATE CachedItem SET IsUploaded = {isUploaded} WHERE TypeName = {className} AND GUID = {itemGUID} AND Generation <= {maxGeneration}");
            String sql = "UPDATE CachedItem SET IsUploaded = @IsUploaded WHERE TypeName = @TypeName AND GUID = @GUID AND Generation <= @MaxGen";
            ExecuteSQL(sql, "@TypeName", className, "@GUID", itemGUID, "@IsUploaded", isUploaded, "@MaxGen", maxGeneration);
        }

        /// <summary>
        /// Writes through Logger and swallows any error, so a logging failure cannot interrupt a
        /// save or a sync.
        /// </summary>
        private void LogDetails(string value)
        {
            try
            {
                Logger.WriteLine(value);
            }
            catch
            {
                // don't do anything
            }
        }

        /// <summary>
        /// Pending rows are those that are neither uploaded nor read-only, oldest UpdatedTime
        /// first. Their count is logged before the rows are returned.
        /// </summary>
        public DataTable GetItemsToSync()
        {
            String sql = "SELECT * FROM CachedItem WHERE IsUploaded = 0 AND IsReadOnly = 0 ORDER BY UpdatedTime";
            var data = GetData(sql);
            LogDetails(String.Format("ItemsToSyncCount = {1}", DateTime.Now, data == null ? "NULL" : data.Rows.Count.ToString()));
            return GetData(sql);
        }

        /// <summary>
        /// Updated only when a sync finishes without errors, or finds nothing to upload.
        /// </summary>
        public DateTime LastSyncDate { get { return _lastSyncSuccessDate; } }

        /// <summary>
        /// Counts the same rows that GetItemsToSync returns: not uploaded and not read-only.
        /// </summary>
        public int PendingUpdates
        {
            get
            {
                if (_pendingChanges == null)
                {
                    String sql = "SELECT COUNT(*) FROM CachedItem WHERE IsUploaded=0 AND IsReadOnly=0";
                    // COUNT(*) comes back as Int64. The result is cached until a save, sync or
                    // reset sets it to null.
                    _pendingChanges = Convert.ToInt32((Int64)GetData(sql).Rows[0][0]);
                }
                return _pendingChanges.Value;
            }
        }

        #endregion


        #region Private System StuffS

        /// <summary>
        /// Wraps a connection that SQLiteRepositoryConnections supplies for the current connection
        /// string. Each query creates and disposes its own wrapper.
        /// </summary>
        private SQLiteConnectionWrapper GetConnection()
        {
            return new SQLiteConnectionWrapper(SQLiteRepositoryConnections.GetConnection(_connStr));
        }


        private void ExecuteSQL(String sql, params Object[] paramVals)
        {
            {
                using (SQLiteConnectionWrapper conn = GetConnection())
                {
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        if (paramVals != null && paramVals.Length > 0)
                            Database.BuildCommandParameters(cmd, paramVals);

                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }


        /// <summary>
        /// Runs a query the same way and returns the first table of the DataSet filled through
        /// Core.Data.CommandWrapper. The cast requires the command to be that wrapper type.
        /// </summary>
        private DataTable GetData(String sql, params Object[] paramVals)
        {
            DataTable result = new DataTable();
            {
                using (SQLiteConnectionWrapper conn = GetConnection())
                {
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = sql;

                        if (paramVals != null && paramVals.Length > 0)
                            Database.BuildCommandParameters(cmd, paramVals);

                        result = ((Core.Data.CommandWrapper)cmd).OpenDataSet().Tables[0];
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Creates the CachedItem table, switching on WAL journaling first, when sqlite_master has
        /// no entry for it. A malformed or non-database file is renamed to a timestamped .backup
        /// file, and the check runs once more with isRetry true. Any other SQLite error, or a
        /// failure on the retry, is rethrown.
        /// </summary>
        private void CheckDBSchema(bool isRetry = false)
        {
            try
            {
                using (SQLiteConnectionWrapper conn = GetConnection())
                {
                    string sqlCheck =
                            "SELECT name FROM sqlite_master WHERE name = 'CachedItem'";
                    using (var tblCheck = conn.CreateCommand())
                    {
                        tblCheck.CommandText = sqlCheck;
                        bool tableExists;
                        using (var reader = tblCheck.ExecuteReader())
                        {
                            tableExists = reader.Read();
                        }
                        if (!tableExists)
                        {
                            using (var cmdJournalMode = conn.CreateCommand())
                            {
                                // enable journalling
                                cmdJournalMode.CommandText = "PRAGMA journal_mode=WAL;";
                                cmdJournalMode.ExecuteNonQuery();
                            }

                            using (var cmd = conn.CreateCommand())
                            {
                                cmd.CommandText = TABLE_SPEC;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                ;
            }
            catch (SQLiteException e)
            {
                if (!isRetry)
                {
                    if (e.Message.Contains("malformed") || e.Message.Contains("file is not a database"))
                    {
                        if (File.Exists(_dbFileName))
                        {
                            LogDetails("CANNOT repair database.  renaming old database to create a new one...");
                            // Connections are closed and pools cleared before the move, so that
                            // the file can be renamed.
                            CloseAllConnections();
                            File.Move(_dbFileName, _dbFileName + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".backup");
                        }

                        // The retry happens even when there was no file to rename.
                        CheckDBSchema(true);
                    }
                    else
                    {
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }

        }


        public bool RepairDatabase()
        {
            return false;
        }


        //Code to clean up database.
        public void ClearAllPools()
        {
            SQLiteConnection.ClearAllPools();
            GC.Collect();
        }

        /// <summary>
        /// VACUUM rebuilds the database file to reclaim free space, and the pools are cleared
        /// afterwards.
        /// </summary>
        public void ShrinkDatabase()
        {
            ExecuteSQL("VACUUM");
            ClearAllPools();
        }

        /// <summary>
        /// Closes the connections held by SQLiteRepositoryConnections before clearing the pools.
        /// </summary>
        public void CloseAllConnections()
        {
            SQLiteRepositoryConnections.CloseAll();
            ClearAllPools();
        }

        #endregion

    }

}
