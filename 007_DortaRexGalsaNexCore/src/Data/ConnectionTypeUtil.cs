/*
 * Names the three supported database engines and finds which one a connection or command belongs
 * to from its runtime type, so wrappers and adapters can pick engine-specific behaviour. Any other
 * type throws NotSupportedException.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core.Util;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.SQLite;

namespace DortaRex.GalsaNex.Core.Data
{
    /// <summary>
    /// Values start at 1, so a default ConnectionType of 0 matches no member, and AdapterUtil
    /// rejects it.
    /// </summary>
    public enum ConnectionType { SqlServer = 0x01, SqlCompact = 0x02, SQLite = 0x03 };

    public static class ConnectionTypeUtil
    {
        public static ConnectionType GetConnectionType(this IDbConnection conn)
        {
            if (conn is SqlConnection)
            {
                return ConnectionType.SqlServer;
            }
            else if (conn is SqlCeConnection)
            {
                return ConnectionType.SqlCompact;
            }
            else if (conn is SQLiteConnection)
            {
                return ConnectionType.SQLite;
            }
            else
            {
                throw new NotSupportedException("Specified Database Connection type not supported.");
            }
        }

        public static ConnectionType GetConnectionType(this IDbCommand cmd)
        {
            // A CommandWrapper is none of the provider command types, so its stored type is read
            // first; for any other command this yields null and the type checks below decide.
            ConnectionType? connType = (cmd as CommandWrapper)?.ConnectionType;
            if (connType != null) return connType.Value;

            if (cmd is SqlCommand)
            {
                return ConnectionType.SqlServer;
            }
            if (cmd is SQLiteCommand)
            {
                return ConnectionType.SQLite;
            }
            else if (cmd is SqlCeCommand)
            {
                return ConnectionType.SqlCompact;
            }           
            else
            {
                throw new NotSupportedException("Connection Type not supported.");
            }

        }
    }
}
