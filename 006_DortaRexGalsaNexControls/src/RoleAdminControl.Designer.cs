namespace DortaRex.GalsaNex.Controls;

partial class RoleAdminControl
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

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Built-in Roles", System.Windows.Forms.HorizontalAlignment.Left);
        System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Custom Roles", System.Windows.Forms.HorizontalAlignment.Left);
        Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
        System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Built-in Roles", System.Windows.Forms.HorizontalAlignment.Left);
        System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("Custom Roles", System.Windows.Forms.HorizontalAlignment.Left);
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoleAdminControl));
        this.pnlLeft = new System.Windows.Forms.Panel();
        this.tlpLists = new System.Windows.Forms.TableLayoutPanel();
        this.gbTeams = new System.Windows.Forms.GroupBox();
        this.lvwTeams = new System.Windows.Forms.ListView();
        this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.ctlEditTeams = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
        this.gbRoles = new System.Windows.Forms.GroupBox();
        this.lvwRoles = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.ctlEditRoles = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
        this.gbBuiltInRoles = new System.Windows.Forms.GroupBox();
        this.tlpBuilinRoles = new System.Windows.Forms.TableLayoutPanel();
        this.lvwBuilInRoles = new System.Windows.Forms.ListView();
        this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.btnShowHide = new Telerik.WinControls.UI.RadButton();
        this._lblTitle = new System.Windows.Forms.Label();
        this.btnSave = new Telerik.WinControls.UI.RadButton();
        this.lvwPermissions = new System.Windows.Forms.ListView();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this._lblRoleName = new System.Windows.Forms.Label();
        this.txtRoleName = new System.Windows.Forms.TextBox();
        this.radTabStrip1 = new Telerik.WinControls.UI.RadPageView();
        this.tpGeneral = new Telerik.WinControls.UI.RadPageViewPage();
        this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
        this.grdMembers = new Telerik.WinControls.UI.RadGridView();
        this.txtDescription = new System.Windows.Forms.TextBox();
        this.btnSelectMembers = new Telerik.WinControls.UI.RadButton();
        this.btnCreateCopy = new Telerik.WinControls.UI.RadButton();
        this.lblType = new System.Windows.Forms.Label();
        this.lblDescription = new System.Windows.Forms.Label();
        this.lblMembers = new System.Windows.Forms.Label();
        this.lblTypeOfRole = new System.Windows.Forms.Label();
        this.tpPermissions = new Telerik.WinControls.UI.RadPageViewPage();
        this.tpReports = new Telerik.WinControls.UI.RadPageViewPage();
        this.chkAllowAllReports = new System.Windows.Forms.CheckBox();
        this.lvwReports = new System.Windows.Forms.ListView();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.imlImages = new System.Windows.Forms.ImageList(this.components);
        this.btnCancel = new Telerik.WinControls.UI.RadButton();
        this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
        this.chkShowCorp = new System.Windows.Forms.CheckBox();
        this.pnlLeft.SuspendLayout();
        this.tlpLists.SuspendLayout();
        this.gbTeams.SuspendLayout();
        this.gbRoles.SuspendLayout();
        this.gbBuiltInRoles.SuspendLayout();
        this.tlpBuilinRoles.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnShowHide)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).BeginInit();
        this.radTabStrip1.SuspendLayout();
        this.tpGeneral.SuspendLayout();
        this.tlpGeneral.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdMembers)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdMembers.MasterTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnSelectMembers)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCreateCopy)).BeginInit();
        this.tpPermissions.SuspendLayout();
        this.tpReports.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlLeft
        // 
        this.pnlLeft.Controls.Add(this.tlpLists);
        this.pnlLeft.Controls.Add(this._lblTitle);
        this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.pnlLeft.Location = new System.Drawing.Point(0, 0);
        this.pnlLeft.Name = "pnlLeft";
        this.pnlLeft.Size = new System.Drawing.Size(200, 606);
        this.pnlLeft.TabIndex = 1;
        // 
        // tlpLists
        // 
        this.tlpLists.ColumnCount = 1;
        this.tlpLists.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tlpLists.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tlpLists.Controls.Add(this.gbTeams, 0, 0);
        this.tlpLists.Controls.Add(this.gbRoles, 0, 1);
        this.tlpLists.Controls.Add(this.gbBuiltInRoles, 0, 2);
        this.tlpLists.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tlpLists.Location = new System.Drawing.Point(0, 0);
        this.tlpLists.Name = "tlpLists";
        this.tlpLists.RowCount = 3;
        this.tlpLists.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tlpLists.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tlpLists.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        this.tlpLists.Size = new System.Drawing.Size(200, 606);
        this.tlpLists.TabIndex = 3;
        // 
        // gbTeams
        // 
        this.gbTeams.Controls.Add(this.lvwTeams);
        this.gbTeams.Controls.Add(this.ctlEditTeams);
        this.gbTeams.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gbTeams.Location = new System.Drawing.Point(3, 3);
        this.gbTeams.Name = "gbTeams";
        this.gbTeams.Size = new System.Drawing.Size(194, 196);
        this.gbTeams.TabIndex = 2;
        this.gbTeams.TabStop = false;
        this.gbTeams.Text = " Teams ";
        // 
        // lvwTeams
        // 
        this.lvwTeams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader4});
        this.lvwTeams.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvwTeams.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwTeams.HideSelection = false;
        this.lvwTeams.Location = new System.Drawing.Point(3, 57);
        this.lvwTeams.Name = "lvwTeams";
        this.lvwTeams.Size = new System.Drawing.Size(188, 136);
        this.lvwTeams.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lvwTeams.TabIndex = 3;
        this.lvwTeams.UseCompatibleStateImageBehavior = false;
        this.lvwTeams.View = System.Windows.Forms.View.Details;
        this.lvwTeams.SelectedIndexChanged += new System.EventHandler(this.lvwRoles_SelectedIndexChanged);
        // 
        // columnHeader4
        // 
        this.columnHeader4.Width = 166;
        // 
        // ctlEditTeams
        // 
        this.ctlEditTeams.AutoScroll = true;
        this.ctlEditTeams.CancelButtonVisible = false;
        this.ctlEditTeams.DeleteButtonEnable = false;
        this.ctlEditTeams.Dock = System.Windows.Forms.DockStyle.Top;
        this.ctlEditTeams.EditButtonVisible = false;
        this.ctlEditTeams.Location = new System.Drawing.Point(3, 16);
        this.ctlEditTeams.Name = "ctlEditTeams";
        this.ctlEditTeams.RaiseDataChangedEvents = false;
        this.ctlEditTeams.SaveButtonVisible = false;
        this.ctlEditTeams.Size = new System.Drawing.Size(188, 41);
        this.ctlEditTeams.TabIndex = 4;
        this.ctlEditTeams.DeleteButtonClicked += new System.EventHandler(this.editorControl1_DeleteButtonClicked);
        this.ctlEditTeams.NewButtonClicked += new System.EventHandler(this.editorControl1_NewButtonClicked);
        // 
        // gbRoles
        // 
        this.gbRoles.Controls.Add(this.chkShowCorp);
        this.gbRoles.Controls.Add(this.lvwRoles);
        this.gbRoles.Controls.Add(this.ctlEditRoles);
        this.gbRoles.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gbRoles.Location = new System.Drawing.Point(3, 205);
        this.gbRoles.Name = "gbRoles";
        this.gbRoles.Size = new System.Drawing.Size(194, 196);
        this.gbRoles.TabIndex = 1;
        this.gbRoles.TabStop = false;
        this.gbRoles.Text = " Custom Roles ";
        // 
        // lvwRoles
        // 
        this.lvwRoles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
        this.lvwRoles.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvwRoles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwRoles.HideSelection = false;
        this.lvwRoles.Location = new System.Drawing.Point(3, 57);
        this.lvwRoles.Name = "lvwRoles";
        this.lvwRoles.Size = new System.Drawing.Size(188, 136);
        this.lvwRoles.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lvwRoles.TabIndex = 3;
        this.lvwRoles.UseCompatibleStateImageBehavior = false;
        this.lvwRoles.View = System.Windows.Forms.View.Details;
        this.lvwRoles.SelectedIndexChanged += new System.EventHandler(this.lvwRoles_SelectedIndexChanged);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Width = 166;
        // 
        // ctlEditRoles
        // 
        this.ctlEditRoles.AutoScroll = true;
        this.ctlEditRoles.CancelButtonVisible = false;
        this.ctlEditRoles.DeleteButtonEnable = false;
        this.ctlEditRoles.Dock = System.Windows.Forms.DockStyle.Top;
        this.ctlEditRoles.EditButtonVisible = false;
        this.ctlEditRoles.Location = new System.Drawing.Point(3, 16);
        this.ctlEditRoles.Name = "ctlEditRoles";
        this.ctlEditRoles.RaiseDataChangedEvents = false;
        this.ctlEditRoles.SaveButtonVisible = false;
        this.ctlEditRoles.Size = new System.Drawing.Size(188, 41);
        this.ctlEditRoles.TabIndex = 4;
        this.ctlEditRoles.DeleteButtonClicked += new System.EventHandler(this.editorControl1_DeleteButtonClicked);
        this.ctlEditRoles.NewButtonClicked += new System.EventHandler(this.editorControl1_NewButtonClicked);
        // 
        // gbBuiltInRoles
        // 
        this.gbBuiltInRoles.Controls.Add(this.tlpBuilinRoles);
        this.gbBuiltInRoles.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gbBuiltInRoles.Location = new System.Drawing.Point(3, 407);
        this.gbBuiltInRoles.Name = "gbBuiltInRoles";
        this.gbBuiltInRoles.Size = new System.Drawing.Size(194, 196);
        this.gbBuiltInRoles.TabIndex = 3;
        this.gbBuiltInRoles.TabStop = false;
        this.gbBuiltInRoles.Text = " Built-in Roles ";
        // 
        // tlpBuilinRoles
        // 
        this.tlpBuilinRoles.ColumnCount = 1;
        this.tlpBuilinRoles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tlpBuilinRoles.Controls.Add(this.lvwBuilInRoles, 0, 1);
        this.tlpBuilinRoles.Controls.Add(this.btnShowHide, 0, 0);
        this.tlpBuilinRoles.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tlpBuilinRoles.Location = new System.Drawing.Point(3, 16);
        this.tlpBuilinRoles.Margin = new System.Windows.Forms.Padding(0);
        this.tlpBuilinRoles.Name = "tlpBuilinRoles";
        this.tlpBuilinRoles.RowCount = 2;
        this.tlpBuilinRoles.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tlpBuilinRoles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tlpBuilinRoles.Size = new System.Drawing.Size(188, 177);
        this.tlpBuilinRoles.TabIndex = 0;
        // 
        // lvwBuilInRoles
        // 
        this.lvwBuilInRoles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader5});
        this.lvwBuilInRoles.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvwBuilInRoles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwBuilInRoles.HideSelection = false;
        this.lvwBuilInRoles.Location = new System.Drawing.Point(3, 33);
        this.lvwBuilInRoles.Name = "lvwBuilInRoles";
        this.lvwBuilInRoles.Size = new System.Drawing.Size(182, 141);
        this.lvwBuilInRoles.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lvwBuilInRoles.TabIndex = 6;
        this.lvwBuilInRoles.UseCompatibleStateImageBehavior = false;
        this.lvwBuilInRoles.View = System.Windows.Forms.View.Details;
        this.lvwBuilInRoles.SelectedIndexChanged += new System.EventHandler(this.lvwRoles_SelectedIndexChanged);
        // 
        // columnHeader5
        // 
        this.columnHeader5.Width = 166;
        // 
        // btnShowHide
        // 
        this.btnShowHide.Location = new System.Drawing.Point(3, 3);
        this.btnShowHide.Name = "btnShowHide";
        this.btnShowHide.Size = new System.Drawing.Size(75, 24);
        this.btnShowHide.TabIndex = 5;
        this.btnShowHide.Text = "Show/Hide...";
        this.btnShowHide.Click += new System.EventHandler(this.btnShowHide_Click);
        // 
        // _lblTitle
        // 
        this._lblTitle.AutoSize = true;
        this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblTitle.Location = new System.Drawing.Point(7, 4);
        this._lblTitle.Name = "_lblTitle";
        this._lblTitle.Size = new System.Drawing.Size(165, 13);
        this._lblTitle.TabIndex = 1;
        this._lblTitle.Text = "Available Roles and Teams:";
        // 
        // btnSave
        // 
        this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSave.Enabled = false;
        this.btnSave.Location = new System.Drawing.Point(614, 572);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(75, 24);
        this.btnSave.TabIndex = 4;
        this.btnSave.Text = "Save";
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // lvwPermissions
        // 
        this.lvwPermissions.CheckBoxes = true;
        this.lvwPermissions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader2});
        this.lvwPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
        listViewGroup1.Header = "Built-in Roles";
        listViewGroup1.Name = "grpBuiltIn";
        listViewGroup2.Header = "Custom Roles";
        listViewGroup2.Name = "grpCustom";
        this.lvwPermissions.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
        listViewGroup1,
        listViewGroup2});
        this.lvwPermissions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwPermissions.HideSelection = false;
        this.lvwPermissions.Location = new System.Drawing.Point(0, 0);
        this.lvwPermissions.Name = "lvwPermissions";
        this.lvwPermissions.Size = new System.Drawing.Size(549, 480);
        this.lvwPermissions.TabIndex = 0;
        this.lvwPermissions.UseCompatibleStateImageBehavior = false;
        this.lvwPermissions.View = System.Windows.Forms.View.Details;
        this.lvwPermissions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwPermissions_ItemCheck);
        this.lvwPermissions.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwPermissions_ItemChecked);
        // 
        // columnHeader2
        // 
        this.columnHeader2.Width = 400;
        // 
        // _lblRoleName
        // 
        this._lblRoleName.AutoSize = true;
        this._lblRoleName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this._lblRoleName.Location = new System.Drawing.Point(222, 8);
        this._lblRoleName.Name = "_lblRoleName";
        this._lblRoleName.Size = new System.Drawing.Size(73, 13);
        this._lblRoleName.TabIndex = 5;
        this._lblRoleName.Text = "Role Name:";
        // 
        // txtRoleName
        // 
        this.txtRoleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtRoleName.Enabled = false;
        this.txtRoleName.Location = new System.Drawing.Point(302, 6);
        this.txtRoleName.Name = "txtRoleName";
        this.txtRoleName.Size = new System.Drawing.Size(474, 20);
        this.txtRoleName.TabIndex = 6;
        // 
        // radTabStrip1
        // 
        this.radTabStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.radTabStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
        this.radTabStrip1.Controls.Add(this.tpGeneral);
        this.radTabStrip1.Controls.Add(this.tpPermissions);
        this.radTabStrip1.Controls.Add(this.tpReports);
        this.radTabStrip1.DefaultPage = this.tpGeneral;
        this.radTabStrip1.Location = new System.Drawing.Point(206, 38);
        this.radTabStrip1.Name = "radTabStrip1";
        this.radTabStrip1.SelectedPage = this.tpGeneral;
        this.radTabStrip1.Size = new System.Drawing.Size(570, 528);
        this.radTabStrip1.TabIndex = 7;
        this.radTabStrip1.Text = "radTabStrip1";
        this.radTabStrip1.SelectedPageChanged += new System.EventHandler(this.radTabStrip1_TabSelected);
        // 
        // tpGeneral
        // 
        this.tpGeneral.Controls.Add(this.tlpGeneral);
        this.tpGeneral.ItemSize = new System.Drawing.SizeF(55F, 28F);
        this.tpGeneral.Location = new System.Drawing.Point(10, 37);
        this.tpGeneral.Name = "tpGeneral";
        this.tpGeneral.Size = new System.Drawing.Size(549, 480);
        this.tpGeneral.Text = "General";
        // 
        // tlpGeneral
        // 
        this.tlpGeneral.ColumnCount = 3;
        this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
        this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
        this.tlpGeneral.Controls.Add(this.grdMembers, 0, 3);
        this.tlpGeneral.Controls.Add(this.txtDescription, 1, 1);
        this.tlpGeneral.Controls.Add(this.btnSelectMembers, 2, 2);
        this.tlpGeneral.Controls.Add(this.btnCreateCopy, 2, 0);
        this.tlpGeneral.Controls.Add(this.lblType, 0, 0);
        this.tlpGeneral.Controls.Add(this.lblDescription, 0, 1);
        this.tlpGeneral.Controls.Add(this.lblMembers, 0, 2);
        this.tlpGeneral.Controls.Add(this.lblTypeOfRole, 1, 0);
        this.tlpGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tlpGeneral.Location = new System.Drawing.Point(0, 0);
        this.tlpGeneral.Name = "tlpGeneral";
        this.tlpGeneral.RowCount = 4;
        this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tlpGeneral.Size = new System.Drawing.Size(549, 480);
        this.tlpGeneral.TabIndex = 0;
        // 
        // grdMembers
        // 
        this.tlpGeneral.SetColumnSpan(this.grdMembers, 3);
        this.grdMembers.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grdMembers.Location = new System.Drawing.Point(3, 93);
        // 
        // 
        // 
        this.grdMembers.MasterTemplate.AllowAddNewRow = false;
        this.grdMembers.MasterTemplate.AllowCellContextMenu = false;
        this.grdMembers.MasterTemplate.AllowColumnChooser = false;
        this.grdMembers.MasterTemplate.AllowColumnHeaderContextMenu = false;
        this.grdMembers.MasterTemplate.AllowColumnReorder = false;
        this.grdMembers.MasterTemplate.AllowDeleteRow = false;
        this.grdMembers.MasterTemplate.AllowDragToGroup = false;
        this.grdMembers.MasterTemplate.AllowEditRow = false;
        this.grdMembers.MasterTemplate.AllowRowResize = false;
        this.grdMembers.MasterTemplate.AutoGenerateColumns = false;
        this.grdMembers.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
        this.grdMembers.MasterTemplate.ViewDefinition = tableViewDefinition1;
        this.grdMembers.Name = "grdMembers";
        this.grdMembers.ShowGroupPanel = false;
        this.grdMembers.Size = new System.Drawing.Size(543, 384);
        this.grdMembers.TabIndex = 8;
        // 
        // txtDescription
        // 
        this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.txtDescription.Enabled = false;
        this.txtDescription.Location = new System.Drawing.Point(123, 35);
        this.txtDescription.Name = "txtDescription";
        this.txtDescription.Size = new System.Drawing.Size(303, 20);
        this.txtDescription.TabIndex = 2;
        // 
        // btnSelectMembers
        // 
        this.btnSelectMembers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSelectMembers.Enabled = false;
        this.btnSelectMembers.Location = new System.Drawing.Point(432, 63);
        this.btnSelectMembers.Name = "btnSelectMembers";
        this.btnSelectMembers.Size = new System.Drawing.Size(114, 24);
        this.btnSelectMembers.TabIndex = 3;
        this.btnSelectMembers.Text = "Select Members...";
        this.btnSelectMembers.Click += new System.EventHandler(this.btnSelectMembers_Click);
        // 
        // btnCreateCopy
        // 
        this.btnCreateCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCreateCopy.Enabled = false;
        this.btnCreateCopy.Location = new System.Drawing.Point(432, 3);
        this.btnCreateCopy.Name = "btnCreateCopy";
        this.btnCreateCopy.Size = new System.Drawing.Size(114, 24);
        this.btnCreateCopy.TabIndex = 1;
        this.btnCreateCopy.Text = "Create a Copy...";
        this.btnCreateCopy.Click += new System.EventHandler(this.btnCreateCopy_Click);
        // 
        // lblType
        // 
        this.lblType.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.lblType.AutoSize = true;
        this.lblType.Location = new System.Drawing.Point(85, 8);
        this.lblType.Name = "lblType";
        this.lblType.Size = new System.Drawing.Size(32, 13);
        this.lblType.TabIndex = 0;
        this.lblType.Text = "Type:";
        // 
        // lblDescription
        // 
        this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.lblDescription.AutoSize = true;
        this.lblDescription.Location = new System.Drawing.Point(48, 38);
        this.lblDescription.Name = "lblDescription";
        this.lblDescription.Size = new System.Drawing.Size(69, 13);
        this.lblDescription.TabIndex = 1;
        this.lblDescription.Text = "Description:";
        // 
        // lblMembers
        // 
        this.lblMembers.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.lblMembers.AutoSize = true;
        this.lblMembers.Location = new System.Drawing.Point(60, 68);
        this.lblMembers.Name = "lblMembers";
        this.lblMembers.Size = new System.Drawing.Size(57, 13);
        this.lblMembers.TabIndex = 2;
        this.lblMembers.Text = "Members:";
        // 
        // lblTypeOfRole
        // 
        this.lblTypeOfRole.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblTypeOfRole.AutoSize = true;
        this.lblTypeOfRole.Location = new System.Drawing.Point(123, 8);
        this.lblTypeOfRole.Name = "lblTypeOfRole";
        this.lblTypeOfRole.Size = new System.Drawing.Size(54, 13);
        this.lblTypeOfRole.TabIndex = 7;
        this.lblTypeOfRole.Text = "build - in";
        // 
        // tpPermissions
        // 
        this.tpPermissions.BackColor = System.Drawing.Color.Transparent;
        this.tpPermissions.Controls.Add(this.lvwPermissions);
        this.tpPermissions.ItemSize = new System.Drawing.SizeF(75F, 28F);
        this.tpPermissions.Location = new System.Drawing.Point(10, 37);
        this.tpPermissions.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
        this.tpPermissions.Name = "tpPermissions";
        this.tpPermissions.Size = new System.Drawing.Size(549, 480);
        this.tpPermissions.Text = "Permissions";
        // 
        // tpReports
        // 
        this.tpReports.BackColor = System.Drawing.Color.White;
        this.tpReports.Controls.Add(this.chkAllowAllReports);
        this.tpReports.Controls.Add(this.lvwReports);
        this.tpReports.ItemSize = new System.Drawing.SizeF(55F, 28F);
        this.tpReports.Location = new System.Drawing.Point(10, 37);
        this.tpReports.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
        this.tpReports.Name = "tpReports";
        this.tpReports.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
        this.tpReports.Size = new System.Drawing.Size(549, 480);
        this.tpReports.Text = "Reports";
        // 
        // chkAllowAllReports
        // 
        this.chkAllowAllReports.AutoSize = true;
        this.chkAllowAllReports.Location = new System.Drawing.Point(11, 7);
        this.chkAllowAllReports.Name = "chkAllowAllReports";
        this.chkAllowAllReports.Size = new System.Drawing.Size(82, 17);
        this.chkAllowAllReports.TabIndex = 2;
        this.chkAllowAllReports.Text = "All Reports";
        this.chkAllowAllReports.UseVisualStyleBackColor = true;
        this.chkAllowAllReports.CheckedChanged += new System.EventHandler(this.chkAllowAllReports_CheckedChanged);
        // 
        // lvwReports
        // 
        this.lvwReports.CheckBoxes = true;
        this.lvwReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader3});
        this.lvwReports.Dock = System.Windows.Forms.DockStyle.Fill;
        listViewGroup3.Header = "Built-in Roles";
        listViewGroup3.Name = "grpBuiltIn";
        listViewGroup4.Header = "Custom Roles";
        listViewGroup4.Name = "grpCustom";
        this.lvwReports.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
        listViewGroup3,
        listViewGroup4});
        this.lvwReports.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.lvwReports.HideSelection = false;
        this.lvwReports.Location = new System.Drawing.Point(0, 30);
        this.lvwReports.Name = "lvwReports";
        this.lvwReports.Size = new System.Drawing.Size(549, 450);
        this.lvwReports.TabIndex = 1;
        this.lvwReports.UseCompatibleStateImageBehavior = false;
        this.lvwReports.View = System.Windows.Forms.View.Details;
        this.lvwReports.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwReports_ItemCheck);
        this.lvwReports.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.LvwReportsItemChecked);
        // 
        // columnHeader3
        // 
        this.columnHeader3.Width = 250;
        // 
        // imlImages
        // 
        this.imlImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlImages.ImageStream")));
        this.imlImages.TransparentColor = System.Drawing.Color.Transparent;
        this.imlImages.Images.SetKeyName(0, "small_check.gif");
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.Enabled = false;
        this.btnCancel.Location = new System.Drawing.Point(700, 572);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 24);
        this.btnCancel.TabIndex = 4;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // chkShowCorp
        // 
        this.chkShowCorp.AutoSize = true;
        this.chkShowCorp.Location = new System.Drawing.Point(95, 34);
        this.chkShowCorp.Name = "chkShowCorp";
        this.chkShowCorp.Size = new System.Drawing.Size(102, 17);
        this.chkShowCorp.TabIndex = 5;
        this.chkShowCorp.Text = "Show Corporate";
        this.chkShowCorp.UseVisualStyleBackColor = true;
        this.chkShowCorp.Visible = false;
        this.chkShowCorp.CheckedChanged += new System.EventHandler(this.chkShowCorp_CheckedChanged);
        // 
        // RoleAdminControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.radTabStrip1);
        this.Controls.Add(this.txtRoleName);
        this.Controls.Add(this._lblRoleName);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.pnlLeft);
        this.Name = "RoleAdminControl";
        this.Size = new System.Drawing.Size(859, 606);
        this.pnlLeft.ResumeLayout(false);
        this.pnlLeft.PerformLayout();
        this.tlpLists.ResumeLayout(false);
        this.gbTeams.ResumeLayout(false);
        this.gbRoles.ResumeLayout(false);
        this.gbRoles.PerformLayout();
        this.gbBuiltInRoles.ResumeLayout(false);
        this.tlpBuilinRoles.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.btnShowHide)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radTabStrip1)).EndInit();
        this.radTabStrip1.ResumeLayout(false);
        this.tpGeneral.ResumeLayout(false);
        this.tlpGeneral.ResumeLayout(false);
        this.tlpGeneral.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdMembers.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdMembers)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnSelectMembers)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCreateCopy)).EndInit();
        this.tpPermissions.ResumeLayout(false);
        this.tpReports.ResumeLayout(false);
        this.tpReports.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.Panel pnlLeft;
    private System.Windows.Forms.Label _lblTitle;
    private Telerik.WinControls.UI.RadButton btnSave;
    private System.Windows.Forms.ListView lvwPermissions;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Label _lblRoleName;
    private System.Windows.Forms.TextBox txtRoleName;
    private Telerik.WinControls.UI.RadPageView radTabStrip1;
    private Telerik.WinControls.UI.RadPageViewPage tpPermissions;
    private Telerik.WinControls.UI.RadPageViewPage tpReports;
    private System.Windows.Forms.CheckBox chkAllowAllReports;
    private System.Windows.Forms.ListView lvwReports;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ImageList imlImages;
    private Telerik.WinControls.UI.RadButton btnCancel;
    private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
    private System.Windows.Forms.TableLayoutPanel tlpLists;
    private System.Windows.Forms.GroupBox gbTeams;
    private System.Windows.Forms.ListView lvwTeams;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private DortaRex.GalsaNex.Controls.BaseControls.EditorControl ctlEditTeams;
    private System.Windows.Forms.GroupBox gbRoles;
    private System.Windows.Forms.ListView lvwRoles;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private DortaRex.GalsaNex.Controls.BaseControls.EditorControl ctlEditRoles;
    private System.Windows.Forms.GroupBox gbBuiltInRoles;
    private System.Windows.Forms.TableLayoutPanel tlpBuilinRoles;
    private System.Windows.Forms.ListView lvwBuilInRoles;
    private System.Windows.Forms.ColumnHeader columnHeader5;
    private Telerik.WinControls.UI.RadButton btnShowHide;
    private Telerik.WinControls.UI.RadPageViewPage tpGeneral;
    private System.Windows.Forms.TableLayoutPanel tlpGeneral;
    private System.Windows.Forms.TextBox txtDescription;
    private Telerik.WinControls.UI.RadButton btnSelectMembers;
    private Telerik.WinControls.UI.RadButton btnCreateCopy;
    private System.Windows.Forms.Label lblType;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.Label lblMembers;
    private System.Windows.Forms.Label lblTypeOfRole;
    private Telerik.WinControls.UI.RadGridView grdMembers;
    private System.Windows.Forms.CheckBox chkShowCorp;
}
