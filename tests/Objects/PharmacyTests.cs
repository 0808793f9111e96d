using DortaRex.GalsaNex.Objects.Business.Base;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// A pharmacy stored without a barcode pattern (NULL) takes a scan unchanged, as one with the
    /// empty pattern does.
    /// </summary>
    public class PharmacyTests
    {
        [Fact]
        public void ScanIsKeptWhereThePharmacyHasNoBarcodePattern()
        {
            ObjectsDatabase.Run(() =>
            {
                var pharmacy = System.Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, Status, IsActive, OrganizationClassType) VALUES (@p0, 'Corner Pharmacy', 1, 'Active', 1, @p1)",
                    pharmacy, typeof(DortaRex.GalsaNex.Objects.Business.Pharmacy).FullName);
                ObjectsDatabase.Exec("INSERT INTO tblPharmacy (PharmacyGuid, Name) VALUES (@p0, 'Corner Pharmacy')", pharmacy);

                Assert.Equal("0123456789LOT42", OrganizationBase.Get<DortaRex.GalsaNex.Objects.Business.Pharmacy>(1).ProcessBarCode("0123456789LOT42"));
            });
        }
    }
}
