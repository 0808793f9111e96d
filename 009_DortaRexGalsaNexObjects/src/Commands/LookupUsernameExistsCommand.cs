/*
 * Checks whether a username is already taken in either the Users table or the workspace users
 * table. UsernameExists runs the command through DataPortal.Execute and returns its flag, and
 * RegisterState carries the username out and the flag back.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [Core.Offline.OfflineClass(ForceRemoteCall=true)]
    public class LookupUsernameExistsCommand : CommandBase
    {
        private bool _existingFound;
        private string _username;

        public static bool UsernameExists(string userName)
        {
            LookupUsernameExistsCommand command = DataPortal.Execute<LookupUsernameExistsCommand>(new LookupUsernameExistsCommand { _username = userName}); 
            return command._existingFound;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_existingFound", ref _existingFound, getState);
            GetOrSet(info, "_username", ref _username, getState);
        }

        /// <summary>
        /// This gets executed locally or on the Application's Server depending on 
        /// the deployment scenario.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // UNION folds matches from both tables into at most one row holding 1, so a name
            // present in either table counts as taken.
            const string command = "SELECT 1 FROM Users WHERE Username = @Username union SELECT 1 FROM ws.workspaceUsers WHERE WorkspaceUsername = @Username";
            using (var connection = Core.NHibernate.DBMgr.GetDBConnection())
            {
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = command;

                    Database.BuildCommandParameters(
                        cmd,
                        "@Username", _username);

                    // ExecuteScalar gives null when the query returns no rows, so a null result
                    // means the name is free.
                    _existingFound = (cmd.ExecuteScalar() != null );
                }
            }
        }

    }
}
