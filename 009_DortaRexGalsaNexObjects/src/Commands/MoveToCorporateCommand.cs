/*
 * Calls the maint_MoveToCorporation stored procedure with an _alcGuid, a username and a role id.
 * ExecuteRequest builds the command and calls the instance Execute, which passes it through the
 * data portal. RegisterState carries all three values to wherever DataPortal_Execute runs.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using System;
using System.Data;
using Permissions = DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class MoveToCorporateCommand : CommandBase
    {
        private string _username;
        private Guid _roleId;
        private Guid _alcGuid;

        /// <summary>
        /// Returns whatever DataPortal.Execute returns. ExecuteRequest ignores it because the
        /// procedure fills no result fields.
        /// </summary>
        public MoveToCorporateCommand Execute()
        {
            return DataPortal.Execute(this);
        }

        public static void ExecuteRequest(Guid alcGuid, string username, Guid roleId)
        {
            new MoveToCorporateCommand { _alcGuid = alcGuid, _username = username, _roleId = roleId }.Execute();
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_roleId", ref _roleId, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var cnn = DBMgr.GetDBConnection())
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandText = "[dbo].[maint_MoveToCorporation]";
                    cmd.CommandType = CommandType.StoredProcedure;

                    // Parameter names must match the procedure's own, so the GUID is passed in as
                    // @AlcId.
                    Utils.Database.BuildCommandParameters(cmd, new object[] { "@AlcId", _alcGuid, "@Username", _username, "@RoleId", _roleId }, true);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }


}
