using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using static System.Environment;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Supplies the virus-scan wording for document attachments and decides whether an attachment
    /// may be opened. GetWarningStatusMessage maps a scan status to warning text, and
    /// CheckVirusScanStatus asks or tells the user and returns whether to go on.
    /// </summary>
    public static class DocumentAttachmentExtensions
    {
        private static string NOT_SCANNED_MESSAGE = "This file has not yet been scanned for viruses.";
        private static string FAILED_SCAN_MESSAGE = "This file failed a virus scan and cannot be accessed.";

        public static string GetWarningStatusMessage(this VirusScanStatus scanStatus)
        {
            switch(scanStatus)
            {
                case VirusScanStatus.Pending: return NOT_SCANNED_MESSAGE;
                // Null means no warning is needed; every status other than Pending and Success
                // gets the failure text.
                case VirusScanStatus.Success: return null;
                default: return FAILED_SCAN_MESSAGE;
            }
        }

        public static bool CheckVirusScanStatus(this DocumentAttachment @this, Form parentForm) 
        {
            // An unscanned file needs the user to answer Yes; any other answer returns false.
            if (!@this.IsScanned)
            {
                if (MessageBoxYesNo.ShowMessageBox("Virus Scan Status", NOT_SCANNED_MESSAGE +
                    NewLine + "Are you certain you want to proceed?", parentForm) != DialogResult.Yes)
                {
                    return false;
                }

            }
            else if (@this.ScanStatus != VirusScanStatus.Success)
            {
                MessageBoxOK.ShowMessageBox("Virus Scan Status", FAILED_SCAN_MESSAGE +
                    NewLine + $"Contact Support if you require assistance with this.", parentForm);
                return false;
            }

            // Reached for a scanned file with Success, or an unscanned one the user confirmed.
            return true;
        }
    }

}
