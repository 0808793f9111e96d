namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class MarkPatientAssessDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this._lblPatient = new System.Windows.Forms.Label();
            this._lblReason = new System.Windows.Forms.Label();
            this.lblPatientName = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.txtReason);
            this.contentPanel.Controls.Add(this.lblPatientName);
            this.contentPanel.Controls.Add(this._lblReason);
            this.contentPanel.Controls.Add(this._lblPatient);
            this.contentPanel.Size = new System.Drawing.Size(391, 183);
            // 
            // _lblPatient
            // 
            this._lblPatient.AutoSize = true;
            this._lblPatient.Location = new System.Drawing.Point(12, 23);
            this._lblPatient.Name = "_lblPatient";
            this._lblPatient.Size = new System.Drawing.Size(43, 13);
            this._lblPatient.TabIndex = 0;
            this._lblPatient.Text = "Patient:";
            // 
            // _lblReason
            // 
            this._lblReason.AutoSize = true;
            this._lblReason.Location = new System.Drawing.Point(12, 57);
            this._lblReason.Name = "_lblReason";
            this._lblReason.Size = new System.Drawing.Size(47, 13);
            this._lblReason.TabIndex = 0;
            this._lblReason.Text = "Reason:";
            // 
            // lblPatientName
            // 
            this.lblPatientName.AutoSize = true;
            this.lblPatientName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPatientName.Location = new System.Drawing.Point(80, 23);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Size = new System.Drawing.Size(78, 13);
            this.lblPatientName.TabIndex = 1;
            this.lblPatientName.Text = "Patient Name";
            // 
            // txtReason
            // 
            this.txtReason.AcceptsReturn = true;
            this.txtReason.Location = new System.Drawing.Point(83, 57);
            this.txtReason.Multiline = true;
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(301, 78);
            this.txtReason.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(227, 144);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(308, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            // 
            // MarkPatientAssessDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Mark Patient for Re-assessment";
            this.ClientSize = new System.Drawing.Size(403, 239);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MarkPatientAssessDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mark Patient for Re-assessment";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Label lblPatientName;
        private System.Windows.Forms.Label _lblReason;
        private System.Windows.Forms.Label _lblPatient;
        protected Telerik.WinControls.UI.RadButton btnOK;
        protected Telerik.WinControls.UI.RadButton btnCancel;
    }
}
