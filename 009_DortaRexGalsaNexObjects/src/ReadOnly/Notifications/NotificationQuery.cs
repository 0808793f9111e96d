/*
 * Runs a stored notification query and returns its rows as a DataTable. Get sends a
 * NotificationQuery through DataPortal.Execute. DataPortal_Execute looks up the SQL text stored
 * under the query id, and LoadQuery runs it and keeps the rows, with their schema, as XML in _xml.
 * RegisterState serializes _xml, so the result comes back with the returned command, and Get then
 * reads it into a new table.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Notifications
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class NotificationQuery: CommandBase
    {
        private Guid _queryId;
        private int _orgId;
        /// <summary>
        /// Result rows and schema as XML, written by LoadQuery and read by Get; it starts out
        /// empty.
        /// </summary>
        private string _xml = string.Empty;
        private string _orgType = "Facility";

        private NotificationQuery()
        { /* require use of factory method */
        }

        private NotificationQuery(Guid queryId, int orgId)
        {
            _queryId = queryId;
            _orgId = orgId;
        }

        public static DataTable Get(Guid queryId, int orgId)
        {
            DataTable ret = new DataTable("data");

            // Reads _xml from the instance that Execute returns, which carries the result filled
            // in by LoadQuery.
            var executedQuery = DataPortal.Execute(new NotificationQuery(queryId, orgId));
            using (var reader = new StringReader(executedQuery._xml))
            {
                ret.ReadXml(reader);
            }
            return ret;
        }

        protected override void DataPortal_Execute()
        {
            string sql = string.Empty;

            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = "select q.Query from [dbo].[NotificationQuery] q where q.Id = @QUERYID";
                    cm.BuildCommandParameters("@QUERYID", this._queryId);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Only the first row is read; if no row matches, sql keeps its initial
                        // value and is still passed on to LoadQuery.
                        if (dr.Read())
                        {
                            sql = dr.GetString("Query");
                        }
                    }
                }
                cn.Close();
            }

            LoadQuery(sql);
        }

        private void LoadQuery(string sql)
        {
            DataTable dt = new DataTable("data");
            try
            {
                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = sql;
                        // Parameters are bound only when the stored text names them, so a query
                        // may use @ORGID, @ORGTYPE, both or neither.
                        if (sql.Contains("@ORGID"))
                        {
                            cm.BuildCommandParameters("@ORGID", _orgId );
                        }
                        if (sql.Contains("@ORGTYPE"))
                        {
                            cm.BuildCommandParameters("@ORGTYPE", _orgType);
                        }
                        using (var reader = new SafeDataReader(cm.ExecuteReader()))
                        {
                            dt.Load(reader);

                            using (var writer = new StringWriter())
                            {
                                // The schema is written along with the rows so that ReadXml in Get
                                // can rebuild the columns and their types.
                                dt.WriteXml(writer, XmlWriteMode.WriteSchema);
                                this._xml = writer.ToString();
                            }
                        }
                    }
                    cn.Close();
                }
            }
            finally {
                // The table is disposed once its XML has been captured; only _xml outlives this
                // call.
                dt.Dispose();
            }
        }

        #region Data Access

        #region Serialization
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_xml", ref this._xml, getState);
            GetOrSet(info, "_orgType", ref this._orgType, getState);
            GetOrSet(info, "_queryId", ref this._queryId, getState);
            GetOrSet(info, "_orgId", ref this._orgId, getState);
        }
        #endregion

        #endregion
        
    }
}
