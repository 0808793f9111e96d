namespace GalsaNex.Pharmacy.DataProvider.DocuTrack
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
            this._lblURL = new System.Windows.Forms.Label();
            this.txtServerUrl = new System.Windows.Forms.TextBox();
            this._lblPharmVendor = new System.Windows.Forms.Label();
            this.cboPharmacyVendor = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBusinessUnit = new System.Windows.Forms.TextBox();
            this._lblDefaultPharmId = new System.Windows.Forms.Label();
            this.txtPharmacyId = new System.Windows.Forms.TextBox();
            this.tpAdvanced = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkIncludeFacilityWithSourceId = new System.Windows.Forms.CheckBox();
            this.chkUseRxUniqueId = new System.Windows.Forms.CheckBox();
            this.chkEnterpriseMode = new System.Windows.Forms.CheckBox();
            this.chkCombineEvents = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optGroupFacil = new System.Windows.Forms.RadioButton();
            this.optGroupCart = new System.Windows.Forms.RadioButton();
            this.optGroupPatient = new System.Windows.Forms.RadioButton();
            this.optGroupItem = new System.Windows.Forms.RadioButton();
            this.optTIFF = new System.Windows.Forms.RadioButton();
            this.optPDF = new System.Windows.Forms.RadioButton();
            this._lblFormat = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this._lblOutput = new System.Windows.Forms.Label();
            this.txtOutputFolder = new System.Windows.Forms.TextBox();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tpAdvanced.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblURL
            // 
            this._lblURL.AutoSize = true;
            this._lblURL.Location = new System.Drawing.Point(3, 9);
            this._lblURL.Name = "_lblURL";
            this._lblURL.Size = new System.Drawing.Size(123, 13);
            this._lblURL.TabIndex = 0;
            this._lblURL.Text = "DocuTrack Server URL:";
            // 
            // txtServerUrl
            // 
            this.txtServerUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServerUrl.Location = new System.Drawing.Point(6, 25);
            this.txtServerUrl.Name = "txtServerUrl";
            this.txtServerUrl.Size = new System.Drawing.Size(529, 20);
            this.txtServerUrl.TabIndex = 1;
            this.txtServerUrl.Text = "http://server/docmgmtweb/DirectConnect/DocumentEngine.asmx";
            this.txtServerUrl.TextChanged += OptionHasChanged;
            this.txtServerUrl.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblPharmVendor
            // 
            this._lblPharmVendor.AutoSize = true;
            this._lblPharmVendor.Location = new System.Drawing.Point(3, 56);
            this._lblPharmVendor.Name = "_lblPharmVendor";
            this._lblPharmVendor.Size = new System.Drawing.Size(99, 13);
            this._lblPharmVendor.TabIndex = 0;
            this._lblPharmVendor.Text = "PharmacySoftware:";
            // 
            // cboPharmacyVendor
            // 
            this.cboPharmacyVendor.FormattingEnabled = true;
            this.cboPharmacyVendor.Location = new System.Drawing.Point(108, 53);
            this.cboPharmacyVendor.Name = "cboPharmacyVendor";
            this.cboPharmacyVendor.Size = new System.Drawing.Size(153, 21);
            this.cboPharmacyVendor.TabIndex = 2;
            this.cboPharmacyVendor.SelectedIndexChanged += new System.EventHandler(this.cboPharmacyVendor_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 131);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Business Unit ID:";
            // 
            // txtBusinessUnit
            // 
            this.txtBusinessUnit.Location = new System.Drawing.Point(167, 127);
            this.txtBusinessUnit.Name = "txtBusinessUnit";
            this.txtBusinessUnit.Size = new System.Drawing.Size(85, 20);
            this.txtBusinessUnit.TabIndex = 1;
            this.txtBusinessUnit.TextChanged += OptionHasChanged;
            this.txtBusinessUnit.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblDefaultPharmId
            // 
            this._lblDefaultPharmId.AutoSize = true;
            this._lblDefaultPharmId.Location = new System.Drawing.Point(12, 107);
            this._lblDefaultPharmId.Name = "_lblDefaultPharmId";
            this._lblDefaultPharmId.Size = new System.Drawing.Size(108, 13);
            this._lblDefaultPharmId.TabIndex = 0;
            this._lblDefaultPharmId.Text = "Default Pharmacy ID:";
            // 
            // txtPharmacyId
            // 
            this.txtPharmacyId.Location = new System.Drawing.Point(167, 102);
            this.txtPharmacyId.Name = "txtPharmacyId";
            this.txtPharmacyId.Size = new System.Drawing.Size(85, 20);
            this.txtPharmacyId.TabIndex = 1;
            this.txtPharmacyId.TextChanged += OptionHasChanged;
            this.txtPharmacyId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.tpGeneral);
            this.tpAdvanced.Controls.Add(this.tabPage2);
            this.tpAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpAdvanced.Location = new System.Drawing.Point(0, 0);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.SelectedIndex = 0;
            this.tpAdvanced.Size = new System.Drawing.Size(549, 232);
            this.tpAdvanced.TabIndex = 5;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkIncludeFacilityWithSourceId);
            this.tpGeneral.Controls.Add(this._lblDefaultPharmId);
            this.tpGeneral.Controls.Add(this.txtPharmacyId);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.txtBusinessUnit);
            this.tpGeneral.Controls.Add(this.chkUseRxUniqueId);
            this.tpGeneral.Controls.Add(this.chkEnterpriseMode);
            this.tpGeneral.Controls.Add(this.chkCombineEvents);
            this.tpGeneral.Controls.Add(this.btnTest);
            this.tpGeneral.Controls.Add(this.groupBox1);
            this.tpGeneral.Controls.Add(this.optTIFF);
            this.tpGeneral.Controls.Add(this.optPDF);
            this.tpGeneral.Controls.Add(this._lblFormat);
            this.tpGeneral.Controls.Add(this._lblURL);
            this.tpGeneral.Controls.Add(this._lblPharmVendor);
            this.tpGeneral.Controls.Add(this.txtServerUrl);
            this.tpGeneral.Controls.Add(this.cboPharmacyVendor);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(541, 206);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkIncludeFacilityWithSourceId
            // 
            this.chkIncludeFacilityWithSourceId.AutoSize = true;
            this.chkIncludeFacilityWithSourceId.Location = new System.Drawing.Point(15, 175);
            this.chkIncludeFacilityWithSourceId.Name = "chkIncludeFacilityWithSourceId";
            this.chkIncludeFacilityWithSourceId.Size = new System.Drawing.Size(241, 17);
            this.chkIncludeFacilityWithSourceId.TabIndex = 12;
            this.chkIncludeFacilityWithSourceId.Text = "Include the facility ID as part of the Source ID";
            this.chkIncludeFacilityWithSourceId.UseVisualStyleBackColor = true;
            this.chkIncludeFacilityWithSourceId.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeFacilityWithSourceId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseRxUniqueId
            // 
            this.chkUseRxUniqueId.AutoSize = true;
            this.chkUseRxUniqueId.Location = new System.Drawing.Point(14, 78);
            this.chkUseRxUniqueId.Name = "chkUseRxUniqueId";
            this.chkUseRxUniqueId.Size = new System.Drawing.Size(169, 17);
            this.chkUseRxUniqueId.TabIndex = 11;
            this.chkUseRxUniqueId.Text = "Use RX Numbers for UniqueId";
            this.chkUseRxUniqueId.UseVisualStyleBackColor = true;
            this.chkUseRxUniqueId.Visible = false;
            this.chkUseRxUniqueId.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseRxUniqueId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkEnterpriseMode
            // 
            this.chkEnterpriseMode.AutoSize = true;
            this.chkEnterpriseMode.Location = new System.Drawing.Point(15, 151);
            this.chkEnterpriseMode.Name = "chkEnterpriseMode";
            this.chkEnterpriseMode.Size = new System.Drawing.Size(238, 17);
            this.chkEnterpriseMode.TabIndex = 11;
            this.chkEnterpriseMode.Text = "DocuTrack is configured for Enterprise Mode";
            this.chkEnterpriseMode.UseVisualStyleBackColor = true;
            this.chkEnterpriseMode.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkEnterpriseMode.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkCombineEvents
            // 
            this.chkCombineEvents.AutoSize = true;
            this.chkCombineEvents.Location = new System.Drawing.Point(274, 103);
            this.chkCombineEvents.Name = "chkCombineEvents";
            this.chkCombineEvents.Size = new System.Drawing.Size(261, 17);
            this.chkCombineEvents.TabIndex = 11;
            this.chkCombineEvents.Text = "Combine similar data on reports (where applicable)";
            this.chkCombineEvents.UseVisualStyleBackColor = true;
            this.chkCombineEvents.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkCombineEvents.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(517, 150);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(20, 20);
            this.btnTest.TabIndex = 10;
            this.btnTest.Text = "T";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optGroupFacil);
            this.groupBox1.Controls.Add(this.optGroupCart);
            this.groupBox1.Controls.Add(this.optGroupPatient);
            this.groupBox1.Controls.Add(this.optGroupItem);
            this.groupBox1.Location = new System.Drawing.Point(267, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 46);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Create Document for Each:";
            // 
            // optGroupFacil
            // 
            this.optGroupFacil.AutoSize = true;
            this.optGroupFacil.Location = new System.Drawing.Point(185, 19);
            this.optGroupFacil.Name = "optGroupFacil";
            this.optGroupFacil.Size = new System.Drawing.Size(57, 17);
            this.optGroupFacil.TabIndex = 1;
            this.optGroupFacil.TabStop = true;
            this.optGroupFacil.Text = "Facility";
            this.optGroupFacil.UseVisualStyleBackColor = true;
            this.optGroupFacil.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optGroupFacil.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optGroupCart
            // 
            this.optGroupCart.AutoSize = true;
            this.optGroupCart.Location = new System.Drawing.Point(125, 19);
            this.optGroupCart.Name = "optGroupCart";
            this.optGroupCart.Size = new System.Drawing.Size(44, 17);
            this.optGroupCart.TabIndex = 1;
            this.optGroupCart.TabStop = true;
            this.optGroupCart.Text = "Cart";
            this.optGroupCart.UseVisualStyleBackColor = true;
            this.optGroupCart.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optGroupCart.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optGroupPatient
            // 
            this.optGroupPatient.AutoSize = true;
            this.optGroupPatient.Location = new System.Drawing.Point(58, 19);
            this.optGroupPatient.Name = "optGroupPatient";
            this.optGroupPatient.Size = new System.Drawing.Size(58, 17);
            this.optGroupPatient.TabIndex = 1;
            this.optGroupPatient.TabStop = true;
            this.optGroupPatient.Text = "Patient";
            this.optGroupPatient.UseVisualStyleBackColor = true;
            this.optGroupPatient.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optGroupPatient.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optGroupItem
            // 
            this.optGroupItem.AutoSize = true;
            this.optGroupItem.Location = new System.Drawing.Point(7, 19);
            this.optGroupItem.Name = "optGroupItem";
            this.optGroupItem.Size = new System.Drawing.Size(45, 17);
            this.optGroupItem.TabIndex = 0;
            this.optGroupItem.TabStop = true;
            this.optGroupItem.Text = "Item";
            this.optGroupItem.UseVisualStyleBackColor = true;
            this.optGroupItem.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optGroupItem.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optTIFF
            // 
            this.optTIFF.AutoSize = true;
            this.optTIFF.Location = new System.Drawing.Point(435, 130);
            this.optTIFF.Name = "optTIFF";
            this.optTIFF.Size = new System.Drawing.Size(47, 17);
            this.optTIFF.TabIndex = 8;
            this.optTIFF.TabStop = true;
            this.optTIFF.Text = "TIFF";
            this.optTIFF.UseVisualStyleBackColor = true;
            this.optTIFF.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optTIFF.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // optPDF
            // 
            this.optPDF.AutoSize = true;
            this.optPDF.Location = new System.Drawing.Point(383, 130);
            this.optPDF.Name = "optPDF";
            this.optPDF.Size = new System.Drawing.Size(46, 17);
            this.optPDF.TabIndex = 7;
            this.optPDF.TabStop = true;
            this.optPDF.Text = "PDF";
            this.optPDF.UseVisualStyleBackColor = true;
            this.optPDF.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.optPDF.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblFormat
            // 
            this._lblFormat.AutoSize = true;
            this._lblFormat.Location = new System.Drawing.Point(290, 130);
            this._lblFormat.Name = "_lblFormat";
            this._lblFormat.Size = new System.Drawing.Size(61, 13);
            this._lblFormat.TabIndex = 6;
            this._lblFormat.Text = "File Format:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this._lblOutput);
            this.tabPage2.Controls.Add(this.txtOutputFolder);
            this.tabPage2.Controls.Add(this.btnSelectDir);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(541, 206);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Advanced";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(112, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(407, 34);
            this.label1.TabIndex = 6;
            this.label1.Text = "Note: Putting a value above will result in the data not being sent to DocuTrack.  It should be used for testing purposes only.";
            // 
            // _lblOutput
            // 
            this._lblOutput.AutoSize = true;
            this._lblOutput.Location = new System.Drawing.Point(12, 19);
            this._lblOutput.Name = "_lblOutput";
            this._lblOutput.Size = new System.Drawing.Size(86, 13);
            this._lblOutput.TabIndex = 5;
            this._lblOutput.Text = "Output to Folder:";
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtOutputFolder.Location = new System.Drawing.Point(115, 15);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(384, 20);
            this.txtOutputFolder.TabIndex = 3;
            this.txtOutputFolder.TextChanged += OptionHasChanged;
            this.txtOutputFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDir.Location = new System.Drawing.Point(505, 13);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(26, 23);
            this.btnSelectDir.TabIndex = 4;
            this.btnSelectDir.Text = "...";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tpAdvanced);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(549, 232);
            this.tpAdvanced.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private global::System.Windows.Forms.Label _lblURL;
        private global::System.Windows.Forms.TextBox txtServerUrl;
        private global::System.Windows.Forms.Label _lblPharmVendor;
        private global::System.Windows.Forms.ComboBox cboPharmacyVendor;
        private System.Windows.Forms.Label _lblDefaultPharmId;
        private System.Windows.Forms.TextBox txtPharmacyId;
        private System.Windows.Forms.TabControl tpAdvanced;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.TextBox txtOutputFolder;
        private global::System.Windows.Forms.Label label1;
        private global::System.Windows.Forms.Label _lblOutput;
        private global::System.Windows.Forms.Label label2;
        private global::System.Windows.Forms.TextBox txtBusinessUnit;
        private global::System.Windows.Forms.RadioButton optTIFF;
        private global::System.Windows.Forms.RadioButton optPDF;
        private global::System.Windows.Forms.Label _lblFormat;
        private global::System.Windows.Forms.GroupBox groupBox1;
        private global::System.Windows.Forms.RadioButton optGroupFacil;
        private global::System.Windows.Forms.RadioButton optGroupPatient;
        private global::System.Windows.Forms.RadioButton optGroupItem;
        private global::System.Windows.Forms.Button btnTest;
        private global::System.Windows.Forms.CheckBox chkCombineEvents;
        private global::System.Windows.Forms.CheckBox chkEnterpriseMode;
        private System.Windows.Forms.CheckBox chkUseRxUniqueId;
        private global::System.Windows.Forms.RadioButton optGroupCart;
        private System.Windows.Forms.CheckBox chkIncludeFacilityWithSourceId;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
