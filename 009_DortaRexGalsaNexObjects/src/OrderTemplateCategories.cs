/*
 * Holds the order template categories of one assisted living center within one category group,
 * fetched in SeqNo order and then by name. After fetching, Get stores the center and group on the
 * list, and AddNewCore uses them so each new category is created as a child already tied to that
 * center and group. Both values are also registered for the mobile formatter, so a transferred
 * list keeps creating matching items.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    public class OrderTemplateCategories : BusinessListBase<OrderTemplateCategories, OrderTemplateCategory>
    {
        #region Business Methods
        /// <summary>
        /// Returns the new item typed; AddNewCore has already added it to the list.
        /// </summary>
        public OrderTemplateCategory Add()
        {
            return (OrderTemplateCategory)AddNewCore();
        }

        protected override object AddNewCore()
        {
            var item = OrderTemplateCategory.CreateChild(_alcGUID, _group);
            Add(item);
            return item;
        }

        /// <summary>
        /// Sets the given name, group and center on the new item, replacing the values it was
        /// created with. The item may therefore belong to a different center than the list's
        /// filter.
        /// </summary>
        public OrderTemplateCategory Add(Guid alcGuid, string name, OrderTemplateCategoryGroup category)
        {
			OrderTemplateCategory obj = AddNew();
            obj.CategoryName = name;
            obj.CategoryGroup = category.AsString();
            obj.AssistedLivingCenterGUID = alcGuid;
			return obj;
		}

        /// <summary>
        /// Linear search using ordinal, case-sensitive string equality. Returns the first category
        /// with that name, or null if none matches.
        /// </summary>
        public OrderTemplateCategory this[string name]
		{
			get
			{
                foreach (OrderTemplateCategory category in this)
                {
					if (category.CategoryName == name)
					{
                        return category;
					}
				}
			
                return null;
			}
		}
        #endregion

        private Guid _alcGUID;
        private OrderTemplateCategoryGroup _group;

        #region Constructors

		private OrderTemplateCategories()
		{
			AllowEdit = true;
			AllowNew = true;
			AllowRemove = true;
		}
        #endregion

        #region Public Methods

        /// <summary>
        /// The group filter uses category.ToString(), while saved items get AsString(). Both give
        /// the enum member name, so fetched and created rows agree.
        /// </summary>
        public static OrderTemplateCategories Get(Guid assistedLivingCenterGuid, OrderTemplateCategoryGroup category)
        {
            var list = DataPortal.Fetch<OrderTemplateCategories>(
                new ListCriteria(typeof (OrderTemplateCategories))
                {
                    Sorting = ExtraFilter.SortBy(Columns.tblOrderTemplateCategory__SeqNo)
                        .ThenBy(Columns.tblOrderTemplateCategory__CategoryName),
                    Filter = ExtraFilter.And(ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                        ExtraFilter.Equals("CategoryGroup", category.ToString()))
                });
            list._alcGUID = assistedLivingCenterGuid;
            list._group = category;
            return list;
        }

        #endregion

        #region MobileFormatter (state management)

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_group", ref _group, getState);
        }

        #endregion //MobileFormatter
    }

    /// <summary>
    /// AsString returns the same text as ToString for every value: the two named cases spell out
    /// their member names, and any other value falls through to ToString.
    /// </summary>
    public static class OrderTemplateCategoryGroupExt
    {
        public static string AsString(this OrderTemplateCategoryGroup category)
        {
            switch (category)
            {
                case OrderTemplateCategoryGroup.Order:
                    return "Order";
                case OrderTemplateCategoryGroup.ADL:
                    return "ADL";
            }

            return category.ToString();
        }
    }
}
