namespace DortaRex.GalsaNex.UserControls
{
    public class FaceSheetDesignControl : global::System.Windows.Forms.UserControl
    {
        public FaceSheetDesignControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        void InitializeComponent()
        {
            this.lblFaceSheetDesign = new Telerik.WinControls.UI.RadLabel();
            this.tabStrip = new Telerik.WinControls.UI.RadPageView();
            this.tabItemPersonalInfo = new Telerik.WinControls.UI.RadPageViewPage();
            this.personalInfoControl = new DortaRex.GalsaNex.Controls.FaceSheet.Configuration.PersonalInfoControl();
            this.tabItemProviders = new Telerik.WinControls.UI.RadPageViewPage();
            this.providersControl = new DortaRex.GalsaNex.Controls.FaceSheet.Configuration.ProvidersGridControl();
            this.tabItemContacts = new Telerik.WinControls.UI.RadPageViewPage();
            this.contactsControl = new DortaRex.GalsaNex.Controls.FaceSheet.Configuration.ContactsGridControl();
            this.tabItemInsurance = new Telerik.WinControls.UI.RadPageViewPage();
            this.insuranceControl = new DortaRex.GalsaNex.Controls.FaceSheet.Configuration.InsuranceGridControl();
            this.tabItemHealthInfo = new Telerik.WinControls.UI.RadPageViewPage();
            this.healthInfoControl = new DortaRex.GalsaNex.Controls.FaceSheet.Configuration.HealthInfoGridControl();
            ((global::System.ComponentModel.ISupportInitialize)(this.lblFaceSheetDesign)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            this.tabStrip.SuspendLayout();
            this.tabItemPersonalInfo.SuspendLayout();
            this.tabItemProviders.SuspendLayout();
            this.tabItemContacts.SuspendLayout();
            this.tabItemInsurance.SuspendLayout();
            this.tabItemHealthInfo.SuspendLayout();
            this.SuspendLayout();

            // 
            // lblFaceSheetDesign
            // 
            this.lblFaceSheetDesign.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFaceSheetDesign.Location = new global::System.Drawing.Point(3, 3);
            this.lblFaceSheetDesign.Name = "lblFaceSheetDesign";
            this.lblFaceSheetDesign.Size = new global::System.Drawing.Size(153, 23);
            this.lblFaceSheetDesign.TabIndex = 0;
            this.lblFaceSheetDesign.Text = "Face Sheet Design";
            this.lblFaceSheetDesign.TextAlignment = global::System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // tabStrip
            // 
            this.tabStrip.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right));
            this.tabStrip.BackColor = global::System.Drawing.Color.FromArgb(191, 219, 254);
            this.tabStrip.Controls.Add(this.tabItemPersonalInfo);
            this.tabStrip.Controls.Add(this.tabItemProviders);
            this.tabStrip.Controls.Add(this.tabItemContacts);
            this.tabStrip.Controls.Add(this.tabItemInsurance);
            this.tabStrip.Controls.Add(this.tabItemHealthInfo);
            this.tabStrip.Location = new global::System.Drawing.Point(3, 32);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Size = new global::System.Drawing.Size(734, 365);
            this.tabStrip.TabIndex = 1;
            this.tabStrip.Text = "radTabStrip1";

            // 
            // tabItemPersonalInfo
            // 
            this.tabItemPersonalInfo.BackColor = global::System.Drawing.Color.Transparent;
            this.tabItemPersonalInfo.Controls.Add(this.personalInfoControl);
            this.tabItemPersonalInfo.Location = new global::System.Drawing.Point(6, 30);
            this.tabItemPersonalInfo.Name = "ContentPanel";
            this.tabItemPersonalInfo.Size = new global::System.Drawing.Size(732, 342);
            this.tabItemPersonalInfo.TabIndex = 0;
            this.tabItemPersonalInfo.Margin = new global::System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemPersonalInfo.Text = "Personal Info";
            this.tabItemPersonalInfo.TextAlignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.tabItemPersonalInfo.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;

