namespace GalsaNex.Pharmacy.DataProvider.HL7.PharmaServ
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
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.ckDcMatchingUniqueIdOnly = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this._lblMonitorFolder = new System.Windows.Forms.Label();
            this.chkTreatAsFullUpdates = new System.Windows.Forms.CheckBox();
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
            this.ckIgnoreFutureStartDates = new System.Windows.Forms.CheckBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.chkIncludeBed = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this._lblRoomNo = new System.Windows.Forms.Label();
            this.chkIncludeFloor = new System.Windows.Forms.CheckBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpScheds = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.hoaListEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.HOAListEditControl();
            this.tpCategories = new System.Windows.Forms.TabPage();
            this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckAllowOverwritingExisting = new System.Windows.Forms.CheckBox();
            this.tpAdvanced.SuspendLayout();
            this.tpConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).BeginInit();
            this.tpGeneral.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpScheds.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.ckAllowOverwritingExisting);
            this.tpAdvanced.Controls.Add(this.ckDcMatchingUniqueIdOnly);
            this.tpAdvanced.Controls.Add(this.label7);
            this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkTreatAsFullUpdates);
            this.tpAdvanced.Controls.Add(this.chkProcessBatches);
            this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkLogHL7);
            this.tpAdvanced.Controls.Add(this.btnSelectFile);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(580, 200);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // ckDcMatchingUniqueIdOnly
            // 
            this.ckDcMatchingUniqueIdOnly.AutoSize = true;
            this.ckDcMatchingUniqueIdOnly.Location = new System.Drawing.Point(124, 108);
            this.ckDcMatchingUniqueIdOnly.Name = "ckDcMatchingUniqueIdOnly";
            this.ckDcMatchingUniqueIdOnly.Size = new System.Drawing.Size(293, 17);
            this.ckDcMatchingUniqueIdOnly.TabIndex = 37;
            this.ckDcMatchingUniqueIdOnly.Text = "Only DC an order if the UniqueID/RX number is matched";
            this.toolTip1.SetToolTip(this.ckDcMatchingUniqueIdOnly, resources.GetString("ckDcMatchingUniqueIdOnly.ToolTip"));
            this.ckDcMatchingUniqueIdOnly.UseVisualStyleBackColor = true;
            this.ckDcMatchingUniqueIdOnly.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckDcMatchingUniqueIdOnly.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label7.Location = new System.Drawing.Point(312, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(230, 26);
            this.label7.TabIndex = 36;
            this.label7.Text = "WARNING:  You MUST select BATCH MODE \r\nprocessing in Pharmaserv to use this optio" +
    "n.";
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
            // chkTreatAsFullUpdates
            // 
            this.chkTreatAsFullUpdates.AutoSize = true;
            this.chkTreatAsFullUpdates.Enabled = false;
            this.chkTreatAsFullUpdates.Location = new System.Drawing.Point(138, 85);
            this.chkTreatAsFullUpdates.Name = "chkTreatAsFullUpdates";
            this.chkTreatAsFullUpdates.Size = new System.Drawing.Size(168, 17);
            this.chkTreatAsFullUpdates.TabIndex = 35;
            this.chkTreatAsFullUpdates.Text = "Treat batches as Full Updates";
            this.toolTip1.SetToolTip(this.chkTreatAsFullUpdates, "When enabled, this will treat the batch as a full update for each patient, and mis" +
        "sing orders will be DC\'d in GalsaNex");
            this.chkTreatAsFullUpdates.UseVisualStyleBackColor = true;
            this.chkTreatAsFullUpdates.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkTreatAsFullUpdates.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
            this.txtMonitorFolder.Size = new System.Drawing.Size(420, 20);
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
            this.btnSelectFile.Location = new System.Drawing.Point(550, 11);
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
            this.tpConnection.Size = new System.Drawing.Size(580, 309);
            this.tpConnection.TabIndex = 1;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // picIPLookup
            // 
            this.picIPLookup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picIPLookup.Image = ((System.Drawing.Image)(resources.GetObject("picIPLookup.Image")));
            this.picIPLookup.Location = new System.Drawing.Point(259, 21);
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
            this.label2.Size = new System.Drawing.Size(145, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Pharmacy Server IP Address:";
            // 
            // txtRemoteServerPort
            // 
            this.txtRemoteServerPort.Location = new System.Drawing.Point(324, 56);
            this.txtRemoteServerPort.Name = "txtRemoteServerPort";
            this.txtRemoteServerPort.Size = new System.Drawing.Size(43, 20);
            this.txtRemoteServerPort.TabIndex = 27;
            this.txtRemoteServerPort.Text = "6002";
            this.txtRemoteServerPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRemoteServerPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtRemoteServerIP
            // 
            this.txtRemoteServerIP.Location = new System.Drawing.Point(175, 56);
            this.txtRemoteServerIP.Name = "txtRemoteServerIP";
            this.txtRemoteServerIP.Size = new System.Drawing.Size(84, 20);
            this.txtRemoteServerIP.TabIndex = 30;
            this.txtRemoteServerIP.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRemoteServerIP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtLocalPort
            // 
            this.txtLocalPort.Location = new System.Drawing.Point(324, 23);
            this.txtLocalPort.Name = "txtLocalPort";
            this.txtLocalPort.Size = new System.Drawing.Size(43, 20);
            this.txtLocalPort.TabIndex = 7;
            this.txtLocalPort.Text = "6002";
            this.txtLocalPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtLocalPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtLocalIPAddress
            // 
            this.txtLocalIPAddress.Location = new System.Drawing.Point(175, 23);
            this.txtLocalIPAddress.Name = "txtLocalIPAddress";
            this.txtLocalIPAddress.Size = new System.Drawing.Size(84, 20);
            this.txtLocalIPAddress.TabIndex = 26;
            this.txtLocalIPAddress.Text = "localhost";
            this.toolTip1.SetToolTip(this.txtLocalIPAddress, "IP Address for computer that is running the GalsaNex interface service.");
            this.txtLocalIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtLocalIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(289, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Port:";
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
            this.label1.Location = new System.Drawing.Point(289, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Port:";
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ckIgnoreFutureStartDates);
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
            this.tpGeneral.Size = new System.Drawing.Size(580, 309);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // ckIgnoreFutureStartDates
            // 
            this.ckIgnoreFutureStartDates.AutoSize = true;
            this.ckIgnoreFutureStartDates.Location = new System.Drawing.Point(9, 65);
            this.ckIgnoreFutureStartDates.Name = "ckIgnoreFutureStartDates";
            this.ckIgnoreFutureStartDates.Size = new System.Drawing.Size(138, 17);
            this.ckIgnoreFutureStartDates.TabIndex = 40;
            this.ckIgnoreFutureStartDates.Text = "Ignore future start dates";
            this.toolTip1.SetToolTip(this.ckIgnoreFutureStartDates, resources.GetString("ckIgnoreFutureStartDates.ToolTip"));
            this.ckIgnoreFutureStartDates.UseVisualStyleBackColor = true;
            this.ckIgnoreFutureStartDates.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckIgnoreFutureStartDates.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
            this.chkIncludeBed.CheckStateChanged += new System.EventHandler(this.OptionHasChanged);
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
            this.chkIncludeFloor.CheckStateChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeFloor.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tpGeneral);
            this.tabMain.Controls.Add(this.tpConnection);
            this.tabMain.Controls.Add(this.tpScheds);
            this.tabMain.Controls.Add(this.tpCategories);
            this.tabMain.Controls.Add(this.tpAdvanced);
            this.tabMain.Location = new System.Drawing.Point(3, 3);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(588, 226);
            this.tabMain.TabIndex = 36;
            // 
            // tpScheds
            // 
            this.tpScheds.Controls.Add(this.label5);
            this.tpScheds.Controls.Add(this.label6);
            this.tpScheds.Controls.Add(this.hoaListEditControl1);
            this.tpScheds.Location = new System.Drawing.Point(4, 22);
            this.tpScheds.Name = "tpScheds";
            this.tpScheds.Padding = new System.Windows.Forms.Padding(3);
            this.tpScheds.Size = new System.Drawing.Size(580, 309);
            this.tpScheds.TabIndex = 5;
            this.tpScheds.Text = "Schedules";
            this.tpScheds.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(118, 91);
            this.label5.TabIndex = 19;
            this.label5.Text = "QD - Daily\r\nQW - Weekly\r\nQM - Monthly\r\nQOD - Every Other Day\r\nQ#D - Every # Days" +
    "\r\nQ#W - Every # Weeks\r\nQ#M - Every # Month";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Built-In:";
            // 
            // hoaListEditControl1
            // 
            this.hoaListEditControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hoaListEditControl1.Location = new System.Drawing.Point(138, 6);
            this.hoaListEditControl1.Name = "hoaListEditControl1";
            this.hoaListEditControl1.Size = new System.Drawing.Size(436, 297);
            this.hoaListEditControl1.TabIndex = 13;
            // 
            // tpCategories
            // 
            this.tpCategories.Controls.Add(this.categoryCodesEditControl1);
            this.tpCategories.Location = new System.Drawing.Point(4, 22);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Padding = new System.Windows.Forms.Padding(3);
            this.tpCategories.Size = new System.Drawing.Size(580, 474);
            this.tpCategories.TabIndex = 2;
            this.tpCategories.Text = "Categories";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // categoryCodesEditControl1
            // 
            this.categoryCodesEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryCodesEditControl1.Location = new System.Drawing.Point(3, 3);
            this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
            this.categoryCodesEditControl1.Size = new System.Drawing.Size(574, 468);
            this.categoryCodesEditControl1.TabIndex = 0;
            // 
            // ckAllowOverwritingExisting
            // 
            this.ckAllowOverwritingExisting.AutoSize = true;
            this.ckAllowOverwritingExisting.Location = new System.Drawing.Point(124, 131);
            this.ckAllowOverwritingExisting.Name = "ckAllowOverwritingExisting";
            this.ckAllowOverwritingExisting.Size = new System.Drawing.Size(276, 17);
            this.ckAllowOverwritingExisting.TabIndex = 38;
            this.ckAllowOverwritingExisting.Text = "Allow Smartflip to return orders with Future End Dates";
            this.toolTip1.SetToolTip(this.ckAllowOverwritingExisting, resources.GetString("ckAllowOverwritingExisting.ToolTip"));
            this.ckAllowOverwritingExisting.UseVisualStyleBackColor = true;
            this.ckAllowOverwritingExisting.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckAllowOverwritingExisting.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(594, 252);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).EndInit();
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tpScheds.ResumeLayout(false);
            this.tpScheds.PerformLayout();
            this.tpCategories.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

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
        private GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picIPLookup;
        private System.Windows.Forms.TabPage tpScheds;
        private GalsaNex.Pharmacy.DataInterface.UserControls.HOAListEditControl hoaListEditControl1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkTreatAsFullUpdates;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox ckIgnoreFutureStartDates;
        private System.Windows.Forms.CheckBox ckDcMatchingUniqueIdOnly;
        private System.Windows.Forms.CheckBox ckAllowOverwritingExisting;

    }
}
