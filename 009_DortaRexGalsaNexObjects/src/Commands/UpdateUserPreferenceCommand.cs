/*
 * Saves one named preference value for the logged-in user and creates the row if it does not exist
 * yet. SetUserPreference reads the user's ContactGUID on the calling side and puts it, with the
 * name and value, into the command. DataPortal then runs the command, and DataPortal_Execute sends
 * one update-or-insert batch on a fresh connection.
 */
using System;
using System.Data;
using System.Security.Cryptography;

using System.Runtime.Serialization;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;

using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [OfflineClass(ForceRemoteCall = true)]
    public class UpdateUserPreferenceCommand : CommandBase
    {
        private Guid _userId;
        private string _name;
        private string _value;


        public Guid UserId
        {
            get { return _userId; }
            // The setters are private, so the factory's object initializer is the only place these
            // values are filled.
            private set { _userId = value; }

        }
        public string Name
        {

            get { return _name; }
            private set { _name = value; }
        }

        public string Value
        {
            get { return _value; }
            private set { _value = value; }
        }

        #region Factory methods

        public static void SetUserPreference(string name, string value)
        {
            DataPortal.Execute(new UpdateUserPreferenceCommand()
            {
                Name = name,
                Value = value,
                UserId = UserIdentity.LoggedInUser.ContactGUID
            });
        }

        #endregion

        #region Serialization

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_value", ref _value, getState);
        }
        #endregion

        protected override void DataPortal_Execute()
        {
            // @@ROWCOUNT reflects the UPDATE just before it. An existing preference is overwritten
            // in place, and a new row with a NEWID() key is inserted only when no row matched. If
            // several rows share the same user and name, all of them are updated.
            string cmdText =
                @"
UPDATE UserPreference
SET    Value = @value
WHERE    ContactGUID = @ContactGUID
    AND    Name = @name

IF @@ROWCOUNT = 0
BEGIN
    INSERT UserPreference (GUID, ContactGUID, Name, Value)
    VALUES (NEWID(), @ContactGUID, @name, @value)
END";


            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = cmdText;
                    // The same three parameters serve both the UPDATE and the INSERT in the batch.
                    Utils.Database.BuildCommandParameters(command, new object[] { "@ContactGUID", UserId, "@name", Name, "@value", Value });
                    command.ExecuteNonQuery();
                }
            }



        }


    }
}
