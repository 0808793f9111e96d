namespace DortaRex.GalsaNex.Core.Offline.UploadCache
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Text;
	using System.Xml.Serialization;
	using System.Data.SqlServerCe;
	using System.Data.Common;
	using DortaRex.GalsaNex.Core.Util;
	using DortaRex.GalsaNex.Core.CSLACore;
	using DortaRex.GalsaNex.Core.Extensions;
	using DortaRex.GalsaNex.Core.Serialization.Mobile;

	/// <summary>
	/// Repository that stores cached items in a local SQL-CE database.
	/// </summary>
	public class SQLCERepository<T> : ISplitRepository where T : IUpdateCommand, new()   {
		/// <summary>
		/// to prevent db requests for every refreash
		/// </summary>
		int? _pendingChanges;
		/// <summary>
		/// Starttime of last sync
		/// </summary>
		DateTime _lastSyncStartDate;
		/// <summary>
		/// Time of last Successfull Sync
		/// </summary>
		DateTime _lastSyncSuccessDate;
		string _lastSyncStatus;
		/// <summary>
		/// Set while a sync is running.
		/// </summary>
		bool _currentlySyncing ;
		/// <summary>
		/// Set at ClearUploadedItems.
		/// </summary>
		int _lastClearGen;
		/// <summary>
		/// Success of the last sync.
		/// </summary>
		bool _lastSyncSuccess;
		/// <summary>
		/// The number of items uploaded.
		/// </summary>
		int _lastUploadCount;

		string _dbFileName;
		readonly string _connStr;
		const string TABLE_SPEC = @"CREATE TABLE CachedItem (
            GUID uniqueidentifier NOT NULL
            ,FilterGUID uniqueidentifier
            ,Version int
            ,TypeName nvarchar(200)
            ,Data      ntext
            ,UpdatedTime    datetime
            ,Status     nvarchar(20)
            ,IsUploaded     bit
            ,Generation     int NOT NULL DEFAULT 0
            ,IsReadOnly     bit
            ,CONSTRAINT [PK_CachedItem] PRIMARY KEY (TypeName, GUID))";
		private object _threadLock = new object();
		private readonly object _generationLock = new object();

		#region Construction Methods

		/// <summary>
		/// Creates a new instance of SQLCERepository given a db filename.
		/// </summary>
		/// <param name="fileName">File that as SQL-CE database</param>
		public SQLCERepository(string fileName)   {
			// Both format arguments come from Xylon; the database file name is filled into
			// placeholder {0}.
			_connStr = string.Format(Xylon.DbStr.ToClear(), fileName, Xylon.Id.ToClear());
			_dbFileName = fileName;
			// The table must exist before the MAX(Generation) query below, or that query would
			// fail on a new file.
			CheckDBSchema();
			
			// find current generation and increment
			DataTable dt = GetData(@"SELECT MAX(Generation) FROM CachedItem");
			if (dt.Rows.Count > 0) {
				object obj = dt.Rows[0][0];
				// MAX over an empty table returns one row holding DBNull, so a new database starts
				// at generation 0.
				CurrentGeneration = (obj is DBNull ? 0 : (int) obj);
			}
			// Each session gets a generation one above any stored row, e.g. stored max 7 means
			// this session writes generation 8.
			CurrentGeneration++;
		}
  
		#endregion

		#region ISplitRepository Members

		/// <summary>
		/// Status of last sync
		/// </summary>
		public string LastSyncStatus { get { return _lastSyncStatus; } }
		/// <summary>
		/// Success of last sync
		/// </summary>
		public bool LastSyncSuccess { get { return _lastSyncSuccess; } }
		/// <summary>
		/// Number of items uploaded during last sync.
		/// </summary>
		public int LastUploadCount { get { return _lastUploadCount; } }
  
		/// <summary>
		/// Gets a single item from the repository that was previously saved using SaveItem
		/// </summary>
		/// <typeparam name="TItem">Must be the same type as passed to SaveItem</typeparam>
		/// <typeparam name="TCacheItem">Type that was generated from the business object</typeparam>
		/// <param name="itemGuid">The GUID that was assigned to this item when it was saved.</param>
		/// <param name="defaultVal">If no match is found in the database, this value is returned instead</param>
		/// <returns>The loaded instance of the item.</returns>
		public TItem GetItem<TItem, TCacheItem> (Guid itemGuid, TItem defaultVal) 
			where TItem : ISaveLocal<TItem>, new()
			where TCacheItem : ICachedItem {
                                                                   
			// Uploaded rows stay visible only while their generation is at least the one recorded
			// at the last ClearUploadedItems; unuploaded rows are always visible.
			string sql = @"SELECT * FROM CachedItem WHERE GUID = @GUID AND (IsUploaded=0 OR Generation >= @ClearGen)";
			DataTable dt = GetData(sql, "@GUID", itemGuid, "@ClearGen", _lastClearGen);
			if (dt.Rows.Count > 0) {
				TCacheItem c = Deserialize<TCacheItem>((string)dt.Rows[0]["Data"]);
				return new TItem().FromLocalItemCache(c);
			}
			return defaultVal;
		}
		/// <summary>
		/// Gets a collection of items from the local repository
		/// </summary>
		/// <typeparam name="TItem">Type of the items to retreive</typeparam>
		public TItem[] GetItems<TItem>() where TItem : ICachedItem {
			// Rows are matched on the short type name, so two types with the same Name in
			// different namespaces would share rows.
			string sql = @"SELECT * FROM CachedItem WHERE TypeName = @TypeName AND (IsUploaded=0 OR Generation >= @ClearGen)";
			DataTable dt = GetData(sql, "@TypeName", typeof(TItem).Name, "@ClearGen", _lastClearGen);
			var returnItems = new List<TItem>();
			foreach (DataRow row in dt.Rows) {				  
				returnItems.Add(Deserialize<TItem>((string)row["Data"]));
			}
			return returnItems.ToArray();
		}

		/// <summary>
		/// Saves an item to the repository
		/// </summary>
		/// <returns>The saved item.  May not return the same instance as the newItem parameter</returns>
		public TItem SaveItem<TItem>(TItem newItem, Guid itemGuid)
			where TItem : BusinessBase<TItem>, ISaveLocal<TItem>
			{

			// translate item into chache item(s) and save
			foreach (ICachedItem item in newItem.ToLocalItemCache()){
				// An empty GUID is replaced so that each cached row gets its own key.
				if (item.GUID == Guid.Empty) {
					item.GUID = Database.GenerateCombGUID();
				}
				SaveCachedItem(item); 
			}
			return newItem;
		}

		/// <summary>
		/// Saves a CachedItem directly to the repository.
		/// </summary>
		/// <param name="item">Item to save</param>
		void SaveCachedItem(ICachedItem item) {
			// New rows always start as not uploaded, with status "New" and the current session
			// generation.
			string insertSql = @"INSERT CachedItem (GUID , FilterGUID, Version ,TypeName ,Data ,UpdatedTime ,Status ,IsUploaded, IsReadOnly ,Generation  )
                           VALUES (@GUID , @FilterGUID, @Version ,@TypeName ,@Data ,@UpdatedTime ,@Status ,@IsUploaded, @IsReadOnly ,@Generation)";
			// The update matches on TypeName and GUID, the table's key.
			string updateSQL = @"UPDATE CachedItem SET Version = @Version, Data = @Data, UpdatedTime = @UpdatedTime, Status = @Status, Generation = @Generation, IsUploaded = @IsUploaded
                           WHERE GUID =@GUID AND TypeName = @TypeName";

			using (SqlCeConnection conn = GetConnection()) {
				// The lookup opens its own connection; IsNew is checked first so new items skip that
				// lookup.
				lock (_generationLock)
				if (item.IsNew || GetData(@"SELECT 1 FROM CachedItem WHERE GUID = @GUID AND TypeName = @TypeName", "@GUID", item.GUID, "@TypeName", item.GetType().Name).Rows.Count == 0) {
					string serializedContent = Serialize(item);
					ExecuteSQL(conn, insertSql, 
						       "@GUID", item.GUID, "@FilterGUID", item.FilterGUID, "@Version", item.Version
										, "@TypeName", item.GetType().Name, "@Data", serializedContent, "@UpdatedTime", DateTime.Now
						       , "@Status", "New", "@IsUploaded", false, "@Generation", CurrentGeneration, "@IsReadOnly", item.IsReadOnly);
				} else {
					ExecuteSQL(conn, updateSQL, 
						"@GUID", item.GUID, "@TypeName", item.GetType().Name, "@Version", item.Version, "@Data", Serialize(item), "@UpdatedTime",
						DateTime.Now, "@Status", "Updated", "@IsUploaded", false, "@Generation", CurrentGeneration);
				}
				conn.Close();
				conn.Dispose();
			}
			// The cached count is dropped so PendingUpdates reads it again after this change.
			_pendingChanges = null;
			// Read back after the write; if the row is still missing the save counts as failed and
			// throws.
			if (!Exists(item.GUID)) {
				LogDetails(string.Format("SaveCachedItem Failed to apply {0} to RalteNix", item.GUID.ToString()));
				throw new Exception(string.Format("SaveCachedItem Failed to apply {0} to RalteNix", item.GUID.ToString()));
			}
		}

		private bool Exists(Guid objGuid) {
			string existsSql = @"SELECT 1 FROM CachedItem WHERE GUID = @GUID";
			return GetData(existsSql, "@GUID", objGuid).Rows.Count > 0;
		}

		/// <summary>
		/// The number that will be assigned to items saved by this session.
		/// </summary>
		public int CurrentGeneration { get; set; }

		/// <summary>
		/// Clears all items that have already been marked as uploaded from this local repository.
		/// </summary>
		public void ClearUploadedItems() {
			// save the current generation (to be used in all queries since this must load old gen's
			_lastClearGen = CurrentGeneration;
			// Read-only rows are deleted at once whatever their age; uploaded rows only once they
			// are more than five days old.
			string sql = @"DELETE CachedItem WHERE IsReadOnly = 1 OR (IsUploaded=1 AND UpdatedTime < " + 
				string.Format("'{0:yyyyMMdd}'",DateTime.Now.AddDays(-5)) + ")";
			ExecuteSQL(sql); // purge local cache 5 days after for readonly/ already uploaded
		}
		#region Repair Database
		/// <summary>
		/// Used to Check for corruption, and Repair CE files.
		/// </summary>
		/// <returns>A boolan value indicating whether the database is repaired</returns>
		public bool RepairDatabase() {
			try {
				LogToCeFileLog(string.Format("RepairDatabase started in SQLCERepository"));
				SqlCeEngine engine = new SqlCeEngine(_connStr);
				// The repair uses the same connection string, so the password and encryption
				// settings are kept.
				engine.Repair(_connStr, RepairOption.RecoverCorruptedRows);
				// Opening and disposing a connection checks that the repaired file opens; if that
				// throws, the method returns false.
				using (GetConnection()) { /*Force Open Connection string, wait for return */}
				return true;
			}
			catch (Exception ex) {
				LogToCeFileLog(string.Format("FAILED RepairDatabase command in SQLCERepository: {0}",ex.Message));
				return false;
			}
		}
		/// <summary>
		/// Logging to local .log file next to the .ws* file, but without a connection.
		/// </summary>
		/// <param name="value">The contents of the log entry</param>
		void LogToCeFileLog(string value) {
			try {
				if (!String.IsNullOrEmpty(value)) {
					string log = string.Format("{0:yyyyMMdd HH:mm:ss} - {1}", DateTime.Now, value);
					// The log file sits next to the database file, with the same name and a .log
					// extension.
					string logPath = Path.Combine(Path.GetDirectoryName(_dbFileName), Path.GetFileNameWithoutExtension(_dbFileName) + ".log");
					if (!File.Exists(logPath)) {
						using (StreamWriter sw = File.CreateText(logPath)) { // Write logs to that file;
							sw.WriteLine(log);
						}
					}
					else {
						using (StreamWriter sw = File.AppendText(logPath)) {// Append logs to that file;
							sw.WriteLine(log);
						}
					}
				}
			}
			catch { 
				//Last resort: Eat errors here, otherwise log causes problem for the app;
			}
		}
		/// <summary>
		/// Resets the database, and inits with a startup schema.
		/// </summary>
		public void ResetDatabase(bool backupExisting, bool throwException) {
			// The HH format is a 24-hour clock, so backups taken twelve hours apart get distinct
			// names. The copy is made only when a backup is requested and the file exists.
			string backupFile = _dbFileName + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".backup";
			// The copy runs outside the try, so a failed backup throws to the caller and the
			// database is neither deleted nor emptied.
			if (backupExisting && File.Exists(_dbFileName)) File.Copy(_dbFileName, backupFile);
			try {
				if (!backupExisting || !File.Exists(_dbFileName) || File.Exists(backupFile)) {
					LogToCeFileLog("Reset Database using Delete File method");
					// After the file is deleted, CheckDBSchema below opens it again; GetConnection
					// creates a new file when the old one is missing.
					File.Delete(_dbFileName);
				} else {
					LogToCeFileLog("Backup File missing on Reset Database Command. Ignored");
					throw new Exception("Backup file {0} missing, aborting Reset Database command.");
				}
			}
			catch (Exception ex) {
				LogToCeFileLog("ResetDatabase error, Deleting Cache instead of the file. Error: "+ ex.Message);
				// If deleting fails, the rows are emptied instead and the file stays in place.
				ExecuteSQL("DELETE CachedItem");
			}
			 CheckDBSchema();
			_pendingChanges = null;
		}

		#endregion
		/// <summary>
		/// Called before a global sync (upload/download) is started.
		/// </summary>
		public void StartSync() {
			// The lock keeps two syncs from running together on this instance.
			lock (_threadLock)
			{
				try {
					_currentlySyncing = true;
					_lastUploadCount = 0;
					_lastSyncStartDate = DateTime.Now;
					// Rows saved from here on get the new generation, so UpdateStatus with thisGen
					// cannot mark them as uploaded.
					int thisGen;
					DataRowCollection syncItemRows;
					lock (_generationLock) {
					thisGen = CurrentGeneration; //save since we don't want to upload newly added items during this session
					CurrentGeneration++;
					syncItemRows = GetItemsToSync().Rows;
					}
					if (syncItemRows.Count > 0) {
						T updateXfer = new T();
						List<string> executeExceptions = new List<string>();
						// At most 500 rows go per call, oldest UpdatedTime first; the rest stay
						// pending until the next StartSync.
						int itemCount = 0; //send max of 500 items per upload (larger uploads seemingly cause problems)
						foreach (DataRow row in syncItemRows)
						{
							itemCount++;
							updateXfer.AddItem(
								(string) row["TypeName"], (Guid) row["GUID"], (string) row["Data"],
								(int) row["Generation"], (string) row["Status"]);
							LogDetails(string.Format("AddSyncItem: TypeName={0}, GUID={1}, Generation={2}, Status={3}, Data={4}",
								  row["TypeName"], row["GUID"], row["Generation"],row["Status"],row["Data"]));
							if (itemCount >= 500) break;
						}
						LogDetails(string.Format("Executing Data Upload for {0} items", itemCount));
						MobileDictionary<string, MobileDictionary<Guid, string>> results = updateXfer.Execute();
						using (SqlCeConnection conn = GetConnection())
						{
							foreach (KeyValuePair<string, MobileDictionary<Guid, string>> byClass in results)
							{
								foreach (KeyValuePair<Guid, string> byGUID in byClass.Value)
								{
									// Anything that does not start with SUCCESS counts as failed,
									// and its text is added to the sync status.
									bool uploaded = byGUID.Value.StartsWith("SUCCESS");
									UpdateStatus(conn, byClass.Key, byGUID.Key, uploaded, thisGen);
									// Only GUIDs the server returns are updated; rows it leaves
									// out stay pending, and the sync still counts as success.
									if (uploaded) _lastUploadCount++; else executeExceptions.Add(byGUID.Value);
								}
							}
							conn.Close();
							conn.Dispose();
						}
						if (executeExceptions.Count > 0)
						{
							_lastSyncStatus = string.Join("\r\n", executeExceptions.ToArray());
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
						_lastSyncSuccessDate = DateTime.Now;
						_lastSyncStatus = "SUCCESS";
						_lastSyncSuccess = true;
					}    
					// The pending count is dropped so it is read again after the status changes.
					_pendingChanges = null;
				}
				finally  {
					// The flag is cleared even when the upload throws; the exception still reaches
					// the caller.
					_currentlySyncing = false; 
				}
			} // locked scope
		}
		/// <summary>
		/// True while a sync is in progress.
		/// </summary>
		public bool CurrentlySyncing{get {return _currentlySyncing;}}

		/// <summary>
		/// Updates the upload status for a given item.  Called from StartSync.
		/// </summary>
		/// <param name="conn">Connection to use for updating</param>
		/// <param name="className">Type name of the item to update</param>
		/// <param name="itemGUID">GUID of the item to update</param>
		/// <param name="isUploaded">Whether the server accepted the item</param>
		/// <param name="maxGeneration">Maximum generation to update.  Will not update any newer generations.</param>
		public void UpdateStatus(SqlCeConnection conn, string className, Guid itemGUID, bool isUploaded, int maxGeneration) { 
			LogDetails(string.Format("UPDATE CachedItem SET IsUploaded = {0} WHERE TypeName = {1} AND GUID = {2} AND Generation <= {3}",
			                         isUploaded, className, itemGUID, maxGeneration));
			// The Generation <= @MaxGen test leaves a row pending when it was edited again while
			// its upload ran.
			string updateSql = @"UPDATE CachedItem SET IsUploaded = @IsUploaded WHERE TypeName = @TypeName AND GUID = @GUID AND Generation <= @MaxGen";
			ExecuteSQL(conn, updateSql, "@TypeName", className, "@GUID", itemGUID, "@IsUploaded", isUploaded, "@MaxGen", maxGeneration);
		}

		private void LogDetails(string value) {
			try {
				Logger.WriteLine(value);
			} catch { /* Eat errors*/ }
		}
		/// <summary>
		/// Returns a DataTable containing all records that need to be uploaded.
		/// </summary>
		/// <returns>DataTable containing all records that need to be uploaded.</returns>

		public DataTable GetItemsToSync() {
			// Read-only rows are never uploaded; they are only removed by ClearUploadedItems.
			string sql = @"SELECT * FROM CachedItem WHERE IsUploaded = 0 AND IsReadOnly = 0 ORDER BY UpdatedTime";
			DataTable pendingResult = GetData(sql);
			// Only {1} is used here, so DateTime.Now is formatted but never shown.
			LogDetails(string.Format("ItemsToSyncCount = {1}", DateTime.Now, pendingResult == null ? "NULL" : pendingResult.Rows.Count.ToString()));
			return GetData(sql);
		}
		/// <summary>
		/// Date/Time of last sync. Minimum SQL Datetime if sync has never completed.
		/// </summary>
		public DateTime LastSyncDate { get { return _lastSyncSuccessDate;} }

		/// <summary>
		/// Gets the number of records that need to be uploaded.
		/// </summary>
		public int PendingUpdates {
			get {
				if (!_pendingChanges.HasValue) {
					const string sql = @"SELECT COUNT(*) FROM CachedItem WHERE IsUploaded=0 AND IsReadOnly=0";
					// The count is cached until a save or sync sets _pendingChanges back to null.
					_pendingChanges = (int)GetData(sql).Rows[0][0];
				}
				return _pendingChanges.Value;
			}
		}

		#endregion

		#region Connection/Query Methods

		SqlCeConnection GetConnection() {
			try {
				SqlCeConnection result = new SqlCeConnection(_connStr);
				result.Open();
				return result;
			} catch (SqlCeException ex) {
				// An older-format file is upgraded in place and then opened again.
				if (ex.Message.Contains("earlier version")) { // upgrade schema
					var engine = new SqlCeEngine(_connStr);
					engine.Upgrade();
					var upgraded = new SqlCeConnection(_connStr);
					upgraded.Open();
					return upgraded;
				}
				// A missing or unreadable file is replaced with a new empty database; the
				// CachedItem table is created later by CheckDBSchema.
				if (ex.Message.Contains("database file") || !File.Exists(_dbFileName)) {
					var engine = new SqlCeEngine(_connStr);
					engine.CreateDatabase();
					var dsUpdated = new SqlCeConnection(_connStr);
					dsUpdated.Open();
					return dsUpdated;
				}
				// Other errors reach the caller unchanged.
				throw;
			}
		}

		void ExecuteSQL(string sql, params object[] paramVals) {
			using (SqlCeConnection conn = GetConnection()) {
				ExecuteSQL(conn, sql, paramVals);
			}
		}
		void ExecuteSQL(SqlCeConnection conn, string sql, params object[] paramVals) {
			using (SqlCeCommand query = conn.CreateCommand()) {
				query.CommandText = sql;
				if (paramVals != null && paramVals.Length > 0) {
					Database.BuildCommandParameters(query, paramVals);
				}
				query.ExecuteNonQuery();
			}
		}

		DataTable GetData(string sql, params object[] paramVals) {
			DataTable result = new DataTable();
			using (SqlCeConnection conn = GetConnection())
			using (SqlCeCommand query = conn.CreateCommand()) {
				query.CommandText = sql;
				if (paramVals != null && paramVals.Length > 0) {
					Database.BuildCommandParameters(query, paramVals);
				}
                {
				var adapter = new SqlCeDataAdapter(query);
                    adapter.Fill(result);
                }
                // With no matches the table has no rows, never null, so callers can read
                // Rows.Count directly.
                return result;// even if empty datatable with no rows
            }    
		}

		private void CheckDBSchema(){
			using (SqlCeConnection conn = GetConnection()) {
                using (SqlCeCommand schemaQuery = new SqlCeCommand(@"SELECT * FROM INFORMATION_SCHEMA.TABLES 
                              WHERE (TABLE_NAME = 'CachedItem')", conn)) {
					SqlCeDataReader schemaReader = schemaQuery.ExecuteReader();
					// On a new database the table is created and the method returns, so the column
					// check below is skipped.
					if (!schemaReader.Read()) {
						using (SqlCeCommand createQuery = new SqlCeCommand(TABLE_SPEC, conn)) {
							createQuery.ExecuteNonQuery();
							return;
						}
					}
					schemaReader.Close();
					// hack to handle lack of clarity on how ntext came about.
					using (SqlCeCommand typecheck = new SqlCeCommand(@"SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME = 'CachedItem' AND COLUMN_NAME = 'Data' AND DATA_TYPE = 'ntext')", conn)) {
						SqlCeDataReader typeReader = typecheck.ExecuteReader();
						if (!typeReader.Read()) {
							using (SqlCeCommand createQuery = new SqlCeCommand(@"ALTER TABLE CachedItem ALTER COLUMN Data ntext", conn)) {
								createQuery.ExecuteNonQuery();
							}
						}
						typeReader.Close();
					}
				}
			}
		}

		#endregion

		#region Static Serialize/Deserialize

		public static TItem Deserialize<TItem>(string rawXml)
				 where TItem : ICachedItem {
			XmlSerializer ser = new XmlSerializer(typeof(TItem));
			try {
				return (TItem)ser.Deserialize(new StringReader(rawXml));
			} catch (InvalidOperationException) {
				string cleaned = EliminateInvalidCharacters(rawXml);
				return (TItem)ser.Deserialize(new StringReader(cleaned));
			}
		}

		static string EliminateInvalidCharacters(string rawXml) {
			string cleaned = rawXml;
			int idxStart = 0;
			// The > 0 test means a reference at the very start of the string is never removed.
			while ((idxStart = cleaned.IndexOf("&#x", idxStart)) > 0) {
				int idxEnd = cleaned.IndexOf(";", idxStart);
				// Only short references are removed: from "&#x" to ";" must be fewer than 8
				// characters, e.g. "&#x1F;". A longer or unclosed one ends the scan.
				if (idxEnd <= idxStart || idxEnd - idxStart >= 8)
					break;
				cleaned = cleaned.Substring(0, idxStart) + cleaned.Substring(idxEnd + 1);
			}
			return cleaned;
		}

		public static string Serialize<TItem>(TItem obj) {
			// Uses the runtime type, so a subtype is written with its own fields and can only be
			// read back as that type.
			XmlSerializer serializer = new XmlSerializer(obj.GetType());
			StringBuilder result = new StringBuilder();
			StringWriter w = new StringWriter(result);
			serializer.Serialize(w, obj);
			return result.ToString();
		}

		#endregion

	}
}
