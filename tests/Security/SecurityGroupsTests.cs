/*
 * Checks SecurityHelper's group tables: exactly one corporate group exists, it holds the
 * SetupCorporation right, and it is not among the pharmacy groups. A second test merges two roles'
 * report profiles and checks the first report stays allowed.
 */
using System.Linq;
using GalsaNex.Security;
using Xunit;

namespace GalsaNex.Tests.Security
{
    /// <summary>The role editor lists each group's rights: the corporate group holds the corporate setup rights.</summary>
    public class SecurityGroupsTests
    {
        [Fact]
        public void CorporateGroupListsCorporateRights()
        {
            SecurityGroup corporate = Assert.Single(SecurityHelper.GetCorporateGroups().Keys);

            Assert.Contains(SecurityRight.SetupCorporation, SecurityHelper.GetSecurityRightTitles(corporate).Keys);
            Assert.DoesNotContain(corporate, SecurityHelper.GetPharmacyGroups().Keys);
        }

        [Fact]
        public void AReportOneRoleAllowsStaysAllowedWhenALaterRoleLeavesItUnset()
        {
            // The first role's profile allows the first report and the second role's leaves it
            // unset; the merged array must keep it allowed.
            bool[] reports = SecurityHelper.GetReportSecurityProfile(new[] { "A.", ".." });

            Assert.True(reports[0]);
        }
    }
}
