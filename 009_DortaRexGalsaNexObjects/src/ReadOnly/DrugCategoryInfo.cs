/*
 * Holds one drug category as a read-only record, with an optional parent id that lets categories
 * nest under one another. DrugCategoryList creates instances through the public constructor from
 * stored-procedure rows. Id, Key, FullTitle and DisplayTitle are all derived from the category id
 * and name, giving the same data under the member names that IKeyValueItem consumers read. The
 * category id is the identity, and RegisterState carries all five fields, including the nullable
 * parent.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using NHibernate.Linq;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DrugCategoryInfo : ReadOnlyBase<DrugCategoryInfo>, IKeyValueItem
    {
        private int _categoryId;
        private string _categoryName;
        private int _sortOrder;
        /// <summary>
        /// Null means the category has no parent; DrugCategoryList passes null when the column is
        /// NULL.
        /// </summary>
        private int? _parentCategoryId;
        private string _abbreviatedCategoryName;

        /// <summary>
        /// Id returns the same value as CategoryId, and FullTitle returns the same value as
        /// CategoryName.
        /// </summary>
        public int Id { get { return CategoryId; } }
        public string FullTitle { get { return CategoryName; } }

        /// <summary>
        /// The drug category Id.
        /// </summary>
        public int CategoryId { get { return _categoryId; } }

        /// <summary>
        /// The name of the category e.g. 'Calcium Channel Blockers'.
        /// </summary>
        public string CategoryName { get { return _categoryName; } }

        /// <summary>
        /// Sort order.
        /// </summary>
        public int SortOrder { get { return _sortOrder; } }

        public int? ParentCategoryId { get { return _parentCategoryId; } }

        /// <summary>
        /// The abbreviated category name.
        /// </summary>
        public string AbbreviatedCategoryName { get { return _abbreviatedCategoryName; } }

        /// <summary>
        /// The category id is the identity value given to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return CategoryId;
        }

        private DrugCategoryInfo() { }

        /// <summary>
        /// The parameter named abbreviatedClassName is stored as the abbreviated category name.
        /// </summary>
        public DrugCategoryInfo(int categoryId, string categoryName, int sortOrder, int? parentCategoryId, string abbreviatedClassName)
        {
            _categoryId = categoryId;
            _categoryName = categoryName;
            _sortOrder = sortOrder;

            // A nullable field already defaults to null, so skipping the assignment when there is
            // no value has the same result as assigning it.
            if (parentCategoryId.HasValue)
                this._parentCategoryId = parentCategoryId;

            _abbreviatedCategoryName = abbreviatedClassName;

        }

        /// <summary>
        /// Key is the category id as a string; for example, category 12 gives "12".
        /// </summary>
        public string Key
        {
            get { return _categoryId.ToString(); }
        }

        /// <summary>
        /// DisplayTitle is the full category name, not the abbreviated one.
        /// </summary>
        public string DisplayTitle
        {
            get { return _categoryName; }
        }

        /// <summary>
        /// The nullable parent id is registered as well, so a top-level category stays null after
        /// serialization.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _categoryId), ref _categoryId, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _categoryName), ref _categoryName, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _sortOrder), ref _sortOrder, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _parentCategoryId), ref _parentCategoryId, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _abbreviatedCategoryName), ref _abbreviatedCategoryName, getState);
        }
    }
}
