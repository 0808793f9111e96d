namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia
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
            this.edEmailErrorsTo = new System.Windows.Forms.TextBox();
            this.lblEmailErrorsTo = new System.Windows.Forms.Label();
            this.txtRxEdiCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nCheckMessageInterval = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtServiceUrl = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFacility = new System.Windows.Forms.TextBox();
            this._lblFacility = new System.Windows.Forms.Label();
            this._lblPharmacyApp = new System.Windows.Forms.Label();
            this.txtPharmacy = new System.Windows.Forms.TextBox();
            this.tpSIGs = new System.Windows.Forms.TabPage();
            this.hoaListEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.HOAListEditControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tpCategories = new System.Windows.Forms.TabPage();
            this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
            this._lblCats = new System.Windows.Forms.Label();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.chkIgnoreOldRx = new System.Windows.Forms.CheckBox();
            this.chkNoBarcodeOnProfileOnly = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.optBarcodeReorder = new System.Windows.Forms.RadioButton();
            this.optBarcodeUseBoth = new System.Windows.Forms.RadioButton();
            this.optBarcodeUseRX = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSupplyKeywords = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkTrimBarCode = new System.Windows.Forms.CheckBox();
            this.chkLogHL7Messages = new System.Windows.Forms.CheckBox();
            this.chkUseMsgFile = new System.Windows.Forms.CheckBox();
            this.txtMessageFile = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCheckMessageInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpSIGs.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpGeneral);
            this.tabMain.Controls.Add(this.tpSIGs);
            this.tabMain.Controls.Add(this.tpCategories);
            this.tabMain.Controls.Add(this.tpAdvanced);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(627, 344);
            this.tabMain.TabIndex = 43;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.edEmailErrorsTo);
            this.tpGeneral.Controls.Add(this.lblEmailErrorsTo);
            this.tpGeneral.Controls.Add(this.txtRxEdiCode);
            this.tpGeneral.Controls.Add(this.label8);
            this.tpGeneral.Controls.Add(this.label6);
            this.tpGeneral.Controls.Add(this.nCheckMessageInterval);
            this.tpGeneral.Controls.Add(this.label5);
            this.tpGeneral.Controls.Add(this.pictureBox1);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.txtServiceUrl);
            this.tpGeneral.Controls.Add(this.label10);
            this.tpGeneral.Controls.Add(this.txtFacility);
            this.tpGeneral.Controls.Add(this._lblFacility);
            this.tpGeneral.Controls.Add(this._lblPharmacyApp);
            this.tpGeneral.Controls.Add(this.txtPharmacy);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(619, 318);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // edEmailErrorsTo
            // 
            this.edEmailErrorsTo.Location = new System.Drawing.Point(263, 170);
            this.edEmailErrorsTo.Name = "edEmailErrorsTo";
            this.edEmailErrorsTo.Size = new System.Drawing.Size(350, 20);
            this.edEmailErrorsTo.TabIndex = 57;
            this.toolTip1.SetToolTip(this.edEmailErrorsTo, "Enter the URL that Ralvotia issued to you for connecting\r\nto their web service.");
            this.edEmailErrorsTo.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.edEmailErrorsTo.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // lblEmailErrorsTo
            // 
            this.lblEmailErrorsTo.AutoSize = true;
            this.lblEmailErrorsTo.Location = new System.Drawing.Point(22, 173);
            this.lblEmailErrorsTo.Name = "lblEmailErrorsTo";
            this.lblEmailErrorsTo.Size = new System.Drawing.Size(235, 13);
            this.lblEmailErrorsTo.TabIndex = 56;
            this.lblEmailErrorsTo.Text = "Notify by Email when Interface is in Failed Status\r\n";
            // 
            // txtRxEdiCode
            // 
            this.txtRxEdiCode.Location = new System.Drawing.Point(131, 78);
            this.txtRxEdiCode.Name = "txtRxEdiCode";
            this.txtRxEdiCode.Size = new System.Drawing.Size(54, 20);
            this.txtRxEdiCode.TabIndex = 36;
            this.txtRxEdiCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRxEdiCode, "Enter the Pharmacy EDI Code that Ralvotia issued \r\nto your pharmacy. This Code i" +
        "s used when making a Query \r\nto the Ralvotia web service for requesting Reorder" +
        "s \r\nand Patient Profiles.\r\n\r\n");
            this.txtRxEdiCode.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRxEdiCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(37, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 55;
            this.label8.Text = "Rx EDI Code:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(300, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 54;
            this.label6.Text = "seconds";
            // 
            // nCheckMessageInterval
            // 
            this.nCheckMessageInterval.Location = new System.Drawing.Point(209, 142);
            this.nCheckMessageInterval.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.nCheckMessageInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nCheckMessageInterval.Name = "nCheckMessageInterval";
            this.nCheckMessageInterval.Size = new System.Drawing.Size(85, 20);
            this.nCheckMessageInterval.TabIndex = 40;
            this.toolTip1.SetToolTip(this.nCheckMessageInterval, "1 to 86400 seconds between pulling messages from \r\nthe Ralvotia web service.");
            this.nCheckMessageInterval.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nCheckMessageInterval.ValueChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 144);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(181, 13);
            this.label5.TabIndex = 52;
            this.label5.Text = "Check Ralvotia for Messages every";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.Properties.Resources.Ralvotia;
            this.pictureBox1.Location = new System.Drawing.Point(446, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(167, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 51;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(18, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(276, 20);
            this.label3.TabIndex = 50;
            this.label3.Text = "Ralvotia Interface Configuration";
            // 
            // txtServiceUrl
            // 
            this.txtServiceUrl.Location = new System.Drawing.Point(131, 107);
            this.txtServiceUrl.Name = "txtServiceUrl";
            this.txtServiceUrl.Size = new System.Drawing.Size(482, 20);
            this.txtServiceUrl.TabIndex = 38;
            this.toolTip1.SetToolTip(this.txtServiceUrl, "Enter the URL that Ralvotia issued to you for connecting\r\nto their web service.");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 110);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 13);
            this.label10.TabIndex = 48;
            this.label10.Text = "Web Service URL:";
            // 
            // txtFacility
            // 
            this.txtFacility.Location = new System.Drawing.Point(321, 51);
            this.txtFacility.Name = "txtFacility";
            this.txtFacility.Size = new System.Drawing.Size(103, 20);
            this.txtFacility.TabIndex = 34;
            this.txtFacility.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtFacility, resources.GetString("txtFacility.ToolTip"));
            this.txtFacility.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtFacility.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblFacility
            // 
            this._lblFacility.AutoSize = true;
            this._lblFacility.Location = new System.Drawing.Point(240, 54);
            this._lblFacility.Name = "_lblFacility";
            this._lblFacility.Size = new System.Drawing.Size(75, 13);
            this._lblFacility.TabIndex = 33;
            this._lblFacility.Text = "Ph. Facility ID:";
            // 
            // _lblPharmacyApp
            // 
            this._lblPharmacyApp.AutoSize = true;
            this._lblPharmacyApp.Location = new System.Drawing.Point(19, 54);
            this._lblPharmacyApp.Name = "_lblPharmacyApp";
            this._lblPharmacyApp.Size = new System.Drawing.Size(93, 13);
            this._lblPharmacyApp.TabIndex = 31;
            this._lblPharmacyApp.Text = "Pharmacy App ID:";
            // 
            // txtPharmacy
            // 
            this.txtPharmacy.Location = new System.Drawing.Point(131, 51);
            this.txtPharmacy.Name = "txtPharmacy";
            this.txtPharmacy.Size = new System.Drawing.Size(103, 20);
            this.txtPharmacy.TabIndex = 32;
            this.txtPharmacy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtPharmacy, "Enter the Pharmacy App ID that was issued to you\r\nby Ralvotia.");
            this.txtPharmacy.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmacy.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tpSIGs
            // 
            this.tpSIGs.Controls.Add(this.hoaListEditControl1);
            this.tpSIGs.Controls.Add(this.label2);
            this.tpSIGs.Controls.Add(this.label1);
            this.tpSIGs.Controls.Add(this.label4);
            this.tpSIGs.Location = new System.Drawing.Point(4, 22);
            this.tpSIGs.Name = "tpSIGs";
            this.tpSIGs.Padding = new System.Windows.Forms.Padding(3);
            this.tpSIGs.Size = new System.Drawing.Size(619, 318);
            this.tpSIGs.TabIndex = 1;
            this.tpSIGs.Text = "Custom SIG Codes";
            this.tpSIGs.UseVisualStyleBackColor = true;
            // 
            // hoaListEditControl1
            // 
            this.hoaListEditControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hoaListEditControl1.Location = new System.Drawing.Point(234, 12);
            this.hoaListEditControl1.Name = "hoaListEditControl1";
            this.hoaListEditControl1.Size = new System.Drawing.Size(379, 282);
            this.hoaListEditControl1.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 91);
            this.label2.TabIndex = 9;
            this.label2.Text = "QD - Daily\r\nQW - Weekly\r\nQM - Monthly\r\nQOD - Every Other Day\r\nQ#D - Every # Days" +
    "\r\nQ#W - Every # Weeks\r\nQ#M - Every # Months";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Built-In:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(183, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Custom:";
            // 
            // tpCategories
            // 
            this.tpCategories.Controls.Add(this.categoryCodesEditControl1);
            this.tpCategories.Controls.Add(this._lblCats);
            this.tpCategories.Location = new System.Drawing.Point(4, 22);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Padding = new System.Windows.Forms.Padding(3);
            this.tpCategories.Size = new System.Drawing.Size(619, 318);
            this.tpCategories.TabIndex = 3;
            this.tpCategories.Text = "Categories";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // categoryCodesEditControl1
            // 
            this.categoryCodesEditControl1.Location = new System.Drawing.Point(141, 6);
            this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
            this.categoryCodesEditControl1.Size = new System.Drawing.Size(472, 226);
            this.categoryCodesEditControl1.TabIndex = 11;
            this.categoryCodesEditControl1.DataChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // _lblCats
            // 
            this._lblCats.Location = new System.Drawing.Point(3, 6);
            this._lblCats.Name = "_lblCats";
            this._lblCats.Size = new System.Drawing.Size(114, 91);
            this._lblCats.TabIndex = 10;
            this._lblCats.Text = "Categories used to import Ancillary orders.";
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.chkIgnoreOldRx);
            this.tpAdvanced.Controls.Add(this.chkNoBarcodeOnProfileOnly);
            this.tpAdvanced.Controls.Add(this.panel1);
            this.tpAdvanced.Controls.Add(this.label11);
            this.tpAdvanced.Controls.Add(this.txtSupplyKeywords);
            this.tpAdvanced.Controls.Add(this.label7);
            this.tpAdvanced.Controls.Add(this.chkTrimBarCode);
            this.tpAdvanced.Controls.Add(this.chkLogHL7Messages);
            this.tpAdvanced.Controls.Add(this.chkUseMsgFile);
            this.tpAdvanced.Controls.Add(this.txtMessageFile);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(619, 318);
            this.tpAdvanced.TabIndex = 2;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreOldRx
            // 
            this.chkIgnoreOldRx.AutoSize = true;
            this.chkIgnoreOldRx.Checked = true;
            this.chkIgnoreOldRx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnoreOldRx.Location = new System.Drawing.Point(10, 175);
            this.chkIgnoreOldRx.Name = "chkIgnoreOldRx";
            this.chkIgnoreOldRx.Size = new System.Drawing.Size(138, 17);
            this.chkIgnoreOldRx.TabIndex = 51;
            this.chkIgnoreOldRx.Text = "Ignore Old RX Numbers";
            this.toolTip1.SetToolTip(this.chkIgnoreOldRx, "When RX numbers are sequencial from the Vendor, this checkbox will check to verif" +
        "y \r\nthe RX number has incremented from the previous RX number for this specifi" +
        "c order.");
            this.chkIgnoreOldRx.UseVisualStyleBackColor = true;
            this.chkIgnoreOldRx.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreOldRx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkNoBarcodeOnProfileOnly
            // 
            this.chkNoBarcodeOnProfileOnly.AutoSize = true;
            this.chkNoBarcodeOnProfileOnly.Location = new System.Drawing.Point(9, 152);
            this.chkNoBarcodeOnProfileOnly.Name = "chkNoBarcodeOnProfileOnly";
            this.chkNoBarcodeOnProfileOnly.Size = new System.Drawing.Size(242, 17);
            this.chkNoBarcodeOnProfileOnly.TabIndex = 50;
            this.chkNoBarcodeOnProfileOnly.Text = "Do not import Barcodes for Profile Only Orders";
            this.toolTip1.SetToolTip(this.chkNoBarcodeOnProfileOnly, "This option is used to improve statistics\r\non scanned meds. ");
            this.chkNoBarcodeOnProfileOnly.UseVisualStyleBackColor = true;
            this.chkNoBarcodeOnProfileOnly.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkNoBarcodeOnProfileOnly.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.optBarcodeReorder);
            this.panel1.Controls.Add(this.optBarcodeUseBoth);
            this.panel1.Controls.Add(this.optBarcodeUseRX);
            this.panel1.Location = new System.Drawing.Point(110, 96);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(433, 27);
            this.panel1.TabIndex = 49;
            // 
            // optBarcodeReorder
            // 
            this.optBarcodeReorder.AutoSize = true;
            this.optBarcodeReorder.Location = new System.Drawing.Point(3, 3);
            this.optBarcodeReorder.Name = "optBarcodeReorder";
            this.optBarcodeReorder.Size = new System.Drawing.Size(103, 17);
            this.optBarcodeReorder.TabIndex = 39;
            this.optBarcodeReorder.TabStop = true;
            this.optBarcodeReorder.Text = "Reorder Number";
            this.optBarcodeReorder.UseVisualStyleBackColor = true;
            this.optBarcodeReorder.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optBarcodeReorder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optBarcodeUseBoth
            // 
            this.optBarcodeUseBoth.AutoSize = true;
            this.optBarcodeUseBoth.Location = new System.Drawing.Point(237, 4);
            this.optBarcodeUseBoth.Name = "optBarcodeUseBoth";
            this.optBarcodeUseBoth.Size = new System.Drawing.Size(173, 17);
            this.optBarcodeUseBoth.TabIndex = 39;
            this.optBarcodeUseBoth.TabStop = true;
            this.optBarcodeUseBoth.Text = "BOTH RX and Reorder number";
            this.optBarcodeUseBoth.UseVisualStyleBackColor = true;
            this.optBarcodeUseBoth.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optBarcodeUseBoth.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optBarcodeUseRX
            // 
            this.optBarcodeUseRX.AutoSize = true;
            this.optBarcodeUseRX.Location = new System.Drawing.Point(138, 3);
            this.optBarcodeUseRX.Name = "optBarcodeUseRX";
            this.optBarcodeUseRX.Size = new System.Drawing.Size(80, 17);
            this.optBarcodeUseRX.TabIndex = 39;
            this.optBarcodeUseRX.TabStop = true;
            this.optBarcodeUseRX.Text = "RX Number";
            this.optBarcodeUseRX.UseVisualStyleBackColor = true;
            this.optBarcodeUseRX.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optBarcodeUseRX.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 102);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(91, 13);
            this.label11.TabIndex = 48;
            this.label11.Text = "For Barcode, use:";
            // 
            // txtSupplyKeywords
            // 
            this.txtSupplyKeywords.Location = new System.Drawing.Point(212, 60);
            this.txtSupplyKeywords.Name = "txtSupplyKeywords";
            this.txtSupplyKeywords.Size = new System.Drawing.Size(388, 20);
            this.txtSupplyKeywords.TabIndex = 45;
            this.toolTip1.SetToolTip(this.txtSupplyKeywords, "Add key words separated by commas that will be searched in the Instructions field." +
        " If found\r\nthis order will be considered a Supply order, and will not be added" +
        " into the database.");
            this.txtSupplyKeywords.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtSupplyKeywords.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 13);
            this.label7.TabIndex = 44;
            this.label7.Text = "Treat as SUPPLY for instruction phrases:";
            // 
            // chkTrimBarCode
            // 
            this.chkTrimBarCode.AutoSize = true;
            this.chkTrimBarCode.Location = new System.Drawing.Point(10, 129);
            this.chkTrimBarCode.Name = "chkTrimBarCode";
            this.chkTrimBarCode.Size = new System.Drawing.Size(234, 17);
            this.chkTrimBarCode.TabIndex = 43;
            this.chkTrimBarCode.Text = "Eliminate first letter from Bar Codes on import\r\n";
            this.toolTip1.SetToolTip(this.chkTrimBarCode, "This ONLY applies if the Reorder number is being used\r\n");
            this.chkTrimBarCode.UseVisualStyleBackColor = true;
            this.chkTrimBarCode.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkTrimBarCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkLogHL7Messages
            // 
            this.chkLogHL7Messages.AutoSize = true;
            this.chkLogHL7Messages.Location = new System.Drawing.Point(6, 6);
            this.chkLogHL7Messages.Name = "chkLogHL7Messages";
            this.chkLogHL7Messages.Size = new System.Drawing.Size(118, 17);
            this.chkLogHL7Messages.TabIndex = 40;
            this.chkLogHL7Messages.Text = "Log HL7 Messages";
            this.toolTip1.SetToolTip(this.chkLogHL7Messages, "When checked, this option will write all received\r\nmessages to the log file alon" +
        "g with any errors and message \r\nresponses. Helpful when you need to research \r\n" +
        "message issues.");
            this.chkLogHL7Messages.UseVisualStyleBackColor = true;
            this.chkLogHL7Messages.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkLogHL7Messages.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseMsgFile
            // 
            this.chkUseMsgFile.AutoSize = true;
            this.chkUseMsgFile.Location = new System.Drawing.Point(6, 32);
            this.chkUseMsgFile.Name = "chkUseMsgFile";
            this.chkUseMsgFile.Size = new System.Drawing.Size(139, 17);
            this.chkUseMsgFile.TabIndex = 39;
            this.chkUseMsgFile.Text = "Use Message Directory:";
            this.toolTip1.SetToolTip(this.chkUseMsgFile, resources.GetString("chkUseMsgFile.ToolTip"));
            this.chkUseMsgFile.UseVisualStyleBackColor = true;
            this.chkUseMsgFile.Visible = false;
            this.chkUseMsgFile.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseMsgFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtMessageFile
            // 
            this.txtMessageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessageFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtMessageFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtMessageFile.Location = new System.Drawing.Point(151, 29);
            this.txtMessageFile.Name = "txtMessageFile";
            this.txtMessageFile.Size = new System.Drawing.Size(449, 20);
            this.txtMessageFile.TabIndex = 35;
            this.toolTip1.SetToolTip(this.txtMessageFile, "Enter the directory where files that need to be \r\nprocessed into GalsaNex can b" +
        "e found.");
            this.txtMessageFile.Visible = false;
            this.txtMessageFile.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMessageFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.UseAnimation = false;
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(627, 344);
            this.tabMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCheckMessageInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpSIGs.ResumeLayout(false);
            this.tpSIGs.PerformLayout();
            this.tpCategories.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TextBox txtFacility;
        private System.Windows.Forms.Label _lblFacility;
        private System.Windows.Forms.Label _lblPharmacyApp;
        private System.Windows.Forms.TextBox txtPharmacy;
        private System.Windows.Forms.TabPage tpSIGs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tpCategories;
        private System.Windows.Forms.Label _lblCats;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton optBarcodeReorder;
        private System.Windows.Forms.RadioButton optBarcodeUseBoth;
        private System.Windows.Forms.RadioButton optBarcodeUseRX;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtSupplyKeywords;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkTrimBarCode;
        private System.Windows.Forms.CheckBox chkLogHL7Messages;
        private System.Windows.Forms.CheckBox chkUseMsgFile;
        private System.Windows.Forms.TextBox txtMessageFile;
        private DataInterface.UserControls.HOAListEditControl hoaListEditControl1;
        private DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
        private System.Windows.Forms.TextBox txtServiceUrl;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nCheckMessageInterval;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkNoBarcodeOnProfileOnly;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRxEdiCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkIgnoreOldRx;
        private System.Windows.Forms.TextBox edEmailErrorsTo;
        private System.Windows.Forms.Label lblEmailErrorsTo;
    }
}
