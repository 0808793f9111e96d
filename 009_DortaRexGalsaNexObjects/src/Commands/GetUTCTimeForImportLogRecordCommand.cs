/*
 * Returns the timestamp of one import log row converted to UTC, as a DataTable. The server query
 * shifts the stored time by the database server's current offset from UTC and formats it as text.
 * DataPortal_Execute loads the rows into a DataTable and serializes it to XML with its schema,
 * because only the string _xml is registered for transport. Get then rebuilds a DataTable from
 * that XML on the calling side.
 */
using GalsaNex.Security;
using DortaRex.GalsaNex.Core;
using System;
using System.Data;
using System.IO;
using DortaRex.GalsaNex.Core.NHibernate;
using Permissions = DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetUTCTimeForImportLogRecordCommand : CommandBase
    {
        
        #region Constructors
        private GetUTCTimeForImportLogRecordCommand() { }
        private GetUTCTimeForImportLogRecordCommand(Guid importLogId)
        {
            _importLogId = importLogId;
        }
        #endregion

        #region Properties
        private string _xml = string.Empty;
        private Guid _importLogId;

        #endregion

        public static DataTable Get(Guid importLogId)
        {
            var result = new DataTable("data");
            // Only the XML of the returned command is used, and the reader is disposed once the
            // table has been filled from it.
            using (var reader = new StringReader(DataPortal.Execute(new GetUTCTimeForImportLogRecordCommand(importLogId))._xml))
                result.ReadXml(reader);

            return result;
        }

        #region Serialization
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_xml", ref _xml, getState);
            GetOrSet(info, "_importLogId", ref _importLogId, getState);
        }
        #endregion

        protected override void DataPortal_Execute()
        {
            // The offset is GETUTCDATE minus GETDATE in minutes. For a server at UTC-5 it is 300,
            // so 300 minutes are added to each stored time. Style 21 then formats the result as
            // yyyy-mm-dd hh:mi:ss.mmm text.
            var sql = "DECLARE @ServerGmtOffset INT = (select DATEDIFF(MINUTE,GETDATE(),GETUTCDATE())) SELECT CONVERT(VARCHAR(30), DATEADD(MINUTE, @ServerGmtOffset,[TimeStamp]),21) AS TimeStampUtc "
                + "FROM tblImportLog WHERE[GUID] = @ImportLogId";

            var result = new DataTable("data");

            try
            {
                using (IDbConnection cnn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cmd = cnn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql;
                        Utils.Database.BuildCommandParameters(cmd, "@ImportLogId", _importLogId);
                        using (var dr = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                        {
                            result.Load(dr);
                            using (var writer = new StringWriter())
                            {
                                // The schema is written as well so that ReadXml in Get can restore
                                // the column definitions, not just the values.
                                result.WriteXml(writer, XmlWriteMode.WriteSchema);
                                _xml = writer.ToString();
                            }
                        }
                    }
                    cnn.Close();
                }
            }
            finally
            {
                result.Dispose();
            }
        }
    }
}
