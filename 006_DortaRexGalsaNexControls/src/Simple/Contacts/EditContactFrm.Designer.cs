using DortaRex.GalsaNex.Controls.Contacts;

namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    partial class EditContactFrm
    {
        private System.ComponentModel.IContainer components;
        private EditContactControl ctlContact;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnMerge;
        private ToggleButton btnPCP;
        private System.Windows.Forms.PictureBox btnChangeLog;
        private System.Windows.Forms.ToolTip ttInfo;
        private Telerik.WinControls.UI.RadLabel lblRequiredFields;
        private Telerik.WinControls.UI.RadLabel lblTitle;
        private DortaRex.GalsaNex.Controls.Contacts.NotSharedContactWarningBanner bnrNonSharedContact;
        private DortaRex.GalsaNex.Controls.Contacts.UnrecognizedInformationBanner brnUnrecognizedInfo;
        private DortaRex.GalsaNex.Controls.Contacts.PossibleDuplicateBanner bnrPossibleDuplicate;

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
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.ctlContact = new EditContactControl();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnMerge = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnPCP = new ToggleButton();
            this.btnChangeLog = new System.Windows.Forms.PictureBox();
            this.lblRequiredFields = new Telerik.WinControls.UI.RadLabel();
            this.lblTitle = new Telerik.WinControls.UI.RadLabel();
            this.bnrNonSharedContact = new DortaRex.GalsaNex.Controls.Contacts.NotSharedContactWarningBanner();
            this.bnrNonSharedContact.SuspendLayout();
            this.brnUnrecognizedInfo = new DortaRex.GalsaNex.Controls.Contacts.UnrecognizedInformationBanner();
            this.brnUnrecognizedInfo.SuspendLayout();
            this.bnrPossibleDuplicate = new DortaRex.GalsaNex.Controls.Contacts.PossibleDuplicateBanner();
            this.bnrPossibleDuplicate.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlContact
            // 
            this.ctlContact.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // bnrNonSharedContact
            // 
            this.bnrNonSharedContact.Visible = false;
            this.bnrNonSharedContact.ShowTitle = false;
            this.bnrNonSharedContact.Expandable = false;
            this.bnrNonSharedContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnrNonSharedContact.Margin = new System.Windows.Forms.Padding(0);
            // 
            // brnUnrecognizedInfo
            // 
            this.brnUnrecognizedInfo.Visible = false;
            this.brnUnrecognizedInfo.ShowTitle = false;
            this.brnUnrecognizedInfo.Expandable = false;
            this.brnUnrecognizedInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brnUnrecognizedInfo.Margin = new System.Windows.Forms.Padding(0);
            // 
            // bnrPossibleDuplicate
            // 
            this.bnrPossibleDuplicate.Visible = false;
            this.bnrPossibleDuplicate.ShowTitle = false;
            this.bnrPossibleDuplicate.Expandable = false;
            this.bnrPossibleDuplicate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bnrPossibleDuplicate.Margin = new System.Windows.Forms.Padding(0);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.ColumnCount = 2;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.pnlMain.Controls.Add(this.lblRequiredFields, 0, 0);
            this.pnlMain.Controls.Add(this.lblTitle, 0, 0);
            this.pnlMain.Controls.Add(this.bnrNonSharedContact, 0, 0);
            this.pnlMain.Controls.Add(this.brnUnrecognizedInfo, 0, 0);
            this.pnlMain.Controls.Add(this.bnrPossibleDuplicate, 0, 0);
            this.pnlMain.Controls.Add(this.ctlContact, 0, 1);
            this.pnlMain.Controls.Add(this.btnChangeLog, 1, 0);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 1;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = false;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Controls.Add(this.btnPCP, 0, 0);
            this.pnlBottom.Controls.Add(this.btnMerge, 1, 0);
            this.pnlBottom.Controls.Add(this.btnSave, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 317);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Size = new System.Drawing.Size(478, 37);
            this.pnlBottom.TabIndex = 0;
            // 
            // lblRequiredFields
            // 
            this.lblRequiredFields.AutoSize = true;
            this.lblRequiredFields.Visible = false;
            this.lblRequiredFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRequiredFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequiredFields.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.lblRequiredFields.ForeColor = System.Drawing.Color.Red;
            this.lblRequiredFields.Name = "lblRequiredFields";
            this.lblRequiredFields.TabIndex = 0;
            this.lblRequiredFields.Text = "       Please complete all required fields.";
            this.lblRequiredFields.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRequiredFields.Image = DortaRex.GalsaNex.Controls.Properties.Resources.fa_exclamation_circle_red;
            this.lblRequiredFields.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Visible = false;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "New Contact";
            this.lblTitle.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeLog.Image = DortaRex.GalsaNex.Controls.Properties.Resources.fa_history_18;
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(18, 18);
            this.btnChangeLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnChangeLog.TabIndex = 8;
            this.btnChangeLog.TabStop = false;
            this.ttInfo.SetToolTip(this.btnChangeLog, "Change Log");
            this.btnChangeLog.Click += new System.EventHandler(this.ShowChangeLog);
            this.pnlMain.SetRowSpan(this.btnChangeLog, 2);
            // 
            // btnPCP
            // 
            this.btnPCP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPCP.Location = new System.Drawing.Point(295, 6);
            this.btnPCP.Name = "btnPCP";
            this.btnPCP.Size = new System.Drawing.Size(84, 25);
            this.btnPCP.TabIndex = 21;
            this.btnPCP.Text = "PCP";
            this.btnPCP.IsCheckedChanged += new System.EventHandler(this.OnSetPcpChecked);
            this.btnPCP.Visible = false;
            // 
            // btnMerge
            // 
            this.btnMerge.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnMerge.Location = new System.Drawing.Point(100, 6);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(84, 25);
            this.btnMerge.TabIndex = 21;
            this.btnMerge.Text = "Merge";
            this.btnMerge.Click += new System.EventHandler(this.MergeContact);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(295, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(84, 25);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.Save);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(388, 6);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 25);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.Cancel);
            // 
            // EditContactFrm
            // 
            this.AutoSize = false;
            this.ResizeRedraw = true;
            this.DoubleBuffered = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Name = "EditContactFrm";
            this.Text = "EditContactFrm";
            this.bnrNonSharedContact.ResumeLayout(false);
            this.bnrNonSharedContact.PerformLayout();
            this.brnUnrecognizedInfo.ResumeLayout(false);
            this.brnUnrecognizedInfo.PerformLayout();
            this.bnrPossibleDuplicate.ResumeLayout(false);
            this.bnrPossibleDuplicate.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
