using DortaRex.GalsaNex.Controls.BaseForms;

namespace GalsaNexPharmacyAdmin.Forms
{
    /// <summary>
    /// The details window of one transaction log entry, which TransactionLogViewer keeps a field
    /// for; the viewer shows the selected entry's details in its own text box, so nothing opens
    /// this window and it holds nothing of its own.
    /// </summary>
    public class DataUploadLogDetail : SkinnedFormBase
    {
    }
}
