/*
 * Shows the document attachments of one patient wound in a grid, previews the selected attachment
 * below it, and lets users holding the wound document edit right add or delete attachments; anyone
 * can print. Setting PatientWound reloads the grid through UpdateAttachments, which also keeps the
 * wound's HasDocumentAttachments flag in step with the loaded list. Add and Delete each run their
 * work inside a long operation and then reload the list. Patient and PatientWound must both be set
 * before adding, because the attach dialog reads the patient's full name and the wound's type and
 * location.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    public partial class WoundAttachmentsControl : Base
    {
        /// <summary>
        /// Raised only by UpdateAttachments, and only when the wound's HasDocumentAttachments flag
        /// flips, not on every add or delete.
        /// </summary>
        public event EventHandler AttachmentsWasChanged;

        PatientWound _wound;
        /// <summary>
        /// Read once in the constructor; stays false when no reference type info exists for the
        /// current facility, which keeps Add and Delete disabled.
        /// </summary>
        bool docEditRight;

        public WoundAttachmentsControl()
        {
            InitializeComponent();

            // When hosted in the designer, the data cache and logged-in user lookups are skipped.
            if (InDesignMode(this))
                return;

            DocumentAttachmentReferenceTypeInfo refInfo = DataCache.GetDocumentReferenceTypeInfo(EnvironmentInfo.CurrentFacility, DocumentReferenceType.Wound);
            if (refInfo != null)
                docEditRight = UserIdentity.LoggedInUser.IsAllowed((SecurityRight)refInfo.EditPermission);
            btnAdd.Enabled = docEditRight;

            // The print button follows the preview's own report of whether the shown attachment
            // can be printed.
            ctlAttachmentPreview.OnPrintAviabilityChanged += (available) => btnPrint.Enabled = available;
        }

        public PatientWound PatientWound
        {
            set
            {
                // Assigning the same wound again does not reload; call UpdateAttachments directly
                // to refresh.
                if (_wound == value)
                    return;
                _wound = value;

                UpdateAttachments();
                // A null wound disables the whole control after the grid has been cleared.
                Enabled = _wound != null;
            }
            get { return _wound; }
        }

        public void UpdateAttachments()
        {
            // Delete and the preview are reset first, because the reloaded list may no longer hold
            // the old selection.
            btnDelete.Enabled = false;
            ctlAttachmentPreview.ClearAttachment();
            if (_wound == null)
            {
                grdAttachment.DataSource = null;
                return;
            }

            WoundAttachmentInfoList attachmentInfoList = WoundAttachmentInfoList.GetByRef(_wound.Id, DocumentReferenceType.Wound);
            // Example: a wound flagged as having attachments with an empty list gets the flag set
            // false and the event raised; flagged true with three items, nothing is raised.
            if (_wound.HasDocumentAttachments != attachmentInfoList.Count > 0)
            {
                _wound.HasDocumentAttachments = attachmentInfoList.Count > 0;
                AttachmentsWasChanged?.Invoke(this, new EventArgs());
            }

            grdAttachment.DataSource = attachmentInfoList;
        }

        public void SelectAttachment(Guid attachmentId)
        {
            grdAttachment.ClearSelection();
            // Every row is expected to be bound to a WoundAttachmentInfo; an id that is not in the
            // list leaves the grid with no selection.
            var row = grdAttachment.Rows.FirstOrDefault(r => (r.DataBoundItem as WoundAttachmentInfo).Id == attachmentId);
            if (row != null)
            {
                row.IsCurrent = true;
                row.IsSelected = true;
            }
        }

        public WoundAttachmentInfo SelectedAttachmentInfo
        {
            get
            {
                // The grid has MultiSelect off, so the first selected row is the only one.
                if (grdAttachment.SelectedRows.Count == 0)
                    return null;
                return grdAttachment.SelectedRows[0].DataBoundItem as WoundAttachmentInfo;
            }
        }

        public PatientInfo Patient { get; set; }

        void grdAttachment_SelectionChanged(object sender, EventArgs e)
        {
            ctlAttachmentPreview.ClearAttachment();
            // Delete needs both the edit right and a selected attachment.
            btnDelete.Enabled = docEditRight && SelectedAttachmentInfo != null;
            var attachment = SelectedAttachmentInfo;
            if (attachment == null)
                return;
            ctlAttachmentPreview.ShowAttachmentFor(attachment);
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            // The reload also runs when the user cancels a dialog, since AttachDocument simply
            // returns early.
            this.ExecuteLongOperation(() =>
            {
                AttachDocument();
                UpdateAttachments();
            });
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            ControlExtensions.ExecuteLongOperation(this, () =>
            {
                DeleteSelectedDocument();
                UpdateAttachments();
            });

        }

        void DeleteSelectedDocument()
        {
            // Nothing happens without a selected attachment or unless the user answers Yes; the
            // record is then flagged with IsDocDeleted and saved rather than removed.
            var docAttachment = SelectedAttachmentInfo?.Attachment;
            if (docAttachment == null)
                return;

            DialogResult dlgRes = MessageBoxYesNo.ShowMessageBox("Confirm Delete",
                string.Format("Are you sure you want to delete document '{0}'?", SelectedAttachmentInfo.Title), this.ParentForm);
            if (dlgRes != DialogResult.Yes)
                return;

            docAttachment.IsDocDeleted = true;
            docAttachment.ApplyEdit();
            docAttachment.Save();
        }

        void AttachDocument()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Supported files (jpg, jpeg, gif, tiff, png, pdf, txt)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png;*.pdf;*.txt" +
                            "|Image Files (jpg, jpeg, gif, tiff, png)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png" +
                            "|Plaint text (txt)|*.txt" +
                            "|Portable document format (pdf)|*.pdf" +
                            "|All Files (*.*)|*.*";
            dlg.FilterIndex = 0;
            DialogResult dlgRes = dlg.ShowDialog(ParentForm);
            if (dlgRes != DialogResult.OK)
                return;

            DocumentReferenceType refType = DocumentReferenceType.Wound;

            FileInfo fileInfo = new FileInfo(dlg.FileName);
            // Uses Patient and _wound, so both must be set before Add is pressed.
            WoundAttachmentInfoDialog form = new WoundAttachmentInfoDialog(fileInfo.Name, Patient.PatientFullName, _wound.Type.Description(), _wound.FullLocation, refType);
            if (form.ShowDialog(ParentForm) != DialogResult.OK)
            {
                form.Dispose();
                return;
            }

            byte[] fileData;
            MimeType mimeType = MimeTypeHelper.GetDocumentTypeByExtention(fileInfo.Extension);

            // The whole file is read into one array sized from the stream length.
            using (FileStream fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
            {
                fileData = new byte[fs.Length];
                fs.Read(fileData, 0, (int)fs.Length);
            }

            Cursor = Cursors.WaitCursor;

            // Referencing the new attachment to this wound with the Wound type is what lets
            // GetByRef in UpdateAttachments find it on reload.
            var attachment = DocumentAttachment.CreateNew();
            attachment.SetData(fileData);
            attachment.References.Add(_wound.Id, refType);
            attachment.Title = form.DocTitle;
            attachment.Description = form.Description;
            attachment.FileName = fileInfo.Name;
            attachment.MimeType = MimeTypeHelper.ToMimeString(mimeType);
            attachment.DocumentType = form.DocumentType;
            form.Dispose();
            attachment.ApplyEdit();
            attachment.Save();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            ctlAttachmentPreview.Print();
        }
    }
}
