namespace GalsaNex.Pharmacy.DataInterface.Forms {
	partial class MessageSender {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this._lblIP = new System.Windows.Forms.Label();
			this.txtIP = new System.Windows.Forms.TextBox();
			this._lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lstOutput = new System.Windows.Forms.ListView();
			this.colTime = new System.Windows.Forms.ColumnHeader();
			this.colStatus = new System.Windows.Forms.ColumnHeader();
			this.colOutcome = new System.Windows.Forms.ColumnHeader();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnSendMessage = new System.Windows.Forms.Button();
			this.btnProcessFile = new System.Windows.Forms.Button();
			this.tabOptions = new System.Windows.Forms.TabControl();
			this.tpOutput = new System.Windows.Forms.TabPage();
			this.tpLog = new System.Windows.Forms.TabPage();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.tpAdvanced = new System.Windows.Forms.TabPage();
			this.chkRequireFS = new System.Windows.Forms.CheckBox();
			this.chkSendChunks = new System.Windows.Forms.CheckBox();
			this.chkDisconnect = new System.Windows.Forms.CheckBox();
			this.chkMultiThread = new System.Windows.Forms.CheckBox();
			this.tabOptions.SuspendLayout();
			this.tpOutput.SuspendLayout();
			this.tpLog.SuspendLayout();
			this.tpAdvanced.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblIP
			// 
			this._lblIP.AutoSize = true;
			this._lblIP.Location = new System.Drawing.Point(13, 13);
			this._lblIP.Name = "_lblIP";
			this._lblIP.Size = new System.Drawing.Size(70, 13);
			this._lblIP.TabIndex = 0;
			this._lblIP.Text = "Computer/IP:";
			// 
			// txtIP
			// 
			this.txtIP.Location = new System.Drawing.Point(88, 10);
			this.txtIP.Name = "txtIP";
			this.txtIP.Size = new System.Drawing.Size(100, 20);
			this.txtIP.TabIndex = 1;
			// 
			// _lblPort
			// 
			this._lblPort.AutoSize = true;
			this._lblPort.Location = new System.Drawing.Point(196, 13);
			this._lblPort.Name = "_lblPort";
			this._lblPort.Size = new System.Drawing.Size(26, 13);
			this._lblPort.TabIndex = 2;
			this._lblPort.Text = "Port";
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(229, 10);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(56, 20);
			this.txtPort.TabIndex = 3;
			// 
			// lstOutput
			// 
			this.lstOutput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colTime,
			this.colStatus,
			this.colOutcome});
			this.lstOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstOutput.Location = new System.Drawing.Point(3, 3);
			this.lstOutput.Name = "lstOutput";
			this.lstOutput.Size = new System.Drawing.Size(649, 243);
			this.lstOutput.TabIndex = 0;
			this.lstOutput.UseCompatibleStateImageBehavior = false;
			this.lstOutput.View = System.Windows.Forms.View.Details;
			// 
			// colTime
			// 
			this.colTime.Text = "Time";
			this.colTime.Width = 129;
			// 
			// colStatus
			// 
			this.colStatus.Text = "Status";
			this.colStatus.Width = 99;
			// 
			// colOutcome
			// 
			this.colOutcome.Text = "Details";
			this.colOutcome.Width = 395;
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(304, 8);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(101, 23);
			this.btnConnect.TabIndex = 5;
			this.btnConnect.Text = "Test Connect";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnSendMessage
			// 
			this.btnSendMessage.Location = new System.Drawing.Point(411, 8);
			this.btnSendMessage.Name = "btnSendMessage";
			this.btnSendMessage.Size = new System.Drawing.Size(101, 23);
			this.btnSendMessage.TabIndex = 5;
			this.btnSendMessage.Text = "Send Message...";
			this.btnSendMessage.UseVisualStyleBackColor = true;
			this.btnSendMessage.Click += new System.EventHandler(this.btnSendMessage_Click);
			// 
			// btnProcessFile
			// 
			this.btnProcessFile.Location = new System.Drawing.Point(518, 8);
			this.btnProcessFile.Name = "btnProcessFile";
			this.btnProcessFile.Size = new System.Drawing.Size(101, 23);
			this.btnProcessFile.TabIndex = 5;
			this.btnProcessFile.Text = "Process File...";
			this.btnProcessFile.UseVisualStyleBackColor = true;
			this.btnProcessFile.Click += new System.EventHandler(this.btnProcessFile_Click);
			// 
			// tabOptions
			// 
			this.tabOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabOptions.Controls.Add(this.tpOutput);
			this.tabOptions.Controls.Add(this.tpLog);
			this.tabOptions.Controls.Add(this.tpAdvanced);
			this.tabOptions.Location = new System.Drawing.Point(12, 37);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.SelectedIndex = 0;
			this.tabOptions.Size = new System.Drawing.Size(663, 275);
			this.tabOptions.TabIndex = 6;
			// 
			// tpOutput
			// 
			this.tpOutput.Controls.Add(this.lstOutput);
			this.tpOutput.Location = new System.Drawing.Point(4, 22);
			this.tpOutput.Name = "tpOutput";
			this.tpOutput.Padding = new System.Windows.Forms.Padding(3);
			this.tpOutput.Size = new System.Drawing.Size(655, 249);
			this.tpOutput.TabIndex = 0;
			this.tpOutput.Text = "Results";
			this.tpOutput.UseVisualStyleBackColor = true;
			// 
			// tpLog
			// 
			this.tpLog.Controls.Add(this.txtLog);
			this.tpLog.Location = new System.Drawing.Point(4, 22);
			this.tpLog.Name = "tpLog";
			this.tpLog.Padding = new System.Windows.Forms.Padding(3);
			this.tpLog.Size = new System.Drawing.Size(655, 249);
			this.tpLog.TabIndex = 1;
			this.tpLog.Text = "Log";
			this.tpLog.UseVisualStyleBackColor = true;
			// 
			// txtLog
			// 
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLog.Location = new System.Drawing.Point(3, 3);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.Size = new System.Drawing.Size(649, 243);
			this.txtLog.TabIndex = 0;
			// 
			// tpAdvanced
			// 
			this.tpAdvanced.Controls.Add(this.chkMultiThread);
			this.tpAdvanced.Controls.Add(this.chkRequireFS);
			this.tpAdvanced.Controls.Add(this.chkSendChunks);
			this.tpAdvanced.Controls.Add(this.chkDisconnect);
			this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
			this.tpAdvanced.Name = "tpAdvanced";
			this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
			this.tpAdvanced.Size = new System.Drawing.Size(655, 249);
			this.tpAdvanced.TabIndex = 2;
			this.tpAdvanced.Text = "Advanced";
			this.tpAdvanced.UseVisualStyleBackColor = true;
			// 
			// chkRequireFS
			// 
			this.chkRequireFS.AutoSize = true;
			this.chkRequireFS.Location = new System.Drawing.Point(35, 64);
			this.chkRequireFS.Name = "chkRequireFS";
			this.chkRequireFS.Size = new System.Drawing.Size(179, 17);
			this.chkRequireFS.TabIndex = 0;
			this.chkRequireFS.Text = "Require File Seperator character";
			this.chkRequireFS.UseVisualStyleBackColor = true;
			// 
			// chkSendChunks
			// 
			this.chkSendChunks.AutoSize = true;
			this.chkSendChunks.Location = new System.Drawing.Point(35, 41);
			this.chkSendChunks.Name = "chkSendChunks";
			this.chkSendChunks.Size = new System.Drawing.Size(176, 17);
			this.chkSendChunks.TabIndex = 0;
			this.chkSendChunks.Text = "Send messages in small chunks";
			this.chkSendChunks.UseVisualStyleBackColor = true;
			// 
			// chkDisconnect
			// 
			this.chkDisconnect.AutoSize = true;
			this.chkDisconnect.Location = new System.Drawing.Point(35, 18);
			this.chkDisconnect.Name = "chkDisconnect";
			this.chkDisconnect.Size = new System.Drawing.Size(215, 17);
			this.chkDisconnect.TabIndex = 0;
			this.chkDisconnect.Text = "Connect/Disconnect on each message.";
			this.chkDisconnect.UseVisualStyleBackColor = true;
			// 
			// chkMultiThread
			// 
			this.chkMultiThread.AutoSize = true;
			this.chkMultiThread.Location = new System.Drawing.Point(35, 87);
			this.chkMultiThread.Name = "chkMultiThread";
			this.chkMultiThread.Size = new System.Drawing.Size(140, 17);
			this.chkMultiThread.TabIndex = 0;
			this.chkMultiThread.Text = "Multi-threaded operation";
			this.chkMultiThread.UseVisualStyleBackColor = true;
			// 
			// MessageSender
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(687, 324);
			this.Controls.Add(this.tabOptions);
			this.Controls.Add(this.btnProcessFile);
			this.Controls.Add(this.btnSendMessage);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this._lblPort);
			this.Controls.Add(this.txtIP);
			this.Controls.Add(this._lblIP);
			this.Name = "MessageSender";
			this.Text = "MessageSender";
			this.tabOptions.ResumeLayout(false);
			this.tpOutput.ResumeLayout(false);
			this.tpLog.ResumeLayout(false);
			this.tpLog.PerformLayout();
			this.tpAdvanced.ResumeLayout(false);
			this.tpAdvanced.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label _lblIP;
		private System.Windows.Forms.TextBox txtIP;
		private System.Windows.Forms.Label _lblPort;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.ListView lstOutput;
		private System.Windows.Forms.ColumnHeader colTime;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.ColumnHeader colOutcome;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Button btnSendMessage;
		private System.Windows.Forms.Button btnProcessFile;
		private System.Windows.Forms.TabControl tabOptions;
		private System.Windows.Forms.TabPage tpOutput;
		private System.Windows.Forms.TabPage tpLog;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.TabPage tpAdvanced;
		private System.Windows.Forms.CheckBox chkRequireFS;
		private System.Windows.Forms.CheckBox chkSendChunks;
		private System.Windows.Forms.CheckBox chkDisconnect;
		private System.Windows.Forms.CheckBox chkMultiThread;
	}
}
