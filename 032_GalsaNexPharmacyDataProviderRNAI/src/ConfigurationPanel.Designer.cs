namespace GalsaNex.Pharmacy.DataProvider.RNA.IxtaVio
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
            this.pnlConnection = new System.Windows.Forms.Panel();
            this.pnlConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDatabase
            // 
            this._lblDatabase.AutoSize = true;
            this._lblDatabase.Location = new System.Drawing.Point(8, 9);
            this._lblDatabase.Name = "_lblDatabase";
            this._lblDatabase.Size = new System.Drawing.Size(82, 13);
            this._lblDatabase.TabIndex = 4;
            this._lblDatabase.Text = "Database DSN:";
            // 
            // _lblUsername
            // 
            this._lblUsername.AutoSize = true;
            this._lblUsername.Location = new System.Drawing.Point(40, 35);
            this._lblUsername.Name = "_lblUsername";
            this._lblUsername.Size = new System.Drawing.Size(58, 13);
            this._lblUsername.TabIndex = 5;
            this._lblUsername.Text = "Username:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(196, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // 
            // txtDBServer
            // 
            this.txtDBServer.AcceptsReturn = true;
            this.txtDBServer.Location = new System.Drawing.Point(110, 6);
            this.txtDBServer.Name = "txtDBServer";
            this.txtDBServer.Size = new System.Drawing.Size(82, 20);
            this.txtDBServer.TabIndex = 7;
            this.txtDBServer.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBServer.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDBUsername
            // 
            this.txtDBUsername.Location = new System.Drawing.Point(110, 32);
            this.txtDBUsername.Name = "txtDBUsername";
            this.txtDBUsername.Size = new System.Drawing.Size(82, 20);
            this.txtDBUsername.TabIndex = 9;
            this.txtDBUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDBPassword
            // 
            this.txtDBPassword.Location = new System.Drawing.Point(275, 32);
            this.txtDBPassword.Name = "txtDBPassword";
            this.txtDBPassword.PasswordChar = '*';
            this.txtDBPassword.Size = new System.Drawing.Size(81, 20);
            this.txtDBPassword.TabIndex = 10;
            this.txtDBPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(275, 6);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(81, 20);
            this.txtDatabaseName.TabIndex = 12;
            this.txtDatabaseName.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDatabaseName.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblPharmacyId
            // 
            this._lblPharmacyId.AutoSize = true;
            this._lblPharmacyId.Location = new System.Drawing.Point(198, 9);
            this._lblPharmacyId.Name = "_lblPharmacyId";
            this._lblPharmacyId.Size = new System.Drawing.Size(56, 13);
            this._lblPharmacyId.TabIndex = 11;
            this._lblPharmacyId.Text = "Database:";
            // 
            // pnlConnection
            // 
            this.pnlConnection.Controls.Add(this._lblDatabase);
            this.pnlConnection.Controls.Add(this.txtDBPassword);
            this.pnlConnection.Controls.Add(this._lblUsername);
            this.pnlConnection.Controls.Add(this.txtDBUsername);
            this.pnlConnection.Controls.Add(this.label4);
            this.pnlConnection.Controls.Add(this._lblPharmacyId);
            this.pnlConnection.Controls.Add(this.txtDBServer);
            this.pnlConnection.Controls.Add(this.txtDatabaseName);
            this.pnlConnection.Location = new System.Drawing.Point(2, 0);
            this.pnlConnection.Name = "pnlConnection";
            this.pnlConnection.Size = new System.Drawing.Size(672, 82);
            this.pnlConnection.TabIndex = 18;
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlConnection);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(677, 85);
            this.pnlConnection.ResumeLayout(false);
            this.pnlConnection.PerformLayout();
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
        private System.Windows.Forms.Panel pnlConnection;
    }
}
