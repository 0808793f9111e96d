/*
 * Gives SecurityInfoCollection five AddItem overloads, each of which builds one SecurityInfo and
 * adds it. A lone trailing SecurityRight becomes the inherit-from right, and an array becomes
 * AlternativeRights. A right followed by a nullable right is wrapped into a one-element array of
 * alternatives, with the second right as the inherit-from right. The array and single-alternative
 * overloads all route through the four-parameter array form.
 */
using System.Linq;

namespace GalsaNex.Security
{
    public static class SecurityRightsExtensions
    {

        public static void AddItem(this SecurityInfoCollection securityRights, SecurityGroup group, SecurityRight right, string title)
        {
            // Passes null as the inherit-from right and leaves AlternativeRights unset by this
            // call.
            securityRights.Add(new SecurityInfo(@group, right, title, null));
        }

        public static void AddItem(this SecurityInfoCollection securityRights, SecurityGroup group, SecurityRight right,
            string title, SecurityRight inheritFromRight)
        {
            securityRights.Add(new SecurityInfo(@group, right, title, inheritFromRight));
        }

        public static void AddItem(this SecurityInfoCollection securityRights, SecurityGroup group, SecurityRight right,
            string title, SecurityRight[] alternateValidRights)
        {
            AddItem(securityRights, group, right, title, alternateValidRights, default(SecurityRight?));
        }

        public static void AddItem(this SecurityInfoCollection securityRights, SecurityGroup group, SecurityRight right,
            string title, SecurityRight[] alternateValidRights, SecurityRight? inheritFromRight)
        {
            var f = new SecurityInfo(@group, right, title, inheritFromRight);
            // A null array is replaced with an empty one, and ToArray stores a new array rather
            // than the caller's.
            f.AlternativeRights = (alternateValidRights ?? new SecurityRight[0]).ToArray();
            securityRights.Add(f);
        }

        public static void AddItem(this SecurityInfoCollection securityRights, SecurityGroup group, SecurityRight right,
            string title, SecurityRight alternateValidRight, SecurityRight? inheritFromRight)
        {
            AddItem(securityRights, @group, right, title, new[] {alternateValidRight}, inheritFromRight);
        }
    }
}
