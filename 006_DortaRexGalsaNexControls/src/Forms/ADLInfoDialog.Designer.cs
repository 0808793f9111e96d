namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class ADLInfoDialog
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
            this.lblADLNotes = new System.Windows.Forms.Label();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.tbNotes);
            this.contentPanel.Controls.Add(this.lblADLNotes);
            this.contentPanel.Size = new System.Drawing.Size(441, 190);
            // 
            // lblADLNotes
            // 
            this.lblADLNotes.AutoSize = true;
            this.lblADLNotes.Location = new System.Drawing.Point(11, 10);
            this.lblADLNotes.Name = "lblADLNotes";
            this.lblADLNotes.Size = new System.Drawing.Size(62, 13);
            this.lblADLNotes.TabIndex = 0;
            this.lblADLNotes.Text = "ADL Notes:";
            // 
            // tbNotes
            // 
            this.tbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotes.Location = new System.Drawing.Point(8, 26);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ReadOnly = true;
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotes.Size = new System.Drawing.Size(424, 111);
            this.tbNotes.TabIndex = 0;
            this.tbNotes.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnOK.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(352, 143);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // ADLInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 250);
            this.Name = "ADLInfoDialog";
            this.ShowInTaskbar = true;
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbNotes;
        private System.Windows.Forms.Label lblADLNotes;
        private Telerik.WinControls.UI.RadButton btnOK;
    }
}
