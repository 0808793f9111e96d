namespace GalsaNexPharmacyAdmin.UserControls
{
    partial class ImportSettingsControl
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
            this.cboDiscontinueOrdersOptions = new System.Windows.Forms.ComboBox();
            this.txtChangeTypeDays = new System.Windows.Forms.TextBox();
            this._lblForDays = new System.Windows.Forms.Label();
            this._lblDiscontinue = new System.Windows.Forms.Label();
            this.chkAutoDCOrders = new System.Windows.Forms.CheckBox();
            this._lblSettingsFor = new System.Windows.Forms.Label();
            this.btnAddFacility = new System.Windows.Forms.Button();
            this.btnRemoveFacility = new System.Windows.Forms.Button();
            this.lstFacility = new System.Windows.Forms.ListBox();
            this.btnConfigInterface = new System.Windows.Forms.Button();
            this.btnRemoveInterface = new System.Windows.Forms.Button();
            this.btnAddProvider = new System.Windows.Forms.Button();
            this.lvwProviders = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colFeatures = new System.Windows.Forms.ColumnHeader();
            this.btnFieldOwnership = new System.Windows.Forms.Button();
            this.chkUseCommonTimes = new System.Windows.Forms.CheckBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.chkPreventBackdating = new System.Windows.Forms.CheckBox();
            this.chkSmartFlipOnGPI = new System.Windows.Forms.CheckBox();
            this.grpTrace = new System.Windows.Forms.GroupBox();
            this._lblImportLog = new System.Windows.Forms.Label();
            this._lblFile = new System.Windows.Forms.Label();
            this.cboTraceImportLog = new System.Windows.Forms.ComboBox();
            this.cboTraceLogFile = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.chkUseGPICaching = new System.Windows.Forms.CheckBox();
            this.chkEnableSmartFlip = new System.Windows.Forms.CheckBox();
            this.chkOrderChangeOnFlip = new System.Windows.Forms.CheckBox();
            this.chkChangeOrderType = new System.Windows.Forms.CheckBox();
            this.grpTrace.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboDiscontinueOrdersOptions
            // 
            this.cboDiscontinueOrdersOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDiscontinueOrdersOptions.FormattingEnabled = true;
            this.cboDiscontinueOrdersOptions.Items.AddRange(new object[] {
            "Pharmacy Orders Only",
            "All Orders"});
            this.cboDiscontinueOrdersOptions.Location = new System.Drawing.Point(358, 130);
            this.cboDiscontinueOrdersOptions.Name = "cboDiscontinueOrdersOptions";
            this.cboDiscontinueOrdersOptions.Size = new System.Drawing.Size(149, 21);
            this.cboDiscontinueOrdersOptions.TabIndex = 5;
            this.cboDiscontinueOrdersOptions.Visible = false;
            this.cboDiscontinueOrdersOptions.SelectedIndexChanged += new System.EventHandler(this.chkGen_CheckedChanged);
            // 
            // txtChangeTypeDays
            // 
            this.txtChangeTypeDays.Location = new System.Drawing.Point(167, 97);
            this.txtChangeTypeDays.Name = "txtChangeTypeDays";
            this.txtChangeTypeDays.Size = new System.Drawing.Size(45, 20);
            this.txtChangeTypeDays.TabIndex = 3;
            this.txtChangeTypeDays.Visible = false;
            this.txtChangeTypeDays.TextChanged += new System.EventHandler(this.txtChangeTypeDays_TextChanged);
            // 
            // _lblForDays
            // 
            this._lblForDays.Location = new System.Drawing.Point(13, 100);
            this._lblForDays.Name = "_lblForDays";
            this._lblForDays.Size = new System.Drawing.Size(250, 13);
            this._lblForDays.TabIndex = 2;
            this._lblForDays.Text = "Allow order type change in first                    days.";
            this._lblForDays.Visible = false;
            // 
            // _lblDiscontinue
            // 
            this._lblDiscontinue.AutoSize = true;
            this._lblDiscontinue.Location = new System.Drawing.Point(289, 133);
            this._lblDiscontinue.Name = "_lblDiscontinue";
            this._lblDiscontinue.Size = new System.Drawing.Size(63, 13);
            this._lblDiscontinue.TabIndex = 5;
            this._lblDiscontinue.Text = "Discontinue";
            this._lblDiscontinue.Visible = false;
            // 
            // chkAutoDCOrders
            // 
            this.chkAutoDCOrders.AutoSize = true;
            this.chkAutoDCOrders.Location = new System.Drawing.Point(15, 121);
            this.chkAutoDCOrders.Name = "chkAutoDCOrders";
            this.chkAutoDCOrders.Size = new System.Drawing.Size(277, 17);
            this.chkAutoDCOrders.TabIndex = 4;
            this.chkAutoDCOrders.Text = "Automatically Discontinue orders for inactive patients.";
            this.chkAutoDCOrders.UseVisualStyleBackColor = true;
            this.chkAutoDCOrders.CheckedChanged += new System.EventHandler(this.chkAutoDCOrders_CheckedChanged);
            // 
            // _lblSettingsFor
            // 
            this._lblSettingsFor.AutoSize = true;
            this._lblSettingsFor.Location = new System.Drawing.Point(7, 8);
            this._lblSettingsFor.Name = "_lblSettingsFor";
            this._lblSettingsFor.Size = new System.Drawing.Size(113, 13);
            this._lblSettingsFor.TabIndex = 7;
            this._lblSettingsFor.Text = "Settings for $(Facility): ";
            // 
            // btnAddFacility
            // 
            this.btnAddFacility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddFacility.Location = new System.Drawing.Point(10, 469);
            this.btnAddFacility.Name = "btnAddFacility";
            this.btnAddFacility.Size = new System.Drawing.Size(70, 23);
            this.btnAddFacility.TabIndex = 8;
            this.btnAddFacility.Text = "Add...";
            this.btnAddFacility.UseVisualStyleBackColor = true;
            this.btnAddFacility.Click += new System.EventHandler(this.btnAddFacility_Click);
            // 
            // btnRemoveFacility
            // 
            this.btnRemoveFacility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveFacility.Location = new System.Drawing.Point(86, 469);
            this.btnRemoveFacility.Name = "btnRemoveFacility";
            this.btnRemoveFacility.Size = new System.Drawing.Size(70, 23);
            this.btnRemoveFacility.TabIndex = 9;
            this.btnRemoveFacility.Text = "Remove";
            this.btnRemoveFacility.UseVisualStyleBackColor = true;
            this.btnRemoveFacility.Click += new System.EventHandler(this.btnRemoveFacility_Click);
            // 
            // lstFacility
            // 
            this.lstFacility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lstFacility.FormattingEnabled = true;
            this.lstFacility.IntegralHeight = false;
            this.lstFacility.Location = new System.Drawing.Point(10, 28);
            this.lstFacility.Name = "lstFacility";
            this.lstFacility.Size = new System.Drawing.Size(149, 431);
            this.lstFacility.TabIndex = 11;
            this.lstFacility.SelectedIndexChanged += new System.EventHandler(this.lstFacility_SelectedIndexChanged);
            // 
            // btnConfigInterface
            // 
            this.btnConfigInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigInterface.Enabled = false;
            this.btnConfigInterface.Location = new System.Drawing.Point(530, 77);
            this.btnConfigInterface.Name = "btnConfigInterface";
            this.btnConfigInterface.Size = new System.Drawing.Size(82, 23);
            this.btnConfigInterface.TabIndex = 11;
            this.btnConfigInterface.Text = "Configure...";
            this.btnConfigInterface.UseVisualStyleBackColor = true;
            this.btnConfigInterface.Click += new System.EventHandler(this.btnConfigInterface_Click);
            // 
            // btnRemoveInterface
            // 
            this.btnRemoveInterface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveInterface.Enabled = false;
            this.btnRemoveInterface.Location = new System.Drawing.Point(530, 48);
            this.btnRemoveInterface.Name = "btnRemoveInterface";
            this.btnRemoveInterface.Size = new System.Drawing.Size(82, 23);
            this.btnRemoveInterface.TabIndex = 11;
            this.btnRemoveInterface.Text = "Remove";
            this.btnRemoveInterface.UseVisualStyleBackColor = true;
            this.btnRemoveInterface.Click += new System.EventHandler(this.btnRemoveInterface_Click);
            // 
            // btnAddProvider
            // 
            this.btnAddProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddProvider.Location = new System.Drawing.Point(530, 19);
            this.btnAddProvider.Name = "btnAddProvider";
            this.btnAddProvider.Size = new System.Drawing.Size(82, 23);
            this.btnAddProvider.TabIndex = 11;
            this.btnAddProvider.Text = "Add...";
            this.btnAddProvider.UseVisualStyleBackColor = true;
            this.btnAddProvider.Click += new System.EventHandler(this.btnAddProvider_Click);
            // 
            // lvwProviders
            // 
            this.lvwProviders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwProviders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colFeatures});
            this.lvwProviders.FullRowSelect = true;
            this.lvwProviders.HideSelection = false;
            this.lvwProviders.Location = new System.Drawing.Point(6, 19);
            this.lvwProviders.MultiSelect = false;
            this.lvwProviders.Name = "lvwProviders";
            this.lvwProviders.Size = new System.Drawing.Size(518, 164);
            this.lvwProviders.TabIndex = 10;
            this.lvwProviders.UseCompatibleStateImageBehavior = false;
            this.lvwProviders.View = System.Windows.Forms.View.Details;
            this.lvwProviders.SelectedIndexChanged += new System.EventHandler(this.lvwProviders_SelectedIndexChanged);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 177;
            // 
            // colFeatures
            // 
            this.colFeatures.Text = "Features";
            this.colFeatures.Width = 299;
            // 
            // btnFieldOwnership
            // 
            this.btnFieldOwnership.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFieldOwnership.Location = new System.Drawing.Point(437, 202);
            this.btnFieldOwnership.Name = "btnFieldOwnership";
            this.btnFieldOwnership.Size = new System.Drawing.Size(171, 23);
            this.btnFieldOwnership.TabIndex = 9;
            this.btnFieldOwnership.Text = "Data Ownership Rules...";
            this.btnFieldOwnership.UseVisualStyleBackColor = true;
            this.btnFieldOwnership.Click += new System.EventHandler(this.btnFieldOwnership_Click);
            // 
            // chkUseCommonTimes
            // 
            this.chkUseCommonTimes.AutoSize = true;
            this.chkUseCommonTimes.Location = new System.Drawing.Point(15, 146);
            this.chkUseCommonTimes.Name = "chkUseCommonTimes";
            this.chkUseCommonTimes.Size = new System.Drawing.Size(281, 17);
            this.chkUseCommonTimes.TabIndex = 6;
            this.chkUseCommonTimes.Text = "Use Common Times defined at Facility for admin times.";
            this.ttMain.SetToolTip(this.chkUseCommonTimes, "When enabled, the data entered by the pharmacy (e.g. AM, MORN, LUNCH, etc.) will be" +
        " matched to Common Times defined at the facility on import.");
            this.chkUseCommonTimes.UseVisualStyleBackColor = true;
            this.chkUseCommonTimes.CheckedChanged += new System.EventHandler(this.chkGen_CheckedChanged);
            // 
            // chkPreventBackdating
            // 
            this.chkPreventBackdating.AutoSize = true;
            this.chkPreventBackdating.Location = new System.Drawing.Point(16, 196);
            this.chkPreventBackdating.Name = "chkPreventBackdating";
            this.chkPreventBackdating.Size = new System.Drawing.Size(215, 17);
            this.chkPreventBackdating.TabIndex = 8;
            this.chkPreventBackdating.Text = "Prevent Back-dated start and end dates";
            this.ttMain.SetToolTip(this.chkPreventBackdating, "Enabling this option will prevent the interface from importing a new order with a" +
        " start date in the past or DC an order with a DC date in the past.");
            this.chkPreventBackdating.UseVisualStyleBackColor = true;
            this.chkPreventBackdating.Visible = false;
            this.chkPreventBackdating.CheckedChanged += new System.EventHandler(this.chkGen_CheckedChanged);
            // 
            // chkSmartFlipOnGPI
            // 
            this.chkSmartFlipOnGPI.AutoSize = true;
            this.chkSmartFlipOnGPI.Location = new System.Drawing.Point(16, 171);
            this.chkSmartFlipOnGPI.Name = "chkSmartFlipOnGPI";
            this.chkSmartFlipOnGPI.Size = new System.Drawing.Size(169, 17);
            this.chkSmartFlipOnGPI.TabIndex = 7;
            this.chkSmartFlipOnGPI.Text = "Allow SmartFlip if GPI matches";
            this.ttMain.SetToolTip(this.chkSmartFlipOnGPI, "Enabling this option will allow SmartFlip to use GPI as part of its matching crit" +
        "eria");
            this.chkSmartFlipOnGPI.UseVisualStyleBackColor = true;
            this.chkSmartFlipOnGPI.CheckedChanged += new System.EventHandler(this.chkSmartFlipOnGPI_CheckedChanged);
            // 
            // grpTrace
            // 
            this.grpTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTrace.Controls.Add(this._lblImportLog);
            this.grpTrace.Controls.Add(this._lblFile);
            this.grpTrace.Controls.Add(this.cboTraceImportLog);
            this.grpTrace.Controls.Add(this.cboTraceLogFile);
            this.grpTrace.Location = new System.Drawing.Point(487, 19);
            this.grpTrace.Name = "grpTrace";
            this.grpTrace.Size = new System.Drawing.Size(116, 85);
            this.grpTrace.TabIndex = 10;
            this.grpTrace.TabStop = false;
            this.grpTrace.Text = "Trace Levels";
            this.grpTrace.Visible = false;
            // 
            // _lblImportLog
            // 
            this._lblImportLog.AutoSize = true;
            this._lblImportLog.Location = new System.Drawing.Point(7, 45);
            this._lblImportLog.Name = "_lblImportLog";
            this._lblImportLog.Size = new System.Drawing.Size(60, 13);
            this._lblImportLog.TabIndex = 1;
            this._lblImportLog.Text = "Import Log:";
            // 
            // _lblFile
            // 
            this._lblFile.AutoSize = true;
            this._lblFile.Location = new System.Drawing.Point(7, 20);
            this._lblFile.Name = "_lblFile";
            this._lblFile.Size = new System.Drawing.Size(47, 13);
            this._lblFile.TabIndex = 1;
            this._lblFile.Text = "Log File:";
            // 
            // cboTraceImportLog
            // 
            this.cboTraceImportLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTraceImportLog.FormattingEnabled = true;
            this.cboTraceImportLog.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cboTraceImportLog.Location = new System.Drawing.Point(70, 42);
            this.cboTraceImportLog.Name = "cboTraceImportLog";
            this.cboTraceImportLog.Size = new System.Drawing.Size(40, 21);
            this.cboTraceImportLog.TabIndex = 0;
            this.cboTraceImportLog.SelectedIndexChanged += new System.EventHandler(this.cboTraceImportLog_SelectedIndexChanged);
            // 
            // cboTraceLogFile
            // 
            this.cboTraceLogFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTraceLogFile.FormattingEnabled = true;
            this.cboTraceLogFile.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
            this.cboTraceLogFile.Location = new System.Drawing.Point(70, 18);
            this.cboTraceLogFile.Name = "cboTraceLogFile";
            this.cboTraceLogFile.Size = new System.Drawing.Size(40, 21);
            this.cboTraceLogFile.TabIndex = 0;
            this.cboTraceLogFile.SelectedIndexChanged += new System.EventHandler(this.cboTraceLogFile_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnConfigInterface);
            this.groupBox1.Controls.Add(this.lvwProviders);
            this.groupBox1.Controls.Add(this.btnRemoveInterface);
            this.groupBox1.Controls.Add(this.btnAddProvider);
            this.groupBox1.Location = new System.Drawing.Point(166, 265);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(618, 189);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Additional Interfaces";
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.chkUseGPICaching);
            this.grpGeneral.Controls.Add(this.chkEnableSmartFlip);
            this.grpGeneral.Controls.Add(this.chkOrderChangeOnFlip);
            this.grpGeneral.Controls.Add(this.chkChangeOrderType);
            this.grpGeneral.Controls.Add(this.chkSmartFlipOnGPI);
            this.grpGeneral.Controls.Add(this.grpTrace);
            this.grpGeneral.Controls.Add(this.txtChangeTypeDays);
            this.grpGeneral.Controls.Add(this.cboDiscontinueOrdersOptions);
            this.grpGeneral.Controls.Add(this._lblDiscontinue);
            this.grpGeneral.Controls.Add(this.btnFieldOwnership);
            this.grpGeneral.Controls.Add(this.chkUseCommonTimes);
            this.grpGeneral.Controls.Add(this.chkAutoDCOrders);
            this.grpGeneral.Controls.Add(this.chkPreventBackdating);
            this.grpGeneral.Controls.Add(this._lblForDays);
            this.grpGeneral.Location = new System.Drawing.Point(165, 28);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(618, 231);
            this.grpGeneral.TabIndex = 16;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "General Settings";
            // 
            // chkUseGPICaching
            // 
            this.chkUseGPICaching.AutoSize = true;
            this.chkUseGPICaching.Checked = true;
            this.chkUseGPICaching.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseGPICaching.Location = new System.Drawing.Point(205, 171);
            this.chkUseGPICaching.Name = "chkUseGPICaching";
            this.chkUseGPICaching.Size = new System.Drawing.Size(208, 17);
            this.chkUseGPICaching.TabIndex = 11;
            this.chkUseGPICaching.Text = "Use GPI Caching (performance option)";
            this.chkUseGPICaching.UseVisualStyleBackColor = true;
            this.chkUseGPICaching.Visible = false;
            this.chkUseGPICaching.CheckedChanged += new System.EventHandler(this.chkUseGPICaching_CheckedChanged);
            // 
            // chkEnableSmartFlip
            // 
            this.chkEnableSmartFlip.AutoSize = true;
            this.chkEnableSmartFlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableSmartFlip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkEnableSmartFlip.Location = new System.Drawing.Point(16, 25);
            this.chkEnableSmartFlip.Name = "chkEnableSmartFlip";
            this.chkEnableSmartFlip.Size = new System.Drawing.Size(342, 17);
            this.chkEnableSmartFlip.TabIndex = 0;
            this.chkEnableSmartFlip.Text = "Enable SmartFlip to link orders that have been DC\'d and Renewed.";
            this.chkEnableSmartFlip.UseVisualStyleBackColor = true;
            this.chkEnableSmartFlip.CheckedChanged += new System.EventHandler(this.chkGen_CheckedChanged);
            // 
            // chkOrderChangeOnFlip
            // 
            this.chkOrderChangeOnFlip.AutoSize = true;
            this.chkOrderChangeOnFlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOrderChangeOnFlip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkOrderChangeOnFlip.Location = new System.Drawing.Point(16, 50);
            this.chkOrderChangeOnFlip.Name = "chkOrderChangeOnFlip";
            this.chkOrderChangeOnFlip.Size = new System.Drawing.Size(456, 17);
            this.chkOrderChangeOnFlip.TabIndex = 1;
            this.chkOrderChangeOnFlip.Text = "Prevent orders from flipping RX numbers when order is changed (Instructions, Dosa" +
    "ge, etc.)";
            this.chkOrderChangeOnFlip.UseVisualStyleBackColor = true;
            this.chkOrderChangeOnFlip.CheckedChanged += new System.EventHandler(this.chkGen_CheckedChanged);
            // 
            // chkChangeOrderType
            // 
            this.chkChangeOrderType.AutoSize = true;
            this.chkChangeOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkChangeOrderType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkChangeOrderType.Location = new System.Drawing.Point(16, 75);
            this.chkChangeOrderType.Name = "chkChangeOrderType";
            this.chkChangeOrderType.Size = new System.Drawing.Size(159, 17);
            this.chkChangeOrderType.TabIndex = 2;
            this.chkChangeOrderType.Text = "Enable changing order type.";
            this.chkChangeOrderType.UseVisualStyleBackColor = true;
            this.chkChangeOrderType.CheckedChanged += new System.EventHandler(this.chkChangeOrderType_CheckedChanged);
            // 
            // ImportSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lstFacility);
            this.Controls.Add(this.btnRemoveFacility);
            this.Controls.Add(this.btnAddFacility);
            this.Controls.Add(this._lblSettingsFor);
            this.Name = "ImportSettingsControl";
            this.Size = new System.Drawing.Size(805, 498);
            this.Load += new System.EventHandler(this.ImportSettingsControl_Load);
            this.grpTrace.ResumeLayout(false);
            this.grpTrace.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboDiscontinueOrdersOptions;
        private System.Windows.Forms.TextBox txtChangeTypeDays;
        private System.Windows.Forms.Label _lblForDays;
        private System.Windows.Forms.Label _lblDiscontinue;
        private System.Windows.Forms.CheckBox chkAutoDCOrders;
        private System.Windows.Forms.Label _lblSettingsFor;
        private System.Windows.Forms.Button btnAddFacility;
        private System.Windows.Forms.Button btnRemoveFacility;
        private System.Windows.Forms.ListBox lstFacility;
        private System.Windows.Forms.Button btnFieldOwnership;
        private System.Windows.Forms.ListView lvwProviders;
        private System.Windows.Forms.Button btnConfigInterface;
        private System.Windows.Forms.Button btnRemoveInterface;
        private System.Windows.Forms.Button btnAddProvider;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colFeatures;
        private System.Windows.Forms.CheckBox chkUseCommonTimes;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.CheckBox chkPreventBackdating;
        private System.Windows.Forms.GroupBox grpTrace;
        private System.Windows.Forms.Label _lblImportLog;
        private System.Windows.Forms.Label _lblFile;
        private System.Windows.Forms.ComboBox cboTraceImportLog;
        private System.Windows.Forms.ComboBox cboTraceLogFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpGeneral;
        private System.Windows.Forms.CheckBox chkSmartFlipOnGPI;
        private System.Windows.Forms.CheckBox chkEnableSmartFlip;
        private System.Windows.Forms.CheckBox chkOrderChangeOnFlip;
        private System.Windows.Forms.CheckBox chkChangeOrderType;
        private System.Windows.Forms.CheckBox chkUseGPICaching;
    }
}
