/*
 * Wraps cart name and guid pairs for display lists. ConvertFromModel2View puts one leading entry
 * first: an all-carts entry carrying the given tag and a null guid, or a "None" entry carrying
 * Guid.Empty. It then copies each CartInfo in its original order.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{

    public  class CartInfoView
    {
        public string CartName { get; private set; }

        public Guid? CartGuid { get; private set; }

        
        public CartInfoView(string cartName, Guid? cartGuid) {
            CartName = cartName;
            CartGuid = cartGuid;

        }




        public static IEnumerable<CartInfoView> ConvertFromModel2View(
            IEnumerable<CartInfo> list, bool useAllCartsValue, string tagForAllCarts=null)
        {
            var result = new List<CartInfoView>();
            if (useAllCartsValue)
            {
                result.Add(new CartInfoView(tagForAllCarts, null));
            }
            else
            {
                result.Add(new CartInfoView("None", Guid.Empty));
            }

            // A null list still yields the single leading entry.
            if (list != null)
            {
                foreach (var p in list)
                {

                    result.Add(new CartInfoView(p.CartName, p.CartGuid));
                }

            }
            return result;

        }



    }
}
