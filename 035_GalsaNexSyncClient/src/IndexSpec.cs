/*
 * Describes one index and renders it as a SQL Server CREATE NONCLUSTERED INDEX statement, with
 * every column in ascending order.
 */
using System.Collections.Generic;
using System.Linq;

namespace GalsaNex.Sync.Client {
    public class IndexSpec {
        public string TableName { get; set; }
        public string IndexName { get; set; }
        public List<string> ColumnNames { get; set; }

        public string CreateIndexSql {
            get {
                var indexScript = string.Empty;
                if (ColumnNames != null && ColumnNames.Count > 0) {
                    // Each column gets a leading comma, so [A, B] gives ",A ASC,B ASC", and
                    // Substring(1) then drops the first comma. Names are inserted without
                    // brackets.
                    var cols = ColumnNames.Aggregate(string.Empty, (current, colName) => current + "," + colName + " ASC");
                    cols = cols.Substring(1);
                    indexScript = string.Format("CREATE NONCLUSTERED INDEX {0} ON {1} ({2})", IndexName, TableName, cols);
                }
                // An empty string is returned when ColumnNames is null or has no entries.
                return indexScript;
            }
        }
    }
}
