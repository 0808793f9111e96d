/*
 * Reads one user's stored password reset answer and decrypts it with a pass phrase supplied by the
 * caller. GetAnswer builds the command from the user's ContactGUID and the pass phrase, runs it
 * through DataPortal.Execute and returns the answer field. DataPortal_Execute fills that field
 * with the decrypted text or an empty string. RegisterState carries the GUID, the pass phrase and
 * the answer between the caller and the place where the query runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetSecurityAnswerCommand : CommandBase
    {
        private Guid _contactGuid;
        private string _answer;
        private string _passPhrase;
        /// <summary>
        /// The parameterless constructor is private, so outside code must go through GetAnswer.
        /// </summary>
        private GetSecurityAnswerCommand() { }

        private GetSecurityAnswerCommand(Guid contactGuid, string passPhrase)
        {
            _contactGuid = contactGuid;
            _passPhrase = passPhrase;
        }

        public static string GetAnswer(User user, string passPhrase)
        {
            var command = DataPortal.Execute<GetSecurityAnswerCommand>(new GetSecurityAnswerCommand(user.ContactGUID, passPhrase));

            return command._answer;
        }

        /// <summary>
        /// Registers the state to be saved and restored in DataPortal calls.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="getState"></param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_answer", ref _answer, getState);
            GetOrSet(info, "_passPhrase", ref _passPhrase, getState);

        }

        protected override void DataPortal_Execute()
        {

            // A wrong pass phrase makes DECRYPTBYPASSPHRASE return NULL, which ends as an empty
            // answer. CAST to NVARCHAR(4000) keeps the whole answer.
            string command = "SELECT Cast(DECRYPTBYPASSPHRASE(@PassPhrase, u.PasswordResetAnswer) AS NVARCHAR(4000)) FROM Users u  WHERE ContactGUID = @ContactGUID";
            // The connection comes from the Default connection group, not from GetDBConnection as
            // in the other commands here.
            using (var connection = Core.NHibernate.DBMgr.GetGroupConnection(Core.DBConnectionGroup.Default))
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = command;
                    Database.BuildCommandParameters(cmd, new object[] {
                       "@PassPhrase"
                        , _passPhrase
                        , "@ContactGUID"
                        , _contactGuid

                        }, true);

                    // The using statement takes the following if block as its body, so the reader
                    // is disposed after the checks finish.
                    using (var reader = cmd.ExecuteReader())
                    if (!reader.IsClosed)
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                _answer = reader.GetString(0);
                                return;
                            }
                        }
                    }
                    // Reached when the reader is closed, no user row matches the ContactGUID, or
                    // the decrypted value is NULL. Unless an exception is thrown, callers get a
                    // non-null string.
                    _answer = "";



                }
            }
        }
    }
}
