/*
 * Holds the editable body locations of one assisted living center and keeps their sort order. Get
 * fetches a center's rows sorted by sort order and remembers the center Guid. AddNewCore stamps
 * that Guid on every new item, together with a sort order one past the current maximum. MoveItem
 * swaps an item's sort order with its nearest neighbour in the chosen direction; the list itself
 * is not re-sorted.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Offline;
using Math = System.Math;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
    /// A BodyLocationList object
    /// </summary>
    [Serializable, OfflineClass(PreferFetchLocal = true)]
    public class BodyLocations : BusinessListBase<BodyLocations, BodyLocation>
    {
        #region Data Members
        /// <summary>
        /// Set by Get after the fetch and carried by RegisterState. New items take their center
        /// from this field, so it must be set before Add is called.
        /// </summary>
        private Guid _alcGUID;
        #endregion
        

        #region Properties


        #endregion

        #region Factory Methods

        public BodyLocation Add()
        {
            return (BodyLocation)AddNewCore();
        }
        protected override object AddNewCore()
        {
            var newItem = BodyLocation.CreateChild(_alcGUID);
            // Starting at 0 means an empty list, or one whose orders are all 0 or below, gives the
            // new item 1. Orders 1, 3, 7 give 8.
            var newOrder = 0;

            foreach (var item in this)
            {
                newOrder = Math.Max(newOrder, item.SortOrder);
            }
            newItem.SortOrder = newOrder + 1;
            Add(newItem);

            return newItem;
        }

        public void MoveItem(BodyLocation item, int direction)
        {
            // The sentinel guarantees any real neighbour beats it. A positive direction looks for
            // the smallest order above the item; zero or negative looks for the largest order
            // below.
            int nextOrder = direction > 0 ? int.MaxValue : int.MinValue;
            BodyLocation nextItem = null;
            foreach (var i in this)
            {
                if (direction > 0)
                {
                    // Strict comparisons skip items with the same order as the one being moved, so
                    // duplicates never swap with each other.
                    if (i.SortOrder > item.SortOrder && i.SortOrder < nextOrder)
                    {
                        nextOrder = i.SortOrder;
                        nextItem = i;
                    }
                }
                else
                {
                    if (i.SortOrder < item.SortOrder && i.SortOrder > nextOrder)
                    {
                        nextOrder = i.SortOrder;
                        nextItem = i;
                    }
                }
            }

            // With no neighbour the item is already first or last, and nothing changes. Example:
            // with orders 1, 3, 7, moving the item at 3 with a negative direction swaps it with 1,
            // leaving it at 1 and the other item at 3.
            if (nextItem != null)
            {
                var tmpOrder = item.SortOrder;
                item.SortOrder = nextItem.SortOrder;
                nextItem.SortOrder = tmpOrder;
            }
        }

        private BodyLocations()	
        {
            /* require use of factory methods */
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static BodyLocations Get(Guid assistedLivingCenterGuid)
        {
            var retVal = DataPortal.Fetch<BodyLocations>(
                new ListCriteria(typeof(BodyLocations))
                {
                    Sorting = ExtraFilter.SortBy(Columns.BodyLocationSortOrder, SortOrder.Ascending),
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
                });
            // This must follow the fetch because the portal returns a new instance. AddNewCore
            // relies on this value.
            retVal._alcGUID = assistedLivingCenterGuid;
            return retVal;
        }
        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
