/*
 * Fetches every workspace user row for one AlcId from the stored procedure
 * ws_GetWorkspaceUserListByAlcId. ExecuteRequest sets _alcId through an object initializer, sends
 * the command through DataPortal.Execute, and returns the list carried back on the resulting
 * instance. DataPortal_Execute reads each result row into a WorkspaceUserItem and appends it to
 * _workspaceUsers. RegisterState carries both the input id and the collected list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetAllWorkspaceUsersByAlcCommand : CommandBase
    {
        private int _alcId;
        /// <summary>
        /// Created at declaration, so rows can be appended without a null check and a query with no
        /// rows yields an empty list.
        /// </summary>
        private MobileList<WorkspaceUserItem> _workspaceUsers = new MobileList<WorkspaceUserItem>();

        /// <summary>
        /// Returns the executed instance; results must be read from that return value.
        /// </summary>
        public GetAllWorkspaceUsersByAlcCommand Execute()
        {
            return DataPortal.Execute<GetAllWorkspaceUsersByAlcCommand>(this);
        }

        public static IEnumerable<WorkspaceUserItem> ExecuteRequest(int alcId)
        {
            var execObj = new GetAllWorkspaceUsersByAlcCommand { _alcId = alcId };
            // The results come from the instance that Execute returns, not from execObj.
            return execObj.Execute()._workspaceUsers;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_workspaceUsers", ref _workspaceUsers, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    // The brackets quote the procedure name; CommandType.StoredProcedure makes
                    // @AlcId bind as a procedure parameter.
                    command.CommandText = "[ws_GetWorkspaceUserListByAlcId]";
                    command.CommandType = CommandType.StoredProcedure;
                    Database.BuildCommandParameters(command, new object[] { "@AlcId", _alcId }, true);

                    using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                    {
                        while (reader.Read())
                        {
                            // Columns are read by name, so the procedure's result set must supply
                            // each one; only UpdateDate is read through a nullable getter.
                            var workspaceUser = new WorkspaceUserItem()
                            {
                                UserContactGUID = reader.GetGuid("UserContactGuid"),
                                WorkspaceUserId = reader.GetGuid("WorkspaceUserId"),
                                WorkspaceEmail = reader.GetString("WorkspaceEmail"),
                                WorkspaceUsername = reader.GetString("WorkspaceUsername"),
                                AuthentificationType = reader.GetInt32("AuthentificationType"),
                                CreationDate = reader.GetDateTime("CreationDate"),
                                UpdateDate = reader.GetDateTimeOrNull("UpdateDate"),
                                MigrationComplete = reader.GetBoolean("MigrationComplete"),
                                MigratedViaWorkspace = reader.GetBoolean("MigratedViaWorkspace"),
                                Role = reader.GetString("Role"),
                                Active = reader.GetBoolean("Active")
                            };

                            _workspaceUsers.Add(workspaceUser);
                        }
                    }
                }
            }
        }
    }
}
