namespace DortaRex.GalsaNex.Controls.MedPass
{
	partial class MedPassTimeSlotWarningBanner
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
			this.components = new System.ComponentModel.Container();
			this.pnlMain = new Telerik.WinControls.UI.RadPanel();
			this.picInfoIcon = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picInfoIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlMain.BackColor = System.Drawing.Color.Transparent;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Controls.Add(this.picInfoIcon);
			this.pnlMain.PanelElement.Shape = new Telerik.WinControls.RoundRectShape(12);
			this.pnlMain.PanelElement.PanelFill.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
			this.pnlMain.PanelElement.PanelFill.BackColor = System.Drawing.Color.LightGray;
			this.pnlMain.Size = new System.Drawing.Size(500, 24);
			this.pnlMain.TabIndex = 0;
			this.pnlMain.Text = "<Warning Message Text>";
			this.pnlMain.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// picInfoIcon
			// 
			this.picInfoIcon.AutoSize = true;
			this.picInfoIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.info2;
			this.picInfoIcon.Location = new System.Drawing.Point(0, 0);
			this.picInfoIcon.Name = "picInfoIcon";
			this.picInfoIcon.Size = new System.Drawing.Size(24, 24);
			this.picInfoIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.picInfoIcon.TabIndex = 0;
			this.picInfoIcon.TabStop = false;
			// 
			// MedPassTimeSlotWarningBanner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlMain);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "MedPassTimeSlotWarningBanner";
			this.Size = new System.Drawing.Size(500, 24);
			((System.ComponentModel.ISupportInitialize)(this.picInfoIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.PictureBox picInfoIcon;
		private Telerik.WinControls.UI.RadPanel pnlMain;
	}
}
