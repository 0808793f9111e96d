/*
 * Lists the carts of one assisted living center within one cart group. Get filters on both values
 * and remembers them. AddNewCore passes the same pair to Cart.CreateChild, so each added cart
 * joins that center and group. FindDefaultCart scans the list for the cart flagged as default.
 */
using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
    /// A CartList object
    /// </summary>
    [Serializable]
    public class Carts : BusinessListBase<Carts, Cart>
    {
        #region Data Members

	    private Guid _alcGUID;
	    /// <summary>
	    /// Kept alongside the center Guid so new carts land in the group the list was fetched for.
	    /// RegisterState carries both values.
	    /// </summary>
	    private CartGroup _group;
        #endregion

        #region Properties

        #endregion

        #region Methods
        public Cart Add()
        {
            return (Cart) AddNewCore();
        }

        public Cart FindDefaultCart()
        {
            // Returns the first default cart in list order, so if several are flagged only the
            // earliest is found. Returns null when none is flagged.
            foreach(Cart c in this)
            {
                if (c.IsDefault)
                {
                    return c;
                }
            }

            return null;
        }
        #endregion

        #region Factory Methods

        protected override object AddNewCore()
        {
            var newItem = Cart.CreateChild(_alcGUID,_group);
            Add(newItem);

            return newItem;
        }


        //NO_DEPLOY prevent creating objects without assistedLivingCenter obj
        private Carts()	
        {
            /* require use of factory methods */
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static Carts Get(Guid assistedLivingCenterGuid,CartGroup group)
        {
            var retVal = DataPortal.Fetch<Carts>(
                new ListCriteria(typeof(Carts))
                {
                    Filter = ExtraFilter.And(
                        ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                        ExtraFilter.Equals("CartGroup", group.ToString()))
                }
            );
            // Set after the fetch because the portal builds the instance; AddNewCore depends on
            // both values.
            retVal._alcGUID = assistedLivingCenterGuid;
            retVal._group = group;
            return retVal;
        }
        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_group", ref _group, getState);
        }
    }
}
