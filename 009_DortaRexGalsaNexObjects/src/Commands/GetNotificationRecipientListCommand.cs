/*
 * Lists, as a DataTable, every recipient row that shares a NotificationRuleId and RowTimeStampUTC
 * with the given user notification. Get sends the id and the archived flag through
 * DataPortal.Execute. On the executing side the query result is loaded into a DataTable and
 * written out as XML with its schema, and only that string comes back in _xml. Get then reads the
 * XML into a new table named data. The archived flag decides whether UserNotification or
 * UserNotificationArchive is queried.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.IO;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetNotificationRecipientListCommand : CommandBase
    {
        private Guid _userNotificationId;
        private bool _isArchived;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _xml = string.Empty;
        private GetNotificationRecipientListCommand()
        { }

        private GetNotificationRecipientListCommand(Guid userNotificationId, bool isArchived)
        {
            _userNotificationId = userNotificationId;
            _isArchived = isArchived;
        }

        public static DataTable Get(Guid userNotificationId, bool isArchived)
        {
            // The name data matches the table written by DataPortal_Execute.
            var dataTable = new DataTable("data");
            GetNotificationRecipientListCommand cmd = new GetNotificationRecipientListCommand(userNotificationId, isArchived);

            cmd = DataPortal.Execute<GetNotificationRecipientListCommand>(cmd);
            using (TextReader reader = new StringReader(cmd._xml))
            {
                // Because the XML includes the schema, ReadXml rebuilds the columns and their
                // types before the rows.
                dataTable.ReadXml(reader);
            }
            return dataTable;
        }

        #region Data Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_xml", ref _xml, getState);
            GetOrSet(info, "_userNotificationId", ref _userNotificationId, getState);
            GetOrSet(info, "_isArchived", ref _isArchived, getState);
        }

        protected override void DataPortal_Execute()
        {
            // The table name cannot be a SQL parameter, so it is formatted in; _isArchived limits
            // it to two fixed literals. The first SELECT takes one row with the given Id and
            // captures its rule id and timestamp; if no row matches, both variables stay NULL and,
            // under standard NULL comparison, the second SELECT returns nothing. DISTINCT removes
            // duplicate rows, and names join first and last with NULL parts as empty, with only
            // leading spaces trimmed: first NULL and last Lee give "Lee", while first Ann and last
            // NULL give "Ann " with its trailing space.
            string sql = string.Format(@"DECLARE @NotificationRuleId uniqueidentifier
DECLARE @RowTimeStampUTC DATETIME
SELECT TOP 1 @RowTimeStampUTC = [RowTimeStampUTC]
  ,@NotificationRuleId = [NotificationRuleId]   
 FROM [dbo].[{0}] a WHERE  a.[Id] = @Id 

SELECT DISTINCT a.[ContactGuid]
  ,LTRIM(ISNULL(u.FirstName,'') + ' ' + ISNULL(u.LastName,'')) AS ContactName
      ,a.[Acknowledged]
      ,a.[AcknowledgedByContactGuid]
      ,LTRIM(ISNULL(ua.FirstName,'') + ' ' + ISNULL(ua.LastName,'')) AS AcknowledgedByContactName
      ,a.[AcknowledgedTimeStampUTC]
FROM [dbo].[{0}] a LEFT JOIN dbo.TblContact u ON a.ContactGuid = u.Guid
LEFT JOIN dbo.TblContact ua ON a.AcknowledgedByContactGuid = ua.Guid
WHERE a.[NotificationRuleId] = @NotificationRuleId 
AND a.[RowTimeStampUTC] = @RowTimeStampUTC
", _isArchived ? "UserNotificationArchive" : "UserNotification");

            using (DataTable dataTable = new DataTable("data"))
            {
                using (IDbConnection conn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql;
                        Database.BuildCommandParameters(cmd, "@Id", _userNotificationId);
                        using (SafeDataReader dataReader = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            // Load takes the columns and all rows from the reader.
                            dataTable.Load(dataReader);

                            using (TextWriter writer = new StringWriter())
                            {
                                // WriteSchema is what lets Get rebuild the column types from the
                                // string alone.
                                dataTable.WriteXml(writer, XmlWriteMode.WriteSchema);
                                _xml = writer.ToString();
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }

}
