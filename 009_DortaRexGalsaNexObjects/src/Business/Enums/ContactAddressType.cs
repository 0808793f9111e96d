/*
 * Kinds of contact address; the default value zero is Home, since Unknown is -1.
 */
namespace DortaRex.GalsaNex.Objects.Business.Enums {
    public enum ContactAddressType {
        Unknown = -1,
        Home = 0,
        Work = 1,
        Billing = 2,
        Shipping = 3
    }
}
