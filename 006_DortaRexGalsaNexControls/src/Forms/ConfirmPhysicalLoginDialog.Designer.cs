namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class ConfirmPhysicalLoginDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadButton CancelButton2;
        private Telerik.WinControls.UI.RadButton OKButton;
        private Telerik.WinControls.UI.RadLabel ScanIDLabel;
        private System.Windows.Forms.Label lblScanId;
        private System.Windows.Forms.Label lblInvalidCredentials;

        protected override void Dispose(bool disposing)
        {
            // Remove event handlers.
            _eventReciever.ItemScannedFirst -= _eventReciever_ItemScannedFirst;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.OKButton = new Telerik.WinControls.UI.RadButton();
            this.CancelButton2 = new Telerik.WinControls.UI.RadButton();
            this.ScanIDLabel = new Telerik.WinControls.UI.RadLabel();
            this.lblScanId = new System.Windows.Forms.Label();
            this.lblInvalidCredentials = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScanIDLabel)).BeginInit();
            this.SuspendLayout();
            //
            // TitleBar
            //
            this.TitleBar.Size = new System.Drawing.Size(305, 38);
            this.TitleBar.Text = "Confirm Physical Login";
            //
            // contentPanel
            //
            this.contentPanel.Controls.Add(this.lblInvalidCredentials);
            this.contentPanel.Controls.Add(this.lblScanId);
            this.contentPanel.Controls.Add(this.OKButton);
            this.contentPanel.Controls.Add(this.CancelButton2);
            this.contentPanel.Controls.Add(this.ScanIDLabel);
            this.contentPanel.Size = new System.Drawing.Size(301, 113);
            //
            // OKButton
            //
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));

            this.OKButton.Location = new System.Drawing.Point(130, 81);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 28);
            this.OKButton.TabIndex = 10;
            this.OKButton.TabStop = false;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(OnOKButtonClick);
            //
            // CancelButton2
            //
            this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton2.Location = new System.Drawing.Point(211, 81);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(75, 28);
            this.CancelButton2.TabIndex = 11;
            this.CancelButton2.TabStop = false;
            this.CancelButton2.Text = "Cancel";
            //
            // ScanIDLabel
            //
            this.ScanIDLabel.Location = new System.Drawing.Point(32, 25);
            this.ScanIDLabel.Name = "ScanIDLabel";
            this.ScanIDLabel.Size = new System.Drawing.Size(46, 18);
            this.ScanIDLabel.TabIndex = 5;
            this.ScanIDLabel.Text = "Scan ID:";
            this.ScanIDLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblScanId
            //
            this.lblScanId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblScanId.Location = new System.Drawing.Point(88, 22);
            this.lblScanId.Name = "lblScanId";
            this.lblScanId.Size = new System.Drawing.Size(198, 23);
            this.lblScanId.TabIndex = 0;
            //
            // lblInvalidCredentials
            //
            this.lblInvalidCredentials.AutoSize = true;
            this.lblInvalidCredentials.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvalidCredentials.ForeColor = System.Drawing.Color.Red;
            this.lblInvalidCredentials.Location = new System.Drawing.Point(88, 54);
            this.lblInvalidCredentials.Name = "lblInvalidCredentials";
            this.lblInvalidCredentials.Size = new System.Drawing.Size(164, 14);
            this.lblInvalidCredentials.TabIndex = 12;
            this.lblInvalidCredentials.Text = "**  Invalid Credentials **";
            this.lblInvalidCredentials.Visible = false;
            //
            // ConfirmPhysicalLoginDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Caption = "Confirm Physical Login";
            this.ClientSize = new System.Drawing.Size(305, 186);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "ConfirmPhysicalLoginDialog";
            this.Text = "Confirm Physical Login";
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CancelButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScanIDLabel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
