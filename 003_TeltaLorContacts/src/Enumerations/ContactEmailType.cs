/*
 * Two email kinds, with Personal as 0 and Work as 1 by declared order.
 */
namespace TeltaLor.Contacts.Enumerations
{
    public enum ContactEmailType
    {
        Personal,
        Work
    }
}
