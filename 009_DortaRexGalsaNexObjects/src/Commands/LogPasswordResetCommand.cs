/*
 * Records a password reset as a change-log entry, with a matching detail row for the
 * ForcePasswordChange flag. The static Log method builds the command on the caller's side. At that
 * point it captures the user, the current time and the logged-in user's contact GUID. It then
 * passes the command through DataPortal.Execute. RegisterState names each of the four fields so
 * they are carried with the command. On the server, DataPortal_Execute writes both rows in one SQL
 * batch.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;

using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    ///  This command is used to log when a user's password has been reset
    ///  (either by the user or by an admin) and a new password has been
    ///  applied.
    /// </summary>
    [Serializable()]
    [OfflineClass(CanCreate = false, CanUpdate = false, IncrementCount = false)]
    public class LogPasswordResetCommand : CommandBase
    {
        #region Constructor

        private LogPasswordResetCommand() { /* Used by the data portal only */ }

        /// <summary>
        /// Rejects a null user with ArgumentNullException. The contact stored here is the logged-in
        /// user who performed the reset, which can differ from the user whose password changed.
        /// </summary>
        internal LogPasswordResetCommand(User user)
        {
            if (user == null) throw new ArgumentNullException("user");

            this._user = user;
            // The reset time is taken when the command is built, not when the server runs it.
            this._passwordResetDateTime = DateTime.Now;
            this._contactGuid = UserIdentity.LoggedInUser.ContactGUID;
        }

        /// <summary>
        /// Returns CommandGuid from the instance that DataPortal.Execute hands back, which is read
        /// after the server has set it.
        /// </summary>
        public static Guid Log(User user)
        {
            return DataPortal.Execute(new LogPasswordResetCommand(user)).CommandGuid;
        }

        #endregion

        private Guid _commandGuid;
        private User _user;
        private DateTime _passwordResetDateTime;

        private Guid _contactGuid;

        public Guid CommandGuid
        {
            get { return this._commandGuid; }
        }

        /// <summary>
        /// Each field is registered under a fixed name. A new field would need its own GetOrSet
        /// call here.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState)
        {
            base.RegisterState(info, getState);

            this.GetOrSet<Guid>(info, "_commandGuid", ref this._commandGuid, getState);
            this.GetOrSet<User>(info, "_user", ref this._user, getState);
            this.GetOrSet<DateTime>(info, "_passwordResetDateTime", ref this._passwordResetDateTime, getState);
            this.GetOrSet<Guid>(info, "_contactGuid", ref this._contactGuid, getState);
        }


        protected override void DataPortal_Execute()
        {
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // Set before the SQL runs and exposed through CommandGuid. The SQL batch
                    // itself reads the change-log row's Guid from the OUTPUT clause, not from this
                    // value.
                    this._commandGuid = Database.GenerateCombGUID();

                    // The OUTPUT clause captures the new tblChangeLog Guid into a table variable.
                    // That Guid then becomes ChangeGUID on the detail row, so the detail insert
                    // must follow the first insert in the same batch.
                    cmd.CommandText = @"Declare @newGuid UniqueIdentifier
Declare @newSeqIdTable Table (Guid UniqueIdentifier)

Insert Into tblChangeLog (ContactGuid, ObjectGuid, ObjectType, ObjectVersion, ChangeType, ChangeDateTime, processed_flag)
Output inserted.Guid Into @newSeqIdTable
Values (@contactGuid, @objectGuid, @objectType, @objectVersion, @changeType, @changeDateTime, 0)

Select @newGuid = Guid From @newSeqIdTable

Insert tblChangeLogDetail (ChangeGUID, FieldName, FromValue, ToValue)
Values (@newGuid, @fieldName, @fromValue, @toValue)";

                    // The array alternates parameter names and values. FromValue is the negation
                    // of the user's current ForcePasswordChange. For example, if the flag is now
                    // False, the detail row records "True" changing to "False".
                    Database.BuildCommandParameters(cmd, new object[]
                    {
                        "@contactGuid",  this._contactGuid
                        , "@objectGuid", this._user.ContactGUID
                        , "@objectType", "User"
                        , "@objectVersion", 0
                        , "@changeType", "U"
                        , "@changeDateTime", this._passwordResetDateTime
                        , "@fieldName", "ForcePasswordChange"
                        , "@fromValue", (!this._user.ForcePasswordChange).ToString()
                        , "@toValue", this._user.ForcePasswordChange.ToString()
                    });
                    cmd.ExecuteNonQuery();
                }
                cn.Close();
            }
        }

    }
}
