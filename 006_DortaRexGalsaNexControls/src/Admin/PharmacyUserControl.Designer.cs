namespace DortaRex.GalsaNex.Controls.Admin
{
    partial class PharmacyUserControl
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pharmacyComboBox = new System.Windows.Forms.ComboBox();
            this.pharmacyListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cMUserListListBox = new System.Windows.Forms.ListBox();
            this.cMUserListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlDataEntry = new System.Windows.Forms.Panel();
            this.lblViewPermissions = new System.Windows.Forms.LinkLabel();
            this.ctlRolesTeams = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.cMUserBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._lblAsOf = new System.Windows.Forms.Label();
            this.dtTermDate = new System.Windows.Forms.DateTimePicker();
            this.chkUserInactive = new System.Windows.Forms.CheckBox();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.chkDisplayInactive = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label titleLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label firstNameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lastNameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label usernameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label passwordLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pharmacyListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserListBindingSource)).BeginInit();
            this.pnlDataEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.Location = new System.Drawing.Point(40, 17);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new System.Drawing.Size(30, 13);
            titleLabel.TabIndex = 0;
            titleLabel.Text = "Title:";
            // 
            // firstNameLabel
            // 
            firstNameLabel.AutoSize = true;
            firstNameLabel.Location = new System.Drawing.Point(10, 43);
            firstNameLabel.Name = "firstNameLabel";
            firstNameLabel.Size = new System.Drawing.Size(60, 13);
            firstNameLabel.TabIndex = 2;
            firstNameLabel.Text = "First Name:";
            // 
            // lastNameLabel
            // 
            lastNameLabel.AutoSize = true;
            lastNameLabel.Location = new System.Drawing.Point(9, 69);
            lastNameLabel.Name = "lastNameLabel";
            lastNameLabel.Size = new System.Drawing.Size(61, 13);
            lastNameLabel.TabIndex = 4;
            lastNameLabel.Text = "Last Name:";
            // 
            // usernameLabel
            // 
            usernameLabel.AutoSize = true;
            usernameLabel.Location = new System.Drawing.Point(13, 131);
            usernameLabel.Name = "usernameLabel";
            usernameLabel.Size = new System.Drawing.Size(58, 13);
            usernameLabel.TabIndex = 6;
            usernameLabel.Text = "Username:";
            // 
            // passwordLabel
            // 
            passwordLabel.AutoSize = true;
            passwordLabel.Location = new System.Drawing.Point(15, 157);
            passwordLabel.Name = "passwordLabel";
            passwordLabel.Size = new System.Drawing.Size(56, 13);
            passwordLabel.TabIndex = 8;
            passwordLabel.Text = "Password:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(35, 95);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 13);
            label1.TabIndex = 23;
            label1.Text = "Email:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(35, 185);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(32, 13);
            label2.TabIndex = 8;
            label2.Text = "Role:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.pharmacyComboBox);
            this.panel1.Controls.Add(this.cMUserListListBox);
            this.panel1.Location = new System.Drawing.Point(4, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(229, 350);
            this.panel1.TabIndex = 0;
            // 
            // pharmacyComboBox
            // 
            this.pharmacyComboBox.DataSource = this.pharmacyListBindingSource;
            this.pharmacyComboBox.DisplayMember = "Name";
            this.pharmacyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pharmacyComboBox.FormattingEnabled = true;
            this.pharmacyComboBox.Location = new System.Drawing.Point(13, 6);
            this.pharmacyComboBox.Name = "pharmacyComboBox";
            this.pharmacyComboBox.Size = new System.Drawing.Size(201, 21);
            this.pharmacyComboBox.TabIndex = 0;
            this.pharmacyComboBox.ValueMember = "Id";
            this.pharmacyComboBox.SelectedValueChanged += new System.EventHandler(this.pharmacyComboBox_SelectedValueChanged);
            // 
            // pharmacyListBindingSource
            // 
            this.pharmacyListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.PharmacyList);
            // 
            // cMUserListListBox
            // 
            this.cMUserListListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cMUserListListBox.DataSource = this.cMUserListBindingSource;
            this.cMUserListListBox.DisplayMember = "FirstAndLastName";
            this.cMUserListListBox.IntegralHeight = false;
            this.cMUserListListBox.Location = new System.Drawing.Point(13, 33);
            this.cMUserListListBox.Name = "cMUserListListBox";
            this.cMUserListListBox.Size = new System.Drawing.Size(201, 314);
            this.cMUserListListBox.TabIndex = 1;
            this.cMUserListListBox.ValueMember = "ContactId";
            this.cMUserListListBox.Click += new System.EventHandler(this.cMUserListListBox_Click);
            // 
            // cMUserListBindingSource
            // 
            this.cMUserListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.UserInfo);
            // 
            // pnlDataEntry
            // 
            this.pnlDataEntry.Controls.Add(this.lblViewPermissions);
            this.pnlDataEntry.Controls.Add(this.ctlRolesTeams);
            this.pnlDataEntry.Controls.Add(label1);
            this.pnlDataEntry.Controls.Add(this.txtEmail);
            this.pnlDataEntry.Controls.Add(this._lblAsOf);
            this.pnlDataEntry.Controls.Add(this.dtTermDate);
            this.pnlDataEntry.Controls.Add(this.chkUserInactive);
            this.pnlDataEntry.Controls.Add(titleLabel);
            this.pnlDataEntry.Controls.Add(this.titleTextBox);
            this.pnlDataEntry.Controls.Add(label2);
            this.pnlDataEntry.Controls.Add(passwordLabel);
            this.pnlDataEntry.Controls.Add(this.firstNameTextBox);
            this.pnlDataEntry.Controls.Add(this.passwordTextBox);
            this.pnlDataEntry.Controls.Add(firstNameLabel);
            this.pnlDataEntry.Controls.Add(usernameLabel);
            this.pnlDataEntry.Controls.Add(this.lastNameTextBox);
            this.pnlDataEntry.Controls.Add(this.usernameTextBox);
            this.pnlDataEntry.Controls.Add(lastNameLabel);
            this.pnlDataEntry.Location = new System.Drawing.Point(239, 21);
            this.pnlDataEntry.Name = "pnlDataEntry";
            this.pnlDataEntry.Size = new System.Drawing.Size(338, 329);
            this.pnlDataEntry.TabIndex = 2;
            // 
            // lblViewPermissions
            // 
            this.lblViewPermissions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblViewPermissions.Enabled = false;
            this.lblViewPermissions.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.ic_question_mark;
            this.lblViewPermissions.Location = new System.Drawing.Point(302, 185);
            this.lblViewPermissions.Name = "lblViewPermissions";
            this.lblViewPermissions.Size = new System.Drawing.Size(24, 24);
            this.lblViewPermissions.TabIndex = 27;
            this.lblViewPermissions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblViewPermissions.Click += new System.EventHandler(this.OnShowPermissions);
            // 
            // ctlRolesTeams
            // 
            this.ctlRolesTeams.AutoSize = true;
            this.ctlRolesTeams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlRolesTeams.CheckboxText = "Restrict To Role(s):";
            this.ctlRolesTeams.Checked = false;
            this.ctlRolesTeams.EmptyListText = "(none)";
            this.ctlRolesTeams.Location = new System.Drawing.Point(77, 185);
            this.ctlRolesTeams.Name = "ctlRolesTeams";
            this.ctlRolesTeams.PreferedControls = global::DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.WinForms;
            this.ctlRolesTeams.RestrictedRoleList = "";
            this.ctlRolesTeams.Size = new System.Drawing.Size(219, 21);
            this.ctlRolesTeams.TabIndex = 26;
            this.ctlRolesTeams.VisibleColumns = global::DortaRex.GalsaNex.Controls.Simple.FuncRoles.FuncRoleColumns.Name;
            this.ctlRolesTeams.UserRolesChanged += new System.EventHandler(this.ctlRolesTeams_UserRolesChanged);
            // 
            // txtEmail
            // 
            this.txtEmail.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "EMailAddress", true));
            this.txtEmail.Location = new System.Drawing.Point(77, 92);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(219, 20);
            this.txtEmail.TabIndex = 3;
            this.txtEmail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            // 
            // cMUserBindingSource
            // 
            this.cMUserBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Security.User);
            // 
            // _lblAsOf
            // 
            this._lblAsOf.AutoSize = true;
            this._lblAsOf.Location = new System.Drawing.Point(158, 298);
            this._lblAsOf.Name = "_lblAsOf";
            this._lblAsOf.Size = new System.Drawing.Size(30, 13);
            this._lblAsOf.TabIndex = 22;
            this._lblAsOf.Text = "as of";
            this._lblAsOf.Visible = false;
            // 
            // dtTermDate
            // 
            this.dtTermDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.cMUserBindingSource, "TerminationDate", true));
            this.dtTermDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTermDate.Location = new System.Drawing.Point(197, 295);
            this.dtTermDate.Name = "dtTermDate";
            this.dtTermDate.Size = new System.Drawing.Size(101, 20);
            this.dtTermDate.TabIndex = 8;
            this.dtTermDate.Visible = false;
            // 
            // chkUserInactive
            // 
            this.chkUserInactive.AutoSize = true;
            this.chkUserInactive.Location = new System.Drawing.Point(74, 297);
            this.chkUserInactive.Name = "chkUserInactive";
            this.chkUserInactive.Size = new System.Drawing.Size(89, 17);
            this.chkUserInactive.TabIndex = 7;
            this.chkUserInactive.Text = "User Inactive";
            this.chkUserInactive.UseVisualStyleBackColor = true;
            this.chkUserInactive.CheckedChanged += new System.EventHandler(this.chkUserInactive_CheckedChanged);
            // 
            // titleTextBox
            // 
            this.titleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "Title", true));
            this.titleTextBox.Location = new System.Drawing.Point(76, 14);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(220, 20);
            this.titleTextBox.TabIndex = 0;
            this.titleTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "FirstName", true));
            this.firstNameTextBox.Location = new System.Drawing.Point(76, 40);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(220, 20);
            this.firstNameTextBox.TabIndex = 1;
            this.firstNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(77, 154);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(219, 20);
            this.passwordTextBox.TabIndex = 5;
            this.passwordTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "LastName", true));
            this.lastNameTextBox.Location = new System.Drawing.Point(76, 66);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(220, 20);
            this.lastNameTextBox.TabIndex = 2;
            this.lastNameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "Username", true));
            this.usernameTextBox.Location = new System.Drawing.Point(77, 128);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(219, 20);
            this.usernameTextBox.TabIndex = 4;
            this.usernameTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
            // 
            // editorControl1
            // 
            this.editorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editorControl1.AutoScroll = true;
            this.editorControl1.DeleteButtonVisible = false;
            this.editorControl1.EditButtonVisible = false;
            this.editorControl1.Location = new System.Drawing.Point(436, 355);
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.RaiseDataChangedEvents = false;
            this.editorControl1.Size = new System.Drawing.Size(148, 67);
            this.editorControl1.TabIndex = 3;
            this.editorControl1.SaveButtonClicked += new System.EventHandler(this.OnSaveButton_Click);
            this.editorControl1.CancelButtonClicked += new System.EventHandler(this.OnCancelButton_Click);
            this.editorControl1.NewButtonClicked += new System.EventHandler(this.OnNewButton_Click);
            // 
            // chkDisplayInactive
            // 
            this.chkDisplayInactive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisplayInactive.AutoSize = true;
            this.chkDisplayInactive.Location = new System.Drawing.Point(17, 360);
            this.chkDisplayInactive.Name = "chkDisplayInactive";
            this.chkDisplayInactive.Size = new System.Drawing.Size(67, 17);
            this.chkDisplayInactive.TabIndex = 1;
            this.chkDisplayInactive.Text = "Show All";
            this.chkDisplayInactive.UseVisualStyleBackColor = true;
            this.chkDisplayInactive.CheckedChanged += new System.EventHandler(this.chkDisplayInactive_CheckedChanged);
            // 
            // PharmacyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlDataEntry);
            this.Controls.Add(this.chkDisplayInactive);
            this.Controls.Add(this.editorControl1);
            this.Controls.Add(this.panel1);
            this.Name = "PharmacyUserControl";
            this.Size = new System.Drawing.Size(587, 424);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pharmacyListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserListBindingSource)).EndInit();
            this.pnlDataEntry.ResumeLayout(false);
            this.pnlDataEntry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl1;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.BindingSource cMUserBindingSource;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.TextBox lastNameTextBox;
        private System.Windows.Forms.TextBox firstNameTextBox;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.ListBox cMUserListListBox;
        private System.Windows.Forms.BindingSource cMUserListBindingSource;
        private System.Windows.Forms.ComboBox pharmacyComboBox;
        private System.Windows.Forms.BindingSource pharmacyListBindingSource;
        private System.Windows.Forms.CheckBox chkDisplayInactive;
        private System.Windows.Forms.Panel pnlDataEntry;
        private System.Windows.Forms.Label _lblAsOf;
        private System.Windows.Forms.DateTimePicker dtTermDate;
        private System.Windows.Forms.CheckBox chkUserInactive;
        private System.Windows.Forms.TextBox txtEmail;
        private DortaRex.GalsaNex.Controls.Simple.PerformedByControl ctlRolesTeams;
        private System.Windows.Forms.LinkLabel lblViewPermissions;
    }
}
