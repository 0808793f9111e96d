using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Data;
using System.Data.SQLite;
using DortaRex.GalsaNex.Core.Properties;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Keeps a separate per-thread cache with the same rules as SQLiteRepositoryConnections; a
    /// connection in one is not known to the other.
    /// </summary>
    internal static class SQLiteCache
    {
        static List<SQLConnData> _connList = new List<SQLConnData>();
        static object _connLock = new object();

        // SQL Server's pass phrase functions, which the security answer commands call, on every
        // SQLite connection opened from here on.
        static SQLiteCache()
        {
            SQLiteFunction.RegisterFunction(typeof(Data.Adapters.EncryptByPassPhrase));
            SQLiteFunction.RegisterFunction(typeof(Data.Adapters.DecryptByPassPhrase));
        }

        /// <summary>
        /// Retrieves a managed connection object from a static connection cache
        /// for a specific connection string.  The connection string is the key
        /// to connection cache list.  Connection cached by Thread
        /// Can be modified to cache connection by something else.
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        public static SQLiteConnection GetConnection(string connStr)
        {
            lock (_connLock)
            {
                // The lookup is by thread only; the connection string decides whether the cached
                // entry is reused or replaced.
                var cacheConn = _connList.FirstOrDefault(x => x.ThreadNo == Thread.CurrentThread.ManagedThreadId);
                if (cacheConn != null)
                {
                    if (cacheConn.Connection.ConnectionString == connStr)
                    {
                        if (cacheConn.Connection.State != ConnectionState.Open)
                            cacheConn.Connection.Open();
                        return cacheConn.Connection;
                    }
                    else
                    {
                        // The dropped connection stays open and still carries its Disposed
                        // handler.
                        _connList.Remove(cacheConn);
                    }
                }

                var newConn = new SQLiteConnection(connStr);
                // Registered before Open, so an Open failure leaves an unreferenced connection
                // that never enters the list.
                newConn.Disposed += new System.EventHandler(NewConn_Disposed);
                newConn.Open();

                using (var cmd = newConn.CreateCommand())
                {
                    // Sent on each new connection before caching; an exception here propagates and
                    // nothing is added.
                    cmd.CommandText = Resources.SQLiteLicenseSQL;
                    cmd.ExecuteNonQuery(); //just send and ignore result
                }

                _connList.Add(new SQLConnData()
                {
                    ThreadNo = Thread.CurrentThread.ManagedThreadId,
                    Connection = newConn
                });

                return newConn;
            }
        }

        /// <summary>
        /// Returns True if the IDbConnection is one of the managed connection objects.  
        /// This is a good way to tell if a connection has been created by the caching mechanism
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static bool Contains(IDbConnection conn)
        {
            // Used by ConnectionWrapper.Dispose to keep cached connections alive.
            lock (_connLock)
            {
                return _connList.FirstOrDefault(x => x.Connection == conn) != null;
            }
        }

        class SQLConnData
        {
            public int ThreadNo;
            public SQLiteConnection Connection;
        }

        /// <summary>
        /// called when application has exited and no need to maintain open Db Connections.
        /// has side-affect of disposing all connections
        /// </summary>
        internal static void CloseAll()
        {
            // A copy is needed since disposal calls back into NewConn_Disposed and changes the
            // list.
            foreach (var sqlconn in _connList.ToArray())
            {
                // Closes the connections
                if (sqlconn.Connection != null && (sqlconn.Connection.State != System.Data.ConnectionState.Closed))
                {
                    sqlconn.Connection.Close();
                }
                // Disposes so they currentl can't be reused.
                sqlconn.Connection.Dispose();
            }
        }

        private static void NewConn_Disposed(object sender, System.EventArgs e)
        {
            lock (_connLock)
            {
                // The sender is matched by reference against the cached connections.
                var cacheConn = _connList.FirstOrDefault(x => x.Connection == sender);
                if (cacheConn != null)
                {
                    _connList.Remove(cacheConn);
                }
            }
        }
    }
}
