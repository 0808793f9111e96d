/*
 * Updates the logged-in user's stored security answer by sending a command object through the data
 * portal, where the answer is encrypted with the given pass phrase inside a SQL UPDATE.
 * ChangeAnswer builds the command, and its constructor checks the contact before anything is sent.
 * Once the portal call returns, ChangeAnswer clears the user security cache. RegisterState carries
 * the three fields across serialization, and DataPortal_Execute repeats the identity check before
 * running the update.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class ChangeSecurityAnswerCommand : CommandBase
    {
        private Guid _contactGuid;
        private string _answer;
        private string _passPhrase;

        private ChangeSecurityAnswerCommand() { }

        private ChangeSecurityAnswerCommand(Guid contactGuid, string answer, string passPhrase)
        {
            _contactGuid = contactGuid;
            _answer = answer;
            _passPhrase = passPhrase;

            Validate();
        }

        /// <summary>
        /// Compares against UserIdentity.LoggedInUser wherever it runs. It is called at
        /// construction on the calling side and again in DataPortal_Execute, so the executing side
        /// checks the contact against its own logged-in user too.
        /// </summary>
        private void Validate()
        {
            if (UserIdentity.LoggedInUser.ContactGUID != _contactGuid)
            {
                throw new InformationalException("Logged-in user can only change their own answer.");
            }
        }

        /// <summary>
        /// The cache is cleared only after Execute returns, so if validation or the update throws,
        /// the cache is left untouched.
        /// </summary>
        public static void ChangeAnswer(User user, string answer, string passPhrase)
        {
            DataPortal.Execute(new ChangeSecurityAnswerCommand(user.ContactGUID, answer, passPhrase));

            // clear the security cache
            Business.Security.User.ClearCache();
        }


        /// <summary>
        /// Each field is registered under its own name through nameof, so renaming a field also
        /// changes the key it is serialized under.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, nameof(_contactGuid), ref _contactGuid, getState);
            GetOrSet(info, nameof(_answer), ref _answer, getState);
            GetOrSet(info, nameof(_passPhrase), ref _passPhrase, getState);
        }


        protected override void DataPortal_Execute()
        {
            Validate();

            // ENCRYPTBYPASSPHRASE runs in SQL Server, so the answer is stored encrypted, and the
            // plain answer and pass phrase reach the server only as parameters, never in the SQL
            // text.
            const string updateSql = @"UPDATE Users SET PasswordResetAnswer = ENCRYPTBYPASSPHRASE(@PassPhrase, @Answer) WHERE ContactGUID = @ContactGUID";

            using (var connection = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = updateSql;

                Database.BuildCommandParameters(command, new object[] {
                    "@PassPhrase", _passPhrase,
                    "@Answer", _answer,
                    "@ContactGUID", _contactGuid
                }, true);

                command.ExecuteNonQuery();
            }
        }
    }
}
