/*
 * Maps one row of tblOrderTemplate to an editable business object that links a treatment to an
 * order template category and carries a title. NHibernate reads and writes the private fields
 * directly through the mapping attributes, while the property setters go through SetPropertyValue.
 * Instances come from Get, which fetches by id through the data portal, or from CreateChild, which
 * checks the EditOrderLibrary right and returns a child for an owning list. RegisterState lists
 * the fields the mobile formatter carries.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    [Class(Table = "tblOrderTemplate", Lazy = false)]
    public class OrderTemplate : BusinessBase<OrderTemplate>
    {
        public OrderTemplate()
        { /* Require use of factory method */ }


        /// <summary>
        /// NHibernate's guid.comb generator supplies the key when the row is inserted.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;
        public Guid GUID
        {
            get { return _GUID; }
        }

        [Property(Column = "CategoryGUID", Type = "Guid", Access = "field")]
        private Guid _categoryGUID;
        /// <summary>
        /// The setters are internal, so only code in this assembly, such as OrderTemplates.Add,
        /// sets the category and treatment links.
        /// </summary>
        public Guid CategoryGUID
        {
            get { return _categoryGUID; }
            internal set { SetPropertyValue(ref _categoryGUID, value, "CategoryGUID", false); }
        }

        [Property(Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        private Guid _treatmentGUID;
        public Guid TreatmentGUID
        {
            get { return _treatmentGUID; }
            internal set { SetPropertyValue(ref _treatmentGUID, value, "TreatmentGUID", false); }
        }

        [Property(Column = "OrderTitle", Type = "String", Length = 200, Access = "field", NotNull = false)]
        private string _orderTitle;
        public string Title
        {
            get { return _orderTitle; }
            set { SetPropertyValue(ref _orderTitle, value); }
        }
        /// <summary>
        /// Has no column mapping and no property; it is only carried through RegisterState.
        /// </summary>
        private string _categoryName;
        protected override object GetIdValue()
        {
            return _GUID;
        }

        protected override void AddBusinessRules()
        {
        }


        public static OrderTemplate Get(Guid id)
        {
            return DataPortal.Fetch<OrderTemplate>(new IdentityCriteria(typeof(OrderTemplate), id));
        }

        internal static OrderTemplate CreateChild()
        {
			// The right is checked before the data portal is asked to create the object.
			CheckAllowed(SecurityRight.EditOrderLibrary);

			OrderTemplate obj = DataPortal.Create<OrderTemplate>();
			obj.MarkAsChild();
            return obj;
        }


        protected override void DataPortal_Create()
        {
            //nothing yet
        }

        #region MobileFormatter (state management)

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_categoryGUID", ref _categoryGUID, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_orderTitle", ref _orderTitle, getState);
            GetOrSet(info, "_categoryName", ref _categoryName, getState);
        }

        #endregion //MobileFormatter

    }
}
