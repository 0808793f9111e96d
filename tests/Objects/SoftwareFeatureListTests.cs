using DortaRex.GalsaNex.Objects;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// A facility's licence type decides its features: what stays off until licensed stays off.
    /// </summary>
    public class SoftwareFeatureListTests
    {
        [Fact]
        public void LicensedOnlyFeaturesStayOff()
        {
            EnvironmentInfo.DefineSoftwareFeaturesForFacility("PRO", null);
            SoftwareFeatureList features = EnvironmentInfo.FeatureList;

            Assert.False(features.StockInventory);
            Assert.False(features.PatientStockCheckAlerts);
            Assert.False(features.Messaging);
            Assert.False(features.UKOperatingMode);
            Assert.True(features.Offline);
            Assert.True(features.Labs);
            Assert.Null(EnvironmentInfo.TrialEndDate);
        }
    }
}
