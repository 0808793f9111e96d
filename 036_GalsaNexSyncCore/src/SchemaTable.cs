using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// Schema of one synced table as the server sends it in SyncronizationData.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SchemaTable
    {
        public SchemaTable()
        {
            TableName = string.Empty;
            Columns = new List<SchemaColumn>();
        }

        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public List<SchemaColumn> Columns { get; set; }

        /// <summary>
        /// Builds the CREATE TABLE script in the same layout the client reads back from
        /// INFORMATION_SCHEMA, so the two can be compared once spaces and case are dropped. With
        /// compactTypes the server's types become the local database's (varchar to nvarchar, char
        /// to nchar, text and types over 4000 long to ntext or image), as the client creates its
        /// tables. A [Checksum] bigint null column closes the list unless the table has one, as on
        /// every client table; an empty tableName uses TableName.
        /// </summary>
        public string CreateTableScript(bool compactTypes, string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                tableName = TableName;
            }

            var cols = Columns.Select(c => "\r\n" + "  [" + c.ColumnName + "]  " + (compactTypes ? CompactType(c.DataType) : c.DataType) + " " + c.PrimaryKey + " " + (c.IsNullable ? "null" : "not null")).ToList();
            if (!Columns.Any(c => c.ColumnName.Equals("checksum", StringComparison.OrdinalIgnoreCase)))
            {
                cols.Add("\r\n" + "  [Checksum] bigint null");
            }

            return "CREATE TABLE " + tableName + "\r\n" + "( " + string.Join(",", cols) + "\r\n" + "); ";
        }

        private static string CompactType(string dataType)
        {
            var type = dataType.ToLower();
            var open = type.IndexOf('(');
            var name = open < 0 ? type.Trim() : type.Substring(0, open).Trim();
            long size;
            var tooBig = open >= 0 && long.TryParse(type.Substring(open + 1).TrimEnd(')', ' '), out size) && (size == -1 || size > 4000);
            switch (name)
            {
                case "varchar":
                case "nvarchar":
                    return tooBig ? "ntext" : "n" + type.TrimStart('n');
                case "varbinary":
                    return tooBig ? "image" : type;
                case "char":
                    return "n" + type;
                case "text":
                    return "ntext";
                default:
                    return type;
            }
        }
    }
}
