namespace DortaRex.GalsaNex.Controls
{
    partial class OfflineNotifyToolTip
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._lblHeadline = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblViewDetails = new System.Windows.Forms.LinkLabel();
            this.lblClose = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblHeadline
            // 
            this._lblHeadline.AutoSize = true;
            this._lblHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeadline.ForeColor = System.Drawing.Color.MediumBlue;
            this._lblHeadline.Location = new System.Drawing.Point(37, 8);
            this._lblHeadline.Name = "_lblHeadline";
            this._lblHeadline.Size = new System.Drawing.Size(113, 18);
            this._lblHeadline.TabIndex = 0;
            this._lblHeadline.Text = "Currently Offline";
            // 
            // picIcon
            // 
            this.picIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.error;
            this.picIcon.Location = new System.Drawing.Point(7, 7);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(24, 24);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(41, 28);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(229, 48);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "This is the first line of text\r\nFollowed by the second line of text,\r\nand a third" +
    "...";
            // 
            // lblViewDetails
            // 
            this.lblViewDetails.AutoSize = true;
            this.lblViewDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblViewDetails.Location = new System.Drawing.Point(183, 7);
            this.lblViewDetails.Name = "lblViewDetails";
            this.lblViewDetails.Size = new System.Drawing.Size(65, 13);
            this.lblViewDetails.TabIndex = 0;
            this.lblViewDetails.TabStop = true;
            this.lblViewDetails.Text = "View Details";
            this.lblViewDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblViewDetails_LinkClicked);
            // 
            // lblClose
            // 
            this.lblClose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClose.Location = new System.Drawing.Point(253, 5);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(18, 16);
            this.lblClose.TabIndex = 1;
            this.lblClose.Text = "X";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // OfflineNotifyToolTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.balloon_background;
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this._lblHeadline);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblViewDetails);
            this.Controls.Add(this.picIcon);
            this.DoubleBuffered = true;
            this.Name = "OfflineNotifyToolTip";
            this.Size = new System.Drawing.Size(280, 90);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        private System.Windows.Forms.Label _lblHeadline;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.LinkLabel lblViewDetails;
        private System.Windows.Forms.Label lblClose;
    }
}
