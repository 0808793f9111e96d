namespace GalsaNex.Pharmacy.DataProvider.HL7.RNA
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPanel));
            this.btnRemoveHOA = new System.Windows.Forms.Button();
            this.btnEditHOA = new System.Windows.Forms.Button();
            this.btnAddHOA = new System.Windows.Forms.Button();
            this.lstHOASchedules = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chkAllowAdminTimeCodes = new System.Windows.Forms.CheckBox();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this._lblMonitorFolder = new System.Windows.Forms.Label();
            this.chkProcessBatches = new System.Windows.Forms.CheckBox();
            this.txtMonitorFolder = new System.Windows.Forms.TextBox();
            this.chkLogHL7 = new System.Windows.Forms.CheckBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.picIPLookup = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRemoteServerPort = new System.Windows.Forms.TextBox();
            this.txtRemoteServerIP = new System.Windows.Forms.TextBox();
            this.txtLocalPort = new System.Windows.Forms.TextBox();
            this.txtLocalIPAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.chkIncludeBed = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this._lblRoomNo = new System.Windows.Forms.Label();
            this.chkIncludeFloor = new System.Windows.Forms.CheckBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpCategories = new System.Windows.Forms.TabPage();
            this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
            this.tpSchedules = new System.Windows.Forms.TabPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tpAdvanced.SuspendLayout();
            this.tpConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).BeginInit();
            this.tpGeneral.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.tpSchedules.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemoveHOA
            // 
            this.btnRemoveHOA.Location = new System.Drawing.Point(463, 108);
            this.btnRemoveHOA.Name = "btnRemoveHOA";
            this.btnRemoveHOA.Size = new System.Drawing.Size(75, 24);
            this.btnRemoveHOA.TabIndex = 30;
            this.btnRemoveHOA.Text = "Remove";
            this.btnRemoveHOA.UseVisualStyleBackColor = true;
            // 
            // btnEditHOA
            // 
            this.btnEditHOA.Location = new System.Drawing.Point(463, 36);
            this.btnEditHOA.Name = "btnEditHOA";
            this.btnEditHOA.Size = new System.Drawing.Size(75, 24);
            this.btnEditHOA.TabIndex = 29;
            this.btnEditHOA.Text = "Edit...";
            this.btnEditHOA.UseVisualStyleBackColor = true;
            // 
            // btnAddHOA
            // 
            this.btnAddHOA.Location = new System.Drawing.Point(463, 10);
            this.btnAddHOA.Name = "btnAddHOA";
            this.btnAddHOA.Size = new System.Drawing.Size(75, 24);
            this.btnAddHOA.TabIndex = 28;
            this.btnAddHOA.Text = "Add...";
            this.btnAddHOA.UseVisualStyleBackColor = true;
            // 
            // lstHOASchedules
            // 
            this.lstHOASchedules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstHOASchedules.FormattingEnabled = true;
            this.lstHOASchedules.Location = new System.Drawing.Point(338, 11);
            this.lstHOASchedules.Name = "lstHOASchedules";
            this.lstHOASchedules.Size = new System.Drawing.Size(120, 82);
            this.lstHOASchedules.Sorted = true;
            this.lstHOASchedules.TabIndex = 27;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(286, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Custom:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(65, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(118, 91);
            this.label6.TabIndex = 25;
            this.label6.Text = "QD - Daily\r\nQW - Weekly\r\nQM - Monthly\r\nQOD - Every Other Day\r\nQ#D - Every # Days\r\nQ#W" +
    " - Every # Weeks\r\nQ#M - Every # Month";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Built-In:";
            // 
            // chkAllowAdminTimeCodes
            // 
            this.chkAllowAdminTimeCodes.AutoSize = true;
            this.chkAllowAdminTimeCodes.Location = new System.Drawing.Point(16, 121);
            this.chkAllowAdminTimeCodes.Name = "chkAllowAdminTimeCodes";
            this.chkAllowAdminTimeCodes.Size = new System.Drawing.Size(269, 17);
            this.chkAllowAdminTimeCodes.TabIndex = 31;
            this.chkAllowAdminTimeCodes.Text = "Look for Built-in HOA codes in Admin Times as well.";
            this.chkAllowAdminTimeCodes.UseVisualStyleBackColor = true;
            this.chkAllowAdminTimeCodes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkProcessBatches);
            this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkLogHL7);
            this.tpAdvanced.Controls.Add(this.btnSelectFile);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(561, 145);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // _lblMonitorFolder
            // 
            this._lblMonitorFolder.AutoSize = true;
            this._lblMonitorFolder.Location = new System.Drawing.Point(3, 16);
            this._lblMonitorFolder.Name = "_lblMonitorFolder";
            this._lblMonitorFolder.Size = new System.Drawing.Size(104, 13);
            this._lblMonitorFolder.TabIndex = 3;
            this._lblMonitorFolder.Text = "Test Messaging File:";
            // 
            // chkProcessBatches
            // 
            this.chkProcessBatches.AutoSize = true;
            this.chkProcessBatches.Location = new System.Drawing.Point(124, 62);
            this.chkProcessBatches.Name = "chkProcessBatches";
            this.chkProcessBatches.Size = new System.Drawing.Size(169, 17);
            this.chkProcessBatches.TabIndex = 35;
            this.chkProcessBatches.Text = "Process messages in batches.";
            this.chkProcessBatches.UseVisualStyleBackColor = true;
            this.chkProcessBatches.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkProcessBatches.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtMonitorFolder
            // 
            this.txtMonitorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMonitorFolder.Location = new System.Drawing.Point(124, 13);
            this.txtMonitorFolder.Name = "txtMonitorFolder";
            this.txtMonitorFolder.Size = new System.Drawing.Size(401, 20);
            this.txtMonitorFolder.TabIndex = 8;
            this.txtMonitorFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMonitorFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkLogHL7
            // 
            this.chkLogHL7.AutoSize = true;
            this.chkLogHL7.Location = new System.Drawing.Point(124, 39);
            this.chkLogHL7.Name = "chkLogHL7";
            this.chkLogHL7.Size = new System.Drawing.Size(117, 17);
            this.chkLogHL7.TabIndex = 34;
            this.chkLogHL7.Text = "Log HL7 messages";
            this.chkLogHL7.UseVisualStyleBackColor = true;
            this.chkLogHL7.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkLogHL7.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.Location = new System.Drawing.Point(531, 11);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(24, 23);
            this.btnSelectFile.TabIndex = 20;
            this.btnSelectFile.Text = "...";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnPickMonitorDir_Click);
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this.picIPLookup);
            this.tpConnection.Controls.Add(this.label2);
            this.tpConnection.Controls.Add(this.txtRemoteServerPort);
            this.tpConnection.Controls.Add(this.txtRemoteServerIP);
            this.tpConnection.Controls.Add(this.txtLocalPort);
            this.tpConnection.Controls.Add(this.txtLocalIPAddress);
            this.tpConnection.Controls.Add(this.label3);
            this.tpConnection.Controls.Add(this.label4);
            this.tpConnection.Controls.Add(this.label1);
            this.tpConnection.Location = new System.Drawing.Point(4, 22);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnection.Size = new System.Drawing.Size(561, 145);
            this.tpConnection.TabIndex = 1;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // picIPLookup
            // 
            this.picIPLookup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picIPLookup.Image = ((System.Drawing.Image)(resources.GetObject("picIPLookup.Image")));
            this.picIPLookup.Location = new System.Drawing.Point(264, 21);
            this.picIPLookup.Name = "picIPLookup";
            this.picIPLookup.Size = new System.Drawing.Size(25, 24);
            this.picIPLookup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picIPLookup.TabIndex = 32;
            this.picIPLookup.TabStop = false;
            this.toolTip1.SetToolTip(this.picIPLookup, "Lookup IP Address for this computer.");
            this.picIPLookup.Click += new System.EventHandler(this.picIPLookup_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "RNA Server IP Address:";
            this.label2.Visible = false;
            // 
            // txtRemoteServerPort
            // 
            this.txtRemoteServerPort.Location = new System.Drawing.Point(328, 56);
            this.txtRemoteServerPort.Name = "txtRemoteServerPort";
            this.txtRemoteServerPort.Size = new System.Drawing.Size(43, 20);
            this.txtRemoteServerPort.TabIndex = 27;
            this.txtRemoteServerPort.Text = "6002";
            this.txtRemoteServerPort.Visible = false;
            this.txtRemoteServerPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRemoteServerPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtRemoteServerIP
            // 
            this.txtRemoteServerIP.Location = new System.Drawing.Point(172, 56);
            this.txtRemoteServerIP.Name = "txtRemoteServerIP";
            this.txtRemoteServerIP.Size = new System.Drawing.Size(86, 20);
            this.txtRemoteServerIP.TabIndex = 30;
            this.txtRemoteServerIP.Visible = false;
            this.txtRemoteServerIP.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRemoteServerIP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtLocalPort
            // 
            this.txtLocalPort.Location = new System.Drawing.Point(328, 23);
            this.txtLocalPort.Name = "txtLocalPort";
            this.txtLocalPort.Size = new System.Drawing.Size(43, 20);
            this.txtLocalPort.TabIndex = 7;
            this.txtLocalPort.Text = "6002";
            this.txtLocalPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtLocalPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtLocalIPAddress
            // 
            this.txtLocalIPAddress.Location = new System.Drawing.Point(172, 23);
            this.txtLocalIPAddress.Name = "txtLocalIPAddress";
            this.txtLocalIPAddress.Size = new System.Drawing.Size(86, 20);
            this.txtLocalIPAddress.TabIndex = 26;
            this.txtLocalIPAddress.Text = "localhost";
            this.toolTip1.SetToolTip(this.txtLocalIPAddress, "IP Address for computer that is running the GalsaNex interface service.");
            this.txtLocalIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtLocalIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(293, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Port:";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "GalsaNex Service IP Address:";
            this.toolTip1.SetToolTip(this.label4, "IP Address for computer that is running the GalsaNex interface service.");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(293, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Port:";
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.radioButton3);
            this.tpGeneral.Controls.Add(this.radioButton2);
            this.tpGeneral.Controls.Add(this.radioButton1);
            this.tpGeneral.Controls.Add(this.chkIncludeBed);
            this.tpGeneral.Controls.Add(this.label8);
            this.tpGeneral.Controls.Add(this._lblRoomNo);
            this.tpGeneral.Controls.Add(this.chkIncludeFloor);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(561, 145);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(304, 41);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(101, 17);
            this.radioButton3.TabIndex = 39;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Internal Order Id";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Visible = false;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(217, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(80, 17);
            this.radioButton2.TabIndex = 39;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "RX Number";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(119, 42);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(87, 17);
            this.radioButton1.TabIndex = 39;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Barcode field";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // chkIncludeBed
            // 
            this.chkIncludeBed.AutoSize = true;
            this.chkIncludeBed.Location = new System.Drawing.Point(217, 15);
            this.chkIncludeBed.Name = "chkIncludeBed";
            this.chkIncludeBed.Size = new System.Drawing.Size(45, 17);
            this.chkIncludeBed.TabIndex = 38;
            this.chkIncludeBed.Text = "Bed";
            this.chkIncludeBed.UseVisualStyleBackColor = true;
            this.chkIncludeBed.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeBed.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "For Barcode, use:";
            this.label8.Visible = false;
            // 
            // _lblRoomNo
            // 
            this._lblRoomNo.AutoSize = true;
            this._lblRoomNo.Location = new System.Drawing.Point(6, 15);
            this._lblRoomNo.Name = "_lblRoomNo";
            this._lblRoomNo.Size = new System.Drawing.Size(139, 13);
            this._lblRoomNo.TabIndex = 37;
            this._lblRoomNo.Text = "For Room Number, include: ";
            // 
            // chkIncludeFloor
            // 
            this.chkIncludeFloor.AutoSize = true;
            this.chkIncludeFloor.Location = new System.Drawing.Point(151, 15);
            this.chkIncludeFloor.Name = "chkIncludeFloor";
            this.chkIncludeFloor.Size = new System.Drawing.Size(49, 17);
            this.chkIncludeFloor.TabIndex = 36;
            this.chkIncludeFloor.Text = "Floor";
            this.chkIncludeFloor.UseVisualStyleBackColor = true;
            this.chkIncludeFloor.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeFloor.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tpGeneral);
            this.tabMain.Controls.Add(this.tpConnection);
            this.tabMain.Controls.Add(this.tpCategories);
            this.tabMain.Controls.Add(this.tpSchedules);
            this.tabMain.Controls.Add(this.tpAdvanced);
            this.tabMain.Location = new System.Drawing.Point(3, 3);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(569, 171);
            this.tabMain.TabIndex = 36;
            // 
            // tpCategories
            // 
            this.tpCategories.Controls.Add(this.categoryCodesEditControl1);
            this.tpCategories.Location = new System.Drawing.Point(4, 22);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Padding = new System.Windows.Forms.Padding(3);
            this.tpCategories.Size = new System.Drawing.Size(561, 145);
            this.tpCategories.TabIndex = 2;
            this.tpCategories.Text = "Categories";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // categoryCodesEditControl1
            // 
            this.categoryCodesEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryCodesEditControl1.Location = new System.Drawing.Point(3, 3);
            this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
            this.categoryCodesEditControl1.Size = new System.Drawing.Size(555, 139);
            this.categoryCodesEditControl1.TabIndex = 0;
            this.categoryCodesEditControl1.DataChanged += new System.EventHandler(this.categoryCodesEditControl1_DataChanged);
            // 
            // tpSchedules
            // 
            this.tpSchedules.Controls.Add(this.btnRemoveHOA);
            this.tpSchedules.Controls.Add(this.btnEditHOA);
            this.tpSchedules.Controls.Add(this.btnAddHOA);
            this.tpSchedules.Controls.Add(this.lstHOASchedules);
            this.tpSchedules.Controls.Add(this.label5);
            this.tpSchedules.Controls.Add(this.label6);
            this.tpSchedules.Controls.Add(this.label7);
            this.tpSchedules.Controls.Add(this.chkAllowAdminTimeCodes);
            this.tpSchedules.Location = new System.Drawing.Point(4, 22);
            this.tpSchedules.Name = "tpSchedules";
            this.tpSchedules.Padding = new System.Windows.Forms.Padding(3);
            this.tpSchedules.Size = new System.Drawing.Size(561, 145);
            this.tpSchedules.TabIndex = 4;
            this.tpSchedules.Text = "Schedules";
            this.tpSchedules.UseVisualStyleBackColor = true;
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(575, 177);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).EndInit();
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tpCategories.ResumeLayout(false);
            this.tpSchedules.ResumeLayout(false);
            this.tpSchedules.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRemoveHOA;
        private System.Windows.Forms.Button btnEditHOA;
        private System.Windows.Forms.Button btnAddHOA;
        private System.Windows.Forms.ListBox lstHOASchedules;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkAllowAdminTimeCodes;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.Label _lblMonitorFolder;
        private System.Windows.Forms.CheckBox chkProcessBatches;
        private System.Windows.Forms.TextBox txtMonitorFolder;
        private System.Windows.Forms.CheckBox chkLogHL7;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.TabPage tpConnection;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRemoteServerPort;
        private System.Windows.Forms.TextBox txtRemoteServerIP;
        private System.Windows.Forms.TextBox txtLocalPort;
        private System.Windows.Forms.TextBox txtLocalIPAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.CheckBox chkIncludeBed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label _lblRoomNo;
        private System.Windows.Forms.CheckBox chkIncludeFloor;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpCategories;
        private DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
        private System.Windows.Forms.TabPage tpSchedules;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picIPLookup;


    }
}
