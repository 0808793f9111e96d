/*
 * Inspects the local SQL Server Compact 3.5 install and a client database file, and reports
 * problems as readable text. The constructor takes the file path and password from a connection
 * string. The file-based methods then build their own encrypted connection string from those two
 * values, or from a filename argument. The install checks compare the provider assembly, the
 * engine's server version and the managed and native DLL file versions against fixed expected
 * values. The content analysis opens the file and reports on the table count, the core-table rows,
 * the sync bookkeeping tables and the indexes. SQL CE errors are turned into descriptions through
 * an error-detail dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Ht.Cds.Client.Common.DatabaseUtilities;
using Microsoft.Win32;
using GalsaNex.Sync.Core;

namespace GalsaNex.Sync.Client
{
	public class CeDiagnostic
	{
		private const string CEDLLVERSION = "3.5.8080.0";
		/// <summary>
		/// The provider assembly version is compared as a Version object, while the server and file
		/// versions are compared as exact strings against CEDLLVERSION.
		/// </summary>
		private readonly System.Version _ceAssemblyVersion = new System.Version(3, 5, 1, 0);
		private const string CORETABLEQUERY = "SELECT 'tblOrganization' AS TABLENAME,count(*) AS [RowCount] " +
				"FROM tblOrganization UNION ALL " +
				"SELECT 'tblAssistedLivingCenter' AS TABLENAME,count(*) AS [RowCount] " +
				"FROM tblAssistedLivingCenter UNION ALL " +
				"SELECT 'tblPharmacy' AS TABLENAME,count(*) AS [RowCount] " +
				"FROM tblPharmacy UNION ALL " +
				"SELECT 'tblPatient' AS TABLENAME,count(*) AS [RowCount] " +
				"FROM tblPatient UNION ALL " +
				"SELECT 'tblTreatment' AS TABLENAME,count(*) AS [RowCount] " +
				"FROM tblTreatment UNION ALL " +
				"SELECT 'tblTreatmentSchedule' AS TABLENAME,count(*) AS [RowCount] " +
				"FROM tblTreatmentSchedule ";

		private readonly string _fileName;
		private readonly string _cePassword;
		/// <summary>
		/// Every open, analysis and repair uses this template, so encryption mode and password come
		/// from here and not from the connection string given to the constructor.
		/// </summary>
		private const string CONN_STRING = "Data Source={0}; encrypt database=true; encryption mode=platform default; database password={1};";

		private string CeConnectionString { get; set; }
		/// <summary>
		/// Begins with two line breaks, so it reads as a separate paragraph when appended after
		/// another message.
		/// </summary>
		public static string WrongBinariesStatement
		{
			get
			{
				return "\r\n\r\nYou do not have the correct version of Microsoft SQL CE 3.5 sp2 installed.\r\n" +
							"The installation files are found at:\r\n https://www.microsoft.com/en-us/download/details.aspx?id=5783 \r\n" +
							"Note: 64 operating systems must install both the 32 bit And the 64 bit versions.\r\n" +
							"If you need assistance, call our support team.";
			}
		}


		public CeDiagnostic(string connectionString)
		{
			_cePassword = string.Empty;
			_fileName = string.Empty;
			CeConnectionString = connectionString;

			// Splits on ';' and then on the first '=' only, with trimmed keys and values. For
			// example, "Data Source=app.sdf; database password=x" gives _fileName "app.sdf" and
			// _cePassword "x". Key lookup is case-sensitive. A duplicate key makes ToDictionary
			// throw, and an entry without '=' fails at p[1].
			var values = connectionString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
										.Select(p => p.Split(new char[] { '=' }, 2))
										.ToDictionary(p => p[0].Trim(), p => p[1].Trim());

			if (values.ContainsKey("database password"))
			{
				_cePassword = values["database password"];
			}

			// Unlike the password, "Data Source" is required: if it is absent, the indexer throws
			// KeyNotFoundException during construction.
			_fileName = values["Data Source"];

		}

		public Version GetCeAssemblyVersion()
		{
			return typeof(SqlCeConnection).Assembly.GetName().Version;
		}
		/// <summary>
		/// Any failure is returned as the exception's message instead of a version, and that
		/// message then simply fails the CEDLLVERSION comparisons.
		/// </summary>
		public string GetCeServerVersion()
		{
			try
			{
				using (var sqlCon = new SqlCeConnection())
				{
					return sqlCon.ServerVersion;
				}
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		public string ManagedDllPath()
		{
			var typeSql = typeof(SqlCeConnection);
			return System.Reflection.Assembly.GetAssembly(typeSql).Location;
		}

		public string ManagedDllVersion()
		{
			string filePath = ManagedDllPath();
			if (!string.IsNullOrEmpty(filePath))
			{
				var fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath);
				return fileInfo.FileVersion;

			}
			return string.Empty;
		}


		/// <summary>
		/// Prefers the folder of the executing assembly when sqlceme35.dll sits beside it.
		/// Otherwise it uses the InstallDir value under the HKLM SQL Compact 3.5 key, and returns
		/// an empty string when that key cannot be opened.
		/// </summary>
		public string UnManagedDllPath()
		{
			string currentPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			if (currentPath != null && File.Exists(Path.Combine(currentPath, "sqlceme35.dll")))
			{
				return currentPath;
			}
			{ // sqlceme35.dll not in app folder.  We need to get from registry.
				using (RegistryKey aKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server Compact Edition\v3.5", false))
				{
				if (aKey != null)
				{
					var installDir = (string)aKey.GetValue("InstallDir");
					return installDir;
				}
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Looks for sqlceme35.dll in the folder from UnManagedDllPath. Failing that, it reads the
		/// registry InstallDir directly and returns that file's FileVersion string.
		/// </summary>
		public string UnManagedDllVersion()
		{
			string filePath = UnManagedDllPath();
			if (!string.IsNullOrEmpty(filePath) && File.Exists(Path.Combine(filePath, "sqlceme35.dll")))
			{
				var fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(filePath, "sqlceme35.dll"));
				return fileInfo.FileVersion;
			}
			{// sqlceme35.dll not in app folder.  We need to get from registry.
				using (RegistryKey aKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server Compact Edition\v3.5", false))
				{
				if (aKey != null)
				{
					var installDir = (string)aKey.GetValue("InstallDir");
					var fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(installDir,"sqlceme35.dll"));
					var version = fileInfo.FileVersion;
					return version;
				}
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Succeeds silently when the file opens; otherwise it throws FileNotFoundException for a
		/// missing file, or an Exception whose message comes from GetSqlCeErrorDescription.
		/// </summary>
		public void OpenFile(string filename = null)
		{
			if (string.IsNullOrEmpty(filename)) filename = _fileName;
			if (string.IsNullOrEmpty(filename))
			{
				throw new Exception("Ce Database Filename not provided in the constructor or in this method");
			}
			var connectstring = string.Format(CONN_STRING, filename, _cePassword);
			using (var conn = new SqlCeConnection(connectstring))
			{
				if (File.Exists(filename))
				{
					try
					{
						conn.Open();
						conn.Close();
					}
					catch (SqlCeException sql)
					{
						throw new Exception(GetSqlCeErrorDescription(sql), sql);
					}

				}
				else throw new FileNotFoundException(string.Format("Database File {0} Not Found", filename));
			}

		}


		/// <summary>
		/// Returns one line per check, in this order: table count, core-table rows, ClientLastSync,
		/// SyncStatus, then indexes. One adapter and one DataTable are reused, with Clear between
		/// queries.
		/// </summary>
		public string[] GetRalteNixContentAnalysis(string filename = null)
		{
			var contents = new List<string>();
			if (string.IsNullOrEmpty(filename)) filename = _fileName;
			if (string.IsNullOrEmpty(filename))
			{
				throw new Exception("Ce Database Filename not provided in the constructor or in this method");
			}
			if (!File.Exists(filename))
			{
				throw new FileNotFoundException(string.Format("Database File {0} Not Found", filename));
			}
			var connectstring = string.Format(CONN_STRING, filename, _cePassword);
			using (var con = new SqlCeConnection(connectstring))
			{
				try
				{
					con.Open();
					using (DataTable dt = new DataTable())
					{
						using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM INFORMATION_SCHEMA.TABLES", con))
						{
							da.Fill(dt);
							// The rows of INFORMATION_SCHEMA.TABLES are counted. With 35 rows, the
							// line reads "FAILED: Missing 3 of the expected 38 tables".
							if (dt.Rows.Count >= 38) contents.Add("All 38 Tables are present");
							else contents.Add(string.Format("FAILED: Missing {0} of the expected 38 tables", 38 - dt.Rows.Count));
							dt.Clear();

							da.SelectCommand.CommandText = CORETABLEQUERY;
							// Only this step records its own failure as a report line; failures in
							// the other queries leave the outer catches and become a
							// RalteNixException.
							try
							{
								da.Fill(dt);
								if (dt.Rows.Cast<DataRow>().All(r => ((int)r["RowCount"]) != 0))
								{
									contents.Add("All Core Tables have data.");
								}
								else
								{
									// Lists each core table whose count(*) is zero, one line per
									// table.
									contents.AddRange(dt.Select("RowCount = 0").Select(row => "Empty Core Table detected: " + row["TableName"]));
								}
							}
							catch (Exception ex)
							{
								contents.Add("Failed to check core tables for data: " + ex.Message);
							}
							dt.Clear();

							da.SelectCommand.CommandText = "SELECT * FROM ClientLastSync";
							da.Fill(dt);
							if (dt.Rows.Count > 0)
							{
								// Only the first ClientLastSync row is reported; column presence
								// is checked before its value is read.
								if (dt.Columns.Contains("SchemaVersion")) { contents.Add(string.Format("SchemaVersion column confirmed, SchemaVersion recorded is {0}", dt.Rows[0]["SchemaVersion"])); }
								else contents.Add("FAILED: SchemaVersion column is missing from table ClientLastSync");

								if (dt.Columns.Contains("ClientVersion")) contents.Add(string.Format("ClientVersion column confirmed, Last Synchronized with version: {0}", dt.Rows[0]["ClientVersion"])); else contents.Add("FAILED: ClientVersion column is missing from table ClientLastSync");
							}
							else contents.Add("FAILED: No data in table ClientLastSync");

							dt.Clear();
							da.SelectCommand.CommandText = "SELECT * FROM SyncStatus";
							da.Fill(dt);
							// An empty SyncStatus table makes Rows[0] throw, which surfaces as a
							// RalteNixException rather than a FAILED line.
							contents.Add(string.Format("Last Sync Time = {0}", dt.Rows[0]["SyncDateTime"]));
							contents.Add(string.Format("Pending Count= {0}", dt.Rows[0]["PendingChangesCount"]));
							contents.Add(string.Format("Last Sync Attempt = {0}", dt.Rows[0]["SyncAttemptDateTime"]));
							contents.Add(string.Format("Last Sync Validate = {0}", dt.Rows[0]["ValidateDateTime"]));
							contents.Add(string.Format("Last Status = {0}", dt.Rows[0]["SyncResult"]));


						}
					}

				}
				catch (SqlCeException sql)
				{
					// SqlCeExceptions keep their native error translated into a description; any
					// other failure is wrapped as is.
					throw new RalteNixException(GetSqlCeErrorDescription(sql), sql);
				}
				catch (Exception ex)
				{
					throw new RalteNixException(ex);
				}

			}

			// This runs after the connection above is disposed, and it uses the connection
			// string built for the file being analysed.
			var stats = new SyncStatistics();
			// Runs outside the try block, so exceptions from ClientProxy reach the caller without
			// being wrapped. With two missing indexes, the report gets "Missing index count: 2"
			// followed by two "  - " lines.
			var cp = new ClientProxy(connectstring, ref stats);
			var missingIndexes = cp.GetMissingIndexes();
			var missingIndexCount = missingIndexes.Count;
			contents.Add(string.Format("Checking indexes...{0}", missingIndexCount == 0 ? "All indexes confirmed" : "Missing index count: " + missingIndexCount));
			if (missingIndexCount > 0)
			{
				contents.AddRange(missingIndexes.Select(index => "  - " + index));
			}

			return (contents.ToArray());
		}

		/// <summary>
		/// Returns the dictionary description when the native error code is known. Otherwise it
		/// returns the raw message for a missing-table error, or a corruption hint when the code is
		/// 0. In all other cases it returns an empty string.
		/// </summary>
		public string GetSqlCeErrorDescription(SqlCeException sqlEx)
		{
			var errVal = (uint)sqlEx.NativeError;
			var desc = string.Empty;
			if (SqlCeErrorDetails.SqlCeErrorDetailDictionary.ContainsKey(errVal))
			{
				var err = SqlCeErrorDetails.SqlCeErrorDetailDictionary[errVal];
				desc = err.Description;
			}
			else
			{
				// not all sqlce errors are in the dictionary, so here we handle the ones we know about, if it wasn't a database issue then it should really just be re-thrown.
				if (sqlEx.Message.StartsWith("The specified table does not exist."))
				{
					return sqlEx.Message;
				}
				if (errVal == 0)
				{
					return "Unspecified error, most likely cause is a corrupted database file.";
				}
			}
			return desc;
		}

		public enum SqlCeVersion
		{
			Sqlce20,
			Sqlce30,
			Sqlce35,
			Sqlce40
		}

		public SqlCeVersion DetermineDbFileVersion(string filename = null)
		{
			if (string.IsNullOrEmpty(filename)) filename = _fileName;
			if (string.IsNullOrEmpty(filename))
			{
				throw new Exception("Ce Database Filename not provided in the constructor or in this method");
			}
			// These are the only recognised stamp values; anything else ends in
			// ApplicationException.
			var lookups = new Dictionary<int, SqlCeVersion>()
						{
								{0x73616261, SqlCeVersion.Sqlce20},
								{0x002DD714, SqlCeVersion.Sqlce30},
								{0x00357B9D, SqlCeVersion.Sqlce35},
								{0x003D0900, SqlCeVersion.Sqlce40}
						};

			int versionstamp;
			using (var fs = new FileStream(filename, FileMode.Open))
			{
				// The stamp is the 4 bytes at offset 0x10, read by BinaryReader as a little-endian
				// Int32.
				fs.Seek(0x10, SeekOrigin.Begin);
				using (var br = new BinaryReader(fs))
				{
					versionstamp = br.ReadInt32();
				}
			}
			if (lookups.ContainsKey(versionstamp))
			{
				return lookups[versionstamp];
			}

			throw new ApplicationException("Unable to determine database file version");
		}
		/// <summary>
		/// Exceptions from Repair itself propagate to the caller. After a repair, true means the
		/// file reopened through OpenFile, and any failure to reopen is swallowed into false.
		/// </summary>
		public bool RepairDbFile(string filename = null)
		{
			if (string.IsNullOrEmpty(filename)) filename = _fileName;
			if (string.IsNullOrEmpty(filename))
			{
				throw new Exception("Ce Database Filename not provided in the constructor or in this method");
			}
			var connectstring = string.Format(CONN_STRING, filename, _cePassword);

			using (var sqlCeEngine = new SqlCeEngine(connectstring))
			{


			// RecoverAllPossibleRows keeps whatever rows can be read.
			sqlCeEngine.Repair(connectstring, RepairOption.RecoverAllPossibleRows);
			}
			try
			{
				// Opens the file that was just repaired.
				OpenFile(filename);
				return true;
			}
			catch { }
			return false;
		}


		/// <summary>
		/// An engine failure in GetCeServerVersion returns a message that cannot equal
		/// CEDLLVERSION, so it reads here as an incorrect install, not an exception.
		/// </summary>
		public bool IsCorrectCeInstall
		{
			get
			{
				// Short-circuits on the first mismatch. WhatIsWrongWithMyRalteNix runs every
				// check to list them all.
				return GetCeAssemblyVersion().Equals(_ceAssemblyVersion)
					&& GetCeServerVersion().Equals(CEDLLVERSION)
					&& ManagedDllVersion().Equals(CEDLLVERSION)
					&& UnManagedDllVersion().Equals(CEDLLVERSION);
			}
		}

		/// <summary>
		/// An empty result means every version check passed and the file opened. Each failed check
		/// adds a line ending in CRLF, and an open failure is appended last without one.
		/// </summary>
		public string WhatIsWrongWithMyRalteNix()
		{
			var whatIsWrong = string.Empty;
			if (!GetCeAssemblyVersion().Equals(_ceAssemblyVersion)) whatIsWrong += "Incorrect ADO.Net Provider\r\nFile Path: " + ManagedDllPath() + "\r\n";
			if (!GetCeServerVersion().Equals(CEDLLVERSION)) whatIsWrong += "Incorrect Server Version\r\n";
			if (!ManagedDllVersion().Equals(CEDLLVERSION)) whatIsWrong += "Incorrect version of Managed DLL, File Path: " + ManagedDllPath() + "\r\n";
			if (!UnManagedDllVersion().Equals(CEDLLVERSION)) whatIsWrong += "Incorrect version of UnManaged DLL, File Path: " + UnManagedDllPath() + "\r\n";
			try
			{
				// Uses the constructor's file name and password, so the result also covers the
				// password and encryption settings of CONN_STRING.
				OpenFile();
			}
			catch (Exception ex)
			{
				whatIsWrong += "RalteNix Failed to open: " + ex.Message;
			}
			return whatIsWrong;
		}


	}
}
