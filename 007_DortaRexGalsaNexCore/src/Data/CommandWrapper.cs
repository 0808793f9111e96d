using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DortaRex.GalsaNex.Core.Data.Adapters;

namespace DortaRex.GalsaNex.Core.Data
{
    /// <summary>
    /// Keeps the caller's SQL text apart from the dialect-adjusted text sent to the provider
    /// command.
    /// </summary>
    public class CommandWrapper : IDbCommand
    {
        private IDbCommand _cmd = null;
        IAdapter _dataAdapter = null;

        /// <summary>
        /// This is supposed to be internal.  Client probably doesn't want to know how to communicate
        /// with the underlying DB.
        /// </summary>
        /// <param name="internalCmd"></param>
        internal CommandWrapper(IDbCommand internalCmd, ConnectionType connType)
        {
            _cmd = internalCmd;
            // Seeds the cached text from the inner command; that text is not passed through FixSQL
            // until CommandText is set.
            _commandText = _cmd.CommandText;
            this.ConnectionType = connType;
            // Throws NotSupportedException for a ConnectionType outside the three known values.
            _dataAdapter = AdapterUtil.FromConnectionType(connType);
        }

        private string _commandText;

        public string CommandText
        {
            get
            {
                // Returns the caller's text, not the rewritten SQL actually executed.
                return _commandText;
            }

            set
            {
                _commandText = value;
                string fixSql = null;
                // FixSQL returns false when no rewrite applies; for SQLite it always returns true
                // and may throw on unsupported syntax.
                if (_dataAdapter.FixSQL(_commandText, out fixSql))
                {
                    _cmd.CommandText = fixSql;
                }
                else
                {
                    _cmd.CommandText = _commandText;
                }
            }
        }

        #region Complex additional methods


        /// <summary>
        /// Essentially the same as ExecuteReader, but it wouldn't let me name it
        /// ExecuteReader which is the method that it essentially reimplements.
        /// background:  Executereader ultimately returns a .NET object.  .NET SqlClient
        /// feeds that object as a SQL data stream.  SqlCompact is not a realtime database
        /// like Sql Server, there is no such thing as a data stream.   Instead it has Dataset
        /// objects and TableAdapter objects.  OpenDataSet() works much like the Fill() method in
        /// DataAdapter objects that is commonly used with the SqlClient .NET connection objects.
        /// 
        /// So it essential serves up the entire sql result in one prebuffered collection.
        /// The end resulting behavior of the method is the essentially the same.  Behavior change
        /// is you have to wait for all the data to be moving under the cover to the object instead of 
        /// waiting for the first result in the stream to be delivered to your .NET code.
        /// </summary>
        /// <returns></returns>
        public DataSet OpenDataSet()
        {
            // The adapter casts _cmd to the provider command type, so this works only for the
            // matching provider.
            RunProcedures();
            MatchParameterNames();
            IDataAdapter dataAdap = _dataAdapter.GetDataAdapter(_cmd);
            DataSet ds = new DataSet();
            // Fill reads the whole result into memory before returning.
            dataAdap.Fill(ds);
            return ds;
        }

        #endregion

        /// <summary>
        /// SQLite has no stored procedures: its database keeps each one's CREATE PROCEDURE text in its
        /// table sql_modules, and a stored-procedure command (its parameters as the named arguments)
        /// or an EXEC statement runs that body in its place.
        /// </summary>
        private void RunProcedures()
        {
            if (ConnectionType != ConnectionType.SQLite)
                return;
            string sql = _cmd.CommandText;
            if (_commandType == CommandType.StoredProcedure)
                sql = "EXEC " + _commandText + " " + string.Join(", ", _cmd.Parameters.Cast<IDataParameter>()
                    .Select(p => "@" + p.ParameterName.TrimStart('@') + " = @" + p.ParameterName.TrimStart('@')));
            sql = ((SQLiteAdapter)_dataAdapter).ExecProcedures(sql, Definition);
            if (sql != _cmd.CommandText)
                _cmd.CommandText = sql;
        }

        // A procedure's definition, from the database of the command.
        private string Definition(string name)
        {
            using (IDbCommand find = _cmd.Connection.CreateCommand())
            {
                find.Transaction = _cmd.Transaction;
                find.CommandText = "SELECT definition FROM sql_modules WHERE name = @name";
                IDbDataParameter parameter = find.CreateParameter();
                parameter.ParameterName = "@name";
                parameter.Value = name;
                find.Parameters.Add(parameter);
                return find.ExecuteScalar() as string;
            }
        }

