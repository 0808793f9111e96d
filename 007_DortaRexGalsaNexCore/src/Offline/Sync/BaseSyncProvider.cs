/*
 * Keeps the file name and password of an encrypted SQL Server Compact database, builds its
 * connection string from them, and reads sync statistics from its SyncStatus table. Subclasses
 * supply the sync operations and report back through the two events. FireSyncCompleteEvent stores
 * the result in LastSyncResult before raising SyncCompleted. The SyncStats getter loads the
 * statistics once and then caches them. Before reading, loading adds the ValidateDateTime column
 * if it is absent, and it creates the table when the database reports it missing.
 */
namespace DortaRex.GalsaNex.Core.Offline.Sync {
   using System;
   using System.Data.Common;
   using System.Data.SqlServerCe;
   using System.IO;

   abstract class BaseSyncProvider {
      string _connStr;
      string _dbFileName;
      string _pswd;
      /// <summary>
      /// Null until SyncStats is first read; after that it is never cleared.
      /// </summary>
      SyncStats _stats;

      public delegate void SyncCompletedHandler(BaseSyncProvider sender, SyncResults result);
      public event SyncCompletedHandler SyncCompleted;

      public delegate void SyncStatusUpdateHandler(BaseSyncProvider sender, string statusMessage);
      public event SyncStatusUpdateHandler SyncStatusUpdate;

      internal abstract void SyncAsync();
      internal abstract void Synchronize();
      internal abstract void CancelSync();
      internal abstract bool RepairDatabase();
      internal abstract void Reinitialize();
      internal abstract string DiagnosticConnectivityCheck();

      public SyncResults LastSyncResult { get; set; }

      public virtual string DbFileName {
         get { return _dbFileName; }
         // Keeps the current password, with null turned into an empty string, and rebuilds the
         // connection string.
         set { SetConnection(value, PwKey ?? ""); }
      }
      public string PwKey {
         get { return _pswd; }
         // Pairs the new password with whatever the virtual DbFileName getter returns, so an
         // override of that getter decides the file.
         set { SetConnection(DbFileName, value); }
      }
      /// <summary>
      /// Every name or password change comes through here, so _connStr always matches _dbFileName
      /// and _pswd. For example, name "a.sdf" and password "x" give "Data Source=a.sdf; ...
      /// database password=x; ...".
      /// </summary>
      private void SetConnection(string dbName, string pwd) {
         _connStr = string.Format(
             "Data Source={0}; encrypt database=true; encryption mode=platform default; database password={1}; Max Database Size=1024;",
             dbName, pwd);
         _dbFileName = dbName;
         _pswd = pwd;
      }
      protected BaseSyncProvider(string dbName, string pwd) {
         SetConnection(dbName, pwd);
      }
      protected string ConnectionString {
         get { return _connStr; }
      }

      internal bool ValidateData { get; set; }

      protected void FireSyncStatusUpdate(string statusMsg) {
         if (SyncStatusUpdate != null) { SyncStatusUpdate(this, statusMsg); }
      }

      protected void FireSyncCompleteEvent(SyncResults result) {
         // LastSyncResult is set before the handlers run, so it is stored even if a handler
         // throws; the exception is then swallowed.
         try {
            LastSyncResult = result;
            if (SyncCompleted != null) {
               SyncCompleted(this, result);
            }
         } catch (Exception) {
            //No matter what goes wrong in the sync method, no more criticalItems to do here.
         }
      }

