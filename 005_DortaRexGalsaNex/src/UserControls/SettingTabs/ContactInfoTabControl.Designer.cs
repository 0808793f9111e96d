using System.Windows.Forms;
namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
    partial class ContactInfoTabControl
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactInfoTabControl));
            this.lblPartnerSoftware = new Telerik.WinControls.UI.RadLabel();
            this.cboPartnerSoftware = new System.Windows.Forms.ComboBox();
            this.gbDailyReports = new System.Windows.Forms.GroupBox();
            this.ctlReportsForDailyManagement = new DortaRex.GalsaNex.Controls.Simple.ManageKeyValueOptionsControl();
            this.txtDailyReportEmailAddress = new Telerik.WinControls.UI.RadTextBox();
            this.cbSendDailyReportToEmail = new System.Windows.Forms.CheckBox();
            this.gbFacilityContacts = new System.Windows.Forms.GroupBox();
            this.mcbPrimaryContacts = new DortaRex.GalsaNex.Controls.Simple.MultyCheckedComboBox();
            this.lblPrimaryContacts = new Telerik.WinControls.UI.RadLabel();
            this.lblcontactEmailsHint3 = new System.Windows.Forms.Label();
            this.lblcontactEmailsHint2 = new System.Windows.Forms.Label();
            this.cboTimeZone = new DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox();
            this.cboFacilityType = new DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox();
            this.tbPhone = new Telerik.WinControls.UI.RadTextBox();
            this.tbZipCode = new Telerik.WinControls.UI.RadTextBox();
            this.tbState = new Telerik.WinControls.UI.RadTextBox();
            this.tbCity = new Telerik.WinControls.UI.RadTextBox();
            this.tbAddress2 = new Telerik.WinControls.UI.RadTextBox();
            this.tbAddress1 = new Telerik.WinControls.UI.RadTextBox();
            this.tbFacilityName = new Telerik.WinControls.UI.RadTextBox();
            this.lblFacilityType = new Telerik.WinControls.UI.RadLabel();
            this.lblPhone = new Telerik.WinControls.UI.RadLabel();
            this._lblTimezone = new Telerik.WinControls.UI.RadLabel();
            this.lblZipCode = new Telerik.WinControls.UI.RadLabel();
            this.lblState = new Telerik.WinControls.UI.RadLabel();
            this.lblCity = new Telerik.WinControls.UI.RadLabel();
            this.lblAddress2 = new Telerik.WinControls.UI.RadLabel();
            this.lblAddress1 = new Telerik.WinControls.UI.RadLabel();
            this.lbFacilitylName = new Telerik.WinControls.UI.RadLabel();
            this.bsOrganizationTypeList = new System.Windows.Forms.BindingSource(this.components);
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartnerSoftware)).BeginInit();
            this.gbDailyReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDailyReportEmailAddress)).BeginInit();
            this.gbFacilityContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrimaryContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZipCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFacilityName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFacilityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblTimezone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZipCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFacilitylName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrganizationTypeList)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.lblPartnerSoftware);
            this.radPanel1.Controls.Add(this.cboPartnerSoftware);
            this.radPanel1.Controls.Add(this.gbDailyReports);
            this.radPanel1.Controls.Add(this.txtDailyReportEmailAddress);
            this.radPanel1.Controls.Add(this.cbSendDailyReportToEmail);
            this.radPanel1.Controls.Add(this.gbFacilityContacts);
            this.radPanel1.Controls.Add(this.lblcontactEmailsHint3);
            this.radPanel1.Controls.Add(this.lblcontactEmailsHint2);
            this.radPanel1.Controls.Add(this.cboTimeZone);
            this.radPanel1.Controls.Add(this.cboFacilityType);
            this.radPanel1.Controls.Add(this.tbPhone);
            this.radPanel1.Controls.Add(this.tbZipCode);
            this.radPanel1.Controls.Add(this.tbState);
            this.radPanel1.Controls.Add(this.tbCity);
            this.radPanel1.Controls.Add(this.tbAddress2);
            this.radPanel1.Controls.Add(this.tbAddress1);
            this.radPanel1.Controls.Add(this.tbFacilityName);
            this.radPanel1.Controls.Add(this.lblFacilityType);
            this.radPanel1.Controls.Add(this.lblPhone);
            this.radPanel1.Controls.Add(this._lblTimezone);
            this.radPanel1.Controls.Add(this.lblZipCode);
            this.radPanel1.Controls.Add(this.lblState);
            this.radPanel1.Controls.Add(this.lblCity);
            this.radPanel1.Controls.Add(this.lblAddress2);
            this.radPanel1.Controls.Add(this.lblAddress1);
            this.radPanel1.Controls.Add(this.lbFacilitylName);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.radPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.radPanel1.Size = new System.Drawing.Size(793, 597);
            // 
            // lblPartnerSoftware
            // 
            this.lblPartnerSoftware.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPartnerSoftware.ForeColor = System.Drawing.Color.Black;
            this.lblPartnerSoftware.Location = new System.Drawing.Point(295, 148);
            this.lblPartnerSoftware.Name = "lblPartnerSoftware";
            // 
            // 
            // 
            this.lblPartnerSoftware.RootElement.ControlBounds = new System.Drawing.Rectangle(295, 148, 100, 18);
            this.lblPartnerSoftware.Size = new System.Drawing.Size(92, 18);
            this.lblPartnerSoftware.TabIndex = 25;
            this.lblPartnerSoftware.Text = "Partner Software:";
            this.lblPartnerSoftware.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cboPartnerSoftware
            // 
            this.cboPartnerSoftware.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPartnerSoftware.FormattingEnabled = true;
            this.cboPartnerSoftware.Location = new System.Drawing.Point(395, 144);
            this.cboPartnerSoftware.Name = "cboPartnerSoftware";
            this.cboPartnerSoftware.Size = new System.Drawing.Size(136, 21);
            this.cboPartnerSoftware.TabIndex = 35;
            // 
            // gbDailyReports
            // 
            this.gbDailyReports.Controls.Add(this.ctlReportsForDailyManagement);
            this.gbDailyReports.Location = new System.Drawing.Point(20, 254);
            this.gbDailyReports.Name = "gbDailyReports";
            this.gbDailyReports.Size = new System.Drawing.Size(528, 158);
            this.gbDailyReports.TabIndex = 39;
            this.gbDailyReports.TabStop = false;
            this.gbDailyReports.Text = " Reports used in the Daily Management Summary report ";
            // 
            // ctlReportsForDailyManagement
            // 
            this.ctlReportsForDailyManagement.AutoScroll = true;
            this.ctlReportsForDailyManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlReportsForDailyManagement.Location = new System.Drawing.Point(3, 16);
            this.ctlReportsForDailyManagement.Margin = new System.Windows.Forms.Padding(5);
            this.ctlReportsForDailyManagement.Name = "ctlReportsForDailyManagement";
            this.ctlReportsForDailyManagement.RaiseDataChangedEvents = false;
            this.ctlReportsForDailyManagement.SelectedObjects = "";
            this.ctlReportsForDailyManagement.Size = new System.Drawing.Size(522, 139);
            this.ctlReportsForDailyManagement.TabIndex = 0;
            // 
            // txtDailyReportEmailAddress
            // 
            this.txtDailyReportEmailAddress.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtDailyReportEmailAddress.ForeColor = System.Drawing.Color.Black;
            this.txtDailyReportEmailAddress.Location = new System.Drawing.Point(303, 226);
            this.txtDailyReportEmailAddress.MaxLength = 200;
            this.txtDailyReportEmailAddress.Name = "txtDailyReportEmailAddress";
            this.txtDailyReportEmailAddress.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.txtDailyReportEmailAddress.RootElement.ControlBounds = new System.Drawing.Rectangle(303, 226, 100, 20);
            this.txtDailyReportEmailAddress.RootElement.StretchVertically = true;
            this.txtDailyReportEmailAddress.Size = new System.Drawing.Size(228, 22);
            this.txtDailyReportEmailAddress.TabIndex = 38;
            // 
            // cbSendDailyReportToEmail
            // 
            this.cbSendDailyReportToEmail.AutoSize = true;
            this.cbSendDailyReportToEmail.Location = new System.Drawing.Point(26, 229);
            this.cbSendDailyReportToEmail.Name = "cbSendDailyReportToEmail";
            this.cbSendDailyReportToEmail.Size = new System.Drawing.Size(260, 17);
            this.cbSendDailyReportToEmail.TabIndex = 37;
            this.cbSendDailyReportToEmail.Text = "Send Daily Management Summary report to email:";
            this.cbSendDailyReportToEmail.CheckedChanged += new System.EventHandler(this.cbSendDailyReportToEmail_CheckedChanged);
            // 
            // gbFacilityContacts
            // 
            this.gbFacilityContacts.Controls.Add(this.mcbPrimaryContacts);
            this.gbFacilityContacts.Controls.Add(this.lblPrimaryContacts);
            this.gbFacilityContacts.Location = new System.Drawing.Point(20, 171);
            this.gbFacilityContacts.Name = "gbFacilityContacts";
            this.gbFacilityContacts.Size = new System.Drawing.Size(528, 47);
            this.gbFacilityContacts.TabIndex = 36;
            this.gbFacilityContacts.TabStop = false;
            this.gbFacilityContacts.Text = " Facility Contacts ";
            // 
            // mcbPrimaryContacts
            // 
            this.mcbPrimaryContacts.DataMember = null;
            this.mcbPrimaryContacts.DisplayMember = null;
            this.mcbPrimaryContacts.Location = new System.Drawing.Point(242, 16);
            this.mcbPrimaryContacts.ManuallyEnteredValues = "";
            this.mcbPrimaryContacts.Margin = new System.Windows.Forms.Padding(0);
            this.mcbPrimaryContacts.Name = "mcbPrimaryContacts";
            this.mcbPrimaryContacts.SelectedValues = (System.Collections.Generic.List<object>)resources.GetObject("mcbPrimaryContacts.SelectedValues");
            this.mcbPrimaryContacts.Size = new System.Drawing.Size(269, 20);
            this.mcbPrimaryContacts.TabIndex = 4;
            // 
            // lblPrimaryContacts
            // 
            this.lblPrimaryContacts.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPrimaryContacts.ForeColor = System.Drawing.Color.Black;
            this.lblPrimaryContacts.Location = new System.Drawing.Point(6, 18);
            this.lblPrimaryContacts.Name = "lblPrimaryContacts";
            // 
            // 
            // 
            this.lblPrimaryContacts.RootElement.ControlBounds = new System.Drawing.Rectangle(6, 18, 100, 18);
            this.lblPrimaryContacts.Size = new System.Drawing.Size(228, 18);
            this.lblPrimaryContacts.TabIndex = 3;
            this.lblPrimaryContacts.Text = "Primary Contacts (Superuser/DON/Sponsor):";
            this.lblPrimaryContacts.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblcontactEmailsHint3
            // 
            this.lblcontactEmailsHint3.ForeColor = System.Drawing.Color.Black;
            this.lblcontactEmailsHint3.Location = new System.Drawing.Point(438, 170);
            this.lblcontactEmailsHint3.Name = "lblcontactEmailsHint3";
            this.lblcontactEmailsHint3.Size = new System.Drawing.Size(83, 18);
            this.lblcontactEmailsHint3.TabIndex = 20;
            this.lblcontactEmailsHint3.Text = ") as a separator";
            this.lblcontactEmailsHint3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblcontactEmailsHint2
            // 
            this.lblcontactEmailsHint2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblcontactEmailsHint2.ForeColor = System.Drawing.Color.Black;
            this.lblcontactEmailsHint2.Location = new System.Drawing.Point(429, 166);
            this.lblcontactEmailsHint2.Name = "lblcontactEmailsHint2";
            this.lblcontactEmailsHint2.Size = new System.Drawing.Size(11, 19);
            this.lblcontactEmailsHint2.TabIndex = 21;
            this.lblcontactEmailsHint2.Text = ";";
            this.lblcontactEmailsHint2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboTimeZone
            // 
            this.cboTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeZone.FormattingEnabled = true;
            this.cboTimeZone.Items.AddRange(new object[] {
            "- SELECT -",
            "GMT",
            "Atlantic Time",
            "Eastern Time",
            "Central Time",
            "Mountain Time",
            "Arizona",
            "Pacific Time",
            "Alaska",
            "Hawaii"});
            this.cboTimeZone.Location = new System.Drawing.Point(395, 118);
            this.cboTimeZone.Name = "cboTimeZone";
            this.cboTimeZone.SelectedCode = null;
            this.cboTimeZone.Size = new System.Drawing.Size(136, 21);
            this.cboTimeZone.TabIndex = 33;
            // 
            // cboFacilityType
            // 
            this.cboFacilityType.SelectedCode = null;
            this.cboFacilityType.DataSource = this.bsOrganizationTypeList;
            this.cboFacilityType.DisplayMember = "TextToDisplay";
            this.cboFacilityType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFacilityType.FormattingEnabled = true;
            this.cboFacilityType.Location = new System.Drawing.Point(150, 142);
            this.cboFacilityType.Name = "cboFacilityType";
            this.cboFacilityType.Size = new System.Drawing.Size(136, 21);
            this.cboFacilityType.TabIndex = 8;
            this.cboFacilityType.ValueMember = "Code";
            // 
            // tbPhone
            // 
            this.tbPhone.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbPhone.ForeColor = System.Drawing.Color.Black;
            this.tbPhone.Location = new System.Drawing.Point(149, 118);
            this.tbPhone.MaxLength = 20;
            this.tbPhone.Name = "tbPhone";
            this.tbPhone.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbPhone.RootElement.ControlBounds = new System.Drawing.Rectangle(149, 118, 100, 20);
            this.tbPhone.RootElement.StretchVertically = true;
            this.tbPhone.Size = new System.Drawing.Size(117, 22);
            this.tbPhone.TabIndex = 32;
            // 
            // tbZipCode
            // 
            this.tbZipCode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbZipCode.ForeColor = System.Drawing.Color.Black;
            this.tbZipCode.Location = new System.Drawing.Point(471, 92);
            this.tbZipCode.MaxLength = 10;
            this.tbZipCode.Name = "tbZipCode";
            this.tbZipCode.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbZipCode.RootElement.ControlBounds = new System.Drawing.Rectangle(471, 92, 100, 20);
            this.tbZipCode.RootElement.StretchVertically = true;
            this.tbZipCode.Size = new System.Drawing.Size(60, 22);
            this.tbZipCode.TabIndex = 31;
            // 
            // tbState
            // 
            this.tbState.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbState.ForeColor = System.Drawing.Color.Black;
            this.tbState.Location = new System.Drawing.Point(329, 92);
            this.tbState.MaxLength = 2;
            this.tbState.Name = "tbState";
            this.tbState.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbState.RootElement.ControlBounds = new System.Drawing.Rectangle(329, 92, 100, 20);
            this.tbState.RootElement.StretchVertically = true;
            this.tbState.Size = new System.Drawing.Size(60, 22);
            this.tbState.TabIndex = 29;
            // 
            // tbCity
            // 
            this.tbCity.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbCity.ForeColor = System.Drawing.Color.Black;
            this.tbCity.Location = new System.Drawing.Point(149, 92);
            this.tbCity.MaxLength = 50;
            this.tbCity.Name = "tbCity";
            this.tbCity.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbCity.RootElement.ControlBounds = new System.Drawing.Rectangle(149, 92, 100, 20);
            this.tbCity.RootElement.StretchVertically = true;
            this.tbCity.Size = new System.Drawing.Size(117, 22);
            this.tbCity.TabIndex = 27;
            // 
            // tbAddress2
            // 
            this.tbAddress2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbAddress2.ForeColor = System.Drawing.Color.Black;
            this.tbAddress2.Location = new System.Drawing.Point(149, 66);
            this.tbAddress2.MaxLength = 100;
            this.tbAddress2.Name = "tbAddress2";
            this.tbAddress2.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbAddress2.RootElement.ControlBounds = new System.Drawing.Rectangle(149, 66, 100, 20);
            this.tbAddress2.RootElement.StretchVertically = true;
            this.tbAddress2.Size = new System.Drawing.Size(382, 22);
            this.tbAddress2.TabIndex = 26;
            // 
            // tbAddress1
            // 
            this.tbAddress1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbAddress1.ForeColor = System.Drawing.Color.Black;
            this.tbAddress1.Location = new System.Drawing.Point(149, 40);
            this.tbAddress1.MaxLength = 100;
            this.tbAddress1.Name = "tbAddress1";
            this.tbAddress1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbAddress1.RootElement.ControlBounds = new System.Drawing.Rectangle(149, 40, 100, 20);
            this.tbAddress1.RootElement.StretchVertically = true;
            this.tbAddress1.Size = new System.Drawing.Size(382, 22);
            this.tbAddress1.TabIndex = 24;
            // 
            // tbFacilityName
            // 
            this.tbFacilityName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbFacilityName.ForeColor = System.Drawing.Color.Black;
            this.tbFacilityName.Location = new System.Drawing.Point(149, 14);
            this.tbFacilityName.MaxLength = 50;
            this.tbFacilityName.Name = "tbFacilityName";
            this.tbFacilityName.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbFacilityName.RootElement.ControlBounds = new System.Drawing.Rectangle(149, 14, 100, 20);
            this.tbFacilityName.RootElement.StretchVertically = true;
            this.tbFacilityName.Size = new System.Drawing.Size(382, 22);
            this.tbFacilityName.TabIndex = 22;
            // 
            // lblFacilityType
            // 
            this.lblFacilityType.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblFacilityType.ForeColor = System.Drawing.Color.Black;
            this.lblFacilityType.Location = new System.Drawing.Point(61, 148);
            this.lblFacilityType.Name = "lblFacilityType";
            // 
            // 
            // 
            this.lblFacilityType.RootElement.ControlBounds = new System.Drawing.Rectangle(61, 148, 100, 18);
            this.lblFacilityType.Size = new System.Drawing.Size(70, 18);
            this.lblFacilityType.TabIndex = 19;
            this.lblFacilityType.Text = "Facility Type:";
            this.lblFacilityType.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = false;
            this.lblPhone.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPhone.ForeColor = System.Drawing.Color.Black;
            this.lblPhone.Location = new System.Drawing.Point(11, 120);
            this.lblPhone.Name = "lblPhone";
            // 
            // 
            // 
            this.lblPhone.RootElement.ControlBounds = new System.Drawing.Rectangle(11, 120, 100, 18);
            this.lblPhone.Size = new System.Drawing.Size(132, 18);
            this.lblPhone.TabIndex = 18;
            this.lblPhone.Text = "Phone:";
            this.lblPhone.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPhone.TextWrap = false;
            // 
            // _lblTimezone
            // 
            this._lblTimezone.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._lblTimezone.ForeColor = System.Drawing.Color.Black;
            this._lblTimezone.Location = new System.Drawing.Point(330, 123);
            this._lblTimezone.Name = "_lblTimezone";
            // 
            // 
            // 
            this._lblTimezone.RootElement.ControlBounds = new System.Drawing.Rectangle(330, 123, 100, 18);
            this._lblTimezone.Size = new System.Drawing.Size(57, 18);
            this._lblTimezone.TabIndex = 17;
            this._lblTimezone.Text = "Timezone:";
            this._lblTimezone.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblZipCode
            // 
            this.lblZipCode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblZipCode.ForeColor = System.Drawing.Color.Black;
            this.lblZipCode.Location = new System.Drawing.Point(395, 96);
            this.lblZipCode.Name = "lblZipCode";
            // 
            // 
            // 
            this.lblZipCode.RootElement.ControlBounds = new System.Drawing.Rectangle(395, 96, 100, 18);
            this.lblZipCode.Size = new System.Drawing.Size(67, 18);
            this.lblZipCode.TabIndex = 30;
            this.lblZipCode.Text = "$(Zip Code):";
            this.lblZipCode.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblState
            // 
            this.lblState.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblState.ForeColor = System.Drawing.Color.Black;
            this.lblState.Location = new System.Drawing.Point(272, 96);
            this.lblState.Name = "lblState";
            // 
            // 
            // 
            this.lblState.RootElement.ControlBounds = new System.Drawing.Rectangle(272, 96, 100, 18);
            this.lblState.Size = new System.Drawing.Size(47, 18);
            this.lblState.TabIndex = 28;
            this.lblState.Text = "$(State):";
            this.lblState.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = false;
            this.lblCity.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblCity.ForeColor = System.Drawing.Color.Black;
            this.lblCity.Location = new System.Drawing.Point(11, 94);
            this.lblCity.Name = "lblCity";
            // 
            // 
            // 
            this.lblCity.RootElement.ControlBounds = new System.Drawing.Rectangle(11, 94, 100, 18);
            this.lblCity.Size = new System.Drawing.Size(132, 18);
            this.lblCity.TabIndex = 16;
            this.lblCity.Text = "City:";
            this.lblCity.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCity.TextWrap = false;
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = false;
            this.lblAddress2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAddress2.ForeColor = System.Drawing.Color.Black;
            this.lblAddress2.Location = new System.Drawing.Point(11, 68);
            this.lblAddress2.Name = "lblAddress2";
            // 
            // 
            // 
            this.lblAddress2.RootElement.ControlBounds = new System.Drawing.Rectangle(11, 68, 100, 18);
            this.lblAddress2.Size = new System.Drawing.Size(132, 18);
            this.lblAddress2.TabIndex = 15;
            this.lblAddress2.Text = "Address2:";
            this.lblAddress2.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAddress2.TextWrap = false;
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = false;
            this.lblAddress1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAddress1.ForeColor = System.Drawing.Color.Black;
            this.lblAddress1.Location = new System.Drawing.Point(11, 42);
            this.lblAddress1.Name = "lblAddress1";
            // 
            // 
            // 
            this.lblAddress1.RootElement.ControlBounds = new System.Drawing.Rectangle(11, 42, 100, 18);
            this.lblAddress1.Size = new System.Drawing.Size(132, 18);
            this.lblAddress1.TabIndex = 23;
            this.lblAddress1.Text = "Address1:";
            this.lblAddress1.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAddress1.TextWrap = false;
            // 
            // lbFacilitylName
            // 
            this.lbFacilitylName.AutoSize = false;
            this.lbFacilitylName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbFacilitylName.ForeColor = System.Drawing.Color.Black;
            this.lbFacilitylName.Location = new System.Drawing.Point(11, 16);
            this.lbFacilitylName.Name = "lbFacilitylName";
            // 
            // 
            // 
            this.lbFacilitylName.RootElement.ControlBounds = new System.Drawing.Rectangle(11, 16, 100, 18);
            this.lbFacilitylName.Size = new System.Drawing.Size(132, 18);
            this.lbFacilitylName.TabIndex = 14;
            this.lbFacilitylName.Text = "$(Facility) Name:";
            this.lbFacilitylName.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lbFacilitylName.TextWrap = false;
            // 
            // bsOrganizationTypeList
            // 
            this.bsOrganizationTypeList.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Facility.FacilityTypes);
            // 
            // ContactInfoTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ContactInfo";
            this.Size = new System.Drawing.Size(793, 597);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPartnerSoftware)).EndInit();
            this.gbDailyReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDailyReportEmailAddress)).EndInit();
            this.gbFacilityContacts.ResumeLayout(false);
            this.gbFacilityContacts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrimaryContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZipCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFacilityName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFacilityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblTimezone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZipCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFacilitylName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOrganizationTypeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel lblPartnerSoftware;
        private System.Windows.Forms.ComboBox cboPartnerSoftware;
        private GroupBox gbDailyReports;
        private global::DortaRex.GalsaNex.Controls.Simple.ManageKeyValueOptionsControl ctlReportsForDailyManagement;
        private Telerik.WinControls.UI.RadTextBox txtDailyReportEmailAddress;
        private CheckBox cbSendDailyReportToEmail;
        private GroupBox gbFacilityContacts;
        private global::DortaRex.GalsaNex.Controls.Simple.MultyCheckedComboBox mcbPrimaryContacts;
        private Telerik.WinControls.UI.RadLabel lblPrimaryContacts;
        private Label lblcontactEmailsHint3;
        private Label lblcontactEmailsHint2;
        private global::DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox cboTimeZone;
        private global::DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox cboFacilityType;
        private Telerik.WinControls.UI.RadTextBox tbPhone;
        private Telerik.WinControls.UI.RadTextBox tbZipCode;
        private Telerik.WinControls.UI.RadTextBox tbState;
        private Telerik.WinControls.UI.RadTextBox tbCity;
        private Telerik.WinControls.UI.RadTextBox tbAddress2;
        private Telerik.WinControls.UI.RadTextBox tbAddress1;
        private Telerik.WinControls.UI.RadTextBox tbFacilityName;
        private Telerik.WinControls.UI.RadLabel lblFacilityType;
        private Telerik.WinControls.UI.RadLabel lblPhone;
        private Telerik.WinControls.UI.RadLabel _lblTimezone;
        private Telerik.WinControls.UI.RadLabel lblZipCode;
        private Telerik.WinControls.UI.RadLabel lblState;
        private Telerik.WinControls.UI.RadLabel lblCity;
        private Telerik.WinControls.UI.RadLabel lblAddress2;
        private Telerik.WinControls.UI.RadLabel lblAddress1;
        private Telerik.WinControls.UI.RadLabel lbFacilitylName;
        private System.Windows.Forms.BindingSource bsOrganizationTypeList;
    }
}
