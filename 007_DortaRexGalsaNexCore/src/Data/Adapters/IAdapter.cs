using System.Data;

namespace DortaRex.GalsaNex.Core.Data.Adapters
{
    interface IAdapter
    {
        /// <summary>
        /// Supports creating an ADO.NET Compliant Adapter that maps Command results into filled DataSete
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        IDataAdapter GetDataAdapter(IDbCommand cmd);

        /// <summary>
        /// SQLiteAdapter returns false here while the connection wrappers count SQLite as offline.
        /// </summary>
        bool IsOfflineConnection { get; }

        /// <summary>
        /// Returns true when newSql should be sent in place of sql; otherwise newSql may be null.
        /// </summary>
        bool FixSQL(string sql, out string newSql);
    }
}
