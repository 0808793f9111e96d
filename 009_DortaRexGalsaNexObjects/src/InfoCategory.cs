using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// An information category mapped to tblInfoCategory; the GUID is assigned by NHibernate's comb
    /// generator on save.
    /// </summary>
    [Serializable]
    [NHibernate.Mapping.Attributes.ClassAttribute(Table = "tblInfoCategory", Lazy = false)]
    public class InfoCategory : BusinessBase<InfoCategory>
    {
        /// <summary>
        /// An empty GUID marks the row as unsaved, so inserts happen only while this is still
        /// empty.
        /// </summary>
        [NHibernate.Mapping.Attributes.IdAttribute(0, Name = "_GUID", 
            Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", 
            Access = "field")]
        [NHibernate.Mapping.Attributes.GeneratorAttribute(1, Class = "guid.comb")]
        private Guid _GUID;

        [NHibernate.Mapping.Attributes.PropertyAttribute(
            Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _assistedLivingCenterGUID;

        /// <summary>
        /// Column allows 50 characters; longer names are not cut here.
        /// </summary>
        [NHibernate.Mapping.Attributes.PropertyAttribute(
            Column = "CategoryName", Type = "String", Length=50, Access = "field", NotNull = false)]
        private string _categoryName = string.Empty;

        #region Default Constructor
        public InfoCategory()
        { /* Empty */ }
        #endregion

        #region Properties

        public Guid GUID
        {
            get
            {
                return this._GUID;
            }
        }
        public Guid AssistedLivingCenterGUID
        {
            get
            {
                return _assistedLivingCenterGUID;
            }
            internal set
            {
                SetPropertyValue(ref _assistedLivingCenterGUID, value);
            }
        }
        public string CategoryName
        {
            get
            {
                return _categoryName;
            }
            set
            {
                // Raises change notification under the property name.
                SetPropertyValue(ref _categoryName, value, "CategoryName");
            }
        }
        #endregion


        #region BusinessBase<InfoCategory> Implementations

        protected override object GetIdValue()
        {
            return this._GUID;
        }

        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Factory Methods


        /// <summary>
        /// Requires the server configuration right; fails before anything is created otherwise.
        /// </summary>
        internal static InfoCategory CreateChild()
        {
            CheckAllowed(global::GalsaNex.Security.SecurityRight.EditInfoLibrary);

            InfoCategory result = DataPortal.Create<InfoCategory>();
            result.MarkAsChild();

            return result;
        }
        #endregion

        #region DataPortal partial methods
        protected override void DataPortal_Create()
        {
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref this._GUID, getState); 
            GetOrSet(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
            GetOrSet(info, "_categoryName", ref _categoryName, getState);
        }
        #endregion

    }
}
