using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using DortaRex.GalsaNex.Core.Properties;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Holds a list of SQLite connections used by Repository Objects
    /// </summary>
    public static class SQLiteRepositoryConnections
    {
        /// <summary>
        /// One entry per managed thread id at most; a request with a different connection string on
        /// the same thread drops the old entry without closing it.
        /// </summary>
        static List<SQLConnData> _connList = new List<SQLConnData>();
        /// <summary>
        /// Guards _connList in GetConnection, Contains and the Disposed handler; CloseAll reads
        /// the list without taking this lock.
        /// </summary>
        static object _connLock = new object();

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
            // The lock covers lookup, open and add, so two threads never both build the list entry
            // for one thread id.
            lock (_connLock)
            {
                var cacheConn = _connList.FirstOrDefault(x => x.ThreadNo == Thread.CurrentThread.ManagedThreadId);
                if (cacheConn != null)
                {
                    // Reuse only when the string matches exactly; any difference in text, even
                    // spacing, makes a new connection.
                    if (cacheConn.Connection.ConnectionString == connStr)
                    {
                        // A cached connection may have been closed by a caller, so it is reopened
                        // rather than replaced.
                        if (cacheConn.Connection.State != ConnectionState.Open)
                            cacheConn.Connection.Open();
                        return cacheConn.Connection;
                    }
                    else
                    {
                        // The replaced connection is not disposed here and stays open until its
                        // owner disposes it or it is collected.
                        _connList.Remove(cacheConn);
                    }
                }

                var newConn = new SQLiteConnection(connStr);
                // The Disposed hook removes the entry, so a connection disposed elsewhere is never
                // handed out again.
                newConn.Disposed += new System.EventHandler(NewConn_Disposed);
                newConn.Open();

                using (var cmd = newConn.CreateCommand())
                {
                    // This resource script runs once on every new connection before it is cached;
                    // its result is ignored, but a failure throws and the connection is not
                    // cached.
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
            // Matches by reference, so a wrapper around a cached connection is not itself found.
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
            // Iterates a copy because each Dispose fires NewConn_Disposed, which removes entries
            // from _connList.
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

        /// <summary>
        /// Runs inside Dispose; it takes _connLock, so disposing from another thread waits for any
        /// GetConnection in progress.
        /// </summary>
        private static void NewConn_Disposed(object sender, System.EventArgs e)
        {
            lock (_connLock)
            {
                var cacheConn = _connList.FirstOrDefault(x => x.Connection == sender);
                if (cacheConn != null)
                {
                    _connList.Remove(cacheConn);
                }
            }
        }
   
    }
}
