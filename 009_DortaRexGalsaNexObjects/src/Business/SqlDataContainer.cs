/*
 * Runs a stored SQL query named by a BasicQueryCriteria and returns the result as a list of
 * SqlDataTable items, each holding its table as XML. The fetch first reads the query text from
 * dbo.NotificationQuery by id. It then executes that text with the criteria's parameters and
 * command type, loads the rows into a DataTable, writes it with its schema to XML, and adds one
 * SqlDataTable. CombineData later rebuilds and merges the tables into a single DataTable.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using System.Data;
using System.IO;
using System.Linq;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class SqlDataContainer : BusinessListBase<SqlDataContainer, SqlDataTable>
    {
        private string _sourceServer;

        public string SourceServer
        {
            get { return _sourceServer; }
            set { _sourceServer = value; }
        }

        #region Constructor and Factory Entry Points
        private SqlDataContainer()
        {
        }

        /// <summary>
        /// Always returns null; only the criteria overload fetches.
        /// </summary>
        public static SqlDataContainer Get()
        {
            // there no query criteria, so cannot determine SelectStatementId
            return null;
        }

        public static SqlDataContainer Get(BasicQueryCriteria crit)
        {
            return DataPortal.Fetch<SqlDataContainer>(crit);
        }

        #endregion

        public static DataTable CombineData(SqlDataContainer data)
        {
            // The first child whose table has columns becomes the base. Other tables are merged
            // into that child's cached DataTable, so the child itself is modified.
            var firstTable = data.FirstOrDefault(d => d.Table != null && d.Table.Columns.Count > 0);
            if (firstTable != null)
            {
                var result = firstTable.Table;
                // Skips empty tables and any table from the base's SourceServer, including the
                // base itself. Example: A on server X, B on X and C on Y give A merged with C, and
                // B's rows are dropped.
                foreach (var dataTable in data.Where(d => d.Table != null && d.Table.Rows.Count > 0 && d.SourceServer != firstTable.SourceServer))
                {
                    result.Merge(dataTable.Table);
                }
                return result;
            }
            // Returned when no child has a table with columns, including an empty container.
            return null;
        }

        #region DataPortal methods

        private void DataPortal_Fetch(BasicQueryCriteria criteria)
        {
            DataTable tempDataTable = new DataTable("data");
            try
            {
                using (var cn = DBMgr.GetDBConnection())
                {
                    string sqlStatement;
                    using (var cmd = cn.CreateCommand())
                    {
                        // The lookup is always plain text, whatever CommandType the criteria
                        // specify.
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "SELECT [QUERY] FROM dbo.NotificationQuery WHERE ID = @ID";
                        cmd.BuildCommandParameters("@ID", criteria.SelectStatementId);

                        if (cn.State != ConnectionState.Open)
                            cn.Open();
                        // A missing row yields null, and a NULL column yields DBNull, whose
                        // ToString is empty. Either case skips execution and leaves the container
                        // empty.
                        sqlStatement = cmd.ExecuteScalar()?.ToString();
                    }
                    // The connection is closed between the two commands, and the state check
                    // before execution reopens it.
                    cn.Close();
                    if (!string.IsNullOrEmpty(sqlStatement))
                    {
                        using (var cmd = cn.CreateCommand())
                        {
                            cmd.CommandType = criteria.CommandType;
                            cmd.CommandText = sqlStatement;

                            // Parameters are bound only when there is at least one, so a
                            // parameterless query runs with no bindings.
                            if (criteria.Parameters != null && criteria.Parameters.Length > 0)
                            {
                                cmd.BuildCommandParameters(criteria.Parameters);
                            }

                            if (cn.State != ConnectionState.Open)
                                cn.Open();

                            using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                            {
                                tempDataTable.Load(dr);

                                using (TextWriter writer = new StringWriter())
                                {
                                    // WriteSchema keeps column types, so SqlDataTable.Table can
                                    // rebuild the same typed table from the XML.
                                    tempDataTable.WriteXml(writer, XmlWriteMode.WriteSchema);
                                    Add(new SqlDataTable(writer.ToString()));
                                }
                            }
                        }
                    }
                    cn.Close();
                }
            }
            finally
            {
                // The temporary table is disposed even if a query fails. Only the XML string
                // outlives this method.
                tempDataTable.Dispose();
            }
        }
        #endregion

        #region Data Access & Database
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_sourceServer), ref _sourceServer, getState);
        }
        #endregion
    }
}
