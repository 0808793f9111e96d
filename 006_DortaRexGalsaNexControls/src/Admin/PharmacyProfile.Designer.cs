namespace DortaRex.GalsaNex.Controls.Admin
{
	partial class PharmacyProfile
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label nameLabel;
			System.Windows.Forms.Label address1Label;
			System.Windows.Forms.Label address2Label;
			System.Windows.Forms.Label cityLabel;
			System.Windows.Forms.Label stateLabel;
			System.Windows.Forms.Label zipCodeLabel;
			System.Windows.Forms.Label _lblWebSiteURL;
			System.Windows.Forms.Label _lblInterfaceName;
			System.Windows.Forms.Label _lblServiceComputer;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label _lblUploads;
			System.Windows.Forms.Label _lblPharmSw;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PharmacyProfile));
			this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.pharmacyBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.address1TextBox = new System.Windows.Forms.TextBox();
			this.address2TextBox = new System.Windows.Forms.TextBox();
			this.cityTextBox = new System.Windows.Forms.TextBox();
			this.stateTextBox = new System.Windows.Forms.TextBox();
			this.zipCodeTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.btnChangeLogo = new Telerik.WinControls.UI.RadButton();
			this.txtWebSiteURL = new System.Windows.Forms.TextBox();
			this.barCodeRegexTextBox = new System.Windows.Forms.TextBox();
			this.txtUploadComputer = new System.Windows.Forms.TextBox();
			this.lblUseThisComputer = new System.Windows.Forms.LinkLabel();
			this.btnEditRegEx = new Telerik.WinControls.UI.RadButton();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.chkEnableFacilityReordering = new System.Windows.Forms.CheckBox();
			this.chkIntegratedReordering = new System.Windows.Forms.CheckBox();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tpContactInfo = new System.Windows.Forms.TabPage();
			this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
			this.timezoneComboBox1 = new DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox();
			this.tpConfig = new System.Windows.Forms.TabPage();
			this.chkEnableServerProcessing = new System.Windows.Forms.CheckBox();
			this.edOrganizationId = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.edServerInstanceName = new System.Windows.Forms.TextBox();
			this.lblServerInstanceName = new System.Windows.Forms.Label();
			this.chkEnforceOhioRestrictions = new System.Windows.Forms.CheckBox();
			this.chkAllowManualSplits = new System.Windows.Forms.CheckBox();
			this.chkPreventReorders = new System.Windows.Forms.CheckBox();
			this.txtPharmSoftware = new System.Windows.Forms.TextBox();
			this.txtUploadInterval = new System.Windows.Forms.TextBox();
			this.grpWebConfig = new System.Windows.Forms.GroupBox();
			this.txtWebAlias = new System.Windows.Forms.TextBox();
			this.txtAuthCode = new System.Windows.Forms.TextBox();
			this.AuthCodeSelectionMenuControl = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.muSelectFromAUser = new System.Windows.Forms.ToolStripMenuItem();
			this.muDisplayUserAssignedToThisCode = new System.Windows.Forms.ToolStripMenuItem();
			this._lblAuthCode = new System.Windows.Forms.Label();
			this._lblWebAlias = new System.Windows.Forms.Label();
			this.cboInterface = new GalsaNexPharmacyAdmin.UserControls.KeyValueComboBox();
			this.chkDisableAllMessaging = new System.Windows.Forms.CheckBox();
			this.chkDisableReorderMessaging = new System.Windows.Forms.CheckBox();
			this.chkDisableReorderComments = new System.Windows.Forms.CheckBox();
			this.chkAllowInstructionOverride = new System.Windows.Forms.CheckBox();
			this.txtAdminPort = new System.Windows.Forms.TextBox();
			this.chkIsActive = new System.Windows.Forms.CheckBox();
			this._lblStatus = new System.Windows.Forms.Label();
			this.organizationStatusComboBox1 = new DortaRex.GalsaNex.Controls.Simple.OrganizationStatusComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			nameLabel = new System.Windows.Forms.Label();
			address1Label = new System.Windows.Forms.Label();
			address2Label = new System.Windows.Forms.Label();
			cityLabel = new System.Windows.Forms.Label();
			stateLabel = new System.Windows.Forms.Label();
			zipCodeLabel = new System.Windows.Forms.Label();
			_lblWebSiteURL = new System.Windows.Forms.Label();
			_lblInterfaceName = new System.Windows.Forms.Label();
			_lblServiceComputer = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			_lblUploads = new System.Windows.Forms.Label();
			_lblPharmSw = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pharmacyBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnChangeLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEditRegEx)).BeginInit();
			this.tabMain.SuspendLayout();
			this.tpContactInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
			this.tpConfig.SuspendLayout();
			this.grpWebConfig.SuspendLayout();
			this.AuthCodeSelectionMenuControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			nameLabel.AutoSize = true;
			nameLabel.Location = new System.Drawing.Point(15, 8);
			nameLabel.Name = "nameLabel";
			nameLabel.Size = new System.Drawing.Size(38, 13);
			nameLabel.TabIndex = 2;
			nameLabel.Text = "Name:";
			// 
			// address1Label
			// 
			address1Label.AutoSize = true;
			address1Label.Location = new System.Drawing.Point(13, 12);
			address1Label.Name = "address1Label";
			address1Label.Size = new System.Drawing.Size(54, 13);
			address1Label.TabIndex = 3;
			address1Label.Text = "Address1:";
			// 
			// address2Label
			// 
			address2Label.AutoSize = true;
			address2Label.Location = new System.Drawing.Point(13, 36);
			address2Label.Name = "address2Label";
			address2Label.Size = new System.Drawing.Size(54, 13);
			address2Label.TabIndex = 5;
			address2Label.Text = "Address2:";
			// 
			// cityLabel
			// 
			cityLabel.AutoSize = true;
			cityLabel.Location = new System.Drawing.Point(40, 60);
			cityLabel.Name = "cityLabel";
			cityLabel.Size = new System.Drawing.Size(27, 13);
			cityLabel.TabIndex = 7;
			cityLabel.Text = "City:";
			// 
			// stateLabel
			// 
			stateLabel.AutoSize = true;
			stateLabel.Location = new System.Drawing.Point(172, 60);
			stateLabel.Name = "stateLabel";
			stateLabel.Size = new System.Drawing.Size(47, 13);
			stateLabel.TabIndex = 9;
			stateLabel.Text = "$(State):";
			// 
			// zipCodeLabel
			// 
			zipCodeLabel.AutoSize = true;
			zipCodeLabel.Location = new System.Drawing.Point(265, 60);
			zipCodeLabel.Name = "zipCodeLabel";
			zipCodeLabel.Size = new System.Drawing.Size(65, 13);
			zipCodeLabel.TabIndex = 11;
			zipCodeLabel.Text = "$(Zip Code):";
			// 
			// _lblWebSiteURL
			// 
			_lblWebSiteURL.AutoSize = true;
			_lblWebSiteURL.Location = new System.Drawing.Point(6, 115);
			_lblWebSiteURL.Name = "_lblWebSiteURL";
			_lblWebSiteURL.Size = new System.Drawing.Size(79, 13);
			_lblWebSiteURL.TabIndex = 21;
			_lblWebSiteURL.Text = "Web Site URL:";
			// 
			// _lblInterfaceName
			// 
			_lblInterfaceName.AutoSize = true;
			_lblInterfaceName.Location = new System.Drawing.Point(6, 38);
			_lblInterfaceName.Name = "_lblInterfaceName";
			_lblInterfaceName.Size = new System.Drawing.Size(52, 13);
			_lblInterfaceName.TabIndex = 23;
			_lblInterfaceName.Text = "Interface:";
			// 
			// _lblServiceComputer
			// 
			_lblServiceComputer.AutoSize = true;
			_lblServiceComputer.Location = new System.Drawing.Point(6, 95);
			_lblServiceComputer.Name = "_lblServiceComputer";
			_lblServiceComputer.Size = new System.Drawing.Size(86, 13);
			_lblServiceComputer.TabIndex = 25;
			_lblServiceComputer.Text = "Interface Server:";
			this.toolTip1.SetToolTip(_lblServiceComputer, "Computer name that will be used within the \r\nPharmacy that will run the GalsaNex Interface Service\r\n(Windows Service).\r\n");
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(182, 86);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(75, 13);
			label2.TabIndex = 47;
			label2.Text = "Contact Email:";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(21, 86);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(44, 13);
			label4.TabIndex = 45;
			label4.Text = "Phone :";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(218, 12);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(61, 13);
			label3.TabIndex = 48;
			label3.Text = "Time Zone:";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(6, 124);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(61, 13);
			label5.TabIndex = 25;
			label5.Text = "Admin Port:";
			this.toolTip1.SetToolTip(label5, "Port number used by other local users to request information \r\nfrom the local server");
			// 
			// _lblUploads
			// 
			_lblUploads.AutoSize = true;
			_lblUploads.Location = new System.Drawing.Point(215, 124);
			_lblUploads.Name = "_lblUploads";
			_lblUploads.Size = new System.Drawing.Size(246, 13);
			_lblUploads.TabIndex = 25;
			_lblUploads.Text = "Perform Reorders/Uploads every               minutes.";
			// 
			// _lblPharmSw
			// 
			_lblPharmSw.AutoSize = true;
			_lblPharmSw.Location = new System.Drawing.Point(6, 65);
			_lblPharmSw.Name = "_lblPharmSw";
			_lblPharmSw.Size = new System.Drawing.Size(102, 13);
			_lblPharmSw.TabIndex = 52;
			_lblPharmSw.Text = "Pharmacy Software:";
			this.toolTip1.SetToolTip(_lblPharmSw, "Informational - Name of the Pharmacy Vedning \r\nsystem software. Examples: Framework, QS/1\r\n");
			// 
			// editorControl1
			// 
			this.editorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.editorControl1.AutoScroll = true;
			this.editorControl1.DeleteButtonVisible = false;
			this.editorControl1.EditButtonVisible = false;
			this.editorControl1.Location = new System.Drawing.Point(557, 488);
			this.editorControl1.Name = "editorControl1";
			this.editorControl1.RaiseDataChangedEvents = false;
			this.editorControl1.Size = new System.Drawing.Size(155, 51);
			this.editorControl1.TabIndex = 8;
			this.editorControl1.SaveButtonClicked += new System.EventHandler(this.OnSaveButton_Click);
			this.editorControl1.CancelButtonClicked += new System.EventHandler(this.OnCancelButton_Click);
			this.editorControl1.NewButtonClicked += new System.EventHandler(this.OnNewButton_Click);
			// 
			// nameTextBox
			// 
			this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "Name", true));
			this.nameTextBox.Location = new System.Drawing.Point(59, 5);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(351, 20);
			this.nameTextBox.TabIndex = 0;
			this.toolTip1.SetToolTip(this.nameTextBox, "Name of this Pharmacy");
			// 
			// pharmacyBindingSource
			// 
			this.pharmacyBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Pharmacy);
			this.pharmacyBindingSource.CurrentItemChanged += new System.EventHandler(this.pharmacyBindingSource_CurrentItemChanged);
			// 
			// address1TextBox
			// 
			this.address1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "Address1", true));
			this.address1TextBox.Location = new System.Drawing.Point(73, 9);
			this.address1TextBox.Name = "address1TextBox";
			this.address1TextBox.Size = new System.Drawing.Size(139, 20);
			this.address1TextBox.TabIndex = 1;
			// 
			// address2TextBox
			// 
			this.address2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "Address2", true));
			this.address2TextBox.Location = new System.Drawing.Point(73, 33);
			this.address2TextBox.Name = "address2TextBox";
			this.address2TextBox.Size = new System.Drawing.Size(139, 20);
			this.address2TextBox.TabIndex = 2;
			// 
			// cityTextBox
			// 
			this.cityTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "City", true));
			this.cityTextBox.Location = new System.Drawing.Point(73, 57);
			this.cityTextBox.Name = "cityTextBox";
			this.cityTextBox.Size = new System.Drawing.Size(95, 20);
			this.cityTextBox.TabIndex = 3;
			// 
			// stateTextBox
			// 
			this.stateTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "State", true));
			this.stateTextBox.Location = new System.Drawing.Point(224, 57);
			this.stateTextBox.Name = "stateTextBox";
			this.stateTextBox.Size = new System.Drawing.Size(40, 20);
			this.stateTextBox.TabIndex = 4;
			// 
			// zipCodeTextBox
			// 
			this.zipCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "ZipCode", true));
			this.zipCodeTextBox.Location = new System.Drawing.Point(332, 57);
			this.zipCodeTextBox.Name = "zipCodeTextBox";
			this.zipCodeTextBox.Size = new System.Drawing.Size(50, 20);
			this.zipCodeTextBox.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "Bar Code Regex:";
			// 
			// picLogo
			// 
			this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picLogo.Location = new System.Drawing.Point(105, 145);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(277, 91);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picLogo.TabIndex = 18;
			this.picLogo.TabStop = false;
			// 
			// btnChangeLogo
			// 
			this.btnChangeLogo.Location = new System.Drawing.Point(275, 243);
			this.btnChangeLogo.Name = "btnChangeLogo";
			this.btnChangeLogo.RootElement.ControlBounds = new System.Drawing.Rectangle(275, 243, 110, 24);
			this.btnChangeLogo.Size = new System.Drawing.Size(107, 23);
			this.btnChangeLogo.TabIndex = 19;
			this.btnChangeLogo.Text = "Change Logo...";
			this.btnChangeLogo.Click += new System.EventHandler(this.btnChangeLogo_Click);
			// 
			// txtWebSiteURL
			// 
			this.txtWebSiteURL.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "WebSiteURL", true));
			this.txtWebSiteURL.Location = new System.Drawing.Point(91, 112);
			this.txtWebSiteURL.Name = "txtWebSiteURL";
			this.txtWebSiteURL.Size = new System.Drawing.Size(291, 20);
			this.txtWebSiteURL.TabIndex = 20;
			// 
			// barCodeRegexTextBox
			// 
			this.barCodeRegexTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "BarCodeRegex", true));
			this.barCodeRegexTextBox.Location = new System.Drawing.Point(115, 9);
			this.barCodeRegexTextBox.Name = "barCodeRegexTextBox";
			this.barCodeRegexTextBox.Size = new System.Drawing.Size(158, 20);
			this.barCodeRegexTextBox.TabIndex = 6;
			this.toolTip1.SetToolTip(this.barCodeRegexTextBox, "Bar code REGEX (Expression) used at all Facilities\r\nwhen scanning a packaging barcode produced by\r\nthis pharamacy.");
			// 
			// txtUploadComputer
			// 
			this.txtUploadComputer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "InterfaceUploadComputer", true));
			this.txtUploadComputer.Location = new System.Drawing.Point(116, 90);
			this.txtUploadComputer.Name = "txtUploadComputer";
			this.txtUploadComputer.Size = new System.Drawing.Size(188, 20);
			this.txtUploadComputer.TabIndex = 27;
			this.toolTip1.SetToolTip(this.txtUploadComputer, "Computer name that will be used within the \r\nPharmacy that will run the GalsaNex Interface Service\r\n(Windows Service).");
			// 
			// lblUseThisComputer
			// 
			this.lblUseThisComputer.AutoSize = true;
			this.lblUseThisComputer.Location = new System.Drawing.Point(317, 93);
			this.lblUseThisComputer.Name = "lblUseThisComputer";
			this.lblUseThisComputer.Size = new System.Drawing.Size(97, 13);
			this.lblUseThisComputer.TabIndex = 28;
			this.lblUseThisComputer.TabStop = true;
			this.lblUseThisComputer.Text = "Use This Computer";
			this.lblUseThisComputer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblUseThisComputer_LinkClicked);
			// 
			// btnEditRegEx
			// 
			this.btnEditRegEx.Location = new System.Drawing.Point(279, 9);
			this.btnEditRegEx.Name = "btnEditRegEx";
			this.btnEditRegEx.RootElement.ControlBounds = new System.Drawing.Rectangle(279, 9, 110, 24);
			this.btnEditRegEx.Size = new System.Drawing.Size(22, 20);
			this.btnEditRegEx.TabIndex = 29;
			this.btnEditRegEx.Text = "...";
			this.btnEditRegEx.Click += new System.EventHandler(this.btnEditRegEx_Click);
			// 
			// txtEmail
			// 
			this.txtEmail.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "ContactEmail", true));
			this.txtEmail.Location = new System.Drawing.Point(263, 83);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(119, 20);
			this.txtEmail.TabIndex = 46;
			// 
			// txtPhone
			// 
			this.txtPhone.AcceptsReturn = true;
			this.txtPhone.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "PhoneNumber", true));
			this.txtPhone.Location = new System.Drawing.Point(73, 83);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(100, 20);
			this.txtPhone.TabIndex = 44;
			// 
			// chkEnableFacilityReordering
			// 
			this.chkEnableFacilityReordering.AutoSize = true;
			this.chkEnableFacilityReordering.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "FacilityReOrdering", true));
			this.chkEnableFacilityReordering.Location = new System.Drawing.Point(9, 147);
			this.chkEnableFacilityReordering.Name = "chkEnableFacilityReordering";
			this.chkEnableFacilityReordering.Size = new System.Drawing.Size(161, 17);
			this.chkEnableFacilityReordering.TabIndex = 48;
			this.chkEnableFacilityReordering.Text = "Enable $(Facility) Reordering";
			this.chkEnableFacilityReordering.UseVisualStyleBackColor = true;
			// 
			// chkIntegratedReordering
			// 
			this.chkIntegratedReordering.AutoSize = true;
			this.chkIntegratedReordering.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "IntegratedReordersSupported", true));
			this.chkIntegratedReordering.Location = new System.Drawing.Point(192, 147);
			this.chkIntegratedReordering.Name = "chkIntegratedReordering";
			this.chkIntegratedReordering.Size = new System.Drawing.Size(283, 17);
			this.chkIntegratedReordering.TabIndex = 49;
			this.chkIntegratedReordering.Text = "Enable Upload Processing (for bi-directional interfaces)";
			this.chkIntegratedReordering.UseVisualStyleBackColor = true;
			// 
			// tabMain
			// 
			this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabMain.Controls.Add(this.tpContactInfo);
			this.tabMain.Controls.Add(this.tpConfig);
			this.tabMain.Location = new System.Drawing.Point(13, 29);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(681, 453);
			this.tabMain.TabIndex = 50;
			// 
			// tpContactInfo
			// 
			this.tpContactInfo.Controls.Add(this.btnChangeLog);
			this.tpContactInfo.Controls.Add(this.timezoneComboBox1);
			this.tpContactInfo.Controls.Add(label3);
			this.tpContactInfo.Controls.Add(address1Label);
			this.tpContactInfo.Controls.Add(this.address1TextBox);
			this.tpContactInfo.Controls.Add(this.address2TextBox);
			this.tpContactInfo.Controls.Add(label2);
			this.tpContactInfo.Controls.Add(address2Label);
			this.tpContactInfo.Controls.Add(this.txtEmail);
			this.tpContactInfo.Controls.Add(this.cityTextBox);
			this.tpContactInfo.Controls.Add(label4);
			this.tpContactInfo.Controls.Add(cityLabel);
			this.tpContactInfo.Controls.Add(_lblWebSiteURL);
			this.tpContactInfo.Controls.Add(this.txtWebSiteURL);
			this.tpContactInfo.Controls.Add(this.txtPhone);
			this.tpContactInfo.Controls.Add(this.stateTextBox);
			this.tpContactInfo.Controls.Add(this.btnChangeLogo);
			this.tpContactInfo.Controls.Add(stateLabel);
			this.tpContactInfo.Controls.Add(this.picLogo);
			this.tpContactInfo.Controls.Add(this.zipCodeTextBox);
			this.tpContactInfo.Controls.Add(zipCodeLabel);
			this.tpContactInfo.Location = new System.Drawing.Point(4, 22);
			this.tpContactInfo.Name = "tpContactInfo";
			this.tpContactInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tpContactInfo.Size = new System.Drawing.Size(673, 427);
			this.tpContactInfo.TabIndex = 0;
			this.tpContactInfo.Text = "General Info";
			this.tpContactInfo.UseVisualStyleBackColor = true;
			// 
			// btnChangeLog
			// 
			this.btnChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnChangeLog.Location = new System.Drawing.Point(6, 378);
			this.btnChangeLog.Name = "btnChangeLog";
			this.btnChangeLog.RootElement.ControlBounds = new System.Drawing.Rectangle(6, 378, 110, 24);
			this.btnChangeLog.Size = new System.Drawing.Size(110, 24);
			this.btnChangeLog.TabIndex = 54;
			this.btnChangeLog.Text = "Change History...";
			this.btnChangeLog.Click += new System.EventHandler(this.btnChangeLog_Click);
			// 
			// timezoneComboBox1
			// 
			// No zone ("- SELECT -") is written as null: Mono's Binding wrote its default DataSourceNullValue, DBNull, into the string,
			// failed, and cancelled the leave, so the focus, and the window's close (it validates every child), stayed in the box.
			this.timezoneComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedCode", this.pharmacyBindingSource, "TimezoneCode", true) { DataSourceNullValue = null });
			this.timezoneComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timezoneComboBox1.FormattingEnabled = true;
			this.timezoneComboBox1.Items.AddRange(new object[] {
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
			this.timezoneComboBox1.Location = new System.Drawing.Point(278, 9);
			this.timezoneComboBox1.Name = "timezoneComboBox1";
			this.timezoneComboBox1.SelectedCode = "EASTERN";
			this.timezoneComboBox1.Size = new System.Drawing.Size(104, 21);
			this.timezoneComboBox1.TabIndex = 49;
			// 
			// tpConfig
			// 
			this.tpConfig.Controls.Add(this.chkEnableServerProcessing);
			this.tpConfig.Controls.Add(this.edOrganizationId);
			this.tpConfig.Controls.Add(this.label6);
			this.tpConfig.Controls.Add(this.edServerInstanceName);
			this.tpConfig.Controls.Add(this.lblServerInstanceName);
			this.tpConfig.Controls.Add(this.chkEnforceOhioRestrictions);
			this.tpConfig.Controls.Add(this.chkAllowManualSplits);
			this.tpConfig.Controls.Add(this.chkPreventReorders);
			this.tpConfig.Controls.Add(this.txtPharmSoftware);
			this.tpConfig.Controls.Add(_lblPharmSw);
			this.tpConfig.Controls.Add(this.txtUploadInterval);
			this.tpConfig.Controls.Add(this.grpWebConfig);
			this.tpConfig.Controls.Add(this.cboInterface);
			this.tpConfig.Controls.Add(this.label1);
			this.tpConfig.Controls.Add(this.chkIntegratedReordering);
			this.tpConfig.Controls.Add(this.barCodeRegexTextBox);
			this.tpConfig.Controls.Add(this.chkDisableAllMessaging);
			this.tpConfig.Controls.Add(this.chkDisableReorderMessaging);
			this.tpConfig.Controls.Add(this.chkDisableReorderComments);
			this.tpConfig.Controls.Add(this.chkAllowInstructionOverride);
			this.tpConfig.Controls.Add(this.chkEnableFacilityReordering);
			this.tpConfig.Controls.Add(_lblInterfaceName);
			this.tpConfig.Controls.Add(this.btnEditRegEx);
			this.tpConfig.Controls.Add(this.lblUseThisComputer);
			this.tpConfig.Controls.Add(_lblUploads);
			this.tpConfig.Controls.Add(label5);
			this.tpConfig.Controls.Add(_lblServiceComputer);
			this.tpConfig.Controls.Add(this.txtAdminPort);
			this.tpConfig.Controls.Add(this.txtUploadComputer);
			this.tpConfig.Location = new System.Drawing.Point(4, 22);
			this.tpConfig.Name = "tpConfig";
			this.tpConfig.Padding = new System.Windows.Forms.Padding(3);
			this.tpConfig.Size = new System.Drawing.Size(673, 427);
			this.tpConfig.TabIndex = 1;
			this.tpConfig.Text = "Advanced Configuration";
			this.tpConfig.UseVisualStyleBackColor = true;
			// 
			// chkEnableServerProcessing
			// 
			this.chkEnableServerProcessing.AutoSize = true;
			this.chkEnableServerProcessing.Enabled = false;
			this.chkEnableServerProcessing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkEnableServerProcessing.Location = new System.Drawing.Point(9, 331);
			this.chkEnableServerProcessing.Name = "chkEnableServerProcessing";
			this.chkEnableServerProcessing.Size = new System.Drawing.Size(432, 17);
			this.chkEnableServerProcessing.TabIndex = 59;
			this.chkEnableServerProcessing.Text = "Enable GalsaNex Server Side Processing of Reorder Requests (future enhancement)";
			this.chkEnableServerProcessing.UseVisualStyleBackColor = true;
			this.chkEnableServerProcessing.Visible = false;
			// 
			// edOrganizationId
			// 
			this.edOrganizationId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "OrganizationId", true));
			this.edOrganizationId.Location = new System.Drawing.Point(530, 9);
			this.edOrganizationId.Name = "edOrganizationId";
			this.edOrganizationId.ReadOnly = true;
			this.edOrganizationId.Size = new System.Drawing.Size(103, 20);
			this.edOrganizationId.TabIndex = 58;
			this.toolTip1.SetToolTip(this.edOrganizationId, "The Designated internal Organization ID");
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(442, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 13);
			this.label6.TabIndex = 57;
			this.label6.Text = "Organization ID";
			// 
			// edServerInstanceName
			// 
			this.edServerInstanceName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "ServerInstance", true));
			this.edServerInstanceName.Location = new System.Drawing.Point(530, 35);
			this.edServerInstanceName.Name = "edServerInstanceName";
			this.edServerInstanceName.Size = new System.Drawing.Size(46, 20);
			this.edServerInstanceName.TabIndex = 56;
			this.toolTip1.SetToolTip(this.edServerInstanceName, "The designated Server this pharmacy is running on in\r\nthis data center.");
			// 
			// lblServerInstanceName
			// 
			this.lblServerInstanceName.AutoSize = true;
			this.lblServerInstanceName.Location = new System.Drawing.Point(442, 38);
			this.lblServerInstanceName.Name = "lblServerInstanceName";
			this.lblServerInstanceName.Size = new System.Drawing.Size(82, 13);
			this.lblServerInstanceName.TabIndex = 55;
			this.lblServerInstanceName.Text = "Server Instance";
			// 
			// chkEnforceOhioRestrictions
			// 
			this.chkEnforceOhioRestrictions.AutoSize = true;
			this.chkEnforceOhioRestrictions.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "EnforceOhioRestrictions", true));
			this.chkEnforceOhioRestrictions.Location = new System.Drawing.Point(9, 308);
			this.chkEnforceOhioRestrictions.Name = "chkEnforceOhioRestrictions";
			this.chkEnforceOhioRestrictions.Size = new System.Drawing.Size(140, 17);
			this.chkEnforceOhioRestrictions.TabIndex = 51;
			this.chkEnforceOhioRestrictions.Text = "EnforceOhioRestrictions";
			this.chkEnforceOhioRestrictions.UseVisualStyleBackColor = true;
			// 
			// chkAllowManualSplits
			// 
			this.chkAllowManualSplits.AutoSize = true;
			this.chkAllowManualSplits.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "AllowManualSplits", true));
			this.chkAllowManualSplits.Location = new System.Drawing.Point(9, 285);
			this.chkAllowManualSplits.Name = "chkAllowManualSplits";
			this.chkAllowManualSplits.Size = new System.Drawing.Size(227, 17);
			this.chkAllowManualSplits.TabIndex = 50;
			this.chkAllowManualSplits.Text = "Allow Facility to add splits to existing orders";
			this.chkAllowManualSplits.UseVisualStyleBackColor = true;
			// 
			// chkPreventReorders
			// 
			this.chkPreventReorders.AutoSize = true;
			this.chkPreventReorders.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "PreventReorders", true));
			this.chkPreventReorders.Location = new System.Drawing.Point(9, 262);
			this.chkPreventReorders.Name = "chkPreventReorders";
			this.chkPreventReorders.Size = new System.Drawing.Size(233, 17);
			this.chkPreventReorders.TabIndex = 49;
			this.chkPreventReorders.Text = "Prevent Reorders if Drug not provided by us";
			this.chkPreventReorders.UseVisualStyleBackColor = true;
			// 
			// txtPharmSoftware
			// 
			this.txtPharmSoftware.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "SoftwarePackageName", true));
			this.txtPharmSoftware.Location = new System.Drawing.Point(114, 62);
			this.txtPharmSoftware.Name = "txtPharmSoftware";
			this.txtPharmSoftware.Size = new System.Drawing.Size(190, 20);
			this.txtPharmSoftware.TabIndex = 53;
			this.toolTip1.SetToolTip(this.txtPharmSoftware, "Informational - Name of the Pharmacy Vending \r\nsystem software. Examples: Framework, QS/1");
			// 
			// txtUploadInterval
			// 
			this.txtUploadInterval.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "UploadFrequency", true));
			this.txtUploadInterval.Location = new System.Drawing.Point(378, 121);
			this.txtUploadInterval.Name = "txtUploadInterval";
			this.txtUploadInterval.Size = new System.Drawing.Size(36, 20);
			this.txtUploadInterval.TabIndex = 27;
			// 
			// grpWebConfig
			// 
			this.grpWebConfig.Controls.Add(this.txtWebAlias);
			this.grpWebConfig.Controls.Add(this.txtAuthCode);
			this.grpWebConfig.Controls.Add(this._lblAuthCode);
			this.grpWebConfig.Controls.Add(this._lblWebAlias);
			this.grpWebConfig.Location = new System.Drawing.Point(9, 357);
			this.grpWebConfig.Name = "grpWebConfig";
			this.grpWebConfig.Size = new System.Drawing.Size(604, 50);
			this.grpWebConfig.TabIndex = 54;
			this.grpWebConfig.TabStop = false;
			this.grpWebConfig.Text = "Web Interface Configuration";
			// 
			// txtWebAlias
			// 
			this.txtWebAlias.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "WebServiceAlias", true));
			this.txtWebAlias.Location = new System.Drawing.Point(98, 17);
			this.txtWebAlias.Name = "txtWebAlias";
			this.txtWebAlias.Size = new System.Drawing.Size(76, 20);
			this.txtWebAlias.TabIndex = 2;
			this.toolTip1.SetToolTip(this.txtWebAlias, resources.GetString("txtWebAlias.ToolTip"));
			// 
			// txtAuthCode
			// 
			this.txtAuthCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAuthCode.BackColor = System.Drawing.Color.White;
			this.txtAuthCode.ContextMenuStrip = this.AuthCodeSelectionMenuControl;
			this.txtAuthCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "WebServiceAuthorizationGuid", true, System.Windows.Forms.DataSourceUpdateMode.Never));
			this.txtAuthCode.Location = new System.Drawing.Point(285, 17);
			this.txtAuthCode.Name = "txtAuthCode";
			this.txtAuthCode.Size = new System.Drawing.Size(313, 20);
			this.txtAuthCode.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtAuthCode, resources.GetString("txtAuthCode.ToolTip"));
			this.txtAuthCode.TextChanged += new System.EventHandler(this.txtAuthCode_TextChanged);
			// 
			// AuthCodeSelectionMenuControl
			// 
			this.AuthCodeSelectionMenuControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muSelectFromAUser,
            this.muDisplayUserAssignedToThisCode});
			this.AuthCodeSelectionMenuControl.Name = "AuthCodeSelectionMenuControl";
			this.AuthCodeSelectionMenuControl.Size = new System.Drawing.Size(264, 48);
			this.AuthCodeSelectionMenuControl.Opening += new System.ComponentModel.CancelEventHandler(this.AuthCodeSelectionMenuControl_Opening);
			// 
			// muSelectFromAUser
			// 
			this.muSelectFromAUser.Name = "muSelectFromAUser";
			this.muSelectFromAUser.Size = new System.Drawing.Size(263, 22);
			this.muSelectFromAUser.Text = "Select from a User...";
			this.muSelectFromAUser.Click += new System.EventHandler(this.muSelectFromAUser_Click);
			// 
			// muDisplayUserAssignedToThisCode
			// 
			this.muDisplayUserAssignedToThisCode.Name = "muDisplayUserAssignedToThisCode";
			this.muDisplayUserAssignedToThisCode.Size = new System.Drawing.Size(263, 22);
			this.muDisplayUserAssignedToThisCode.Text = "Display User assigned to this Code...";
			this.muDisplayUserAssignedToThisCode.Click += new System.EventHandler(this.muDisplayUserAssignedToThisCode_Click);
			// 
			// _lblAuthCode
			// 
			this._lblAuthCode.AutoSize = true;
			this._lblAuthCode.Location = new System.Drawing.Point(180, 20);
			this._lblAuthCode.Name = "_lblAuthCode";
			this._lblAuthCode.Size = new System.Drawing.Size(99, 13);
			this._lblAuthCode.TabIndex = 0;
			this._lblAuthCode.Text = "Authorization Code:";
			this.toolTip1.SetToolTip(this._lblAuthCode, resources.GetString("_lblAuthCode.ToolTip"));
			// 
			// _lblWebAlias
			// 
			this._lblWebAlias.AutoSize = true;
			this._lblWebAlias.Location = new System.Drawing.Point(7, 20);
			this._lblWebAlias.Name = "_lblWebAlias";
			this._lblWebAlias.Size = new System.Drawing.Size(85, 13);
			this._lblWebAlias.TabIndex = 0;
			this._lblWebAlias.Text = "Pharmacy Code:";
			this.toolTip1.SetToolTip(this._lblWebAlias, "Extension ID to the Authorization Code. An Authorization");
			// 
			// cboInterface
			// 
			this.cboInterface.DataBindings.Add(new System.Windows.Forms.Binding("SelectedKeyValue", this.pharmacyBindingSource, "DataProviderName", true));
			this.cboInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboInterface.FormattingEnabled = true;
			this.cboInterface.Location = new System.Drawing.Point(115, 35);
			this.cboInterface.Name = "cboInterface";
			this.cboInterface.SelectedKeyValue = null;
			this.cboInterface.Size = new System.Drawing.Size(186, 21);
			this.cboInterface.TabIndex = 50;
			this.toolTip1.SetToolTip(this.cboInterface, "Select the appropriate Interface adapter that will be \r\nused to consume messaged from the Pharmacy \r\nvending system.");
			// 
			// chkDisableAllMessaging
			// 
			this.chkDisableAllMessaging.AutoSize = true;
			this.chkDisableAllMessaging.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "DisableFacilityMessaging", true));
			this.chkDisableAllMessaging.Location = new System.Drawing.Point(9, 239);
			this.chkDisableAllMessaging.Name = "chkDisableAllMessaging";
			this.chkDisableAllMessaging.Size = new System.Drawing.Size(305, 17);
			this.chkDisableAllMessaging.TabIndex = 48;
			this.chkDisableAllMessaging.Text = "Disable ALL Messaging from the $(Facility) to the Pharmacy";
			this.chkDisableAllMessaging.UseVisualStyleBackColor = true;
			// 
			// chkDisableReorderMessaging
			// 
			this.chkDisableReorderMessaging.AutoSize = true;
			this.chkDisableReorderMessaging.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "DisableReorderMessaging", true));
			this.chkDisableReorderMessaging.Location = new System.Drawing.Point(9, 216);
			this.chkDisableReorderMessaging.Name = "chkDisableReorderMessaging";
			this.chkDisableReorderMessaging.Size = new System.Drawing.Size(396, 17);
			this.chkDisableReorderMessaging.TabIndex = 48;
			this.chkDisableReorderMessaging.Text = "Disable Messaging on Reorders (Reorders will still show up on Reorder Report)";
			this.chkDisableReorderMessaging.UseVisualStyleBackColor = true;
			// 
			// chkDisableReorderComments
			// 
			this.chkDisableReorderComments.AutoSize = true;
			this.chkDisableReorderComments.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "DisableReorderComment", true));
			this.chkDisableReorderComments.Location = new System.Drawing.Point(9, 193);
			this.chkDisableReorderComments.Name = "chkDisableReorderComments";
			this.chkDisableReorderComments.Size = new System.Drawing.Size(174, 17);
			this.chkDisableReorderComments.TabIndex = 48;
			this.chkDisableReorderComments.Text = "Disable Comments on Reorders";
			this.chkDisableReorderComments.UseVisualStyleBackColor = true;
			// 
			// chkAllowInstructionOverride
			// 
			this.chkAllowInstructionOverride.AutoSize = true;
			this.chkAllowInstructionOverride.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "AllowInstructionOverride", true));
			this.chkAllowInstructionOverride.Location = new System.Drawing.Point(9, 170);
			this.chkAllowInstructionOverride.Name = "chkAllowInstructionOverride";
			this.chkAllowInstructionOverride.Size = new System.Drawing.Size(334, 17);
			this.chkAllowInstructionOverride.TabIndex = 48;
			this.chkAllowInstructionOverride.Text = "Allow $(Facility) users to override pharmacy instructions for orders.";
			this.chkAllowInstructionOverride.UseVisualStyleBackColor = true;
			// 
			// txtAdminPort
			// 
			this.txtAdminPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.pharmacyBindingSource, "InterfaceServicePort", true));
			this.txtAdminPort.Location = new System.Drawing.Point(116, 119);
			this.txtAdminPort.Name = "txtAdminPort";
			this.txtAdminPort.Size = new System.Drawing.Size(63, 20);
			this.txtAdminPort.TabIndex = 27;
			this.toolTip1.SetToolTip(this.txtAdminPort, "Port number used by other local users to request information \r\nfrom the local server\r\n");
			// 
			// chkIsActive
			// 
			this.chkIsActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkIsActive.AutoSize = true;
			this.chkIsActive.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.pharmacyBindingSource, "IsActive", true));
			this.chkIsActive.Location = new System.Drawing.Point(588, 3);
			this.chkIsActive.Name = "chkIsActive";
			this.chkIsActive.Size = new System.Drawing.Size(106, 17);
			this.chkIsActive.TabIndex = 51;
			this.chkIsActive.Text = "Active Pharmacy";
			this.toolTip1.SetToolTip(this.chkIsActive, "Pharmacy Enabled when checked");
			this.chkIsActive.UseVisualStyleBackColor = true;
			this.chkIsActive.Visible = false;
			// 
			// _lblStatus
			// 
			this._lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._lblStatus.AutoSize = true;
			this._lblStatus.Location = new System.Drawing.Point(416, 7);
			this._lblStatus.Name = "_lblStatus";
			this._lblStatus.Size = new System.Drawing.Size(40, 13);
			this._lblStatus.TabIndex = 52;
			this._lblStatus.Text = "Status:";
			// 
			// organizationStatusComboBox1
			// 
			this.organizationStatusComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.organizationStatusComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedStatus", this.pharmacyBindingSource, "Status", true));
			this.organizationStatusComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.organizationStatusComboBox1.FormattingEnabled = true;
			this.organizationStatusComboBox1.Items.AddRange(new object[] {
            "Active",
            "New",
            "Pseudo",
            "InActive",
            "Test",
            "Archive"});
			this.organizationStatusComboBox1.Location = new System.Drawing.Point(462, 2);
			this.organizationStatusComboBox1.Name = "organizationStatusComboBox1";
			this.organizationStatusComboBox1.SelectedStatus = DortaRex.GalsaNex.Objects.Business.Base.OrganizationStatus.Active;
			this.organizationStatusComboBox1.Size = new System.Drawing.Size(110, 21);
			this.organizationStatusComboBox1.TabIndex = 53;
			this.toolTip1.SetToolTip(this.organizationStatusComboBox1, "Status of this Pharmacy");
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 250;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip1.ToolTipTitle = "Pharmacy Profile";
			this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
			// 
			// PharmacyProfile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.organizationStatusComboBox1);
			this.Controls.Add(this._lblStatus);
			this.Controls.Add(this.chkIsActive);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(nameLabel);
			this.Controls.Add(this.nameTextBox);
			this.Controls.Add(this.editorControl1);
			this.Name = "PharmacyProfile";
			this.Size = new System.Drawing.Size(715, 542);
			((System.ComponentModel.ISupportInitialize)(this.pharmacyBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnChangeLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEditRegEx)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.tpContactInfo.ResumeLayout(false);
			this.tpContactInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
			this.tpConfig.ResumeLayout(false);
			this.tpConfig.PerformLayout();
			this.grpWebConfig.ResumeLayout(false);
			this.grpWebConfig.PerformLayout();
			this.AuthCodeSelectionMenuControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.BindingSource pharmacyBindingSource;
		private System.Windows.Forms.TextBox address1TextBox;
		private System.Windows.Forms.TextBox address2TextBox;
		private System.Windows.Forms.TextBox cityTextBox;
		private System.Windows.Forms.TextBox stateTextBox;
		private System.Windows.Forms.TextBox zipCodeTextBox;
		public DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl1;
		public System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox picLogo;
		private Telerik.WinControls.UI.RadButton btnChangeLogo;
		private System.Windows.Forms.TextBox txtWebSiteURL;
		private System.Windows.Forms.TextBox barCodeRegexTextBox;
		private System.Windows.Forms.TextBox txtUploadComputer;
		private System.Windows.Forms.LinkLabel lblUseThisComputer;
		private Telerik.WinControls.UI.RadButton btnEditRegEx;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.CheckBox chkEnableFacilityReordering;
		private System.Windows.Forms.CheckBox chkIntegratedReordering;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tpContactInfo;
		private System.Windows.Forms.TabPage tpConfig;
		private System.Windows.Forms.CheckBox chkDisableReorderMessaging;
		private System.Windows.Forms.CheckBox chkDisableReorderComments;
		private System.Windows.Forms.CheckBox chkAllowInstructionOverride;
		private DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox timezoneComboBox1;
		private System.Windows.Forms.CheckBox chkDisableAllMessaging;
		private System.Windows.Forms.TextBox txtAdminPort;
		private GalsaNexPharmacyAdmin.UserControls.KeyValueComboBox cboInterface;
		private System.Windows.Forms.GroupBox grpWebConfig;
		private System.Windows.Forms.TextBox txtWebAlias;
		private System.Windows.Forms.TextBox txtAuthCode;
		private System.Windows.Forms.Label _lblAuthCode;
		private System.Windows.Forms.Label _lblWebAlias;
		private System.Windows.Forms.CheckBox chkIsActive;
		private DortaRex.GalsaNex.Controls.Simple.OrganizationStatusComboBox organizationStatusComboBox1;
		private System.Windows.Forms.Label _lblStatus;
		private System.Windows.Forms.TextBox txtUploadInterval;
		private System.Windows.Forms.TextBox txtPharmSoftware;
		private Telerik.WinControls.UI.RadButton btnChangeLog;
		private System.Windows.Forms.CheckBox chkPreventReorders;
		private System.Windows.Forms.CheckBox chkAllowManualSplits;
		private System.Windows.Forms.CheckBox chkEnforceOhioRestrictions;
		private System.Windows.Forms.TextBox edServerInstanceName;
		private System.Windows.Forms.Label lblServerInstanceName;
		private System.Windows.Forms.TextBox edOrganizationId;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkEnableServerProcessing;
		private System.Windows.Forms.ContextMenuStrip AuthCodeSelectionMenuControl;
		private System.Windows.Forms.ToolStripMenuItem muSelectFromAUser;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStripMenuItem muDisplayUserAssignedToThisCode;
	}
}
