/*
 * Lists the notification rules of one organization that the
 * GetNotificationRulesWithObsoleteParameters stored procedure reports, as pairs of rule id and
 * condition name. GetForOrg wraps the org id in a command, runs it through DataPortal.Execute and
 * returns _result from the command that comes back. DataPortal_Execute creates a new list on each
 * run and appends one NotificationAndConditionWithIssue for each result row. Both classes register
 * their fields in RegisterState, so the pairs and the org id move with the command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Carries one row of the stored procedure's output, RuleId and ConditionName, which the reader
    /// loop below sets.
    /// </summary>
    [Serializable]
    public class NotificationAndConditionWithIssue : MobileObject
    {
        private Guid _ruleId;
        private string _conditionName;

        public Guid RuleId {
            get => _ruleId;
            set => _ruleId = value;
        }

        public string ConditionName {
            get => _conditionName;
            set => _conditionName = value;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The string keys tie each field to its stored value, so a key must match between the
            // storing and the restoring call.
            GetOrSet(info, "_ruleId", ref _ruleId, getState);
            GetOrSet(info, "_conditionName", ref _conditionName, getState);
        }
    }

    [Serializable]
    public class GetNotificationRulesWithObsoleteParametersCommand : CommandBase
    {
        private int _orgId;
        private MobileList<NotificationAndConditionWithIssue> _result;

        private GetNotificationRulesWithObsoleteParametersCommand()
        { }

        private GetNotificationRulesWithObsoleteParametersCommand(int orgId)
        {
            _orgId = orgId;
        }

        /// <summary>
        /// Returns the MobileList typed as a List; with no rows the caller gets an empty list
        /// rather than null.
        /// </summary>
        public static List<NotificationAndConditionWithIssue> GetForOrg(int orgId)
        {
            return DataPortal.Execute(new GetNotificationRulesWithObsoleteParametersCommand(orgId))._result;
        }

        #region Override methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_result", ref _result, getState);
        }

        protected override void DataPortal_Execute()
        {
            // Created before the connection opens, so an empty result still yields an empty list.
            _result = new MobileList<NotificationAndConditionWithIssue>();
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "GetNotificationRulesWithObsoleteParameters";
                    Database.BuildCommandParameters(command, "@OrgId", _orgId);
                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            // Column 0 is tested by position rather than RuleId by name, so this
                            // check depends on the procedure's column order.
                            if (dr.GetValue(0) != null)
                            {
                                NotificationAndConditionWithIssue info = new NotificationAndConditionWithIssue();
                                info.RuleId = dr.GetGuid("RuleId");
                                info.ConditionName = dr.GetString("ConditionName");
                                _result.Add(info);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
