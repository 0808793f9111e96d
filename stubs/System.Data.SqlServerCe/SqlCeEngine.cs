// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): creates, checks, repairs and
// shrinks the database file, a SQLite file.
using System.Data.SQLite;
using System.IO;

namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        DeleteCorruptedRows,
        RecoverCorruptedRows,
        RecoverAllPossibleRows
    }

    public enum VerifyOption
    {
        Default,
        Enhanced
    }

    /// <summary>
    /// Each call opens the file on its own and closes it again; the engine holds nothing between
    /// calls.
    /// </summary>
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine()
        {
        }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        /// <summary>
        /// Creates the empty database file; an existing file is never overwritten.
        /// </summary>
        public void CreateDatabase()
        {
            var file = SqlCeConnection.DataSourceOf(LocalConnectionString);
            if (File.Exists(file))
                throw new SqlCeException("The database file already exists. [ Data Source = " + file + " ]", (int)SQLiteErrorCode.CantOpen);
            SQLiteConnection.CreateFile(file);
        }

        /// <summary>
        /// Checks the file and, when damaged, rebuilds it from what SQLite can still read; throws
        /// when it stays damaged. Every option rebuilds the same way.
        /// </summary>
        public void Repair(string connectionString, RepairOption options)
        {
            var file = SqlCeConnection.DataSourceOf(connectionString ?? LocalConnectionString);
            Run(file, conn =>
            {
                if (Check(conn, "integrity_check")) return;
                Execute(conn, "VACUUM");
                if (!Check(conn, "integrity_check"))
                    throw new SqlCeException("The database file could not be repaired. [ Data Source = " + file + " ]", SqlCeException.Corrupt);
            });
        }

        public bool Verify()
        {
            return Verify(VerifyOption.Default);
        }

        /// <summary>
        /// True when SQLite finds the file whole (Enhanced reads every page and index).
        /// </summary>
        public bool Verify(VerifyOption option)
        {
            var ok = false;
            try
            {
                Run(SqlCeConnection.DataSourceOf(LocalConnectionString),
                    conn => ok = Check(conn, option == VerifyOption.Enhanced ? "integrity_check" : "quick_check"));
            }
            catch (SqlCeException ex) when (ex.NativeError == SqlCeException.Corrupt)
            {
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Rewrites the file without its free pages.
        /// </summary>
        public void Shrink()
        {
            Run(SqlCeConnection.DataSourceOf(LocalConnectionString), conn => Execute(conn, "VACUUM"));
        }

        /// <summary>
        /// Rewrites the file in the current library's file format.
        /// </summary>
        public void Upgrade()
        {
            Shrink();
        }

        public void Dispose()
        {
            // Nothing is held between calls.
        }

        private static void Run(string file, Action<SQLiteConnection> action)
        {
            if (!File.Exists(file))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + file + " ]", SqlCeException.InvalidFile);
            try
            {
                using (var conn = new SQLiteConnection(SqlCeConnection.SQLiteConnectionString(file, true)))
                {
                    conn.Open();
                    action(conn);
                }
            }
            catch (SQLiteException ex)
            {
                throw SqlCeException.From(ex);
            }
        }

        private static bool Check(SQLiteConnection conn, string pragma)
        {
            using (var cmd = new SQLiteCommand("PRAGMA " + pragma, conn))
            {
                return string.Equals(Convert.ToString(cmd.ExecuteScalar()), "ok", StringComparison.OrdinalIgnoreCase);
            }
        }

        private static void Execute(SQLiteConnection conn, string sql)
        {
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
