namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
    partial class ConfigurationPanel
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblDatabase = new System.Windows.Forms.Label();
            this._lblUsername = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtPortNo = new System.Windows.Forms.TextBox();
            this._lblPharmacyId = new System.Windows.Forms.Label();
            this.pnlConnection = new System.Windows.Forms.Panel();
            this.tabConfig = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkLookupDrug = new System.Windows.Forms.CheckBox();
            this.chkImportMiscOrders = new System.Windows.Forms.CheckBox();
            this.chkIncludeBed = new System.Windows.Forms.CheckBox();
            this.chkInfoInsertOnly = new System.Windows.Forms.CheckBox();
            this.chkIncludeStation = new System.Windows.Forms.CheckBox();
            this._lblSplitSigWord = new System.Windows.Forms.Label();
            this.chkRequireHOASplit = new System.Windows.Forms.CheckBox();
            this.chkUseOrigFillDate = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkImportBlankMO = new System.Windows.Forms.CheckBox();
            this.cboSplitWord = new System.Windows.Forms.ComboBox();
            this.chkDisableRxRolling = new System.Windows.Forms.CheckBox();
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
            this.tpCustomHOA = new System.Windows.Forms.TabPage();
            this.hoaListEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.HOAListEditControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAllowAdminTimeCodes = new System.Windows.Forms.CheckBox();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.chkFetchIndividually = new System.Windows.Forms.CheckBox();
            this.chkCommonTimes = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMessageFile = new System.Windows.Forms.TextBox();
            this.btnGetFile = new System.Windows.Forms.Button();
            this.chkLogZENVORIAMessages = new System.Windows.Forms.CheckBox();
            this.pnlConnection.SuspendLayout();
            this.tabConfig.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.tpCustomHOA.SuspendLayout();
            this.tpConnection.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblDatabase
            // 
            this._lblDatabase.AutoSize = true;
            this._lblDatabase.Location = new System.Drawing.Point(15, 19);
            this._lblDatabase.Name = "_lblDatabase";
            this._lblDatabase.Size = new System.Drawing.Size(82, 13);
            this._lblDatabase.TabIndex = 4;
            this._lblDatabase.Text = "Server Address:";
            // 
            // _lblUsername
            // 
            this._lblUsername.AutoSize = true;
            this._lblUsername.Location = new System.Drawing.Point(39, 45);
            this._lblUsername.Name = "_lblUsername";
            this._lblUsername.Size = new System.Drawing.Size(58, 13);
            this._lblUsername.TabIndex = 5;
            this._lblUsername.Text = "Username:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(208, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Password:";
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.AcceptsReturn = true;
            this.txtServerAddress.Location = new System.Drawing.Point(117, 16);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.Size = new System.Drawing.Size(82, 20);
            this.txtServerAddress.TabIndex = 7;
            this.txtServerAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtServerAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(117, 42);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(82, 20);
            this.txtUsername.TabIndex = 9;
            this.txtUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(287, 42);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(81, 20);
            this.txtPassword.TabIndex = 10;
            this.txtPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtPortNo
            // 
            this.txtPortNo.Location = new System.Drawing.Point(287, 16);
            this.txtPortNo.Name = "txtPortNo";
            this.txtPortNo.Size = new System.Drawing.Size(81, 20);
            this.txtPortNo.TabIndex = 12;
            this.txtPortNo.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPortNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblPharmacyId
            // 
            this._lblPharmacyId.AutoSize = true;
            this._lblPharmacyId.Location = new System.Drawing.Point(210, 19);
            this._lblPharmacyId.Name = "_lblPharmacyId";
            this._lblPharmacyId.Size = new System.Drawing.Size(29, 13);
            this._lblPharmacyId.TabIndex = 11;
            this._lblPharmacyId.Text = "Port:";
            // 
            // pnlConnection
            // 
            this.pnlConnection.Controls.Add(this.tabConfig);
            this.pnlConnection.Location = new System.Drawing.Point(2, 0);
            this.pnlConnection.Name = "pnlConnection";
            this.pnlConnection.Size = new System.Drawing.Size(671, 189);
            this.pnlConnection.TabIndex = 18;
            // 
            // tabConfig
            // 
            this.tabConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabConfig.Controls.Add(this.tpGeneral);
            this.tabConfig.Controls.Add(this.tpCategories);
            this.tabConfig.Controls.Add(this.tpCustomHOA);
            this.tabConfig.Controls.Add(this.tpConnection);
            this.tabConfig.Controls.Add(this.tpAdvanced);
            this.tabConfig.Location = new System.Drawing.Point(10, 9);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.SelectedIndex = 0;
            this.tabConfig.Size = new System.Drawing.Size(653, 177);
            this.tabConfig.TabIndex = 24;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkLookupDrug);
            this.tpGeneral.Controls.Add(this.chkImportMiscOrders);
            this.tpGeneral.Controls.Add(this.chkIncludeBed);
            this.tpGeneral.Controls.Add(this.chkInfoInsertOnly);
            this.tpGeneral.Controls.Add(this.chkIncludeStation);
            this.tpGeneral.Controls.Add(this._lblSplitSigWord);
            this.tpGeneral.Controls.Add(this.chkRequireHOASplit);
            this.tpGeneral.Controls.Add(this.chkUseOrigFillDate);
            this.tpGeneral.Controls.Add(this.label6);
            this.tpGeneral.Controls.Add(this.chkImportBlankMO);
            this.tpGeneral.Controls.Add(this.cboSplitWord);
            this.tpGeneral.Controls.Add(this.chkDisableRxRolling);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(645, 151);
            this.tpGeneral.TabIndex = 3;
            this.tpGeneral.Text = "General Settings";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkLookupDrug
            // 
            this.chkLookupDrug.AutoSize = true;
            this.chkLookupDrug.Location = new System.Drawing.Point(7, 72);
            this.chkLookupDrug.Name = "chkLookupDrug";
            this.chkLookupDrug.Size = new System.Drawing.Size(232, 17);
            this.chkLookupDrug.TabIndex = 31;
            this.chkLookupDrug.Text = "Lookup extra drug Info (for controlled drugs)";
            this.chkLookupDrug.UseVisualStyleBackColor = true;
            this.chkLookupDrug.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkLookupDrug.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkImportMiscOrders
            // 
            this.chkImportMiscOrders.AutoSize = true;
            this.chkImportMiscOrders.Location = new System.Drawing.Point(7, 8);
            this.chkImportMiscOrders.Name = "chkImportMiscOrders";
            this.chkImportMiscOrders.Size = new System.Drawing.Size(159, 17);
            this.chkImportMiscOrders.TabIndex = 22;
            this.chkImportMiscOrders.Text = "Import Miscellaneous Orders";
            this.chkImportMiscOrders.UseVisualStyleBackColor = true;
            this.chkImportMiscOrders.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportMiscOrders.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeBed
            // 
            this.chkIncludeBed.AutoSize = true;
            this.chkIncludeBed.Location = new System.Drawing.Point(468, 94);
            this.chkIncludeBed.Name = "chkIncludeBed";
            this.chkIncludeBed.Size = new System.Drawing.Size(45, 17);
            this.chkIncludeBed.TabIndex = 30;
            this.chkIncludeBed.Text = "Bed";
            this.chkIncludeBed.UseVisualStyleBackColor = true;
            this.chkIncludeBed.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeBed.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkInfoInsertOnly
            // 
            this.chkInfoInsertOnly.AutoSize = true;
            this.chkInfoInsertOnly.Location = new System.Drawing.Point(7, 49);
            this.chkInfoInsertOnly.Name = "chkInfoInsertOnly";
            this.chkInfoInsertOnly.Size = new System.Drawing.Size(196, 17);
            this.chkInfoInsertOnly.TabIndex = 23;
            this.chkInfoInsertOnly.Text = "Only Import Informational order once";
            this.chkInfoInsertOnly.UseVisualStyleBackColor = true;
            this.chkInfoInsertOnly.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkInfoInsertOnly.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeStation
            // 
            this.chkIncludeStation.AutoSize = true;
            this.chkIncludeStation.Location = new System.Drawing.Point(405, 93);
            this.chkIncludeStation.Name = "chkIncludeStation";
            this.chkIncludeStation.Size = new System.Drawing.Size(59, 17);
            this.chkIncludeStation.TabIndex = 30;
            this.chkIncludeStation.Text = "Station";
            this.chkIncludeStation.UseVisualStyleBackColor = true;
            this.chkIncludeStation.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeStation.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblSplitSigWord
            // 
            this._lblSplitSigWord.AutoSize = true;
            this._lblSplitSigWord.Location = new System.Drawing.Point(236, 7);
            this._lblSplitSigWord.Name = "_lblSplitSigWord";
            this._lblSplitSigWord.Size = new System.Drawing.Size(154, 13);
            this._lblSplitSigWord.TabIndex = 25;
            this._lblSplitSigWord.Text = "Split Sig Instructions Separator:";
            // 
            // chkRequireHOASplit
            // 
            this.chkRequireHOASplit.AutoSize = true;
            this.chkRequireHOASplit.Location = new System.Drawing.Point(248, 28);
            this.chkRequireHOASplit.Name = "chkRequireHOASplit";
            this.chkRequireHOASplit.Size = new System.Drawing.Size(209, 17);
            this.chkRequireHOASplit.TabIndex = 30;
            this.chkRequireHOASplit.Text = "Require two HOA codes for split orders";
            this.chkRequireHOASplit.UseVisualStyleBackColor = true;
            this.chkRequireHOASplit.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkRequireHOASplit.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseOrigFillDate
            // 
            this.chkUseOrigFillDate.AutoSize = true;
            this.chkUseOrigFillDate.Location = new System.Drawing.Point(248, 71);
            this.chkUseOrigFillDate.Name = "chkUseOrigFillDate";
            this.chkUseOrigFillDate.Size = new System.Drawing.Size(186, 17);
            this.chkUseOrigFillDate.TabIndex = 30;
            this.chkUseOrigFillDate.Text = "Use Original Fill Date for start date";
            this.chkUseOrigFillDate.UseVisualStyleBackColor = true;
            this.chkUseOrigFillDate.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseOrigFillDate.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(269, 94);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Include in Room Number: ";
            // 
            // chkImportBlankMO
            // 
            this.chkImportBlankMO.AutoSize = true;
            this.chkImportBlankMO.Enabled = false;
            this.chkImportBlankMO.Location = new System.Drawing.Point(33, 27);
            this.chkImportBlankMO.Name = "chkImportBlankMO";
            this.chkImportBlankMO.Size = new System.Drawing.Size(142, 17);
            this.chkImportBlankMO.TabIndex = 29;
            this.chkImportBlankMO.Text = "Include blank categories";
            this.chkImportBlankMO.UseVisualStyleBackColor = true;
            this.chkImportBlankMO.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkImportBlankMO.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // cboSplitWord
            // 
            this.cboSplitWord.FormattingEnabled = true;
            this.cboSplitWord.Items.AddRange(new object[] {
            "AND",
            "&"});
            this.cboSplitWord.Location = new System.Drawing.Point(398, 5);
            this.cboSplitWord.Name = "cboSplitWord";
            this.cboSplitWord.Size = new System.Drawing.Size(86, 21);
            this.cboSplitWord.TabIndex = 26;
            this.cboSplitWord.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.cboSplitWord.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkDisableRxRolling
            // 
            this.chkDisableRxRolling.AutoSize = true;
            this.chkDisableRxRolling.Location = new System.Drawing.Point(248, 49);
            this.chkDisableRxRolling.Name = "chkDisableRxRolling";
            this.chkDisableRxRolling.Size = new System.Drawing.Size(279, 17);
            this.chkDisableRxRolling.TabIndex = 28;
            this.chkDisableRxRolling.Text = "Create new Order when RX is renewed (NR Function)";
            this.chkDisableRxRolling.UseVisualStyleBackColor = true;
            this.chkDisableRxRolling.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkDisableRxRolling.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
            this.tpCategories.Size = new System.Drawing.Size(645, 151);
            this.tpCategories.TabIndex = 0;
            this.tpCategories.Text = "Categories";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // lvwCategoryNames
            // 
            this.lvwCategoryNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwCategoryNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCategoryId,
            this.colCategoryName,
            this.colImportType,
            this.colGroupItems,
            this.colMedPass,
            this.colMAR});
            this.lvwCategoryNames.FullRowSelect = true;
            this.lvwCategoryNames.Location = new System.Drawing.Point(6, 6);
            this.lvwCategoryNames.Name = "lvwCategoryNames";
            this.lvwCategoryNames.Size = new System.Drawing.Size(549, 134);
            this.lvwCategoryNames.TabIndex = 17;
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
            this.btnAdd.Location = new System.Drawing.Point(562, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 18;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(562, 117);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 19;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(562, 35);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 21;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // tpCustomHOA
            // 
            this.tpCustomHOA.Controls.Add(this.hoaListEditControl1);
            this.tpCustomHOA.Controls.Add(this.label2);
            this.tpCustomHOA.Controls.Add(this.label3);
            this.tpCustomHOA.Controls.Add(this.label5);
            this.tpCustomHOA.Controls.Add(this.chkAllowAdminTimeCodes);
            this.tpCustomHOA.Location = new System.Drawing.Point(4, 22);
            this.tpCustomHOA.Name = "tpCustomHOA";
            this.tpCustomHOA.Padding = new System.Windows.Forms.Padding(3);
            this.tpCustomHOA.Size = new System.Drawing.Size(645, 151);
            this.tpCustomHOA.TabIndex = 1;
            this.tpCustomHOA.Text = "HOA Schedules";
            this.tpCustomHOA.UseVisualStyleBackColor = true;
            // 
            // hoaListEditControl1
            // 
            this.hoaListEditControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hoaListEditControl1.Location = new System.Drawing.Point(295, 6);
            this.hoaListEditControl1.Name = "hoaListEditControl1";
            this.hoaListEditControl1.Size = new System.Drawing.Size(344, 139);
            this.hoaListEditControl1.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(244, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Custom:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(69, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 91);
            this.label3.TabIndex = 17;
            this.label3.Text = "QD - Daily\r\nQW - Weekly\r\nQM - Monthly\r\nQOD - Every Other Day\r\nQ#D - Every # Days\r\nQ#" +
                "W - Every # Weeks\r\nQ#M - Every # Month";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Built-In:";
            // 
            // chkAllowAdminTimeCodes
            // 
            this.chkAllowAdminTimeCodes.AutoSize = true;
            this.chkAllowAdminTimeCodes.Location = new System.Drawing.Point(20, 127);
            this.chkAllowAdminTimeCodes.Name = "chkAllowAdminTimeCodes";
            this.chkAllowAdminTimeCodes.Size = new System.Drawing.Size(269, 17);
            this.chkAllowAdminTimeCodes.TabIndex = 23;
            this.chkAllowAdminTimeCodes.Text = "Look for Built-in HOA codes in Admin Times as well.";
            this.chkAllowAdminTimeCodes.UseVisualStyleBackColor = true;
            this.chkAllowAdminTimeCodes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkAllowAdminTimeCodes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this._lblDatabase);
            this.tpConnection.Controls.Add(this.txtPortNo);
            this.tpConnection.Controls.Add(this.txtServerAddress);
            this.tpConnection.Controls.Add(this._lblPharmacyId);
            this.tpConnection.Controls.Add(this.label8);
            this.tpConnection.Controls.Add(this.label7);
            this.tpConnection.Controls.Add(this.label4);
            this.tpConnection.Controls.Add(this.txtUsername);
            this.tpConnection.Controls.Add(this._lblUsername);
            this.tpConnection.Controls.Add(this.txtTimeout);
            this.tpConnection.Controls.Add(this.txtPassword);
            this.tpConnection.Location = new System.Drawing.Point(4, 22);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnection.Size = new System.Drawing.Size(645, 151);
            this.tpConnection.TabIndex = 2;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(262, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "seconds";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(135, 84);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Query Timeout:";
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new System.Drawing.Point(220, 81);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(36, 20);
            this.txtTimeout.TabIndex = 10;
            this.txtTimeout.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtTimeout.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.chkFetchIndividually);
            this.tpAdvanced.Controls.Add(this.chkCommonTimes);
            this.tpAdvanced.Controls.Add(this.label1);
            this.tpAdvanced.Controls.Add(this.txtMessageFile);
            this.tpAdvanced.Controls.Add(this.btnGetFile);
            this.tpAdvanced.Controls.Add(this.chkLogZENVORIAMessages);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(645, 151);
            this.tpAdvanced.TabIndex = 4;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // chkFetchIndividually
            // 
            this.chkFetchIndividually.AutoSize = true;
            this.chkFetchIndividually.Location = new System.Drawing.Point(95, 85);
            this.chkFetchIndividually.Name = "chkFetchIndividually";
            this.chkFetchIndividually.Size = new System.Drawing.Size(231, 17);
            this.chkFetchIndividually.TabIndex = 36;
            this.chkFetchIndividually.Text = "Lookup Doctor and Drug info one at a time.";
            this.chkFetchIndividually.UseVisualStyleBackColor = true;
            this.chkFetchIndividually.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkFetchIndividually.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkCommonTimes
            // 
            this.chkCommonTimes.AutoSize = true;
            this.chkCommonTimes.Location = new System.Drawing.Point(95, 62);
            this.chkCommonTimes.Name = "chkCommonTimes";
            this.chkCommonTimes.Size = new System.Drawing.Size(195, 17);
            this.chkCommonTimes.TabIndex = 36;
            this.chkCommonTimes.Text = "Enabled Common Times Processing";
            this.chkCommonTimes.UseVisualStyleBackColor = true;
            this.chkCommonTimes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkCommonTimes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Message File:";
            // 
            // txtMessageFile
            // 
            this.txtMessageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessageFile.Location = new System.Drawing.Point(95, 13);
            this.txtMessageFile.Name = "txtMessageFile";
            this.txtMessageFile.Size = new System.Drawing.Size(486, 20);
            this.txtMessageFile.TabIndex = 14;
            this.txtMessageFile.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMessageFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnGetFile
            // 
            this.btnGetFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetFile.Location = new System.Drawing.Point(588, 13);
            this.btnGetFile.Name = "btnGetFile";
            this.btnGetFile.Size = new System.Drawing.Size(25, 20);
            this.btnGetFile.TabIndex = 15;
            this.btnGetFile.Text = "...";
            this.btnGetFile.UseVisualStyleBackColor = true;
            this.btnGetFile.Click += new System.EventHandler(this.btnGetFile_Click);
            // 
            // chkLogZENVORIAMessages
            // 
            this.chkLogZENVORIAMessages.AutoSize = true;
            this.chkLogZENVORIAMessages.Location = new System.Drawing.Point(95, 39);
            this.chkLogZENVORIAMessages.Name = "chkLogZENVORIAMessages";
            this.chkLogZENVORIAMessages.Size = new System.Drawing.Size(157, 17);
            this.chkLogZENVORIAMessages.TabIndex = 16;
            this.chkLogZENVORIAMessages.Text = "Log ZENVORIA Messages to disk.";
            this.chkLogZENVORIAMessages.UseVisualStyleBackColor = true;
            this.chkLogZENVORIAMessages.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkLogZENVORIAMessages.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlConnection);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(676, 192);
            this.pnlConnection.ResumeLayout(false);
            this.tabConfig.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpCategories.ResumeLayout(false);
            this.tpCustomHOA.ResumeLayout(false);
            this.tpCustomHOA.PerformLayout();
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label _lblDatabase;
        private System.Windows.Forms.Label _lblUsername;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtServerAddress;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtPortNo;
        private System.Windows.Forms.Label _lblPharmacyId;
        private System.Windows.Forms.Panel pnlConnection;
        private System.Windows.Forms.Button btnGetFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMessageFile;
        private System.Windows.Forms.CheckBox chkLogZENVORIAMessages;
        private System.Windows.Forms.ListView lvwCategoryNames;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ColumnHeader colCategoryId;
        private System.Windows.Forms.ColumnHeader colCategoryName;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.ColumnHeader colGroupItems;
        private System.Windows.Forms.CheckBox chkImportMiscOrders;
        private System.Windows.Forms.CheckBox chkInfoInsertOnly;
        private System.Windows.Forms.TabControl tabConfig;
        private System.Windows.Forms.TabPage tpCategories;
        private System.Windows.Forms.TabPage tpCustomHOA;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ColumnHeader colMedPass;
        private System.Windows.Forms.ColumnHeader colMAR;
        private System.Windows.Forms.Label _lblSplitSigWord;
        private System.Windows.Forms.ComboBox cboSplitWord;
        private System.Windows.Forms.CheckBox chkDisableRxRolling;
        private System.Windows.Forms.CheckBox chkImportBlankMO;
        private System.Windows.Forms.CheckBox chkUseOrigFillDate;
        private System.Windows.Forms.CheckBox chkLookupDrug;
        private System.Windows.Forms.ColumnHeader colImportType;
        private System.Windows.Forms.CheckBox chkAllowAdminTimeCodes;
        private System.Windows.Forms.CheckBox chkIncludeBed;
        private System.Windows.Forms.CheckBox chkIncludeStation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tpConnection;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.CheckBox chkRequireHOASplit;
        private GalsaNex.Pharmacy.DataInterface.UserControls.HOAListEditControl hoaListEditControl1;
        private System.Windows.Forms.CheckBox chkCommonTimes;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.CheckBox chkFetchIndividually;
    }
}
