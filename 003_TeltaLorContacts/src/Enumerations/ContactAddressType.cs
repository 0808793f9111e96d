/*
 * Lists four address kinds; members are numbered 0 to 3 in declared order.
 */
namespace TeltaLor.Contacts.Enumerations
{
    public enum ContactAddressType
    {
        Home,
        Work,
        Billing,
        Shipping
    }
}
