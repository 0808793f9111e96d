namespace GalsaNex.Pharmacy.DataProvider.HL7.RX30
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
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.label1 = new System.Windows.Forms.Label();
         this.txtLocalIPAddress = new System.Windows.Forms.TextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.txtLocalPort = new System.Windows.Forms.TextBox();
         this.label3 = new System.Windows.Forms.Label();
         this.txtReorderIPAddress = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.txtReorderPort = new System.Windows.Forms.TextBox();
         this.label5 = new System.Windows.Forms.Label();
         this.txtMonitorFile = new System.Windows.Forms.TextBox();
         this.chkLogHL7 = new System.Windows.Forms.CheckBox();
         this.chkProcessBatches = new System.Windows.Forms.CheckBox();
         this.chkReportErrors = new System.Windows.Forms.CheckBox();
         this.btnIPLookup = new System.Windows.Forms.Button();
         this.btnSelectFile = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(12, 15);
         this.label1.Name = "label1";
         this.label1.Text = "Local IP Address:";
         // 
         // txtLocalIPAddress
         // 
         this.txtLocalIPAddress.Location = new System.Drawing.Point(130, 12);
         this.txtLocalIPAddress.Name = "txtLocalIPAddress";
         this.txtLocalIPAddress.Size = new System.Drawing.Size(150, 20);
         this.txtLocalIPAddress.TabIndex = 0;
         this.txtLocalIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
         this.txtLocalIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(12, 41);
         this.label2.Name = "label2";
         this.label2.Text = "Listen Port:";
         // 
         // txtLocalPort
         // 
         this.txtLocalPort.Location = new System.Drawing.Point(130, 38);
         this.txtLocalPort.Name = "txtLocalPort";
         this.txtLocalPort.Size = new System.Drawing.Size(150, 20);
         this.txtLocalPort.TabIndex = 1;
         this.txtLocalPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
         this.txtLocalPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(12, 67);
         this.label3.Name = "label3";
         this.label3.Text = "Reorder IP Address:";
         // 
         // txtReorderIPAddress
         // 
         this.txtReorderIPAddress.Location = new System.Drawing.Point(130, 64);
         this.txtReorderIPAddress.Name = "txtReorderIPAddress";
         this.txtReorderIPAddress.Size = new System.Drawing.Size(150, 20);
         this.txtReorderIPAddress.TabIndex = 2;
         this.txtReorderIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
         this.txtReorderIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(12, 93);
         this.label4.Name = "label4";
         this.label4.Text = "Reorder Port:";
         // 
         // txtReorderPort
         // 
         this.txtReorderPort.Location = new System.Drawing.Point(130, 90);
         this.txtReorderPort.Name = "txtReorderPort";
         this.txtReorderPort.Size = new System.Drawing.Size(150, 20);
         this.txtReorderPort.TabIndex = 3;
         this.txtReorderPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
         this.txtReorderPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Location = new System.Drawing.Point(12, 119);
         this.label5.Name = "label5";
         this.label5.Text = "Test Message File:";
         // 
         // txtMonitorFile
         // 
         this.txtMonitorFile.Location = new System.Drawing.Point(130, 116);
         this.txtMonitorFile.Name = "txtMonitorFile";
         this.txtMonitorFile.Size = new System.Drawing.Size(260, 20);
         this.txtMonitorFile.TabIndex = 4;
         this.txtMonitorFile.TextChanged += new System.EventHandler(this.OptionHasChanged);
         this.txtMonitorFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // chkLogHL7
         // 
         this.chkLogHL7.AutoSize = true;
         this.chkLogHL7.Location = new System.Drawing.Point(15, 142);
         this.chkLogHL7.Name = "chkLogHL7";
         this.chkLogHL7.TabIndex = 5;
         this.chkLogHL7.Text = "Log HL7 Messages";
         this.chkLogHL7.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
         this.chkLogHL7.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // chkProcessBatches
         // 
         this.chkProcessBatches.AutoSize = true;
         this.chkProcessBatches.Location = new System.Drawing.Point(15, 165);
         this.chkProcessBatches.Name = "chkProcessBatches";
         this.chkProcessBatches.TabIndex = 6;
         this.chkProcessBatches.Text = "Process Orders in Batches";
         this.chkProcessBatches.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
         this.chkProcessBatches.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // chkReportErrors
         // 
         this.chkReportErrors.AutoSize = true;
         this.chkReportErrors.Location = new System.Drawing.Point(15, 188);
         this.chkReportErrors.Name = "chkReportErrors";
         this.chkReportErrors.TabIndex = 7;
         this.chkReportErrors.Text = "Report Errors in Reply (AE)";
         this.chkReportErrors.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
         this.chkReportErrors.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
         // 
         // btnIPLookup
         // 
         this.btnIPLookup.Location = new System.Drawing.Point(286, 11);
         this.btnIPLookup.Name = "btnIPLookup";
         this.btnIPLookup.Size = new System.Drawing.Size(26, 22);
         this.btnIPLookup.Text = "...";
         this.btnIPLookup.Click += new System.EventHandler(this.btnIPLookup_Click);
         // 
         // btnSelectFile
         // 
         this.btnSelectFile.Location = new System.Drawing.Point(396, 115);
         this.btnSelectFile.Name = "btnSelectFile";
         this.btnSelectFile.Size = new System.Drawing.Size(26, 22);
         this.btnSelectFile.Text = "...";
         this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
         // 
         // ConfigurationPanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.label1);
         this.Controls.Add(this.txtLocalIPAddress);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.txtLocalPort);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.txtReorderIPAddress);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.txtReorderPort);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.txtMonitorFile);
         this.Controls.Add(this.chkLogHL7);
         this.Controls.Add(this.chkProcessBatches);
         this.Controls.Add(this.chkReportErrors);
         this.Controls.Add(this.btnIPLookup);
         this.Controls.Add(this.btnSelectFile);
         this.Name = "ConfigurationPanel";
         this.Size = new System.Drawing.Size(440, 220);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox txtLocalIPAddress;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.TextBox txtLocalPort;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.TextBox txtReorderIPAddress;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.TextBox txtReorderPort;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.TextBox txtMonitorFile;
      private System.Windows.Forms.CheckBox chkLogHL7;
      private System.Windows.Forms.CheckBox chkProcessBatches;
      private System.Windows.Forms.CheckBox chkReportErrors;
      private System.Windows.Forms.Button btnIPLookup;
      private System.Windows.Forms.Button btnSelectFile;
   }
}
