namespace GalsaNex.Pharmacy.DataProvider.RxKey
{
    partial class ConfigurationPanel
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
            this._lblDatabase = new System.Windows.Forms.Label();
            this._lblUsername = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDBServer = new System.Windows.Forms.TextBox();
            this.txtDBUsername = new System.Windows.Forms.TextBox();
            this.txtDBPassword = new System.Windows.Forms.TextBox();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this._lblPharmacyId = new System.Windows.Forms.Label();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.chkUseIntegrated = new System.Windows.Forms.CheckBox();
            this.tabSettings.SuspendLayout();
            this.tpConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDatabase
            // 
            this._lblDatabase.AutoSize = true;
            this._lblDatabase.Location = new System.Drawing.Point(63, 13);
            this._lblDatabase.Name = "_lblDatabase";
            this._lblDatabase.Size = new System.Drawing.Size(41, 13);
            this._lblDatabase.TabIndex = 4;
            this._lblDatabase.Text = "Server:";
            // 
            // _lblUsername
            // 
            this._lblUsername.AutoSize = true;
            this._lblUsername.Location = new System.Drawing.Point(46, 40);
            this._lblUsername.Name = "_lblUsername";
            this._lblUsername.Size = new System.Drawing.Size(58, 13);
            this._lblUsername.TabIndex = 5;
            this._lblUsername.Text = "Username:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(248, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // 
            // txtDBServer
            // 
            this.txtDBServer.AcceptsReturn = true;
            this.txtDBServer.Location = new System.Drawing.Point(116, 11);
            this.txtDBServer.Name = "txtDBServer";
            this.txtDBServer.Size = new System.Drawing.Size(112, 20);
            this.txtDBServer.TabIndex = 7;
            this.txtDBServer.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBServer.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDBUsername
            // 
            this.txtDBUsername.Location = new System.Drawing.Point(116, 37);
            this.txtDBUsername.Name = "txtDBUsername";
            this.txtDBUsername.Size = new System.Drawing.Size(112, 20);
            this.txtDBUsername.TabIndex = 9;
            this.txtDBUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDBPassword
            // 
            this.txtDBPassword.Location = new System.Drawing.Point(323, 37);
            this.txtDBPassword.Name = "txtDBPassword";
            this.txtDBPassword.PasswordChar = '*';
            this.txtDBPassword.Size = new System.Drawing.Size(125, 20);
            this.txtDBPassword.TabIndex = 10;
            this.txtDBPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(323, 11);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(125, 20);
            this.txtDatabaseName.TabIndex = 12;
            this.txtDatabaseName.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDatabaseName.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblPharmacyId
            // 
            this._lblPharmacyId.AutoSize = true;
            this._lblPharmacyId.Location = new System.Drawing.Point(246, 14);
            this._lblPharmacyId.Name = "_lblPharmacyId";
            this._lblPharmacyId.Size = new System.Drawing.Size(56, 13);
            this._lblPharmacyId.TabIndex = 11;
            this._lblPharmacyId.Text = "Database:";
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tpGeneral);
            this.tabSettings.Controls.Add(this.tpConnection);
            this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettings.Location = new System.Drawing.Point(0, 0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(615, 245);
            this.tabSettings.TabIndex = 19;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(607, 219);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this.chkUseIntegrated);
            this.tpConnection.Controls.Add(this._lblDatabase);
            this.tpConnection.Controls.Add(this.txtDBPassword);
            this.tpConnection.Controls.Add(this.txtDatabaseName);
            this.tpConnection.Controls.Add(this._lblUsername);
            this.tpConnection.Controls.Add(this.txtDBServer);
            this.tpConnection.Controls.Add(this.txtDBUsername);
            this.tpConnection.Controls.Add(this._lblPharmacyId);
            this.tpConnection.Controls.Add(this.label4);
            this.tpConnection.Location = new System.Drawing.Point(4, 22);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnection.Size = new System.Drawing.Size(607, 219);
            this.tpConnection.TabIndex = 1;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // chkUseIntegrated
            // 
            this.chkUseIntegrated.AutoSize = true;
            this.chkUseIntegrated.Location = new System.Drawing.Point(116, 64);
            this.chkUseIntegrated.Name = "chkUseIntegrated";
            this.chkUseIntegrated.Size = new System.Drawing.Size(137, 17);
            this.chkUseIntegrated.TabIndex = 13;
            this.chkUseIntegrated.Text = "Use Integrated Security";
            this.chkUseIntegrated.UseVisualStyleBackColor = true;
            this.chkUseIntegrated.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseIntegrated.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tabSettings);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(615, 245);
            this.tabSettings.ResumeLayout(false);
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _lblDatabase;
        private System.Windows.Forms.Label _lblUsername;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDBServer;
        private System.Windows.Forms.TextBox txtDBUsername;
        private System.Windows.Forms.TextBox txtDBPassword;
        private System.Windows.Forms.TextBox txtDatabaseName;
        private System.Windows.Forms.Label _lblPharmacyId;
        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpConnection;
        private System.Windows.Forms.CheckBox chkUseIntegrated;
    }
}
