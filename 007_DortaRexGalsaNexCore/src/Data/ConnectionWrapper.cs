/*
 * Wraps a provider connection, fixes its engine type once at construction and hands out
 * CommandWrapper commands, so SQL text and parameters get adapted for that engine. The
 * IDbConnection members delegate to the inner connection, except Dispose, which leaves connections
 * held by SQLiteCache open for reuse. CommandWrapper's Connection setter unwraps this class
 * through ManagedConnection.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core.Util;

namespace DortaRex.GalsaNex.Core.Data
{
    public class ConnectionWrapper : IDbConnection
    {
        IDbConnection _conn = null;
           
        public ConnectionWrapper(IDbConnection internalConn)
        {
            _conn = internalConn;
            // Throws NotSupportedException for a connection that is not SQL Server, SQL Compact or
            // SQLite, so a constructed wrapper never holds an unknown type.
            this.ConnectionType = ConnectionTypeUtil.GetConnectionType(_conn); // Determines type of connect 
        }

        public bool IsOfflineDbConnection => (this.ConnectionType == ConnectionType.SqlCompact || this.ConnectionType == ConnectionType.SQLite);

        /// <summary>
        /// CommandWrapper assigns this inner connection to its provider command in place of the
        /// wrapper itself.
        /// </summary>
        internal IDbConnection ManagedConnection
        {
            get { return _conn; }
        }

        // have to create a CommandWrapper instead of native command object
        // because CommandWrapper handles some adaptation between SQL Server and SQL Compact
        public IDbCommand CreateCommand()
        {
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
            // SQLiteCache keeps one open connection per thread and removes it from its list on
            // that connection's own Disposed event. Disposing a cached connection here would close
            // the shared one.
            if (!SQLiteCache.Contains(_conn))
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
