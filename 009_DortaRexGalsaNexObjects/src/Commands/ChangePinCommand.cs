/*
 * Replaces a user's PIN with a hash computed from the username and the new PIN, through a
 * data-portal command. ChangePin builds the command from the User's ContactGUID and Username. The
 * constructor validates at once, so a bad request throws InformationalException before
 * DataPortal.Execute is reached. DataPortal_Execute checks the right to act on another user a
 * second time, scoped to that user's organization, and then updates the Users row. ForcePinReset
 * is set whenever the PIN being changed belongs to someone else. The User cache is cleared only
 * after the command returns without throwing.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class ChangePinCommand : CommandBase
    {
        #region Fields
        /// <summary>
        /// These message texts are the ones Validate throws; they are static fields, not constants.
        /// </summary>
        public static string UNAUTHORIZED_ERROR_MESSAGE = "Logged-in user can only change their own pin.";
        public static string EMPTY_INPUT_ERROR_MESSAGE = "New pin cannot be empty.";
        public static string PINS_DONOT_MATCH_ERROR_MESSAGE = "New pins do not match.";

        private Guid _contactGuid;
        private string _username;
        private string _newPin;
        private string _newPinConfirm;
        #endregion

        #region Server Methods

        private ChangePinCommand()
        {}

        private ChangePinCommand(Guid contactGuid, string username, string newPin, string newPinConfirm)
        {
            _contactGuid = contactGuid;
            _username = username;
            _newPin = newPin;
            _newPinConfirm = newPinConfirm;
            // Validation runs inside the constructor, so ChangePin fails before any data-portal
            // call or database work.
            Validate();
        }

        private void Validate()
        {
            // Changing your own PIN needs no right; if the logged-in ContactGUID differs from
            // _contactGuid, ResetPasswords is required, checked here without regard to
            // organization.
            if ((UserIdentity.LoggedInUser.ContactGUID != _contactGuid) &&
                (!UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ResetPasswords)))
                throw new InformationalException(UNAUTHORIZED_ERROR_MESSAGE);

            // Null, empty and whitespace-only PINs such as "  " are rejected.
            if (string.IsNullOrWhiteSpace(_newPin))
                throw new InformationalException(EMPTY_INPUT_ERROR_MESSAGE);

            // Ordinal string comparison: "1234" against "1234 " fails; the emptiness check above
            // runs first, so two empty PINs report the empty-input message.
            if (_newPinConfirm != _newPin)
                throw new InformationalException(PINS_DONOT_MATCH_ERROR_MESSAGE);
        }

        public static void ChangePin(User user, string newPin, string newPinConfirm)
        {
            ChangePinCommand cmd = new ChangePinCommand(user.ContactGUID, user.Username, newPin, newPinConfirm);
            // Nothing is read from the returned command; success is signalled only by the absence
            // of an exception.
            cmd = DataPortal.Execute<ChangePinCommand>(cmd);

            User.ClearCache();
        }
        #endregion

        #region Data Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_newPin", ref _newPin, getState);
            GetOrSet(info, "_newPinConfirm", ref _newPinConfirm, getState);
        }

        protected override void DataPortal_Execute()
        {
            bool forceResetFlag = false;
            // Repeated on the executing side: for another user, ResetPasswords is checked against
            // that user's OrganizationId; the call's result is unused, so a denial can only stop
            // the update by throwing.
            if (UserIdentity.LoggedInUser.ContactGUID != _contactGuid)
            {
                var user = User.Get(_contactGuid);
                ServerSecurityHelper.CheckUserAllowed(UserIdentity.LoggedInUser, user.OrganizationId, SecurityRight.ResetPasswords);
                // An update made on someone else's behalf writes ForcePinReset true; a self change
                // writes false.
                forceResetFlag = true;
            }

            string PinQuery = "UPDATE Users SET PinHash = @PinHash, ForcePinReset = @ForceReset WHERE ContactGUID = @ContactGUID";

            using (IDbConnection conn = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = PinQuery;
                    // The hash depends on both the username and the new PIN; the PIN text itself
                    // is not part of the UPDATE.
                    Database.BuildCommandParameters(cmd, new object[] {
                        "@PinHash", User.GetPinHashStringWithSalt(_username, _newPin),
                        "@ContactGUID", _contactGuid,
                        "@ForceReset", forceResetFlag }, true);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        #endregion
    }
}
