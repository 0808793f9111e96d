/*
 * Lists four phone kinds, numbered 0 to 3 in declared order.
 */
namespace TeltaLor.Contacts.Enumerations
{
    public enum ContactPhoneType
    {
        Home,
        Work,
        Mobile,
        Fax
    }
}
