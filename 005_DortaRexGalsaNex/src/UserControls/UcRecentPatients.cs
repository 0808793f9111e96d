/*
 * Declares an internal delegate that maps a role string to a bool.
 */
namespace DortaRex.GalsaNex.UserControls
{
    internal delegate bool InnerComparer(string role);
}
