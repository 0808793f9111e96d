namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra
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
            this._lblRoomNo = new System.Windows.Forms.Label();
            this.rbBarcodeUseRxNumber = new System.Windows.Forms.RadioButton();
            this.chkLogHL7 = new System.Windows.Forms.CheckBox();
            this.chkProcessBatches = new System.Windows.Forms.CheckBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtPharmStoreName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPharmNPI = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPharmNCPDPID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkUseNCPDP = new System.Windows.Forms.CheckBox();
            this.rbBarcodeUseInternalOrderId = new System.Windows.Forms.RadioButton();
            this.chkIncludeBed = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkIncludeFloor = new System.Windows.Forms.CheckBox();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.chkWriteUploadsToDisk = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWSPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWebServiceURL = new System.Windows.Forms.TextBox();
            this.txtWSUsername = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tpCategories = new System.Windows.Forms.TabPage();
            this.lvwCategoryNames = new System.Windows.Forms.ListView();
            this.colCategoryId = new System.Windows.Forms.ColumnHeader();
            this.colCategoryName = new System.Windows.Forms.ColumnHeader();
            this.colImportType = new System.Windows.Forms.ColumnHeader();
            this.colGroupItems = new System.Windows.Forms.ColumnHeader();
            this.colMedPass = new System.Windows.Forms.ColumnHeader();
            this.colMAR = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.tpSchedules = new System.Windows.Forms.TabPage();
            this.hoaListEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.HOAListEditControl();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.chkIgnoreOldRx = new System.Windows.Forms.CheckBox();
            this.btnGenBatchFile = new System.Windows.Forms.Button();
            this._lblMonitorFolder = new System.Windows.Forms.Label();
            this.chkIgnoreRxDecimal = new System.Windows.Forms.CheckBox();
            this.chkTrimDecimalFromOld = new System.Windows.Forms.CheckBox();
            this.txtMonitorFolder = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtListenIPAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtListenPort = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpConnection.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.tpSchedules.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.SuspendLayout();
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
            // txtListenPort
            // 
            this.txtListenPort.AcceptsReturn = true;
            this.txtListenPort.Location = new System.Drawing.Point(317, 23);
            this.txtListenPort.Name = "txtListenPort";
            this.txtListenPort.Size = new System.Drawing.Size(43, 20);
            this.txtListenPort.TabIndex = 7;
            this.txtListenPort.Text = "6002";
            this.txtListenPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtListenPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtMonitorFolder
            // 
            this.txtMonitorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMonitorFolder.Location = new System.Drawing.Point(124, 13);
            this.txtMonitorFolder.Name = "txtMonitorFolder";
            this.txtMonitorFolder.Size = new System.Drawing.Size(404, 20);
            this.txtMonitorFolder.TabIndex = 8;
            this.txtMonitorFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMonitorFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.Location = new System.Drawing.Point(534, 11);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(24, 23);
            this.btnSelectFile.TabIndex = 20;
            this.btnSelectFile.Text = "...";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnPickMonitorDir_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(282, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Port:";
            // 
            // txtListenIPAddress
            // 
            this.txtListenIPAddress.AcceptsReturn = true;
            this.txtListenIPAddress.Location = new System.Drawing.Point(180, 23);
            this.txtListenIPAddress.Name = "txtListenIPAddress";
            this.txtListenIPAddress.Size = new System.Drawing.Size(96, 20);
            this.txtListenIPAddress.TabIndex = 26;
            this.txtListenIPAddress.Text = "localhost";
            this.txtListenIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtListenIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "GalsaNex Service IP Address:";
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
            this.tabMain.Size = new System.Drawing.Size(572, 272);
            this.tabMain.TabIndex = 36;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBox1);
            this.tpGeneral.Controls.Add(this.rbBarcodeUseInternalOrderId);
            this.tpGeneral.Controls.Add(this.rbBarcodeUseRxNumber);
            this.tpGeneral.Controls.Add(this.chkIncludeBed);
            this.tpGeneral.Controls.Add(this.label8);
            this.tpGeneral.Controls.Add(this._lblRoomNo);
            this.tpGeneral.Controls.Add(this.chkIncludeFloor);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(564, 246);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtPharmStoreName);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtPharmNPI);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtPharmNCPDPID);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.chkUseNCPDP);
            this.groupBox1.Location = new System.Drawing.Point(9, 77);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(396, 141);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "NCPDP";
            // 
            // txtPharmStoreName
            // 
            this.txtPharmStoreName.Location = new System.Drawing.Point(128, 88);
            this.txtPharmStoreName.Name = "txtPharmStoreName";
            this.txtPharmStoreName.Size = new System.Drawing.Size(139, 20);
            this.txtPharmStoreName.TabIndex = 28;
            this.toolTip1.SetToolTip(this.txtPharmStoreName, "Enter your registered Pharmacy Store Name");
            this.txtPharmStoreName.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmStoreName.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 91);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(113, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Pharmacy Store Name";
            // 
            // txtPharmNPI
            // 
            this.txtPharmNPI.Location = new System.Drawing.Point(128, 62);
            this.txtPharmNPI.Name = "txtPharmNPI";
            this.txtPharmNPI.Size = new System.Drawing.Size(139, 20);
            this.txtPharmNPI.TabIndex = 26;
            this.toolTip1.SetToolTip(this.txtPharmNPI, "Enter your registered National Provider ID");
            this.txtPharmNPI.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmNPI.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Pharmacy NPI";
            // 
            // txtPharmNCPDPID
            // 
            this.txtPharmNCPDPID.Location = new System.Drawing.Point(128, 36);
            this.txtPharmNCPDPID.Name = "txtPharmNCPDPID";
            this.txtPharmNCPDPID.Size = new System.Drawing.Size(139, 20);
            this.txtPharmNCPDPID.TabIndex = 24;
            this.toolTip1.SetToolTip(this.txtPharmNCPDPID, "Registered NCPDP ID");
            this.txtPharmNCPDPID.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmNCPDPID.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Pharmacy NCPDP ID";
            // 
            // chkUseNCPDP
            // 
            this.chkUseNCPDP.AutoSize = true;
            this.chkUseNCPDP.Location = new System.Drawing.Point(128, 13);
            this.chkUseNCPDP.Name = "chkUseNCPDP";
            this.chkUseNCPDP.Size = new System.Drawing.Size(85, 17);
            this.chkUseNCPDP.TabIndex = 36;
            this.chkUseNCPDP.Text = "Use NCPDP";
            this.toolTip1.SetToolTip(this.chkUseNCPDP, "Utilize National Council for Prescription Drug Programs");
            this.chkUseNCPDP.UseVisualStyleBackColor = true;
            this.chkUseNCPDP.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseNCPDP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // rbBarcodeUseInternalOrderId
            // 
            this.rbBarcodeUseInternalOrderId.AutoSize = true;
            this.rbBarcodeUseInternalOrderId.Location = new System.Drawing.Point(238, 39);
            this.rbBarcodeUseInternalOrderId.Name = "rbBarcodeUseInternalOrderId";
            this.rbBarcodeUseInternalOrderId.Size = new System.Drawing.Size(101, 17);
            this.rbBarcodeUseInternalOrderId.TabIndex = 39;
            this.rbBarcodeUseInternalOrderId.TabStop = true;
            this.rbBarcodeUseInternalOrderId.Text = "Internal Order Id";
            this.toolTip1.SetToolTip(this.rbBarcodeUseInternalOrderId, "Use the pharmacy assigned Unique ID order value for the barcode. This value does " +
        "not change over time.");
            this.rbBarcodeUseInternalOrderId.UseVisualStyleBackColor = true;
            this.rbBarcodeUseInternalOrderId.Visible = false;
            this.rbBarcodeUseInternalOrderId.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.rbBarcodeUseInternalOrderId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // rbBarcodeUseRxNumber
            // 
            this.rbBarcodeUseRxNumber.AutoSize = true;
            this.rbBarcodeUseRxNumber.Location = new System.Drawing.Point(151, 40);
            this.rbBarcodeUseRxNumber.Name = "rbBarcodeUseRxNumber";
            this.rbBarcodeUseRxNumber.Size = new System.Drawing.Size(80, 17);
            this.rbBarcodeUseRxNumber.TabIndex = 39;
            this.rbBarcodeUseRxNumber.TabStop = true;
            this.rbBarcodeUseRxNumber.Text = "RX Number";
            this.toolTip1.SetToolTip(this.rbBarcodeUseRxNumber, "Use the RX number for the barcode value");
            this.rbBarcodeUseRxNumber.UseVisualStyleBackColor = true;
            this.rbBarcodeUseRxNumber.Visible = false;
            this.rbBarcodeUseRxNumber.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.rbBarcodeUseRxNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeBed
            // 
            this.chkIncludeBed.AutoSize = true;
            this.chkIncludeBed.Location = new System.Drawing.Point(217, 15);
            this.chkIncludeBed.Name = "chkIncludeBed";
            this.chkIncludeBed.Size = new System.Drawing.Size(45, 17);
            this.chkIncludeBed.TabIndex = 38;
            this.chkIncludeBed.Text = "Bed";
            this.toolTip1.SetToolTip(this.chkIncludeBed, "Include the bed number when assigning the room number");
            this.chkIncludeBed.UseVisualStyleBackColor = true;
            this.chkIncludeBed.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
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
            this.toolTip1.SetToolTip(this.chkIncludeFloor, "Include the Floor value when assigning the room number");
            this.chkIncludeFloor.UseVisualStyleBackColor = true;
            this.chkIncludeFloor.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this.chkWriteUploadsToDisk);
            this.tpConnection.Controls.Add(this.btnTest);
            this.tpConnection.Controls.Add(this.label2);
            this.tpConnection.Controls.Add(this.txtWSPassword);
            this.tpConnection.Controls.Add(this.label3);
            this.tpConnection.Controls.Add(this.txtWebServiceURL);
            this.tpConnection.Controls.Add(this.label4);
            this.tpConnection.Controls.Add(this.txtWSUsername);
            this.tpConnection.Controls.Add(this.label5);
            this.tpConnection.Controls.Add(this.txtListenPort);
            this.tpConnection.Controls.Add(this.label1);
            this.tpConnection.Controls.Add(this.txtListenIPAddress);
            this.tpConnection.Location = new System.Drawing.Point(4, 22);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnection.Size = new System.Drawing.Size(564, 246);
            this.tpConnection.TabIndex = 1;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // chkWriteUploadsToDisk
            // 
            this.chkWriteUploadsToDisk.AutoSize = true;
            this.chkWriteUploadsToDisk.Location = new System.Drawing.Point(180, 140);
            this.chkWriteUploadsToDisk.Name = "chkWriteUploadsToDisk";
            this.chkWriteUploadsToDisk.Size = new System.Drawing.Size(225, 17);
            this.chkWriteUploadsToDisk.TabIndex = 35;
            this.chkWriteUploadsToDisk.Text = "Write upload messages to disk (for testing)";
            this.chkWriteUploadsToDisk.UseVisualStyleBackColor = true;
            this.chkWriteUploadsToDisk.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkWriteUploadsToDisk.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(394, 23);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 31;
            this.btnTest.Text = "Send Msg";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Eldetra Web Address:";
            // 
            // txtWSPassword
            // 
            this.txtWSPassword.AcceptsReturn = true;
            this.txtWSPassword.Location = new System.Drawing.Point(415, 82);
            this.txtWSPassword.Name = "txtWSPassword";
            this.txtWSPassword.Size = new System.Drawing.Size(107, 20);
            this.txtWSPassword.TabIndex = 27;
            this.txtWSPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtWSPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(351, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Password:";
            // 
            // txtWebServiceURL
            // 
            this.txtWebServiceURL.AcceptsReturn = true;
            this.txtWebServiceURL.Location = new System.Drawing.Point(180, 56);
            this.txtWebServiceURL.Name = "txtWebServiceURL";
            this.txtWebServiceURL.Size = new System.Drawing.Size(364, 20);
            this.txtWebServiceURL.TabIndex = 30;
            this.txtWebServiceURL.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtWebServiceURL.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtWSUsername
            // 
            this.txtWSUsername.AcceptsReturn = true;
            this.txtWSUsername.Location = new System.Drawing.Point(235, 81);
            this.txtWSUsername.Name = "txtWSUsername";
            this.txtWSUsername.Size = new System.Drawing.Size(110, 20);
            this.txtWSUsername.TabIndex = 7;
            this.txtWSUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtWSUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(176, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Username:";
            // 
            // tpCategories
            // 
            this.tpCategories.Controls.Add(this.lvwCategoryNames);
            this.tpCategories.Controls.Add(this.btnAdd);
            this.tpCategories.Controls.Add(this.btnRemove);
            this.tpCategories.Controls.Add(this.btnEdit);
            this.tpCategories.Location = new System.Drawing.Point(4, 22);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Padding = new System.Windows.Forms.Padding(3);
            this.tpCategories.Size = new System.Drawing.Size(564, 246);
            this.tpCategories.TabIndex = 2;
            this.tpCategories.Text = "Categories";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // lvwCategoryNames
            // 
            this.lvwCategoryNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwCategoryNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCategoryId,
            this.colCategoryName,
            this.colImportType,
            this.colGroupItems,
            this.colMedPass,
            this.colMAR});
            this.lvwCategoryNames.FullRowSelect = true;
            this.lvwCategoryNames.Location = new System.Drawing.Point(3, 6);
            this.lvwCategoryNames.Name = "lvwCategoryNames";
            this.lvwCategoryNames.Size = new System.Drawing.Size(477, 173);
            this.lvwCategoryNames.TabIndex = 22;
            this.lvwCategoryNames.UseCompatibleStateImageBehavior = false;
            this.lvwCategoryNames.View = System.Windows.Forms.View.Details;
            // 
            // colCategoryId
            // 
            this.colCategoryId.Text = "Code";
            this.colCategoryId.Width = 70;
            // 
            // colCategoryName
            // 
            this.colCategoryName.Text = "Name";
            this.colCategoryName.Width = 160;
            // 
            // colImportType
            // 
            this.colImportType.Text = "Type";
            this.colImportType.Width = 40;
            // 
            // colGroupItems
            // 
            this.colGroupItems.Text = "Group";
            this.colGroupItems.Width = 56;
            // 
            // colMedPass
            // 
            this.colMedPass.Text = "Med Pass";
            // 
            // colMAR
            // 
            this.colMAR.Text = "On MAR";
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(483, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 23;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(483, 156);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 24;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(483, 34);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 25;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            // 
            // tpSchedules
            // 
            this.tpSchedules.Controls.Add(this.hoaListEditControl1);
            this.tpSchedules.Location = new System.Drawing.Point(4, 22);
            this.tpSchedules.Name = "tpSchedules";
            this.tpSchedules.Padding = new System.Windows.Forms.Padding(3);
            this.tpSchedules.Size = new System.Drawing.Size(564, 246);
            this.tpSchedules.TabIndex = 4;
            this.tpSchedules.Text = "Schedules";
            this.tpSchedules.UseVisualStyleBackColor = true;
            // 
            // hoaListEditControl1
            // 
            this.hoaListEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hoaListEditControl1.Location = new System.Drawing.Point(3, 3);
            this.hoaListEditControl1.Name = "hoaListEditControl1";
            this.hoaListEditControl1.Size = new System.Drawing.Size(558, 240);
            this.hoaListEditControl1.TabIndex = 32;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.chkIgnoreOldRx);
            this.tpAdvanced.Controls.Add(this.btnGenBatchFile);
            this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkIgnoreRxDecimal);
            this.tpAdvanced.Controls.Add(this.chkTrimDecimalFromOld);
            this.tpAdvanced.Controls.Add(this.chkProcessBatches);
            this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkLogHL7);
            this.tpAdvanced.Controls.Add(this.btnSelectFile);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(564, 246);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreOldRx
            // 
            this.chkIgnoreOldRx.AutoSize = true;
            this.chkIgnoreOldRx.Checked = true;
            this.chkIgnoreOldRx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnoreOldRx.Location = new System.Drawing.Point(124, 129);
            this.chkIgnoreOldRx.Name = "chkIgnoreOldRx";
            this.chkIgnoreOldRx.Size = new System.Drawing.Size(138, 17);
            this.chkIgnoreOldRx.TabIndex = 37;
            this.chkIgnoreOldRx.Text = "Ignore Old RX Numbers";
            this.chkIgnoreOldRx.UseVisualStyleBackColor = true;
            this.chkIgnoreOldRx.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreOldRx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnGenBatchFile
            // 
            this.btnGenBatchFile.Location = new System.Drawing.Point(124, 157);
            this.btnGenBatchFile.Name = "btnGenBatchFile";
            this.btnGenBatchFile.Size = new System.Drawing.Size(217, 23);
            this.btnGenBatchFile.TabIndex = 38;
            this.btnGenBatchFile.Text = "Generate Initial Extract File";
            this.btnGenBatchFile.UseVisualStyleBackColor = true;
            this.btnGenBatchFile.Click += new System.EventHandler(this.btnGenBatchFile_Click);
            // 
            // chkIgnoreRxDecimal
            // 
            this.chkIgnoreRxDecimal.AutoSize = true;
            this.chkIgnoreRxDecimal.Location = new System.Drawing.Point(124, 106);
            this.chkIgnoreRxDecimal.Name = "chkIgnoreRxDecimal";
            this.chkIgnoreRxDecimal.Size = new System.Drawing.Size(235, 17);
            this.chkIgnoreRxDecimal.TabIndex = 35;
            this.chkIgnoreRxDecimal.Text = "Ignore Decimal when matching RX Numbers";
            this.chkIgnoreRxDecimal.UseVisualStyleBackColor = true;
            this.chkIgnoreRxDecimal.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreRxDecimal.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkTrimDecimalFromOld
            // 
            this.chkTrimDecimalFromOld.AutoSize = true;
            this.chkTrimDecimalFromOld.Location = new System.Drawing.Point(124, 85);
            this.chkTrimDecimalFromOld.Name = "chkTrimDecimalFromOld";
            this.chkTrimDecimalFromOld.Size = new System.Drawing.Size(329, 17);
            this.chkTrimDecimalFromOld.TabIndex = 35;
            this.chkTrimDecimalFromOld.Text = "Trim Decimal from Old RX (Only use in transition from old/new rx)";
            this.chkTrimDecimalFromOld.UseVisualStyleBackColor = true;
            this.chkTrimDecimalFromOld.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkTrimDecimalFromOld.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(575, 278);
            this.tabMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            this.tpCategories.ResumeLayout(false);
            this.tpSchedules.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _lblMonitorFolder;
        private System.Windows.Forms.TextBox txtListenPort;
        private System.Windows.Forms.TextBox txtMonitorFolder;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtListenIPAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkLogHL7;
        private System.Windows.Forms.CheckBox chkProcessBatches;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpConnection;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWSPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtWebServiceURL;
        private System.Windows.Forms.TabPage tpCategories;
        private System.Windows.Forms.TabPage tpSchedules;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.ListView lvwCategoryNames;
        private System.Windows.Forms.ColumnHeader colCategoryId;
        private System.Windows.Forms.ColumnHeader colCategoryName;
        private System.Windows.Forms.ColumnHeader colImportType;
        private System.Windows.Forms.ColumnHeader colGroupItems;
        private System.Windows.Forms.ColumnHeader colMedPass;
        private System.Windows.Forms.ColumnHeader colMAR;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.RadioButton rbBarcodeUseInternalOrderId;
        private System.Windows.Forms.RadioButton rbBarcodeUseRxNumber;
        private System.Windows.Forms.CheckBox chkIncludeBed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label _lblRoomNo;
        private System.Windows.Forms.CheckBox chkIncludeFloor;
        private System.Windows.Forms.Button btnTest;
        private GalsaNex.Pharmacy.DataInterface.UserControls.HOAListEditControl hoaListEditControl1;
        private System.Windows.Forms.Button btnGenBatchFile;
        private System.Windows.Forms.CheckBox chkTrimDecimalFromOld;
        private System.Windows.Forms.CheckBox chkWriteUploadsToDisk;
        private System.Windows.Forms.TextBox txtWSUsername;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtPharmStoreName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPharmNPI;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPharmNCPDPID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkUseNCPDP;
        private System.Windows.Forms.CheckBox chkIgnoreRxDecimal;
        private System.Windows.Forms.CheckBox chkIgnoreOldRx;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
