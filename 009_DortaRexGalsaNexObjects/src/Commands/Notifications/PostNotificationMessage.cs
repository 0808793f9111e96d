using System;
using Core = DortaRex.GalsaNex.Core;
using Common = DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using Blaze = DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Commands.Notifications
{
    /// <summary>
    /// Represents the parameters required for posting a notification message.
    /// </summary>
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class PostNotificationMessage : Core.CommandBase
    {
        /// <summary>
        /// This is Guid.Empty when the notification is not tied to a rule.
        /// </summary>
        private Guid _notificationRuleId;
        private string _message;
        private int _priority;
        /// <summary>
        /// This is a comma-separated list of GUIDs, which the stored procedure splits server-side.
        /// </summary>
        private string _contactGuids;

        private PostNotificationMessage()
        {
            /* managed with factory methods */
        }

        /// <param name="notificationRuleId">The notification rule id</param>
        /// <param name="message">The notification message</param>
        /// <param name="priority">The notification priority</param>
        /// <param name="contactGuids">The list of user or staff guids split by a comma</param>
        private PostNotificationMessage(Guid notificationRuleId, string message, int priority, string contactGuids)
        {
            _notificationRuleId = notificationRuleId;
            _message = message;
            _priority = priority;
            _contactGuids = contactGuids;
        }

        /// <summary>
        /// Creates a command to post one notification to a list of contacts.
        /// </summary>
        /// <param name="notificationRuleId">The notification rule id attached to the preferences. Guid.Empty for non-specific notifications</param>
        /// <param name="contactGuids">The list of contact guids split by a comma</param>
        public static void Execute(string contactGuids, string message, Guid? notificationRuleId = default(Guid?), int priority = 2)
        {
            var ruleId = notificationRuleId ?? Guid.Empty;

            // Priorities outside 0 to 2 are not rejected. They silently fall back to 2, the
            // default.
            if (priority < 0 || priority > 2) { priority = 2; }
            if (string.IsNullOrEmpty(message)) { throw new Exception("Notification Messages must not be blank"); }
            if (string.IsNullOrEmpty(contactGuids)) { throw new Exception("Notification Message Contact list must not be blank"); }

            Core.DataPortal.Execute(
                new PostNotificationMessage(ruleId, message, priority, contactGuids)
                );
        }

        /// <summary>
        /// Creates a command to post one notification to a list of contacts.
        /// </summary>
        public static void Execute(Guid[] contactGuids, string message, Guid? notificationRuleId = default(Guid?), int priority = 2)
        {
            var ruleId = notificationRuleId ?? Guid.Empty;
            // The join must use commas, since the server converts the list back to an array. An
            // empty array gives an empty string and is rejected below.
            var guidList = string.Join(",", contactGuids);// must be comma separated for converting to an array server-side

            if (priority < 0 || priority > 2) { priority = 2; }
            if (string.IsNullOrEmpty(message)) { throw new Exception("Notification Messages must not be blank"); }
            if (string.IsNullOrEmpty(guidList)) { throw new Exception("Notification Message Contact list must not be blank"); }

            Core.DataPortal.Execute(
                new PostNotificationMessage(ruleId, message, priority, guidList)
                );
        }

        /// <summary>
        /// The message is posted through the PostNotificationMessage stored procedure on a
        /// connection opened here.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            using (var conn = Blaze.DBMgr.GetDBConnection())
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "PostNotificationMessage";

                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NotificationRuleId", _notificationRuleId));
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Message", _message));
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", _priority));
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ContactGuids", _contactGuids));

                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        #region Mobile Object Overrides

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_notificationRuleId", ref _notificationRuleId, getState);
            GetOrSet(info, "_message", ref _message, getState);
            GetOrSet(info, "_priority", ref _priority, getState);
            GetOrSet(info, "_contactGuids", ref _contactGuids, getState);
        }

        #endregion
    }
}
