/*
 * Inserts or updates a user tied to an external system by running a SQL resource with thirteen
 * parameters covering name, external identity, organization, credentials and role. The class
 * derives from MobileObject, and UpsertExternalUser calls Exec directly, so the SQL runs in the
 * calling process with no data portal step. The constructor only copies arguments, and
 * RegisterState lets all thirteen fields be serialized.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    internal class CreateExternalUserCommand : MobileObject
    {
        private string _firstName;
        private string _lastName;
        private string _algorithm;
        private string _externalId;
        private string _externalSystem;
        private string _externalRealm;
        private string _externalUsername;
        private int _orgId;
        private string _orgType;
        private string _username;
        /// <summary>
        /// Salt and hash arrive already computed; nothing here hashes them or checks their length,
        /// and the arrays are held by reference, not copied.
        /// </summary>
        private byte[] _salt;
        private byte[] _pwdHash;
        private string _role;

        private CreateExternalUserCommand() { }

        /// <summary>
        /// Plain field copy with no checks, so null strings or arrays are kept as given and passed
        /// on to the parameters. The reverse assignment order has no effect.
        /// </summary>
        private CreateExternalUserCommand(string firstName,
                                  string lastName,
                                  string algorithm,
                                  string externalId,
                                  string externalSystem,
                                  string externalRealm,
                                  string externalUsername,
                                  int orgId,
                                  string orgType,
                                  string username,
                                  byte[] salt,
                                  byte[] pwdHash,
                                  string role)
        {
            _role = role;
            _pwdHash = pwdHash;
            _salt = salt;
            _username = username;
            _orgType = orgType;
            _orgId = orgId;
            _externalUsername = externalUsername;
            _externalRealm = externalRealm;
            _externalSystem = externalSystem;
            _externalId = externalId;
            _algorithm = algorithm;
            _lastName = lastName;
            _firstName = firstName;
        }


        /// <summary>
        /// Builds the command and runs it at once on the current thread. Any database exception
        /// propagates straight to the caller, since nothing here catches it.
        /// </summary>
        internal static void UpsertExternalUser(string firstName,
                                              string lastName,
                                              string algorithm,
                                              string externalId,
                                              string externalSystem,
                                              string externalRealm,
                                              string externalUsername,
                                              int orgId,
                                              string orgType,
                                              string username,
                                              byte[] salt,
                                              byte[] pwdHash,
                                              string role)
        {
            CreateExternalUserCommand cmd = new CreateExternalUserCommand(firstName, lastName, algorithm, externalId, externalSystem, externalRealm, externalUsername, orgId, orgType, username, salt, pwdHash, role);

            cmd.Exec();
        }


        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, nameof(_firstName), ref _firstName, getState);
            GetOrSet(info, nameof(_lastName), ref _lastName, getState);
            GetOrSet(info, nameof(_algorithm), ref _algorithm, getState);
            GetOrSet(info, nameof(_externalId), ref _externalId, getState);
            GetOrSet(info, nameof(_externalSystem), ref _externalSystem, getState);
            GetOrSet(info, nameof(_externalRealm), ref _externalRealm, getState);
            GetOrSet(info, nameof(_externalUsername), ref _externalUsername, getState);
            GetOrSet(info, nameof(_orgId), ref _orgId, getState);
            GetOrSet(info, nameof(_orgType), ref _orgType, getState);
            GetOrSet(info, nameof(_username), ref _username, getState);
            GetOrSet(info, nameof(_salt), ref _salt, getState);
            GetOrSet(info, nameof(_pwdHash), ref _pwdHash, getState);
            GetOrSet(info, nameof(_role), ref _role, getState);
        }

        protected void Exec()
        {
            using (var connection = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            using (var command = connection.CreateCommand())
            {
                // CommandType is not set, so it stays at the ADO.NET default of Text, which the
                // resource SQL relies on.
                command.CommandText = Properties.Resources.SQLCreateExternalUserCommand;
                // This overload receives the name/value pairs directly, without the object array
                // and trailing true flag used by the other commands.
                Database.BuildCommandParameters(command,
                    "@FirstName", _firstName,
                    "@LastName", _lastName,
                    "@Algorithm", _algorithm,
                    "@ExternalId", _externalId,
                    "@ExternalSystemName", _externalSystem,
                    "@ExternalRealm", _externalRealm,
                    "@ExternalUsername", _externalUsername,
                    "@OrganizationId", _orgId,
                    "@OrganizationType", _orgType,
                    "@PasswordHash", _pwdHash,
                    "@Salt", _salt,
                    "@Role", _role,
                    "@Username", _username);



                command.ExecuteNonQuery();
            }


        }

    }

}
