/*
 * Holds a reference to one optional stored attachment (its guid, file name and virus scan status)
 * and fetches the attachment itself only when asked. LoadAttachment stores the caller's callback
 * and starts a new thread running DownloadDocumentData. That method gets the attachment by guid,
 * downloads its data, and then invokes the callback with an empty message on success or the
 * exception's message on failure. SetAttachment is the other way in: it hands over an attachment
 * that is already loaded. RegisterState carries every field except the callback, so a deserialized
 * copy has no callback until LoadAttachment runs again.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Drawing;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Business;
using System.Threading;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class AttachmentProvider : MobileObject, IAttachmentProvider
    {
        #region Attributes
        private Guid? _attachmentGuid;
        private bool _isDownloadingAttachment;
        private bool _attachmentIsLoaded;
        private DocumentAttachment _attachment;
        private string _fileName;
        private VirusScanStatus _scanStatus;
        [NonSerialized]
        private Action<IAttachmentProvider, string> _callback;

        #endregion

        #region Constructors
        public AttachmentProvider() : base()
        {
            _attachmentIsLoaded = false;
        }

        /// <summary>
        /// A null guid means there is no attachment: HasAttachment and AttachmentFlag both key off
        /// it, and LoadAttachment does nothing.
        /// </summary>
        internal AttachmentProvider(Guid? guid, string fileName, VirusScanStatus scanStatus) : this()
        {
            _attachmentGuid = guid;
            _fileName = fileName;
            _scanStatus = scanStatus;
        }
        #endregion

        #region Properties

        public bool HasAttachment
        {
            get { return _attachmentGuid.HasValue; }
        }

        public Image AttachmentFlag
        {
            get
            {
                if (_attachmentGuid.HasValue)
                    return Resources.paperclip_small;
                return null;
            }
        }
        public string AttachmentFileName
        {
            get { return _fileName; }
        }

        public System.Guid AttachmentGuid
        {
            // With no guid this returns Guid.Empty, so use HasAttachment to tell "no attachment"
            // apart from a real id.
            get { return _attachmentGuid ?? Guid.Empty; }
        }

        public bool AttachmentIsLoaded
        {
            get { return _attachmentIsLoaded; }
        }

        public DocumentAttachment Attachment
        {
            get { return _attachment; }
        }

        public VirusScanStatus AttachmentScanStatus
        {
            get { return _scanStatus; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Marks the attachment as loaded without any download and without touching the guid, so
        /// HasAttachment can still be false.
        /// </summary>
        public void SetAttachment(DocumentAttachment documentAttachment)
        {
            _attachment = documentAttachment;
            _attachmentIsLoaded = true;
        }
        public void LoadAttachment(Action<IAttachmentProvider, string> onAttachmentLoaded)
        {
            // Returns without invoking the callback when a download is already running or there is
            // no guid, so callers get no notification in those cases.
            if (_isDownloadingAttachment || !HasAttachment)
                return;

            // The flag is set before the thread starts, so a second call made right after this one
            // returns early instead of starting another download.
            _isDownloadingAttachment = true;
            _callback = onAttachmentLoaded;

            // The callback later runs on this new thread, not on the caller's thread.
            Thread downloadThread = new Thread(DownloadDocumentData);
            downloadThread.Start();
        }

        private void DownloadDocumentData()
        {
            try
            {
                _attachment = DocumentAttachment.Get(_attachmentGuid.Value);
                _attachment.DownloadData();
            }
            catch(Exception e)
            {
                // The early return skips setting _attachmentIsLoaded, so AttachmentIsLoaded keeps
                // its earlier value after a failure.
                _callback.Invoke(this, e.Message);
                return;
            }
            finally
            {
                // This runs before either callback invocation, so a callback may start another
                // LoadAttachment.
                _isDownloadingAttachment = false;
            }

            _attachmentIsLoaded = true;
            // An empty message signals success; failures pass the exception text instead.
            _callback.Invoke(this, "");
        }
        #endregion

        #region MobileStateObject
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_attachmentGuid), ref _attachmentGuid, getState);
            GetOrSet(info, nameof(_isDownloadingAttachment), ref _isDownloadingAttachment, getState);
            GetOrSet(info, nameof(_attachmentIsLoaded), ref _attachmentIsLoaded, getState);
            GetOrSet(info, nameof(_attachment), ref _attachment, getState);
            GetOrSet(info, nameof(_fileName), ref _fileName, getState);
            GetOrSet(info, nameof(_scanStatus), ref _scanStatus, getState);
        }
        #endregion
    }
}
