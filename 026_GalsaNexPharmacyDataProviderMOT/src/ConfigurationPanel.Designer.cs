namespace GalsaNex.Pharmacy.DataProvider.MOT
{
	partial class ConfigurationPanel
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlConnection;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDSN;
		private System.Windows.Forms.CheckBox chkDoFullUpload;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox ckAllowRecordImportLogNoChange;
		private System.Windows.Forms.CheckBox ckDoNotFlip;
		private System.Windows.Forms.CheckBox ckEnableImportLogSplit;
		private System.Windows.Forms.CheckBox ckLogRawDataToFiles;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPanel));
			this.pnlConnection = new System.Windows.Forms.Panel();
			this.ckLogRawDataToFiles = new System.Windows.Forms.CheckBox();
			this.ckEnableImportLogSplit = new System.Windows.Forms.CheckBox();
			this.ckAllowRecordImportLogNoChange = new System.Windows.Forms.CheckBox();
			this.ckDoNotFlip = new System.Windows.Forms.CheckBox();
			this.chkDoFullUpload = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDSN = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlConnection.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlConnection
			//
			this.pnlConnection.Controls.Add(this.ckLogRawDataToFiles);
			this.pnlConnection.Controls.Add(this.ckEnableImportLogSplit);
			this.pnlConnection.Controls.Add(this.ckAllowRecordImportLogNoChange);
			this.pnlConnection.Controls.Add(this.ckDoNotFlip);
			this.pnlConnection.Controls.Add(this.chkDoFullUpload);
			this.pnlConnection.Controls.Add(this.label1);
			this.pnlConnection.Controls.Add(this.txtDSN);
			this.pnlConnection.Location = new System.Drawing.Point(2, 0);
			this.pnlConnection.Name = "pnlConnection";
			this.pnlConnection.Size = new System.Drawing.Size(517, 162);
			this.pnlConnection.TabIndex = 18;
			//
			// ckLogRawDataToFiles
			//
			this.ckLogRawDataToFiles.AutoSize = true;
			this.ckLogRawDataToFiles.Location = new System.Drawing.Point(137, 135);
			this.ckLogRawDataToFiles.Name = "ckLogRawDataToFiles";
			this.ckLogRawDataToFiles.Size = new System.Drawing.Size(254, 17);
			this.ckLogRawDataToFiles.TabIndex = 39;
			this.ckLogRawDataToFiles.Text = "Raw data logged to disk. (Default is unchecked)";
			this.toolTip1.SetToolTip(this.ckLogRawDataToFiles, "Normally with this interface, the raw MOT data can\r\nbe logged to disk for trouble-shooting purposes.\r\nOnly set this option if instructed to do so by\r\nTeltaLor support.");
			this.ckLogRawDataToFiles.UseVisualStyleBackColor = true;
			this.ckLogRawDataToFiles.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.ckLogRawDataToFiles.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			//
			// ckEnableImportLogSplit
			//
			this.ckEnableImportLogSplit.AutoSize = true;
			this.ckEnableImportLogSplit.Location = new System.Drawing.Point(137, 112);
			this.ckEnableImportLogSplit.Name = "ckEnableImportLogSplit";
			this.ckEnableImportLogSplit.Size = new System.Drawing.Size(338, 17);
			this.ckEnableImportLogSplit.TabIndex = 38;
			this.ckEnableImportLogSplit.Text = "Enable data to be split into multiple log entries (default unchecked)";
			this.toolTip1.SetToolTip(this.ckEnableImportLogSplit, "Normally with this interface, Data is processed in \r\nbulk and not logged as individual entries. Only turn this \r\noption on at the direction of TeltaLor support.");
			this.ckEnableImportLogSplit.UseVisualStyleBackColor = true;
			this.ckEnableImportLogSplit.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.ckEnableImportLogSplit.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			//
			// ckAllowRecordImportLogNoChange
			//
			this.ckAllowRecordImportLogNoChange.AutoSize = true;
			this.ckAllowRecordImportLogNoChange.Location = new System.Drawing.Point(137, 89);
			this.ckAllowRecordImportLogNoChange.Name = "ckAllowRecordImportLogNoChange";
			this.ckAllowRecordImportLogNoChange.Size = new System.Drawing.Size(375, 17);
			this.ckAllowRecordImportLogNoChange.TabIndex = 37;
			this.ckAllowRecordImportLogNoChange.Text = "Allow logging of messages that do not change data (default is unchecked)\r\n";
			this.toolTip1.SetToolTip(this.ckAllowRecordImportLogNoChange, resources.GetString("ckAllowRecordImportLogNoChange.ToolTip"));
			this.ckAllowRecordImportLogNoChange.UseVisualStyleBackColor = true;
			this.ckAllowRecordImportLogNoChange.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.ckAllowRecordImportLogNoChange.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			//
			// ckDoNotFlip
			//
			this.ckDoNotFlip.AutoSize = true;
			this.ckDoNotFlip.Location = new System.Drawing.Point(137, 66);
			this.ckDoNotFlip.Name = "ckDoNotFlip";
			this.ckDoNotFlip.Size = new System.Drawing.Size(113, 17);
			this.ckDoNotFlip.TabIndex = 36;
			this.ckDoNotFlip.Text = "Do Not Flip Orders";
			this.toolTip1.SetToolTip(this.ckDoNotFlip, resources.GetString("ckDoNotFlip.ToolTip"));
			this.ckDoNotFlip.UseVisualStyleBackColor = true;
			this.ckDoNotFlip.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.ckDoNotFlip.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			//
			// chkDoFullUpload
			//
			this.chkDoFullUpload.AutoSize = true;
			this.chkDoFullUpload.Location = new System.Drawing.Point(137, 43);
			this.chkDoFullUpload.Name = "chkDoFullUpload";
			this.chkDoFullUpload.Size = new System.Drawing.Size(270, 17);
			this.chkDoFullUpload.TabIndex = 34;
			this.chkDoFullUpload.Text = "Perform Full Update when doing a 'Save All' upload.";
			this.toolTip1.SetToolTip(this.chkDoFullUpload, "WARNING: When this setting is checked, it will cause\r\nALL of the data from MOT to be processed on each \r\npass. When unchecked, it will only process changes detected\r\nin the MOT database.");
			this.chkDoFullUpload.UseVisualStyleBackColor = true;
			this.chkDoFullUpload.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkDoFullUpload.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 30;
			this.label1.Text = "Database DSN:";
			//
			// txtDSN
			//
			this.txtDSN.AcceptsReturn = true;
			this.txtDSN.Location = new System.Drawing.Point(137, 15);
			this.txtDSN.Name = "txtDSN";
			this.txtDSN.Size = new System.Drawing.Size(260, 20);
			this.txtDSN.TabIndex = 33;
			this.txtDSN.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtDSN.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			//
			// ConfigurationPanel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.pnlConnection);
			this.Name = "ConfigurationPanel";
			this.Size = new System.Drawing.Size(522, 165);
			this.pnlConnection.ResumeLayout(false);
			this.pnlConnection.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
