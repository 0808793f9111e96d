/*
 * Changes a user's stored password hash after checking that the caller is allowed to.
 * ChangePassword captures the target user's GUID, username and current hash along with the typed
 * passwords. The constructor runs Validate at once, so a bad request throws before anything
 * reaches DataPortal.Execute. DataPortal_Execute then repeats the ownership or rights check
 * against a freshly loaded User, writes the new hash with an UPDATE, and records a masked change
 * log. A user changing their own password must give the correct old one. Changing anyone else's
 * needs the ResetPasswords right and flags the account for a forced change.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class ChangePasswordCommand : CommandBase
    {
        private Guid _contactGuid;
        private string _username;
        private string _oldPassword;
        /// <summary>
        /// Hash taken from the User object at call time. Validate checks the old password against
        /// it, while DataPortal_Execute uses the hash of the reloaded user instead.
        /// </summary>
        private string _passwordHash;
        private string _newPassword;
        private string _newPasswordConfirm;
        private ChangePasswordCommand() { }
        private ChangePasswordCommand(Guid contactGuid, string username, string passwordHash, string oldPass, string newPass, string newPassConfirm)
        {
            _contactGuid = contactGuid;
            _username = username;
            _oldPassword = oldPass;
            _newPassword = newPass;
            _newPasswordConfirm = newPassConfirm;
            _passwordHash = passwordHash;
            // Because validation runs in the constructor, no command object exists for a request
            // that fails these checks.
            Validate();
        }

        void Validate()
        {
            // For your own password, the old password must match the captured hash. For anyone
            // else's, only the ResetPasswords right is checked and the old password is ignored.
            if (UserIdentity.LoggedInUser.ContactGUID == _contactGuid)
            {
                if (!User.PasswordMatches(_username, _oldPassword, _passwordHash))
                    throw new InformationalException("Existing password incorrect.");
            }
            else 
            {
                if (!UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ResetPasswords))
                    throw new InformationalException("Logged-in user can only change their own password.");
            }

            if (_newPasswordConfirm != _newPassword && !String.IsNullOrEmpty(_newPassword))
                throw new InformationalException("New passwords do not match.");

            if (String.IsNullOrWhiteSpace(_newPassword))
                throw new InformationalException("New password cannot be empty.");

        }

        /// <summary>
        /// Change password of user if match, throw an exception if not
        /// </summary>
        public static void ChangePassword(User user, string oldPass, string newPass, string newPassConfirm)
        {
            DataPortal.Execute(new ChangePasswordCommand(user.ContactGUID, user.Username, user.PasswordHash, oldPass, newPass, newPassConfirm));
            // Reached only when Execute did not throw, so User's cache is cleared after the stored
            // hash has changed.
            User.ClearCache();
        }

        /// <summary>
        /// Save the state for Offline
        /// </summary>
        /// <param name="info">Holds ObjectState</param>
        /// <param name="getState">Indicates the operation</param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            // The old and new password text is saved in the state along with the identifiers. Each
            // key name must stay as written so that getting and setting pair up.
            base.RegisterState(info, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_oldPassword", ref _oldPassword, getState);
            GetOrSet(info, "_passwordHash", ref _passwordHash, getState);
            GetOrSet(info, "_newPassword", ref _newPassword, getState);
            GetOrSet(info, "_newPasswordConfirm", ref _newPasswordConfirm, getState);
        }

        protected override void DataPortal_Execute()
        {
            bool isForcingReset = false;
            // Repeats Validate's rule against the user loaded here. The target user's organization
            // is passed to CheckUserAllowed along with the right.
            if (UserIdentity.LoggedInUser.ContactGUID != _contactGuid)
            {
                User user = User.Get(_contactGuid);
                ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, user.OrganizationId, SecurityRight.ResetPasswords);

                // Resetting another user's password stores ForcePasswordChange as true. Changing
                // your own stores false, which clears any pending forced change.
                isForcingReset = true;
            }
            else
            {
                User user = User.Get(_contactGuid);
                if (!User.PasswordMatches(user.Username, _oldPassword, user.PasswordHash))
                    throw new InformationalException("Existing password incorrect.");
            }
            string passwordHash;
            // Despite its name, passwordHash holds the UPDATE statement text.
            // LastPasswordChangeDate comes from the database's clock, not the caller's.
            passwordHash = "UPDATE Users SET PasswordHash = @PasswordHash, ForcePasswordChange = @ForceReset, LastPasswordChangeDate = GETDATE() WHERE ContactGUID = @ContactGUID";

            using (IDbConnection dbConnection = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                using (IDbCommand cmd = dbConnection.CreateCommand())
                {
                    cmd.CommandText = passwordHash;

                    // The new hash is computed from the username captured at call time plus the
                    // new password text.
                    Utils.Database.BuildCommandParameters(cmd, new object[] {
                        "@PasswordHash", User.GetPasswordHashBytes(_username, _newPassword),
                        "@ContactGUID", _contactGuid,
                        "@ForceReset", isForcingReset }, true);

                    cmd.ExecuteNonQuery();
                }

                // The UPDATE has already run at this point. A failure while writing the change log
                // is caught and printed to the console, so the password change still stands. The
                // log stores placeholder text, never the passwords.
                try
                {
                    var log = new LogChangesCommand(_contactGuid, null, "User", "C", null, UserIdentity.LoggedInUser.ContactGUID, "Password Reset");

                    log.AddItem(@"User's Password", "**old**", "**new**");
                    if (isForcingReset)
                        log.AddItem(@"ForcePasswordChange", "False", "True");

                    log.Log();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
    }
}
