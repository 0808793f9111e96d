using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// A behaviour intervention for one assisted living center, mapped to tblBehaviorIntervention.
    /// </summary>
    [Serializable]
    [NHibernate.Mapping.Attributes.ClassAttribute(0, Table = "tblBehaviorIntervention", Lazy = false)]
    public class Intervention : BusinessBase<Intervention>
    {
        [NHibernate.Mapping.Attributes.IdAttribute(1, Name = "_guid", 
            Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", 
            Access = "field")]
        [NHibernate.Mapping.Attributes.GeneratorAttribute(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// Version column used by NHibernate for optimistic concurrency; a save from a stale copy
        /// fails.
        /// </summary>
        [NHibernate.Mapping.Attributes.VersionAttribute(Name = "_recordVersion", Access = "field", 
            Column = "Version", Type = "Int32")]
        private System.Int32 _recordVersion; 
        
        [NHibernate.Mapping.Attributes.PropertyAttribute(3, 
            Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private System.Guid _alcGUID; 

        [NHibernate.Mapping.Attributes.PropertyAttribute(4, 
            Column = "Description", Type = "String", Length = 100, Access = "field")]
        private System.String _description; 

        /// <summary>
        /// Mapped and serialized but not exposed by any property.
        /// </summary>
        [NHibernate.Mapping.Attributes.PropertyAttribute(5, 
            Column = "Number", Type = "Int32", Access = "field")]
        private System.Int32 _number = 0; 

        [NHibernate.Mapping.Attributes.PropertyAttribute(6, 
            Column = "IsMed", Type = "Boolean", Access = "field")]
        private System.Boolean _isMed = false; 

        [NHibernate.Mapping.Attributes.PropertyAttribute(7, 
            Column = "Prompt", Type = "Boolean", Access = "field")]
        private System.Boolean _prompt = false;

        [NHibernate.Mapping.Attributes.PropertyAttribute(
    Column = "Code", Type = "String", Access = "field", NotNull = false)]
        private System.String _code;

        public string Description
        {
            get
            {
                return GetPropertyValue_Fast(_description);
            }
            set
            {
                SetPropertyValue(ref _description, value);
            }
        }

        public string Code
        {
            get
            {
                return GetPropertyValue_Fast(_code);
            }
            set
            {
                SetPropertyValue(ref _code, value);
            }
        }
        /// <summary>
        /// Grid display forms: "X" when set, an empty string when not.
        /// </summary>
        public string IsMedX
        {
            get
            {
                bool result = GetPropertyValue_Fast(_isMed);
                return result ? "X" : "";
            }
        }
        public string PromptX
        {
            get
            {
                bool result = GetPropertyValue_Fast(_prompt);
                return result ? "X" : "";
            }
        }
        public bool IsMed
        {
            get
            {
                return GetPropertyValue_Fast(_isMed);
            }
            set
            {
                SetPropertyValue(ref _isMed, value);
            }
        }

        public bool Prompt
        {
            get
            {
                return GetPropertyValue_Fast(_prompt);
            }
            set
            {
                SetPropertyValue(ref _prompt, value);
            }
        }


        #region BusinessBase<Intervention> Implementations

        protected override object GetIdValue()
        {
            return _guid;
        }

        public Guid GUID
        {
            get
            {
                return _guid;
            }
        }


        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// The center is set straight on the field without change tracking; it is not exposed for
        /// change afterwards.
        /// </summary>
        internal static Intervention CreateChild(Guid assistedLivingCenterGUID)
        {
            Intervention result = DataPortal.Create<Intervention>();
            result.MarkAsChild();
            result._alcGUID = assistedLivingCenterGUID;

            return result;
        }
        #endregion

        #region DataPortal partial methods
        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Includes the version so a round-tripped object still passes the concurrency check on
        /// save.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState); 
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState); 
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState); 
            GetOrSet(info, "_description", ref _description, getState); 
            GetOrSet(info, "_number", ref _number, getState); 
            GetOrSet(info, "_isMed", ref _isMed, getState); 
            GetOrSet(info, "_prompt", ref _prompt, getState); 
            GetOrSet(info, "_code", ref _code, getState); 
        }
        #endregion

    }
}
