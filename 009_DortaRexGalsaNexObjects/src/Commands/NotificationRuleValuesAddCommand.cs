/*
 * Inserts a batch of notification condition values using one SQL text from resources. Execute
 * wraps the list in a MobileList, which RegisterState carries, and sends the command through
 * DataPortal.Execute. DataPortal_Execute builds the parameters once from the first item, then
 * overwrites three of them and executes the text once per item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class NotificationRuleValuesAddCommand : CommandBase
    {
        private MobileList<NotificationConditionValue> _children;

        private NotificationRuleValuesAddCommand(){}
        private NotificationRuleValuesAddCommand(List<NotificationConditionValue> children)
        {
            // The caller's list is wrapped as a MobileList so it can be registered and carried
            // across the DataPortal call.
            _children = new MobileList<NotificationConditionValue>(children);
        }

        public static void Execute(List<NotificationConditionValue> children)
        {
            DataPortal.Execute(new NotificationRuleValuesAddCommand(children));
        }

        #region DataPortal Methods

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // The first item seeds all four parameters, so the list must hold at least one
                    // item; with an empty list, indexing _children[0] throws.
                    command.CommandText = Resources.SQLNotificationRuleValueAdd;

                    // Add Parameters
                    Database.BuildCommandParameters(command,
                        "@NotificationRuleId", _children[0].NodificationRuleId,
                        "@NotificationConditionTypeId", _children[0].NodificationConditionTypeId,
                        "@KeyValue", _children[0].KeyValue,
                        "@ValueParamName", _children[0].ValueParamName);

                    // Each pass overwrites the condition type, key value and parameter name but
                    // not @NotificationRuleId, so every row gets the first item's rule id. The
                    // casts to SqlParameter require a SQL Server command.
                    foreach (NotificationConditionValue item in _children)
                    {
                        ((SqlParameter)command.Parameters["@NotificationConditionTypeId"]).Value = item.NodificationConditionTypeId;
                        ((SqlParameter)command.Parameters["@KeyValue"]).Value = item.KeyValue;
                        ((SqlParameter)command.Parameters["@ValueParamName"]).Value = item.ValueParamName;
                        command.ExecuteNonQuery();
                    }
                }

                connection.Close();
            }
        }

        #endregion


        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_children", ref _children, getState);
        }

    }
}
