using System;
using System.Linq;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;


namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Editable list of information categories for one assisted living center.
    /// </summary>
    [Serializable()]
    public class InfoCategories : BusinessListBase<InfoCategories, InfoCategory>
    {
        #region Constructors
        public InfoCategories()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }
        #endregion

        #region Methods

        // A new category is a child of the list (CreateChild), so a removal deletes it at save as it does a fetched one.
        protected override object AddNewCore()
        {
            InfoCategory item = InfoCategory.CreateChild();
            Add(item);
            return item;
        }

        /// <summary>
        /// Name is not checked for uniqueness; the name indexer returns only the first match.
        /// </summary>
        public InfoCategory Add(Guid alcGuid, string name)
        {
            InfoCategory result = base.AddNew();
            result.CategoryName = name;
            result.AssistedLivingCenterGUID = alcGuid;
            return result;
        }
        #endregion

        /// <summary>
        /// Exact, case-sensitive comparison; returns null when no category has that name.
        /// </summary>
        public InfoCategory this[string name]
        {
            get
            {
                foreach (InfoCategory category in this)
                    if (category.CategoryName == name)
                        return category;

                return null;
            }
        }
        #region  Factory Methods 

        /// <summary>
        /// Sorted by name ascending.
        /// </summary>
        public static InfoCategories Get(Guid assistedLivingCenterGuid)
        {
            ListCriteria c = new ListCriteria(typeof(InfoCategories));
            c.Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid);
            c.Sorting = ExtraFilter.SortBy(Columns.CategoryName, DortaRex.GalsaNex.Core.Sql.Filtration.SortOrder.Ascending);

            return DataPortal.Fetch<InfoCategories>(c);
        }

        /// <summary>
        /// Loads the values of every category in this list and copies each category's name onto its
        /// values, since the name is not stored with the value.
        /// </summary>
        public InfoCategoryValues GetValues()
        {
            // An empty list returns an empty collection without querying.
            if (this.Count == 0)
                return InfoCategoryValues.Create();

            InfoCategoryValues result = InfoCategoryValues.GetList(this.Select(x => x.GUID).ToArray());
            foreach (InfoCategoryValue item in result)
            {
                InfoCategory category = null;
                foreach (InfoCategory candidate in this)
                    if (candidate.GUID == item.CategoryGUID)
                    {
                        category = candidate;
                        break;
                    }
                // Assumes every returned value belongs to a category in this list, which the GUID
                // filter above provides.
                item.CategoryName = category.CategoryName;
            }

            return result;
        }
        #endregion

        #region Mobile object overrides
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion
    }
}
