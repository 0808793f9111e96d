using System;
using System.Linq;
using System.Threading;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// What the Pharmacy Admin Center's screens rest on, over the SQLite database: the Facilities screen lists
    /// the pharmacy's facilities, and an error the program shows is written to the error log.
    /// </summary>
    public class FacilitiesTests
    {
        [Fact]
        public void FacilitiesScreenListsThePharmacysActiveFacilities()
        {
            ObjectsDatabase.Run(() =>
            {
                const string org = "INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, IsActive, OrganizationClassType) VALUES (@p0, @p1, @p2, @p3, 'AssistedLivingCenter')";
                const string alc = "INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, Name, PharmacyId, PharmacyALCCode) VALUES (@p0, @p1, @p2, @p3)";
                Guid maple = Guid.NewGuid(), oak = Guid.NewGuid(), other = Guid.NewGuid();
                ObjectsDatabase.Exec(org, maple, "Maple House", 2, 1);
                ObjectsDatabase.Exec(alc, maple, "Maple House", 1, "MAPLE");
                ObjectsDatabase.Exec(org, oak, "Oak Court", 3, 0);
                ObjectsDatabase.Exec(alc, oak, "Oak Court", 1, "OAK");
                ObjectsDatabase.Exec(org, other, "Elm Lodge", 4, 1);
                ObjectsDatabase.Exec(alc, other, "Elm Lodge", 9, "ELM");

                var facility = Assert.Single(OrganizationList.GetACLListForPharmacy(1, false));
                Assert.Equal("MAPLE", facility.PharmacyReference);
                Assert.Equal(new[] { "Maple House", "Oak Court" }, OrganizationList.GetACLListForPharmacy(1, true).Select(o => o.OrganizationName).ToArray());
            });
        }

        [Fact]
        public void ShownErrorIsLogged()
        {
            ObjectsDatabase.Run(() =>
            {
                ExceptionLoggingCommand.LogException(new InvalidOperationException("value must be between MinDate and MaxDate"), Thread.CurrentThread, true);

                Assert.Equal("value must be between MinDate and MaxDate", ObjectsDatabase.Scalar("SELECT ErrorDescription FROM tblApplicationErrors WHERE DisplayedToUser = 1"));
            });
        }
    }
}
