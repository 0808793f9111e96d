/*
 * Holds the value chosen for one condition in a notification rule: the rule and condition type it
 * belongs to, the selected key string, and its parameter name. All four properties can be set
 * freely. RegisterState passes each field to GetOrSet under a fixed key so the object can be
 * serialized, and a new field must be added there with its own key.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    [Serializable]
    public class NotificationConditionValue : MobileObject
    {
        private Guid _nodificationRuleId;
        public Guid NodificationRuleId
        {
            get { return _nodificationRuleId; }
            set { _nodificationRuleId = value; }
        }

        private Guid _nodificationConditionTypeId;
        public Guid NodificationConditionTypeId
        {
            get { return _nodificationConditionTypeId; }
            set { _nodificationConditionTypeId = value; }
        }

        private string _keyValue;
        public string KeyValue
        {
            get { return _keyValue; }
            set { _keyValue = value; }
        }

        private string _valueParamName;
        public string ValueParamName
        {
            get { return _valueParamName; }
            set { _valueParamName = value; }
        }

        #region - System.Runtime.Serializable Methods

        protected override void RegisterState(SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);

            GetOrSet(info, "_nodificationRuleId", ref _nodificationRuleId, getState);
            GetOrSet(info, "_nodificationConditionTypeId", ref _nodificationConditionTypeId, getState);
            GetOrSet(info, "_keyValue", ref _keyValue, getState);
            GetOrSet(info, "_valueParamName", ref _valueParamName, getState);
        }
        #endregion
    }
}
