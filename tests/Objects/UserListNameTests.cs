/*
 * Checks that, with server security on, the list of an organisation's user names is served only
 * for the signed-in user's own organisation. Two facilities, organisations 2 and 3, each get one
 * nurse user, and Ada, the user of organisation 2, signs in.
 */
using System;
using System.Linq;
using System.Reflection;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The names of an organisation's users (the user pickers of 006), served with server security on.
    /// </summary>
    public class UserListNameTests
    {
        [Fact]
        public void NamesComeOnlyForAnOrganisationOfTheSignedInUser()
        {
            ObjectsDatabase.Run(() =>
            {
                const string org = "INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, IsActive, OrganizationClassType) VALUES (@p0, @p1, @p2, 1, 'AssistedLivingCenter')";
                const string alc = "INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, Name, PharmacyId) VALUES (@p0, @p1, @p2)";
                const string contact = "INSERT INTO tblContact (GUID, ContactId, FirstName, LastName) VALUES (@p0, @p1, @p2, 'Nurse')";
                const string user = "INSERT INTO Users (ContactGUID, OrganizationId, Username, OrganizationType, RestrictionList) VALUES (@p0, @p1, @p2, 'Facility', '')";
                Guid maple = Guid.NewGuid(), oak = Guid.NewGuid(), ada = Guid.NewGuid(), bea = Guid.NewGuid();
                // Each facility's organisation row and its assisted living center row share one
                // GUID.
                ObjectsDatabase.Exec(org, maple, "Maple House", 2);
                ObjectsDatabase.Exec(alc, maple, "Maple House", 1);
                ObjectsDatabase.Exec(org, oak, "Oak House", 3);
                ObjectsDatabase.Exec(alc, oak, "Oak House", 4);
                ObjectsDatabase.Exec(contact, ada, 1, "Ada");
                ObjectsDatabase.Exec(user, ada, 2, "ada");
                ObjectsDatabase.Exec(contact, bea, 2, "Bea");
                ObjectsDatabase.Exec(user, bea, 3, "bea");
                Type helper = typeof(UserPrincipal).Assembly.GetType("DortaRex.GalsaNex.Objects.Business.Security.ServerSecurityHelper");
                // Sets the helper's private static flag by reflection, turning server security on.
                helper.GetField("_serverSecurityEnabled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
                // Signs in by Ada's contact GUID, which her Users row ties to organisation 2.
                Assert.True(UserPrincipal.Login(ada));

                // Organisation 2 yields Ada alone, because Bea's user row is in organisation 3.
                Assert.Equal(new[] { "Ada" }, UserList_Name.Get(2, false).Select(u => u.FirstName).ToArray());
                // Organisation 3 is not Ada's, so the call throws and its text contains "not
                // authorized".
                Assert.Contains("not authorized", Assert.ThrowsAny<Exception>(() => UserList_Name.Get(3, false)).ToString());
            });
        }
    }
}
