using System;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// Raised with the attachments of an item once its document button has loaded them.
    /// </summary>
    public delegate void DocumentAttachmentListUpdated(Guid referenceId, DocumentAttachmentList attachmentList);
}
