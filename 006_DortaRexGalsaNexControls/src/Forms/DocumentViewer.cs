/*
 * Shows a document attachment in a modeless dialog, choosing a viewer control by MIME type. Show
 * stores the attachment in a field, shows the form with a loading message and starts a worker
 * thread. The worker resolves the MIME type and uses BeginInvoke to hand the result, or an error
 * message, back to the UI thread, where DisplayDownloadedDocument builds the viewer. The
 * attachment field is the state the two threads share, so Show must set it before the thread
 * starts.
 */
namespace DortaRex.GalsaNex.Controls.Forms
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    using BaseForms;
    using DortaRex.GalsaNex.Objects.Business;
    using Simple;
    using Util;
    using DortaRex.GalsaNex.Objects;

    /// <summary>
    /// Provides a dialog to display documents and other resident artifacts, such as mga's.
    /// </summary>
    public partial class DocumentViewer : SkinnedFormBase
    {
        private DocumentAttachment _attachement;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentViewer"/> class.
        /// </summary>
        public DocumentViewer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Displays the attachment in the viewer.
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="attachment">The attachment.</param>
        public void Show(Form parentForm, DocumentAttachment attachment)
        {
            this.lblDocViewer.Text = "Loading ...";
            this._attachement = attachment;
            this.Caption = "Viewing: " + attachment.Title;
            // The form is shown before the worker starts because the worker's BeginInvoke needs
            // the window handle that showing creates; the loading text stays visible while the
            // worker runs.
            Show(parentForm);
            Thread thread = new Thread(this.DownloadDocumentData);
            thread.Start();
        }

        private void DownloadDocumentData()
        {
            try
            {
                // Only the MIME type is resolved on the worker; the attachment data is read later
                // on the UI thread by the viewer branches.
                var documentType = MimeTypeHelper.GetDocumentTypeByMimeString(this._attachement.MimeType);
                this.BeginInvoke(new Action<MimeType, DocumentAttachment, string>(this.DisplayDownloadedDocument), documentType, this._attachement, null);
            }
            catch (Exception ex)
            {
                // The error path passes a null attachment; DisplayDownloadedDocument checks the
                // error first, so the attachment is never used in that case.
                this.BeginInvoke(new Action<MimeType, DocumentAttachment, string>(this.DisplayDownloadedDocument), MimeType.Unknown, null, "Error Downloading Document:\r\n" + ex.Message);
            }
        }

        private void DisplayDownloadedDocument(MimeType mimeType, DocumentAttachment attachment, string error)
        {
            try
            {
                if (!string.IsNullOrEmpty(error))
                {
                    this.lblDocViewer.Text = error;
                }
                else
                {
                    // Each branch adds a new control to contentPanel. A type with no case, such as
                    // Unknown, leaves the label showing the loading text.
                    switch (mimeType)
                    {
                        case MimeType.ImageGif:
                        case MimeType.ImageTiff:
                        case MimeType.ImagePng:
                        case MimeType.ImageJpeg:
                            // JPG display done via a different control.
                            ImageViewer imageViewer = new ImageViewer();
                            imageViewer.Dock = DockStyle.Fill;
                            imageViewer.Visible = true;
                            imageViewer.BringToFront();
                            this.contentPanel.Controls.Add(imageViewer);
                            this.lblDocViewer.Visible = false;
                            imageViewer.LoadDocument(attachment.GetDataAsMemoryStream());
                            break;

                        // The label stays visible here; BringToFront after adding places the text
                        // box above it.
                        case MimeType.TextPlain:
                            // Display text for .txt files.
                            var txtBox = new TextBox();
                            txtBox.ReadOnly = true;
                            txtBox.Dock = DockStyle.Fill;
                            txtBox.Visible = true;
                            txtBox.ScrollBars = ScrollBars.Both;
                            txtBox.Multiline = true;
                            this.contentPanel.Controls.Add(txtBox);
                            txtBox.Text = attachment.GetDataAsText();
                            txtBox.BringToFront();
                            break;

                        case MimeType.ApplicationPdf:
                            // PDF displayed with PDF tool
                            PdfViewer pdfViewer = new PdfViewer();
                            pdfViewer.Dock = DockStyle.Fill;
                            pdfViewer.Visible = true;
                            pdfViewer.BringToFront();
                            this.contentPanel.Controls.Add(pdfViewer);
                            this.lblDocViewer.Visible = false;

                            MemoryStream initialMemoryStream= attachment.GetDataAsMemoryStream();
                            MemoryStream tempMemoryStream;
                            // When the validator returns true its replacement stream is loaded;
                            // otherwise the original stream is loaded unchanged.
                            if (PdfCrossReferencesValidator.TryHandleInvalidCrossReferenceStartIndex(initialMemoryStream, out tempMemoryStream))
                            {
                                pdfViewer.LoadDocument(tempMemoryStream);
                            }
                            else
                            {
                                pdfViewer.LoadDocument(initialMemoryStream);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                // Failures while reading data or loading a viewer are reported in a dialog owned
                // by this form instead of propagating out of the BeginInvoke callback.
                ExceptionDialog.DisplayException(exc, this);
            }
        }

        /// <summary>
        /// Replaces any existing file at fileName with the bytes downloaded from the stored
        /// attachment.
        /// </summary>
        private void WriteAttachmentToFile(DocumentAttachment attachment, string fileName)
        {
            byte[] data = this._attachement.DownloadData();
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            File.WriteAllBytes(fileName, data);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
