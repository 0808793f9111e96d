/*
 * Removes every value of one notification rule and, when asked, the rule itself. Execute passes
 * the rule id and the flag through DataPortal.Execute. DataPortal_Execute runs the resource SQL,
 * with two extra statements appended when the flag is set, as one batch sharing
 * @NotificationRuleId.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class NotificationRuleValuesDeleteCommand : CommandBase
    {
        private Guid _notificationRuleId;
        private bool _deleteParentRule;

        private NotificationRuleValuesDeleteCommand() { /* require use of factory method */ }
        private NotificationRuleValuesDeleteCommand(Guid notificationRuleId, bool deleteParentRule)
        {
            _deleteParentRule = deleteParentRule;
            _notificationRuleId = notificationRuleId;
        }

        /// <summary>
        /// deleteParentRule defaults to false, so a plain call clears the values but keeps the
        /// rule.
        /// </summary>
        public static void Execute(Guid notificationRuleId, bool deleteParentRule = false)
        {
            DataPortal.Execute(new NotificationRuleValuesDeleteCommand(notificationRuleId, deleteParentRule));
        }

        #region DataPortal Methods

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = Resources.SQLNotificationRuleDeleteAllValues;
                    if(_deleteParentRule)
                    {
                        // The leading spaces keep the appended statements apart from the resource
                        // text. UserNotification rows are detached from the rule before the rule
                        // row is deleted, so none are left pointing at a removed id.
                        command.CommandText += " UPDATE dbo.UserNotification SET NotificationRuleId = NULL WHERE NotificationRuleId = @NotificationRuleId ";
                        command.CommandText += " DELETE dbo.NotificationRule WHERE Id = @NotificationRuleId ";
                    }

                    Database.BuildCommandParameters(
                      command,
                      "@NotificationRuleId", _notificationRuleId);

                    // The whole batch runs in one ExecuteNonQuery call, in the order the text was
                    // built.
                    command.ExecuteNonQuery();
                }
            }
        }

        #endregion // DataPortal Methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info,"_notificationRuleId", ref _notificationRuleId, getState);
            GetOrSet(info,"_deleteParentRule",ref _deleteParentRule,getState);
        }
    }
}
