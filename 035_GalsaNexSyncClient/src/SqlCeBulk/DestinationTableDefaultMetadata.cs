using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;

namespace GalsaNex.Sync.Client.SqlCeBulk
{
    /// <summary>
    /// Contains metadata about the columns in a table. Specifically, it describes whether
    /// the column is noted as nullable in the information_schema view and whether there
    /// is a default constraint on the column...things SqlBulkCopy needs to know for various reasons.
    /// </summary>
    internal sealed class DestinationTableDefaultMetadata
    {
        /// <summary>
        /// Gets the name of the column upshifted.
        /// </summary>
        /// <value>The name of the column which, unless explicitly created with
        /// mixed casing is probably uppercase characters only.</value>
        public string ColumnName { get; set; }

        /// <summary>
        /// Gets a value indicating whether the column is nullable.
        /// </summary>
        /// <value><c>true</c> if this column is nullable; otherwise, <c>false</c>.</value>
        public bool IsNullable { get; set; }

        /// <summary>
        /// Gets a value indicating whether the column has a default.
        /// </summary>
        /// <value><c>true</c> if the column has a default; otherwise, <c>false</c>.</value>
        public bool HasDefault { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DestinationTableDefaultMetadata"/> class.
        /// </summary>
        /// <param name="reader">An open <see cref="IDataReader"/> instance with position intact.</param>
        public DestinationTableDefaultMetadata(IDataReader reader)
        {
            // Names are upper-cased with the invariant culture so that lookups do not depend on
            // the current culture; "PatientId" becomes "PATIENTID". Ordinals 0 to 2 must follow
            // the SELECT order in GetDataForTable.
            this.ColumnName = (reader.GetString(0) ?? string.Empty).ToUpper(CultureInfo.InvariantCulture);
            // Nullability comes back as text. Any value other than "YES", compared
            // case-insensitively, counts as not nullable.
            this.IsNullable = reader.GetString(1).Equals("YES", StringComparison.OrdinalIgnoreCase);
            this.HasDefault = reader.GetBoolean(2);
        }

        /// <summary>
        /// Gets the information about the table.
        /// </summary>
        /// <param name="conn">The connection.</param>
        /// <param name="transaction">The target transaction.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>An empty list if no metadata could be found. Otherwise the fetched data.</returns>
        public static List<DestinationTableDefaultMetadata> GetDataForTable(
            SqlCeConnection conn,
            SqlCeTransaction transaction,
            string tableName)
        {
            var hits = new List<DestinationTableDefaultMetadata>();

            // A null table name is sent as DBNull. An equality test against NULL is never true in
            // SQL, so the result is an empty list.
            using (
                IDbCommand cmd =
                    AdoNetUtils.CreateCommand(
                        conn,
                        transaction,
                        "SELECT Column_Name, Is_Nullable, Column_HasDefault FROM information_schema.columns WHERE TABLE_NAME = @tableName ORDER BY Ordinal_Position;",
                        new KeyValuePair<string, object>("@tableName", (object)tableName ?? DBNull.Value)))
            using (IDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.SequentialAccess))
            {
                // Rows arrive ordered by Ordinal_Position, so each list index follows the table's
                // column order.
                while (reader.Read())
                {
                    hits.Add(new DestinationTableDefaultMetadata(reader));
                }
            }

            return hits;
        }
    }
}
