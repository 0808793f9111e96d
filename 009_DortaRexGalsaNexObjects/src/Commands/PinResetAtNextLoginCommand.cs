/*
 * Flags a user's account so that a new PIN must be set at the next login. ResetPinAtNextLogin
 * builds the command, whose constructor checks permission on the calling side, and runs it through
 * the data portal. It then clears the user cache so later reads do not return stale user data.
 * DataPortal_Execute repeats the permission check against the target user's organization before it
 * sets ForcePinReset.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using Permissions = DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class PinResetAtNextLoginCommand : CommandBase
    {
        private Guid _contactGuid;

        #region Constructors
        private PinResetAtNextLoginCommand() { }
        private PinResetAtNextLoginCommand(Guid contactGuid)
        {
            _contactGuid = contactGuid;
            Validate();
        }
        #endregion

        #region validation
        void Validate()
        {
            // Users may always flag their own contact. Flagging anyone else needs the
            // ResetPasswords right, and without it construction throws.
            if(Permissions.UserIdentity.LoggedInUser.ContactGUID != _contactGuid && !Permissions.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ResetPasswords))
            {
                throw new InformationalException("Logged-in user can only change their own pin.");
            }
        }

        #endregion

        #region serialization

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
        }
        #endregion


        public static void ResetPinAtNextLogin(Guid guid)
        {
            DataPortal.Execute(new PinResetAtNextLoginCommand(guid));
            Objects.Business.Security.User.ClearCache();
        }

        protected override void DataPortal_Execute()
        {
            // Server-side check: when the contact belongs to another user, the right is checked
            // for that user's organization, which the constructor check does not take into
            // account.
            if (Permissions.UserIdentity.LoggedInUser.ContactGUID != _contactGuid)
            {
                var user = Permissions.User.Get(_contactGuid);
                Permissions.ServerSecurityHelper.CheckUserAllowed(Permissions.UserIdentity.LoggedInUser, user.OrganizationId, global::GalsaNex.Security.SecurityRight.ResetPasswords);
            }

            const string cmdText = "UPDATE Users SET ForcePinReset = @ForceReset WHERE ContactGUID = @ContactGUID";
            // Opens a connection from the Default connection group, unlike the other commands in
            // these files, which call GetDBConnection.
            using (var cnn = Core.NHibernate.DBMgr.GetGroupConnection(Core.DBConnectionGroup.Default))
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    Database.BuildCommandParameters(cmd, new object[] { "@ForceReset", true, "@ContactGUID", _contactGuid }, true);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
