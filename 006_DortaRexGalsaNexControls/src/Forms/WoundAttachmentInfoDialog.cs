/*
 * Dialog that collects a title, description and document type for an attachment, and can also show
 * the resident, wound type and location as read-only labels. The two-argument constructor builds
 * the form and fills the type list from the cached reference-type info. The longer constructor
 * chains to it, then reveals the three extra rows. Save closes the dialog with OK only after a
 * real type is chosen, and it is disabled while the title is blank. Callers read DocTitle,
 * Description and DocumentType afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class WoundAttachmentInfoDialog : SkinnedFormBase
    {
        /// <summary>
        /// Placeholder first entry of the type list; btnSave_Click refuses to close the dialog
        /// while it is selected.
        /// </summary>
        private const string STUB_DOC_TYPE = "--SELECT--";

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer
        internal System.Windows.Forms.TableLayoutPanel pnlMain;
        internal System.Windows.Forms.Label lblFileName;
        internal System.Windows.Forms.Label txtFileName;
        internal System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Label lblDescription;
        internal Telerik.WinControls.UI.RadTextBox txtTitle;
        internal Telerik.WinControls.UI.RadTextBox txtDescription;
        internal System.Windows.Forms.TableLayoutPanel pnlBottom;
        internal Telerik.WinControls.UI.RadButton btnCancel;
        internal Telerik.WinControls.UI.RadButton btnSave;

        internal System.Windows.Forms.Label lblResident;
        internal System.Windows.Forms.Label txtResident;

        internal System.Windows.Forms.Label lblWoundType;
        internal System.Windows.Forms.Label txtWoundType;

        internal System.Windows.Forms.Label lblLocation;
        internal System.Windows.Forms.Label txtLocation;

        internal System.Windows.Forms.Label lblType;
        internal Telerik.WinControls.UI.RadDropDownList cboDocumentType;
        #endregion

        public WoundAttachmentInfoDialog(string fileName, string resident, string woundType, string woundLocation,
                                         DocumentReferenceType referenceType)
            : this(fileName, referenceType)
        {
            txtResident.Text = resident;
            lblResident.Visible = true;
            txtResident.Visible = true;

            txtWoundType.Text = woundType;
            lblWoundType.Visible = true;
            txtWoundType.Visible = true;

            txtLocation.Text = woundLocation;
            lblLocation.Visible = true;
            txtLocation.Visible = true;

            // Grows the form to make room for the three rows made visible above.
            Height += 100;
        }

        public WoundAttachmentInfoDialog(string fileName, DocumentReferenceType referenceType)
        {
            InitializeComponent();

            txtFileName.Text = fileName;
            // Assigning the title raises edtTitle_TextChanged, which is already wired in
            // InitializeComponent, so Save starts disabled if the file name is blank.
            txtTitle.Text = fileName;

            var referenceTypeInfo = DataCache.GetDocumentReferenceTypeInfo(EnvironmentInfo.CurrentFacility,
                referenceType);

            // With no cached info the list stays unbound and empty, so every Save press shows the
            // warning.
            if (referenceTypeInfo != null)
            {
                // Entries are trimmed, so a cached " Photo " is shown and returned as "Photo".
                var docTypes = referenceTypeInfo.DocumentTypes
                    .Select(x => x.Trim())
                    .ToList();
                // The first element in the list is a stub with text "--SELECT--"; the MessageBox with a warning appears if you select the stub
                docTypes.Insert(0, STUB_DOC_TYPE);

                cboDocumentType.DataSource = docTypes;

                // Makes sure the drop-down has a handle before SelectedIndex is assigned below.
                if (!cboDocumentType.IsHandleCreated)
                    cboDocumentType.CreateControl();

                // default to Wound Assessment for WoundAssessment; otherwise select the STUB_DOC_TYPE
                cboDocumentType.SelectedIndex = referenceType == DocumentReferenceType.WoundAssessment
                    ? docTypes.IndexOf("Wound Assessment")
                    : 0;
            }
        }

        public string DocTitle => txtTitle.Text;

        public string Description => txtDescription.Text;

        /// <summary>
        /// Returns the shown text, which can be the stub if the dialog was cancelled without a
        /// choice.
        /// </summary>
        public string DocumentType => cboDocumentType.Text;

        #region Methods
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Empty text covers an unbound list. Only a real type lets the dialog close with OK,
            // since btnSave has no DialogResult of its own.
            if (string.IsNullOrEmpty(cboDocumentType.Text) || cboDocumentType.Text == STUB_DOC_TYPE)
            {
                MessageBoxOK.ShowMessageBox("Warning", "Please, select the type.", ParentForm);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void edtTitle_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only titles count as blank, so a title of "   " disables Save.
            btnSave.Enabled = !string.IsNullOrWhiteSpace(txtTitle.Text);
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pnlMain = new System.Windows.Forms.TableLayoutPanel();
            lblFileName = new System.Windows.Forms.Label();
            txtFileName = new System.Windows.Forms.Label();
            lblTitle = new System.Windows.Forms.Label();
            lblDescription = new System.Windows.Forms.Label();
            txtTitle = new Telerik.WinControls.UI.RadTextBox();
            txtDescription = new Telerik.WinControls.UI.RadTextBox();
            pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            btnCancel = new Telerik.WinControls.UI.RadButton();
            btnSave = new Telerik.WinControls.UI.RadButton();
            lblResident = new System.Windows.Forms.Label();
            txtResident = new System.Windows.Forms.Label();
            lblWoundType = new System.Windows.Forms.Label();
            txtWoundType = new System.Windows.Forms.Label();
            lblLocation = new System.Windows.Forms.Label();
            txtLocation = new System.Windows.Forms.Label();
            lblType = new System.Windows.Forms.Label();
            cboDocumentType = new Telerik.WinControls.UI.RadDropDownList();
            contentPanel.SuspendLayout();
            pnlMain.SuspendLayout();
            pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnSave).BeginInit();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.AutoSize = true;
            contentPanel.Controls.Add(pnlMain);
            contentPanel.Controls.Add(pnlBottom);
            contentPanel.Padding = new System.Windows.Forms.Padding(0);
            contentPanel.Size = new System.Drawing.Size(500, 360);
            // 
            // pnlMain
            // 
            pnlMain.AutoSize = true;
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Padding = new System.Windows.Forms.Padding(10, 10, 10, 3);
            pnlMain.ColumnCount = 3;
            pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            pnlMain.Controls.Add(lblResident, 0, 0);
            pnlMain.Controls.Add(txtResident, 1, 0);
            pnlMain.Controls.Add(lblWoundType, 0, 1);
            pnlMain.Controls.Add(txtWoundType, 1, 1);
            pnlMain.Controls.Add(lblLocation, 0, 2);
            pnlMain.Controls.Add(txtLocation, 1, 2);
            pnlMain.Controls.Add(lblFileName, 0, 3);
            pnlMain.Controls.Add(txtFileName, 1, 3);
            pnlMain.Controls.Add(lblType, 0, 4);
            pnlMain.Controls.Add(cboDocumentType, 1, 4);
            pnlMain.Controls.Add(lblTitle, 0, 5);
            pnlMain.Controls.Add(txtTitle, 1, 5);
            pnlMain.Controls.Add(lblDescription, 0, 6);
            pnlMain.Controls.Add(txtDescription, 1, 6);
            pnlMain.Location = new System.Drawing.Point(8, 8);
            pnlMain.Name = "pnlMain";
            pnlMain.RowCount = 7;
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            pnlMain.TabIndex = 0;
            // 
            // lblFileName
            // 
            lblFileName.AutoSize = false;
            lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblFileName.Location = new System.Drawing.Point(40, 98);
            lblFileName.Name = "lblFileName";
            lblFileName.TabIndex = 0;
            lblFileName.Text = "File Name:";
            lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFileName
            // 
            txtFileName.AutoSize = false;
            txtFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            txtFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            txtFileName.Location = new System.Drawing.Point(103, 98);
            txtFileName.Name = "lblFile";
            txtFileName.Size = new System.Drawing.Size(61, 21);
            txtFileName.TabIndex = 1;
            txtFileName.Text = "File name";
            txtFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            txtFileName.AutoEllipsis = true;
            pnlMain.SetColumnSpan(txtFileName, 2);
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = false;
            lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTitle.Location = new System.Drawing.Point(67, 158);
            lblTitle.Name = "lblTitle";
            lblTitle.TabIndex = 2;
            lblTitle.Text = "Title:";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = false;
            lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDescription.Location = new System.Drawing.Point(34, 223);
            lblDescription.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.TabIndex = 3;
            lblDescription.Text = "Description:";
            lblDescription.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // edtTitle
            // 
            txtTitle.AutoSize = false;
            txtTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            txtTitle.Location = new System.Drawing.Point(103, 153);
            txtTitle.Name = "edtTitle";
            txtTitle.TabIndex = 4;
            txtTitle.TextChanged += edtTitle_TextChanged;
            txtTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            txtTitle.MaxLength = 100;
            pnlMain.SetColumnSpan(txtTitle, 2);
            // 
            // edtDescription
            // 
            txtDescription.AutoSize = false;
            txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            txtDescription.AcceptsReturn = true;
            txtDescription.AcceptsTab = true;
            txtDescription.Multiline = true;
            txtDescription.ScrollBars = ScrollBars.Vertical;
            txtDescription.Location = new System.Drawing.Point(103, 183);
            txtDescription.Name = "edtDescription";
            txtDescription.TabIndex = 5;
            txtDescription.MaxLength = 2000;
            pnlMain.SetColumnSpan(txtDescription, 2);
            //
            // pnlBottom
            //
            pnlBottom.AutoSize = true;
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBottom.ColumnCount = 4;
            pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            pnlBottom.Name = "pnlBottom";
            pnlBottom.RowCount = 1;
            pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            pnlBottom.Controls.Add(btnSave, 2, 0);
            pnlBottom.Controls.Add(btnCancel, 3, 0);
            pnlBottom.Size = new System.Drawing.Size(350, 37);
            pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            pnlBottom.TabIndex = 0;
            // 
            // btnCancel
            // 
            btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(390, 3);
            btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(84, 25);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            btnSave.Location = new System.Drawing.Point(295, 3);
            btnSave.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(84, 25);
            btnSave.TabIndex = 6;
            btnSave.Text = "Save";
            btnSave.Click += btnSave_Click;
            // 
            // lblResident
            // 
            lblResident.AutoSize = false;
            lblResident.Dock = System.Windows.Forms.DockStyle.Fill;
            lblResident.Location = new System.Drawing.Point(45, 8);
            lblResident.Name = "lblResident";
            lblResident.TabIndex = 7;
            lblResident.Text = "Resident:";
            lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblResident.Visible = false;
            // 
            // txtResident
            // 
            txtResident.AutoSize = false;
            txtResident.Dock = System.Windows.Forms.DockStyle.Fill;
            txtResident.Location = new System.Drawing.Point(103, 8);
            txtResident.Name = "txtResident";
            txtResident.Size = new System.Drawing.Size(49, 21);
            txtResident.TabIndex = 8;
            txtResident.Text = "Resident";
            txtResident.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            txtResident.Visible = false;
            pnlMain.SetColumnSpan(txtResident, 2);
            // 
            // lblWoundType
            // 
            lblWoundType.AutoSize = false;
            lblWoundType.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWoundType.Location = new System.Drawing.Point(25, 21);
            lblWoundType.Name = "lblForWoundType";
            lblWoundType.TabIndex = 9;
            lblWoundType.Text = "Wound Type:";
            lblWoundType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblWoundType.Visible = false;
            // 
            // txtWoundType
            // 
            txtWoundType.AutoSize = false;
            txtWoundType.Dock = System.Windows.Forms.DockStyle.Fill;
            txtWoundType.Location = new System.Drawing.Point(103, 38);
            txtWoundType.Name = "txtWoundType";
            txtWoundType.Size = new System.Drawing.Size(66, 21);
            txtWoundType.TabIndex = 10;
            txtWoundType.Text = "WoundType";
            txtWoundType.Visible = false;
            txtWoundType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pnlMain.SetColumnSpan(txtWoundType, 2);
            // 
            // lblLocation
            // 
            lblLocation.AutoSize = false;
            lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            lblLocation.Location = new System.Drawing.Point(46, 68);
            lblLocation.Name = "lblLocation";
            lblLocation.TabIndex = 11;
            lblLocation.Text = "Location:";
            lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblLocation.Visible = false;
            // 
            // txtLocation
            // 
            txtLocation.AutoSize = false;
            txtLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            txtLocation.Location = new System.Drawing.Point(103, 68);
            txtLocation.Name = "txtLocation";
            txtLocation.Size = new System.Drawing.Size(48, 21);
            txtLocation.TabIndex = 12;
            txtLocation.Text = "Location";
            txtLocation.Visible = false;
            txtLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pnlMain.SetColumnSpan(txtLocation, 2);
            // 
            // lblType
            // 
            lblType.AutoSize = false;
            lblType.Dock = System.Windows.Forms.DockStyle.Fill;
            lblType.Location = new System.Drawing.Point(63, 128);
            lblType.Name = "lblType";
            lblType.TabIndex = 13;
            lblType.Text = "Type:";
            lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDocumentType
            // 
            cboDocumentType.AutoSize = false;
            cboDocumentType.Dock = System.Windows.Forms.DockStyle.Fill;
            cboDocumentType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cboDocumentType.FormattingEnabled = true;
            cboDocumentType.Name = "cbDocumentType";
            cboDocumentType.TabIndex = 14;
            // 
            // WoundAttachmentInfoDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Caption = "Attach Document";
            ClientSize = new System.Drawing.Size(500, 300);
            MinimumSize = new System.Drawing.Size(400, 300);
            Name = "WoundAttachmentInfoDialog";
            Text = "Attach Document";
            contentPanel.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnSave).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
