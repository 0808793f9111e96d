/*
 * Calls the maint_MoveUserToOrgSSOUpdate stored procedure to move a user, given by username, to an
 * organization id with a role given by name. ExecuteRequest builds the command and runs it through
 * the instance Execute and the data portal. The three registered fields are the command's only
 * state.
 */
using DortaRex.GalsaNex.Core;
using System;
using System.Data;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class MoveUserToOrganizationCommand : CommandBase
    {
        private int _alcId;
        private string _username;
        private string _roleName;

        /// <summary>
        /// Returns the data portal's result, which ExecuteRequest discards because nothing is read
        /// back.
        /// </summary>
        public MoveUserToOrganizationCommand Execute()
        {
            return DataPortal.Execute(this);
        }

        public static void ExecuteRequest(int alcId, string username, string roleName)
        {
            new MoveUserToOrganizationCommand { _alcId = alcId, _username = username, _roleName = roleName }.Execute();
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_roleName", ref _roleName, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var cnn = Core.NHibernate.DBMgr.GetDBConnection())
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandText = "[dbo].[maint_MoveUserToOrgSSOUpdate]";
                    cmd.CommandType = CommandType.StoredProcedure;

                    Utils.Database.BuildCommandParameters(cmd, new object[] { "@OrganizationId", _alcId, "@Username", _username, "@RoleName", _roleName }, true);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }


}
