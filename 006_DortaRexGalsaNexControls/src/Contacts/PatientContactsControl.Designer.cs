namespace DortaRex.GalsaNex.Controls.Contacts
{
	partial class PatientContactsControl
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
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
			this.btnRefresh = new Telerik.WinControls.UI.RadButton();
			this.lstRecords = new Telerik.WinControls.UI.RadGridView();
			this.pnlRecords = new Telerik.WinControls.UI.SplitPanel();
			this.pnlEditor = new Telerik.WinControls.UI.SplitPanel();
			this.btnAddContact = new Telerik.WinControls.UI.RadDropDownButton();
			this.miAddPersonalContact = new Telerik.WinControls.UI.RadMenuItem();
			this.miAddCompany = new Telerik.WinControls.UI.RadMenuItem();
			this.miAddCareProvider = new Telerik.WinControls.UI.RadMenuItem();
			this.frmContact = new DortaRex.GalsaNex.Controls.Simple.Contacts.EditContactFrm();
			this.sptMain = new Telerik.WinControls.UI.RadSplitContainer();
			this.pnlTop.SuspendLayout();
			this.pnlEditor.SuspendLayout();
			this.pnlRecords.SuspendLayout();
			this.sptMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddContact)).BeginInit();
			this.SuspendLayout();
			// 
			// sptMain
			// 
			this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sptMain.SplitPanels.Add(this.pnlRecords);
			this.sptMain.SplitPanels.Add(this.pnlEditor);
			this.sptMain.EnableCollapsing = true;
			this.sptMain.UseSplitterButtons = true;
			this.sptMain.SplitterWidth = 5;
			this.sptMain.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
			this.sptMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lblTitle);
			this.pnlTop.Controls.Add(this.btnAddContact);
			this.pnlTop.Controls.Add(this.btnPrint);
			this.pnlTop.Controls.Add(this.btnRefresh);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(884, 30);
			this.pnlTop.TabIndex = 1;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblTitle.Location = new System.Drawing.Point(4, 5);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(154, 20);
			this.lblTitle.TabIndex = 70;
			this.lblTitle.Text = "Contacts";
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Enabled = false;
			this.btnPrint.ForeColor = System.Drawing.Color.Black;
			this.btnPrint.Location = new System.Drawing.Point(826, 3);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(46, 24);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "Print";
			this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
			this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_ExportCSVClick);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.btnRefresh.ForeColor = System.Drawing.Color.Black;
			this.btnRefresh.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.refresh;
			this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnRefresh.Location = new System.Drawing.Point(792, 3);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(28, 24);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// pnlRecords
			// 
			this.pnlRecords.Controls.Add(this.lstRecords);
			this.pnlRecords.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
			// 
			// lstRecords
			// 
			this.lstRecords.AutoSize = false;
			this.lstRecords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstRecords.MultiSelect = false;
			this.lstRecords.AutoSizeRows = true;
			this.lstRecords.StandardTab = true;
			this.lstRecords.ThemeName = "GalsaNex_Theme";
			this.lstRecords.MasterTemplate.AutoExpandGroups = true;
			this.lstRecords.MasterTemplate.AllowAddNewRow = false;
			this.lstRecords.MasterTemplate.AllowDeleteRow = false;
			this.lstRecords.MasterTemplate.AllowCellContextMenu = false;
			this.lstRecords.MasterTemplate.AllowColumnChooser = false;
			this.lstRecords.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.lstRecords.MasterTemplate.AllowColumnReorder = false;
			this.lstRecords.MasterTemplate.AllowColumnResize = true;
			this.lstRecords.MasterTemplate.AllowDeleteRow = false;
			this.lstRecords.MasterTemplate.AllowDragToGroup = false;
			this.lstRecords.MasterTemplate.AllowEditRow = false;
			this.lstRecords.MasterTemplate.AllowRowResize = false;
			this.lstRecords.MasterTemplate.AutoGenerateColumns = false;
			this.lstRecords.MasterTemplate.SelectLastAddedRow = false;
			this.lstRecords.TabIndex = 0;
			this.lstRecords.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.lstRecords.Name = "lstRecords";
			this.lstRecords.TableElement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lstRecords.ShowGroupPanel = false;
			this.lstRecords.TabIndex = 1;
			// 
			// frmContact
			// 
			this.frmContact.AutoSize = false;
			this.frmContact.Enabled = false;
			this.frmContact.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// pnlEditor
			// 
			this.pnlEditor.AutoSize = false;
			this.pnlEditor.Controls.Add(this.frmContact);
			this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEditor.Name = "pnlEditor";
			this.pnlEditor.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute;
			this.pnlEditor.SizeInfo.MinimumSize = new System.Drawing.Size(100, 400);
			this.pnlEditor.SizeInfo.AbsoluteSize = new System.Drawing.Size(700, 400);
			// 
			// btnAddContact
			// 
			this.btnAddContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddContact.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
			this.btnAddContact.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
			this.btnAddContact.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btnAddContact.ForeColor = System.Drawing.Color.Black;
			this.btnAddContact.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnAddContact.Location = new System.Drawing.Point(652, 3);
			this.btnAddContact.ShowArrow = true;
			this.btnAddContact.Name = "btnAddContact";
			this.btnAddContact.Size = new System.Drawing.Size(120, 24);
			this.btnAddContact.TabIndex = 3;
			this.btnAddContact.Text = "Add";
			this.btnAddContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnAddContact.Items.AddRange(new Telerik.WinControls.RadItem[] {
			this.miAddPersonalContact,
			this.miAddCareProvider,
			this.miAddCompany});
			// 
			// miAddPersonalContact
			// 
			this.miAddPersonalContact.Class = "RadMenuItem";
			this.miAddPersonalContact.DescriptionText = "";
			this.miAddPersonalContact.IsMainMenuItem = true;
			this.miAddPersonalContact.Text = "Personal Contact...";
			this.miAddPersonalContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.miAddPersonalContact.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
			this.miAddPersonalContact.Click += new System.EventHandler(this.miAddContact_Click);
			this.miAddPersonalContact.Tag = DortaRex.GalsaNex.Controls.Simple.Contacts.ContactDialogMode.AddPersonalContact;
			// 
			// miAddCompany
			// 
			this.miAddCompany.Class = "RadMenuItem";
			this.miAddCompany.DescriptionText = "";
			this.miAddCompany.IsMainMenuItem = false;
			this.miAddCompany.Text = "Company...";
			this.miAddCompany.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.miAddCompany.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
			this.miAddCompany.Click += new System.EventHandler(this.miAddContact_Click);
			this.miAddCompany.Tag = DortaRex.GalsaNex.Controls.Simple.Contacts.ContactDialogMode.AddCompany;
			// 
			// miAddCareProvider
			// 
			this.miAddCareProvider.Class = "RadMenuItem";
			this.miAddCareProvider.PopupDirection = Telerik.WinControls.UI.RadDirection.Left;
			this.miAddCareProvider.DescriptionText = "";
			this.miAddCareProvider.IsMainMenuItem = false;
			this.miAddCareProvider.Text = "Care Provider...";
			this.miAddCareProvider.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.miAddCareProvider.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
			this.miAddCareProvider.Click += new System.EventHandler(this.miAddContact_Click);
			this.miAddCareProvider.Tag = DortaRex.GalsaNex.Controls.Simple.Contacts.ContactDialogMode.AddCareProvider;
			// 
			// PatientContactsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.sptMain);
			this.Controls.Add(this.pnlTop);
			this.Name = "PatientContactsControl";
			this.Size = new System.Drawing.Size(884, 481);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddContact)).EndInit();
			this.pnlEditor.ResumeLayout(false);
			this.pnlEditor.PerformLayout();
			this.pnlRecords.ResumeLayout(false);
			this.pnlRecords.PerformLayout();
			this.sptMain.ResumeLayout(false);
			this.sptMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel pnlTop;
		private Telerik.WinControls.UI.RadGridView lstRecords;
		private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
		private Telerik.WinControls.UI.RadButton btnRefresh;
		private System.Windows.Forms.Label lblTitle;
		private Telerik.WinControls.UI.RadDropDownButton btnAddContact;
		private Telerik.WinControls.UI.RadMenuItem miAddPersonalContact;
		private Telerik.WinControls.UI.RadMenuItem miAddCompany;
		private Telerik.WinControls.UI.RadMenuItem miAddCareProvider;
		private DortaRex.GalsaNex.Controls.Simple.Contacts.EditContactFrm frmContact;
		private Telerik.WinControls.UI.SplitPanel pnlRecords;
		private Telerik.WinControls.UI.SplitPanel pnlEditor;
		private Telerik.WinControls.UI.RadSplitContainer sptMain;
	}
}