            // 
            // personalInfoControl
            // 
            this.personalInfoControl.BackColor = global::System.Drawing.Color.White;
            this.personalInfoControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.personalInfoControl.Location = new global::System.Drawing.Point(0, 0);
            this.personalInfoControl.Name = "personalInfoControl";
            this.personalInfoControl.Size = new global::System.Drawing.Size(732, 342);
            this.personalInfoControl.TabIndex = 0;

            // 
            // tabItemProviders
            // 
            this.tabItemProviders.BackColor = global::System.Drawing.Color.Transparent;
            this.tabItemProviders.Controls.Add(this.providersControl);
            this.tabItemProviders.Location = new global::System.Drawing.Point(6, 30);
            this.tabItemProviders.Name = "ContentPanel";
            this.tabItemProviders.Size = new global::System.Drawing.Size(732, 342);
            this.tabItemProviders.TabIndex = 1;
            this.tabItemProviders.Margin = new global::System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemProviders.Text = "Providers";
            this.tabItemProviders.TextAlignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.tabItemProviders.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;

            // 
            // providersControl
            // 
            this.providersControl.BackColor = global::System.Drawing.Color.White;
            this.providersControl.Caption = "Providers";
            this.providersControl.Description = "Add as many Provider Contacts\r\nas you want to track, including\r\nspecialists, hospitals, hospice\r\nagencies, funeral home, etc.\r\nFor" +
    " each you will have:\r\n - Name\r\n - Address\r\n - Phone\r\n - Fax";
            this.providersControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.providersControl.Location = new global::System.Drawing.Point(0, 0);
            this.providersControl.Name = "providersControl";
            this.providersControl.Size = new global::System.Drawing.Size(732, 342);
            this.providersControl.TabIndex = 0;

            // 
            // tabItemContacts
            // 
            this.tabItemContacts.BackColor = global::System.Drawing.Color.FromArgb(191, 219, 254);
            this.tabItemContacts.BackColor = global::System.Drawing.Color.Transparent;
            this.tabItemContacts.Controls.Add(this.contactsControl);
            this.tabItemContacts.Location = new global::System.Drawing.Point(6, 30);
            this.tabItemContacts.Name = "ContentPanel";
            this.tabItemContacts.Size = new global::System.Drawing.Size(732, 342);
            this.tabItemContacts.TabIndex = 2;
            this.tabItemContacts.Margin = new global::System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemContacts.Text = "Contacts";
            this.tabItemContacts.TextAlignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.tabItemContacts.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;

            // 
            // contactsControl
            // 
            this.contactsControl.BackColor = global::System.Drawing.Color.White;
            this.contactsControl.Caption = "Contacts";
            this.contactsControl.Description = "Add as many Personal Contacts\r\nas you want to track. You will\r\nhave these fields for each o" +
    "ne:\r\n - Name\r\n - Address\r\n - Three phone fields\r\n - Contact Type\r\n - Duties\r\n - Notes";
            this.contactsControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.contactsControl.Location = new global::System.Drawing.Point(0, 0);
            this.contactsControl.Name = "contactsControl";
            this.contactsControl.Size = new global::System.Drawing.Size(732, 342);
            this.contactsControl.TabIndex = 0;

            // 
            // tabItemInsurance
            // 
            this.tabItemInsurance.BackColor = global::System.Drawing.Color.Transparent;
            this.tabItemInsurance.Controls.Add(this.insuranceControl);
            this.tabItemInsurance.Location = new global::System.Drawing.Point(6, 30);
            this.tabItemInsurance.Name = "ContentPanel";
            this.tabItemInsurance.Size = new global::System.Drawing.Size(732, 342);
            this.tabItemInsurance.TabIndex = 3;
            this.tabItemInsurance.Margin = new global::System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemInsurance.Text = "Insurance";
            this.tabItemInsurance.TextAlignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.tabItemInsurance.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;

