/*
 * SQL Server adapter: an online connection whose SQL needs no rewriting, with results filled
 * through SqlClient's SqlDataAdapter.
 */
using System.Data;

namespace DortaRex.GalsaNex.Core.Data.Adapters
{
    class SqlServerAdapter : IAdapter
    {
        public bool IsOfflineConnection
        {
            get { return false; }
        }

        public bool FixSQL(string sql, out string newSql)
        {
            newSql = null;
            return false;   // no further processing
        }

        public IDataAdapter GetDataAdapter(IDbCommand cmd)
        {
            // The command must be a SqlCommand; any other type fails this cast with
            // InvalidCastException.
            System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter((System.Data.SqlClient.SqlCommand)cmd);
            return adp;
        }
    }
}
