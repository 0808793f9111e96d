using System;
using System.Data;

namespace GalsaNex.Sync.Core
{
    /// <summary>
    /// One column of a SchemaTable. DataType holds the type with its size, e.g. "nvarchar(50)" or
    /// "numeric(18,2)"; PrimaryKey is "PRIMARY KEY" for a key column and empty otherwise.
    /// </summary>
    [Serializable]
    public class SchemaColumn
    {
        public SchemaColumn()
        {
            ColumnName = string.Empty;
            DataType = string.Empty;
            PrimaryKey = string.Empty;
        }

        public string ColumnName { get; set; }

        public string DataType { get; set; }

        public bool IsNullable { get; set; }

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
