/*
 * SQL Server Compact adapter: it reports an offline connection, leaves SQL text unchanged and
 * fills results through SqlCeDataAdapter.
 */
using System.Data;
using System.Data.SqlServerCe;

namespace DortaRex.GalsaNex.Core.Data.Adapters
{
    class SqlCompactAdapter : IAdapter
    {
        public bool IsOfflineConnection
        {
            get { return true; }
        }

        public bool FixSQL(string sql, out string newSql)
        {
            newSql = null;
            // False tells CommandWrapper to send the text as written, so the null output is not
            // read.
            return false;   // no further processing
        }

        public IDataAdapter GetDataAdapter(IDbCommand cmd)
        {
            SqlCeDataAdapter adp = new SqlCeDataAdapter((SqlCeCommand)cmd);
            return adp;
        }
    }

}