        /// <summary>
        /// SQL Server matches parameter names whatever their case, SQLite only as written: on
        /// SQLite each parameter takes the spelling the statement uses (@CartGuid for @cartGuid). A
        /// SqlDateTime value, which SQLite binds as text ("12/3/2026 ..."), goes as its DateTime.
        /// </summary>
        private void MatchParameterNames()
        {
            if (ConnectionType != ConnectionType.SQLite)
                return;
            foreach (IDataParameter parameter in _cmd.Parameters)
            {
                if (parameter.Value is System.Data.SqlTypes.SqlDateTime date)
                {
                    parameter.DbType = DbType.DateTime;
                    parameter.Value = date.IsNull ? (object)System.DBNull.Value : date.Value;
                }
                // The name may come with or without its @; only a parameter of the statement counts.
                string name = parameter.ParameterName.TrimStart('@', ':', '$');
                Regex spelling = new Regex(@"(?<=[@:$])" + Regex.Escape(name) + @"(?!\w)", RegexOptions.IgnoreCase);
                Match used = spelling.Match(_cmd.CommandText ?? string.Empty);
                // A statement that spells one parameter in two ways (@ReviewContactGuid, @ReviewContactGUID) takes the first.
                if (used.Success && spelling.Matches(_cmd.CommandText).Cast<Match>().Any(m => m.Value != used.Value))
                    _cmd.CommandText = spelling.Replace(_cmd.CommandText, used.Value);
                if (used.Success && used.Value != name)
                    parameter.ParameterName = parameter.ParameterName.Substring(0, parameter.ParameterName.Length - name.Length) + used.Value;
            }
        }

        #region IDbCommand

        public ConnectionType ConnectionType { get; private set; }
        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            RunProcedures();
            MatchParameterNames();
            return _cmd.ExecuteReader(behavior);
        }

        public IDataReader ExecuteReader()
        {
            RunProcedures();
            MatchParameterNames();
            return _cmd.ExecuteReader();
        }

        public IDbConnection Connection
        {
            get
            {
                return _cmd.Connection;
            }
            set
            {
                // Unwraps a ConnectionWrapper so the provider command gets its own connection
                // type; other wrappers pass through as is.
                if (value is ConnectionWrapper)
                {
                    // The inner command needs the raw provider connection, as provider commands
                    // reject foreign connection types.
                    _cmd.Connection = ((ConnectionWrapper)value).ManagedConnection;
                }
                else
                {
                    _cmd.Connection = value;
                }
            }
        }

        public int ExecuteNonQuery()
        {
            RunProcedures();
            MatchParameterNames();
            int nuResult = _cmd.ExecuteNonQuery();
            return nuResult;
        }

        public object ExecuteScalar()
        {
            RunProcedures();
            MatchParameterNames();
            object nuResult = _cmd.ExecuteScalar();
            return nuResult;
        }

        public IDbTransaction Transaction
        {
            get
            {
                return _cmd.Transaction;
            }

            set
            {
                _cmd.Transaction = value;
            }
        }

        public int CommandTimeout
        {
            get
            {
                return _cmd.CommandTimeout;
            }

            set
            {
                _cmd.CommandTimeout = value;
            }
        }

        // SQLite's command takes no other type than Text: on SQLite the wrapper keeps the type itself.
        private CommandType _commandType = CommandType.Text;

        public CommandType CommandType
        {
            get
            {
                return ConnectionType == ConnectionType.SQLite ? _commandType : _cmd.CommandType;
            }

            set
            {
                if (ConnectionType == ConnectionType.SQLite)
                    _commandType = value;
                else
                    _cmd.CommandType = value;
            }
        }

        public IDataParameterCollection Parameters
        {
            get { return _cmd.Parameters; }
        }

        public UpdateRowSource UpdatedRowSource
        {
            get
            {
                return _cmd.UpdatedRowSource;
            }

            set
            {
                _cmd.UpdatedRowSource = value;
            }
        }

        public void Cancel()
        {
            _cmd.Cancel();
        }

        public void Prepare()
        {
            _cmd.Prepare();
        }

        public IDbDataParameter CreateParameter()
        {
            return _cmd.CreateParameter();
        }

        public void Dispose()
        {
            _cmd.Dispose();
        }
        #endregion

    }
}
