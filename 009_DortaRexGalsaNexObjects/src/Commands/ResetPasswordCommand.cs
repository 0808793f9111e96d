/*
 * Resets a user's password and queues an e-mail carrying the new one; the class implements
 * INoAuthRequired alongside CommandBase. ResetPassword sends the contact id, user name and
 * destination address through the data portal. DataPortal_Execute checks that the destination is
 * the user's stored e-mail address or the e-mail form of their SMS number. It then generates an
 * eight-character password, and in one SQL batch stores its hash, forces a change and queues the
 * message.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Web.Security;
using System.Linq;
using System.Data;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Commands
{

	[Serializable]
	public class ResetPasswordCommand : CommandBase, INoAuthRequired
    {
        private Guid _contactGuid;
        private string _userName;
        private string _email;

        private ResetPasswordCommand()
        {
            // prevent direct instantiating
        }

        private ResetPasswordCommand(Guid contactGuid, string userName, string email)
        {
            _contactGuid = contactGuid;
            _userName = userName;
            _email = email;
        }

        public static void ResetPassword(Guid contactGuid, string userName, string email)
		{
			var command = new ResetPasswordCommand(contactGuid, userName, email);
			DataPortal.Execute(command);
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
			GetOrSet(info, "_userName", ref _userName, getState);
			GetOrSet(info, "_email", ref _email, getState);
		}


		protected override void DataPortal_Execute()
		{
			// The new password goes only to the user's own e-mail address or text-message gateway.
			var user = User.UserLogin(_contactGuid);
			var pref = UserContactPreferences.Get(_contactGuid);
			// With no stored preferences, or no provider whose Code matches, there is no SMS
			// address to accept.
			var provider = pref == null ? null : SMSProviderList.Get().FirstOrDefault(p => p.Code == pref.SMSProvider);
			// Builds the text-message address from the digits of the number plus the provider
			// suffix, adding "@" unless the suffix already starts with it. For example, number
			// "12-34" with suffix "@gw" gives "1234@gw".
			var smsAddress = provider == null || string.IsNullOrEmpty(pref.SMSNumber) ? null
				: new string(pref.SMSNumber.Where(char.IsDigit).ToArray()) + (provider.EmailSuffix.StartsWith("@") ? "" : "@") + provider.EmailSuffix;
			// Comparisons are exact and case-sensitive. If the user is unknown, the address is
			// empty, or it matches neither the stored e-mail nor the SMS address, the command
			// throws before anything is written.
			if (user == null || string.IsNullOrEmpty(_email) || (_email != user.EMailAddress && _email != smsAddress))
				throw new InformationalException("The new password can only be sent to the user's own e-mail address or mobile number.");

			var newPassword = GeneratePassword();
			var fromName = "GalsaNex";
			// The check above uses the raw _email, while the queued message goes to this sanitized
			// form.
			var safeEmailAddress = _email.RemoveInvalidCharactersFromEmailAddress();

			// Both statements run as one batch on one command: the hash update for the contact,
			// and the queued e-mail that carries the plain password.
			var sql = @"
UPDATE Users SET PasswordHash = @PasswordHash, ForcePasswordChange = 1, LastPasswordChangeDate = GETDATE() WHERE ContactGUID = @ContactGUID;
INSERT INTO EmailMessage (FromContactId, FromName, ToList, Subject, MessageBody, CreatedDateTime)
     VALUES (@ContactGUID, @FromName, @ToList, @Subject, @MessageBody, GETDATE());";

            var msgBody = @"Your password has been reset. Here is your new password: " + newPassword;
            var msgSubject = "Password Reset";

			using (IDbConnection conn = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
					// The hash is computed from the stored user's Username, not from _userName.
					Database.BuildCommandParameters(cmd, new object[] {
						"@PasswordHash", User.GetPasswordHashBytes(user.Username, newPassword),
						"@ContactGUID", _contactGuid,
						"@FromName", fromName,
						"@ToList", safeEmailAddress,
						"@MessageBody", msgBody,
						"@Subject", msgSubject }, true);

					cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Generates a new password
        /// </summary>
        /// <returns>Returns a new password</returns>
        private String GeneratePassword()
        {
            string newPass = string.Empty;
            // Keeps only letters and digits outside "0oO1Ll" from 128 generated characters and
            // takes the first eight. If fewer than eight survive, the loop draws again.
            while (newPass.Length != 8)
            {
                newPass = new String(Membership.GeneratePassword(128, 0)
                    .Where(x => Char.IsLetterOrDigit(x) && !("0oO1Ll".Contains(x)))
                    .Take(8)
                    .ToArray());
                // Lower-casing means the result holds only lower-case letters and digits, still
                // without o or l.
                newPass = newPass.ToLower();
            }
            return newPass;
        }
    }
}
