using DortaRex.GalsaNex.Controls.Simple.FuncRoles;
using DortaRex.GalsaNex.Controls.Properties;
namespace DortaRex.GalsaNex.Controls.Admin
{
    partial class ALCUserAdmin
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label firstNameLabel;
            System.Windows.Forms.Label lastNameLabel;
            System.Windows.Forms.Label _lblInitials;
            System.Windows.Forms.Label _lblInitialsOnMAR;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label usernameLabel;
            System.Windows.Forms.Label passwordLabel;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label titleLabel;
            this.panel1 = new System.Windows.Forms.Panel();
            this.cMUserListListBox = new System.Windows.Forms.ListBox();
            this.cMUserListBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.lblAlcName = new System.Windows.Forms.Label();
            this.cMUserBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.chkForcePasswordChange = new System.Windows.Forms.CheckBox();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.txtInitials = new System.Windows.Forms.TextBox();
            this.chkDisplayInactive = new System.Windows.Forms.CheckBox();
            this.chkUserInactive = new System.Windows.Forms.CheckBox();
            this.dtTermDate = new System.Windows.Forms.DateTimePicker();
            this._lblAsOf = new System.Windows.Forms.Label();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.ctlRolesTeams = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
            this.lblViewPermissions = new System.Windows.Forms.LinkLabel();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.ttMain = new System.Windows.Forms.ToolTip( this.components );
            this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            firstNameLabel = new System.Windows.Forms.Label();
            lastNameLabel = new System.Windows.Forms.Label();
            _lblInitials = new System.Windows.Forms.Label();
            _lblInitialsOnMAR = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            usernameLabel = new System.Windows.Forms.Label();
            passwordLabel = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            titleLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).BeginInit();
            this.pnlEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // firstNameLabel
            // 
            firstNameLabel.AutoSize = true;
            firstNameLabel.Location = new System.Drawing.Point( 11, 34 );
            firstNameLabel.Name = "firstNameLabel";
            firstNameLabel.Size = new System.Drawing.Size( 60, 13 );
            firstNameLabel.TabIndex = 4;
            firstNameLabel.Text = "First Name:";
            // 
            // lastNameLabel
            // 
            lastNameLabel.AutoSize = true;
            lastNameLabel.Location = new System.Drawing.Point( 11, 59 );
            lastNameLabel.Name = "lastNameLabel";
            lastNameLabel.Size = new System.Drawing.Size( 61, 13 );
            lastNameLabel.TabIndex = 5;
            lastNameLabel.Text = "Last Name:";
            // 
            // usernameLabel
            // 
            usernameLabel.AutoSize = true;
            usernameLabel.Location = new System.Drawing.Point( 15, 148 );
            usernameLabel.Name = "usernameLabel";
            usernameLabel.Size = new System.Drawing.Size( 58, 13 );
            usernameLabel.TabIndex = 7;
            usernameLabel.Text = "Username:";
            // 
            // passwordLabel
            // 
            passwordLabel.AutoSize = true;
            passwordLabel.Location = new System.Drawing.Point( 16, 173 );
            passwordLabel.Name = "passwordLabel";
            passwordLabel.Size = new System.Drawing.Size( 56, 13 );
            passwordLabel.TabIndex = 9;
            passwordLabel.Text = "Password:";
            // 
            // titleLabel
            // 
            titleLabel.AutoSize = true;
            titleLabel.Location = new System.Drawing.Point( 41, 9 );
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new System.Drawing.Size( 30, 13 );
            titleLabel.TabIndex = 11;
            titleLabel.Text = "Title:";
            // 
            // _lblInitials
            // 
            _lblInitials.AutoSize = true;
            _lblInitials.Location = new System.Drawing.Point( 32, 85 );
            _lblInitials.Name = "_lblInitials";
            _lblInitials.Size = new System.Drawing.Size( 39, 13 );
            _lblInitials.TabIndex = 13;
            _lblInitials.Text = "Initials:";
            // 
            // _lblInitialsOnMAR
            // 
            _lblInitialsOnMAR.AutoSize = true;
            _lblInitialsOnMAR.Location = new System.Drawing.Point( 127, 85 );
            _lblInitialsOnMAR.Name = "_lblInitialsOnMAR";
            _lblInitialsOnMAR.Size = new System.Drawing.Size( 74, 13 );
            _lblInitialsOnMAR.TabIndex = 14;
            _lblInitialsOnMAR.Text = "Used on MAR";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point( 35, 110 );
            label1.Name = "_lblEmail";
            label1.Size = new System.Drawing.Size( 35, 13 );
            label1.TabIndex = 7;
            label1.Text = "Email:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point( 38, 233 );
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size( 32, 13 );
            label2.TabIndex = 9;
            label2.Text = "Role:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.panel1.Controls.Add( this.cMUserListListBox );
            this.panel1.Location = new System.Drawing.Point( 3, 55 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 221, 340 );
            this.panel1.TabIndex = 6;
            // 
            // cMUserListListBox
            // 
            this.cMUserListListBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.cMUserListListBox.DataSource = this.cMUserListBindingSource;
            this.cMUserListListBox.DisplayMember = "LastNameAndFirst";
            this.cMUserListListBox.Location = new System.Drawing.Point( 3, 3 );
            this.cMUserListListBox.Name = "cMUserListListBox";
            this.cMUserListListBox.Size = new System.Drawing.Size( 215, 329 );
            this.cMUserListListBox.TabIndex = 0;
            this.cMUserListListBox.ValueMember = "ContactId";
            this.cMUserListListBox.Click += new System.EventHandler( this.SelectedUserChanged );
            this.cMUserListListBox.SelectedIndexChanged += new System.EventHandler( this.SelectedUserChanged );
            // 
            // cMUserListBindingSource
            // 
            this.cMUserListBindingSource.DataSource = typeof( DortaRex.GalsaNex.Objects.ReadOnly.UserInfo );
            // 
            // lblAlcName
            // 
            this.lblAlcName.AutoSize = true;
            this.lblAlcName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblAlcName.Location = new System.Drawing.Point( 3, 15 );
            this.lblAlcName.Name = "lblAlcName";
            this.lblAlcName.Size = new System.Drawing.Size( 53, 18 );
            this.lblAlcName.TabIndex = 3;
            this.lblAlcName.Text = "Users";
            // 
            // cMUserBindingSource
            // 
            this.cMUserBindingSource.DataSource = typeof( DortaRex.GalsaNex.Objects.Business.Security.User );
            this.cMUserBindingSource.CurrentItemChanged += new System.EventHandler( this.CMUserBindingSource_CurrentItemChanged );
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.cMUserBindingSource, "FirstName", true,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.firstNameTextBox.Location = new System.Drawing.Point( 78, 31 );
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size( 189, 20 );
            this.firstNameTextBox.TabIndex = 1;
            this.firstNameTextBox.Validating += new System.ComponentModel.CancelEventHandler( this.firstLastNameTextBox_Validating );
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.cMUserBindingSource, "LastName", true,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.lastNameTextBox.Location = new System.Drawing.Point( 78, 56 );
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size( 189, 20 );
            this.lastNameTextBox.TabIndex = 2;
            this.lastNameTextBox.Validating += new System.ComponentModel.CancelEventHandler( this.firstLastNameTextBox_Validating );
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.cMUserBindingSource, "Username", true,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.usernameTextBox.Location = new System.Drawing.Point( 78, 145 );
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size( 188, 20 );
            this.usernameTextBox.TabIndex = 5;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point( 78, 170 );
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size( 189, 20 );
            this.passwordTextBox.TabIndex = 6;
            // 
            // chkForcePasswordChange
            // 
            this.chkForcePasswordChange.Location = new System.Drawing.Point(78, 199);
            this.chkForcePasswordChange.Name = "chkForcePasswordChange";
            this.chkForcePasswordChange.Size = new System.Drawing.Size( 189, 20 );
            this.chkForcePasswordChange.TabIndex = 7;
            this.chkForcePasswordChange.Text = "Require password reset at next login";
            // 
            // titleTextBox
            // 
            this.titleTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.cMUserBindingSource, "Title", true,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.titleTextBox.Location = new System.Drawing.Point( 78, 6 );
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size( 188, 20 );
            this.titleTextBox.TabIndex = 0;
            // 
            // txtInitials
            // 
            this.txtInitials.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInitials.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.cMUserBindingSource, "UserInitials", true,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.txtInitials.Location = new System.Drawing.Point( 78, 82 );
            this.txtInitials.Name = "txtInitials";
            this.txtInitials.Size = new System.Drawing.Size( 43, 20 );
            this.txtInitials.TabIndex = 3;
            // 
            // chkDisplayInactive
            // 
            this.chkDisplayInactive.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.chkDisplayInactive.AutoSize = true;
            this.chkDisplayInactive.Location = new System.Drawing.Point( 11, 401 );
            this.chkDisplayInactive.Name = "chkDisplayInactive";
            this.chkDisplayInactive.Size = new System.Drawing.Size( 101, 17 );
            this.chkDisplayInactive.TabIndex = 20;
            this.chkDisplayInactive.Text = "Display Inactive";
            this.chkDisplayInactive.UseVisualStyleBackColor = true;
            this.chkDisplayInactive.CheckedChanged += new System.EventHandler( this.chkDisplayInactive_CheckedChanged );
            // 
            // chkUserInactive
            // 
            this.chkUserInactive.AutoSize = true;
            this.chkUserInactive.Location = new System.Drawing.Point( 43, 308 );
            this.chkUserInactive.Name = "chkUserInactive";
            this.chkUserInactive.Size = new System.Drawing.Size( 89, 17 );
            this.chkUserInactive.TabIndex = 9;
            this.chkUserInactive.Text = "User Inactive";
            this.chkUserInactive.UseVisualStyleBackColor = true;
            this.chkUserInactive.CheckedChanged += new System.EventHandler( this.chkUserInactive_CheckedChanged );
            // 
            // dtTermDate
            // 
            this.dtTermDate.DataBindings.Add( new System.Windows.Forms.Binding( "Value", this.cMUserBindingSource, "TerminationDate", true,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.dtTermDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTermDate.Location = new System.Drawing.Point( 166, 306 );
            this.dtTermDate.Name = "dtTermDate";
            this.dtTermDate.Size = new System.Drawing.Size( 101, 20 );
            this.dtTermDate.TabIndex = 10;
            this.dtTermDate.Visible = false;
            // 
            // _lblAsOf
            // 
            this._lblAsOf.AutoSize = true;
            this._lblAsOf.Location = new System.Drawing.Point( 127, 309 );
            this._lblAsOf.Name = "_lblAsOf";
            this._lblAsOf.Size = new System.Drawing.Size( 30, 13 );
            this._lblAsOf.TabIndex = 18;
            this._lblAsOf.Text = "as of";
            this._lblAsOf.Visible = false;
            // 
            // pnlEditor
            // 
            this.pnlEditor.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.pnlEditor.Controls.Add( this.ctlRolesTeams );
            this.pnlEditor.Controls.Add( this.lblViewPermissions );
            this.pnlEditor.Controls.Add( this._lblAsOf );
            this.pnlEditor.Controls.Add( titleLabel );
            this.pnlEditor.Controls.Add( this.dtTermDate );
            this.pnlEditor.Controls.Add( this.firstNameTextBox );
            this.pnlEditor.Controls.Add( this.chkUserInactive );
            this.pnlEditor.Controls.Add( firstNameLabel );
            this.pnlEditor.Controls.Add( this.lastNameTextBox );
            this.pnlEditor.Controls.Add( _lblInitialsOnMAR );
            this.pnlEditor.Controls.Add( lastNameLabel );
            this.pnlEditor.Controls.Add( _lblInitials );
            this.pnlEditor.Controls.Add( this.txtEmail );
            this.pnlEditor.Controls.Add( this.usernameTextBox );
            this.pnlEditor.Controls.Add( label1 );
            this.pnlEditor.Controls.Add( this.txtInitials );
            this.pnlEditor.Controls.Add( usernameLabel );
            this.pnlEditor.Controls.Add( this.passwordTextBox );
            this.pnlEditor.Controls.Add( this.chkForcePasswordChange );
            this.pnlEditor.Controls.Add( label2 );
            this.pnlEditor.Controls.Add( passwordLabel );
            this.pnlEditor.Controls.Add( this.titleTextBox );
            this.pnlEditor.Enabled = false;
            this.pnlEditor.Location = new System.Drawing.Point( 249, 54 );
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Size = new System.Drawing.Size( 343, 341 );
            this.pnlEditor.TabIndex = 10;
            // 
            // ctlRolesTeams
            // 
            this.ctlRolesTeams.AutoSize = true;
            this.ctlRolesTeams.CheckboxText = "Restrict To Role(s):";
            this.ctlRolesTeams.Checked = false;
            this.ctlRolesTeams.EmptyListText = "(none)";
            this.ctlRolesTeams.Location = new System.Drawing.Point( 78, 230 );
            this.ctlRolesTeams.Name = "ctlRolesTeams";
            this.ctlRolesTeams.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.WinForms;
            this.ctlRolesTeams.RestrictedRoleList = "";
            this.ctlRolesTeams.Size = new System.Drawing.Size( 216, 21 );
            this.ctlRolesTeams.TabIndex = 19;
            this.ctlRolesTeams.VisibleColumns = FuncRoleColumns.Name;
            this.ctlRolesTeams.UserRolesChanged += new System.EventHandler( this.ctlRolesTeams_UserRolesChanged );
            // 
            // lblViewPermissions
            // 
            this.lblViewPermissions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblViewPermissions.Enabled = false;
            this.lblViewPermissions.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.ic_question_mark;
            this.lblViewPermissions.Location = new System.Drawing.Point( 300, 227 );
            this.lblViewPermissions.Name = "lblViewPermissions";
            this.lblViewPermissions.Size = new System.Drawing.Size( 24, 24 );
            this.lblViewPermissions.TabIndex = 0;
            this.lblViewPermissions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ttMain.SetToolTip(this.lblViewPermissions, "Click to view permissions...");
            this.lblViewPermissions.Click += new System.EventHandler( this.OnShowPermissions );
            // 
            // txtEmail
            // 
            this.txtEmail.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.cMUserBindingSource, "EMailAddress", true,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.txtEmail.Location = new System.Drawing.Point( 77, 107 );
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size( 188, 20 );
            this.txtEmail.TabIndex = 4;
            // 
            // editorControl1
            // 
            this.editorControl1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.editorControl1.AutoScroll = true;
            this.editorControl1.CancelButtonEnable = false;
            this.editorControl1.DeleteButtonEnable = false;
            this.editorControl1.DeleteButtonVisible = false;
            this.editorControl1.EditButtonVisible = false;
            this.editorControl1.Location = new System.Drawing.Point( 410, 401 );
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.RaiseDataChangedEvents = false;
            this.editorControl1.SaveButtonEnable = false;
            this.editorControl1.Size = new System.Drawing.Size( 148, 66 );
            this.editorControl1.TabIndex = 31;
            this.editorControl1.SaveButtonClicked += new System.EventHandler( this.OnSaveButton_Click );
            this.editorControl1.CancelButtonClicked += new System.EventHandler( this.OnCancelButton_Click );
            this.editorControl1.NewButtonClicked += new System.EventHandler( this.OnNewButton_Click );
            // 
            // ALCUserAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.Controls.Add( this.editorControl1 );
            this.Controls.Add( this.pnlEditor );
            this.Controls.Add( this.chkDisplayInactive );
            this.Controls.Add( this.lblAlcName );
            this.Controls.Add( this.panel1 );
            this.Name = "ALCUserAdmin";
            this.Size = new System.Drawing.Size( 608, 478 );
            this.panel1.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)( this.cMUserListBindingSource )).EndInit();
            ((System.ComponentModel.ISupportInitialize)( this.cMUserBindingSource )).EndInit();
            this.pnlEditor.ResumeLayout( false );
            this.pnlEditor.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblAlcName;
        private System.Windows.Forms.ListBox cMUserListListBox;
        private System.Windows.Forms.BindingSource cMUserListBindingSource;
        private System.Windows.Forms.BindingSource cMUserBindingSource;
        private System.Windows.Forms.TextBox firstNameTextBox;
        private System.Windows.Forms.TextBox lastNameTextBox;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.TextBox txtInitials;
        private System.Windows.Forms.CheckBox chkDisplayInactive;
        private System.Windows.Forms.CheckBox chkUserInactive;
        private System.Windows.Forms.DateTimePicker dtTermDate;
        private System.Windows.Forms.Label _lblAsOf;
        private System.Windows.Forms.Panel pnlEditor;
        private BaseControls.EditorControl editorControl1;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.CheckBox chkForcePasswordChange;
        private System.Windows.Forms.LinkLabel lblViewPermissions;
        private System.Windows.Forms.ToolTip ttMain;
        private Simple.PerformedByControl ctlRolesTeams;
    }
}
