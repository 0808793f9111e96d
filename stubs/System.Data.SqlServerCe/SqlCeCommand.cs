// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): a command, run on the SQLite file
// after CeSql has rewritten its T-SQL.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Builds a new SQLiteCommand from its text, parameters, timeout and transaction on each
    /// execution, and rethrows SQLiteException as SqlCeException.
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();
        private SqlCeConnection _connection;

        public SqlCeCommand()
        {
            CommandText = string.Empty;
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.Both;
        }

        public SqlCeCommand(string commandText) : this()
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText)
        {
            _connection = connection;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (SqlCeConnection)value; }
        }

        public new SqlCeTransaction Transaction { get; set; }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlCeTransaction)value; }
        }

        public new SqlCeParameterCollection Parameters => _parameters;

        protected override DbParameterCollection DbParameterCollection => _parameters;

        public new SqlCeParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        public override void Cancel()
        {
            _connection?.Inner?.Cancel();
        }

        /// <summary>
        /// Does nothing in this stub, since the inner command is built anew on each run, unlike SQL
        /// Server Compact, which prepares the command for reuse.
        /// </summary>
        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            using (var cmd = CreateInner())
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch (SQLiteException ex)
                {
                    throw SqlCeException.From(ex);
                }
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is no row.
        /// </summary>
        public override object ExecuteScalar()
        {
            using (var reader = ExecuteReader())
            {
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            var cmd = CreateInner();
            try
            {
                var inner = cmd.ExecuteReader(behavior & ~CommandBehavior.SequentialAccess);
                return new SqlCeDataReader(cmd, inner, CeSql.IntegerAggregates(_connection.Inner, cmd.CommandText));
            }
            catch (SQLiteException ex)
            {
                cmd.Dispose();
                throw SqlCeException.From(ex);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        private SQLiteCommand CreateInner()
        {
            if (_connection == null || _connection.Inner == null)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is Closed.");
            // TableDirect is refused here as well, though SQL Server Compact accepts it and opens
            // the named table.
            if (CommandType != CommandType.Text)
                throw new ArgumentException("SQL Server Compact runs text commands only.");

            var cmd = _connection.Inner.CreateCommand();
            cmd.CommandText = CeSql.Rewrite(CommandText);
            if (CommandTimeout > 0) cmd.CommandTimeout = CommandTimeout;
            if (Transaction != null) cmd.Transaction = Transaction.Inner;
            foreach (SqlCeParameter p in _parameters)
            {
                cmd.Parameters.Add(p.ToSQLite());
            }

            return cmd;
        }
    }
}
