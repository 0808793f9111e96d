// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): a connection to one database file,
// stored as a SQLite file through System.Data.SQLite.
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// The connection string's "Data Source" names the file; encryption and password keys are
    /// accepted and not applied. Like SQL CE, Open fails when the file does not exist (SqlCeEngine
    /// creates it). Each open connection carries the INFORMATION_SCHEMA views the callers query.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private string _connectionString = string.Empty;
        private string _dataSource = string.Empty;
        private ConnectionState _state = ConnectionState.Closed;

        internal SQLiteConnection Inner { get; private set; }

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value ?? string.Empty;
                _dataSource = DataSourceOf(_connectionString);
            }
        }

        /// <summary>
        /// The database file as the connection string names it.
        /// </summary>
        public override string Database => _dataSource;

        public override string DataSource => _dataSource;

        public override string ServerVersion =>
            FileVersionInfo.GetVersionInfo(typeof(SqlCeConnection).Assembly.Location).FileVersion;

        public override ConnectionState State => _state;

        public override void Open()
        {
            if (_state == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            if (string.IsNullOrEmpty(_dataSource) || !File.Exists(_dataSource))
                throw new SqlCeException(
                    "The database file cannot be found. Check the path to the database. [ Data Source = " + _dataSource + " ]",
                    SqlCeException.InvalidFile);

            var inner = new SQLiteConnection(SQLiteConnectionString(_dataSource, true));
            try
            {
                inner.Open();
                CeSql.CreateInformationSchema(inner);
            }
            catch (SQLiteException ex)
            {
                inner.Dispose();
                throw SqlCeException.From(ex);
            }

            Inner = inner;
            _state = ConnectionState.Open;
        }

        public override void Close()
        {
            if (Inner != null)
            {
                Inner.Dispose();
                Inner = null;
            }

            _state = ConnectionState.Closed;
        }

        /// <summary>
        /// Points the connection at another database file, reopening it when it was open.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            var wasOpen = _state == ConnectionState.Open;
            Close();
            _dataSource = databaseName;
            if (wasOpen) Open();
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (Inner == null)
                throw new InvalidOperationException("The connection is not open.");
            return new SqlCeTransaction(this, isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        internal static string DataSourceOf(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            object value;
            return builder.TryGetValue("Data Source", out value) ? Convert.ToString(value) : string.Empty;
        }

        /// <summary>
        /// GUIDs are stored as text, so they compare with the GUID literals of the callers' SQL.
        /// </summary>
        internal static string SQLiteConnectionString(string file, bool failIfMissing)
        {
            var builder = new SQLiteConnectionStringBuilder
            {
                DataSource = file,
                FailIfMissing = failIfMissing,
                BinaryGUID = false,
                Pooling = false
            };
            return builder.ConnectionString;
        }
    }
}
