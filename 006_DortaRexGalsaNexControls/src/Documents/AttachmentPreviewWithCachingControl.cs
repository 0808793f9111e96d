/*
 * Previews one attachment at a time, choosing an image, text or PDF viewer by MIME type, and keeps
 * each attachment it has shown in a per-control dictionary keyed by GUID so it need not be fetched
 * again. ShowAttachmentFor either shows a scan warning, shows a loaded or cached attachment
 * straight away, or starts an asynchronous load whose callback is marshalled back to the UI
 * thread. The viewers are created on first use, share pnlAttachment, and are switched by
 * visibility and z-order. OnPrintAviabilityChanged is raised with false before each display
 * attempt and with true only once a document has been shown without an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Documents
{
    public partial class AttachmentPreviewWithCachingControl : UserControl
    {
        private ImageViewer _imageViewer;
        private TextBox _textViewer;
        private PdfViewer _pdfViewer;
        private bool _isLoading;
        /// <summary>
        /// The item last passed to ShowAttachmentFor; load callbacks compare against it, and Print
        /// reads its attachment.
        /// </summary>
        private IAttachmentProvider _currentItem;
        public Action<bool> OnPrintAviabilityChanged;
        /// <summary>
        /// Grows for the life of the control; entries are added in DisplayDownloadedDocument and
        /// are never removed here.
        /// </summary>
        private readonly Dictionary<Guid, DocumentAttachment> _localAttachmentCache = new Dictionary<Guid, DocumentAttachment>();

        public AttachmentPreviewWithCachingControl()
        {
            InitializeComponent();
            lblFileName.Text = string.Empty;
        }

        /// <summary>
        /// Always clears the previous preview first, so an item with no attachment leaves an empty
        /// panel.
        /// </summary>
        public void ShowAttachmentFor(IAttachmentProvider item)
        {
            ClearAttachment();
            _currentItem = item;
            if (!item.HasAttachment || _isLoading) return;

            // attachment has a rejceted scan message - cannot be opened
            string warningMessage = DocumentAttachmentExtensions.GetWarningStatusMessage(item.AttachmentScanStatus);
            // A scan warning replaces the loading text and ends the call, so no load is started
            // and printing is not re-enabled.
            if (!string.IsNullOrWhiteSpace(warningMessage))
            {
                lblLoading.Text = warningMessage;
                lblLoading.Visible = true;
                return;
            }

            lblLoading.Text = "Loading...";
            lblLoading.Visible = true;
            lblLoading.Cursor = Cursors.WaitCursor;

            //get the attachment. If off the item, then show otherwise, start the retrieval process
            if (item.AttachmentIsLoaded || _localAttachmentCache.ContainsKey(item.AttachmentGuid))
            {
                // On a cache hit the cached attachment is copied onto the item, so item.Attachment
                // is set before it is displayed and later read by Print.
                if (!item.AttachmentIsLoaded)
                {
                    item.SetAttachment(_localAttachmentCache[item.AttachmentGuid]);
                }

                DisplayDownloadedDocument(item.Attachment, "");
            }
            else
            {
                // The result comes back through OnAttachmentLoaded, possibly on a worker thread.
                item.LoadAttachment(OnAttachmentLoaded);
            }
        }

        private void OnAttachmentLoaded(IAttachmentProvider item, string error)
        {
            if (item == null || _currentItem == null) return;
            // A stale callback, such as one for item A arriving after item B was selected, is
            // dropped here.
            if (item.AttachmentGuid != _currentItem.AttachmentGuid) return;  // user could have changed after we started the download ...

            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread; the stale check above runs again there.
                BeginInvoke(new System.Action<IAttachmentProvider, string>(OnAttachmentLoaded), item, error);
                return;
            }
            DisplayDownloadedDocument(item.Attachment, error);
        }

        /// <summary>
        /// Displays the downloaded document.
        /// </summary>
        /// <param name="attachment">
        /// The attachment.
        /// </param>
        /// <param name="error">
        /// The error message for original retrieval
        /// </param>
        private void DisplayDownloadedDocument(DocumentAttachment attachment, string error)
        {
            try
            {
                if (OnPrintAviabilityChanged != null)
                {
                    OnPrintAviabilityChanged(false);
                }

                // On a load error the error text stays visible in lblLoading and printing remains
                // disabled.
                if (!string.IsNullOrEmpty(error))
                {
                    lblLoading.Text = error;
                    return;
                }

                // Checked first because Dictionary.Add throws on a duplicate GUID, and cache hits
                // come back through here.
                if (!_localAttachmentCache.ContainsKey(attachment.GUID))
                {
                    _localAttachmentCache.Add(attachment.GUID, attachment);
                }

                lblFileName.Text = attachment.FileName;
                var type = MimeTypeHelper.GetDocumentTypeByMimeString(attachment.MimeType);

                // Each Get*Viewer call makes its viewer visible and brings it to the front, so it
                // covers any viewer left over from an earlier attachment.
                switch (type)
                {
                    case MimeType.ImageGif:
                    case MimeType.ImageJpeg:
                    case MimeType.ImagePng:
                    case MimeType.ImageTiff:

                        GetImageViewer().LoadDocument(attachment.GetDataAsMemoryStream());
                        break;
                    case MimeType.TextPlain:
                        GetTextBox().Text = attachment.GetDataAsText();
                        break;
                    case MimeType.ApplicationPdf:
                        GetPdfViewer().LoadDocument(attachment.GetDataAsMemoryStream());
                        break;
                }

                lblLoading.Visible = false;

                if (OnPrintAviabilityChanged != null)
                {
                    OnPrintAviabilityChanged(true);
                }
            }
            catch (Exception exc)
            {
                // Any exception while loading into a viewer is shown in a dialog instead of
                // propagating to the caller.
                Forms.ExceptionDialog.DisplayException(exc, ParentForm);
            }
        }

        /// <summary>
        /// Gets the PDF viewer.
        /// </summary>
        /// <returns>
        /// The PDF viewer.
        /// </returns>
        private PdfViewer GetPdfViewer()
        {
            // Created only once and then reused; the same pattern applies to the text and image
            // viewers below.
            if (_pdfViewer == null)
            {
                _pdfViewer = new PdfViewer();
                _pdfViewer.Dock = DockStyle.Fill;
                pnlAttachment.Controls.Add(_pdfViewer);
            }

            _pdfViewer.Visible = true;
            _pdfViewer.BringToFront();
            return _pdfViewer;
        }

        /// <summary>
        /// Gets the text box.
        /// </summary>
        /// <returns>
        /// The text box.
        /// </returns>
        private TextBox GetTextBox()
        {
            if (_textViewer == null)
            {
                _textViewer = new TextBox();
                _textViewer.ReadOnly = true;
                _textViewer.Dock = DockStyle.Fill;
                _textViewer.ScrollBars = ScrollBars.Both;
                _textViewer.Multiline = true;
                pnlAttachment.Controls.Add(_textViewer);
            }

            _textViewer.Visible = true;
            _textViewer.BringToFront();
            return _textViewer;
        }

        /// <summary>
        /// Gets the image box.
        /// </summary>
        /// <returns>
        /// The image box.
        /// </returns>
        private ImageViewer GetImageViewer()
        {
            if (_imageViewer == null)
            {
                _imageViewer = new ImageViewer();
                pnlAttachment.Controls.Add(_imageViewer);
                _imageViewer.Dock = DockStyle.Fill;
            }

            _imageViewer.Visible = true;
            _imageViewer.BringToFront();
            return _imageViewer;
        }

        /// <summary>
        /// Clears the attachment.
        /// </summary>
        public void ClearAttachment()
        {
            lblFileName.Text = string.Empty;
            lblLoading.Visible = false;

            if (_imageViewer != null)
            {
                _imageViewer.Visible = false;
            }

            if (_textViewer != null)
            {
                _textViewer.Visible = false;
            }

            if (_pdfViewer != null)
            {
                _pdfViewer.Visible = false;
            }
        }

        /// <summary>
        /// Prints the document
        /// </summary>
        public void Print()
        {
            try
            {
                var attachment = _currentItem.Attachment;
                if (attachment == null) return;

                // Nothing is printed unless the attachment's virus-scan check, which receives the
                // parent form, passes.
                if (!attachment.CheckVirusScanStatus(ParentForm))
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;

                if (MimeTypeHelper.GetDocumentTypeByMimeString(attachment.MimeType) == MimeType.ApplicationPdf)
                {
                    // PDFs are printed by the viewer that displayed them, which depends on
                    // GetPdfViewer having run for this attachment.
                    _pdfViewer.Print();
                }
                else
                {
                    PrintDialog printDialog = new PrintDialog();
                    AttachmentPrintDocument doc = new AttachmentPrintDocument(attachment);
                    printDialog.Document = doc;
                    if (printDialog.ShowDialog(ParentForm) == DialogResult.OK)
                        doc.Print();
                }
            }
            finally
            {
                // Restores the cursor even when printing throws or returns early.
                Cursor = Cursors.Default;
            }
        }

    }
}
