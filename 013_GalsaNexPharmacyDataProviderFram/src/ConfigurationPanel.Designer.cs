namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC
{
    partial class ConfigurationPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPanel));
            this._lblFwDirectURL = new System.Windows.Forms.Label();
            this._lblDatabase = new System.Windows.Forms.Label();
            this._lblUsername = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDBServer = new System.Windows.Forms.TextBox();
            this.txtFwDirectURL = new System.Windows.Forms.TextBox();
            this.txtDBUsername = new System.Windows.Forms.TextBox();
            this.txtDBPassword = new System.Windows.Forms.TextBox();
            this.txtPharmacyId = new System.Windows.Forms.TextBox();
            this._lblPharmacyId = new System.Windows.Forms.Label();
            this._lblVitalSignId = new System.Windows.Forms.Label();
            this.txtVitalCCIDs = new System.Windows.Forms.TextBox();
            this._lblLitVitals = new System.Windows.Forms.Label();
            this.txtVitalLitCatCds = new System.Windows.Forms.TextBox();
            this.chkImportLiterals = new System.Windows.Forms.CheckBox();
            this.chkUseSchedulingCodes = new System.Windows.Forms.CheckBox();
            this._lblCode1 = new System.Windows.Forms.Label();
            this._lblCode2 = new System.Windows.Forms.Label();
            this._lblFwVersion = new System.Windows.Forms.Label();
            this.cboFwVersion = new System.Windows.Forms.ComboBox();
            this.optUseTimesPerDay = new System.Windows.Forms.CheckBox();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkIgnoreFutureRecalled = new System.Windows.Forms.CheckBox();
            this.chkSigFromDB = new System.Windows.Forms.CheckBox();
            this.chkImportDrugDiagnosis = new System.Windows.Forms.CheckBox();
            this.chkAllowRXMatch = new System.Windows.Forms.CheckBox();
            this.chkImportRXNotes = new System.Windows.Forms.CheckBox();
            this.chkUseBothBarcodes = new System.Windows.Forms.CheckBox();
            this.chkUseRXBarcode = new System.Windows.Forms.CheckBox();
            this._lblAppliesStart = new System.Windows.Forms.Label();
            this.chkAllowNewerOrigDate = new System.Windows.Forms.CheckBox();
            this.chkUseSplitStartDate = new System.Windows.Forms.CheckBox();
            this.chkUseDBForDrugInfo = new System.Windows.Forms.CheckBox();
            this.lblSplitStartAppliesDate = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlLitOrders = new System.Windows.Forms.Panel();
            this.chkGetTitleFromInstructions = new System.Windows.Forms.CheckBox();
            this.chkExpandSigs = new System.Windows.Forms.CheckBox();
            this.chkDefineLiteralCategories = new System.Windows.Forms.CheckBox();
            this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtControlledIDs = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.txtAllowedMOP = new System.Windows.Forms.TextBox();
            this.chkImportAdjudicated = new System.Windows.Forms.CheckBox();
            this.chkRequireRxReview = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this._lblExcludeBatches = new System.Windows.Forms.Label();
            this.txtSkipBatches = new System.Windows.Forms.TextBox();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.ckDoNotFlipSupplyOrders = new System.Windows.Forms.CheckBox();
            this.chkCommonTimes = new System.Windows.Forms.CheckBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tabSettings.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlLitOrders.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblFwDirectURL
            // 
            this._lblFwDirectURL.AutoSize = true;
            this._lblFwDirectURL.Location = new System.Drawing.Point(6, 13);
            this._lblFwDirectURL.Name = "_lblFwDirectURL";
            this._lblFwDirectURL.Size = new System.Drawing.Size(115, 13);
            this._lblFwDirectURL.TabIndex = 3;
            this._lblFwDirectURL.Text = "FrameworkDirect Path:";
            // 
            // _lblDatabase
            // 
            this._lblDatabase.AutoSize = true;
            this._lblDatabase.Location = new System.Drawing.Point(6, 36);
            this._lblDatabase.Name = "_lblDatabase";
            this._lblDatabase.Size = new System.Drawing.Size(90, 13);
            this._lblDatabase.TabIndex = 4;
            this._lblDatabase.Text = "Database Server:";
            // 
            // _lblUsername
            // 
            this._lblUsername.AutoSize = true;
            this._lblUsername.Location = new System.Drawing.Point(38, 60);
            this._lblUsername.Name = "_lblUsername";
            this._lblUsername.Size = new System.Drawing.Size(58, 13);
            this._lblUsername.TabIndex = 5;
            this._lblUsername.Text = "Username:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(213, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // 
            // txtDBServer
            // 
            this.txtDBServer.AcceptsReturn = true;
            this.txtDBServer.Location = new System.Drawing.Point(127, 33);
            this.txtDBServer.Name = "txtDBServer";
            this.txtDBServer.Size = new System.Drawing.Size(82, 20);
            this.txtDBServer.TabIndex = 7;
            this.txtDBServer.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBServer.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtFwDirectURL
            // 
            this.txtFwDirectURL.Location = new System.Drawing.Point(127, 10);
            this.txtFwDirectURL.Name = "txtFwDirectURL";
            this.txtFwDirectURL.Size = new System.Drawing.Size(246, 20);
            this.txtFwDirectURL.TabIndex = 8;
            this.txtFwDirectURL.Text = "http://";
            this.txtFwDirectURL.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtFwDirectURL.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDBUsername
            // 
            this.txtDBUsername.Location = new System.Drawing.Point(127, 57);
            this.txtDBUsername.Name = "txtDBUsername";
            this.txtDBUsername.Size = new System.Drawing.Size(82, 20);
            this.txtDBUsername.TabIndex = 9;
            this.txtDBUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDBPassword
            // 
            this.txtDBPassword.Location = new System.Drawing.Point(292, 57);
            this.txtDBPassword.Name = "txtDBPassword";
            this.txtDBPassword.PasswordChar = '*';
            this.txtDBPassword.Size = new System.Drawing.Size(81, 20);
            this.txtDBPassword.TabIndex = 10;
            this.txtDBPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDBPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtPharmacyId
            // 
            this.txtPharmacyId.Location = new System.Drawing.Point(292, 33);
            this.txtPharmacyId.Name = "txtPharmacyId";
            this.txtPharmacyId.Size = new System.Drawing.Size(81, 20);
            this.txtPharmacyId.TabIndex = 12;
            this.txtPharmacyId.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmacyId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblPharmacyId
            // 
            this._lblPharmacyId.AutoSize = true;
            this._lblPharmacyId.Location = new System.Drawing.Point(215, 36);
            this._lblPharmacyId.Name = "_lblPharmacyId";
            this._lblPharmacyId.Size = new System.Drawing.Size(71, 13);
            this._lblPharmacyId.TabIndex = 11;
            this._lblPharmacyId.Text = "Pharmacy ID:";
            // 
            // _lblVitalSignId
            // 
            this._lblVitalSignId.Location = new System.Drawing.Point(15, 4);
            this._lblVitalSignId.Name = "_lblVitalSignId";
            this._lblVitalSignId.Size = new System.Drawing.Size(112, 42);
            this._lblVitalSignId.TabIndex = 13;
            this._lblVitalSignId.Text = "Vital Sign CCIDs \r\n(one per line)";
            this._lblVitalSignId.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtVitalCCIDs
            // 
            this.txtVitalCCIDs.AcceptsReturn = true;
            this.txtVitalCCIDs.Location = new System.Drawing.Point(16, 49);
            this.txtVitalCCIDs.Multiline = true;
            this.txtVitalCCIDs.Name = "txtVitalCCIDs";
            this.txtVitalCCIDs.Size = new System.Drawing.Size(111, 62);
            this.txtVitalCCIDs.TabIndex = 14;
            this.txtVitalCCIDs.WordWrap = false;
            this.txtVitalCCIDs.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtVitalCCIDs.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblLitVitals
            // 
            this._lblLitVitals.Location = new System.Drawing.Point(195, 26);
            this._lblLitVitals.Name = "_lblLitVitals";
            this._lblLitVitals.Size = new System.Drawing.Size(89, 39);
            this._lblLitVitals.TabIndex = 15;
            this._lblLitVitals.Text = "Vital Sign Literal Category Codes (one per line)";
            this._lblLitVitals.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtVitalLitCatCds
            // 
            this.txtVitalLitCatCds.Location = new System.Drawing.Point(286, 26);
            this.txtVitalLitCatCds.Multiline = true;
            this.txtVitalLitCatCds.Name = "txtVitalLitCatCds";
            this.txtVitalLitCatCds.Size = new System.Drawing.Size(104, 45);
            this.txtVitalLitCatCds.TabIndex = 16;
            this.txtVitalLitCatCds.WordWrap = false;
            this.txtVitalLitCatCds.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtVitalLitCatCds.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportLiterals
            // 
            this.chkImportLiterals.AutoSize = true;
            this.chkImportLiterals.Location = new System.Drawing.Point(6, 4);
            this.chkImportLiterals.Name = "chkImportLiterals";
            this.chkImportLiterals.Size = new System.Drawing.Size(120, 17);
            this.chkImportLiterals.TabIndex = 17;
            this.chkImportLiterals.Text = "Import Literal Orders";
            this.chkImportLiterals.UseVisualStyleBackColor = true;
            this.chkImportLiterals.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportLiterals.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseSchedulingCodes
            // 
            this.chkUseSchedulingCodes.Location = new System.Drawing.Point(3, 39);
            this.chkUseSchedulingCodes.Name = "chkUseSchedulingCodes";
            this.chkUseSchedulingCodes.Size = new System.Drawing.Size(158, 24);
            this.chkUseSchedulingCodes.TabIndex = 18;
            this.chkUseSchedulingCodes.Text = "Enable Scheduling Codes:";
            this.chkUseSchedulingCodes.UseVisualStyleBackColor = true;
            this.chkUseSchedulingCodes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseSchedulingCodes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblCode1
            // 
            this._lblCode1.AutoSize = true;
            this._lblCode1.Location = new System.Drawing.Point(9, 66);
            this._lblCode1.Name = "_lblCode1";
            this._lblCode1.Size = new System.Drawing.Size(125, 13);
            this._lblCode1.TabIndex = 19;
            this._lblCode1.Text = "Q### : Every '###' days";
            // 
            // _lblCode2
            // 
            this._lblCode2.AutoSize = true;
            this._lblCode2.Location = new System.Drawing.Point(9, 85);
            this._lblCode2.Name = "_lblCode2";
            this._lblCode2.Size = new System.Drawing.Size(154, 13);
            this._lblCode2.TabIndex = 20;
            this._lblCode2.Text = "Mon,Tue,.. : Days of the Week";
            // 
            // _lblFwVersion
            // 
            this._lblFwVersion.AutoSize = true;
            this._lblFwVersion.Location = new System.Drawing.Point(393, 13);
            this._lblFwVersion.Name = "_lblFwVersion";
            this._lblFwVersion.Size = new System.Drawing.Size(45, 13);
            this._lblFwVersion.TabIndex = 14;
            this._lblFwVersion.Text = "Version:";
            // 
            // cboFwVersion
            // 
            this.cboFwVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFwVersion.FormattingEnabled = true;
            this.cboFwVersion.Items.AddRange(new object[] {
            "1.0",
            "1.1"});
            this.cboFwVersion.Location = new System.Drawing.Point(445, 10);
            this.cboFwVersion.Name = "cboFwVersion";
            this.cboFwVersion.Size = new System.Drawing.Size(45, 21);
            this.cboFwVersion.TabIndex = 13;
            this.cboFwVersion.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.cboFwVersion.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optUseTimesPerDay
            // 
            this.optUseTimesPerDay.Location = new System.Drawing.Point(277, 6);
            this.optUseTimesPerDay.Name = "optUseTimesPerDay";
            this.optUseTimesPerDay.Size = new System.Drawing.Size(359, 28);
            this.optUseTimesPerDay.TabIndex = 21;
            this.optUseTimesPerDay.Text = "Use 'Times Per Day' to validate number of admin times on orders.";
            this.optUseTimesPerDay.UseVisualStyleBackColor = true;
            this.optUseTimesPerDay.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optUseTimesPerDay.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tabPage1);
            this.tabSettings.Controls.Add(this.tabPage5);
            this.tabSettings.Controls.Add(this.tabPage2);
            this.tabSettings.Controls.Add(this.tabPage3);
            this.tabSettings.Controls.Add(this.tabPage4);
            this.tabSettings.Controls.Add(this.tpAdvanced);
            this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSettings.Location = new System.Drawing.Point(0, 0);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            this.tabSettings.Size = new System.Drawing.Size(677, 274);
            this.tabSettings.TabIndex = 22;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chkIgnoreFutureRecalled);
            this.tabPage1.Controls.Add(this.chkSigFromDB);
            this.tabPage1.Controls.Add(this.chkImportDrugDiagnosis);
            this.tabPage1.Controls.Add(this.chkAllowRXMatch);
            this.tabPage1.Controls.Add(this.chkImportRXNotes);
            this.tabPage1.Controls.Add(this.chkUseBothBarcodes);
            this.tabPage1.Controls.Add(this.chkUseRXBarcode);
            this.tabPage1.Controls.Add(this._lblAppliesStart);
            this.tabPage1.Controls.Add(this.chkAllowNewerOrigDate);
            this.tabPage1.Controls.Add(this.chkUseSplitStartDate);
            this.tabPage1.Controls.Add(this.chkUseDBForDrugInfo);
            this.tabPage1.Controls.Add(this.lblSplitStartAppliesDate);
            this.tabPage1.Controls.Add(this._lblVitalSignId);
            this.tabPage1.Controls.Add(this.txtVitalCCIDs);
            this.tabPage1.Controls.Add(this.optUseTimesPerDay);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(669, 248);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreFutureRecalled
            // 
            this.chkIgnoreFutureRecalled.AutoSize = true;
            this.chkIgnoreFutureRecalled.Location = new System.Drawing.Point(277, 220);
            this.chkIgnoreFutureRecalled.Name = "chkIgnoreFutureRecalled";
            this.chkIgnoreFutureRecalled.Size = new System.Drawing.Size(232, 17);
            this.chkIgnoreFutureRecalled.TabIndex = 45;
            this.chkIgnoreFutureRecalled.Text = "Ignore future start dates for Recalled Orders";
            this.ttMain.SetToolTip(this.chkIgnoreFutureRecalled, "When an order is Recalled in Framework with a Linked RO, we will assume that the order is already active even when the date on the new order is in the future.");
            this.chkIgnoreFutureRecalled.UseVisualStyleBackColor = true;
            this.chkIgnoreFutureRecalled.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // chkSigFromDB
            // 
            this.chkSigFromDB.Location = new System.Drawing.Point(277, 53);
            this.chkSigFromDB.Name = "chkSigFromDB";
            this.chkSigFromDB.Size = new System.Drawing.Size(383, 21);
            this.chkSigFromDB.TabIndex = 27;
            this.chkSigFromDB.Text = "Use Database query to get Sig Codes (instead of FrameworkDirect)";
            this.chkSigFromDB.UseVisualStyleBackColor = true;
            this.chkSigFromDB.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkSigFromDB.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportDrugDiagnosis
            // 
            this.chkImportDrugDiagnosis.Location = new System.Drawing.Point(277, 195);
            this.chkImportDrugDiagnosis.Name = "chkImportDrugDiagnosis";
            this.chkImportDrugDiagnosis.Size = new System.Drawing.Size(383, 21);
            this.chkImportDrugDiagnosis.TabIndex = 26;
            this.chkImportDrugDiagnosis.Text = "Import Diagnosis for Drug orders";
            this.chkImportDrugDiagnosis.UseVisualStyleBackColor = true;
            this.chkImportDrugDiagnosis.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportDrugDiagnosis.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkAllowRXMatch
            // 
            this.chkAllowRXMatch.Location = new System.Drawing.Point(277, 172);
            this.chkAllowRXMatch.Name = "chkAllowRXMatch";
            this.chkAllowRXMatch.Size = new System.Drawing.Size(383, 21);
            this.chkAllowRXMatch.TabIndex = 26;
            this.chkAllowRXMatch.Text = "Allow order matching by RX Number";
            this.chkAllowRXMatch.UseVisualStyleBackColor = true;
            this.chkAllowRXMatch.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkAllowRXMatch.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportRXNotes
            // 
            this.chkImportRXNotes.Location = new System.Drawing.Point(277, 151);
            this.chkImportRXNotes.Name = "chkImportRXNotes";
            this.chkImportRXNotes.Size = new System.Drawing.Size(383, 21);
            this.chkImportRXNotes.TabIndex = 26;
            this.chkImportRXNotes.Text = "Include Notice and Rx Label Text in Instructions. (non-split orders only)";
            this.chkImportRXNotes.UseVisualStyleBackColor = true;
            this.chkImportRXNotes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportRXNotes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseBothBarcodes
            // 
            this.chkUseBothBarcodes.Location = new System.Drawing.Point(298, 131);
            this.chkUseBothBarcodes.Name = "chkUseBothBarcodes";
            this.chkUseBothBarcodes.Size = new System.Drawing.Size(184, 21);
            this.chkUseBothBarcodes.TabIndex = 25;
            this.chkUseBothBarcodes.Text = "Include RO barcode as well";
            this.chkUseBothBarcodes.UseVisualStyleBackColor = true;
            this.chkUseBothBarcodes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseBothBarcodes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseRXBarcode
            // 
            this.chkUseRXBarcode.Location = new System.Drawing.Point(277, 113);
            this.chkUseRXBarcode.Name = "chkUseRXBarcode";
            this.chkUseRXBarcode.Size = new System.Drawing.Size(184, 21);
            this.chkUseRXBarcode.TabIndex = 25;
            this.chkUseRXBarcode.Text = "Use RX number for Barcodes";
            this.ttMain.SetToolTip(this.chkUseRXBarcode, "By default, the Framework interface uses the Patient Initials plus the Reorder number for barcodes.  If you use the RX number on the barcodes you print, you need to select this option.");
            this.chkUseRXBarcode.UseVisualStyleBackColor = true;
            this.chkUseRXBarcode.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseRXBarcode.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblAppliesStart
            // 
            this._lblAppliesStart.Location = new System.Drawing.Point(454, 74);
            this._lblAppliesStart.Name = "_lblAppliesStart";
            this._lblAppliesStart.Size = new System.Drawing.Size(132, 19);
            this._lblAppliesStart.TabIndex = 22;
            this._lblAppliesStart.Text = "Applies to orders starting ";
            this._lblAppliesStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblAppliesStart.Visible = false;
            // 
            // chkAllowNewerOrigDate
            // 
            this.chkAllowNewerOrigDate.Enabled = false;
            this.chkAllowNewerOrigDate.Location = new System.Drawing.Point(298, 93);
            this.chkAllowNewerOrigDate.Name = "chkAllowNewerOrigDate";
            this.chkAllowNewerOrigDate.Size = new System.Drawing.Size(362, 21);
            this.chkAllowNewerOrigDate.TabIndex = 24;
            this.chkAllowNewerOrigDate.Text = "Use Split Start Date even if Original Date is AFTER Split Start Date";
            this.chkAllowNewerOrigDate.UseVisualStyleBackColor = true;
            this.chkAllowNewerOrigDate.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkAllowNewerOrigDate.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseSplitStartDate
            // 
            this.chkUseSplitStartDate.Location = new System.Drawing.Point(277, 74);
            this.chkUseSplitStartDate.Name = "chkUseSplitStartDate";
            this.chkUseSplitStartDate.Size = new System.Drawing.Size(184, 21);
            this.chkUseSplitStartDate.TabIndex = 24;
            this.chkUseSplitStartDate.Text = "Use Split Start Date for Orders";
            this.ttMain.SetToolTip(this.chkUseSplitStartDate, resources.GetString("chkUseSplitStartDate.ToolTip"));
            this.chkUseSplitStartDate.UseVisualStyleBackColor = true;
            this.chkUseSplitStartDate.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseSplitStartDate.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseDBForDrugInfo
            // 
            this.chkUseDBForDrugInfo.Location = new System.Drawing.Point(277, 30);
            this.chkUseDBForDrugInfo.Name = "chkUseDBForDrugInfo";
            this.chkUseDBForDrugInfo.Size = new System.Drawing.Size(386, 24);
            this.chkUseDBForDrugInfo.TabIndex = 24;
            this.chkUseDBForDrugInfo.Text = "Use Database query to get Drug information (Needed for Controlled Drugs)";
            this.ttMain.SetToolTip(this.chkUseDBForDrugInfo, "If not selected, Drug information will be retrieved using FrameworkDirect.  If selected, GalsaNex will need read-only access to Framework's 'Drug' database on the SQL Server. ");
            this.chkUseDBForDrugInfo.UseVisualStyleBackColor = true;
            this.chkUseDBForDrugInfo.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseDBForDrugInfo.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // lblSplitStartAppliesDate
            // 
            this.lblSplitStartAppliesDate.Location = new System.Drawing.Point(582, 75);
            this.lblSplitStartAppliesDate.Name = "lblSplitStartAppliesDate";
            this.lblSplitStartAppliesDate.Size = new System.Drawing.Size(78, 19);
            this.lblSplitStartAppliesDate.TabIndex = 22;
            this.lblSplitStartAppliesDate.Text = "MM/dd/yyyy";
            this.lblSplitStartAppliesDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSplitStartAppliesDate.Visible = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this._lblFwVersion);
            this.tabPage5.Controls.Add(this._lblFwDirectURL);
            this.tabPage5.Controls.Add(this.txtDBUsername);
            this.tabPage5.Controls.Add(this.cboFwVersion);
            this.tabPage5.Controls.Add(this.label4);
            this.tabPage5.Controls.Add(this.txtPharmacyId);
            this.tabPage5.Controls.Add(this._lblUsername);
            this.tabPage5.Controls.Add(this.txtFwDirectURL);
            this.tabPage5.Controls.Add(this._lblPharmacyId);
            this.tabPage5.Controls.Add(this._lblDatabase);
            this.tabPage5.Controls.Add(this.txtDBPassword);
            this.tabPage5.Controls.Add(this.txtDBServer);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(669, 248);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Connection";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkImportLiterals);
            this.tabPage2.Controls.Add(this.pnlLitOrders);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(669, 248);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Literal Orders";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlLitOrders
            // 
            this.pnlLitOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLitOrders.Controls.Add(this.chkGetTitleFromInstructions);
            this.pnlLitOrders.Controls.Add(this.chkExpandSigs);
            this.pnlLitOrders.Controls.Add(this._lblLitVitals);
            this.pnlLitOrders.Controls.Add(this.chkDefineLiteralCategories);
            this.pnlLitOrders.Controls.Add(this.txtVitalLitCatCds);
            this.pnlLitOrders.Controls.Add(this._lblCode2);
            this.pnlLitOrders.Controls.Add(this._lblCode1);
            this.pnlLitOrders.Controls.Add(this.chkUseSchedulingCodes);
            this.pnlLitOrders.Controls.Add(this.categoryCodesEditControl1);
            this.pnlLitOrders.Location = new System.Drawing.Point(26, 3);
            this.pnlLitOrders.Name = "pnlLitOrders";
            this.pnlLitOrders.Size = new System.Drawing.Size(637, 201);
            this.pnlLitOrders.TabIndex = 23;
            // 
            // chkGetTitleFromInstructions
            // 
            this.chkGetTitleFromInstructions.AutoSize = true;
            this.chkGetTitleFromInstructions.Location = new System.Drawing.Point(199, 78);
            this.chkGetTitleFromInstructions.Name = "chkGetTitleFromInstructions";
            this.chkGetTitleFromInstructions.Size = new System.Drawing.Size(314, 17);
            this.chkGetTitleFromInstructions.TabIndex = 24;
            this.chkGetTitleFromInstructions.Text = "Get Title from Instructions ( Instead of using Category Names)";
            this.chkGetTitleFromInstructions.UseVisualStyleBackColor = true;
            this.chkGetTitleFromInstructions.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkGetTitleFromInstructions.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkExpandSigs
            // 
            this.chkExpandSigs.AutoSize = true;
            this.chkExpandSigs.Location = new System.Drawing.Point(3, 23);
            this.chkExpandSigs.Name = "chkExpandSigs";
            this.chkExpandSigs.Size = new System.Drawing.Size(88, 17);
            this.chkExpandSigs.TabIndex = 22;
            this.chkExpandSigs.Text = "Expand SIGs";
            this.chkExpandSigs.UseVisualStyleBackColor = true;
            this.chkExpandSigs.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkExpandSigs.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkDefineLiteralCategories
            // 
            this.chkDefineLiteralCategories.AutoSize = true;
            this.chkDefineLiteralCategories.Location = new System.Drawing.Point(198, 1);
            this.chkDefineLiteralCategories.Name = "chkDefineLiteralCategories";
            this.chkDefineLiteralCategories.Size = new System.Drawing.Size(186, 17);
            this.chkDefineLiteralCategories.TabIndex = 21;
            this.chkDefineLiteralCategories.Text = "Define Literal Categories Manually";
            this.chkDefineLiteralCategories.UseVisualStyleBackColor = true;
            this.chkDefineLiteralCategories.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkDefineLiteralCategories.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // categoryCodesEditControl1
            // 
            this.categoryCodesEditControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.categoryCodesEditControl1.Location = new System.Drawing.Point(196, 16);
            this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
            this.categoryCodesEditControl1.Size = new System.Drawing.Size(438, 182);
            this.categoryCodesEditControl1.TabIndex = 23;
            this.categoryCodesEditControl1.Visible = false;
            this.categoryCodesEditControl1.DataChanged += new System.EventHandler(this.categoryCodesEditControl1_DataChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.txtControlledIDs);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(669, 248);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Controlled Drugs";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(265, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(377, 91);
            this.label2.TabIndex = 26;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 74);
            this.label1.TabIndex = 24;
            this.label1.Text = "Generic ID Numbers for Controlled Drugs: \r\n(one per line)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtControlledIDs
            // 
            this.txtControlledIDs.AcceptsReturn = true;
            this.txtControlledIDs.Location = new System.Drawing.Point(80, 6);
            this.txtControlledIDs.Multiline = true;
            this.txtControlledIDs.Name = "txtControlledIDs";
            this.txtControlledIDs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtControlledIDs.Size = new System.Drawing.Size(158, 112);
            this.txtControlledIDs.TabIndex = 25;
            this.txtControlledIDs.WordWrap = false;
            this.txtControlledIDs.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtControlledIDs.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.txtAllowedMOP);
            this.tabPage4.Controls.Add(this.chkImportAdjudicated);
            this.tabPage4.Controls.Add(this.chkRequireRxReview);
            this.tabPage4.Controls.Add(this.label3);
            this.tabPage4.Controls.Add(this._lblExcludeBatches);
            this.tabPage4.Controls.Add(this.txtSkipBatches);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(669, 248);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "RX Batches";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // txtAllowedMOP
            // 
            this.txtAllowedMOP.AcceptsReturn = true;
            this.txtAllowedMOP.Location = new System.Drawing.Point(404, 51);
            this.txtAllowedMOP.Multiline = true;
            this.txtAllowedMOP.Name = "txtAllowedMOP";
            this.txtAllowedMOP.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAllowedMOP.Size = new System.Drawing.Size(79, 62);
            this.txtAllowedMOP.TabIndex = 25;
            this.txtAllowedMOP.Visible = false;
            this.txtAllowedMOP.WordWrap = false;
            this.txtAllowedMOP.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtAllowedMOP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportAdjudicated
            // 
            this.chkImportAdjudicated.Location = new System.Drawing.Point(164, 51);
            this.chkImportAdjudicated.Name = "chkImportAdjudicated";
            this.chkImportAdjudicated.Size = new System.Drawing.Size(255, 28);
            this.chkImportAdjudicated.TabIndex = 27;
            this.chkImportAdjudicated.Text = "Order has been Adjudicated has a MOP in list:";
            this.chkImportAdjudicated.UseVisualStyleBackColor = true;
            this.chkImportAdjudicated.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportAdjudicated.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkRequireRxReview
            // 
            this.chkRequireRxReview.Location = new System.Drawing.Point(164, 27);
            this.chkRequireRxReview.Name = "chkRequireRxReview";
            this.chkRequireRxReview.Size = new System.Drawing.Size(359, 28);
            this.chkRequireRxReview.TabIndex = 26;
            this.chkRequireRxReview.Text = "Pharmacist Review completed";
            this.chkRequireRxReview.UseVisualStyleBackColor = true;
            this.chkRequireRxReview.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkRequireRxReview.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(142, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(227, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Import RX batch orders from Framework only if:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblExcludeBatches
            // 
            this._lblExcludeBatches.Location = new System.Drawing.Point(6, 9);
            this._lblExcludeBatches.Name = "_lblExcludeBatches";
            this._lblExcludeBatches.Size = new System.Drawing.Size(121, 43);
            this._lblExcludeBatches.TabIndex = 24;
            this._lblExcludeBatches.Text = "Batches to Exclude from Upload: \r\n(one per line)";
            this._lblExcludeBatches.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttMain.SetToolTip(this._lblExcludeBatches, "Any RX that is in one of these batches will not be imported to GalsaNex until they are removed from the batch.");
            // 
            // txtSkipBatches
            // 
            this.txtSkipBatches.AcceptsReturn = true;
            this.txtSkipBatches.Location = new System.Drawing.Point(9, 55);
            this.txtSkipBatches.Multiline = true;
            this.txtSkipBatches.Name = "txtSkipBatches";
            this.txtSkipBatches.Size = new System.Drawing.Size(118, 62);
            this.txtSkipBatches.TabIndex = 25;
            this.txtSkipBatches.WordWrap = false;
            this.txtSkipBatches.TextChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.ckDoNotFlipSupplyOrders);
            this.tpAdvanced.Controls.Add(this.chkCommonTimes);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(669, 248);
            this.tpAdvanced.TabIndex = 5;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // ckDoNotFlipSupplyOrders
            // 
            this.ckDoNotFlipSupplyOrders.AutoSize = true;
            this.ckDoNotFlipSupplyOrders.Location = new System.Drawing.Point(24, 47);
            this.ckDoNotFlipSupplyOrders.Name = "ckDoNotFlipSupplyOrders";
            this.ckDoNotFlipSupplyOrders.Size = new System.Drawing.Size(298, 17);
            this.ckDoNotFlipSupplyOrders.TabIndex = 37;
            this.ckDoNotFlipSupplyOrders.Text = "Do NOT Use Smart-Flip for New Orders marked as Supply";
            this.ckDoNotFlipSupplyOrders.UseVisualStyleBackColor = true;
            this.ckDoNotFlipSupplyOrders.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckDoNotFlipSupplyOrders.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkCommonTimes
            // 
            this.chkCommonTimes.AutoSize = true;
            this.chkCommonTimes.Location = new System.Drawing.Point(24, 23);
            this.chkCommonTimes.Name = "chkCommonTimes";
            this.chkCommonTimes.Size = new System.Drawing.Size(195, 17);
            this.chkCommonTimes.TabIndex = 36;
            this.chkCommonTimes.Text = "Enabled Common Times Processing";
            this.chkCommonTimes.UseVisualStyleBackColor = true;
            this.chkCommonTimes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkCommonTimes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tabSettings);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(677, 274);
            this.tabSettings.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.pnlLitOrders.ResumeLayout(false);
            this.pnlLitOrders.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label _lblFwDirectURL;
        private System.Windows.Forms.Label _lblDatabase;
        private System.Windows.Forms.Label _lblUsername;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDBServer;
        private System.Windows.Forms.TextBox txtFwDirectURL;
        private System.Windows.Forms.TextBox txtDBUsername;
        private System.Windows.Forms.TextBox txtDBPassword;
        private System.Windows.Forms.TextBox txtPharmacyId;
        private System.Windows.Forms.Label _lblPharmacyId;
        private System.Windows.Forms.Label _lblVitalSignId;
        private System.Windows.Forms.TextBox txtVitalCCIDs;
        private System.Windows.Forms.Label _lblLitVitals;
        private System.Windows.Forms.TextBox txtVitalLitCatCds;
        private System.Windows.Forms.CheckBox chkImportLiterals;
        private System.Windows.Forms.CheckBox chkUseSchedulingCodes;
        private System.Windows.Forms.Label _lblCode2;
        private System.Windows.Forms.Label _lblCode1;
        private System.Windows.Forms.Label _lblFwVersion;
        private System.Windows.Forms.ComboBox cboFwVersion;
        private System.Windows.Forms.CheckBox optUseTimesPerDay;
        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox chkUseDBForDrugInfo;
        private System.Windows.Forms.CheckBox chkDefineLiteralCategories;
        private System.Windows.Forms.Panel pnlLitOrders;
        private System.Windows.Forms.CheckBox chkExpandSigs;
        private GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtControlledIDs;
        private System.Windows.Forms.CheckBox chkUseSplitStartDate;
        private System.Windows.Forms.Label lblSplitStartAppliesDate;
        private System.Windows.Forms.Label _lblAppliesStart;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.CheckBox chkUseRXBarcode;
        private System.Windows.Forms.CheckBox chkGetTitleFromInstructions;
        private System.Windows.Forms.CheckBox chkImportRXNotes;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.CheckBox chkRequireRxReview;
        private System.Windows.Forms.Label _lblExcludeBatches;
        private System.Windows.Forms.TextBox txtSkipBatches;
        private System.Windows.Forms.TextBox txtAllowedMOP;
        private System.Windows.Forms.CheckBox chkImportAdjudicated;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.CheckBox chkSigFromDB;
        private System.Windows.Forms.CheckBox chkAllowRXMatch;
        private System.Windows.Forms.CheckBox chkAllowNewerOrigDate;
        private System.Windows.Forms.CheckBox chkImportDrugDiagnosis;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.CheckBox chkCommonTimes;
        private System.Windows.Forms.CheckBox chkUseBothBarcodes;
        private System.Windows.Forms.CheckBox chkIgnoreFutureRecalled;
        private System.Windows.Forms.CheckBox ckDoNotFlipSupplyOrders;
    }
}
