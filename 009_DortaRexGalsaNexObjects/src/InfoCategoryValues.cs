using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;


namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Editable list of category values; built through Create or GetList.
    /// </summary>
    [Serializable()]
    public class InfoCategoryValues : BusinessListBase<InfoCategoryValues, InfoCategoryValue>
    {
        #region Constructors
        private InfoCategoryValues()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }
        #endregion

        public static InfoCategoryValues Create()
        {
            return new InfoCategoryValues();
        }

        #region Methods

        // As InfoCategories: a new value is a child of the list, so a removal deletes it at save.
        protected override object AddNewCore()
        {
            InfoCategoryValue item = InfoCategoryValue.CreateChild();
            Add(item);
            return item;
        }

        /// <summary>
        /// Copies the category's GUID and name at add time; renaming the category later does not
        /// update this value.
        /// </summary>
        public InfoCategoryValue Add(InfoCategory category, string text)
        {
            InfoCategoryValue result = AddNew();
            result.CategoryGUID = category.GUID;
            result.CategoryName = category.CategoryName;
            result.OrderText = text;
            return result;
        }
        #endregion

        #region  Factory Methods 

        /// <summary>
        /// Fetches values whose category is in the given set; callers skip this for an empty array,
        /// as GetValues does.
        /// </summary>
        public static InfoCategoryValues GetList(Guid[] guids)
        {
            return DataPortal.Fetch<InfoCategoryValues>(new ListCriteria(typeof(InfoCategoryValues))
            {
                Filter = ExtraFilter.In("CategoryGUID", guids),
            });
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
