/*
 * Declares the server contract: a connection string and Knowledge, producing SyncronizationData,
 * issuing a new last-sync timestamp, and running SQL selects and RunSqlTran statements.
 */
using System.Data;

namespace GalsaNex.Sync.Core
{
    public interface IServer
    {
        string ConnectionString { get; set; }

        Knowledge Knowledge { get; set; }

        bool RequiresSessionGuid { get; set; }

        SyncronizationData SyncRequested();

        long GetNewLastSyncTimeStamp();

        bool RunSqlSelect(string sql, ref DataTable dt);

        void RunSqlTran(string[] statements);

        void RunSqlTran(string sql);
    }
}
