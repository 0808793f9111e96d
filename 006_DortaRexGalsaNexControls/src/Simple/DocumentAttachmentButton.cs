/*
 * Shows a paperclip button that carries a red badge with the number of documents attached to one
 * referenced item, and opens the attachment form when clicked. Init must run first: it stores the
 * item's id, type, title and optional patient, then loads the count once the window handle exists,
 * either inline or on a worker thread. The load fetches the list, raises AttachmentListUpdated,
 * draws the badge on a fresh bitmap and posts it to DisplayNewImage on the UI thread. Closing the
 * attachment form starts another background load, so the badge follows changes made there.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class DocumentAttachmentButton : UserControl
    {
        /// <summary>
        /// Raised with the reference id and the freshly fetched list after each successful load;
        /// when the load runs on a worker thread the call is marshalled to the UI thread with
        /// Invoke.
        /// </summary>
        public event DocumentAttachmentListUpdated AttachmentListUpdated;

        Guid _referenceId;
        DocumentAttachmentReferenceTypeInfo _docRefInfo;
        DocumentReferenceType _refType;
        string _itemTitle;
        Guid? _patientId;

        public DocumentAttachmentButton()
        {
            InitializeComponent();
        }

        public void Init(Guid refId, DocumentReferenceType refType, string itemTitle, bool loadDocCountAsync, Guid? patientGuid = null)
        {
            _referenceId = refId;
            _refType = refType;
            _itemTitle = itemTitle;
            _patientId = patientGuid;

            btnDocs.Image = Properties.Resources.paperclip;

            ttMain.SetToolTip(btnDocs, "");
            if (IsHandleCreated)
            {
                LoadDocumentCount(loadDocCountAsync);
            }
            else
            {
                // Without a handle, the BeginInvoke at the end of the load cannot post, so the
                // load waits for HandleCreated; every Init call made before the handle exists adds
                // its own handler.
                HandleCreated += (sender, args) => { LoadDocumentCount(loadDocCountAsync); };
            }

            _docRefInfo = Util.DataCache.GetDocumentReferenceTypeInfo(EnvironmentInfo.CurrentFacility, refType);
            // The button is disabled when the logged-in user may not view documents of this
            // reference type, but the count is still loaded and the badge still drawn.
            btnDocs.Enabled = UserIdentity.LoggedInUser.IsDocViewAllowed(_docRefInfo);
        }

        public void MakeFlatAppearence()
        {
            Util.RadButtonAppearance.MakeFlat(btnDocs);
        }

        private void LoadDocumentCount(bool async)
        {
            if (async)
            {
                // The worker runs the parameterless overload, which reads the fields set in Init.
                var thr = new System.Threading.Thread(LoadDocumentCount);
                thr.Start();
            }
            else
            {
                LoadDocumentCount();
            }
        }

        private void LoadDocumentCount()
        {
            DocumentAttachmentList attachments;
            try
            {
                attachments = DocumentAttachmentList.Get(_referenceId, _refType.ToString(), false);
                if (AttachmentListUpdated != null)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() => { AttachmentListUpdated(_referenceId, attachments); }));
                    }
                    else
                    {
                        AttachmentListUpdated(_referenceId, attachments);
                    }
                }
                // The badge is drawn on a new copy of the paperclip image, so the resource itself
                // is not altered; with no attachments the plain copy is shown.
                Bitmap bitmap = new Bitmap(Properties.Resources.paperclip);
                if (attachments.Count > 0)
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        var text = attachments.Count.ToString();
                        var padding = 2.0F;
                        var font = new Font(FontFamily.GenericSansSerif, 6, FontStyle.Bold);
                        var stringSize = graphics.MeasureString(text, font);
                        stringSize.Height += padding * 2;
                        stringSize.Width += padding * 2;

                        float badgeHeight = 12;
                        // The badge is 12 pixels high and at least 12 wide, widening for longer
                        // counts: text measured at 9 wide plus 4 of padding gives 13, plus 2 gives
                        // 15. It sits in the bitmap's bottom-right corner, shrunk by one pixel so
                        // the ellipse edge stays inside the bitmap.
                        float badgeWidth = Math.Max(12, stringSize.Width + 2);
                        RectangleF r = new RectangleF(bitmap.Width - badgeWidth, bitmap.Height - badgeHeight, badgeWidth - 1, badgeHeight - 1);
                        PointF p = new PointF(r.X + padding, r.Y + padding);

                        graphics.FillEllipse(Brushes.Red, r);
                        graphics.DrawString(text, font, Brushes.White, p);
                        font.Dispose();
                    }
                }
                // Posted asynchronously to the UI thread, which owns btnDocs; an exception before
                // this point leaves the current image and tooltip as they were.
                BeginInvoke(new Action<Image, int>(DisplayNewImage), bitmap, attachments.Count);
            }
            catch (Exception)
            {
            }
        }

        private void DisplayNewImage(Image newImage, int docCount)
        {
            try
            {
                // The previous image is disposed only after the button holds the new one, and not
                // when both are the same object.
                var oldImage = btnDocs.Image;
                btnDocs.Image = newImage;
                if (oldImage != null && oldImage != newImage)
                {
                    oldImage.Dispose();
                }
                ttMain.SetToolTip(btnDocs, docCount > 0 ? docCount + " Documents Attached" : string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void btnDocs_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                DocumentAttachmentsFrm frmAttachments = new DocumentAttachmentsFrm();
                frmAttachments.StartPosition = FormStartPosition.CenterParent;
                // The form is modeless, so the finally block resets the wait cursor as soon as the
                // form appears rather than when it closes.
                frmAttachments.Show(ParentForm, _referenceId, _refType, _itemTitle, _patientId);
                frmAttachments.Closed += new EventHandler(DocumentAttachmentsFrm_Closed);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void DocumentAttachmentsFrm_Closed(object sender, EventArgs e)
        {
            LoadDocumentCount(true);
        }
    }
}
