using DortaRex.GalsaNex.Controls.BaseControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Admin
{
    partial class ManageUsers
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Panel radPanel1;
        private System.Windows.Forms.BindingSource cMUserBindingSource;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private EditorControl editorControl1;
        private System.Windows.Forms.CheckBox chkDisplayInactive;
        private System.Windows.Forms.ListView lvUsers;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader colRole;
        private Util.FeatureGUI featureGUI1;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Panel pnlExternalUserInfo;
        private System.Windows.Forms.Label lblExternalUsername;
        private System.Windows.Forms.Label lblExternalSystemName;
        private System.Windows.Forms.Label lblExternalRealm;
        private System.Windows.Forms.Label lblUsernameCaption;
        private System.Windows.Forms.Label lblInstanceCaption;
        private System.Windows.Forms.Label lblUserManagedBy;
        private System.Windows.Forms.CheckBox chkRestrictUser;
        private System.Windows.Forms.Panel pnlRestriction;
        private System.Windows.Forms.Label lblRestrictNote;
        private System.Windows.Forms.ListView lvRestrictions;
        private System.Windows.Forms.ColumnHeader chRestrictionName;
        private System.Windows.Forms.RadioButton optRestrictByCart;
        private System.Windows.Forms.RadioButton optRestrictByPatient;
        private System.Windows.Forms.CheckBox chckbxRequirePasswordResetAtNextLogin;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label lblAsOf;
        private System.Windows.Forms.TextBox tbReenterPassword;
        private System.Windows.Forms.TextBox txtInitials;
        private RadButton btnChangeLog;
        private System.Windows.Forms.Label lblReenterPassword;
        private System.Windows.Forms.CheckBox chkUserInactive;
        private System.Windows.Forms.TextBox ScanIDTextbox;
        private System.Windows.Forms.Label ScanIDLabel;
        private System.Windows.Forms.DateTimePicker dtTermDate;
        private System.Windows.Forms.TextBox firstNameTextBox;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox lastNameTextBox;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.TextBox eMailAddressTextBox;
        private System.Windows.Forms.Label lblRolesTeams;
        private Simple.PerformedByControl ctlRolesTeams;
        private System.Windows.Forms.LinkLabel lblViewPermissions;
        private System.Windows.Forms.Label _lblInitials;
        public System.Windows.Forms.Label lblInitialsOnMAR;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label firstNameLabel;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Label lastNameLabel;
        private System.Windows.Forms.Label eMailAddressLabel;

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
            this._lblInitials = new System.Windows.Forms.Label();
            this.lblInitialsOnMAR = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.firstNameLabel = new System.Windows.Forms.Label();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.lastNameLabel = new System.Windows.Forms.Label();
            this.eMailAddressLabel = new System.Windows.Forms.Label();
            this.radPanel1 = new System.Windows.Forms.Panel();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.pnlExternalUserInfo = new System.Windows.Forms.Panel();
            this.lblExternalUsername = new System.Windows.Forms.Label();
            this.lblExternalSystemName = new System.Windows.Forms.Label();
            this.lblExternalRealm = new System.Windows.Forms.Label();
            this.lblUsernameCaption = new System.Windows.Forms.Label();
            this.lblInstanceCaption = new System.Windows.Forms.Label();
            this.lblUserManagedBy = new System.Windows.Forms.Label();
            this.chkRestrictUser = new System.Windows.Forms.CheckBox();
            this.pnlRestriction = new System.Windows.Forms.Panel();
            this.lblRestrictNote = new System.Windows.Forms.Label();
            this.lvRestrictions = new System.Windows.Forms.ListView();
            this.chRestrictionName = new System.Windows.Forms.ColumnHeader();
            this.optRestrictByCart = new System.Windows.Forms.RadioButton();
            this.optRestrictByPatient = new System.Windows.Forms.RadioButton();
            this.chckbxRequirePasswordResetAtNextLogin = new System.Windows.Forms.CheckBox();
            this.cMUserBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.lblAsOf = new System.Windows.Forms.Label();
            this.tbReenterPassword = new System.Windows.Forms.TextBox();
            this.txtInitials = new System.Windows.Forms.TextBox();
            this.lblReenterPassword = new System.Windows.Forms.Label();
            this.chkUserInactive = new System.Windows.Forms.CheckBox();
            this.ScanIDTextbox = new System.Windows.Forms.TextBox();
            this.ScanIDLabel = new System.Windows.Forms.Label();
            this.lblRolesTeams = new System.Windows.Forms.Label();
            this.ctlRolesTeams = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
            this.lblViewPermissions = new System.Windows.Forms.LinkLabel();
            this.dtTermDate = new System.Windows.Forms.DateTimePicker();
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.eMailAddressTextBox = new System.Windows.Forms.TextBox();
            this.lvUsers = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.colRole = new System.Windows.Forms.ColumnHeader();
            this.chkDisplayInactive = new System.Windows.Forms.CheckBox();
            this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.radPanel1.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            this.pnlExternalUserInfo.SuspendLayout();
            this.pnlRestriction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblInitials
            // 
            this._lblInitials.AutoSize = true;
            this._lblInitials.Location = new System.Drawing.Point(65, 110);
            this._lblInitials.Name = "_lblInitials";
            this._lblInitials.Size = new System.Drawing.Size(39, 13);
            this._lblInitials.TabIndex = 0;
            this._lblInitials.Text = "Initials:";
            // 
            // lblInitialsOnMAR
            // 
            this.lblInitialsOnMAR.AutoSize = true;
            this.lblInitialsOnMAR.Location = new System.Drawing.Point(159, 110);
            this.lblInitialsOnMAR.Name = "lblInitialsOnMAR";
            this.lblInitialsOnMAR.Size = new System.Drawing.Size(74, 13);
            this.lblInitialsOnMAR.TabIndex = 0;
            this.lblInitialsOnMAR.Text = "Used on MAR";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(74, 6);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(30, 13);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Title:";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(48, 209);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 0;
            this.passwordLabel.Text = "Password:";
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.AutoSize = true;
            this.firstNameLabel.Location = new System.Drawing.Point(44, 58);
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.Size = new System.Drawing.Size(60, 13);
            this.firstNameLabel.TabIndex = 0;
            this.firstNameLabel.Text = "First Name:";
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(46, 183);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(58, 13);
            this.usernameLabel.TabIndex = 0;
            this.usernameLabel.Text = "Username:";
            // 
            // lastNameLabel
            // 
            this.lastNameLabel.AutoSize = true;
            this.lastNameLabel.Location = new System.Drawing.Point(43, 84);
            this.lastNameLabel.Name = "lastNameLabel";
            this.lastNameLabel.Size = new System.Drawing.Size(61, 13);
            this.lastNameLabel.TabIndex = 0;
            this.lastNameLabel.Text = "Last Name:";
            // 
            // eMailAddressLabel
            // 
            this.eMailAddressLabel.AutoSize = true;
            this.eMailAddressLabel.Location = new System.Drawing.Point(27, 136);
            this.eMailAddressLabel.Name = "eMailAddressLabel";
            this.eMailAddressLabel.Size = new System.Drawing.Size(77, 13);
            this.eMailAddressLabel.TabIndex = 0;
            this.eMailAddressLabel.Text = "EMail Address:";
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = System.Drawing.Color.White;
            this.radPanel1.Controls.Add(this.pnlControls);
            this.radPanel1.Controls.Add(this.lvUsers);
            this.radPanel1.Controls.Add(this.chkDisplayInactive);
            this.radPanel1.Controls.Add(this.editorControl1);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.radPanel1.Size = new System.Drawing.Size(893, 619);
            this.radPanel1.TabIndex = 0;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.btnChangeLog);
            this.pnlControls.Controls.Add(this.pnlExternalUserInfo);
            this.pnlControls.Controls.Add(this.chkRestrictUser);
            this.pnlControls.Controls.Add(this.pnlRestriction);
            this.pnlControls.Controls.Add(this.chckbxRequirePasswordResetAtNextLogin);
            this.pnlControls.Controls.Add(this.titleTextBox);
            this.pnlControls.Controls.Add(this.lblAsOf);
            this.pnlControls.Controls.Add(this.tbReenterPassword);
            this.pnlControls.Controls.Add(this.txtInitials);
            this.pnlControls.Controls.Add(this.lblReenterPassword);
            this.pnlControls.Controls.Add(this.chkUserInactive);
            this.pnlControls.Controls.Add(this.ScanIDTextbox);
            this.pnlControls.Controls.Add(this._lblInitials);
            this.pnlControls.Controls.Add(this.ScanIDLabel);
            this.pnlControls.Controls.Add(this.lblInitialsOnMAR);
            this.pnlControls.Controls.Add(this.titleLabel);
            this.pnlControls.Controls.Add(this.lblRolesTeams);
            this.pnlControls.Controls.Add(this.ctlRolesTeams);
            this.pnlControls.Controls.Add(this.lblViewPermissions);
            this.pnlControls.Controls.Add(this.dtTermDate);
            this.pnlControls.Controls.Add(this.firstNameTextBox);
            this.pnlControls.Controls.Add(this.passwordLabel);
            this.pnlControls.Controls.Add(this.firstNameLabel);
            this.pnlControls.Controls.Add(this.tbPassword);
            this.pnlControls.Controls.Add(this.lastNameTextBox);
            this.pnlControls.Controls.Add(this.usernameLabel);
            this.pnlControls.Controls.Add(this.lastNameLabel);
            this.pnlControls.Controls.Add(this.usernameTextBox);
            this.pnlControls.Controls.Add(this.eMailAddressTextBox);
            this.pnlControls.Controls.Add(this.eMailAddressLabel);
            this.pnlControls.Location = new System.Drawing.Point(296, 20);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(580, 458);
            this.pnlControls.TabIndex = 2;
            this.pnlControls.TabStop = true;
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.ForeColor = System.Drawing.Color.Black;
            this.btnChangeLog.Location = new System.Drawing.Point(94, 307);
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(90, 23);
            this.btnChangeLog.TabIndex = 11;
            this.btnChangeLog.Text = "ChangeLog...";
            this.ttMain.SetToolTip(this.btnChangeLog, "Change Log...");
            this.btnChangeLog.Click += BtnChangeLogClick;
            // 
            // pnlExternalUserInfo
            // 
            this.pnlExternalUserInfo.Controls.Add(this.lblExternalUsername);
            this.pnlExternalUserInfo.Controls.Add(this.lblExternalSystemName);
            this.pnlExternalUserInfo.Controls.Add(this.lblExternalRealm);
            this.pnlExternalUserInfo.Controls.Add(this.lblUsernameCaption);
            this.pnlExternalUserInfo.Controls.Add(this.lblInstanceCaption);
            this.pnlExternalUserInfo.Controls.Add(this.lblUserManagedBy);
            this.pnlExternalUserInfo.Location = new System.Drawing.Point(8, 175);
            this.pnlExternalUserInfo.Name = "pnlExternalUserInfo";
            this.pnlExternalUserInfo.Size = new System.Drawing.Size(318, 77);
            this.pnlExternalUserInfo.TabIndex = 25;
            this.pnlExternalUserInfo.Visible = false;
            // 
            // lblExternalUsername
            // 
            this.lblExternalUsername.AutoSize = true;
            this.lblExternalUsername.Location = new System.Drawing.Point(105, 54);
            this.lblExternalUsername.Name = "lblExternalUsername";
            this.lblExternalUsername.Size = new System.Drawing.Size(105, 13);
            this.lblExternalUsername.TabIndex = 5;
            this.lblExternalUsername.Text = "<ExternalUsername>";
            // 
            // lblExternalSystemName
            // 
            this.lblExternalSystemName.AutoSize = true;
            this.lblExternalSystemName.Location = new System.Drawing.Point(105, 8);
            this.lblExternalSystemName.Name = "lblExternalSystemName";
            this.lblExternalSystemName.Size = new System.Drawing.Size(119, 13);
            this.lblExternalSystemName.TabIndex = 4;
            this.lblExternalSystemName.Text = "<ExternalSystemName>";
            // 
            // lblExternalRealm
            // 
            this.lblExternalRealm.AutoSize = true;
            this.lblExternalRealm.Location = new System.Drawing.Point(105, 31);
            this.lblExternalRealm.Name = "lblExternalRealm";
            this.lblExternalRealm.Size = new System.Drawing.Size(87, 13);
            this.lblExternalRealm.TabIndex = 3;
            this.lblExternalRealm.Text = "<ExternalRealm>";
            // 
            // lblUsernameCaption
            // 
            this.lblUsernameCaption.AutoSize = true;
            this.lblUsernameCaption.Location = new System.Drawing.Point(38, 54);
            this.lblUsernameCaption.Name = "lblUsernameCaption";
            this.lblUsernameCaption.Size = new System.Drawing.Size(58, 13);
            this.lblUsernameCaption.TabIndex = 2;
            this.lblUsernameCaption.Text = "Username:";
            // 
            // lblInstanceCaption
            // 
            this.lblInstanceCaption.AutoSize = true;
            this.lblInstanceCaption.Location = new System.Drawing.Point(45, 31);
            this.lblInstanceCaption.Name = "lblInstanceCaption";
            this.lblInstanceCaption.Size = new System.Drawing.Size(51, 13);
            this.lblInstanceCaption.TabIndex = 1;
            this.lblInstanceCaption.Text = "Instance:";
            // 
            // lblUserManagedBy
            // 
            this.lblUserManagedBy.AutoSize = true;
            this.lblUserManagedBy.Location = new System.Drawing.Point(3, 8);
            this.lblUserManagedBy.Name = "lblUserManagedBy";
            this.lblUserManagedBy.Size = new System.Drawing.Size(93, 13);
            this.lblUserManagedBy.TabIndex = 0;
            this.lblUserManagedBy.Text = "User managed by:";
            // 
            // chkRestrictUser
            // 
            this.chkRestrictUser.Location = new System.Drawing.Point(350, 3);
            this.chkRestrictUser.Name = "chkRestrictUser";
            this.chkRestrictUser.Size = new System.Drawing.Size(130, 17);
            this.chkRestrictUser.TabIndex = 20;
            this.chkRestrictUser.Text = "Restricted User:";
            this.chkRestrictUser.UseVisualStyleBackColor = true;
            this.chkRestrictUser.CheckedChanged += new System.EventHandler(this.chkRestrictUser_CheckedChanged);
            // 
            // pnlRestriction
            // 
            this.pnlRestriction.Controls.Add(this.lblRestrictNote);
            this.pnlRestriction.Controls.Add(this.lvRestrictions);
            this.pnlRestriction.Controls.Add(this.optRestrictByCart);
            this.pnlRestriction.Controls.Add(this.optRestrictByPatient);
            this.pnlRestriction.Location = new System.Drawing.Point(350, 22);
            this.pnlRestriction.Name = "pnlRestriction";
            this.pnlRestriction.Size = new System.Drawing.Size(200, 433);
            this.pnlRestriction.TabIndex = 21;
            this.pnlRestriction.Visible = false;
            // 
            // lblRestrictNote
            // 
            this.lblRestrictNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRestrictNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRestrictNote.ForeColor = System.Drawing.Color.DarkRed;
            this.lblRestrictNote.Location = new System.Drawing.Point(4, 334);
            this.lblRestrictNote.Name = "lblRestrictNote";
            this.lblRestrictNote.Size = new System.Drawing.Size(193, 95);
            this.lblRestrictNote.TabIndex = 3;
            this.lblRestrictNote.Text = "Restricted users may still be able to view ALL residents on some reports.\r\n\r\nRest" +
    "ricted Users can NOT use the Dashboard, regardless of security role.";
            // 
            // lvRestrictions
            // 
            this.lvRestrictions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRestrictions.CheckBoxes = true;
            this.lvRestrictions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRestrictionName});
            this.lvRestrictions.FullRowSelect = true;
            this.lvRestrictions.Location = new System.Drawing.Point(4, 27);
            this.lvRestrictions.Name = "lvRestrictions";
            this.lvRestrictions.Size = new System.Drawing.Size(193, 304);
            this.lvRestrictions.TabIndex = 2;
            this.lvRestrictions.UseCompatibleStateImageBehavior = false;
            this.lvRestrictions.View = System.Windows.Forms.View.Details;
            this.lvRestrictions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvRestrictions_ItemCheck);
            // 
            // chRestrictionName
            // 
            this.chRestrictionName.Text = "Name";
            this.chRestrictionName.Width = 165;
            // 
            // optRestrictByCart
            // 
            this.optRestrictByCart.AutoSize = true;
            this.optRestrictByCart.Location = new System.Drawing.Point(110, 4);
            this.optRestrictByCart.Name = "optRestrictByCart";
            this.optRestrictByCart.Size = new System.Drawing.Size(74, 17);
            this.optRestrictByCart.TabIndex = 1;
            this.optRestrictByCart.Text = "By $(Cart):";
            this.optRestrictByCart.UseVisualStyleBackColor = true;
            this.optRestrictByCart.CheckedChanged += new System.EventHandler(this.optRestrictType_CheckedChanged);
            // 
            // optRestrictByPatient
            // 
            this.optRestrictByPatient.AutoSize = true;
            this.optRestrictByPatient.Checked = true;
            this.optRestrictByPatient.Location = new System.Drawing.Point(3, 3);
            this.optRestrictByPatient.Name = "optRestrictByPatient";
            this.optRestrictByPatient.Size = new System.Drawing.Size(85, 17);
            this.optRestrictByPatient.TabIndex = 0;
            this.optRestrictByPatient.TabStop = true;
            this.optRestrictByPatient.Text = "By Resident:";
            this.optRestrictByPatient.UseVisualStyleBackColor = true;
            this.optRestrictByPatient.CheckedChanged += new System.EventHandler(this.optRestrictType_CheckedChanged);
            // 
            // chckbxRequirePasswordResetAtNextLogin
            // 
            this.chckbxRequirePasswordResetAtNextLogin.AutoSize = true;
            this.chckbxRequirePasswordResetAtNextLogin.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.cMUserBindingSource, "ForcePasswordChange", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chckbxRequirePasswordResetAtNextLogin.Location = new System.Drawing.Point(110, 258);
            this.chckbxRequirePasswordResetAtNextLogin.Name = "chckbxRequirePasswordResetAtNextLogin";
            this.chckbxRequirePasswordResetAtNextLogin.Size = new System.Drawing.Size(197, 17);
            this.chckbxRequirePasswordResetAtNextLogin.TabIndex = 9;
            this.chckbxRequirePasswordResetAtNextLogin.Text = "Require password reset at next login";
            this.chckbxRequirePasswordResetAtNextLogin.UseVisualStyleBackColor = true;
            // 
            // cMUserBindingSource
            // 
            this.cMUserBindingSource.DataSource = typeof(Objects.Business.Security.User);
            this.cMUserBindingSource.CurrentItemChanged += new System.EventHandler(this.CmUserBindingSourceCurrentItemChanged);
            // 
            // titleTextBox
            // 
            this.titleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "Title", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.titleTextBox.Location = new System.Drawing.Point(110, 3);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(216, 20);
            this.titleTextBox.TabIndex = 0;
            // 
            // lblAsOf
            // 
            this.lblAsOf.AutoSize = true;
            this.lblAsOf.Location = new System.Drawing.Point(138, 434);
            this.lblAsOf.Name = "lblAsOf";
            this.lblAsOf.Size = new System.Drawing.Size(30, 13);
            this.lblAsOf.TabIndex = 0;
            this.lblAsOf.Text = "as of";
            this.lblAsOf.Visible = false;
            // 
            // tbReenterPassword
            // 
            this.tbReenterPassword.Location = new System.Drawing.Point(110, 232);
            this.tbReenterPassword.Name = "tbReenterPassword";
            this.tbReenterPassword.PasswordChar = '*';
            this.tbReenterPassword.Size = new System.Drawing.Size(216, 20);
            this.tbReenterPassword.TabIndex = 8;
            // 
            // txtInitials
            // 
            this.txtInitials.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInitials.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "UserInitials", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtInitials.Location = new System.Drawing.Point(110, 107);
            this.txtInitials.MaxLength = 3;
            this.txtInitials.Name = "txtInitials";
            this.txtInitials.Size = new System.Drawing.Size(43, 20);
            this.txtInitials.TabIndex = 4;
            // 
            // lblReenterPassword
            // 
            this.lblReenterPassword.AutoSize = true;
            this.lblReenterPassword.Location = new System.Drawing.Point(5, 235);
            this.lblReenterPassword.Name = "lblReenterPassword";
            this.lblReenterPassword.Size = new System.Drawing.Size(99, 13);
            this.lblReenterPassword.TabIndex = 0;
            this.lblReenterPassword.Text = "Re-enter password:";
            // 
            // chkUserInactive
            // 
            this.chkUserInactive.AutoSize = true;
            this.chkUserInactive.Location = new System.Drawing.Point(56, 433);
            this.chkUserInactive.Name = "chkUserInactive";
            this.chkUserInactive.Size = new System.Drawing.Size(89, 17);
            this.chkUserInactive.TabIndex = 13;
            this.chkUserInactive.Text = "User Inactive";
            this.chkUserInactive.UseVisualStyleBackColor = true;
            this.chkUserInactive.CheckedChanged += new System.EventHandler(this.ChkUserInactiveCheckedChanged);
            // 
            // ScanIDTextbox
            // 
            this.ScanIDTextbox.Location = new System.Drawing.Point(110, 281);
            this.ScanIDTextbox.Name = "ScanIDTextbox";
            this.ScanIDTextbox.Size = new System.Drawing.Size(216, 20);
            this.ScanIDTextbox.TabIndex = 10;
            this.ScanIDTextbox.Visible = false;
            // 
            // ScanIDLabel
            // 
            this.ScanIDLabel.AutoSize = true;
            this.ScanIDLabel.Location = new System.Drawing.Point(58, 284);
            this.ScanIDLabel.Name = "ScanIDLabel";
            this.ScanIDLabel.Size = new System.Drawing.Size(46, 13);
            this.ScanIDLabel.TabIndex = 0;
            this.ScanIDLabel.Text = "ScanID:";
            this.ScanIDLabel.Visible = false;
            // 
            // lblRolesTeams
            // 
            this.lblRolesTeams.AutoSize = true;
            this.lblRolesTeams.Location = new System.Drawing.Point(30, 32);
            this.lblRolesTeams.Name = "lblRolesTeams";
            this.lblRolesTeams.Size = new System.Drawing.Size(74, 13);
            this.lblRolesTeams.TabIndex = 0;
            this.lblRolesTeams.Text = "Roles/Teams:";
            // 
            // ctlRolesTeams
            // 
            this.ctlRolesTeams.AutoSize = true;
            this.ctlRolesTeams.CheckboxText = "Restrict To Role(s):";
            this.ctlRolesTeams.Checked = false;
            this.ctlRolesTeams.EmptyListText = "(none)";
            this.ctlRolesTeams.Location = new System.Drawing.Point(110, 29);
            this.ctlRolesTeams.Name = "ctlRolesTeams";
            this.ctlRolesTeams.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.WinForms;
            this.ctlRolesTeams.RestrictedRoleList = "";
            this.ctlRolesTeams.Size = new System.Drawing.Size(216, 21);
            this.ctlRolesTeams.TabIndex = 1;
            this.ctlRolesTeams.VisibleColumns = DortaRex.GalsaNex.Controls.Simple.FuncRoles.FuncRoleColumns.Name;
            // 
            // lblViewPermissions
            // 
            this.lblViewPermissions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblViewPermissions.Image = DortaRex.GalsaNex.Controls.Properties.Resources.ic_question_mark;
            this.lblViewPermissions.Location = new System.Drawing.Point(324, 28);
            this.lblViewPermissions.Name = "lblViewPermissions";
            this.lblViewPermissions.Size = new System.Drawing.Size(24, 24);
            this.lblViewPermissions.TabIndex = 0;
            this.lblViewPermissions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ttMain.SetToolTip(this.lblViewPermissions, "Click to view permissions...");
            this.lblViewPermissions.Click += new System.EventHandler(this.OnShowPermissions);
            // 
            // dtTermDate
            // 
            this.dtTermDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTermDate.Location = new System.Drawing.Point(172, 431);
            this.dtTermDate.Name = "dtTermDate";
            this.dtTermDate.Size = new System.Drawing.Size(101, 20);
            this.dtTermDate.TabIndex = 14;
            this.dtTermDate.Visible = false;
            this.dtTermDate.ValueChanged += new System.EventHandler(this.DtTermDateValueChanged);
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.firstNameTextBox.Location = new System.Drawing.Point(110, 55);
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(216, 20);
            this.firstNameTextBox.TabIndex = 2;
            this.firstNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FirstLastNameTextBoxValidating);
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(110, 206);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(216, 20);
            this.tbPassword.TabIndex = 7;
            this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "LastName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lastNameTextBox.Location = new System.Drawing.Point(110, 81);
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(216, 20);
            this.lastNameTextBox.TabIndex = 3;
            this.lastNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FirstLastNameTextBoxValidating);
            // 
            // usernameTextBox
            // 
            // FormattingEnabled again: Mono's Binding constructor drops it (an existing user's name written back then threw).
            this.usernameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "Username", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.usernameTextBox.Location = new System.Drawing.Point(110, 180);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(216, 20);
            this.usernameTextBox.TabIndex = 6;
            // 
            // eMailAddressTextBox
            // 
            this.eMailAddressTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "EMailAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.eMailAddressTextBox.Location = new System.Drawing.Point(110, 133);
            this.eMailAddressTextBox.Name = "eMailAddressTextBox";
            this.eMailAddressTextBox.Size = new System.Drawing.Size(216, 20);
            this.eMailAddressTextBox.TabIndex = 5;
            // 
            // lvUsers
            // 
            this.lvUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.colRole});
            this.lvUsers.FullRowSelect = true;
            this.lvUsers.HideSelection = false;
            this.lvUsers.LabelWrap = false;
            this.lvUsers.Location = new System.Drawing.Point(12, 20);
            this.lvUsers.MultiSelect = false;
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new System.Drawing.Size(269, 435);
            this.lvUsers.TabIndex = 0;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = System.Windows.Forms.View.Details;
            this.lvUsers.SelectedIndexChanged += new System.EventHandler(this.OnUserChanged);
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 145;
            // 
            // colRole
            // 
            this.colRole.Text = "Role";
            this.colRole.Width = 98;
            // 
            // chkDisplayInactive
            // 
            this.chkDisplayInactive.AutoSize = true;
            this.chkDisplayInactive.Location = new System.Drawing.Point(12, 461);
            this.chkDisplayInactive.Name = "chkDisplayInactive";
            this.chkDisplayInactive.Size = new System.Drawing.Size(101, 17);
            this.chkDisplayInactive.TabIndex = 2;
            this.chkDisplayInactive.Text = "Display Inactive";
            this.chkDisplayInactive.UseVisualStyleBackColor = true;
            this.chkDisplayInactive.CheckedChanged += new System.EventHandler(this.ChkDisplayInactiveCheckedChanged);
            // 
            // editorControl1
            // 
            this.editorControl1.AutoScroll = true;
            this.editorControl1.AutoSize = true;
            this.editorControl1.DeleteButtonVisible = false;
            this.editorControl1.EditButtonVisible = false;
            this.editorControl1.Location = new System.Drawing.Point(381, 500);
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.RaiseDataChangedEvents = false;
            this.editorControl1.Size = new System.Drawing.Size(150, 56);
            this.editorControl1.TabIndex = 1;
            this.editorControl1.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
            this.editorControl1.CancelButtonClicked += new System.EventHandler(this.OnUndoButtonClick);
            this.editorControl1.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
            this.editorControl1.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ManageUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radPanel1);
            this.Name = "ManageUsers";
            this.Size = new System.Drawing.Size(893, 619);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            this.pnlExternalUserInfo.ResumeLayout(false);
            this.pnlExternalUserInfo.PerformLayout();
            this.pnlRestriction.ResumeLayout(false);
            this.pnlRestriction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
