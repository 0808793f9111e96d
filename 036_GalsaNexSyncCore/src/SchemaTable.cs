using System;
using System.Collections.Generic;
using System.Linq;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// Schema of one synced table as the server sends it in SyncronizationData.
    /// </summary>
    [Serializable]
    public class SchemaTable
    {
        public SchemaTable()
        {
            TableName = string.Empty;
            Columns = new List<SchemaColumn>();
        }

        public string TableName { get; set; }

        public List<SchemaColumn> Columns { get; set; }

        /// <summary>
        /// Builds the CREATE TABLE script in the same layout the client reads back from
        /// INFORMATION_SCHEMA, so the two can be compared once spaces and case are dropped.
        /// With addChecksum a [Checksum] bigint null column closes the list unless the table has
        /// one; an empty tableName uses TableName.
        /// </summary>
        public string CreateTableScript(bool addChecksum, string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                tableName = TableName;
            }

            var cols = Columns.Select(c => "\r\n" + "  [" + c.ColumnName + "]  " + c.DataType + " " + c.PrimaryKey + " " + (c.IsNullable ? "null" : "not null")).ToList();
            if (addChecksum && !Columns.Any(c => c.ColumnName.Equals("checksum", StringComparison.OrdinalIgnoreCase)))
            {
                cols.Add("\r\n" + "  [Checksum] bigint null");
            }

            return "CREATE TABLE " + tableName + "\r\n" + "( " + string.Join(",", cols) + "\r\n" + "); ";
        }
    }
}
