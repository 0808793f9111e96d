using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Themes;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
	partial class AboutDialog
	{
		private System.ComponentModel.IContainer components;
		private PictureBox picOBDAVIALogo;
		private RadButton okButton;
		private Label lblCopyRigth;
		private Label lblFacilityID;
		private Label lblAppName;
		private LinkLabel lblContactUs;
		private Label lblAppVersion;
		private Label lblEnvironment;
		private Label lblTrialText;
		private GalsaNex_Theme galsaNex_Theme1;
		private Label lblSupportPhone;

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
			this.picOBDAVIALogo = new PictureBox();
			this.okButton = new RadButton();
			this.lblCopyRigth = new Label();
			this.lblFacilityID = new Label();
			this.lblAppName = new Label();
			this.lblAppVersion = new Label();
			this.lblContactUs = new LinkLabel();
			this.lblEnvironment = new Label();
			this.lblTrialText = new Label();
			this.galsaNex_Theme1 = new GalsaNex_Theme();
			this.lblSupportPhone = new Label();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picOBDAVIALogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.lblSupportPhone);
			this.contentPanel.Controls.Add(this.lblTrialText);
			this.contentPanel.Controls.Add(this.lblEnvironment);
			this.contentPanel.Controls.Add(this.lblContactUs);
			this.contentPanel.Controls.Add(this.lblAppVersion);
			this.contentPanel.Controls.Add(this.lblAppName);
			this.contentPanel.Controls.Add(this.lblCopyRigth);
			this.contentPanel.Controls.Add(this.lblFacilityID);
			this.contentPanel.Controls.Add(this.okButton);
			this.contentPanel.Controls.Add(this.picOBDAVIALogo);
			this.contentPanel.Size = new Size(306, 272);
			// 
			// picOBDAVIALogo
			// 
			this.picOBDAVIALogo.BackgroundImageLayout = ImageLayout.Zoom;
			this.picOBDAVIALogo.Location = new Point(6, 3);
			this.picOBDAVIALogo.Name = "picOBDAVIALogo";
			this.picOBDAVIALogo.Size = new Size(287, 60);
			this.picOBDAVIALogo.TabIndex = 0;
			this.picOBDAVIALogo.TabStop = false;
			// 
			// okButton
			// 
			this.okButton.Location = new Point(218, 234);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 28);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.ThemeName = "GalsaNex_Theme";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// lblCopyRigth
			// 
			this.lblCopyRigth.AutoSize = true;
			this.lblCopyRigth.Location = new Point(54, 66);
			this.lblCopyRigth.Name = "lblCopyRigth";
			this.lblCopyRigth.Size = new Size(215, 13);
			this.lblCopyRigth.TabIndex = 3;
			this.lblCopyRigth.Text = "©2023 Contoso Health Systems";
			// 
			// lblFacilityID
			// 
			this.lblFacilityID.AutoSize = true;
			this.lblFacilityID.Location = new Point(32, 246);
			this.lblFacilityID.Name = "lblFacilityID";
			this.lblFacilityID.Size = new Size(56, 13);
			this.lblFacilityID.TabIndex = 3;
			this.lblFacilityID.Text = "Factory ID";
			// 
			// lblAppName
			// 
			this.lblAppName.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblAppName.Location = new Point(34, 90);
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Size = new Size(248, 41);
			this.lblAppName.TabIndex = 4;
			this.lblAppName.Text = "GalsaNex Pharmacy Admin Program";
			// 
			// lblAppVersion
			// 
			this.lblAppVersion.AutoSize = true;
			this.lblAppVersion.Location = new Point(34, 131);
			this.lblAppVersion.Name = "lblAppVersion";
			this.lblAppVersion.Size = new Size(74, 13);
			this.lblAppVersion.TabIndex = 5;
			this.lblAppVersion.Text = "Version x.x.x.x";
			// 
			// lblContactUs
			// 
			this.lblContactUs.LinkArea = new LinkArea(52, 20);
			this.lblContactUs.Location = new Point(32, 164);
			this.lblContactUs.Name = "lblContactUs";
			this.lblContactUs.Size = new Size(230, 28);
			this.lblContactUs.TabIndex = 6;
			this.lblContactUs.TabStop = true;
			this.lblContactUs.Text = "For more information about this application, please Contact Us.";
			this.lblContactUs.UseCompatibleTextRendering = true;
			this.lblContactUs.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblContactUs_LinkClicked);
			// 
			// lblEnvironment
			// 
			this.lblEnvironment.AutoSize = true;
			this.lblEnvironment.Location = new Point(32, 227);
			this.lblEnvironment.Name = "lblEnvironment";
			this.lblEnvironment.Size = new Size(60, 13);
			this.lblEnvironment.TabIndex = 7;
			this.lblEnvironment.Text = "lblFacilityID";
			// 
			// lblTrialText
			// 
			this.lblTrialText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTrialText.ForeColor = Color.DarkRed;
			this.lblTrialText.Location = new Point(137, 131);
			this.lblTrialText.Name = "lblTrialText";
			this.lblTrialText.Size = new Size(145, 13);
			this.lblTrialText.TabIndex = 8;
			this.lblTrialText.Text = "Trial expires in {0} days";
			this.lblTrialText.TextAlign = ContentAlignment.MiddleRight;
			this.lblTrialText.Visible = false;
			// 
			// lblSupportPhone
			// 
			this.lblSupportPhone.AutoSize = true;
			this.lblSupportPhone.Location = new Point(32, 199);
			this.lblSupportPhone.Name = "lblSupportPhone";
			this.lblSupportPhone.Size = new Size(78, 13);
			this.lblSupportPhone.TabIndex = 9;
			this.lblSupportPhone.Text = "Support Phone";
			// 
			// AboutDialog
			// 
			this.Caption = "About GalsaNex";
			this.ClientSize = new Size(318, 328);
			this.DisplayGalsaNexLogo = false;
			this.Name = "AboutDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About GalsaNex";
			this.ThemeName = "GalsaNex_Theme";
			this.contentPanel.ResumeLayout(false);
			this.contentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picOBDAVIALogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
