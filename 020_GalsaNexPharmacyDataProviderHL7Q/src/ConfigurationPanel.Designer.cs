namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    partial class ConfigurationPanel
    {
        private System.ComponentModel.IContainer components = null;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPanel));
            this._lblMonitorFolder = new System.Windows.Forms.Label();
            this.txtADTPort = new System.Windows.Forms.TextBox();
            this.txtMonitorFolder = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMARIPAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMARPort = new System.Windows.Forms.TextBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this._lblCategories = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lvwCategoryNames = new System.Windows.Forms.ListView();
            this.colCategoryId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colCategoryName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colImportAs = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chkUseContinuation = new System.Windows.Forms.CheckBox();
            this.chkLogHL7 = new System.Windows.Forms.CheckBox();
            this.tabConfig = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.pictAdditionalInformation = new System.Windows.Forms.PictureBox();
            this.picIPLookup = new System.Windows.Forms.PictureBox();
            this.chkImportDiagnosesNonDrug = new System.Windows.Forms.CheckBox();
            this.optDiagDrugNotes = new System.Windows.Forms.RadioButton();
            this.optDiagRXNotes = new System.Windows.Forms.RadioButton();
            this.chkImportAllergiesFromNonDrug = new System.Windows.Forms.CheckBox();
            this.chkImportDiagFromRXNotes = new System.Windows.Forms.CheckBox();
            this.chkIncludeBed = new System.Windows.Forms.CheckBox();
            this._lblImportNonDrug = new System.Windows.Forms.Label();
            this._lblRoomNo = new System.Windows.Forms.Label();
            this.chkIncludeFloor = new System.Windows.Forms.CheckBox();
            this.tpCategories = new System.Windows.Forms.TabPage();
            this.gbReservedPanel = new System.Windows.Forms.GroupBox();
            this.lblCodeInfo = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.edDoNotProcessWithHoa = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkGetEquivFromZm2 = new System.Windows.Forms.CheckBox();
            this.edExtendDayRnageTo = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.edExtendDayRangeFrom = new System.Windows.Forms.NumericUpDown();
            this.lblExtendedDayRange = new System.Windows.Forms.Label();
            this.chkExtent1YearOrders = new System.Windows.Forms.CheckBox();
            this.chkIgnoreMN = new System.Windows.Forms.CheckBox();
            this.chkIgnoreOldRx = new System.Windows.Forms.CheckBox();
            this.chkOmitLeadingBarcodeChar = new System.Windows.Forms.CheckBox();
            this.chkCommonTimes = new System.Windows.Forms.CheckBox();
            this.chkIncludeSchedFacilsOnly = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabConfig.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.gbReservedPanel.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edExtendDayRnageTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edExtendDayRangeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictAdditionalInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblMonitorFolder
            // 
            this._lblMonitorFolder.AutoSize = true;
            this._lblMonitorFolder.Location = new System.Drawing.Point(5, 9);
            this._lblMonitorFolder.Name = "_lblMonitorFolder";
            this._lblMonitorFolder.Size = new System.Drawing.Size(104, 13);
            this._lblMonitorFolder.TabIndex = 3;
            this._lblMonitorFolder.Text = "Test Messaging File:";
            // 
            // txtADTPort
            // 
            this.txtADTPort.AcceptsReturn = true;
            this.txtADTPort.Location = new System.Drawing.Point(481, 8);
            this.txtADTPort.Name = "txtADTPort";
            this.txtADTPort.Size = new System.Drawing.Size(43, 20);
            this.txtADTPort.TabIndex = 7;
            this.txtADTPort.Text = "6002";
            this.txtADTPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtADTPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtMonitorFolder
            // 
            this.txtMonitorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMonitorFolder.Location = new System.Drawing.Point(114, 6);
            this.txtMonitorFolder.Name = "txtMonitorFolder";
            this.txtMonitorFolder.Size = new System.Drawing.Size(483, 20);
            this.txtMonitorFolder.TabIndex = 8;
            this.txtMonitorFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMonitorFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.Location = new System.Drawing.Point(603, 5);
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
            this.label1.Location = new System.Drawing.Point(423, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "ADT Port:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(299, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 27;
            this.label3.Text = "eMAR Port:";
            // 
            // txtMARIPAddress
            // 
            this.txtMARIPAddress.AcceptsReturn = true;
            this.txtMARIPAddress.Location = new System.Drawing.Point(167, 8);
            this.txtMARIPAddress.Name = "txtMARIPAddress";
            this.txtMARIPAddress.Size = new System.Drawing.Size(96, 20);
            this.txtMARIPAddress.TabIndex = 26;
            this.txtMARIPAddress.Text = "localhost";
            this.txtMARIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMARIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "GalsaNex Service IP Address:";
            this.toolTip1.SetToolTip(this.label4, "IP Address for computer that is running the GalsaNex interface service.");
            // 
            // txtMARPort
            // 
            this.txtMARPort.AcceptsReturn = true;
            this.txtMARPort.Location = new System.Drawing.Point(362, 8);
            this.txtMARPort.Name = "txtMARPort";
            this.txtMARPort.Size = new System.Drawing.Size(43, 20);
            this.txtMARPort.TabIndex = 24;
            this.txtMARPort.Text = "6001";
            this.txtMARPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMARPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(555, 49);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 32;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // _lblCategories
            // 
            this._lblCategories.AutoSize = true;
            this._lblCategories.Location = new System.Drawing.Point(3, 4);
            this._lblCategories.Name = "_lblCategories";
            this._lblCategories.Size = new System.Drawing.Size(104, 13);
            this._lblCategories.TabIndex = 31;
            this._lblCategories.Text = "Categories to Import:";
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(555, 261);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 30;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(555, 20);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 29;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lvwCategoryNames
            // 
            this.lvwCategoryNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwCategoryNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCategoryId,
            this.colCategoryName,
            this.colImportAs});
            this.lvwCategoryNames.FullRowSelect = true;
            this.lvwCategoryNames.HideSelection = false;
            this.lvwCategoryNames.Location = new System.Drawing.Point(6, 20);
            this.lvwCategoryNames.Name = "lvwCategoryNames";
            this.lvwCategoryNames.Size = new System.Drawing.Size(543, 235);
            this.lvwCategoryNames.TabIndex = 28;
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
            this.colCategoryName.Width = 240;
            // 
            // colImportAs
            // 
            this.colImportAs.Text = "Import As";
            this.colImportAs.Width = 107;
            // 
            // chkUseContinuation
            // 
            this.chkUseContinuation.AutoSize = true;
            this.chkUseContinuation.Location = new System.Drawing.Point(127, 35);
            this.chkUseContinuation.Name = "chkUseContinuation";
            this.chkUseContinuation.Size = new System.Drawing.Size(325, 17);
            this.chkUseContinuation.TabIndex = 33;
            this.chkUseContinuation.Text = "Use Continuation HOA valus in Ancillary orders (CT1, CT2, etc.)";
            this.chkUseContinuation.UseVisualStyleBackColor = true;
            this.chkUseContinuation.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseContinuation.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkLogHL7
            // 
            this.chkLogHL7.AutoSize = true;
            this.chkLogHL7.Location = new System.Drawing.Point(43, 30);
            this.chkLogHL7.Name = "chkLogHL7";
            this.chkLogHL7.Size = new System.Drawing.Size(117, 17);
            this.chkLogHL7.TabIndex = 34;
            this.chkLogHL7.Text = "Log HL7 messages";
            this.chkLogHL7.UseVisualStyleBackColor = true;
            this.chkLogHL7.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkLogHL7.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tabConfig
            // 
            this.tabConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabConfig.Controls.Add(this.tpGeneral);
            this.tabConfig.Controls.Add(this.tpCategories);
            this.tabConfig.Controls.Add(this.tpAdvanced);
            this.tabConfig.Location = new System.Drawing.Point(3, 3);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.SelectedIndex = 0;
            this.tabConfig.Size = new System.Drawing.Size(641, 374);
            this.tabConfig.TabIndex = 35;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pictAdditionalInformation);
            this.tpGeneral.Controls.Add(this.picIPLookup);
            this.tpGeneral.Controls.Add(this.txtMARIPAddress);
            this.tpGeneral.Controls.Add(this.chkImportDiagnosesNonDrug);
            this.tpGeneral.Controls.Add(this.optDiagDrugNotes);
            this.tpGeneral.Controls.Add(this.optDiagRXNotes);
            this.tpGeneral.Controls.Add(this.chkImportAllergiesFromNonDrug);
            this.tpGeneral.Controls.Add(this.chkImportDiagFromRXNotes);
            this.tpGeneral.Controls.Add(this.chkIncludeBed);
            this.tpGeneral.Controls.Add(this._lblImportNonDrug);
            this.tpGeneral.Controls.Add(this._lblRoomNo);
            this.tpGeneral.Controls.Add(this.label4);
            this.tpGeneral.Controls.Add(this.chkIncludeFloor);
            this.tpGeneral.Controls.Add(this.chkUseContinuation);
            this.tpGeneral.Controls.Add(this.txtADTPort);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.txtMARPort);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(633, 348);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkImportDiagnosesNonDrug
            // 
            this.chkImportDiagnosesNonDrug.AutoSize = true;
            this.chkImportDiagnosesNonDrug.Location = new System.Drawing.Point(388, 110);
            this.chkImportDiagnosesNonDrug.Name = "chkImportDiagnosesNonDrug";
            this.chkImportDiagnosesNonDrug.Size = new System.Drawing.Size(121, 17);
            this.chkImportDiagnosesNonDrug.TabIndex = 39;
            this.chkImportDiagnosesNonDrug.Text = "Diagnoses (Code D)";
            this.chkImportDiagnosesNonDrug.UseVisualStyleBackColor = true;
            this.chkImportDiagnosesNonDrug.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportDiagnosesNonDrug.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optDiagDrugNotes
            // 
            this.optDiagDrugNotes.AutoSize = true;
            this.optDiagDrugNotes.Location = new System.Drawing.Point(463, 84);
            this.optDiagDrugNotes.Name = "optDiagDrugNotes";
            this.optDiagDrugNotes.Size = new System.Drawing.Size(79, 17);
            this.optDiagDrugNotes.TabIndex = 38;
            this.optDiagDrugNotes.TabStop = true;
            this.optDiagDrugNotes.Text = "Drug Notes";
            this.toolTip1.SetToolTip(this.optDiagDrugNotes, "Pulls the Diagnosis text from the ZMT segment");
            this.optDiagDrugNotes.UseVisualStyleBackColor = true;
            this.optDiagDrugNotes.Visible = false;
            this.optDiagDrugNotes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optDiagDrugNotes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optDiagRXNotes
            // 
            this.optDiagRXNotes.AutoSize = true;
            this.optDiagRXNotes.Location = new System.Drawing.Point(288, 83);
            this.optDiagRXNotes.Name = "optDiagRXNotes";
            this.optDiagRXNotes.Size = new System.Drawing.Size(164, 17);
            this.optDiagRXNotes.TabIndex = 38;
            this.optDiagRXNotes.TabStop = true;
            this.optDiagRXNotes.Text = "RX Notes (first 25 characters)";
            this.toolTip1.SetToolTip(this.optDiagRXNotes, "Pulls the first 25 characters of the Notes data from the NTE segment");
            this.optDiagRXNotes.UseVisualStyleBackColor = true;
            this.optDiagRXNotes.Visible = false;
            this.optDiagRXNotes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optDiagRXNotes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportAllergiesFromNonDrug
            // 
            this.chkImportAllergiesFromNonDrug.AutoSize = true;
            this.chkImportAllergiesFromNonDrug.Location = new System.Drawing.Point(274, 109);
            this.chkImportAllergiesFromNonDrug.Name = "chkImportAllergiesFromNonDrug";
            this.chkImportAllergiesFromNonDrug.Size = new System.Drawing.Size(108, 17);
            this.chkImportAllergiesFromNonDrug.TabIndex = 37;
            this.chkImportAllergiesFromNonDrug.Text = "Allergies (code B)";
            this.chkImportAllergiesFromNonDrug.UseVisualStyleBackColor = true;
            this.chkImportAllergiesFromNonDrug.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportAllergiesFromNonDrug.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportDiagFromRXNotes
            // 
            this.chkImportDiagFromRXNotes.AutoSize = true;
            this.chkImportDiagFromRXNotes.Location = new System.Drawing.Point(127, 84);
            this.chkImportDiagFromRXNotes.Name = "chkImportDiagFromRXNotes";
            this.chkImportDiagFromRXNotes.Size = new System.Drawing.Size(156, 17);
            this.chkImportDiagFromRXNotes.TabIndex = 36;
            this.chkImportDiagFromRXNotes.Text = "Import Drug Diagnosis from:";
            this.toolTip1.SetToolTip(this.chkImportDiagFromRXNotes, resources.GetString("chkImportDiagFromRXNotes.ToolTip"));
            this.chkImportDiagFromRXNotes.UseVisualStyleBackColor = true;
            this.chkImportDiagFromRXNotes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportDiagFromRXNotes.MouseHover += new System.EventHandler(this.chkImportDiagFromRXNotes_MouseHover);
            this.chkImportDiagFromRXNotes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeBed
            // 
            this.chkIncludeBed.AutoSize = true;
            this.chkIncludeBed.Location = new System.Drawing.Point(338, 60);
            this.chkIncludeBed.Name = "chkIncludeBed";
            this.chkIncludeBed.Size = new System.Drawing.Size(45, 17);
            this.chkIncludeBed.TabIndex = 35;
            this.chkIncludeBed.Text = "Bed";
            this.chkIncludeBed.UseVisualStyleBackColor = true;
            this.chkIncludeBed.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeBed.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblImportNonDrug
            // 
            this._lblImportNonDrug.AutoSize = true;
            this._lblImportNonDrug.Location = new System.Drawing.Point(124, 110);
            this._lblImportNonDrug.Name = "_lblImportNonDrug";
            this._lblImportNonDrug.Size = new System.Drawing.Size(144, 13);
            this._lblImportNonDrug.TabIndex = 34;
            this._lblImportNonDrug.Text = "Import from Non-drug orders: ";
            this.toolTip1.SetToolTip(this._lblImportNonDrug, "ZAO Segment Ancilliary Orders... Pull Allergies and Diagnosis from the ZAO Segment" +
        ".\r\nLeave unchecked to use AL1 and DG1 segments.");
            // 
            // _lblRoomNo
            // 
            this._lblRoomNo.AutoSize = true;
            this._lblRoomNo.Location = new System.Drawing.Point(127, 60);
            this._lblRoomNo.Name = "_lblRoomNo";
            this._lblRoomNo.Size = new System.Drawing.Size(139, 13);
            this._lblRoomNo.TabIndex = 34;
            this._lblRoomNo.Text = "For Room Number, include: ";
            // 
            // chkIncludeFloor
            // 
            this.chkIncludeFloor.AutoSize = true;
            this.chkIncludeFloor.Location = new System.Drawing.Point(272, 60);
            this.chkIncludeFloor.Name = "chkIncludeFloor";
            this.chkIncludeFloor.Size = new System.Drawing.Size(49, 17);
            this.chkIncludeFloor.TabIndex = 33;
            this.chkIncludeFloor.Text = "Floor";
            this.chkIncludeFloor.UseVisualStyleBackColor = true;
            this.chkIncludeFloor.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeFloor.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tpCategories
            // 
            this.tpCategories.Controls.Add(this.gbReservedPanel);
            this.tpCategories.Controls.Add(this._lblCategories);
            this.tpCategories.Controls.Add(this.btnEdit);
            this.tpCategories.Controls.Add(this.lvwCategoryNames);
            this.tpCategories.Controls.Add(this.btnAdd);
            this.tpCategories.Controls.Add(this.btnRemove);
            this.tpCategories.Location = new System.Drawing.Point(4, 22);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Size = new System.Drawing.Size(633, 348);
            this.tpCategories.TabIndex = 2;
            this.tpCategories.Text = "Categories";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // gbReservedPanel
            // 
            this.gbReservedPanel.Controls.Add(this.lblCodeInfo);
            this.gbReservedPanel.Controls.Add(this.label11);
            this.gbReservedPanel.Controls.Add(this.label10);
            this.gbReservedPanel.Controls.Add(this.label8);
            this.gbReservedPanel.Controls.Add(this.label9);
            this.gbReservedPanel.Controls.Add(this.label7);
            this.gbReservedPanel.Controls.Add(this.lblB);
            this.gbReservedPanel.Location = new System.Drawing.Point(6, 261);
            this.gbReservedPanel.Name = "gbReservedPanel";
            this.gbReservedPanel.Size = new System.Drawing.Size(624, 84);
            this.gbReservedPanel.TabIndex = 33;
            this.gbReservedPanel.TabStop = false;
            this.gbReservedPanel.Text = "Reserved Codes";
            // 
            // lblCodeInfo
            // 
            this.lblCodeInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblCodeInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCodeInfo.Location = new System.Drawing.Point(181, 14);
            this.lblCodeInfo.Name = "lblCodeInfo";
            this.lblCodeInfo.Size = new System.Drawing.Size(422, 62);
            this.lblCodeInfo.TabIndex = 4;
            this.lblCodeInfo.Text = resources.GetString("lblCodeInfo.Text");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(28, 37);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(114, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "- Set Patient Diagnosis";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(7, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "D";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(28, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "- Set Patient Diet";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(7, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(14, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "F";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "- Set Patient Allergies";
            // 
            // lblB
            // 
            this.lblB.AutoSize = true;
            this.lblB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblB.Location = new System.Drawing.Point(7, 20);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(15, 13);
            this.lblB.TabIndex = 0;
            this.lblB.Text = "B";
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.edDoNotProcessWithHoa);
            this.tpAdvanced.Controls.Add(this.label6);
            this.tpAdvanced.Controls.Add(this.chkGetEquivFromZm2);
            this.tpAdvanced.Controls.Add(this.edExtendDayRnageTo);
            this.tpAdvanced.Controls.Add(this.label5);
            this.tpAdvanced.Controls.Add(this.edExtendDayRangeFrom);
            this.tpAdvanced.Controls.Add(this.lblExtendedDayRange);
            this.tpAdvanced.Controls.Add(this.chkExtent1YearOrders);
            this.tpAdvanced.Controls.Add(this.chkIgnoreMN);
            this.tpAdvanced.Controls.Add(this.chkIgnoreOldRx);
            this.tpAdvanced.Controls.Add(this.chkOmitLeadingBarcodeChar);
            this.tpAdvanced.Controls.Add(this.chkCommonTimes);
            this.tpAdvanced.Controls.Add(this.chkIncludeSchedFacilsOnly);
            this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkLogHL7);
            this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
            this.tpAdvanced.Controls.Add(this.btnSelectFile);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(633, 348);
            this.tpAdvanced.TabIndex = 1;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // edDoNotProcessWithHoa
            // 
            this.edDoNotProcessWithHoa.Location = new System.Drawing.Point(194, 228);
            this.edDoNotProcessWithHoa.Name = "edDoNotProcessWithHoa";
            this.edDoNotProcessWithHoa.Size = new System.Drawing.Size(100, 20);
            this.edDoNotProcessWithHoa.TabIndex = 46;
            this.toolTip1.SetToolTip(this.edDoNotProcessWithHoa, "For DS and NW messages with this HOA, consider this a \r\nrebilling or some other re" +
        "ason for NOT processing this\r\nmessage.");
            this.edDoNotProcessWithHoa.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.edDoNotProcessWithHoa.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(43, 231);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(145, 13);
            this.label6.TabIndex = 45;
            this.label6.Text = "Do Not Process with HOA of:";
            // 
            // chkGetEquivFromZm2
            // 
            this.chkGetEquivFromZm2.AutoSize = true;
            this.chkGetEquivFromZm2.Location = new System.Drawing.Point(43, 207);
            this.chkGetEquivFromZm2.Name = "chkGetEquivFromZm2";
            this.chkGetEquivFromZm2.Size = new System.Drawing.Size(391, 17);
            this.chkGetEquivFromZm2.TabIndex = 44;
            this.chkGetEquivFromZm2.Text = "Get Equivalent name from the ZM2-1 field instead of from the RXE information";
            this.toolTip1.SetToolTip(this.chkGetEquivFromZm2, "Enabling this setting will set the Equivalent name from the ZM2-1 field instead o" +
        "f from the RXE information");
            this.chkGetEquivFromZm2.UseMnemonic = false;
            this.chkGetEquivFromZm2.UseVisualStyleBackColor = true;
            this.chkGetEquivFromZm2.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkGetEquivFromZm2.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // edExtendDayRnageTo
            // 
            this.edExtendDayRnageTo.Location = new System.Drawing.Point(263, 71);
            this.edExtendDayRnageTo.Maximum = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.edExtendDayRnageTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edExtendDayRnageTo.Name = "edExtendDayRnageTo";
            this.edExtendDayRnageTo.Size = new System.Drawing.Size(71, 20);
            this.edExtendDayRnageTo.TabIndex = 43;
            this.edExtendDayRnageTo.Value = new decimal(new int[] {
            375,
            0,
            0,
            0});
            this.edExtendDayRnageTo.ValueChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(237, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "To";
            // 
            // edExtendDayRangeFrom
            // 
            this.edExtendDayRangeFrom.Location = new System.Drawing.Point(159, 71);
            this.edExtendDayRangeFrom.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.edExtendDayRangeFrom.Name = "edExtendDayRangeFrom";
            this.edExtendDayRangeFrom.Size = new System.Drawing.Size(71, 20);
            this.edExtendDayRangeFrom.TabIndex = 41;
            this.edExtendDayRangeFrom.Value = new decimal(new int[] {
            335,
            0,
            0,
            0});
            this.edExtendDayRangeFrom.ValueChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // lblExtendedDayRange
            // 
            this.lblExtendedDayRange.AutoSize = true;
            this.lblExtendedDayRange.Location = new System.Drawing.Point(92, 73);
            this.lblExtendedDayRange.Name = "lblExtendedDayRange";
            this.lblExtendedDayRange.Size = new System.Drawing.Size(61, 13);
            this.lblExtendedDayRange.TabIndex = 40;
            this.lblExtendedDayRange.Text = "Day Range";
            // 
            // chkExtent1YearOrders
            // 
            this.chkExtent1YearOrders.AutoSize = true;
            this.chkExtent1YearOrders.Location = new System.Drawing.Point(43, 53);
            this.chkExtent1YearOrders.Name = "chkExtent1YearOrders";
            this.chkExtent1YearOrders.Size = new System.Drawing.Size(510, 17);
            this.chkExtent1YearOrders.TabIndex = 39;
            this.chkExtent1YearOrders.Text = "Extend RX orders to 10 years when length of order is in this range. (Does not appl" +
    "y to short-term orders)";
            this.chkExtent1YearOrders.UseVisualStyleBackColor = true;
            this.chkExtent1YearOrders.CheckedChanged += new System.EventHandler(this.AdvancedDataChanged);
            // 
            // chkIgnoreMN
            // 
            this.chkIgnoreMN.AutoSize = true;
            this.chkIgnoreMN.Location = new System.Drawing.Point(43, 184);
            this.chkIgnoreMN.Name = "chkIgnoreMN";
            this.chkIgnoreMN.Size = new System.Drawing.Size(146, 17);
            this.chkIgnoreMN.TabIndex = 38;
            this.chkIgnoreMN.Text = "Ignore M&N Transactions";
            this.toolTip1.SetToolTip(this.chkIgnoreMN, "Enabling this setting will allow you to M&N an order and change the instructions," +
        " schedule, or dosage.  Please enable Prevent Flip if you plan to do this.");
            this.chkIgnoreMN.UseMnemonic = false;
            this.chkIgnoreMN.UseVisualStyleBackColor = true;
            this.chkIgnoreMN.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreMN.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIgnoreOldRx
            // 
            this.chkIgnoreOldRx.AutoSize = true;
            this.chkIgnoreOldRx.Location = new System.Drawing.Point(43, 161);
            this.chkIgnoreOldRx.Name = "chkIgnoreOldRx";
            this.chkIgnoreOldRx.Size = new System.Drawing.Size(234, 17);
            this.chkIgnoreOldRx.TabIndex = 37;
            this.chkIgnoreOldRx.Text = "Don\'t process messages for old RX numbers";
            this.chkIgnoreOldRx.UseVisualStyleBackColor = true;
            this.chkIgnoreOldRx.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreOldRx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkOmitLeadingBarcodeChar
            // 
            this.chkOmitLeadingBarcodeChar.AutoSize = true;
            this.chkOmitLeadingBarcodeChar.Location = new System.Drawing.Point(43, 138);
            this.chkOmitLeadingBarcodeChar.Name = "chkOmitLeadingBarcodeChar";
            this.chkOmitLeadingBarcodeChar.Size = new System.Drawing.Size(327, 17);
            this.chkOmitLeadingBarcodeChar.TabIndex = 37;
            this.chkOmitLeadingBarcodeChar.Text = "Omit the first RX character for barcodes (eliminates leading zero)";
            this.chkOmitLeadingBarcodeChar.UseVisualStyleBackColor = true;
            this.chkOmitLeadingBarcodeChar.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkOmitLeadingBarcodeChar.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkCommonTimes
            // 
            this.chkCommonTimes.AutoSize = true;
            this.chkCommonTimes.Location = new System.Drawing.Point(43, 115);
            this.chkCommonTimes.Name = "chkCommonTimes";
            this.chkCommonTimes.Size = new System.Drawing.Size(195, 17);
            this.chkCommonTimes.TabIndex = 37;
            this.chkCommonTimes.Text = "Enabled Common Times Processing";
            this.chkCommonTimes.UseVisualStyleBackColor = true;
            this.chkCommonTimes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkCommonTimes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeSchedFacilsOnly
            // 
            this.chkIncludeSchedFacilsOnly.AutoSize = true;
            this.chkIncludeSchedFacilsOnly.Location = new System.Drawing.Point(43, 92);
            this.chkIncludeSchedFacilsOnly.Name = "chkIncludeSchedFacilsOnly";
            this.chkIncludeSchedFacilsOnly.Size = new System.Drawing.Size(325, 17);
            this.chkIncludeSchedFacilsOnly.TabIndex = 36;
            this.chkIncludeSchedFacilsOnly.Text = "Only process Facilities that are checked in \'Scheduled Uploads\'";
            this.chkIncludeSchedFacilsOnly.UseVisualStyleBackColor = true;
            this.chkIncludeSchedFacilsOnly.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeSchedFacilsOnly.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // pictAdditionalInformation
            // 
            this.pictAdditionalInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictAdditionalInformation.Image = global::GalsaNex.Pharmacy.DataProvider.HL7.QS1.Properties.Resources.ZaoInfo2;
            this.pictAdditionalInformation.Location = new System.Drawing.Point(19, 132);
            this.pictAdditionalInformation.Name = "pictAdditionalInformation";
            this.pictAdditionalInformation.Size = new System.Drawing.Size(595, 121);
            this.pictAdditionalInformation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictAdditionalInformation.TabIndex = 42;
            this.pictAdditionalInformation.TabStop = false;
            // 
            // picIPLookup
            // 
            this.picIPLookup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picIPLookup.Image = ((System.Drawing.Image)(resources.GetObject("picIPLookup.Image")));
            this.picIPLookup.Location = new System.Drawing.Point(268, 5);
            this.picIPLookup.Name = "picIPLookup";
            this.picIPLookup.Size = new System.Drawing.Size(25, 24);
            this.picIPLookup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picIPLookup.TabIndex = 40;
            this.picIPLookup.TabStop = false;
            this.toolTip1.SetToolTip(this.picIPLookup, "Lookup IP Address for this computer.");
            this.picIPLookup.Click += new System.EventHandler(this.picIPLookup_Click);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabConfig);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(649, 380);
            this.tabConfig.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpCategories.ResumeLayout(false);
            this.tpCategories.PerformLayout();
            this.gbReservedPanel.ResumeLayout(false);
            this.gbReservedPanel.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edExtendDayRnageTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edExtendDayRangeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictAdditionalInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _lblMonitorFolder;
        private System.Windows.Forms.TextBox txtADTPort;
        private System.Windows.Forms.TextBox txtMonitorFolder;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMARIPAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMARPort;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label _lblCategories;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView lvwCategoryNames;
        private System.Windows.Forms.ColumnHeader colCategoryId;
        private System.Windows.Forms.ColumnHeader colCategoryName;
        private System.Windows.Forms.ColumnHeader colImportAs;
        private System.Windows.Forms.CheckBox chkUseContinuation;
        private System.Windows.Forms.CheckBox chkLogHL7;
        private System.Windows.Forms.TabControl tabConfig;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.CheckBox chkIncludeBed;
        private System.Windows.Forms.Label _lblRoomNo;
        private System.Windows.Forms.CheckBox chkIncludeFloor;
        private System.Windows.Forms.CheckBox chkImportAllergiesFromNonDrug;
        private System.Windows.Forms.CheckBox chkImportDiagFromRXNotes;
        private System.Windows.Forms.RadioButton optDiagDrugNotes;
        private System.Windows.Forms.RadioButton optDiagRXNotes;
        private System.Windows.Forms.CheckBox chkImportDiagnosesNonDrug;
        private System.Windows.Forms.Label _lblImportNonDrug;
        private System.Windows.Forms.CheckBox chkIncludeSchedFacilsOnly;
        private System.Windows.Forms.TabPage tpCategories;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picIPLookup;
        private System.Windows.Forms.CheckBox chkCommonTimes;
        private System.Windows.Forms.CheckBox chkOmitLeadingBarcodeChar;
        private System.Windows.Forms.CheckBox chkIgnoreOldRx;
        private System.Windows.Forms.CheckBox chkIgnoreMN;
        private System.Windows.Forms.NumericUpDown edExtendDayRnageTo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown edExtendDayRangeFrom;
        private System.Windows.Forms.Label lblExtendedDayRange;
        private System.Windows.Forms.CheckBox chkExtent1YearOrders;
        private System.Windows.Forms.CheckBox chkGetEquivFromZm2;
        private System.Windows.Forms.TextBox edDoNotProcessWithHoa;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox gbReservedPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblB;
        private System.Windows.Forms.Label lblCodeInfo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictAdditionalInformation;
    }
}
