/*
 * Carries one stored report parameter setting for an organization: its own GUID, the report and
 * parameter it belongs to, the parameter's name, type and default from the parameter definition,
 * and the stored value. The SafeDataReader constructor fills every field from a row of
 * ReportDefaultList's query. In that query the columns GUID, ReportGUID, ParameterGUID and Value
 * come from the defaults table through rpd.*, and the rest come from the joined parameter table.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class ReportDefaultInfo : ReadOnlyBase<ReportDefaultInfo>
    {
        private Guid _guid;
        private Guid _reportGuid;
        private Guid _parameterGuid;
        private string _parameterName;
        private string _parameterType;
        private string _parameterDefault;
        private string _value;


        public Guid Guid
        {
            get { return _guid; }
            private set { _guid = value; }
        }

        public Guid ReportGuid
        {
            get { return _reportGuid; }
            private set { _reportGuid = value; }
        }


        public Guid ParameterGuid
        {
            get { return _parameterGuid; }
            private set { _parameterGuid = value; }
        }

        public string ParameterName
        {
            get { return _parameterName; }
            private set { _parameterName = value; }
        }


        public string ParameterType
        {
            get { return _parameterType; }
            private set { _parameterType = value; }
        }


        public string ParameterDefault
        {
            get { return _parameterDefault; }
            private set { _parameterDefault = value; }
        }

        /// <summary>
        /// Value is the only property with a public setter, so callers can change it after loading
        /// while everything else stays fixed.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private ReportDefaultInfo() { }

        public ReportDefaultInfo(SafeDataReader dr)
        {
            Guid = dr.GetGuid("GUID");
            ReportGuid = dr.GetGuid("ReportGUID");
            ParameterGuid = dr.GetGuid("ParameterGUID");
            ParameterName = dr.GetString("ParameterName");
            ParameterType = dr.GetString("ParameterType");
            // The DefaultValue column holds the parameter definition's default, which is kept
            // apart from the stored Value.
            ParameterDefault = dr.GetString("DefaultValue");
            Value = dr.GetString("Value");
        }
        protected override object GetIdValue()
        {
            return Guid;
        }

        /// <summary>
        /// All seven fields are registered, including the publicly settable _value, so a changed
        /// Value travels with the object.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_reportGuid", ref _reportGuid, getState);
            GetOrSet(info, "_parameterGuid", ref _parameterGuid, getState);
            GetOrSet(info, "_parameterName", ref _parameterName, getState);
            GetOrSet(info, "_parameterType", ref _parameterType, getState);
            GetOrSet(info, "_parameterDefault", ref _parameterDefault, getState);
            GetOrSet(info, "_value", ref _value, getState);
        }

    }
}