            // 
            // insuranceControl
            // 
            this.insuranceControl.BackColor = global::System.Drawing.Color.White;
            this.insuranceControl.Caption = "Insurance";
            this.insuranceControl.Description = "Add as many Insurance Contacts\r\nas you want to track. For each" +
    " you\r\nwill have the following fields:\r\n - Provider Name\r\n - Resident\'s Insurance" +
    " No";
            this.insuranceControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.insuranceControl.Location = new global::System.Drawing.Point(0, 0);
            this.insuranceControl.Name = "insuranceControl";
            this.insuranceControl.Size = new global::System.Drawing.Size(732, 342);
            this.insuranceControl.TabIndex = 0;

            // 
            // tabItemHealthInfo
            // 
            this.tabItemHealthInfo.BackColor = global::System.Drawing.Color.Transparent;
            this.tabItemHealthInfo.Controls.Add(this.healthInfoControl);
            this.tabItemHealthInfo.Location = new global::System.Drawing.Point(6, 30);
            this.tabItemHealthInfo.Name = "ContentPanel";
            this.tabItemHealthInfo.Size = new global::System.Drawing.Size(732, 342);
            this.tabItemHealthInfo.TabIndex = 4;
            this.tabItemHealthInfo.Margin = new global::System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabItemHealthInfo.Text = "Health Info";
            this.tabItemHealthInfo.TextAlignment = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.tabItemHealthInfo.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;

            // 
            // healthInfoControl
            // 
            this.healthInfoControl.BackColor = global::System.Drawing.Color.White;
            this.healthInfoControl.Caption = "Health Info Fields";
            this.healthInfoControl.Description = "Indicate the fields you want to\r\ninclude on the face sheet with a\r\n" +
    "check box. Then add your own\r\nfields.";
            this.healthInfoControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.healthInfoControl.Location = new global::System.Drawing.Point(0, 0);
            this.healthInfoControl.Name = "healthInfoControl";
            this.healthInfoControl.Size = new global::System.Drawing.Size(732, 342);
            this.healthInfoControl.TabIndex = 0;

            // 
            // FaceSheetDesignControl
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabStrip);
            this.Controls.Add(this.lblFaceSheetDesign);
            this.Name = "FaceSheetDesignControl";
            this.Size = new global::System.Drawing.Size(740, 400);
            ((global::System.ComponentModel.ISupportInitialize)(this.lblFaceSheetDesign)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            this.tabStrip.ResumeLayout(false);
            this.tabItemPersonalInfo.ResumeLayout(false);
            this.tabItemProviders.ResumeLayout(false);
            this.tabItemContacts.ResumeLayout(false);
            this.tabItemInsurance.ResumeLayout(false);
            this.tabItemHealthInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private global::System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadLabel lblFaceSheetDesign;
        private Telerik.WinControls.UI.RadPageView tabStrip;
        private Telerik.WinControls.UI.RadPageViewPage tabItemPersonalInfo;
        private Telerik.WinControls.UI.RadPageViewPage tabItemProviders;
        private Telerik.WinControls.UI.RadPageViewPage tabItemContacts;
        private Telerik.WinControls.UI.RadPageViewPage tabItemInsurance;
        private Telerik.WinControls.UI.RadPageViewPage tabItemHealthInfo;
        private global::DortaRex.GalsaNex.Controls.FaceSheet.Configuration.PersonalInfoControl personalInfoControl;
        private global::DortaRex.GalsaNex.Controls.FaceSheet.Configuration.ProvidersGridControl providersControl;
        private global::DortaRex.GalsaNex.Controls.FaceSheet.Configuration.ContactsGridControl contactsControl;
        private global::DortaRex.GalsaNex.Controls.FaceSheet.Configuration.InsuranceGridControl insuranceControl;
        private global::DortaRex.GalsaNex.Controls.FaceSheet.Configuration.HealthInfoGridControl healthInfoControl;
    }
}
