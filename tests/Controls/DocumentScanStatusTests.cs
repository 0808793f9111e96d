using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// An attachment opens without a warning only once its virus scan passed (006 DocumentAttachmentExtensions).
    /// </summary>
    public class DocumentScanStatusTests
    {
        [Fact]
        public void OnlyAPassedScanNeedsNoWarning()
        {
            Assert.Null(VirusScanStatus.Success.GetWarningStatusMessage());
            Assert.Contains("not yet been scanned", VirusScanStatus.Pending.GetWarningStatusMessage());
            Assert.Contains("failed a virus scan", VirusScanStatus.Failure.GetWarningStatusMessage());
            Assert.Contains("failed a virus scan", VirusScanStatus.Quarantine.GetWarningStatusMessage());
        }
    }
}
