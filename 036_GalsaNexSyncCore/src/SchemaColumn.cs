using System;
using System.Data;
using System.Runtime.Serialization;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// One column of a SchemaTable. DataType holds the type with its size, e.g. "nvarchar(50)" or
    /// "numeric(18,2)"; PrimaryKey is "PRIMARY KEY" for a key column and empty otherwise.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SchemaColumn
    {
        public SchemaColumn()
        {
            ColumnName = string.Empty;
            DataType = string.Empty;
            PrimaryKey = string.Empty;
        }

        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public string DataType { get; set; }

        [DataMember]
        public bool IsNullable { get; set; }

        [DataMember]
        public string PrimaryKey { get; set; }

        /// <summary>
        /// Fills the column from a row of INFORMATION_SCHEMA.COLUMNS.
        /// </summary>
        public void LoadFromINFORMATION_SCHEMA_COLUMNS(DataRow row, bool isPrimaryKey)
        {
            ColumnName = Convert.ToString(row["COLUMN_NAME"]);
            DataType = Convert.ToString(row["DATA_TYPE"]);
            switch (DataType.ToLower())
            {
                case "varbinary":
                case "nchar":
                case "binary":
                case "nvarchar":
                    DataType += $"({row["CHARACTER_MAXIMUM_LENGTH"]})";
                    break;
                case "numeric":
                    DataType += $"({row["NUMERIC_PRECISION"]},{row["NUMERIC_SCALE"]})";
                    break;
            }

            IsNullable = Convert.ToString(row["IS_NULLABLE"]).Equals("yes", StringComparison.OrdinalIgnoreCase);
            PrimaryKey = isPrimaryKey ? "PRIMARY KEY" : string.Empty;
        }
    }
}
