using System;
using System.Collections.Generic;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// An order text under an information category with its display and print settings, mapped to
    /// tblInfoCategoryValue.
    /// </summary>
    [Serializable]
    [NHibernate.Mapping.Attributes.ClassAttribute(Table = "tblInfoCategoryValue", Lazy = false)]
    public class InfoCategoryValue : BusinessBase<InfoCategoryValue>
    {
        [NHibernate.Mapping.Attributes.IdAttribute(0, Name = "_GUID", 
            Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", 
            Access = "field")]
        [NHibernate.Mapping.Attributes.GeneratorAttribute(1, Class = "guid.comb")]
        private Guid _GUID;

        [NHibernate.Mapping.Attributes.PropertyAttribute(
            Column = "CategoryGUID", Type = "Guid", Access = "field")]
        private Guid _categoryGUID;
        /// <summary>
        /// Not mapped; filled by InfoCategories.GetValues, Add or SetCategory, and empty after a
        /// plain fetch otherwise.
        /// </summary>
        private string _categoryName;
        /// <summary>
        /// UI-only marker, not mapped; drives FlagPicture.
        /// </summary>
        private bool _flag;

        [NHibernate.Mapping.Attributes.PropertyAttribute(
            Column = "ShowInMedPass", Type = "Boolean", Access = "field")]
        private bool _showInMedPass;

        [NHibernate.Mapping.Attributes.PropertyAttribute(Column = "PrintOnMAR", Type = "Boolean", Access = "field")]
        private bool _printOnMAR;
        
        [NHibernate.Mapping.Attributes.PropertyAttribute(
            Column = "OrderText", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _orderText = string.Empty;

        /// <summary>
        /// Defaults to true, so new values print on PO until cleared.
        /// </summary>
        [NHibernate.Mapping.Attributes.PropertyAttribute(Column = "PrintOnPO", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _printOnPO = true;

        #region Default Constructor
        public InfoCategoryValue()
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

        /// <summary>
        /// Category can be set only before the first save; an existing value throws.
        /// </summary>
        public void SetCategory(InfoCategory category)
        {
            if (!IsNew)
                throw new InvalidOperationException("Cannot change category on an existing info order");

            _categoryGUID = category.GUID;
            _categoryName = category.CategoryName;
        }

        public Guid CategoryGUID
        {
            get
            {
                return _categoryGUID;
            }
            // Sets the GUID directly without change tracking, unlike the mapped settings below.
            internal set
            {
                _categoryGUID = value;
            }
        }

        public string OrderText
        {
            get
            {
                return _orderText;
            }
            set
            {
                SetPropertyValue(ref _orderText, value);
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
                _categoryName = value;
            }
        }

        public bool Flag
        {
            get
            {
                return _flag;
            }
            set
            {
                _flag = value;
            }
        }

        public System.Drawing.Image FlagPicture
        {
            get
            {
                if (Flag)
                    return GalsaNex.Objects.Properties.Resources.Flag;
                else
                    return null;
            }
        }

        #endregion


        #region BusinessBase<InfoCategoryValue> Implementations

        protected override object GetIdValue()
        {
            return this._GUID;
        }

        public bool ShowInMedPass
        {
            get
            {
                return GetPropertyValue_Fast(_showInMedPass);
            }
            set
            {
                SetPropertyValue(ref _showInMedPass, value);
            }
        }

        public bool PrintOnMAR
        {
            get
            {
                return GetPropertyValue_Fast(_printOnMAR);
            }
            set
            {
                SetPropertyValue(ref _printOnMAR, value);
            }
        }

        public bool PrintOnPO
        {
            get
            {
                return GetPropertyValue_Fast(_printOnPO);
            }
            set
            {
                SetPropertyValue(ref _printOnPO, value);
            }
        }

        /// <summary>
        /// Lists enabled outputs in a fixed order, for example MAR and PO on gives "MAR, PO"; none
        /// gives an empty string.
        /// </summary>
        public string Settings
        {
            get
            {
                List<string> visible = new List<string>();
                if (_printOnMAR)
                    visible.Add("MAR");
                if (_showInMedPass)
                    visible.Add("Med Pass");
                if (_printOnPO)
                    visible.Add("PO");

                return String.Join(", ", visible.ToArray());
            }
        }

        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Factory Methods


        /// <summary>
        /// Requires the server configuration right before creating.
        /// </summary>
        internal static InfoCategoryValue CreateChild()
        {
            CheckAllowed(global::GalsaNex.Security.SecurityRight.EditInfoLibrary);

            InfoCategoryValue result = DataPortal.Create<InfoCategoryValue>();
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
            GetOrSet(info, "_categoryGUID", ref _categoryGUID, getState);
            GetOrSet(info, "_orderText", ref _orderText, getState);
            GetOrSet(info, "_categoryName", ref _categoryName, getState);
            GetOrSet(info, "_flag", ref _flag, getState);
            GetOrSet(info, "_showInMedPass", ref _showInMedPass, getState);
            GetOrSet(info, "_printOnMAR", ref _printOnMAR, getState);
            GetOrSet(info, "_printOnPO", ref _printOnPO, getState);
        }
        #endregion

    }
}
