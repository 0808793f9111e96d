namespace GalsaNexPharmacyAdmin.Forms
{
    partial class SelectLoginPharmacyDialog
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.RadTitleBar lblCaption = new Telerik.WinControls.UI.RadTitleBar();
            lblSelectPharmacy = new System.Windows.Forms.Label();
            cboPharmacy = new System.Windows.Forms.ComboBox();
            lblInvalidSelection = new DortaRex.GalsaNex.Controls.Simple.Base.FadeLabel();
            btnCancel = new Telerik.WinControls.UI.RadButton();
            btnOK = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnOK).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(btnCancel);
            contentPanel.Controls.Add(lblInvalidSelection);
            contentPanel.Controls.Add(btnOK);
            contentPanel.Controls.Add(cboPharmacy);
            contentPanel.Controls.Add(lblSelectPharmacy);
            contentPanel.Size = new System.Drawing.Size(417, 140);
            // 
            // lblSelectPharmacy
            // 
            lblSelectPharmacy.AutoSize = true;
            lblSelectPharmacy.Location = new System.Drawing.Point(21, 15);
            lblSelectPharmacy.Name = "lblSelectPharmacy";
            lblSelectPharmacy.Size = new System.Drawing.Size(143, 13);
            lblSelectPharmacy.TabIndex = 0;
            lblSelectPharmacy.Text = "Select Pharmacy to Login to:";
            // 
            // cboPharmacy
            // 
            cboPharmacy.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cboPharmacy.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cboPharmacy.FormattingEnabled = true;
            cboPharmacy.Location = new System.Drawing.Point(24, 41);
            cboPharmacy.Name = "cboPharmacy";
            cboPharmacy.Size = new System.Drawing.Size(383, 21);
            cboPharmacy.TabIndex = 1;
            cboPharmacy.KeyPress += cboPharmacy_KeyPress;
            // 
            // lblInvalidSelection
            // 
            lblInvalidSelection.AutoSize = true;
            lblInvalidSelection.BackColor = System.Drawing.Color.Transparent;
            lblInvalidSelection.FadeRate = 3;
            lblInvalidSelection.FadingMode = DortaRex.GalsaNex.Controls.Simple.Base.FadeLabel.FadeMode.Out;
            lblInvalidSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblInvalidSelection.ForeColor = System.Drawing.Color.Red;
            lblInvalidSelection.Location = new System.Drawing.Point(44, 85);
            lblInvalidSelection.Name = "lblInvalidSelection";
            lblInvalidSelection.Size = new System.Drawing.Size(163, 24);
            lblInvalidSelection.TabIndex = 6;
            lblInvalidSelection.Text = "Invalid Selection";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(330, 87);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(74, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(249, 87);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(74, 23);
            btnOK.TabIndex = 7;
            btnOK.Text = "OK";
            btnOK.Click += FormOkButton_Click;
            // 
            // lblCaption
            // 
            lblCaption.BackColor = System.Drawing.Color.Transparent;
            lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblCaption.ForeColor = System.Drawing.Color.White;
            lblCaption.Margin = new System.Windows.Forms.Padding(0);
            lblCaption.Size = new System.Drawing.Size(417, 38);
            lblCaption.Text = "Administrative User Login";
            // 
            // SelectLoginPharmacyDialog
            // 
            AcceptButton = btnOK;
            Caption = "Administrative User Login";
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(429, 196);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "SelectLoginPharmacyDialog";
            Text = "Administrative User Login";
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnOK).EndInit();
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSelectPharmacy;
        private System.Windows.Forms.ComboBox cboPharmacy;
        private DortaRex.GalsaNex.Controls.Simple.Base.FadeLabel lblInvalidSelection;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
    }
}
