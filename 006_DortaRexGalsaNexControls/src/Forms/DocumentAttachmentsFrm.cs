/*
 * Shows a modeless window that hosts the attachments control for a single item, with the item's
 * title in the title bar. Show hands the reference id, reference type, title and optional patient
 * to the control's Init, then displays the form owned by parentForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.OrderMgmt;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class DocumentAttachmentsFrm : SkinnedFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private DocumentAttachmentsControl documentAttachmentsControl1;

        public DocumentAttachmentsFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Init runs before base.Show, so the control is filled before the window first appears.
        /// </summary>
        public void Show(Form parentForm, Guid referenceId, DocumentReferenceType refType, String itemTitle, Guid? patientGuid = null)
        {
            this.TitleBar.Text = "Documents for " + itemTitle;
            documentAttachmentsControl1.Init(referenceId, refType, itemTitle, patientGuid);

            base.Show(parentForm);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.documentAttachmentsControl1 = new DocumentAttachmentsControl();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.documentAttachmentsControl1);
            this.contentPanel.Size = new System.Drawing.Size(634, 456);
            // 
            // documentAttachmentsControl1
            // 
            this.documentAttachmentsControl1.BackColor = System.Drawing.Color.White;
            this.documentAttachmentsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentAttachmentsControl1.Enabled = false;
            this.documentAttachmentsControl1.Location = new System.Drawing.Point(8, 0);
            this.documentAttachmentsControl1.Margin = new System.Windows.Forms.Padding(0);
            this.documentAttachmentsControl1.Name = "documentAttachmentsControl1";
            this.documentAttachmentsControl1.Size = new System.Drawing.Size(626, 444);
            this.documentAttachmentsControl1.TabIndex = 0;
            // 
            // DocumentAttachmentsFrm
            // 
            this.Caption = "Manage Attached Documents";
            this.ClientSize = new System.Drawing.Size(646, 512);
            this.Name = "DocumentAttachmentsFrm";
            this.Text = "Manage Attached Documents";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
