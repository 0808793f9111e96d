namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class LoginDlg
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleBar = new Telerik.WinControls.UI.RadTitleBar();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.UserNameTextBox = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.PasswordTextBox = new Telerik.WinControls.UI.RadTextBox();
            this._lblEnvironment = new Telerik.WinControls.UI.RadLabel();
            this.cboEnvironment = new System.Windows.Forms.ComboBox();
            this.chkDisableOffline = new System.Windows.Forms.CheckBox();
            this.InvalidCredentialsLabel = new System.Windows.Forms.Label();
            this.lblForgotPassword = new System.Windows.Forms.LinkLabel();
            this.AuthenticatingBar = new Telerik.WinControls.UI.RadProgressBar();
            this.picDiag = new System.Windows.Forms.PictureBox();
            this.lblSystemStatus = new System.Windows.Forms.LinkLabel();
            this.LogoutButton = new Telerik.WinControls.UI.RadButton();
            this.FormOkButton = new Telerik.WinControls.UI.RadButton();
            this.FormCancelButton = new Telerik.WinControls.UI.RadButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.LoginWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblEnvironment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AuthenticatingBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDiag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoutButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.BackColor = System.Drawing.Color.Transparent;
            this.TitleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleBar.ForeColor = System.Drawing.Color.White;
            this.TitleBar.Location = new System.Drawing.Point(6, 2);
            this.TitleBar.Margin = new System.Windows.Forms.Padding(0);
            this.TitleBar.Name = "TitleBar";
            this.TitleBar.Size = new System.Drawing.Size(348, 38);
            this.TitleBar.TabIndex = 1;
            this.TitleBar.TabStop = false;
            this.TitleBar.Text = "Login";
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.Controls.Add(this.radLabel1);
            this.contentPanel.Controls.Add(this.UserNameTextBox);
            this.contentPanel.Controls.Add(this.radLabel2);
            this.contentPanel.Controls.Add(this.PasswordTextBox);
            this.contentPanel.Controls.Add(this._lblEnvironment);
            this.contentPanel.Controls.Add(this.cboEnvironment);
            this.contentPanel.Controls.Add(this.chkDisableOffline);
            this.contentPanel.Controls.Add(this.InvalidCredentialsLabel);
            this.contentPanel.Controls.Add(this.lblForgotPassword);
            this.contentPanel.Controls.Add(this.AuthenticatingBar);
            this.contentPanel.Controls.Add(this.picDiag);
            this.contentPanel.Controls.Add(this.lblSystemStatus);
            this.contentPanel.Controls.Add(this.LogoutButton);
            this.contentPanel.Controls.Add(this.FormOkButton);
            this.contentPanel.Controls.Add(this.FormCancelButton);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(6, 40);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(348, 150);
            this.contentPanel.TabIndex = 0;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(20, 20);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(64, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "User Name:";
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.Location = new System.Drawing.Point(110, 18);
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(210, 20);
            this.UserNameTextBox.TabIndex = 1;
            this.UserNameTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.UserNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.UserNameTextBox_Validating);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(20, 50);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(56, 18);
            this.radLabel2.TabIndex = 2;
            this.radLabel2.Text = "Password:";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(110, 48);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(210, 20);
            this.PasswordTextBox.TabIndex = 3;
            this.PasswordTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.PasswordTextBox.Leave += new System.EventHandler(this.PasswordTextBox_Leave);
            this.PasswordTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.PasswordTextBox_Validating);
            // 
            // _lblEnvironment
            // 
            this._lblEnvironment.Location = new System.Drawing.Point(20, 80);
            this._lblEnvironment.Name = "_lblEnvironment";
            this._lblEnvironment.Size = new System.Drawing.Size(72, 18);
            this._lblEnvironment.TabIndex = 4;
            this._lblEnvironment.Text = "Environment:";
            this._lblEnvironment.Visible = false;
            // 
            // cboEnvironment
            // 
            this.cboEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnvironment.Location = new System.Drawing.Point(110, 78);
            this.cboEnvironment.Name = "cboEnvironment";
            this.cboEnvironment.Size = new System.Drawing.Size(210, 21);
            this.cboEnvironment.TabIndex = 5;
            this.cboEnvironment.Visible = false;
            // 
            // chkDisableOffline
            // 
            this.chkDisableOffline.Location = new System.Drawing.Point(110, 105);
            this.chkDisableOffline.Name = "chkDisableOffline";
            this.chkDisableOffline.Size = new System.Drawing.Size(210, 20);
            this.chkDisableOffline.TabIndex = 6;
            this.chkDisableOffline.Text = "Disable offline mode";
            this.chkDisableOffline.Visible = false;
            // 
            // InvalidCredentialsLabel
            // 
            this.InvalidCredentialsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InvalidCredentialsLabel.ForeColor = System.Drawing.Color.Red;
            this.InvalidCredentialsLabel.Location = new System.Drawing.Point(20, 76);
            this.InvalidCredentialsLabel.Name = "InvalidCredentialsLabel";
            this.InvalidCredentialsLabel.Size = new System.Drawing.Size(300, 16);
            this.InvalidCredentialsLabel.TabIndex = 7;
            this.InvalidCredentialsLabel.Text = "Invalid user name or password.";
            this.InvalidCredentialsLabel.Visible = false;
            // 
            // lblForgotPassword
            // 
            this.lblForgotPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblForgotPassword.AutoSize = true;
            this.lblForgotPassword.Location = new System.Drawing.Point(20, 94);
            this.lblForgotPassword.Name = "lblForgotPassword";
            this.lblForgotPassword.TabIndex = 8;
            this.lblForgotPassword.TabStop = true;
            this.lblForgotPassword.Text = "Forgot password?";
            this.lblForgotPassword.Visible = false;
            this.lblForgotPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblForgotPassword_LinkClicked);
            // 
            // AuthenticatingBar
            // 
            this.AuthenticatingBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AuthenticatingBar.Location = new System.Drawing.Point(20, 112);
            this.AuthenticatingBar.Name = "AuthenticatingBar";
            this.AuthenticatingBar.Size = new System.Drawing.Size(300, 7);
            this.AuthenticatingBar.TabIndex = 9;
            this.AuthenticatingBar.TabStop = false;
            this.AuthenticatingBar.Visible = false;
            // 
            // picDiag
            // 
            this.picDiag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picDiag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDiag.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.help;
            this.picDiag.Location = new System.Drawing.Point(20, 122);
            this.picDiag.Name = "picDiag";
            this.picDiag.Size = new System.Drawing.Size(20, 20);
            this.picDiag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDiag.TabIndex = 10;
            this.picDiag.TabStop = false;
            this.ttMain.SetToolTip(this.picDiag, "Diagnostics");
            this.picDiag.Click += new System.EventHandler(this.picDiag_Click);
            // 
            // lblSystemStatus
            // 
            this.lblSystemStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSystemStatus.AutoSize = true;
            this.lblSystemStatus.Location = new System.Drawing.Point(46, 125);
            this.lblSystemStatus.Name = "lblSystemStatus";
            this.lblSystemStatus.TabIndex = 11;
            this.lblSystemStatus.TabStop = true;
            this.lblSystemStatus.Text = "System Status";
            this.lblSystemStatus.Click += new System.EventHandler(this.systemStatus_Click);
            // 
            // LogoutButton
            // 
            this.LogoutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoutButton.Location = new System.Drawing.Point(110, 120);
            this.LogoutButton.Name = "LogoutButton";
            this.LogoutButton.Size = new System.Drawing.Size(64, 24);
            this.LogoutButton.TabIndex = 14;
            this.LogoutButton.Text = "Logout";
            this.LogoutButton.Visible = false;
            this.LogoutButton.Click += new System.EventHandler(this.OnLogoutButtonClick);
            // 
            // FormOkButton
            // 
            this.FormOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormOkButton.Location = new System.Drawing.Point(186, 120);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(64, 24);
            this.FormOkButton.TabIndex = 12;
            this.FormOkButton.Text = "OK";
            this.FormOkButton.Click += new System.EventHandler(this.FormOkButton_Click);
            // 
            // FormCancelButton
            // 
            this.FormCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FormCancelButton.Location = new System.Drawing.Point(256, 120);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(64, 24);
            this.FormCancelButton.TabIndex = 13;
            this.FormCancelButton.Text = "Cancel";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // errorProvider2
            // 
            this.errorProvider2.ContainerControl = this;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // LoginWorker
            // 
            this.LoginWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoginWorker_DoWork);
            this.LoginWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.LoginWorker_RunWorkerCompleted);
            // 
            // LoginDlg
            // 
            this.AcceptButton = this.FormOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderWidth = 1;
            this.CancelButton = this.FormCancelButton;
            this.ClientSize = new System.Drawing.Size(360, 196);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.TitleBar);
            this.KeyPreview = true;
            this.Name = "LoginDlg";
            this.Padding = new System.Windows.Forms.Padding(6, 2, 6, 6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LoginDlg_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblEnvironment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AuthenticatingBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDiag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoutButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
