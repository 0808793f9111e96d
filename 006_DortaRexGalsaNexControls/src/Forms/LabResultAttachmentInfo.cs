/*
 * Modal dialog that asks for a title and a description for a document being attached, with the
 * title prefilled from a file name. Callers read DocTitle and Description after it closes. The
 * Save and Cancel buttons close it with OK or Cancel through their DialogResult values.
 */
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class LabResultAttachmentInfo : SkinnedFormBase
    {
		private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer
        internal System.Windows.Forms.TableLayoutPanel tlpBottom;
        internal System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Label lblDescription;
        internal System.Windows.Forms.TextBox edtTitle;
        internal System.Windows.Forms.TextBox edtDescription;
        internal System.Windows.Forms.FlowLayoutPanel flpButtons;
        internal Telerik.WinControls.UI.RadButton btnCancel;
        internal Telerik.WinControls.UI.RadButton btnSave;
        #endregion

        public LabResultAttachmentInfo(string fileName)
        {
            InitializeComponent();

            // Only the bare name is kept, so a path such as C:\scans\cbc.pdf gives the title cbc.
            edtTitle.Text = System.IO.Path.GetFileNameWithoutExtension(fileName);
        }

        public string DocTitle => edtTitle.Text;

        public string Description => edtDescription.Text;

        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
		{
			this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.edtTitle = new System.Windows.Forms.TextBox();
			this.edtDescription = new System.Windows.Forms.TextBox();
			this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.btnSave = new Telerik.WinControls.UI.RadButton();
			this.contentPanel.SuspendLayout();
			this.tlpBottom.SuspendLayout();
			this.flpButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.tlpBottom);
			this.contentPanel.Padding = new System.Windows.Forms.Padding(8);
			this.contentPanel.Size = new System.Drawing.Size(598, 217);
			// 
			// tlpBottom
			// 
			this.tlpBottom.ColumnCount = 3;
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBottom.Controls.Add(this.lblTitle, 1, 0);
			this.tlpBottom.Controls.Add(this.edtTitle, 2, 0);
			this.tlpBottom.Controls.Add(this.lblDescription, 1, 1);
			this.tlpBottom.Controls.Add(this.edtDescription, 2, 1);
			this.tlpBottom.Controls.Add(this.flpButtons, 0, 3);
			this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpBottom.Location = new System.Drawing.Point(8, 8);
			this.tlpBottom.Name = "tlpBottom";
			this.tlpBottom.RowCount = 4;
			this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpBottom.Size = new System.Drawing.Size(582, 201);
			this.tlpBottom.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(67, 38);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(30, 13);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "Title:";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = AnchorStyles.Right;
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(34, 103);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(63, 13);
			this.lblDescription.TabIndex = 3;
			this.lblDescription.Text = "Description:";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edtTitle
			// 
			this.edtTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.edtTitle.Location = new System.Drawing.Point(103, 35);
			this.edtTitle.Name = "edtTitle";
			this.edtTitle.Size = new System.Drawing.Size(476, 20);
			this.edtTitle.TabIndex = 4;
			// 
			// edtDescription
			// 
			this.edtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.edtDescription.Location = new System.Drawing.Point(103, 63);
			this.edtDescription.Multiline = true;
			this.edtDescription.Name = "edtDescription";
			this.edtDescription.Size = new System.Drawing.Size(476, 94);
			this.edtDescription.TabIndex = 5;
			this.tlpBottom.SetRowSpan(this.edtDescription, 2);
			//
			// flpButtons
			//
			this.flpButtons.Controls.Add(this.btnCancel);
			this.flpButtons.Controls.Add(this.btnSave);
			this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flpButtons.Location = new System.Drawing.Point(100, 171);
			this.flpButtons.Margin = new Padding(0);
			this.flpButtons.Name = "flpButtons";
			this.flpButtons.Size = new System.Drawing.Size(482, 30);
			this.flpButtons.TabIndex = 6;
			this.tlpBottom.SetColumnSpan(this.flpButtons, 3);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(390, 3);
			this.btnCancel.Margin = new Padding(3, 3, 8, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 25);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			//
			//btnSave
			//
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(295, 3);
			this.btnSave.Margin = new Padding(3, 3, 8, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(84, 25);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save";
			// 
			// LabResultAttachmentInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "Attach Document";
			this.MinimumSize = new System.Drawing.Size(350, 180);
			this.ClientSize = new System.Drawing.Size(450, 230);
			this.Name = "LabResultAttachmentInfo";
			this.Text = "Attach Document";
			this.contentPanel.ResumeLayout(false);
			this.tlpBottom.ResumeLayout(false);
			this.tlpBottom.PerformLayout();
			this.flpButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
