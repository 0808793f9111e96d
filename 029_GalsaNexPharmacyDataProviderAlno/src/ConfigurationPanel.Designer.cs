namespace GalsaNex.Pharmacy.DataProvider.AlnoRel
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
			this._lblDatabaseName = new System.Windows.Forms.Label();
			this.pnlConnection = new System.Windows.Forms.Panel();
			this._dateRange = new System.Windows.Forms.Label();
			this.lblActualCycleDates = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDaysFuture = new System.Windows.Forms.TextBox();
			this.txtDaysPast = new System.Windows.Forms.TextBox();
			this._lblcycleTime = new System.Windows.Forms.Label();
			this.chkInvertPatientActive = new System.Windows.Forms.CheckBox();
			this.pnlConnection.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblDatabase
			// 
			this._lblDatabase.AutoSize = true;
			this._lblDatabase.Location = new System.Drawing.Point(5, 9);
			this._lblDatabase.Name = "_lblDatabase";
			this._lblDatabase.Size = new System.Drawing.Size(90, 13);
			this._lblDatabase.TabIndex = 4;
			this._lblDatabase.Text = "Database Server:";
			// 
			// _lblUsername
			// 
			this._lblUsername.AutoSize = true;
			this._lblUsername.Location = new System.Drawing.Point(37, 35);
			this._lblUsername.Name = "_lblUsername";
			this._lblUsername.Size = new System.Drawing.Size(58, 13);
			this._lblUsername.TabIndex = 5;
			this._lblUsername.Text = "Username:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(224, 35);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Password:";
			// 
			// txtDBServer
			// 
			this.txtDBServer.AcceptsReturn = true;
			this.txtDBServer.Location = new System.Drawing.Point(126, 6);
			this.txtDBServer.Name = "txtDBServer";
			this.txtDBServer.Size = new System.Drawing.Size(94, 20);
			this.txtDBServer.TabIndex = 7;
			this.txtDBServer.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtDBServer.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// txtDBUsername
			// 
			this.txtDBUsername.Location = new System.Drawing.Point(126, 32);
			this.txtDBUsername.Name = "txtDBUsername";
			this.txtDBUsername.Size = new System.Drawing.Size(94, 20);
			this.txtDBUsername.TabIndex = 9;
			this.txtDBUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtDBUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// txtDBPassword
			// 
			this.txtDBPassword.Location = new System.Drawing.Point(288, 32);
			this.txtDBPassword.Name = "txtDBPassword";
			this.txtDBPassword.PasswordChar = '*';
			this.txtDBPassword.Size = new System.Drawing.Size(101, 20);
			this.txtDBPassword.TabIndex = 10;
			this.txtDBPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtDBPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// txtDatabaseName
			// 
			this.txtDatabaseName.Location = new System.Drawing.Point(288, 6);
			this.txtDatabaseName.Name = "txtDatabaseName";
			this.txtDatabaseName.Size = new System.Drawing.Size(101, 20);
			this.txtDatabaseName.TabIndex = 12;
			this.txtDatabaseName.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtDatabaseName.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// _lblDatabaseName
			// 
			this._lblDatabaseName.AutoSize = true;
			this._lblDatabaseName.Location = new System.Drawing.Point(226, 9);
			this._lblDatabaseName.Name = "_lblDatabaseName";
			this._lblDatabaseName.Size = new System.Drawing.Size(56, 13);
			this._lblDatabaseName.TabIndex = 11;
			this._lblDatabaseName.Text = "Database:";
			// 
			// pnlConnection
			// 
			this.pnlConnection.Controls.Add(this._dateRange);
			this.pnlConnection.Controls.Add(this.lblActualCycleDates);
			this.pnlConnection.Controls.Add(this.label2);
			this.pnlConnection.Controls.Add(this.label1);
			this.pnlConnection.Controls.Add(this.txtDaysFuture);
			this.pnlConnection.Controls.Add(this.txtDaysPast);
			this.pnlConnection.Controls.Add(this._lblcycleTime);
			this.pnlConnection.Controls.Add(this.chkInvertPatientActive);
			this.pnlConnection.Controls.Add(this._lblDatabase);
			this.pnlConnection.Controls.Add(this.txtDBPassword);
			this.pnlConnection.Controls.Add(this._lblUsername);
			this.pnlConnection.Controls.Add(this.txtDBUsername);
			this.pnlConnection.Controls.Add(this.label4);
			this.pnlConnection.Controls.Add(this._lblDatabaseName);
			this.pnlConnection.Controls.Add(this.txtDBServer);
			this.pnlConnection.Controls.Add(this.txtDatabaseName);
			this.pnlConnection.Location = new System.Drawing.Point(2, 0);
			this.pnlConnection.Name = "pnlConnection";
			this.pnlConnection.Size = new System.Drawing.Size(672, 81);
			this.pnlConnection.TabIndex = 18;
			// 
			// _dateRange
			// 
			this._dateRange.AutoSize = true;
			this._dateRange.Location = new System.Drawing.Point(396, 58);
			this._dateRange.Name = "_dateRange";
			this._dateRange.Size = new System.Drawing.Size(71, 13);
			this._dateRange.TabIndex = 20;
			this._dateRange.Text = "Actual Dates:";
			// 
			// lblActualCycleDates
			// 
			this.lblActualCycleDates.AutoSize = true;
			this.lblActualCycleDates.Location = new System.Drawing.Point(473, 58);
			this.lblActualCycleDates.Name = "lblActualCycleDates";
			this.lblActualCycleDates.Size = new System.Drawing.Size(138, 13);
			this.lblActualCycleDates.TabIndex = 19;
			this.lblActualCycleDates.Text = "00/11/2222 to 33/44/5555";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(571, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 18;
			this.label2.Text = "Days in future";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(435, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Work Days in past to";
			// 
			// txtDaysFuture
			// 
			this.txtDaysFuture.Location = new System.Drawing.Point(541, 32);
			this.txtDaysFuture.Name = "txtDaysFuture";
			this.txtDaysFuture.Size = new System.Drawing.Size(30, 20);
			this.txtDaysFuture.TabIndex = 16;
			this.txtDaysFuture.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtDaysFuture.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// txtDaysPast
			// 
			this.txtDaysPast.Location = new System.Drawing.Point(399, 32);
			this.txtDaysPast.Name = "txtDaysPast";
			this.txtDaysPast.Size = new System.Drawing.Size(30, 20);
			this.txtDaysPast.TabIndex = 15;
			this.txtDaysPast.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtDaysPast.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// _lblcycleTime
			// 
			this._lblcycleTime.AutoSize = true;
			this._lblcycleTime.Location = new System.Drawing.Point(409, 11);
			this._lblcycleTime.Name = "_lblcycleTime";
			this._lblcycleTime.Size = new System.Drawing.Size(94, 13);
			this._lblcycleTime.TabIndex = 14;
			this._lblcycleTime.Text = "Cycle Date Range";
			// 
			// chkInvertPatientActive
			// 
			this.chkInvertPatientActive.AutoSize = true;
			this.chkInvertPatientActive.Location = new System.Drawing.Point(11, 57);
			this.chkInvertPatientActive.Name = "chkInvertPatientActive";
			this.chkInvertPatientActive.Size = new System.Drawing.Size(209, 17);
			this.chkInvertPatientActive.TabIndex = 13;
			this.chkInvertPatientActive.Text = "Invert Patient Active Flag ( temporary! )";
			this.chkInvertPatientActive.UseVisualStyleBackColor = true;
			this.chkInvertPatientActive.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			// 
			// ConfigurationPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.pnlConnection);
			this.Name = "ConfigurationPanel";
			this.Size = new System.Drawing.Size(677, 84);
			this.pnlConnection.ResumeLayout(false);
			this.pnlConnection.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Label _lblDatabase;
		private System.Windows.Forms.Label _lblUsername;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDBServer;
		private System.Windows.Forms.TextBox txtDBUsername;
		private System.Windows.Forms.TextBox txtDBPassword;
		private System.Windows.Forms.TextBox txtDatabaseName;
		private System.Windows.Forms.Label _lblDatabaseName;
		private System.Windows.Forms.Panel pnlConnection;
		private System.Windows.Forms.CheckBox chkInvertPatientActive;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDaysFuture;
		private System.Windows.Forms.TextBox txtDaysPast;
		private System.Windows.Forms.Label _lblcycleTime;
		private System.Windows.Forms.Label _dateRange;
		private System.Windows.Forms.Label lblActualCycleDates;

		#endregion
	}
}
