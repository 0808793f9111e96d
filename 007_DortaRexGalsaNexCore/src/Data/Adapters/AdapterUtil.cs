/*
 * Maps a ConnectionType to the IAdapter that rewrites SQL text and builds data adapters for that
 * engine; CommandWrapper calls this once, when it is constructed.
 */
using System;
using DortaRex.GalsaNex.Core.Data;

namespace DortaRex.GalsaNex.Core.Data.Adapters
{
    class AdapterUtil
    {
        // A fuctory method to support creating a DataAdapter based on the SQL connection type
        public static IAdapter FromConnectionType(ConnectionType connType)
        {
            switch (connType)
            {
                case ConnectionType.SqlServer:
                    return new SqlServerAdapter();
                case ConnectionType.SQLite:
                    return new SQLiteAdapter();
                case ConnectionType.SqlCompact:
                    return new SqlCompactAdapter();
                default:
                    // Any other value, such as an integer cast to ConnectionType that matches no
                    // member, throws here.
                    throw new NotSupportedException("Specified Connection type not specified");
            }
        }
    }
}
