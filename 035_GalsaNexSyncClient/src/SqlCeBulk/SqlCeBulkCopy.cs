using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;

namespace GalsaNex.Sync.Client.SqlCeBulk
{
    /// <summary>
    /// Options for <see cref="SqlCeBulkCopy"/>.
    /// </summary>
    [Flags]
    public enum SqlCeBulkCopyOptions
    {
        /// <summary>
        /// A null source value in a column that has a default takes the column's default.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Null source values are written as null even where the column has a default.
        /// </summary>
        KeepNulls = 1
    }

    /// <summary>
    /// Copies the rows of a DataTable into a table of the local database in one transaction. Source
    /// columns are matched to the destination's by name, ignoring case; source columns the
    /// destination lacks are left out.
    /// </summary>
    public sealed class SqlCeBulkCopy : IDisposable
    {
        private readonly SqlCeConnection _connection;
        private readonly SqlCeBulkCopyOptions _options;

        public SqlCeBulkCopy(string connectionString, SqlCeBulkCopyOptions options)
        {
            _connection = new SqlCeConnection(connectionString);
            _options = options;
        }

        public string DestinationTableName { get; set; }

        public void WriteToServer(DataTable table)
        {
            _connection.Open();
            try
            {
                using (var transaction = _connection.BeginTransaction())
                {
                    var destination = DestinationTableDefaultMetadata.GetDataForTable(_connection, transaction, DestinationTableName)
                        .ToDictionary(m => m.ColumnName);
                    var columns = table.Columns.Cast<DataColumn>()
                        .Where(c => destination.ContainsKey(c.ColumnName.ToUpperInvariant()))
                        .ToList();
                    var keepNulls = (_options & SqlCeBulkCopyOptions.KeepNulls) == SqlCeBulkCopyOptions.KeepNulls;

                    foreach (var row in table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted))
                    {
                        var written = columns
                            .Where(c => keepNulls || row[c] != DBNull.Value || !destination[c.ColumnName.ToUpperInvariant()].HasDefault)
                            .ToList();
                        var sql = written.Count == 0
                            ? "INSERT INTO [" + DestinationTableName + "] DEFAULT VALUES"
                            : "INSERT INTO [" + DestinationTableName + "] (" + string.Join(",", written.Select(c => "[" + c.ColumnName + "]")) +
                              ") VALUES (" + string.Join(",", written.Select((c, i) => "@p" + i)) + ")";
                        var parameters = written.Select((c, i) => new KeyValuePair<string, object>("@p" + i, row[c])).ToArray();
                        using (var cmd = AdoNetUtils.CreateCommand(_connection, transaction, sql, parameters))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }
            }
            finally
            {
                _connection.Close();
            }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
