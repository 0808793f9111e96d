using System;
using System.Collections;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// The first part of sorting a list view.  Used with the Controls.ControlUtils.HandleColumnClick method.
    /// </summary>
    /// <remarks>
    /// This class is placed with Controls.Util because it is a SHELL class that expects specific logic to be in a subclass.  The subclass must
    /// override the CustomCompareTo method to handle all cases.  It SHOULD NOT be placed under DortaRex.GalsaNex.Util because all GalsaNex users
    /// must implement their own versions it (because we dont know all possible scenarios).
    /// </remarks>
    internal abstract class BaseListViewSorterer<TEntity> : IComparer where TEntity : class
    {
        #region Private fields ...

        /// <summary>
        /// Index into SubItems for the text fallback, also passed through to CustomCompareTo.
        /// </summary>
        private readonly int _columnIndex;
        private readonly SortOrder _sortOrder;

        #endregion

        #region Construct / Destruct

        protected BaseListViewSorterer(int columnIndex, SortOrder sortOrder)
        {
            _columnIndex = columnIndex;
            _sortOrder = sortOrder;
        }

        #endregion

        #region Public Methods

        #region IComparer Members

        /// <summary>
        /// Items must be ListViewItems or the casts throw InvalidCastException. A Tag that is not a
        /// TEntity reaches CustomCompareTo as null, so overrides must accept null entities.
        /// </summary>
        public int Compare(object x, object y)
        {
            var itm1 = (ListViewItem)x;
            if (itm1 == null) throw new ArgumentNullException("x");

            var itm2 = (ListViewItem)y;
            if (itm2 == null) throw new ArgumentNullException("y");

            var entity1 = itm1.Tag as TEntity;
            var entity2 = itm2.Tag as TEntity;

            // Any order other than Ascending, including None, sorts descending.
            var ascending = _sortOrder == SortOrder.Ascending ? 1 : -1;

            int iResult;
            // When the override declines, items compare by this column's sub-item text, ordinal
            // and case-insensitive. An item without that sub-item throws.
            if (CustomCompareTo(entity1, entity2, _columnIndex, out iResult))
            {
                return iResult * ascending;
            }

            //
            // fallback to string sort
            return String.Compare(itm1.SubItems[_columnIndex].Text, itm2.SubItems[_columnIndex].Text, StringComparison.OrdinalIgnoreCase) * ascending;
        }


        #endregion
        #endregion

        #region Protected/Abstract Methods

        /// <summary>
        ///   Since it's so generic, the individual implementation of the comparer must override this method to actually do the comparison.
        /// </summary>
        /// <param name="x">The first entity</param>
        /// <param name="y">The second entity</param>
        /// <param name="columnIndex">The index of the column where the data can be found</param>
        /// <param name="result">the result of the comparison.  Use a positive number to determine X > Y, negative number to determine X < Y, 0 for equal</param>
        /// <returns>True if handled, false if you wish the logic to fallback to string comparison instead</returns>
        protected abstract bool CustomCompareTo(TEntity x, TEntity y, int columnIndex, out int result);

        #endregion
    }
}
