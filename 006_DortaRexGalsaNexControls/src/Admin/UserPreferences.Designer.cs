namespace DortaRex.GalsaNex.Controls.Admin
{
    partial class UserPreferences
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radPanel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this._lblInitials = new System.Windows.Forms.Label();
            this.lblInitialsOnMAR = new System.Windows.Forms.Label();
            this.firstNameLabel = new System.Windows.Forms.Label();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.lastNameLabel = new System.Windows.Forms.Label();
            this.eMailAddressLabel = new System.Windows.Forms.Label();
            this.mobilePhoneLabel = new System.Windows.Forms.Label();
            this.mobileProviderLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSecurityQuestion = new System.Windows.Forms.Label();
            this.lblAnswer = new System.Windows.Forms.Label();
            this.mobileProviderComboBox = new System.Windows.Forms.ComboBox();
            this.userContactPreferencesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mobilePhoneTextBox = new System.Windows.Forms.TextBox();
            this.cMUserBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.eMailAddressTextBox = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.lblRole = new System.Windows.Forms.Label();
            this.lblInitials = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.grpNotifications = new System.Windows.Forms.GroupBox();
            this.lblNewsletter = new System.Windows.Forms.Label();
            this.chkNewsletter = new System.Windows.Forms.CheckBox();
            this.lblAnnouncements = new System.Windows.Forms.Label();
            this.chkAnnouncements = new System.Windows.Forms.CheckBox();
            this.lblTechnical = new System.Windows.Forms.Label();
            this.chkTechnicalBulletins = new System.Windows.Forms.CheckBox();
            this.lblSMSChargesWarning = new System.Windows.Forms.Label();
            this.cboSecurityQuestion = new System.Windows.Forms.ComboBox();
            this.txtAnswer = new System.Windows.Forms.TextBox();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userContactPreferencesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.grpNotifications.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.Color.White;
            this.radPanel1.Controls.Add(this.editorControl1);
            this.radPanel1.Controls.Add(this.lblAnswer);
            this.radPanel1.Controls.Add(this.txtAnswer);
            this.radPanel1.Controls.Add(this.cboSecurityQuestion);
            this.radPanel1.Controls.Add(this.lblSecurityQuestion);
            this.radPanel1.Controls.Add(this.lblSMSChargesWarning);
            this.radPanel1.Controls.Add(this.grpNotifications);
            this.radPanel1.Controls.Add(this.lblInitials);
            this.radPanel1.Controls.Add(this.lblUsername);
            this.radPanel1.Controls.Add(this.lblRole);
            this.radPanel1.Controls.Add(this.mobileProviderComboBox);
            this.radPanel1.Controls.Add(this.mobileProviderLabel);
            this.radPanel1.Controls.Add(this.mobilePhoneTextBox);
            this.radPanel1.Controls.Add(this.mobilePhoneLabel);
            this.radPanel1.Controls.Add(this.label1);
            this.radPanel1.Controls.Add(this.label2);
            this.radPanel1.Controls.Add(this.eMailAddressLabel);
            this.radPanel1.Controls.Add(this.eMailAddressTextBox);
            this.radPanel1.Controls.Add(this.lastNameLabel);
            this.radPanel1.Controls.Add(this.usernameLabel);
            this.radPanel1.Controls.Add(this._lblInitials);
            this.radPanel1.Controls.Add(this.lastNameTextBox);
            this.radPanel1.Controls.Add(this.firstNameLabel);
            this.radPanel1.Controls.Add(this.lblInitialsOnMAR);
            this.radPanel1.Controls.Add(this.firstNameTextBox);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.radPanel1.Size = new System.Drawing.Size(623, 374);
            this.radPanel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(63, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "Role:";
            // 
            // _lblInitials
            // 
            this._lblInitials.AutoSize = true;
            this._lblInitials.Location = new System.Drawing.Point(56, 136);
            this._lblInitials.Name = "_lblInitials";
            this._lblInitials.Size = new System.Drawing.Size(39, 13);
            this._lblInitials.TabIndex = 0;
            this._lblInitials.Text = "Initials:";
            // 
            // lblInitialsOnMAR
            // 
            this.lblInitialsOnMAR.AutoSize = true;
            this.lblInitialsOnMAR.Location = new System.Drawing.Point(150, 136);
            this.lblInitialsOnMAR.Name = "lblInitialsOnMAR";
            this.lblInitialsOnMAR.Size = new System.Drawing.Size(74, 13);
            this.lblInitialsOnMAR.TabIndex = 0;
            this.lblInitialsOnMAR.Text = "Used on MAR";
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.AutoSize = true;
            this.firstNameLabel.Location = new System.Drawing.Point(35, 84);
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.Size = new System.Drawing.Size(60, 13);
            this.firstNameLabel.TabIndex = 0;
            this.firstNameLabel.Text = "First Name:";
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(38, 27);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(58, 13);
            this.usernameLabel.TabIndex = 0;
            this.usernameLabel.Text = "Username:";
            // 
            // lastNameLabel
            // 
            this.lastNameLabel.AutoSize = true;
            this.lastNameLabel.Location = new System.Drawing.Point(34, 110);
            this.lastNameLabel.Name = "lastNameLabel";
            this.lastNameLabel.Size = new System.Drawing.Size(61, 13);
            this.lastNameLabel.TabIndex = 0;
            this.lastNameLabel.Text = "Last Name:";
            // 
            // eMailAddressLabel
            // 
            this.eMailAddressLabel.AutoSize = true;
            this.eMailAddressLabel.Location = new System.Drawing.Point(19, 166);
            this.eMailAddressLabel.Name = "eMailAddressLabel";
            this.eMailAddressLabel.Size = new System.Drawing.Size(77, 13);
            this.eMailAddressLabel.TabIndex = 0;
            this.eMailAddressLabel.Text = "EMail Address:";
            // 
            // mobilePhoneLabel
            // 
            this.mobilePhoneLabel.AutoSize = true;
            this.mobilePhoneLabel.Location = new System.Drawing.Point(19, 192);
            this.mobilePhoneLabel.Name = "mobilePhoneLabel";
            this.mobilePhoneLabel.Size = new System.Drawing.Size(75, 13);
            this.mobilePhoneLabel.TabIndex = 25;
            this.mobilePhoneLabel.Text = "Mobile Phone:";
            // 
            // mobileProviderLabel
            // 
            this.mobileProviderLabel.AutoSize = true;
            this.mobileProviderLabel.Location = new System.Drawing.Point(11, 218);
            this.mobileProviderLabel.Name = "mobileProviderLabel";
            this.mobileProviderLabel.Size = new System.Drawing.Size(83, 13);
            this.mobileProviderLabel.TabIndex = 27;
            this.mobileProviderLabel.Text = "Mobile Provider:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(213, 192);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "( for text messages )";
            // 
            // lblSecurityQuestion
            // 
            this.lblSecurityQuestion.AutoSize = true;
            this.lblSecurityQuestion.Location = new System.Drawing.Point(3, 276);
            this.lblSecurityQuestion.Name = "lblSecurityQuestion";
            this.lblSecurityQuestion.Size = new System.Drawing.Size(93, 13);
            this.lblSecurityQuestion.TabIndex = 41;
            this.lblSecurityQuestion.Text = "Security Question:";
            // 
            // lblAnswer
            // 
            this.lblAnswer.AutoSize = true;
            this.lblAnswer.Location = new System.Drawing.Point(49, 303);
            this.lblAnswer.Name = "lblAnswer";
            this.lblAnswer.Size = new System.Drawing.Size(45, 13);
            this.lblAnswer.TabIndex = 43;
            this.lblAnswer.Text = "Answer:";
            // 
            // mobileProviderComboBox
            // 
            // No pick is written as null (Mono's default DataSourceNullValue, DBNull, fails on the string).
            this.mobileProviderComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.userContactPreferencesBindingSource, "SMSProvider", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = null });
            this.mobileProviderComboBox.DisplayMember = "Title";
            this.mobileProviderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mobileProviderComboBox.FormattingEnabled = true;
            this.mobileProviderComboBox.Location = new System.Drawing.Point(100, 216);
            this.mobileProviderComboBox.Name = "mobileProviderComboBox";
            this.mobileProviderComboBox.Size = new System.Drawing.Size(216, 21);
            this.mobileProviderComboBox.TabIndex = 7;
            this.mobileProviderComboBox.ValueMember = "Code";
            this.mobileProviderComboBox.SelectedValueChanged += new System.EventHandler(this.propertyChanged);
            // 
            // userContactPreferencesBindingSource
            // 
            this.userContactPreferencesBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.UserContactPreferences);
            this.userContactPreferencesBindingSource.CurrentItemChanged += new System.EventHandler(this.propertyChanged);
            // 
            // mobilePhoneTextBox
            // 
            this.mobilePhoneTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.userContactPreferencesBindingSource, "SMSNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.mobilePhoneTextBox.Location = new System.Drawing.Point(102, 189);
            this.mobilePhoneTextBox.Name = "mobilePhoneTextBox";
            this.mobilePhoneTextBox.Size = new System.Drawing.Size(111, 20);
            this.mobilePhoneTextBox.TabIndex = 6;
            this.mobilePhoneTextBox.TextChanged += new System.EventHandler(this.propertyChanged);
            // 
            // cMUserBindingSource
            // 
            this.cMUserBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Security.User);
            this.cMUserBindingSource.CurrentItemChanged += new System.EventHandler(this.propertyChanged);
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.firstNameTextBox.Location = new System.Drawing.Point(101, 81);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(216, 20);
            this.firstNameTextBox.TabIndex = 2;
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "LastName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lastNameTextBox.Location = new System.Drawing.Point(101, 107);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(216, 20);
            this.lastNameTextBox.TabIndex = 3;
            // 
            // eMailAddressTextBox
            // 
            this.eMailAddressTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "EMailAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.eMailAddressTextBox.Location = new System.Drawing.Point(102, 163);
            this.eMailAddressTextBox.Name = "eMailAddressTextBox";
            this.eMailAddressTextBox.Size = new System.Drawing.Size(216, 20);
            this.eMailAddressTextBox.TabIndex = 5;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // editorControl1
            // 
            this.editorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editorControl1.AutoScroll = true;
            this.editorControl1.AutoSize = true;
            this.editorControl1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.editorControl1.DeleteButtonVisible = false;
            this.editorControl1.EditButtonVisible = false;
            this.editorControl1.Location = new System.Drawing.Point(459, 303);
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.NewButtonVisible = false;
            this.editorControl1.RaiseDataChangedEvents = false;
            this.editorControl1.Size = new System.Drawing.Size(150, 56);
            this.editorControl1.TabIndex = 2;
            this.editorControl1.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
            this.editorControl1.CancelButtonClicked += new System.EventHandler(this.OnUndoButtonClick);
            // 
            // lblRole
            // 
            this.lblRole.AutoSize = true;
            this.lblRole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRole.Location = new System.Drawing.Point(103, 49);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(46, 13);
            this.lblRole.TabIndex = 38;
            this.lblRole.Text = "lblRole";
            // 
            // lblInitials
            // 
            this.lblInitials.AutoSize = true;
            this.lblInitials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInitials.Location = new System.Drawing.Point(103, 136);
            this.lblInitials.Name = "lblInitials";
            this.lblInitials.Size = new System.Drawing.Size(31, 13);
            this.lblInitials.TabIndex = 38;
            this.lblInitials.Text = "XYZ";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.Location = new System.Drawing.Point(103, 27);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(76, 13);
            this.lblUsername.TabIndex = 38;
            this.lblUsername.Text = "lblUsername";
            // 
            // grpNotifications
            // 
            this.grpNotifications.Controls.Add(this.lblNewsletter);
            this.grpNotifications.Controls.Add(this.chkNewsletter);
            this.grpNotifications.Controls.Add(this.lblAnnouncements);
            this.grpNotifications.Controls.Add(this.chkAnnouncements);
            this.grpNotifications.Controls.Add(this.lblTechnical);
            this.grpNotifications.Controls.Add(this.chkTechnicalBulletins);
            this.grpNotifications.Location = new System.Drawing.Point(324, 73);
            this.grpNotifications.Name = "grpNotifications";
            this.grpNotifications.Size = new System.Drawing.Size(285, 187);
            this.grpNotifications.TabIndex = 39;
            this.grpNotifications.TabStop = false;
            this.grpNotifications.Text = " E-Mail Contact Preferences ";
            // 
            // lblNewsletter
            // 
            this.lblNewsletter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNewsletter.Location = new System.Drawing.Point(34, 139);
            this.lblNewsletter.Name = "lblNewsletter";
            this.lblNewsletter.Size = new System.Drawing.Size(242, 42);
            this.lblNewsletter.TabIndex = 5;
            this.lblNewsletter.Text = "Focuses on education. Learn how to better utilize new and existing features. Great resource for in-house training";
            // 
            // chkNewsletter
            // 
            this.chkNewsletter.AutoSize = true;
            this.chkNewsletter.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.userContactPreferencesBindingSource, "ReceiveNewsletter", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkNewsletter.Location = new System.Drawing.Point(7, 124);
            this.chkNewsletter.Name = "chkNewsletter";
            this.chkNewsletter.Size = new System.Drawing.Size(76, 17);
            this.chkNewsletter.TabIndex = 4;
            this.chkNewsletter.Text = "Newsletter";
            this.chkNewsletter.UseVisualStyleBackColor = true;
            this.chkNewsletter.CheckedChanged += new System.EventHandler(this.propertyChanged);
            // 
            // lblAnnouncements
            // 
            this.lblAnnouncements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAnnouncements.Location = new System.Drawing.Point(34, 90);
            this.lblAnnouncements.Name = "lblAnnouncements";
            this.lblAnnouncements.Size = new System.Drawing.Size(245, 32);
            this.lblAnnouncements.TabIndex = 3;
            this.lblAnnouncements.Text = "Be notified of new product announcements, webinars, training offerings, events and tradeshows";
            // 
            // chkAnnouncements
            // 
            this.chkAnnouncements.AutoSize = true;
            this.chkAnnouncements.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.userContactPreferencesBindingSource, "ReceiveAnnouncements", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAnnouncements.Location = new System.Drawing.Point(7, 74);
            this.chkAnnouncements.Name = "chkAnnouncements";
            this.chkAnnouncements.Size = new System.Drawing.Size(103, 17);
            this.chkAnnouncements.TabIndex = 2;
            this.chkAnnouncements.Text = "Announcements";
            this.chkAnnouncements.UseVisualStyleBackColor = true;
            this.chkAnnouncements.CheckedChanged += new System.EventHandler(this.propertyChanged);
            // 
            // lblTechnical
            // 
            this.lblTechnical.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTechnical.Location = new System.Drawing.Point(31, 35);
            this.lblTechnical.Name = "lblTechnical";
            this.lblTechnical.Size = new System.Drawing.Size(248, 32);
            this.lblTechnical.TabIndex = 1;
            this.lblTechnical.Text = "Stay informed about planned outages, upgrades, updates, and emergencies";
            // 
            // chkTechnicalBulletins
            // 
            this.chkTechnicalBulletins.AutoSize = true;
            this.chkTechnicalBulletins.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.userContactPreferencesBindingSource, "ReceiveTechnicalBulletins", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkTechnicalBulletins.Location = new System.Drawing.Point(7, 20);
            this.chkTechnicalBulletins.Name = "chkTechnicalBulletins";
            this.chkTechnicalBulletins.Size = new System.Drawing.Size(115, 17);
            this.chkTechnicalBulletins.TabIndex = 0;
            this.chkTechnicalBulletins.Text = "Technical Bulletins";
            this.chkTechnicalBulletins.UseVisualStyleBackColor = true;
            this.chkTechnicalBulletins.CheckedChanged += new System.EventHandler(this.propertyChanged);
            // 
            // lblSMSChargesWarning
            // 
            this.lblSMSChargesWarning.Location = new System.Drawing.Point(14, 244);
            this.lblSMSChargesWarning.Name = "lblSMSChargesWarning";
            this.lblSMSChargesWarning.Size = new System.Drawing.Size(304, 16);
            this.lblSMSChargesWarning.TabIndex = 40;
            this.lblSMSChargesWarning.Text = "( Standard text messaging charges by your carrier may apply )";
            // 
            // cboSecurityQuestion
            // 
            this.cboSecurityQuestion.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.cMUserBindingSource, "PasswordResetQuestionId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboSecurityQuestion.DisplayMember = "QuestionText";
            this.cboSecurityQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecurityQuestion.FormattingEnabled = true;
            this.cboSecurityQuestion.Location = new System.Drawing.Point(101, 273);
            this.cboSecurityQuestion.Name = "cboSecurityQuestion";
            this.cboSecurityQuestion.Size = new System.Drawing.Size(508, 21);
            this.cboSecurityQuestion.TabIndex = 8;
            this.cboSecurityQuestion.ValueMember = "GUID";
            this.cboSecurityQuestion.SelectedIndexChanged += new System.EventHandler(this.cboSecurityQuestion_SelectedIndexChanged);
            // 
            // txtAnswer
            // 
            this.txtAnswer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "PasswordResetAnswer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAnswer.Location = new System.Drawing.Point(101, 300);
            this.txtAnswer.MaxLength = 64;
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new System.Drawing.Size(216, 20);
            this.txtAnswer.TabIndex = 9;
            // 
            // UserPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.radPanel1);
            this.Name = "UserPreferences";
            this.Size = new System.Drawing.Size(623, 374);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userContactPreferencesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.grpNotifications.ResumeLayout(false);
            this.grpNotifications.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel radPanel1;
        private System.Windows.Forms.TextBox firstNameTextBox;
        private System.Windows.Forms.TextBox lastNameTextBox;
        private System.Windows.Forms.TextBox eMailAddressTextBox;
        private System.Windows.Forms.TextBox mobilePhoneTextBox;
        private System.Windows.Forms.BindingSource cMUserBindingSource;
        private System.Windows.Forms.BindingSource userContactPreferencesBindingSource;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl1;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.ComboBox mobileProviderComboBox;
        private System.Windows.Forms.GroupBox grpNotifications;
        private System.Windows.Forms.Label lblInitials;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblRole;
        private System.Windows.Forms.Label lblSMSChargesWarning;
        private System.Windows.Forms.TextBox txtAnswer;
        private System.Windows.Forms.ComboBox cboSecurityQuestion;
        private System.Windows.Forms.CheckBox chkTechnicalBulletins;
        private System.Windows.Forms.Label lblTechnical;
        private System.Windows.Forms.Label lblAnnouncements;
        private System.Windows.Forms.CheckBox chkAnnouncements;
        private System.Windows.Forms.Label lblNewsletter;
        private System.Windows.Forms.CheckBox chkNewsletter;
        private System.Windows.Forms.Label lblAnswer;
        private System.Windows.Forms.Label lblSecurityQuestion;
        private System.Windows.Forms.Label mobileProviderLabel;
        private System.Windows.Forms.Label mobilePhoneLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label eMailAddressLabel;
        private System.Windows.Forms.Label lastNameLabel;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Label _lblInitials;
        private System.Windows.Forms.Label firstNameLabel;
        private System.Windows.Forms.Label lblInitialsOnMAR;
    }
}
