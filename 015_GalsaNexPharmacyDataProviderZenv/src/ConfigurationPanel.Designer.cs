namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys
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
      this.tabMain = new System.Windows.Forms.TabControl();
      this.tpGeneral = new System.Windows.Forms.TabPage();
      this.txtBarCodeRegEx = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this._lblRegExTitle = new System.Windows.Forms.Label();
      this.chkIgnoreOldRx = new System.Windows.Forms.CheckBox();
      this.chkIgnoreFutureStartRenewal = new System.Windows.Forms.CheckBox();
      this.chkIgnoreFutureStart = new System.Windows.Forms.CheckBox();
      this.chkTreatStartAsCycle = new System.Windows.Forms.CheckBox();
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
      this.tpFolder = new System.Windows.Forms.TabPage();
      this.txtFileExt = new System.Windows.Forms.TextBox();
      this._lblFileExt = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.txtArchiveHours = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.btnPickMonitorDir = new System.Windows.Forms.Button();
      this._lblSeconds = new System.Windows.Forms.Label();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.txtDelaySeconds = new System.Windows.Forms.TextBox();
      this._lblDelay = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.tpCategories = new System.Windows.Forms.TabPage();
      this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
      this.tpSchedules = new System.Windows.Forms.TabPage();
      this.label5 = new System.Windows.Forms.Label();
      this.timeCodeListEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.TimeCodeListEditControl();
      this.tpAdvanced = new System.Windows.Forms.TabPage();
      this._lblMonitorFolder = new System.Windows.Forms.Label();
      this.chkSuppressErrors = new System.Windows.Forms.CheckBox();
      this.chkCommonTimes = new System.Windows.Forms.CheckBox();
      this.chkUseCACE = new System.Windows.Forms.CheckBox();
      this.chkProcessBatches = new System.Windows.Forms.CheckBox();
      this.txtMonitorFolder = new System.Windows.Forms.TextBox();
      this.chkLogHL7 = new System.Windows.Forms.CheckBox();
      this.btnSelectFile = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tabMain.SuspendLayout();
      this.tpGeneral.SuspendLayout();
      this.tpConnection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).BeginInit();
      this.tpFolder.SuspendLayout();
      this.tpCategories.SuspendLayout();
      this.tpSchedules.SuspendLayout();
      this.tpAdvanced.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabMain
      // 
      this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabMain.Controls.Add(this.tpGeneral);
      this.tabMain.Controls.Add(this.tpConnection);
      this.tabMain.Controls.Add(this.tpFolder);
      this.tabMain.Controls.Add(this.tpCategories);
      this.tabMain.Controls.Add(this.tpSchedules);
      this.tabMain.Controls.Add(this.tpAdvanced);
      this.tabMain.Location = new System.Drawing.Point(3, 3);
      this.tabMain.Name = "tabMain";
      this.tabMain.SelectedIndex = 0;
      this.tabMain.Size = new System.Drawing.Size(563, 194);
      this.tabMain.TabIndex = 37;
      // 
      // tpGeneral
      // 
      this.tpGeneral.Controls.Add(this.txtBarCodeRegEx);
      this.tpGeneral.Controls.Add(this.label6);
      this.tpGeneral.Controls.Add(this._lblRegExTitle);
      this.tpGeneral.Controls.Add(this.chkIgnoreOldRx);
      this.tpGeneral.Controls.Add(this.chkIgnoreFutureStartRenewal);
      this.tpGeneral.Controls.Add(this.chkIgnoreFutureStart);
      this.tpGeneral.Controls.Add(this.chkTreatStartAsCycle);
      this.tpGeneral.Location = new System.Drawing.Point(4, 22);
      this.tpGeneral.Name = "tpGeneral";
      this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
      this.tpGeneral.Size = new System.Drawing.Size(555, 168);
      this.tpGeneral.TabIndex = 0;
      this.tpGeneral.Text = "General";
      this.tpGeneral.UseVisualStyleBackColor = true;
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
      // chkIgnoreOldRx
      // 
      this.chkIgnoreOldRx.AutoSize = true;
      this.chkIgnoreOldRx.Location = new System.Drawing.Point(9, 105);
      this.chkIgnoreOldRx.Name = "chkIgnoreOldRx";
      this.chkIgnoreOldRx.Size = new System.Drawing.Size(498, 17);
      this.chkIgnoreOldRx.TabIndex = 36;
      this.chkIgnoreOldRx.Text = "Don\'t process HL7 messages for old RX numbers once they have been flipped to a ne" +
          "w RX number.";
      this.chkIgnoreOldRx.UseVisualStyleBackColor = true;
      this.chkIgnoreOldRx.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkIgnoreOldRx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkIgnoreFutureStartRenewal
      // 
      this.chkIgnoreFutureStartRenewal.AutoSize = true;
      this.chkIgnoreFutureStartRenewal.Enabled = false;
      this.chkIgnoreFutureStartRenewal.Location = new System.Drawing.Point(153, 80);
      this.chkIgnoreFutureStartRenewal.Name = "chkIgnoreFutureStartRenewal";
      this.chkIgnoreFutureStartRenewal.Size = new System.Drawing.Size(252, 17);
      this.chkIgnoreFutureStartRenewal.TabIndex = 36;
      this.chkIgnoreFutureStartRenewal.Text = "Only ignore future start dates on renewed orders";
      this.chkIgnoreFutureStartRenewal.UseVisualStyleBackColor = true;
      this.chkIgnoreFutureStartRenewal.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkIgnoreFutureStartRenewal.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkIgnoreFutureStart
      // 
      this.chkIgnoreFutureStart.AutoSize = true;
      this.chkIgnoreFutureStart.Location = new System.Drawing.Point(9, 80);
      this.chkIgnoreFutureStart.Name = "chkIgnoreFutureStart";
      this.chkIgnoreFutureStart.Size = new System.Drawing.Size(138, 17);
      this.chkIgnoreFutureStart.TabIndex = 36;
      this.chkIgnoreFutureStart.Text = "Ignore future start dates";
      this.chkIgnoreFutureStart.UseVisualStyleBackColor = true;
      this.chkIgnoreFutureStart.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkIgnoreFutureStart.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkTreatStartAsCycle
      // 
      this.chkTreatStartAsCycle.AutoSize = true;
      this.chkTreatStartAsCycle.Location = new System.Drawing.Point(9, 57);
      this.chkTreatStartAsCycle.Name = "chkTreatStartAsCycle";
      this.chkTreatStartAsCycle.Size = new System.Drawing.Size(310, 17);
      this.chkTreatStartAsCycle.TabIndex = 36;
      this.chkTreatStartAsCycle.Text = "Treat Start Date sent via the interface as a Cycle Start Date.";
      this.chkTreatStartAsCycle.UseVisualStyleBackColor = true;
      this.chkTreatStartAsCycle.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkTreatStartAsCycle.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
      this.tpConnection.Size = new System.Drawing.Size(555, 168);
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
      this.label2.Visible = false;
      // 
      // txtRemoteServerPort
      // 
      this.txtRemoteServerPort.Location = new System.Drawing.Point(324, 56);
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
      this.txtRemoteServerIP.Location = new System.Drawing.Point(175, 56);
      this.txtRemoteServerIP.Name = "txtRemoteServerIP";
      this.txtRemoteServerIP.Size = new System.Drawing.Size(84, 20);
      this.txtRemoteServerIP.TabIndex = 30;
      this.txtRemoteServerIP.Visible = false;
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
      // tpFolder
      // 
      this.tpFolder.Controls.Add(this.txtFileExt);
      this.tpFolder.Controls.Add(this._lblFileExt);
      this.tpFolder.Controls.Add(this.label7);
      this.tpFolder.Controls.Add(this.txtArchiveHours);
      this.tpFolder.Controls.Add(this.label8);
      this.tpFolder.Controls.Add(this.btnPickMonitorDir);
      this.tpFolder.Controls.Add(this._lblSeconds);
      this.tpFolder.Controls.Add(this.textBox1);
      this.tpFolder.Controls.Add(this.txtDelaySeconds);
      this.tpFolder.Controls.Add(this._lblDelay);
      this.tpFolder.Controls.Add(this.label9);
      this.tpFolder.Location = new System.Drawing.Point(4, 22);
      this.tpFolder.Name = "tpFolder";
      this.tpFolder.Size = new System.Drawing.Size(555, 168);
      this.tpFolder.TabIndex = 5;
      this.tpFolder.Text = "Monitor Folder";
      this.tpFolder.UseVisualStyleBackColor = true;
      // 
      // txtFileExt
      // 
      this.txtFileExt.AcceptsReturn = true;
      this.txtFileExt.Location = new System.Drawing.Point(412, 36);
      this.txtFileExt.Name = "txtFileExt";
      this.txtFileExt.Size = new System.Drawing.Size(73, 20);
      this.txtFileExt.TabIndex = 37;
      this.txtFileExt.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtFileExt.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // _lblFileExt
      // 
      this._lblFileExt.AutoSize = true;
      this._lblFileExt.Location = new System.Drawing.Point(289, 39);
      this._lblFileExt.Name = "_lblFileExt";
      this._lblFileExt.Size = new System.Drawing.Size(125, 13);
      this._lblFileExt.TabIndex = 36;
      this._lblFileExt.Text = "Command File Extension:";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(186, 63);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(33, 13);
      this.label7.TabIndex = 35;
      this.label7.Text = "hours";
      // 
      // txtArchiveHours
      // 
      this.txtArchiveHours.AcceptsReturn = true;
      this.txtArchiveHours.Location = new System.Drawing.Point(137, 60);
      this.txtArchiveHours.Name = "txtArchiveHours";
      this.txtArchiveHours.Size = new System.Drawing.Size(43, 20);
      this.txtArchiveHours.TabIndex = 34;
      this.txtArchiveHours.Text = "24";
      this.txtArchiveHours.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtArchiveHours.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(16, 63);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(95, 13);
      this.label8.TabIndex = 33;
      this.label8.Text = "Archive Files After ";
      // 
      // btnPickMonitorDir
      // 
      this.btnPickMonitorDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnPickMonitorDir.Location = new System.Drawing.Point(447, 8);
      this.btnPickMonitorDir.Name = "btnPickMonitorDir";
      this.btnPickMonitorDir.Size = new System.Drawing.Size(24, 23);
      this.btnPickMonitorDir.TabIndex = 32;
      this.btnPickMonitorDir.Text = "...";
      this.btnPickMonitorDir.UseVisualStyleBackColor = true;
      // 
      // _lblSeconds
      // 
      this._lblSeconds.AutoSize = true;
      this._lblSeconds.Location = new System.Drawing.Point(186, 39);
      this._lblSeconds.Name = "_lblSeconds";
      this._lblSeconds.Size = new System.Drawing.Size(47, 13);
      this._lblSeconds.TabIndex = 31;
      this._lblSeconds.Text = "seconds";
      // 
      // textBox1
      // 
      this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox1.Location = new System.Drawing.Point(137, 10);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(304, 20);
      this.textBox1.TabIndex = 30;
      this.textBox1.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // txtDelaySeconds
      // 
      this.txtDelaySeconds.AcceptsReturn = true;
      this.txtDelaySeconds.Location = new System.Drawing.Point(137, 36);
      this.txtDelaySeconds.Name = "txtDelaySeconds";
      this.txtDelaySeconds.Size = new System.Drawing.Size(43, 20);
      this.txtDelaySeconds.TabIndex = 29;
      this.txtDelaySeconds.Text = "10";
      this.txtDelaySeconds.TextChanged += new System.EventHandler(this.OptionHasChanged);
      this.txtDelaySeconds.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // _lblDelay
      // 
      this._lblDelay.AutoSize = true;
      this._lblDelay.Location = new System.Drawing.Point(16, 39);
      this._lblDelay.Name = "_lblDelay";
      this._lblDelay.Size = new System.Drawing.Size(92, 13);
      this._lblDelay.TabIndex = 28;
      this._lblDelay.Text = "Delay Processing:";
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(16, 13);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(77, 13);
      this.label9.TabIndex = 27;
      this.label9.Text = "Monitor Folder:";
      // 
      // tpCategories
      // 
      this.tpCategories.Controls.Add(this.categoryCodesEditControl1);
      this.tpCategories.Location = new System.Drawing.Point(4, 22);
      this.tpCategories.Name = "tpCategories";
      this.tpCategories.Padding = new System.Windows.Forms.Padding(3);
      this.tpCategories.Size = new System.Drawing.Size(555, 168);
      this.tpCategories.TabIndex = 2;
      this.tpCategories.Text = "Categories";
      this.tpCategories.UseVisualStyleBackColor = true;
      // 
      // categoryCodesEditControl1
      // 
      this.categoryCodesEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.categoryCodesEditControl1.Location = new System.Drawing.Point(3, 3);
      this.categoryCodesEditControl1.Margin = new System.Windows.Forms.Padding(6);
      this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
      this.categoryCodesEditControl1.Size = new System.Drawing.Size(549, 162);
      this.categoryCodesEditControl1.TabIndex = 0;
      // 
      // tpSchedules
      // 
      this.tpSchedules.Controls.Add(this.label5);
      this.tpSchedules.Controls.Add(this.timeCodeListEditControl1);
      this.tpSchedules.Location = new System.Drawing.Point(4, 22);
      this.tpSchedules.Name = "tpSchedules";
      this.tpSchedules.Padding = new System.Windows.Forms.Padding(3);
      this.tpSchedules.Size = new System.Drawing.Size(555, 168);
      this.tpSchedules.TabIndex = 4;
      this.tpSchedules.Text = "Schedules";
      this.tpSchedules.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(8, 6);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(402, 13);
      this.label5.TabIndex = 1;
      this.label5.Text = "Custom Time Codes - These are used when using time codes like AM, HS, BID, etc.";
      // 
      // timeCodeListEditControl1
      // 
      this.timeCodeListEditControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.timeCodeListEditControl1.Location = new System.Drawing.Point(6, 20);
      this.timeCodeListEditControl1.Margin = new System.Windows.Forms.Padding(6);
      this.timeCodeListEditControl1.Name = "timeCodeListEditControl1";
      this.timeCodeListEditControl1.SingleTimesOnly = false;
      this.timeCodeListEditControl1.Size = new System.Drawing.Size(543, 127);
      this.timeCodeListEditControl1.TabIndex = 0;
      // 
      // tpAdvanced
      // 
      this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
      this.tpAdvanced.Controls.Add(this.chkSuppressErrors);
      this.tpAdvanced.Controls.Add(this.chkCommonTimes);
      this.tpAdvanced.Controls.Add(this.chkUseCACE);
      this.tpAdvanced.Controls.Add(this.chkProcessBatches);
      this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
      this.tpAdvanced.Controls.Add(this.chkLogHL7);
      this.tpAdvanced.Controls.Add(this.btnSelectFile);
      this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
      this.tpAdvanced.Name = "tpAdvanced";
      this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
      this.tpAdvanced.Size = new System.Drawing.Size(555, 168);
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
      // chkSuppressErrors
      // 
      this.chkSuppressErrors.AutoSize = true;
      this.chkSuppressErrors.Location = new System.Drawing.Point(124, 131);
      this.chkSuppressErrors.Name = "chkSuppressErrors";
      this.chkSuppressErrors.Size = new System.Drawing.Size(243, 17);
      this.chkSuppressErrors.TabIndex = 35;
      this.chkSuppressErrors.Text = "Suppress Error responses to Pharmacy system";
      this.chkSuppressErrors.UseVisualStyleBackColor = true;
      this.chkSuppressErrors.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkSuppressErrors.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkCommonTimes
      // 
      this.chkCommonTimes.AutoSize = true;
      this.chkCommonTimes.Location = new System.Drawing.Point(124, 108);
      this.chkCommonTimes.Name = "chkCommonTimes";
      this.chkCommonTimes.Size = new System.Drawing.Size(195, 17);
      this.chkCommonTimes.TabIndex = 35;
      this.chkCommonTimes.Text = "Enabled Common Times Processing";
      this.chkCommonTimes.UseVisualStyleBackColor = true;
      this.chkCommonTimes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkCommonTimes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkUseCACE
      // 
      this.chkUseCACE.AutoSize = true;
      this.chkUseCACE.Location = new System.Drawing.Point(124, 85);
      this.chkUseCACE.Name = "chkUseCACE";
      this.chkUseCACE.Size = new System.Drawing.Size(252, 17);
      this.chkUseCACE.TabIndex = 35;
      this.chkUseCACE.Text = "Use CA/CE instead of AA/AE in ACK responses";
      this.chkUseCACE.UseVisualStyleBackColor = true;
      this.chkUseCACE.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
      this.chkUseCACE.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
      // 
      // chkProcessBatches
      // 
      this.chkProcessBatches.AutoSize = true;
      this.chkProcessBatches.Enabled = false;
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
      this.txtMonitorFolder.ForeColor = System.Drawing.Color.Red;
      this.txtMonitorFolder.Location = new System.Drawing.Point(124, 13);
      this.txtMonitorFolder.Name = "txtMonitorFolder";
      this.txtMonitorFolder.Size = new System.Drawing.Size(395, 20);
      this.txtMonitorFolder.TabIndex = 8;
      this.toolTip1.SetToolTip(this.txtMonitorFolder, "Leave blank except for when you are testing");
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
      this.btnSelectFile.Location = new System.Drawing.Point(525, 11);
      this.btnSelectFile.Name = "btnSelectFile";
      this.btnSelectFile.Size = new System.Drawing.Size(24, 23);
      this.btnSelectFile.TabIndex = 20;
      this.btnSelectFile.Text = "...";
      this.btnSelectFile.UseVisualStyleBackColor = true;
      this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
      // 
      // ConfigurationPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabMain);
      this.Name = "ConfigurationPanel";
      this.Size = new System.Drawing.Size(568, 200);
      this.tabMain.ResumeLayout(false);
      this.tpGeneral.ResumeLayout(false);
      this.tpGeneral.PerformLayout();
      this.tpConnection.ResumeLayout(false);
      this.tpConnection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).EndInit();
      this.tpFolder.ResumeLayout(false);
      this.tpFolder.PerformLayout();
      this.tpCategories.ResumeLayout(false);
      this.tpSchedules.ResumeLayout(false);
      this.tpSchedules.PerformLayout();
      this.tpAdvanced.ResumeLayout(false);
      this.tpAdvanced.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.TabPage tpGeneral;
    private System.Windows.Forms.TextBox txtBarCodeRegEx;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label _lblRegExTitle;
    private System.Windows.Forms.CheckBox chkIgnoreOldRx;
    private System.Windows.Forms.CheckBox chkIgnoreFutureStartRenewal;
    private System.Windows.Forms.CheckBox chkIgnoreFutureStart;
    private System.Windows.Forms.CheckBox chkTreatStartAsCycle;
    private System.Windows.Forms.TabPage tpConnection;
    private System.Windows.Forms.PictureBox picIPLookup;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtRemoteServerPort;
    private System.Windows.Forms.TextBox txtRemoteServerIP;
    private System.Windows.Forms.TextBox txtLocalPort;
    private System.Windows.Forms.TextBox txtLocalIPAddress;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TabPage tpFolder;
    private System.Windows.Forms.TextBox txtFileExt;
    private System.Windows.Forms.Label _lblFileExt;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox txtArchiveHours;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Button btnPickMonitorDir;
    private System.Windows.Forms.Label _lblSeconds;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.TextBox txtDelaySeconds;
    private System.Windows.Forms.Label _lblDelay;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TabPage tpCategories;
    private GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
    private System.Windows.Forms.TabPage tpSchedules;
    private System.Windows.Forms.Label label5;
    private GalsaNex.Pharmacy.DataInterface.UserControls.TimeCodeListEditControl timeCodeListEditControl1;
    private System.Windows.Forms.TabPage tpAdvanced;
    private System.Windows.Forms.Label _lblMonitorFolder;
    private System.Windows.Forms.CheckBox chkSuppressErrors;
    private System.Windows.Forms.CheckBox chkCommonTimes;
    private System.Windows.Forms.CheckBox chkUseCACE;
    private System.Windows.Forms.CheckBox chkProcessBatches;
    private System.Windows.Forms.TextBox txtMonitorFolder;
    private System.Windows.Forms.CheckBox chkLogHL7;
    private System.Windows.Forms.Button btnSelectFile;
    private System.Windows.Forms.ToolTip toolTip1;


  }
}
