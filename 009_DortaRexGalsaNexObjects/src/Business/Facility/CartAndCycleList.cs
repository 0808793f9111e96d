/*
 * Holds the medication carts of one assisted living center, fetched through the data portal. Items
 * can be edited, but the list itself blocks adding and removing.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    [Serializable]
    public class CartAndCycleList : BusinessListBase<CartAndCycleList, CartAndCycle>
    {
        #region Constructors
        private CartAndCycleList() /* Require Use of factory methods */
        {
            AllowEdit = true;
            AllowNew = false;
            AllowRemove = false;
        }

        /// <summary>
        /// Both conditions must hold: the center GUID matches, and CartGroup equals the Med enum
        /// member's name as a string. Results are sorted by CartName. A center with no such carts
        /// yields an empty list.
        /// </summary>
        public static CartAndCycleList Get(Guid assistedLivingCenterGuid)
        {
            return DataPortal.Fetch<CartAndCycleList>(
                new ListCriteria(typeof(CartAndCycleList))
                {
                    Filter = ExtraFilter.And(
                        ExtraFilter.Equals("AssistedLivingCenterGUID", assistedLivingCenterGuid),
                        ExtraFilter.Equals("CartGroup", CartGroup.Med.ToString())),
                    Sorting = ExtraFilter.SortBy(Columns.CartName)
                }
            );
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Registers only the base state, since this list declares no fields of its own.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
