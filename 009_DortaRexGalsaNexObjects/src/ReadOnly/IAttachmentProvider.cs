using System;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// A row that may carry a document attachment, loaded on demand.
    /// </summary>
    public interface IAttachmentProvider
    {
        bool HasAttachment { get; }
        Guid AttachmentGuid { get; }
        bool AttachmentIsLoaded { get; }
        DocumentAttachment Attachment { get; }
        VirusScanStatus AttachmentScanStatus { get; }
        void SetAttachment(DocumentAttachment documentAttachment);
        void LoadAttachment(Action<IAttachmentProvider, string> onAttachmentLoaded);
    }
}
