namespace GalsaNexPharmacyAdmin
{
    partial class PharmacyAdminCenter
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PharmacyAdminCenter));
            this.picPharmacyLogo = new System.Windows.Forms.PictureBox();
            this.lblLogOut = new System.Windows.Forms.LinkLabel();
            this.btnDashboard = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnPharmacy = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnInterface = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnFacilities = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButton();
            this.btnReportsDropDown = new DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown();
            ((System.ComponentModel.ISupportInitialize)(this.picPharmacyLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picPharmacyLogo
            // 
            this.picPharmacyLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picPharmacyLogo.Location = new System.Drawing.Point(137, 25);
            this.picPharmacyLogo.Name = "picPharmacyLogo";
            this.picPharmacyLogo.Size = new System.Drawing.Size(385, 108);
            this.picPharmacyLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPharmacyLogo.TabIndex = 2;
            this.picPharmacyLogo.TabStop = false;
            // 
            // lblLogOut
            // 
            this.lblLogOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLogOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogOut.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogOut.Image = global::GalsaNexPharmacyAdmin.Properties.Resources.Exit;
            this.lblLogOut.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLogOut.Location = new System.Drawing.Point(550, 421);
            this.lblLogOut.Name = "lblLogOut";
            this.lblLogOut.Size = new System.Drawing.Size(101, 35);
            this.lblLogOut.TabIndex = 49;
            this.lblLogOut.TabStop = true;
            this.lblLogOut.Text = "Log Off";
            this.lblLogOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLogOut.Visible = false;
            this.lblLogOut.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLogOut_LinkClicked);
            // 
            // btnDashboard
            // 
            this.btnDashboard.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDashboard.BackColor = System.Drawing.Color.White;
            this.btnDashboard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDashboard.BackgroundImage")));
            this.btnDashboard.BorderWidth = 1;
            this.btnDashboard.BubbleText = null;
            this.btnDashboard.ButtonTitle = "Dashboard";
            this.btnDashboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDashboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDashboard.Image = global::GalsaNexPharmacyAdmin.Properties.Resources.fa_tachometer;
            this.btnDashboard.LaunchUrl = null;
            this.btnDashboard.Location = new System.Drawing.Point(104, 163);
            this.btnDashboard.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnDashboard.Name = "btnDashboard";
            this.btnDashboard.Padding = new System.Windows.Forms.Padding(6);
            this.btnDashboard.Size = new System.Drawing.Size(200, 55);
            this.btnDashboard.SSOProvider = null;
            this.btnDashboard.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Active;
            this.btnDashboard.SubText = "";
            this.btnDashboard.TabIndex = 52;
            this.btnDashboard.UseSSO = false;
            this.btnDashboard.Click += new System.EventHandler(this.OnDashboardClick);
            // 
            // btnPharmacy
            // 
            this.btnPharmacy.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnPharmacy.BackColor = System.Drawing.Color.White;
            this.btnPharmacy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPharmacy.BackgroundImage")));
            this.btnPharmacy.BorderWidth = 1;
            this.btnPharmacy.BubbleText = null;
            this.btnPharmacy.ButtonTitle = "Pharmacy Conf";
            this.btnPharmacy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPharmacy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPharmacy.Image = global::GalsaNexPharmacyAdmin.Properties.Resources.pharmacy_icon_blue1;
            this.btnPharmacy.LaunchUrl = null;
            this.btnPharmacy.Location = new System.Drawing.Point(375, 163);
            this.btnPharmacy.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnPharmacy.Name = "btnPharmacy";
            this.btnPharmacy.Padding = new System.Windows.Forms.Padding(6);
            this.btnPharmacy.Size = new System.Drawing.Size(200, 55);
            this.btnPharmacy.SSOProvider = null;
            this.btnPharmacy.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Active;
            this.btnPharmacy.SubText = "";
            this.btnPharmacy.TabIndex = 53;
            this.btnPharmacy.UseSSO = false;
            this.btnPharmacy.Click += new System.EventHandler(this.PharmacyConfigButtonClick);
            // 
            // btnInterface
            // 
            this.btnInterface.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnInterface.BackColor = System.Drawing.Color.White;
            this.btnInterface.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnInterface.BackgroundImage")));
            this.btnInterface.BorderWidth = 1;
            this.btnInterface.BubbleText = null;
            this.btnInterface.ButtonTitle = "Interface";
            this.btnInterface.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInterface.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInterface.Image = global::GalsaNexPharmacyAdmin.Properties.Resources.Gears;
            this.btnInterface.LaunchUrl = null;
            this.btnInterface.Location = new System.Drawing.Point(104, 243);
            this.btnInterface.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnInterface.Name = "btnInterface";
            this.btnInterface.Padding = new System.Windows.Forms.Padding(6);
            this.btnInterface.Size = new System.Drawing.Size(200, 55);
            this.btnInterface.SSOProvider = null;
            this.btnInterface.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Active;
            this.btnInterface.SubText = "";
            this.btnInterface.TabIndex = 54;
            this.btnInterface.UseSSO = false;
            this.btnInterface.Click += new System.EventHandler(this.DataUpdateButtonClick);
            // 
            // btnFacilities
            // 
            this.btnFacilities.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFacilities.BackColor = System.Drawing.Color.White;
            this.btnFacilities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFacilities.BackgroundImage")));
            this.btnFacilities.BorderWidth = 1;
            this.btnFacilities.BubbleText = null;
            this.btnFacilities.ButtonTitle = "$(Facilities)";
            this.btnFacilities.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFacilities.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFacilities.Image = global::GalsaNexPharmacyAdmin.Properties.Resources.Home1;
            this.btnFacilities.LaunchUrl = null;
            this.btnFacilities.Location = new System.Drawing.Point(375, 243);
            this.btnFacilities.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnFacilities.Name = "btnFacilities";
            this.btnFacilities.Padding = new System.Windows.Forms.Padding(6);
            this.btnFacilities.Size = new System.Drawing.Size(200, 55);
            this.btnFacilities.SSOProvider = null;
            this.btnFacilities.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Active;
            this.btnFacilities.SubText = "";
            this.btnFacilities.TabIndex = 55;
            this.btnFacilities.UseSSO = false;
            this.btnFacilities.Click += new System.EventHandler(this.FacilitiesButtonClick);
            // 
            // btnReportsDropDown
            // 
            this.btnReportsDropDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnReportsDropDown.BackColor = System.Drawing.Color.White;
            this.btnReportsDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportsDropDown.BackgroundImage")));
            this.btnReportsDropDown.BorderWidth = 1;
            this.btnReportsDropDown.BubbleText = null;
            this.btnReportsDropDown.ButtonTitle = "Reports";
            this.btnReportsDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportsDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportsDropDown.ForeColor = System.Drawing.Color.Black;
            this.btnReportsDropDown.Image = global::GalsaNexPharmacyAdmin.Properties.Resources.fa_file_text_o;
            this.btnReportsDropDown.LaunchUrl = null;
            this.btnReportsDropDown.Location = new System.Drawing.Point(375, 321);
            this.btnReportsDropDown.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnReportsDropDown.Name = "btnReportsDropDown";
            this.btnReportsDropDown.Size = new System.Drawing.Size(200, 55);
            this.btnReportsDropDown.SSOProvider = null;
            this.btnReportsDropDown.Status = DortaRex.GalsaNex.Objects.ReadOnly.HomeScreenButtonStatus.Active;
            this.btnReportsDropDown.SubText = "";
            this.btnReportsDropDown.TabIndex = 56;
            this.btnReportsDropDown.UseSSO = false;
            // 
            // PharmacyAdminCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnReportsDropDown);
            this.Controls.Add(this.btnFacilities);
            this.Controls.Add(this.btnInterface);
            this.Controls.Add(this.btnPharmacy);
            this.Controls.Add(this.btnDashboard);
            this.Controls.Add(this.lblLogOut);
            this.Controls.Add(this.picPharmacyLogo);
            this.Name = "PharmacyAdminCenter";
            this.Size = new System.Drawing.Size(677, 496);
            ((System.ComponentModel.ISupportInitialize)(this.picPharmacyLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picPharmacyLogo;
        private System.Windows.Forms.LinkLabel lblLogOut;
        private DortaRex.GalsaNex.Controls.Simple.HomeScreenButton btnDashboard;
        private DortaRex.GalsaNex.Controls.Simple.HomeScreenButton btnPharmacy;
        private DortaRex.GalsaNex.Controls.Simple.HomeScreenButton btnInterface;
        private DortaRex.GalsaNex.Controls.Simple.HomeScreenButton btnFacilities;
        private DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown btnReportsDropDown;
    }
}
