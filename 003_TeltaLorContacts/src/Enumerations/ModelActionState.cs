/*
 * Two action states, with Add as 0 and Remove as 1 by declared order.
 */
namespace TeltaLor.Contacts.Enumerations
{
    public enum ModelActionState
    {
        Add,
        Remove
    }
}
