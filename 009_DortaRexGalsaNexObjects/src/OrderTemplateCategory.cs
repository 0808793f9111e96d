/*
 * Maps a row of tblOrderTemplateCategory: a named, ordered category in one group for one assisted
 * living center, owning a list of order templates. The templates are not loaded with the category;
 * Templates fetches them by this category's GUID on first read and caches them. A Saved event from
 * the cached list drops the cache, so the next read fetches a fresh list. CreateChild, called by
 * OrderTemplateCategories, checks the EditOrderLibrary right and presets the center and group.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using SavedEventArgs = DortaRex.GalsaNex.Core.CSLACore.SavedEventArgs;
using NHibernate.Mapping.Attributes;
using GalsaNex.Security;


namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    [Class(Table = "tblOrderTemplateCategory", Lazy = false)]
    public class OrderTemplateCategory : BusinessBase<OrderTemplateCategory>
    {
        public OrderTemplateCategory()
        { /* require use of factory method */ }

        /// <summary>
        /// NHibernate's guid.comb generator supplies this key on insert, and Templates uses it as
        /// the fetch filter.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;
        public Guid GUID
        {
            get { return _GUID; }
        }

        [Property(Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _assistedLivingCenterGUID;
        public Guid AssistedLivingCenterGUID
        {
            get { return GetPropertyValue_Fast(_assistedLivingCenterGUID); }
            internal set { SetPropertyValue(ref _assistedLivingCenterGUID, value, "AssistedLivingCenterGUID", false); }
        }

        [Property(Column = "CategoryName", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _categoryName = string.Empty;

        public string CategoryName
        {
            get { return GetPropertyValue_Fast(_categoryName); }
            set { SetPropertyValue(ref _categoryName, value); }
        }

        /// <summary>
        /// Holds the group as text from AsString, not as the enum, which matches the string filter
        /// in OrderTemplateCategories.Get.
        /// </summary>
        [Property(Column = "CategoryGroup", Type = "String", Length = 50, Access = "field", NotNull = false)]
        private string _categoryGroup;
        public string CategoryGroup
        {
            get { return GetPropertyValue_Fast(_categoryGroup); }
            set { SetPropertyValue(ref _categoryGroup, value); }
        
        }

        protected override object GetIdValue()
        {
            return _GUID;
        }

        protected override void AddBusinessRules()
        {
        }

        private OrderTemplates _templates;
        /// <summary>
        /// Fetches on first read and subscribes to the list's Saved event, so this category learns
        /// when the list has been saved and can drop it.
        /// </summary>
        public OrderTemplates Templates
        {
            get
            {
                if (_templates == null)
                {
                    _templates = OrderTemplates.GetList(this.GUID);
                    _templates.Saved += _templates_Saved;
                }
                return _templates;
            }
        }

        [Property(Column = "SeqNo", Type = "Int32", Access = "field", NotNull = true)]
        private int _seqNo;
        /// <summary>
        /// Sorts categories in OrderTemplateCategories.Get, ahead of the name. The column may not
        /// be null, and a new category starts at 0.
        /// </summary>
        public int SeqNo
        {
            get { return _seqNo; }
            set { SetPropertyValue(ref _seqNo, value); }
        }

        /// <summary>
        /// Drops the cached list without unsubscribing; a list dropped here still raises the saved
        /// handler, which then unsubscribes from that list and keeps any newer cached list.
        /// </summary>
        public void ResetTemplates()
        {
            _templates = null;
        }

        /// <summary>
        /// Unsubscribes from whichever list raised the event, so an old list stops calling back.
        /// The cache is cleared only when the sender is still the cached list, which leaves any
        /// newer list in place.
        /// </summary>
        private void _templates_Saved(object sender, SavedEventArgs e)
        {
            OrderTemplates savedList = sender as OrderTemplates;
            if (savedList != null)
                savedList.Saved -= _templates_Saved;
            if (ReferenceEquals(sender, _templates))
                ResetTemplates();
        }
        /// <summary>
        /// Checks the right before creating, marks the object as a child of the owning list, and
        /// stores the group as its AsString text.
        /// </summary>
        internal static OrderTemplateCategory CreateChild(Guid assistedLivingCenterGUID, OrderTemplateCategoryGroup group)
        {
			CheckAllowed(SecurityRight.EditOrderLibrary);

			OrderTemplateCategory obj = DataPortal.Create<OrderTemplateCategory>();
			obj.MarkAsChild();
			obj.AssistedLivingCenterGUID = assistedLivingCenterGUID;
            obj.CategoryGroup = group.AsString();
            return obj;
        }

        protected override void DataPortal_Create()
        {
            //Nothing yet
        }

        #region MobileFormatter (state management)

        /// <summary>
        /// _templates is carried too, so a transferred category keeps any list it has loaded
        /// instead of fetching it again.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
            GetOrSet(info, "_categoryName", ref _categoryName, getState);
            GetOrSet(info, "_categoryGroup", ref _categoryGroup, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
            GetOrSet(info, "_templates", ref _templates, getState);
        }

        #endregion //MobileFormatter
    }
}
