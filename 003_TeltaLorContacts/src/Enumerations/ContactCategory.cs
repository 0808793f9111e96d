/*
 * Lists four contact categories, numbered 0 to 3 in declared order.
 */
namespace TeltaLor.Contacts.Enumerations
{
    public enum ContactCategory
    {
        Personal,
        Company,
        CareProvider,
        Other
    }
}
