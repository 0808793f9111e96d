namespace DortaRex.GalsaNex.Controls.Admin
{
    partial class ALCManagementControl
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label nameLabel;
            System.Windows.Forms.Label address1Label;
            System.Windows.Forms.Label address2Label;
            System.Windows.Forms.Label cityLabel;
            System.Windows.Forms.Label stateLabel;
            System.Windows.Forms.Label zipCodeLabel;
            System.Windows.Forms.Label _lblID;
            System.Windows.Forms.Label _lblServicingPharmacy;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label _lblCorpId;
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.assistedLivingCenterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.address1TextBox = new System.Windows.Forms.TextBox();
            this.address2TextBox = new System.Windows.Forms.TextBox();
            this.cityTextBox = new System.Windows.Forms.TextBox();
            this.stateTextBox = new System.Windows.Forms.TextBox();
            this.zipCodeTextBox = new System.Windows.Forms.TextBox();
            this.lblProfile = new System.Windows.Forms.Label();
            this.lblALCId = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPOBottomText = new System.Windows.Forms.Label();
            this.tbPOBottomText = new System.Windows.Forms.TextBox();
            this._lblServicingDesc = new System.Windows.Forms.Label();
            this.txtServicingPharmacyCode = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.chkIsActive = new System.Windows.Forms.CheckBox();
            this.txtCorpId = new System.Windows.Forms.TextBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpContactInfo = new System.Windows.Forms.TabPage();
            this.dpMARofRecord = new System.Windows.Forms.DateTimePicker();
            this.dpGoLive = new System.Windows.Forms.DateTimePicker();
            this.timezoneComboBox1 = new DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox();
            System.Windows.Forms.Label pharmacyALCCodeLabel = new System.Windows.Forms.Label();
            this.pharmacyALCCodeTextBox = new System.Windows.Forms.TextBox();
            this.chkEnableMARofRecord = new System.Windows.Forms.CheckBox();
            this.chkEnableGoLive = new System.Windows.Forms.CheckBox();
            this.chkAutoUpdateEnable = new System.Windows.Forms.CheckBox();
            this.tpConfig = new System.Windows.Forms.TabPage();
            this.chkRequireOrderReview = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label lblPOEveryPageText = new System.Windows.Forms.Label();
            this.tbPOEveryPageText = new System.Windows.Forms.TextBox();
            this.cboBarcodeFmt = new System.Windows.Forms.ComboBox();
            this._lblServer = new System.Windows.Forms.Label();
            this.chkEnableRequests = new System.Windows.Forms.CheckBox();
            this.chkRequirePhysicalID = new System.Windows.Forms.CheckBox();
            this.chkLockShiftChange = new System.Windows.Forms.CheckBox();
            this.chkLockDisposalMethods = new System.Windows.Forms.CheckBox();
            this.organizationListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._lblStatus = new System.Windows.Forms.Label();
            this.organizationStatusComboBox1 = new DortaRex.GalsaNex.Controls.Simple.OrganizationStatusComboBox();
            nameLabel = new System.Windows.Forms.Label();
            address1Label = new System.Windows.Forms.Label();
            address2Label = new System.Windows.Forms.Label();
            cityLabel = new System.Windows.Forms.Label();
            stateLabel = new System.Windows.Forms.Label();
            zipCodeLabel = new System.Windows.Forms.Label();
            _lblID = new System.Windows.Forms.Label();
            _lblServicingPharmacy = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            _lblCorpId = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.assistedLivingCenterBindingSource)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tpContactInfo.SuspendLayout();
            this.tpConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.organizationListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(17, 57);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(38, 13);
            nameLabel.TabIndex = 1;
            nameLabel.Text = "Name:";
            // 
            // address1Label
            // 
            address1Label.AutoSize = true;
            address1Label.Location = new System.Drawing.Point(77, 25);
            address1Label.Name = "address1Label";
            address1Label.Size = new System.Drawing.Size(54, 13);
            address1Label.TabIndex = 18;
            address1Label.Text = "Address1:";
            // 
            // address2Label
            // 
            address2Label.AutoSize = true;
            address2Label.Location = new System.Drawing.Point(77, 48);
            address2Label.Name = "address2Label";
            address2Label.Size = new System.Drawing.Size(54, 13);
            address2Label.TabIndex = 19;
            address2Label.Text = "Address2:";
            // 
            // cityLabel
            // 
            cityLabel.AutoSize = true;
            cityLabel.Location = new System.Drawing.Point(104, 74);
            cityLabel.Name = "cityLabel";
            cityLabel.Size = new System.Drawing.Size(27, 13);
            cityLabel.TabIndex = 20;
            cityLabel.Text = "City:";
            // 
            // stateLabel
            // 
            stateLabel.AutoSize = true;
            stateLabel.Location = new System.Drawing.Point(244, 74);
            stateLabel.Name = "stateLabel";
            stateLabel.Size = new System.Drawing.Size(62, 13);
            stateLabel.TabIndex = 21;
            stateLabel.Text = "$(State)/Prov:";
            // 
            // zipCodeLabel
            // 
            zipCodeLabel.AutoSize = true;
            zipCodeLabel.Location = new System.Drawing.Point(372, 74);
            zipCodeLabel.Name = "zipCodeLabel";
            zipCodeLabel.Size = new System.Drawing.Size(53, 13);
            zipCodeLabel.TabIndex = 22;
            zipCodeLabel.Text = "$(Zip Code):";
            // 
            // _lblID
            // 
            _lblID.AutoSize = true;
            _lblID.Location = new System.Drawing.Point(30, 36);
            _lblID.Name = "_lblID";
            _lblID.Size = new System.Drawing.Size(21, 13);
            _lblID.TabIndex = 28;
            _lblID.Text = "ID:";
            // 
            // _lblServicingPharmacy
            // 
            _lblServicingPharmacy.AutoSize = true;
            _lblServicingPharmacy.Location = new System.Drawing.Point(6, 41);
            _lblServicingPharmacy.Name = "_lblServicingPharmacy";
            _lblServicingPharmacy.Size = new System.Drawing.Size(118, 13);
            _lblServicingPharmacy.TabIndex = 33;
            _lblServicingPharmacy.Text = "Servicing Pharmacy ID:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(84, 100);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(44, 13);
            label4.TabIndex = 38;
            label4.Text = "Phone :";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(44, 124);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(86, 13);
            label1.TabIndex = 43;
            label1.Text = "Contact Email(s):";
            // 
            // _lblCorpId
            // 
            _lblCorpId.AutoSize = true;
            _lblCorpId.Location = new System.Drawing.Point(6, 17);
            _lblCorpId.Name = "_lblCorpId";
            _lblCorpId.Size = new System.Drawing.Size(104, 13);
            _lblCorpId.TabIndex = 45;
            _lblCorpId.Text = "Corporate Parent ID:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(302, 25);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(61, 13);
            label2.TabIndex = 38;
            label2.Text = "Time Zone:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 67);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(76, 13);
            label3.TabIndex = 33;
            label3.Text = "Barcode Style:";
            // 
            // pharmacyALCCodeLabel
            // 
            pharmacyALCCodeLabel.AutoSize = true;
            pharmacyALCCodeLabel.Location = new System.Drawing.Point(7, 150);
            pharmacyALCCodeLabel.Name = "pharmacyALCCodeLabel";
            pharmacyALCCodeLabel.Size = new System.Drawing.Size(120, 13);
            pharmacyALCCodeLabel.TabIndex = 45;
            pharmacyALCCodeLabel.Text = "Pharmacy-Facility Code:";
            // 
            // lblPOEveryPageText
            // 
            lblPOEveryPageText.Location = new System.Drawing.Point(3, 263);
            lblPOEveryPageText.Name = "lblPOEveryPageText";
            lblPOEveryPageText.Size = new System.Drawing.Size(151, 64);
            lblPOEveryPageText.TabIndex = 48;
            lblPOEveryPageText.Text = "This text will appear at the bottom of every page of the $(Physician)\'s Order";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nameTextBox.Location = new System.Drawing.Point(61, 54);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(702, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // assistedLivingCenterBindingSource
            // 
            this.assistedLivingCenterBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.AssistedLivingCenter);
            this.assistedLivingCenterBindingSource.CurrentItemChanged += new System.EventHandler(this.assistedLivingCenterBindingSource_CurrentItemChanged);
            // 
            // editorControl1
            // 
            this.editorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editorControl1.AutoScroll = true;
            this.editorControl1.CancelButtonEnable = false;
            this.editorControl1.DeleteButtonEnable = false;
            this.editorControl1.DeleteButtonVisible = false;
            this.editorControl1.EditButtonVisible = false;
            this.editorControl1.Location = new System.Drawing.Point(785, 450);
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.RaiseDataChangedEvents = false;
            this.editorControl1.SaveButtonEnable = false;
            this.editorControl1.Size = new System.Drawing.Size(148, 66);
            this.editorControl1.TabIndex = 30;
            this.editorControl1.SaveButtonClicked += new System.EventHandler(this.OnSaveButton_Click);
            this.editorControl1.CancelButtonClicked += new System.EventHandler(this.OnCancelButton_Click);
            this.editorControl1.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButton_Click);
            this.editorControl1.NewButtonClicked += new System.EventHandler(this.OnNewButton_Click);
            // 
            // address1TextBox
            // 
            this.address1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "Address1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.address1TextBox.Location = new System.Drawing.Point(137, 22);
            this.address1TextBox.Name = "address1TextBox";
            this.address1TextBox.Size = new System.Drawing.Size(142, 20);
            this.address1TextBox.TabIndex = 1;
            // 
            // address2TextBox
            // 
            this.address2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "Address2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.address2TextBox.Location = new System.Drawing.Point(137, 45);
            this.address2TextBox.Name = "address2TextBox";
            this.address2TextBox.Size = new System.Drawing.Size(142, 20);
            this.address2TextBox.TabIndex = 3;
            // 
            // cityTextBox
            // 
            this.cityTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "City", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cityTextBox.Location = new System.Drawing.Point(137, 71);
            this.cityTextBox.Name = "cityTextBox";
            this.cityTextBox.Size = new System.Drawing.Size(100, 20);
            this.cityTextBox.TabIndex = 4;
            // 
            // stateTextBox
            // 
            this.stateTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "State", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.stateTextBox.Location = new System.Drawing.Point(306, 71);
            this.stateTextBox.Name = "stateTextBox";
            this.stateTextBox.Size = new System.Drawing.Size(55, 20);
            this.stateTextBox.TabIndex = 5;
            // 
            // zipCodeTextBox
            // 
            this.zipCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "ZipCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.zipCodeTextBox.Location = new System.Drawing.Point(431, 71);
            this.zipCodeTextBox.Name = "zipCodeTextBox";
            this.zipCodeTextBox.Size = new System.Drawing.Size(63, 20);
            this.zipCodeTextBox.TabIndex = 6;
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfile.Location = new System.Drawing.Point(47, 10);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(57, 18);
            this.lblProfile.TabIndex = 24;
            this.lblProfile.Text = "Profile";
            // 
            // lblALCId
            // 
            this.lblALCId.AutoSize = true;
            this.lblALCId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "OrganizationId", true));
            this.lblALCId.Location = new System.Drawing.Point(58, 35);
            this.lblALCId.Name = "lblALCId";
            this.lblALCId.Size = new System.Drawing.Size(21, 13);
            this.lblALCId.TabIndex = 29;
            this.lblALCId.Text = "##";
            // 
            // lblPOBottomText
            // 
            lblPOBottomText.Location = new System.Drawing.Point(6, 187);
            lblPOBottomText.Name = "lblPOBottomText";
            lblPOBottomText.Size = new System.Drawing.Size(148, 67);
            lblPOBottomText.TabIndex = 31;
            lblPOBottomText.Text = "This text will appear one time, at the bottom of the last page of the $(Physician" +
    ")\'s Order";
            // 
            // tbPOBottomText
            // 
            this.tbPOBottomText.AcceptsReturn = true;
            this.tbPOBottomText.AcceptsTab = true;
            this.tbPOBottomText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "PhysicianOrderText_Bottom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPOBottomText.Location = new System.Drawing.Point(160, 187);
            this.tbPOBottomText.Multiline = true;
            this.tbPOBottomText.Name = "tbPOBottomText";
            this.tbPOBottomText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbPOBottomText.Size = new System.Drawing.Size(385, 67);
            this.tbPOBottomText.TabIndex = 8;
            // 
            // _lblServicingDesc
            // 
            this._lblServicingDesc.AutoSize = true;
            this._lblServicingDesc.Location = new System.Drawing.Point(245, 41);
            this._lblServicingDesc.Name = "_lblServicingDesc";
            this._lblServicingDesc.Size = new System.Drawing.Size(281, 13);
            this._lblServicingDesc.TabIndex = 34;
            this._lblServicingDesc.Text = "Used when multiple pharmacies share the same database.";
            // 
            // txtServicingPharmacyCode
            // 
            this.txtServicingPharmacyCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "ServicingPharmacyCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtServicingPharmacyCode.Location = new System.Drawing.Point(138, 38);
            this.txtServicingPharmacyCode.Name = "txtServicingPharmacyCode";
            this.txtServicingPharmacyCode.Size = new System.Drawing.Size(100, 20);
            this.txtServicingPharmacyCode.TabIndex = 2;
            // 
            // txtPhone
            // 
            this.txtPhone.AcceptsReturn = true;
            this.txtPhone.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "PhoneNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtPhone.Location = new System.Drawing.Point(138, 97);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(100, 20);
            this.txtPhone.TabIndex = 7;
            // 
            // txtEmail
            // 
            this.txtEmail.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "ContactEmail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtEmail.Location = new System.Drawing.Point(138, 121);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(335, 20);
            this.txtEmail.TabIndex = 8;
            // 
            // chkIsActive
            // 
            this.chkIsActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.assistedLivingCenterBindingSource, "IsActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkIsActive.Location = new System.Drawing.Point(826, 10);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(103, 17);
            this.chkIsActive.TabIndex = 20;
            this.chkIsActive.Text = "Active $(Facility)";
            this.chkIsActive.UseVisualStyleBackColor = true;
            // 
            // txtCorpId
            // 
            // FormattingEnabled again: Mono's Binding constructor drops it (a letter typed into the number then threw).
            this.txtCorpId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "CorporateOrganizationId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.txtCorpId.Location = new System.Drawing.Point(138, 14);
            this.txtCorpId.Name = "txtCorpId";
            this.txtCorpId.Size = new System.Drawing.Size(100, 20);
            this.txtCorpId.TabIndex = 1;
            this.txtCorpId.Validating += new System.ComponentModel.CancelEventHandler(this.txtCorpId_Validating);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tpContactInfo);
            this.tabMain.Controls.Add(this.tpConfig);
            this.tabMain.Location = new System.Drawing.Point(13, 80);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(916, 364);
            this.tabMain.TabIndex = 10;
            // 
            // tpContactInfo
            // 
            this.tpContactInfo.Controls.Add(this.dpMARofRecord);
            this.tpContactInfo.Controls.Add(this.dpGoLive);
            this.tpContactInfo.Controls.Add(this.timezoneComboBox1);
            this.tpContactInfo.Controls.Add(pharmacyALCCodeLabel);
            this.tpContactInfo.Controls.Add(this.pharmacyALCCodeTextBox);
            this.tpContactInfo.Controls.Add(this.chkEnableMARofRecord);
            this.tpContactInfo.Controls.Add(this.chkEnableGoLive);
            this.tpContactInfo.Controls.Add(this.chkAutoUpdateEnable);
            this.tpContactInfo.Controls.Add(address1Label);
            this.tpContactInfo.Controls.Add(this.address1TextBox);
            this.tpContactInfo.Controls.Add(this.address2TextBox);
            this.tpContactInfo.Controls.Add(label1);
            this.tpContactInfo.Controls.Add(address2Label);
            this.tpContactInfo.Controls.Add(this.txtEmail);
            this.tpContactInfo.Controls.Add(this.cityTextBox);
            this.tpContactInfo.Controls.Add(cityLabel);
            this.tpContactInfo.Controls.Add(this.stateTextBox);
            this.tpContactInfo.Controls.Add(label2);
            this.tpContactInfo.Controls.Add(label4);
            this.tpContactInfo.Controls.Add(stateLabel);
            this.tpContactInfo.Controls.Add(this.txtPhone);
            this.tpContactInfo.Controls.Add(this.zipCodeTextBox);
            this.tpContactInfo.Controls.Add(zipCodeLabel);
            this.tpContactInfo.Location = new System.Drawing.Point(4, 22);
            this.tpContactInfo.Name = "tpContactInfo";
            this.tpContactInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpContactInfo.Size = new System.Drawing.Size(908, 338);
            this.tpContactInfo.TabIndex = 0;
            this.tpContactInfo.Text = "General Info";
            this.tpContactInfo.UseVisualStyleBackColor = true;
            // 
            // dpMARofRecord
            // 
            this.dpMARofRecord.CustomFormat = "d-MMM-yyyy";
            // FormattingEnabled again: Mono's Binding constructor drops it (a facility without the date then threw).
            this.dpMARofRecord.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.assistedLivingCenterBindingSource, "MARofRecordDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.dpMARofRecord.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpMARofRecord.Location = new System.Drawing.Point(138, 225);
            this.dpMARofRecord.Name = "dpMARofRecord";
            this.dpMARofRecord.Size = new System.Drawing.Size(161, 20);
            this.dpMARofRecord.TabIndex = 49;
            this.dpMARofRecord.Visible = false;
            // 
            // dpGoLive
            // 
            this.dpGoLive.CustomFormat = "d-MMM-yyyy";
            // FormattingEnabled again: Mono's Binding constructor drops it (a facility without the date then threw).
            this.dpGoLive.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.assistedLivingCenterBindingSource, "GoLiveDateTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.dpGoLive.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpGoLive.Location = new System.Drawing.Point(138, 198);
            this.dpGoLive.Name = "dpGoLive";
            this.dpGoLive.Size = new System.Drawing.Size(161, 20);
            this.dpGoLive.TabIndex = 48;
            this.dpGoLive.Visible = false;
            // 
            // timezoneComboBox1
            // 
            // No zone ("- SELECT -") is written as null, as in Pharmacy Conf (Mono's default DataSourceNullValue, DBNull, fails on the string).
            this.timezoneComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedCode", this.assistedLivingCenterBindingSource, "TimezoneCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = null });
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
            this.timezoneComboBox1.Location = new System.Drawing.Point(369, 22);
            this.timezoneComboBox1.Name = "timezoneComboBox1";
            this.timezoneComboBox1.SelectedCode = null;
            this.timezoneComboBox1.Size = new System.Drawing.Size(104, 21);
            this.timezoneComboBox1.TabIndex = 2;
            // 
            // pharmacyALCCodeTextBox
            // 
            this.pharmacyALCCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "PharmacyALCCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.pharmacyALCCodeTextBox.Location = new System.Drawing.Point(138, 147);
            this.pharmacyALCCodeTextBox.Name = "pharmacyALCCodeTextBox";
            this.pharmacyALCCodeTextBox.Size = new System.Drawing.Size(335, 20);
            this.pharmacyALCCodeTextBox.TabIndex = 9;
            // 
            // chkEnableMARofRecord
            // 
            this.chkEnableMARofRecord.AutoSize = true;
            this.chkEnableMARofRecord.Location = new System.Drawing.Point(10, 224);
            this.chkEnableMARofRecord.Name = "chkEnableMARofRecord";
            this.chkEnableMARofRecord.Size = new System.Drawing.Size(129, 17);
            this.chkEnableMARofRecord.TabIndex = 46;
            this.chkEnableMARofRecord.Text = "MAR of Record Date:";
            this.chkEnableMARofRecord.UseVisualStyleBackColor = true;
            this.chkEnableMARofRecord.CheckedChanged += new System.EventHandler(this.chkEnableMARofRecord_CheckedChanged);
            // 
            // chkEnableGoLive
            // 
            this.chkEnableGoLive.AutoSize = true;
            this.chkEnableGoLive.Location = new System.Drawing.Point(10, 199);
            this.chkEnableGoLive.Name = "chkEnableGoLive";
            this.chkEnableGoLive.Size = new System.Drawing.Size(120, 17);
            this.chkEnableGoLive.TabIndex = 46;
            this.chkEnableGoLive.Text = "Go-Live Date/Time:";
            this.chkEnableGoLive.UseVisualStyleBackColor = true;
            this.chkEnableGoLive.CheckedChanged += new System.EventHandler(this.chkEnableGoLive_CheckedChanged);
            // 
            // chkAutoUpdateEnable
            // 
            this.chkAutoUpdateEnable.AutoSize = true;
            this.chkAutoUpdateEnable.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.assistedLivingCenterBindingSource, "AutoUploadData", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAutoUpdateEnable.Location = new System.Drawing.Point(138, 173);
            this.chkAutoUpdateEnable.Name = "chkAutoUpdateEnable";
            this.chkAutoUpdateEnable.Size = new System.Drawing.Size(168, 17);
            this.chkAutoUpdateEnable.TabIndex = 10;
            this.chkAutoUpdateEnable.Text = "Include in Scheduled Uploads";
            this.chkAutoUpdateEnable.UseVisualStyleBackColor = true;
            // 
            // tpConfig
            // 
            this.tpConfig.Controls.Add(this.chkRequireOrderReview);
            this.tpConfig.Controls.Add(lblPOEveryPageText);
            this.tpConfig.Controls.Add(this.tbPOEveryPageText);
            this.tpConfig.Controls.Add(this.cboBarcodeFmt);
            this.tpConfig.Controls.Add(this._lblServer);
            this.tpConfig.Controls.Add(this.chkEnableRequests);
            this.tpConfig.Controls.Add(this.chkRequirePhysicalID);
            this.tpConfig.Controls.Add(this.chkLockShiftChange);
            this.tpConfig.Controls.Add(this.chkLockDisposalMethods);
            this.tpConfig.Controls.Add(_lblCorpId);
            this.tpConfig.Controls.Add(lblPOBottomText);
            this.tpConfig.Controls.Add(this.tbPOBottomText);
            this.tpConfig.Controls.Add(this.txtCorpId);
            this.tpConfig.Controls.Add(this.txtServicingPharmacyCode);
            this.tpConfig.Controls.Add(label3);
            this.tpConfig.Controls.Add(_lblServicingPharmacy);
            this.tpConfig.Controls.Add(this._lblServicingDesc);
            this.tpConfig.Location = new System.Drawing.Point(4, 22);
            this.tpConfig.Name = "tpConfig";
            this.tpConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfig.Size = new System.Drawing.Size(908, 338);
            this.tpConfig.TabIndex = 1;
            this.tpConfig.Text = "Advanced Configuration";
            this.tpConfig.UseVisualStyleBackColor = true;
            // 
            // chkRequireOrderReview
            // 
            this.chkRequireOrderReview.AutoSize = true;
            this.chkRequireOrderReview.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.assistedLivingCenterBindingSource, "RequireOrderReview", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRequireOrderReview.Location = new System.Drawing.Point(138, 167);
            this.chkRequireOrderReview.Name = "chkRequireOrderReview";
            this.chkRequireOrderReview.Size = new System.Drawing.Size(131, 17);
            this.chkRequireOrderReview.TabIndex = 49;
            this.chkRequireOrderReview.Text = "Require Order Review";
            this.chkRequireOrderReview.UseVisualStyleBackColor = true;
            // 
            // tbPOEveryPageText
            // 
            this.tbPOEveryPageText.AcceptsReturn = true;
            this.tbPOEveryPageText.AcceptsTab = true;
            this.tbPOEveryPageText.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "PhysicianOrderText_EveryPage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbPOEveryPageText.Location = new System.Drawing.Point(160, 260);
            this.tbPOEveryPageText.Multiline = true;
            this.tbPOEveryPageText.Name = "tbPOEveryPageText";
            this.tbPOEveryPageText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbPOEveryPageText.Size = new System.Drawing.Size(385, 67);
            this.tbPOEveryPageText.TabIndex = 9;
            // 
            // cboBarcodeFmt
            // 
            this.cboBarcodeFmt.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "BarcodeFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboBarcodeFmt.FormattingEnabled = true;
            this.cboBarcodeFmt.Items.AddRange(new object[] {
            "SYNMED",
            "TELNOREL",
            "PAXIT",
            "MCKESSON"});
            this.cboBarcodeFmt.Location = new System.Drawing.Point(138, 64);
            this.cboBarcodeFmt.Name = "cboBarcodeFmt";
            this.cboBarcodeFmt.Size = new System.Drawing.Size(161, 21);
            this.cboBarcodeFmt.TabIndex = 3;
            // 
            // _lblServer
            // 
            this._lblServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblServer.Location = new System.Drawing.Point(768, 4);
            this._lblServer.Name = "_lblServer";
            this._lblServer.Size = new System.Drawing.Size(133, 23);
            this._lblServer.TabIndex = 46;
            this._lblServer.Text = "Server: ";
            this._lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkEnableRequests
            // 
            this.chkEnableRequests.AutoSize = true;
            this.chkEnableRequests.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.assistedLivingCenterBindingSource, "EnableOrderRequests", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkEnableRequests.Location = new System.Drawing.Point(138, 148);
            this.chkEnableRequests.Name = "chkEnableRequests";
            this.chkEnableRequests.Size = new System.Drawing.Size(161, 17);
            this.chkEnableRequests.TabIndex = 7;
            this.chkEnableRequests.Text = "Enable New Order Requests";
            this.chkEnableRequests.UseVisualStyleBackColor = true;
            // 
            // chkRequirePhysicalID
            // 
            this.chkRequirePhysicalID.AutoSize = true;
            this.chkRequirePhysicalID.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.assistedLivingCenterBindingSource, "RequirePhysicalID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRequirePhysicalID.Location = new System.Drawing.Point(138, 111);
            this.chkRequirePhysicalID.Name = "chkRequirePhysicalID";
            this.chkRequirePhysicalID.Size = new System.Drawing.Size(338, 17);
            this.chkRequirePhysicalID.TabIndex = 5;
            this.chkRequirePhysicalID.Text = "Require secondary Physical ID check (State of Ohio Requirement)";
            this.chkRequirePhysicalID.UseVisualStyleBackColor = true;
            // 
            // chkLockShiftChange
            // 
            this.chkLockShiftChange.AutoSize = true;
            this.chkLockShiftChange.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.assistedLivingCenterBindingSource, "LockShiftCountConfig", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLockShiftChange.Location = new System.Drawing.Point(138, 129);
            this.chkLockShiftChange.Name = "chkLockShiftChange";
            this.chkLockShiftChange.Size = new System.Drawing.Size(287, 17);
            this.chkLockShiftChange.TabIndex = 6;
            this.chkLockShiftChange.Text = "Lock $(Shift Change) Settings (Only pharmacy can edit)";
            this.chkLockShiftChange.UseVisualStyleBackColor = true;
            // 
            // chkLockDisposalMethods
            // 
            this.chkLockDisposalMethods.AutoSize = true;
            this.chkLockDisposalMethods.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.assistedLivingCenterBindingSource, "LockDisposalConfig", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLockDisposalMethods.Location = new System.Drawing.Point(138, 92);
            this.chkLockDisposalMethods.Name = "chkLockDisposalMethods";
            this.chkLockDisposalMethods.Size = new System.Drawing.Size(280, 17);
            this.chkLockDisposalMethods.TabIndex = 4;
            this.chkLockDisposalMethods.Text = "Lock $(Disposition) Methods (Only pharmacy can edit)";
            this.chkLockDisposalMethods.UseVisualStyleBackColor = true;
            // 
            // organizationListBindingSource
            // 
            this.organizationListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.OrganizationInfo);
            // 
            // _lblStatus
            // 
            this._lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblStatus.AutoSize = true;
            this._lblStatus.Location = new System.Drawing.Point(769, 58);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(40, 13);
            this._lblStatus.TabIndex = 31;
            this._lblStatus.Text = "Status:";
            // 
            // organizationStatusComboBox1
            // 
            this.organizationStatusComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.organizationStatusComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.assistedLivingCenterBindingSource, "Status", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.organizationStatusComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.organizationStatusComboBox1.FormattingEnabled = true;
            this.organizationStatusComboBox1.Items.AddRange(new object[] {
            "Active",
            "New",
            "Pseudo",
            "InActive",
            "Test",
            "Archive"});
            this.organizationStatusComboBox1.Location = new System.Drawing.Point(815, 53);
            this.organizationStatusComboBox1.Name = "organizationStatusComboBox1";
            this.organizationStatusComboBox1.SelectedStatus = DortaRex.GalsaNex.Objects.Business.Base.OrganizationStatus.Active;
            this.organizationStatusComboBox1.Size = new System.Drawing.Size(110, 21);
            this.organizationStatusComboBox1.TabIndex = 50;
            // 
            // ALCManagementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.Controls.Add(this.organizationStatusComboBox1);
            this.Controls.Add(this._lblStatus);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.chkIsActive);
            this.Controls.Add(this.lblALCId);
            this.Controls.Add(_lblID);
            this.Controls.Add(this.lblProfile);
            this.Controls.Add(this.editorControl1);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Name = "ALCManagementControl";
            this.Size = new System.Drawing.Size(940, 521);
            this.Load += new System.EventHandler(this.ALCManagementControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.assistedLivingCenterBindingSource)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tpContactInfo.ResumeLayout(false);
            this.tpContactInfo.PerformLayout();
            this.tpConfig.ResumeLayout(false);
            this.tpConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.organizationListBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource organizationListBindingSource;
        private System.Windows.Forms.BindingSource assistedLivingCenterBindingSource;
        private System.Windows.Forms.TextBox nameTextBox;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl1;
        private System.Windows.Forms.TextBox address1TextBox;
        private System.Windows.Forms.TextBox address2TextBox;
        private System.Windows.Forms.TextBox cityTextBox;
        private System.Windows.Forms.TextBox stateTextBox;
        private System.Windows.Forms.TextBox zipCodeTextBox;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.Label lblALCId;
        private System.Windows.Forms.TextBox tbPOBottomText;
        private System.Windows.Forms.Label _lblServicingDesc;
        private System.Windows.Forms.TextBox txtServicingPharmacyCode;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.CheckBox chkIsActive;
        private System.Windows.Forms.TextBox txtCorpId;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpContactInfo;
        private System.Windows.Forms.TabPage tpConfig;
        private System.Windows.Forms.TextBox pharmacyALCCodeTextBox;
        private System.Windows.Forms.CheckBox chkAutoUpdateEnable;
        private System.Windows.Forms.CheckBox chkLockDisposalMethods;
        private System.Windows.Forms.CheckBox chkRequirePhysicalID;
        private System.Windows.Forms.CheckBox chkLockShiftChange;
        private DortaRex.GalsaNex.Controls.Simple.TimezoneComboBox timezoneComboBox1;
        private System.Windows.Forms.DateTimePicker dpMARofRecord;
        private System.Windows.Forms.DateTimePicker dpGoLive;
        private System.Windows.Forms.CheckBox chkEnableMARofRecord;
        private System.Windows.Forms.CheckBox chkEnableGoLive;
        private System.Windows.Forms.Label _lblStatus;
        private DortaRex.GalsaNex.Controls.Simple.OrganizationStatusComboBox organizationStatusComboBox1;
        private System.Windows.Forms.Label _lblServer;
        private System.Windows.Forms.CheckBox chkEnableRequests;
        private System.Windows.Forms.ComboBox cboBarcodeFmt;
        private System.Windows.Forms.TextBox tbPOEveryPageText;
        private System.Windows.Forms.CheckBox chkRequireOrderReview;
    }
}
