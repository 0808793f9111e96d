namespace DortaRex.GalsaNex.Controls
{
	partial class AdminOrderTemplatesControl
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
			this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
			this.treatmentEditControl1 = new DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentEditControl();
			this.pnlTemplateTitle = new System.Windows.Forms.Panel();
			this.chkStockItem = new System.Windows.Forms.CheckBox();
			this.txtTemplateName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlButtonOverlay = new System.Windows.Forms.Panel();
			this.btnDeleteTemplate = new Telerik.WinControls.UI.RadButton();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.flpnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnNewMedTreatment = new Telerik.WinControls.UI.RadButton();
			this.btnNewVitalsTreatment = new Telerik.WinControls.UI.RadButton();
			this.btnNewPhysicalTreatment = new Telerik.WinControls.UI.RadButton();
			this.btnNewBehaviorTreatment = new Telerik.WinControls.UI.RadButton();
			this.btnNewADLTreatment = new Telerik.WinControls.UI.RadButton();
			this.lblAddNew = new System.Windows.Forms.Label();
			this.lvwTreatments = new System.Windows.Forms.ListView();
			this.colTitle = new System.Windows.Forms.ColumnHeader();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colDetails = new System.Windows.Forms.ColumnHeader();
			this._lblOrders = new Telerik.WinControls.UI.RadLabel();
			this.lblCategoryTitle = new Telerik.WinControls.UI.RadLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lvwCategories = new System.Windows.Forms.ListView();
			this.colCatName = new System.Windows.Forms.ColumnHeader();
			this.categoryButtons = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
			this._lblCategories = new Telerik.WinControls.UI.RadLabel();
			this.mostTopPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
			this.pnlTemplateTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDeleteTemplate)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.flpnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnNewMedTreatment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewVitalsTreatment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewPhysicalTreatment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewBehaviorTreatment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewADLTreatment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._lblOrders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCategoryTitle)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._lblCategories)).BeginInit();
			this.mostTopPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// radPanel1
			// 
			this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radPanel1.Location = new System.Drawing.Point(2, 2);
			this.radPanel1.Name = "radPanel1";
			this.radPanel1.Padding = new System.Windows.Forms.Padding(0, 38, 0, 0);
			this.radPanel1.Size = new System.Drawing.Size(896, 574);
			this.radPanel1.TabIndex = 0;
			// 
			// treatmentEditControl1
			// 
			this.treatmentEditControl1.AutoHeight = true;
			this.treatmentEditControl1.AutoScroll = true;
			this.treatmentEditControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treatmentEditControl1.DefaultType = DortaRex.GalsaNex.Objects.Business.PickListItem.PickListTypeEnum.MedicationTreatment;
			this.treatmentEditControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.treatmentEditControl1.Location = new System.Drawing.Point(0, 256);
			this.treatmentEditControl1.MinimumSize = new System.Drawing.Size(2, 359);
			this.treatmentEditControl1.Name = "treatmentEditControl1";
			this.treatmentEditControl1.PatientName = null;
			this.treatmentEditControl1.PromptForSave = true;
			this.treatmentEditControl1.RaiseDataChangedEvents = false;
			this.treatmentEditControl1.SaveEnabled = false;
			this.treatmentEditControl1.SelectedALC = null;
			this.treatmentEditControl1.ShownAtOrdersScreen = false;
			this.treatmentEditControl1.Size = new System.Drawing.Size(857, 359);
			this.treatmentEditControl1.SourceServer = null;
			this.treatmentEditControl1.TabIndex = 67;
			this.treatmentEditControl1.Treatment = null;
			this.treatmentEditControl1.TreatmentSaved += new System.EventHandler(this.TreatmentEditControl1TreatmentSaved);
			this.treatmentEditControl1.BeforeTreatmentSaved += new System.ComponentModel.CancelEventHandler(this.TreatmentEditControl1BeforeTreatmentSaved);
			this.treatmentEditControl1.TreatmentChangesCanceled += new System.EventHandler(this.OnTreatmentChangesCanceled);
			// 
			// pnlTemplateTitle
			// 
			this.pnlTemplateTitle.Controls.Add(this.chkStockItem);
			this.pnlTemplateTitle.Controls.Add(this.txtTemplateName);
			this.pnlTemplateTitle.Controls.Add(this.label1);
			this.pnlTemplateTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTemplateTitle.Enabled = false;
			this.pnlTemplateTitle.Location = new System.Drawing.Point(0, 228);
			this.pnlTemplateTitle.Name = "pnlTemplateTitle";
			this.pnlTemplateTitle.Size = new System.Drawing.Size(857, 28);
			this.pnlTemplateTitle.TabIndex = 2;
			// 
			// chkStockItem
			// 
			this.chkStockItem.AutoSize = true;
			this.chkStockItem.Location = new System.Drawing.Point(592, 6);
			this.chkStockItem.Name = "chkStockItem";
			this.chkStockItem.Size = new System.Drawing.Size(77, 17);
			this.chkStockItem.TabIndex = 1;
			this.chkStockItem.Text = "$(Stock Item)";
			this.chkStockItem.UseVisualStyleBackColor = true;
			this.chkStockItem.CheckedChanged += new System.EventHandler(this.ChkStockItemCheckedChanged);
			// 
			// txtTemplateName
			// 
			this.txtTemplateName.Location = new System.Drawing.Point(74, 3);
			this.txtTemplateName.Name = "txtTemplateName";
			this.txtTemplateName.Size = new System.Drawing.Size(501, 20);
			this.txtTemplateName.TabIndex = 0;
			this.txtTemplateName.Validating += new System.ComponentModel.CancelEventHandler(this.TxtTemplateNameValidating);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Title:";
			// 
			// pnlButtonOverlay
			// 
			this.pnlButtonOverlay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlButtonOverlay.Location = new System.Drawing.Point(217, 612);
			this.pnlButtonOverlay.Name = "pnlButtonOverlay";
			this.pnlButtonOverlay.Size = new System.Drawing.Size(625, 35);
			this.pnlButtonOverlay.TabIndex = 62;
			// 
			// btnDeleteTemplate
			// 
			this.btnDeleteTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDeleteTemplate.Enabled = false;
			this.btnDeleteTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDeleteTemplate.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
			this.btnDeleteTemplate.Location = new System.Drawing.Point(586, 586);
			this.btnDeleteTemplate.Name = "btnDeleteTemplate";
			this.btnDeleteTemplate.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.btnDeleteTemplate.Size = new System.Drawing.Size(94, 26);
			this.btnDeleteTemplate.TabIndex = 62;
			this.btnDeleteTemplate.Text = "Delete Template";
			this.btnDeleteTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDeleteTemplate.Click += new System.EventHandler(this.BtnDeleteTemplateClick);
			// 
			// pnlTop
			// 
			this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlTop.Controls.Add(this.flpnlButtons);
			this.pnlTop.Controls.Add(this.lblAddNew);
			this.pnlTop.Controls.Add(this.lvwTreatments);
			this.pnlTop.Controls.Add(this._lblOrders);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Enabled = false;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(857, 228);
			this.pnlTop.TabIndex = 65;
			// 
			// flpnlButtons
			// 
			this.flpnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flpnlButtons.Controls.Add(this.btnNewMedTreatment);
			this.flpnlButtons.Controls.Add(this.btnNewVitalsTreatment);
			this.flpnlButtons.Controls.Add(this.btnNewPhysicalTreatment);
			this.flpnlButtons.Controls.Add(this.btnNewBehaviorTreatment);
			this.flpnlButtons.Controls.Add(this.btnNewADLTreatment);
			this.flpnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flpnlButtons.Location = new System.Drawing.Point(770, 33);
			this.flpnlButtons.Name = "flpnlButtons";
			this.flpnlButtons.Size = new System.Drawing.Size(83, 185);
			this.flpnlButtons.TabIndex = 6;
			// 
			// btnNewMedTreatment
			// 
			this.btnNewMedTreatment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewMedTreatment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNewMedTreatment.Location = new System.Drawing.Point(3, 3);
			this.btnNewMedTreatment.Name = "btnNewMedTreatment";
			this.btnNewMedTreatment.Size = new System.Drawing.Size(76, 24);
			this.btnNewMedTreatment.TabIndex = 1;
			this.btnNewMedTreatment.Text = "Medication";
			this.btnNewMedTreatment.Click += new System.EventHandler(this.BtnNewMedTreatmentClick);
			// 
			// btnNewVitalsTreatment
			// 
			this.btnNewVitalsTreatment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewVitalsTreatment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNewVitalsTreatment.Location = new System.Drawing.Point(3, 33);
			this.btnNewVitalsTreatment.Name = "btnNewVitalsTreatment";
			this.btnNewVitalsTreatment.Size = new System.Drawing.Size(76, 24);
			this.btnNewVitalsTreatment.TabIndex = 2;
			this.btnNewVitalsTreatment.Text = "Vital Sign";
			this.btnNewVitalsTreatment.Click += new System.EventHandler(this.BtnVitalsTreatmentClick);
			// 
			// btnNewPhysicalTreatment
			// 
			this.btnNewPhysicalTreatment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewPhysicalTreatment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNewPhysicalTreatment.Location = new System.Drawing.Point(3, 63);
			this.btnNewPhysicalTreatment.Name = "btnNewPhysicalTreatment";
			this.btnNewPhysicalTreatment.Size = new System.Drawing.Size(76, 24);
			this.btnNewPhysicalTreatment.TabIndex = 3;
			this.btnNewPhysicalTreatment.Text = "Treatment";
			this.btnNewPhysicalTreatment.Click += new System.EventHandler(this.BtnNewPhysicalTreatmentClick);
			// 
			// btnNewBehaviorTreatment
			// 
			this.btnNewBehaviorTreatment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewBehaviorTreatment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNewBehaviorTreatment.Location = new System.Drawing.Point(3, 93);
			this.btnNewBehaviorTreatment.Name = "btnNewBehaviorTreatment";
			this.btnNewBehaviorTreatment.Size = new System.Drawing.Size(76, 24);
			this.btnNewBehaviorTreatment.TabIndex = 4;
			this.btnNewBehaviorTreatment.Text = "Behaviour";
			this.btnNewBehaviorTreatment.Click += new System.EventHandler(this.BtnNewBehaviorTreatmentClick);
			// 
			// btnNewADLTreatment
			// 
			this.btnNewADLTreatment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewADLTreatment.Location = new System.Drawing.Point(3, 123);
			this.btnNewADLTreatment.Name = "btnNewADLTreatment";
			this.btnNewADLTreatment.Size = new System.Drawing.Size(76, 24);
			this.btnNewADLTreatment.TabIndex = 5;
			this.btnNewADLTreatment.Text = "ADL";
			this.btnNewADLTreatment.Click += new System.EventHandler(this.NewAdlTreatmentButtonClick);
			// 
			// lblAddNew
			// 
			this.lblAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAddNew.AutoSize = true;
			this.lblAddNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAddNew.Location = new System.Drawing.Point(772, 17);
			this.lblAddNew.Name = "lblAddNew";
			this.lblAddNew.Size = new System.Drawing.Size(62, 13);
			this.lblAddNew.TabIndex = 0;
			this.lblAddNew.Text = "Add New:";
			// 
			// lvwTreatments
			// 
			this.lvwTreatments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvwTreatments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvwTreatments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTitle,
            this.colName,
            this.colType,
            this.colDetails});
			this.lvwTreatments.FullRowSelect = true;
			this.lvwTreatments.HideSelection = false;
			this.lvwTreatments.LabelWrap = false;
			this.lvwTreatments.Location = new System.Drawing.Point(57, 7);
			this.lvwTreatments.MultiSelect = false;
			this.lvwTreatments.Name = "lvwTreatments";
			this.lvwTreatments.Size = new System.Drawing.Size(710, 216);
			this.lvwTreatments.TabIndex = 0;
			this.lvwTreatments.UseCompatibleStateImageBehavior = false;
			this.lvwTreatments.View = System.Windows.Forms.View.Details;
			this.lvwTreatments.SelectedIndexChanged += new System.EventHandler(this.LvwTreatmentsSelectedIndexChanged);
			// 
			// colTitle
			// 
			this.colTitle.Text = "Name";
			this.colTitle.Width = 165;
			// 
			// colName
			// 
			this.colName.Text = "Drug/Order";
			this.colName.Width = 140;
			// 
			// colType
			// 
			this.colType.Text = "Type";
			this.colType.Width = 123;
			// 
			// colDetails
			// 
			this.colDetails.Text = "Details";
			this.colDetails.Width = 141;
			// 
			// _lblOrders
			// 
			this._lblOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblOrders.ForeColor = System.Drawing.Color.Black;
			this._lblOrders.Location = new System.Drawing.Point(6, 8);
			this._lblOrders.Name = "_lblOrders";
			this._lblOrders.Size = new System.Drawing.Size(45, 16);
			this._lblOrders.TabIndex = 0;
			this._lblOrders.Text = "Orders:";
			this._lblOrders.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCategoryTitle
			// 
			this.lblCategoryTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCategoryTitle.ForeColor = System.Drawing.Color.Black;
			this.lblCategoryTitle.Location = new System.Drawing.Point(16, 3);
			this.lblCategoryTitle.Name = "lblCategoryTitle";
			this.lblCategoryTitle.Size = new System.Drawing.Size(136, 22);
			this.lblCategoryTitle.TabIndex = 63;
			this.lblCategoryTitle.Text = "Order Templates";
			this.lblCategoryTitle.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lvwCategories);
			this.panel1.Controls.Add(this.categoryButtons);
			this.panel1.Controls.Add(this._lblCategories);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(209, 615);
			this.panel1.TabIndex = 64;
			// 
			// lvwCategories
			// 
			this.lvwCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.lvwCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCatName});
			this.lvwCategories.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvwCategories.FullRowSelect = true;
			this.lvwCategories.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvwCategories.HideSelection = false;
			this.lvwCategories.Location = new System.Drawing.Point(4, 97);
			this.lvwCategories.Name = "lvwCategories";
			this.lvwCategories.Size = new System.Drawing.Size(201, 505);
			this.lvwCategories.TabIndex = 1;
			this.lvwCategories.UseCompatibleStateImageBehavior = false;
			this.lvwCategories.View = System.Windows.Forms.View.Details;
			this.lvwCategories.SelectedIndexChanged += new System.EventHandler(this.LvwCategoriesSelectedIndexChanged);
			// 
			// colCatName
			// 
			this.colCatName.Text = "Name";
			this.colCatName.Width = 160;
			// 
			// categoryButtons
			// 
			this.categoryButtons.AutoScroll = true;
			this.categoryButtons.CancelButtonVisible = false;
			this.categoryButtons.Location = new System.Drawing.Point(5, 30);
			this.categoryButtons.Name = "categoryButtons";
			this.categoryButtons.RaiseDataChangedEvents = false;
			this.categoryButtons.SaveButtonVisible = false;
			this.categoryButtons.Size = new System.Drawing.Size(197, 61);
			this.categoryButtons.TabIndex = 0;
			this.categoryButtons.DeleteButtonClicked += new System.EventHandler(this.OnDeleteCategoryClick);
			this.categoryButtons.NewButtonClicked += new System.EventHandler(this.OnNewCategoryClick);
			this.categoryButtons.EditButtonClicked += new System.EventHandler(this.RenameButtonCategoryClick);
			// 
			// _lblCategories
			// 
			this._lblCategories.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblCategories.ForeColor = System.Drawing.Color.Black;
			this._lblCategories.Location = new System.Drawing.Point(7, 8);
			this._lblCategories.Name = "_lblCategories";
			this._lblCategories.Size = new System.Drawing.Size(67, 16);
			this._lblCategories.TabIndex = 0;
			this._lblCategories.Text = "Categories:";
			this._lblCategories.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mostTopPanel
			// 
			this.mostTopPanel.Controls.Add(this.lblCategoryTitle);
			this.mostTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.mostTopPanel.Location = new System.Drawing.Point(2, 2);
			this.mostTopPanel.Name = "mostTopPanel";
			this.mostTopPanel.Size = new System.Drawing.Size(1066, 33);
			this.mostTopPanel.TabIndex = 68;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(2, 35);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1066, 615);
			this.panel2.TabIndex = 69;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.pnlTop);
			this.panel3.Controls.Add(this.btnDeleteTemplate);
			this.panel3.Controls.Add(this.pnlTemplateTitle);
			this.panel3.Controls.Add(this.treatmentEditControl1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(209, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(857, 615);
			this.panel3.TabIndex = 68;
			// 
			// AdminOrderTemplatesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.mostTopPanel);
			this.Controls.Add(this.pnlButtonOverlay);
			this.Name = "AdminOrderTemplatesControl";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Load += new System.EventHandler(this.AdminInfoOrdersControlLoad);
			((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
			this.pnlTemplateTitle.ResumeLayout(false);
			this.pnlTemplateTitle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnDeleteTemplate)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.flpnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnNewMedTreatment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewVitalsTreatment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewPhysicalTreatment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewBehaviorTreatment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNewADLTreatment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._lblOrders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCategoryTitle)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._lblCategories)).EndInit();
			this.mostTopPanel.ResumeLayout(false);
			this.mostTopPanel.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private OrderMgmt.TreatmentEditControl treatmentEditControl1;
		private Telerik.WinControls.UI.RadPanel radPanel1;
		private System.Windows.Forms.Panel pnlTemplateTitle;
		private System.Windows.Forms.TextBox txtTemplateName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlButtonOverlay;
		private Telerik.WinControls.UI.RadButton btnDeleteTemplate;
		private System.Windows.Forms.Panel pnlTop;
		private Telerik.WinControls.UI.RadButton btnNewBehaviorTreatment;
		private System.Windows.Forms.Label lblAddNew;
		private Telerik.WinControls.UI.RadButton btnNewPhysicalTreatment;
		private Telerik.WinControls.UI.RadButton btnNewVitalsTreatment;
		private Telerik.WinControls.UI.RadButton btnNewMedTreatment;
		private System.Windows.Forms.ListView lvwTreatments;
		private System.Windows.Forms.ColumnHeader colTitle;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colDetails;
		private Telerik.WinControls.UI.RadLabel _lblOrders;
		private Telerik.WinControls.UI.RadLabel lblCategoryTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListView lvwCategories;
		private System.Windows.Forms.ColumnHeader colCatName;
		private BaseControls.EditorControl categoryButtons;
		private Telerik.WinControls.UI.RadLabel _lblCategories;
		private Telerik.WinControls.UI.RadButton btnNewADLTreatment;
		private System.Windows.Forms.FlowLayoutPanel flpnlButtons;
		private System.Windows.Forms.CheckBox chkStockItem;
		private System.Windows.Forms.Panel mostTopPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		
		#endregion
	}
}
