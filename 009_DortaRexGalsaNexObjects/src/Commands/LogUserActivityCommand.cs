/*
 * Writes one UserActivity as a row in UserDataAccessLog. The class is internal, so only code in
 * this assembly can call Log. Log sends the activity through DataPortal.Execute, with
 * RegisterState carrying it. DataPortal_Execute maps six of its properties onto the INSERT's
 * parameters.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using Resources = DortaRex.GalsaNex.Objects.Properties.Resources;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    internal class LogUserActivityCommand : CommandBase
    {
        private UserActivity _activity;

        private LogUserActivityCommand()
        {
        }

        private LogUserActivityCommand(UserActivity activity)
        {
            _activity = activity;
        }

        /// <summary>
        /// No result is returned; an insert failure shows up only as an exception from
        /// DataPortal.Execute.
        /// </summary>
        public static void Log(UserActivity activity)
        {
            DataPortal.Execute(new LogUserActivityCommand(activity));
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_activity", ref _activity, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var cnn = DBMgr.GetDBConnection())
            using (var cmd = cnn.CreateCommand())
            {
                // The VALUES list follows the column list in the same order, so a column added to
                // one needs a matching entry in the other.
                cmd.CommandText = "INSERT INTO UserDataAccessLog(UserId, OrganizationId, ScreenName, ObjectId, ObjectDescription, ActionCode) VALUES (@user, @orgId, @screen, @object, @description, @actionCode)";

                // ScreenName and ActionCode are stored as their ToString text; ScreenName must be
                // non-null because ToString is called on it.
                Utils.Database.BuildCommandParameters(cmd,
                    "@user", _activity.UserId,
                    "@orgId", _activity.OrganizationId,
                    "@screen", _activity.ScreenName.ToString(),
                    "@object", _activity.ObjectID,
                    "@description", _activity.ObjectDescription,
                    "@actionCode", _activity.ActionCode.ToString()
                );

                cmd.ExecuteNonQuery();
            }
        }
    }
}
