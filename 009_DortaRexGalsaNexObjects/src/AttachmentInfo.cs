/*
 * Holds one attachment's file bytes and descriptive metadata so the whole record can be passed
 * between tiers as a serializable object. The properties are plain read-write wrappers over the
 * fields. RegisterState is the only place that moves the fields to or from a SerializationInfo, so
 * only the fields it lists survive a transfer.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// DataTransferObject for Lab Attachment 
    /// </summary>
    [Serializable]
    public class AttachmentInfo : MobileObject
    {
        #region Fields


        /// <summary>
        /// Raw file content; the property hands out this same array reference, so changing the
        /// returned array changes the attachment itself.
        /// </summary>
        byte[] _data;

        string _fileName;

        string _title;

        string _documentType;

        string _description;

        /// <summary>
        /// Free text with no format check here; the value is stored exactly as given.
        /// </summary>
        string _mimeType;

        /// <summary>
        /// Defaults to false; nothing in this class sets it, so the caller decides whether the
        /// attachment is new.
        /// </summary>
        bool _isNew;

        /// <summary>
        /// Guid.Empty until assigned; the AttachmentGuid summary says it identifies the attachment
        /// for updates.
        /// </summary>
        Guid _attachmentGuid;


        #endregion


        #region Properties

        /// <summary>
        /// File Content as Byte Array
        /// </summary>
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// File Name 
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Attachment Title
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Attachment Type
        /// </summary>
        public string DocumentType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        /// <summary>
        /// Attachment Description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// MIME type of attachment, i.e. application/pdf
        /// </summary>
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }

        /// <summary>
        /// New Indicator
        /// </summary>
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        /// <summary>
        /// Attachment Guid (for update)
        /// </summary>
        public Guid AttachmentGuid
        {
            get { return _attachmentGuid; }
            set { _attachmentGuid = value; }
        }

        #endregion

        /// <summary>
        /// Calls the base first so inherited state is handled, then passes every field under a key
        /// equal to its field name; the same keys must be used on both sides, and a field added
        /// without a GetOrSet line keeps its default after transfer.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_data", ref _data, getState);
            GetOrSet(info, "_fileName", ref _fileName, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_documentType", ref _documentType, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_mimeType", ref _mimeType, getState);
            GetOrSet(info, "_isNew", ref _isNew, getState);
            GetOrSet(info, "_attachmentGuid", ref _attachmentGuid, getState);
        }

    } // end class
}
