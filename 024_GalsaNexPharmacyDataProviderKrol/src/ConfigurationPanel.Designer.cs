namespace GalsaNex.Pharmacy.DataProvider.Kroll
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
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPanel));
      this.tabMain = new System.Windows.Forms.TabControl();
      this.tpGeneral = new System.Windows.Forms.TabPage();
      this.label5 = new System.Windows.Forms.Label();
      this.edMinAge = new System.Windows.Forms.NumericUpDown();
      this.label3 = new System.Windows.Forms.Label();
      this.edPauseBetweenChecks = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.txtBarCodeRegEx = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this._lblRegExTitle = new System.Windows.Forms.Label();
      this.tpConnection = new System.Windows.Forms.TabPage();
      this.txtDBUsername = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.txtPharmacyId = new System.Windows.Forms.TextBox();
      this._lblUsername = new System.Windows.Forms.Label();
      this._lblPharmacyId = new System.Windows.Forms.Label();
      this._lblDatabase = new System.Windows.Forms.Label();
      this.txtDBPassword = new System.Windows.Forms.TextBox();
      this.txtDBServer = new System.Windows.Forms.TextBox();
      this.picIPLookup = new System.Windows.Forms.PictureBox();
      this.txtLocalPort = new System.Windows.Forms.TextBox();
      this.txtLocalIPAddress = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.tpAdvanced = new System.Windows.Forms.TabPage();
      this.ckLogDebugInfo = new System.Windows.Forms.CheckBox();
      this.chkUseWardId = new System.Windows.Forms.CheckBox();
      this.chkAllowOverrideOrder = new System.Windows.Forms.CheckBox();
      this.chkTreatmentsAsMedication = new System.Windows.Forms.CheckBox();
      this.chkStandingAsTreatment = new System.Windows.Forms.CheckBox();
      this.chkLogHL7 = new System.Windows.Forms.CheckBox();
      this.tabUtilities = new System.Windows.Forms.TabPage();
      this.lblRefreshData = new System.Windows.Forms.Label();
      this.lblWriteScripts = new System.Windows.Forms.Label();
      this.lblMatchKrollFacilitiesToQmFacilities = new System.Windows.Forms.Label();
      this.lblGetSingleORder = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tabMain.SuspendLayout();
      this.tpGeneral.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edMinAge)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edPauseBetweenChecks)).BeginInit();
      this.tpConnection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).BeginInit();
      this.tpAdvanced.SuspendLayout();
      this.tabUtilities.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.tpGeneral);
      this.tabMain.Controls.Add(this.tpConnection);
      this.tabMain.Controls.Add(this.tpAdvanced);
      this.tabMain.Controls.Add(this.tabUtilities);
      this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabMain.Location = new System.Drawing.Point(0, 0);
      this.tabMain.Name = "tabMain";
      this.tabMain.SelectedIndex = 0;
      this.tabMain.Size = new System.Drawing.Size(610, 217);
      this.tabMain.TabIndex = 38;
      // 
      // tpGeneral
      // 
      this.tpGeneral.Controls.Add(this.label5);
      this.tpGeneral.Controls.Add(this.edMinAge);
      this.tpGeneral.Controls.Add(this.label3);
      this.tpGeneral.Controls.Add(this.edPauseBetweenChecks);
      this.tpGeneral.Controls.Add(this.label2);
      this.tpGeneral.Controls.Add(this.txtBarCodeRegEx);
      this.tpGeneral.Controls.Add(this.label6);
      this.tpGeneral.Controls.Add(this._lblRegExTitle);
      this.tpGeneral.Location = new System.Drawing.Point(4, 22);
      this.tpGeneral.Name = "tpGeneral";
      this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
      this.tpGeneral.Size = new System.Drawing.Size(602, 191);
      this.tpGeneral.TabIndex = 0;
      this.tpGeneral.Text = "General";
      this.tpGeneral.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(9, 106);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(316, 39);
      this.label5.TabIndex = 45;
      this.label5.Text = "(Minutes after last change to the order before it can be picked up.\r\nThis allows " +
          "the pharmasist time to review the order before it \r\nis transmitted to GalsaNex )" +
          ".";
      // 
      // edMinAge
      // 
      this.edMinAge.Location = new System.Drawing.Point(222, 83);
      this.edMinAge.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
      this.edMinAge.Name = "edMinAge";
      this.edMinAge.Size = new System.Drawing.Size(120, 20);
      this.edMinAge.TabIndex = 44;
      this.toolTip1.SetToolTip(this.edMinAge, "Minutes to wait after order changed in Kroll before\r\nit can be transmitted to Qui" +
              "ckMAR.");
      this.edMinAge.ValueChanged += new System.EventHandler(this.OptionHasChanged);
      this.edMinAge.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(9, 85);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(207, 13);
      this.label3.TabIndex = 43;
      this.label3.Text = "Minimum Age of a new or changed record.";
      // 
      // edPauseBetweenChecks
      // 
      this.edPauseBetweenChecks.Location = new System.Drawing.Point(222, 52);
      this.edPauseBetweenChecks.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
      this.edPauseBetweenChecks.Name = "edPauseBetweenChecks";
      this.edPauseBetweenChecks.Size = new System.Drawing.Size(120, 20);
      this.edPauseBetweenChecks.TabIndex = 42;
      this.toolTip1.SetToolTip(this.edPauseBetweenChecks, "Seconds to wait after processing all changes from \r\nKroll into GalsaNex before r" +
              "estarting a new process. ");
      this.edPauseBetweenChecks.ValueChanged += new System.EventHandler(this.OptionHasChanged);
      this.edPauseBetweenChecks.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(9, 54);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(170, 13);
      this.label2.TabIndex = 41;
      this.label2.Text = "Pause Between Checks (seconds)";
      // 
      // txtBarCodeRegEx
      // 
      this.txtBarCodeRegEx.Location = new System.Drawing.Point(149, 20);
      this.txtBarCodeRegEx.Name = "txtBarCodeRegEx";
      this.txtBarCodeRegEx.Size = new System.Drawing.Size(84, 20);
      this.txtBarCodeRegEx.TabIndex = 40;
      this.txtBarCodeRegEx.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtBarCodeRegEx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(239, 23);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(50, 13);
      this.label6.TabIndex = 37;
      this.label6.Text = "(optional)";
      // 
      // _lblRegExTitle
      // 
      this._lblRegExTitle.AutoSize = true;
      this._lblRegExTitle.Location = new System.Drawing.Point(6, 23);
      this._lblRegExTitle.Name = "_lblRegExTitle";
      this._lblRegExTitle.Size = new System.Drawing.Size(126, 13);
      this._lblRegExTitle.TabIndex = 37;
      this._lblRegExTitle.Text = "Apply RegEx to Barcode:";
      // 
      // tpConnection
      // 
      this.tpConnection.Controls.Add(this.txtDBUsername);
      this.tpConnection.Controls.Add(this.label10);
      this.tpConnection.Controls.Add(this.txtPharmacyId);
      this.tpConnection.Controls.Add(this._lblUsername);
      this.tpConnection.Controls.Add(this._lblPharmacyId);
      this.tpConnection.Controls.Add(this._lblDatabase);
      this.tpConnection.Controls.Add(this.txtDBPassword);
      this.tpConnection.Controls.Add(this.txtDBServer);
      this.tpConnection.Controls.Add(this.picIPLookup);
      this.tpConnection.Controls.Add(this.txtLocalPort);
      this.tpConnection.Controls.Add(this.txtLocalIPAddress);
      this.tpConnection.Controls.Add(this.label4);
      this.tpConnection.Controls.Add(this.label1);
      this.tpConnection.Location = new System.Drawing.Point(4, 22);
      this.tpConnection.Name = "tpConnection";
      this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
      this.tpConnection.Size = new System.Drawing.Size(602, 191);
      this.tpConnection.TabIndex = 1;
      this.tpConnection.Text = "Connection";
      this.tpConnection.UseVisualStyleBackColor = true;
      // 
      // txtDBUsername
      // 
      this.txtDBUsername.Location = new System.Drawing.Point(175, 73);
      this.txtDBUsername.Name = "txtDBUsername";
      this.txtDBUsername.Size = new System.Drawing.Size(192, 20);
      this.txtDBUsername.TabIndex = 37;
      this.txtDBUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtDBUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(113, 100);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(56, 13);
      this.label10.TabIndex = 35;
      this.label10.Text = "Password:";
      this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // txtPharmacyId
      // 
      this.txtPharmacyId.Location = new System.Drawing.Point(175, 123);
      this.txtPharmacyId.Name = "txtPharmacyId";
      this.txtPharmacyId.Size = new System.Drawing.Size(192, 20);
      this.txtPharmacyId.TabIndex = 40;
      this.toolTip1.SetToolTip(this.txtPharmacyId, "Name as it is stored in the Kroll software. Default is Main");
      this.txtPharmacyId.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtPharmacyId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // _lblUsername
      // 
      this._lblUsername.AutoSize = true;
      this._lblUsername.Location = new System.Drawing.Point(111, 76);
      this._lblUsername.Name = "_lblUsername";
      this._lblUsername.Size = new System.Drawing.Size(58, 13);
      this._lblUsername.TabIndex = 34;
      this._lblUsername.Text = "Username:";
      this._lblUsername.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // _lblPharmacyId
      // 
      this._lblPharmacyId.AutoSize = true;
      this._lblPharmacyId.Location = new System.Drawing.Point(28, 126);
      this._lblPharmacyId.Name = "_lblPharmacyId";
      this._lblPharmacyId.Size = new System.Drawing.Size(141, 13);
      this._lblPharmacyId.TabIndex = 39;
      this._lblPharmacyId.Text = "Kroll Store/Pharmacy Name:";
      this._lblPharmacyId.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // _lblDatabase
      // 
      this._lblDatabase.AutoSize = true;
      this._lblDatabase.Location = new System.Drawing.Point(79, 52);
      this._lblDatabase.Name = "_lblDatabase";
      this._lblDatabase.Size = new System.Drawing.Size(90, 13);
      this._lblDatabase.TabIndex = 33;
      this._lblDatabase.Text = "Database Server:";
      this._lblDatabase.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // txtDBPassword
      // 
      this.txtDBPassword.Location = new System.Drawing.Point(175, 97);
      this.txtDBPassword.Name = "txtDBPassword";
      this.txtDBPassword.PasswordChar = '*';
      this.txtDBPassword.Size = new System.Drawing.Size(192, 20);
      this.txtDBPassword.TabIndex = 38;
      this.txtDBPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtDBPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // txtDBServer
      // 
      this.txtDBServer.AcceptsReturn = true;
      this.txtDBServer.Location = new System.Drawing.Point(175, 49);
      this.txtDBServer.Name = "txtDBServer";
      this.txtDBServer.Size = new System.Drawing.Size(192, 20);
      this.txtDBServer.TabIndex = 36;
      this.txtDBServer.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtDBServer.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
      this.picIPLookup.Click += new System.EventHandler(this.picIPLookup_Click);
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
      this.txtLocalIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtLocalIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(289, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(29, 13);
      this.label1.TabIndex = 23;
      this.label1.Text = "Port:";
      // 
      // tpAdvanced
      // 
      this.tpAdvanced.Controls.Add(this.ckLogDebugInfo);
      this.tpAdvanced.Controls.Add(this.chkUseWardId);
      this.tpAdvanced.Controls.Add(this.chkAllowOverrideOrder);
      this.tpAdvanced.Controls.Add(this.chkTreatmentsAsMedication);
      this.tpAdvanced.Controls.Add(this.chkStandingAsTreatment);
      this.tpAdvanced.Controls.Add(this.chkLogHL7);
      this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
      this.tpAdvanced.Name = "tpAdvanced";
      this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
      this.tpAdvanced.Size = new System.Drawing.Size(602, 191);
      this.tpAdvanced.TabIndex = 3;
      this.tpAdvanced.Text = "Advanced";
      this.tpAdvanced.UseVisualStyleBackColor = true;
      // 
      // ckLogDebugInfo
      // 
      this.ckLogDebugInfo.AutoSize = true;
      this.ckLogDebugInfo.Location = new System.Drawing.Point(18, 131);
      this.ckLogDebugInfo.Name = "ckLogDebugInfo";
      this.ckLogDebugInfo.Size = new System.Drawing.Size(134, 17);
      this.ckLogDebugInfo.TabIndex = 39;
      this.ckLogDebugInfo.Text = "Log Debug Information";
      this.toolTip1.SetToolTip(this.ckLogDebugInfo, "Only set this option when instructed to do so by GalsaNex Support.\r\nThis option wi" +
              "ll place detailed debug information in to your server\'s\r\nImportLog\\ActivityLog f" +
              "ile.");
      this.ckLogDebugInfo.UseVisualStyleBackColor = true;
      this.ckLogDebugInfo.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.ckLogDebugInfo.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkUseWardId
      // 
      this.chkUseWardId.AutoSize = true;
      this.chkUseWardId.Location = new System.Drawing.Point(18, 108);
      this.chkUseWardId.Name = "chkUseWardId";
      this.chkUseWardId.Size = new System.Drawing.Size(381, 17);
      this.chkUseWardId.TabIndex = 38;
      this.chkUseWardId.Text = "Use the Nursing home Ward ID instead of the Name as the External Cart ID";
      this.toolTip1.SetToolTip(this.chkUseWardId, "External Cart ID can be either the Kroll assigned Ward ID\r\nor the default of the " +
              "Ward\'s Name. Default is to use the Name.");
      this.chkUseWardId.UseVisualStyleBackColor = true;
      this.chkUseWardId.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkUseWardId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkAllowOverrideOrder
      // 
      this.chkAllowOverrideOrder.AutoSize = true;
      this.chkAllowOverrideOrder.Location = new System.Drawing.Point(18, 85);
      this.chkAllowOverrideOrder.Name = "chkAllowOverrideOrder";
      this.chkAllowOverrideOrder.Size = new System.Drawing.Size(183, 17);
      this.chkAllowOverrideOrder.TabIndex = 37;
      this.chkAllowOverrideOrder.Text = "Allow Smartflip on Matching order";
      this.toolTip1.SetToolTip(this.chkAllowOverrideOrder, "Allow Smartflip to flip the order even if the current order\r\nhas not been DC\'d bu" +
              "t all items match.");
      this.chkAllowOverrideOrder.UseVisualStyleBackColor = true;
      this.chkAllowOverrideOrder.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkAllowOverrideOrder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkTreatmentsAsMedication
      // 
      this.chkTreatmentsAsMedication.AutoSize = true;
      this.chkTreatmentsAsMedication.Location = new System.Drawing.Point(18, 62);
      this.chkTreatmentsAsMedication.Name = "chkTreatmentsAsMedication";
      this.chkTreatmentsAsMedication.Size = new System.Drawing.Size(266, 17);
      this.chkTreatmentsAsMedication.TabIndex = 36;
      this.chkTreatmentsAsMedication.Text = "Import Kroll Treamtent Orders as Medication Orders";
      this.toolTip1.SetToolTip(this.chkTreatmentsAsMedication, "Instead of adding Kroll treatment order types as \r\nTreatment Orders, import than" +
              " as a Medication so they\r\nwill appear on the Orders Tab.");
      this.chkTreatmentsAsMedication.UseVisualStyleBackColor = true;
      this.chkTreatmentsAsMedication.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkTreatmentsAsMedication.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkStandingAsTreatment
      // 
      this.chkStandingAsTreatment.AutoSize = true;
      this.chkStandingAsTreatment.Location = new System.Drawing.Point(18, 39);
      this.chkStandingAsTreatment.Name = "chkStandingAsTreatment";
      this.chkStandingAsTreatment.Size = new System.Drawing.Size(260, 17);
      this.chkStandingAsTreatment.TabIndex = 35;
      this.chkStandingAsTreatment.Text = "Import Kroll Standing Orders as Medication Orders";
      this.toolTip1.SetToolTip(this.chkStandingAsTreatment, "Instead of adding Kroll standing order types as \r\nInfo Orders, import than as a " +
              "Medication so they\r\nwill appear on the Orders Tab.");
      this.chkStandingAsTreatment.UseVisualStyleBackColor = true;
      this.chkStandingAsTreatment.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkStandingAsTreatment.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkLogHL7
      // 
      this.chkLogHL7.AutoSize = true;
      this.chkLogHL7.Location = new System.Drawing.Point(18, 16);
      this.chkLogHL7.Name = "chkLogHL7";
      this.chkLogHL7.Size = new System.Drawing.Size(117, 17);
      this.chkLogHL7.TabIndex = 34;
      this.chkLogHL7.Text = "Log HL7 messages";
      this.chkLogHL7.UseVisualStyleBackColor = true;
      this.chkLogHL7.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkLogHL7.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // tabUtilities
      // 
      this.tabUtilities.BackColor = System.Drawing.Color.Gainsboro;
      this.tabUtilities.Controls.Add(this.lblRefreshData);
      this.tabUtilities.Controls.Add(this.lblWriteScripts);
      this.tabUtilities.Controls.Add(this.lblMatchKrollFacilitiesToQmFacilities);
      this.tabUtilities.Controls.Add(this.lblGetSingleORder);
      this.tabUtilities.Location = new System.Drawing.Point(4, 22);
      this.tabUtilities.Name = "tabUtilities";
      this.tabUtilities.Padding = new System.Windows.Forms.Padding(3);
      this.tabUtilities.Size = new System.Drawing.Size(602, 191);
      this.tabUtilities.TabIndex = 6;
      this.tabUtilities.Text = "Utilities";
      // 
      // lblRefreshData
      // 
      this.lblRefreshData.AutoSize = true;
      this.lblRefreshData.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lblRefreshData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRefreshData.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lblRefreshData.Location = new System.Drawing.Point(6, 111);
      this.lblRefreshData.Name = "lblRefreshData";
      this.lblRefreshData.Size = new System.Drawing.Size(217, 13);
      this.lblRefreshData.TabIndex = 9;
      this.lblRefreshData.Text = "Resend Patient / Order data to GalsaNex...";
      this.toolTip1.SetToolTip(this.lblRefreshData, "Writes the embedded SQL scripts to a Directory");
      this.lblRefreshData.Click += new System.EventHandler(this.lblRefreshData_Click);
      // 
      // lblWriteScripts
      // 
      this.lblWriteScripts.AutoSize = true;
      this.lblWriteScripts.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lblWriteScripts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblWriteScripts.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lblWriteScripts.Location = new System.Drawing.Point(6, 80);
      this.lblWriteScripts.Name = "lblWriteScripts";
      this.lblWriteScripts.Size = new System.Drawing.Size(103, 13);
      this.lblWriteScripts.TabIndex = 8;
      this.lblWriteScripts.Text = "Write Scripts to Files";
      this.toolTip1.SetToolTip(this.lblWriteScripts, "Writes the embedded SQL scripts to a Directory");
      this.lblWriteScripts.Click += new System.EventHandler(this.label7_Click);
      // 
      // lblMatchKrollFacilitiesToQmFacilities
      // 
      this.lblMatchKrollFacilitiesToQmFacilities.AutoSize = true;
      this.lblMatchKrollFacilitiesToQmFacilities.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lblMatchKrollFacilitiesToQmFacilities.Enabled = false;
      this.lblMatchKrollFacilitiesToQmFacilities.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblMatchKrollFacilitiesToQmFacilities.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lblMatchKrollFacilitiesToQmFacilities.Location = new System.Drawing.Point(6, 50);
      this.lblMatchKrollFacilitiesToQmFacilities.Name = "lblMatchKrollFacilitiesToQmFacilities";
      this.lblMatchKrollFacilitiesToQmFacilities.Size = new System.Drawing.Size(134, 13);
      this.lblMatchKrollFacilitiesToQmFacilities.TabIndex = 7;
      this.lblMatchKrollFacilitiesToQmFacilities.Text = "Lookup Kroll Facility Codes";
      this.toolTip1.SetToolTip(this.lblMatchKrollFacilitiesToQmFacilities, "This is the code that GalsaNex Support needs to activate a facility");
      this.lblMatchKrollFacilitiesToQmFacilities.Click += new System.EventHandler(this.lblMatchKrollFacilitiesToQmFacilities_Click);
      // 
      // lblGetSingleORder
      // 
      this.lblGetSingleORder.AutoSize = true;
      this.lblGetSingleORder.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lblGetSingleORder.Enabled = false;
      this.lblGetSingleORder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblGetSingleORder.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lblGetSingleORder.Location = new System.Drawing.Point(6, 20);
      this.lblGetSingleORder.Name = "lblGetSingleORder";
      this.lblGetSingleORder.Size = new System.Drawing.Size(242, 13);
      this.lblGetSingleORder.TabIndex = 6;
      this.lblGetSingleORder.Text = "Read an RX order from Kroll into an HL7 message";
      this.lblGetSingleORder.Click += new System.EventHandler(this.lblGetSingleORder_Click);
      // 
      // ConfigurationPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabMain);
      this.Name = "ConfigurationPanel";
      this.Size = new System.Drawing.Size(610, 217);
      this.tabMain.ResumeLayout(false);
      this.tpGeneral.ResumeLayout(false);
      this.tpGeneral.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edMinAge)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edPauseBetweenChecks)).EndInit();
      this.tpConnection.ResumeLayout(false);
      this.tpConnection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).EndInit();
      this.tpAdvanced.ResumeLayout(false);
      this.tpAdvanced.PerformLayout();
      this.tabUtilities.ResumeLayout(false);
      this.tabUtilities.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.TextBox txtBarCodeRegEx;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label _lblRegExTitle;
    private System.Windows.Forms.TabPage tpConnection;
    private System.Windows.Forms.PictureBox picIPLookup;
    private System.Windows.Forms.TextBox txtLocalPort;
    private System.Windows.Forms.TextBox txtLocalIPAddress;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TabPage tpAdvanced;
    private System.Windows.Forms.CheckBox chkLogHL7;
    private System.Windows.Forms.TextBox txtDBUsername;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox txtPharmacyId;
    private System.Windows.Forms.Label _lblUsername;
    private System.Windows.Forms.Label _lblPharmacyId;
    private System.Windows.Forms.Label _lblDatabase;
    private System.Windows.Forms.TextBox txtDBPassword;
    private System.Windows.Forms.TextBox txtDBServer;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TabPage tabUtilities;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.NumericUpDown edMinAge;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown edPauseBetweenChecks;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TabPage tpGeneral;
    private System.Windows.Forms.CheckBox chkStandingAsTreatment;
    private System.Windows.Forms.CheckBox chkTreatmentsAsMedication;
    private System.Windows.Forms.CheckBox chkAllowOverrideOrder;
    private System.Windows.Forms.Label lblGetSingleORder;
    private System.Windows.Forms.CheckBox chkUseWardId;
    private System.Windows.Forms.Label lblMatchKrollFacilitiesToQmFacilities;
    private System.Windows.Forms.CheckBox ckLogDebugInfo;
    private System.Windows.Forms.Label lblWriteScripts;
    private System.Windows.Forms.Label lblRefreshData;

  }
}
