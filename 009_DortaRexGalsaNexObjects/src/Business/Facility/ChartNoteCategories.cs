/*
 * Editable list of chart note categories for one assisted living center. Get fetches the center's
 * categories ordered by SeqNo and then by title, optionally leaving out those flagged deleted. It
 * also remembers the center GUID, so Add and AddNewCore create children already tied to that
 * center. The string indexer looks a category up by title.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    [Serializable]
    public class ChartNoteCategories : BusinessListBase<ChartNoteCategories, ChartNoteCategory>
    {
        /// <summary>
        /// Set only by Get and carried through RegisterState. On a list not obtained through Get,
        /// new children get the default Guid as their center.
        /// </summary>
        private Guid _assistedLivingCenterGUID;

        #region Overrides
        public ChartNoteCategory Add()
        {
            // Goes through AddNewCore, so the new category is created with the stored center and
            // appended before it is returned.
            return (ChartNoteCategory)AddNewCore();
        }

        protected override object AddNewCore()
        {
            ChartNoteCategory item = ChartNoteCategory.CreateChild(_assistedLivingCenterGUID);
            Add(item);
            return item;
        }

        public ChartNoteCategory this[string title]
        {
            // Linear search using ordinal, case-sensitive string equality. It returns null when no
            // title matches, and the first match when titles repeat.
            get { return this.FirstOrDefault(item => item.CategoryTitle == title); }
        }
        #endregion

        #region Constructors
        private ChartNoteCategories()
        {   /* Require use of factory methods */
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        public static ChartNoteCategories Get(Guid assistedLivingCenterGuid, bool activeOnly)
        {
            var criteria = new ListCriteria(typeof(ChartNoteCategories))
                {
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                    Sorting = ExtraFilter.SortBy(Columns.SeqNo).
                               ThenBy(Columns.CategoryTitle)
                };
            // Active means IsDeleted equals 0. Without this flag, categories marked deleted are
            // included too.
            if (activeOnly)
            {
                criteria.Filter = ExtraFilter.And(criteria.Filter, ExtraFilter.Equals("IsDeleted", 0));
            }
            var result = DataPortal.Fetch<ChartNoteCategories>(criteria);
            // Stored after the fetch so that later Add calls stamp new categories with this
            // center.
            result._assistedLivingCenterGUID = assistedLivingCenterGuid;
            return result;
        }
        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
        }
    }

}