      public SyncStats SyncStats {
         get {
            // Loads only on first access, so later reads return the same object even if the table
            // changes.
            if (_stats == null) {
               LoadSyncStats();
            }
            return _stats;
         }
      }
      private void LoadSyncStats() {
         try {
            // Sets a default before any database work, so a missing file or a caught missing-table
            // error still leaves stats with MinValue dates, a zero count and a null result.
            _stats = _stats ?? new SyncStats();
            if (LocalDatabaseExists) {
               using (SqlCeConnection conn = new SqlCeConnection(_connStr)) {
                  conn.Open();
                  // Runs before the SELECT because the SELECT names ValidateDateTime.
                  CheckSyncStatsTableSchema(conn);

                  using (SqlCeCommand cmd = conn.CreateCommand()) {
                  cmd.CommandText = "SELECT SyncDateTime, PendingChangesCount, " +
                         "SyncAttemptDateTime, SyncResult, ValidateDateTime FROM SyncStatus";
                  using (SqlCeDataReader reader = cmd.ExecuteReader()) {
                  // Only the first row is read; an empty table keeps the defaults set above.
                  if (reader.Read()) {
                     // NULL dates become 1 January 1900 and a NULL count becomes 0, so callers
                     // never see DBNull.
                     _stats = new SyncStats {
                        SyncCompleteDateTime = reader.GetSqlDateTime(0).IsNull ? new DateTime(1900, 1, 1) : reader.GetSqlDateTime(0).Value,
                        PendingChangesCount = reader.GetSqlInt32(1).IsNull ? 0 : reader.GetSqlInt32(1).Value,
                        SyncAttemptDateTime = reader.GetSqlDateTime(2).IsNull ? new DateTime(1900, 1, 1) : reader.GetSqlDateTime(2).Value,
                        LastSyncResult = reader.GetSqlString(3).IsNull ? null : reader.GetSqlString(3).Value,
                        ValidateDateTime = reader.GetSqlDateTime(4).IsNull ? new DateTime(1900, 1, 1) : reader.GetSqlDateTime(4).Value
                     };
                  }
                  }
                  }
                  conn.Close();
               }
            }
         } catch (SqlCeException ex) {
            // The table is created empty and _stats keeps its defaults for this instance; any
            // other SQL CE error is rethrown.
            if (ex.Message.Contains("specified table does not exist")) {
               CreateSyncStatsTable();
            } else throw;
         }
      }

      private void CreateSyncStatsTable() {
         using (SqlCeConnection conn = new SqlCeConnection(_connStr)) {
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            // Every column is nullable and no row is inserted, which the reader above handles as
            // defaults.
            cmd.CommandText =
                @"CREATE TABLE SyncStatus (
                              SyncDateTime datetime null
                              ,PendingChangesCount int null 
                              , SyncAttemptDateTime datetime null
                              , SyncResult nvarchar(1000) null
                              , ValidateDateTime datetime null )";
            cmd.ExecuteNonQuery();
            conn.Close();
         }
      }
      private void CheckSyncStatsTableSchema(SqlCeConnection conn) {
         using (SqlCeCommand schemaQuery = new SqlCeCommand(@"SELECT * FROM INFORMATION_SCHEMA.COLUMNS 
                              WHERE (TABLE_NAME = 'SyncStatus') AND (COLUMN_NAME = 'ValidateDateTime')", conn)) {
            using (SqlCeDataReader schemaReader = schemaQuery.ExecuteReader()) {

            if (!schemaReader.Read()) {
               using (SqlCeCommand createQuery = new SqlCeCommand(@"ALTER TABLE SyncStatus ADD ValidateDateTime datetime NULL", conn)) {
                  createQuery.ExecuteNonQuery();
               }
            }
            }
         }
      }

      internal bool LocalDatabaseExists { get {
         // Checks only that the file exists; it does not open it or test the password.
         return File.Exists(_dbFileName);
      } }
   }

   class SyncStats {
      public DateTime SyncAttemptDateTime;  //The date/time the sync was done.
      public DateTime SyncCompleteDateTime; //The date/time the last sync was last successfully done.
      public DateTime ValidateDateTime;     //The date/time the validate was last run. Otherwise not used.
      public int PendingChangesCount;       //The number of changes that would be uploaded the next time sync is done.
      public string LastSyncResult;         //Some text indicating how it went.
   }

   class SyncResults {
      public int DownloadCount;
      public int UploadCount;
      public Exception Exception = null;
   }
}
