/*
 * Wraps a provider connection the same way ConnectionWrapper does, but its Dispose defers to
 * SQLiteRepositoryConnections, the per-thread cache of repository connections. It reads the engine
 * type once when built, returns CommandWrapper commands so SQL text is adapted for that engine,
 * and otherwise delegates each IDbConnection member to the inner connection.
 */
using System.Data;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Util;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Hides delegation of object creation
    /// </summary>
    public class SQLiteConnectionWrapper : IDbConnection
    {
        IDbConnection _conn = null;

        public SQLiteConnectionWrapper(IDbConnection internalConn)
        {
            _conn = internalConn;
            // The GetConnectionType extension throws NotSupportedException for an engine outside
            // the three, so a constructed wrapper always knows its type.
            this.ConnectionType = _conn.GetConnectionType(); // Determines type of connect 
        }

        /// <summary>
        /// True for the file-based engines, SQL Compact and SQLite; false for SQL Server.
        /// </summary>
        public bool IsOfflineDbConnection =>
            this.ConnectionType == ConnectionType.SqlCompact || this.ConnectionType == ConnectionType.SQLite;

        internal IDbConnection ManagedConnection
        {
            get { return _conn; }
        }

        // have to create a CommandWrapper instead of native command object
        // because CommandWrapper handles some adaptation between SQL Server and SQL Compact
        public IDbCommand CreateCommand()
        {
            // The command gets this wrapper's stored type rather than detecting it again from the
            // provider command.
            CommandWrapper cmdWrap = new CommandWrapper(_conn.CreateCommand(), this.ConnectionType);
            return cmdWrap;
        }

        #region IDbConnection 
        // Simple Delegation methods below

        public string ConnectionString
        {
            get
            {
                return _conn.ConnectionString;
            }
            set
            {
                _conn.ConnectionString = value;
            }
        }

        public int ConnectionTimeout
        {
            get { return _conn.ConnectionTimeout; }
        }

        public string Database
        {
            get { return _conn.Database; }
        }

        public ConnectionState State
        {
            get { return _conn.State; }
        }

        public ConnectionType ConnectionType { get; private set; }

        public IDbTransaction BeginTransaction()
        {
            return _conn.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return _conn.BeginTransaction(il);
        }

        public void ChangeDatabase(string databaseName)
        {
            _conn.ChangeDatabase(databaseName);
        }

        public void Close()
        {
            _conn.Close();
        }

        public void Dispose()
        {
            // A connection handed out by SQLiteRepositoryConnections stays open for the next
            // caller on its thread; only connections outside that cache are disposed here.
            if (!SQLiteRepositoryConnections.Contains(_conn))
            {
                _conn.Dispose();
            }
        }

        public void Open()
        {
            _conn.Open();
        }

        #endregion
    }
}
