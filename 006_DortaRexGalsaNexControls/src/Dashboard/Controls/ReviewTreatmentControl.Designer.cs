namespace DortaRex.GalsaNex.Controls.Dashboard.Controls
{
    partial class ReviewTreatmentControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlOrderNeedsReviewContent = new System.Windows.Forms.Panel();
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.tbImportNotes = new System.Windows.Forms.TextBox();
            this.btnClearFlag = new Telerik.WinControls.UI.RadButton();
            this.pnlOrderNeedsReviewContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearFlag)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOrderNeedsReviewContent
            // 
            this.pnlOrderNeedsReviewContent.BackColor = System.Drawing.SystemColors.Info;
            this.pnlOrderNeedsReviewContent.Controls.Add(this.picFlag);
            this.pnlOrderNeedsReviewContent.Controls.Add(this.tbImportNotes);
            this.pnlOrderNeedsReviewContent.Controls.Add(this.btnClearFlag);
            this.pnlOrderNeedsReviewContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrderNeedsReviewContent.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderNeedsReviewContent.Name = "pnlOrderNeedsReviewContent";
            this.pnlOrderNeedsReviewContent.Size = new System.Drawing.Size(628, 61);
            this.pnlOrderNeedsReviewContent.TabIndex = 2;
            // 
            // picFlag
            // 
            this.picFlag.BackColor = System.Drawing.SystemColors.Info;
            this.picFlag.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Flag;
            this.picFlag.Location = new System.Drawing.Point(4, 5);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(16, 16);
            this.picFlag.TabIndex = 71;
            this.picFlag.TabStop = false;
            // 
            // tbImportNotes
            // 
            this.tbImportNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbImportNotes.BackColor = System.Drawing.SystemColors.Info;
            this.tbImportNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbImportNotes.ForeColor = System.Drawing.Color.DarkRed;
            this.tbImportNotes.Location = new System.Drawing.Point(16, 5);
            this.tbImportNotes.Multiline = true;
            this.tbImportNotes.Name = "tbImportNotes";
            this.tbImportNotes.ReadOnly = true;
            this.tbImportNotes.Size = new System.Drawing.Size(518, 48);
            this.tbImportNotes.TabIndex = 69;
            this.tbImportNotes.WordWrap = false;
            // 
            // btnClearFlag
            // 
            this.btnClearFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearFlag.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnClearFlag.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearFlag.Location = new System.Drawing.Point(539, 32);
            this.btnClearFlag.Name = "btnClearFlag";
            this.btnClearFlag.Size = new System.Drawing.Size(85, 24);
            this.btnClearFlag.TabIndex = 70;
            this.btnClearFlag.Text = "Clear Red Flag";
            this.btnClearFlag.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClearFlag.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnClearFlag.Click += new System.EventHandler(this.OnClearFlagButtonClick);
            // 
            // ReviewTreatmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOrderNeedsReviewContent);
            this.Name = "ReviewTreatmentControl";
            this.Size = new System.Drawing.Size(628, 61);
            this.pnlOrderNeedsReviewContent.ResumeLayout(false);
            this.pnlOrderNeedsReviewContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearFlag)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlOrderNeedsReviewContent;
        private System.Windows.Forms.PictureBox picFlag;
        private System.Windows.Forms.TextBox tbImportNotes;
        private Telerik.WinControls.UI.RadButton btnClearFlag;
    }
}
