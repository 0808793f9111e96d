namespace DortaRex.GalsaNex.Controls.Documents
{
    partial class AttachmentPreviewWithCachingControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlAttachment = new System.Windows.Forms.Panel();
            this.lblLoading = new System.Windows.Forms.Label();
            this.tlpInformation = new System.Windows.Forms.TableLayoutPanel();
            this.lblForFileName = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.pnlAttachment.SuspendLayout();
            this.tlpInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAttachment
            // 
            this.pnlAttachment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAttachment.Controls.Add(this.lblLoading);
            this.pnlAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAttachment.Location = new System.Drawing.Point(0, 22);
            this.pnlAttachment.Name = "pnlAttachment";
            this.pnlAttachment.Size = new System.Drawing.Size(527, 200);
            this.pnlAttachment.TabIndex = 2;
            // 
            // lblLoading
            // 
            this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoading.Location = new System.Drawing.Point(0, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(525, 198);
            this.lblLoading.TabIndex = 0;
            this.lblLoading.Text = "Loading...";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLoading.Visible = false;
            // 
            // tlpInformation
            // 
            this.tlpInformation.ColumnCount = 2;
            this.tlpInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInformation.Controls.Add(this.lblForFileName, 0, 0);
            this.tlpInformation.Controls.Add(this.lblFileName, 1, 0);
            this.tlpInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpInformation.Location = new System.Drawing.Point(0, 0);
            this.tlpInformation.Name = "tlpInformation";
            this.tlpInformation.RowCount = 1;
            this.tlpInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInformation.Size = new System.Drawing.Size(527, 22);
            this.tlpInformation.TabIndex = 3;
            // 
            // lblForFileName
            // 
            this.lblForFileName.AutoSize = true;
            this.lblForFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblForFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblForFileName.Location = new System.Drawing.Point(3, 0);
            this.lblForFileName.Name = "lblForFileName";
            this.lblForFileName.Size = new System.Drawing.Size(74, 22);
            this.lblForFileName.TabIndex = 2;
            this.lblForFileName.Text = "File Name:";
            this.lblForFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFileName.Location = new System.Drawing.Point(83, 0);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(441, 22);
            this.lblFileName.TabIndex = 3;
            this.lblFileName.Text = "File Name";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AttachmentPreviewWithCachingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAttachment);
            this.Controls.Add(this.tlpInformation);
            this.Name = "AttachmentPreviewWithCachingControl";
            this.Size = new System.Drawing.Size(527, 222);
            this.pnlAttachment.ResumeLayout(false);
            this.tlpInformation.ResumeLayout(false);
            this.tlpInformation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlAttachment;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.TableLayoutPanel tlpInformation;
        private System.Windows.Forms.Label lblForFileName;
        private System.Windows.Forms.Label lblFileName;
    }
}
