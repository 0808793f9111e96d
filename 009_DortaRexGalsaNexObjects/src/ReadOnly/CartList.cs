/*
 * Holds the read-only list of CartInfo rows for one assisted living center and cart group. Get
 * builds a SecureListCriteria that filters on center and group, sorts by name and may prefer a
 * local fetch, then hands it to the data portal. DataPortal_Fetch checks that the logged-in user
 * is allowed for the criteria's organization before the base class loads the rows. The two Find
 * methods then search the loaded rows in list order.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System.Data.SqlTypes;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Name/value pair list of carts.
    /// </summary>
    [Serializable()]
    public class CartList : ValmenexHibernateROBusinessListBase<CartList, CartInfo>
    {
        /// <summary>
        /// Private, so instances come through DataPortal.Fetch in Get rather than through new.
        /// </summary>
        private CartList()
        { }

        #region Data Access

        /// <summary>
        /// Loads the list from the database.
        /// </summary>
        /// <param name="criteria"></param>
        protected override void DataPortal_Fetch(object criteria)
        {
            // Any other criteria type makes this cast throw InvalidCastException. The permission
            // check runs before anything is loaded, so a user who is not allowed gets no rows.
            SecureListCriteria securityCriteria = (SecureListCriteria)criteria;
            ServerSecurityHelper.CheckUserAllowedByGUID(UserIdentity.LoggedInUser, securityCriteria.OrganizationGuid);
            base.DataPortal_Fetch(securityCriteria);
        }

        #endregion

        #region Non User functions
        
        /// <summary>
        /// Get the cart list.
        /// </summary>
        /// <param name="alcGuid">Guid of assisted living center.</param>
        /// <param name="group">Group of the carts to return.</param>
        /// <param name="fetchLocal">Prefer fetching locally if true.</param>
        /// <returns></returns>
        internal static CartList Get(Guid alcGuid, CartGroup group, bool fetchLocal)
        {
            // The center Guid is passed both to the criteria constructor and to the
            // AssistedLivingCenterGuid filter. The group is compared as its enum name text, the
            // same form that CartInfo.CartGroup parses back. Rows are sorted by name.
            var criteria = new SecureListCriteria(typeof(CartList), alcGuid)
            {
                PreferFetchLocal = fetchLocal,
                Filter = ExtraFilter.And(
                ExtraFilter.Equals("AssistedLivingCenterGuid", alcGuid),
                ExtraFilter.Equals("CartGroup", group.ToString())),
                Sorting = ExtraFilter.SortBy(Columns.Name)
            };

            return DataPortal.Fetch<CartList>(criteria);
        }
        #endregion

        #region Business Methods

        public CartInfo FindCartByGuid(Guid cartGuid)
        {
            // A linear scan that returns null when no cart has this key.
            foreach (var cartInfo in this)
            {
                if (cartInfo.CartGuid == cartGuid)
                    return cartInfo;
            }

            return null;
        }

        public CartInfo FindCartAppliedForRoom(string roomNumber)
        {
            // Returns the first cart in list order whose room range contains the room, which is
            // name order when the list came from Get. If ranges overlap, the earlier cart wins.
            // Returns null when no cart matches.
            return this.FirstOrDefault(x => x.IsAppliedForRoom(roomNumber));
        }
        #endregion
    }
}
