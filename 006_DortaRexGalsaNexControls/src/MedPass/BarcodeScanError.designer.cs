namespace DortaRex.GalsaNex.Controls.MedPass
{
	partial class BarcodeScanError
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
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picErrorIcon = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblHide = new System.Windows.Forms.Label();
			this.lblHelpInfo = new System.Windows.Forms.Label();
			this.lblErrorDetails = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picErrorIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// picErrorIcon
			// 
			this.picErrorIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picErrorIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.scan_error;
			this.picErrorIcon.Location = new System.Drawing.Point(2, 2);
			this.picErrorIcon.Name = "picErrorIcon";
			this.picErrorIcon.Size = new System.Drawing.Size(36, 36);
			this.picErrorIcon.TabIndex = 1;
			this.picErrorIcon.TabStop = false;
			this.picErrorIcon.Click += new System.EventHandler(this.picErrorIcon_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(173, 11);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(209, 18);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Unrecognized bar code(s):";
			// 
			// lblHide
			// 
			this.lblHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblHide.AutoSize = true;
			this.lblHide.BackColor = System.Drawing.Color.Transparent;
			this.lblHide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblHide.Location = new System.Drawing.Point(499, 6);
			this.lblHide.Name = "lblHide";
			this.lblHide.Size = new System.Drawing.Size(45, 13);
			this.lblHide.TabIndex = 1;
			this.lblHide.Text = "Hide [X]";
			this.lblHide.Click += new System.EventHandler(this.lblHide_Click);
			// 
			// lblHelpInfo
			// 
			this.lblHelpInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblHelpInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHelpInfo.Location = new System.Drawing.Point(0, 115);
			this.lblHelpInfo.Name = "lblHelpInfo";
			this.lblHelpInfo.Size = new System.Drawing.Size(551, 35);
			this.lblHelpInfo.TabIndex = 0;
			this.lblHelpInfo.Text = "You may still select items manually if appropriate.  See Help for more information.";
			this.lblHelpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblErrorDetails
			// 
			this.lblErrorDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblErrorDetails.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblErrorDetails.Location = new System.Drawing.Point(59, 41);
			this.lblErrorDetails.Name = "lblErrorDetails";
			this.lblErrorDetails.Size = new System.Drawing.Size(470, 74);
			this.lblErrorDetails.TabIndex = 0;
			this.lblErrorDetails.Text = "1<error details here>\r\n2\r\n3\r\n4\r\n5\r\n6\r\n7";
			// 
			// BarcodeScanError
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.Controls.Add(this.lblErrorDetails);
			this.Controls.Add(this.picErrorIcon);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblHide);
			this.Controls.Add(this.lblHelpInfo);
			this.Name = "BarcodeScanError";
			this.Size = new System.Drawing.Size(551, 150);
			((System.ComponentModel.ISupportInitialize)(this.picErrorIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox picErrorIcon;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblHide;
		private System.Windows.Forms.Label lblHelpInfo;
		private System.Windows.Forms.Label lblErrorDetails;
	}
}
