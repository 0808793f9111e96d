namespace DortaRex.GalsaNex.Controls.Cycle
{
    partial class PatientCycleChangeoverControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientCycleChangeoverControl));
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn2 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.picPatients = new System.Windows.Forms.ImageList(this.components);
            this.tlpBaseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.ctlMedDiff = new MedTreatmentsDiffControl();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblTitleResident = new System.Windows.Forms.Label();
            this.pnlPatientList = new System.Windows.Forms.Panel();
            this.lvPatient = new Telerik.WinControls.UI.RadGridView();
            this.tlpCarts = new System.Windows.Forms.TableLayoutPanel();
            this.lblCart = new System.Windows.Forms.Label();
            this.cbCarts = new Telerik.WinControls.UI.RadDropDownList();
            this.pnlCycles = new System.Windows.Forms.Panel();
            this.ctlCycleCurrentVsNext = new CycleMedsCurrentVsNextControl();
            this.pnlViewSwitcher = new System.Windows.Forms.Panel();
            this.tlpViewSwitcherLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblView = new System.Windows.Forms.Label();
            this.btnComparison = new Telerik.WinControls.UI.RadToggleButton();
            this.btnCurrentCycleOrder = new Telerik.WinControls.UI.RadToggleButton();
            this.btnNextCycleOrder = new Telerik.WinControls.UI.RadToggleButton();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.tlpActions = new System.Windows.Forms.TableLayoutPanel();
            this.btnUndoMerge = new Telerik.WinControls.UI.RadButton();
            this.btnMarkPatientComplete = new Telerik.WinControls.UI.RadButton();
            this.btnExtend = new Telerik.WinControls.UI.RadButton();
            this.btnMerge = new Telerik.WinControls.UI.RadButton();
            this.lblActions = new System.Windows.Forms.Label();
            this.ctlMedication = new DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentEditControl();
            this.pnlInformation = new System.Windows.Forms.Panel();
            this.pnlFrameBottom = new System.Windows.Forms.Panel();
            this.pnlFrameTop = new System.Windows.Forms.Panel();
            this.pnlFrameRight = new System.Windows.Forms.Panel();
            this.pnlFrameLeft = new System.Windows.Forms.Panel();
            this.lblInformation = new System.Windows.Forms.Label();
            this.btnHistory = new Telerik.WinControls.UI.RadButton();
            this.tlpBaseLayout.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.pnlPatientList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvPatient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvPatient.MasterTemplate)).BeginInit();
            this.tlpCarts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCarts)).BeginInit();
            this.pnlCycles.SuspendLayout();
            this.pnlViewSwitcher.SuspendLayout();
            this.tlpViewSwitcherLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnComparison)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCurrentCycleOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextCycleOrder)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.tlpActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUndoMerge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkPatientComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExtend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).BeginInit();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // picPatients
            // 
            this.picPatients.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("picPatients.ImageStream")));
            this.picPatients.TransparentColor = System.Drawing.Color.Transparent;
            this.picPatients.Images.SetKeyName(0, "smallCheck.png");
            // 
            // tlpBaseLayout
            // 
            this.tlpBaseLayout.ColumnCount = 3;
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpBaseLayout.Controls.Add(this.ctlMedDiff, 1, 4);
            this.tlpBaseLayout.Controls.Add(this.pnlTitle, 0, 0);
            this.tlpBaseLayout.Controls.Add(this.pnlPatientList, 0, 1);
            this.tlpBaseLayout.Controls.Add(this.pnlCycles, 1, 1);
            this.tlpBaseLayout.Controls.Add(this.pnlViewSwitcher, 1, 2);
            this.tlpBaseLayout.Controls.Add(this.pnlAction, 2, 3);
            this.tlpBaseLayout.Controls.Add(this.ctlMedication, 1, 3);
            this.tlpBaseLayout.Controls.Add(this.pnlInformation, 1, 5);
            this.tlpBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpBaseLayout.Name = "tlpBaseLayout";
            this.tlpBaseLayout.Padding = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.tlpBaseLayout.RowCount = 6;
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpBaseLayout.Size = new System.Drawing.Size(1036, 687);
            this.tlpBaseLayout.TabIndex = 0;
            // 
            // ctlMedDiff
            // 
            this.ctlMedDiff.AutoScroll = true;
            this.ctlMedDiff.AutoSize = true;
            this.ctlMedDiff.CartGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ctlMedDiff.CurrentValue = null;
            this.ctlMedDiff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlMedDiff.Location = new System.Drawing.Point(227, 446);
            this.ctlMedDiff.MinimumSize = new System.Drawing.Size(0, 170);
            this.ctlMedDiff.Name = "ctlMedDiff";
            this.ctlMedDiff.NewValue = null;
            this.ctlMedDiff.RaiseDataChangedEvents = false;
            this.ctlMedDiff.Size = new System.Drawing.Size(706, 194);
            this.ctlMedDiff.TabIndex = 5;
            // 
            // pnlTitle
            // 
            this.tlpBaseLayout.SetColumnSpan(this.pnlTitle, 3);
            this.pnlTitle.Controls.Add(this.lblTitleResident);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTitle.Location = new System.Drawing.Point(4, 0);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(1032, 40);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitle.Location = new System.Drawing.Point(13, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(358, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Resident Changeover Review";
            // 
            // lblTitleResident
            // 
            this.lblTitleResident.AutoSize = false;
            this.lblTitleResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitleResident.Padding = new System.Windows.Forms.Padding(0, 5, 80, 0);
            this.lblTitleResident.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleResident.Location = new System.Drawing.Point(371, 4);
            this.lblTitleResident.Name = "lblTitleResident";
            this.lblTitleResident.Size = new System.Drawing.Size(648, 29);
            this.lblTitleResident.TabIndex = 0;
            this.lblTitleResident.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitleResident.Text = "";
            // 
            // pnlPatientList
            // 
            this.pnlPatientList.Controls.Add(this.lvPatient);
            this.pnlPatientList.Controls.Add(this.tlpCarts);
            this.pnlPatientList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPatientList.Location = new System.Drawing.Point(4, 40);
            this.pnlPatientList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPatientList.Name = "pnlPatientList";
            this.tlpBaseLayout.SetRowSpan(this.pnlPatientList, 5);
            this.pnlPatientList.Size = new System.Drawing.Size(220, 643);
            this.pnlPatientList.TabIndex = 1;
            // 
            // lvPatient
            // 
            this.lvPatient.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.lvPatient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPatient.ForeColor = System.Drawing.Color.Black;
            this.lvPatient.Location = new System.Drawing.Point(0, 28);
            this.lvPatient.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            // 
            // 
            // 
            this.lvPatient.MasterTemplate.AllowAddNewRow = false;
            this.lvPatient.MasterTemplate.AllowCellContextMenu = false;
            this.lvPatient.MasterTemplate.AllowColumnChooser = false;
            this.lvPatient.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lvPatient.MasterTemplate.AllowColumnReorder = false;
            this.lvPatient.MasterTemplate.AllowDeleteRow = false;
            this.lvPatient.MasterTemplate.AllowDragToGroup = false;
            this.lvPatient.MasterTemplate.AllowEditRow = false;
            this.lvPatient.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.lvPatient.MasterTemplate.AllowRowResize = false;
            this.lvPatient.MasterTemplate.AutoGenerateColumns = false;
            this.lvPatient.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.lvPatient.MasterTemplate.ClipboardCutMode = Telerik.WinControls.UI.GridViewClipboardCutMode.Disable;
            this.lvPatient.MasterTemplate.ClipboardPasteMode = Telerik.WinControls.UI.GridViewClipboardPasteMode.Disable;
            gridViewImageColumn1.AllowFiltering = false;
            gridViewImageColumn1.AllowHide = false;
            gridViewImageColumn1.AllowReorder = false;
            gridViewImageColumn1.AllowResize = false;
            gridViewImageColumn1.AllowSort = false;
            gridViewImageColumn1.FieldName = "ReviewState";
            gridViewImageColumn1.HeaderText = "";
            gridViewImageColumn1.ImageLayout = System.Windows.Forms.ImageLayout.Center;
            gridViewImageColumn1.MaxWidth = 20;
            gridViewImageColumn1.MinWidth = 20;
            gridViewImageColumn1.Name = "clmReviewState";
            gridViewImageColumn1.Width = 20;
            gridViewImageColumn2.AllowFiltering = false;
            gridViewImageColumn2.AllowHide = false;
            gridViewImageColumn2.AllowReorder = false;
            gridViewImageColumn2.AllowResize = false;
            gridViewImageColumn2.AllowSort = false;
            gridViewImageColumn2.FieldName = "FlagState";
            gridViewImageColumn2.HeaderText = "";
            gridViewImageColumn2.ImageLayout = System.Windows.Forms.ImageLayout.Center;
            gridViewImageColumn2.MaxWidth = 20;
            gridViewImageColumn2.MinWidth = 20;
            gridViewImageColumn2.Name = "clmFlagState";
            gridViewImageColumn2.Width = 20;
            gridViewTextBoxColumn1.AllowFiltering = false;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowHide = false;
            gridViewTextBoxColumn1.AllowReorder = false;
            gridViewTextBoxColumn1.FieldName = "FullName";
            gridViewTextBoxColumn1.HeaderText = "Name";
            gridViewTextBoxColumn1.Name = "clmName";
            gridViewTextBoxColumn1.Width = 146;
            gridViewTextBoxColumn2.AllowFiltering = false;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowHide = false;
            gridViewTextBoxColumn2.AllowReorder = false;
            gridViewTextBoxColumn2.FieldName = "Room";
            gridViewTextBoxColumn2.HeaderText = "Room";
            gridViewTextBoxColumn2.Name = "clmRoom";
            gridViewTextBoxColumn2.Width = 54;
            gridViewCheckBoxColumn1.FieldName = "IsReviewed";
            gridViewCheckBoxColumn1.HeaderText = "IsReviewed";
            gridViewCheckBoxColumn1.IsVisible = false;
            gridViewCheckBoxColumn1.Name = "clmIsReviewed";
            gridViewCheckBoxColumn1.Width = 41;
            this.lvPatient.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewImageColumn2,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewCheckBoxColumn1});
            this.lvPatient.MasterTemplate.EnableGrouping = false;
            this.lvPatient.MasterTemplate.ShowFilteringRow = false;
            this.lvPatient.MasterTemplate.ShowRowHeaderColumn = false;
            this.lvPatient.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lvPatient.Name = "lvPatient";
            this.lvPatient.NewRowEnterKeyMode = Telerik.WinControls.UI.RadGridViewNewRowEnterKeyMode.None;
            this.lvPatient.ReadOnly = true;
            this.lvPatient.EnableCustomSorting = true;
            this.lvPatient.ShowGroupPanel = false;
            this.lvPatient.ShowRowErrors = false;
            this.lvPatient.Size = new System.Drawing.Size(220, 615);
            this.lvPatient.TabIndex = 5;
            this.lvPatient.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.lvPatient_CellFormatting);
            this.lvPatient.SelectionChanging += new Telerik.WinControls.UI.GridViewSelectionCancelEventHandler(this.lvPatient_SelectionChanging);
            this.lvPatient.SelectionChanged += new System.EventHandler(this.lvPatient_SelectionChanged);
            this.lvPatient.CustomSorting += new Telerik.WinControls.UI.GridViewCustomSortingEventHandler(this.lvPatient_CustomSorting);
            // 
            // tlpCarts
            // 
            this.tlpCarts.ColumnCount = 2;
            this.tlpCarts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCarts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCarts.Controls.Add(this.lblCart, 0, 0);
            this.tlpCarts.Controls.Add(this.cbCarts, 1, 0);
            this.tlpCarts.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCarts.Location = new System.Drawing.Point(0, 0);
            this.tlpCarts.Name = "tlpCarts";
            this.tlpCarts.RowCount = 1;
            this.tlpCarts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCarts.Size = new System.Drawing.Size(220, 28);
            this.tlpCarts.TabIndex = 0;
            // 
            // lblCart
            // 
            this.lblCart.AutoSize = true;
            this.lblCart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCart.Location = new System.Drawing.Point(3, 0);
            this.lblCart.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.lblCart.Name = "lblCart";
            this.lblCart.Size = new System.Drawing.Size(64, 26);
            this.lblCart.TabIndex = 0;
            this.lblCart.Text = "$(Cart):";
            this.lblCart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbCarts
            // 
            this.cbCarts.AutoSize = false;
            this.cbCarts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCarts.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbCarts.Location = new System.Drawing.Point(70, 4);
            this.cbCarts.Margin = new System.Windows.Forms.Padding(0, 4, 0, 3);
            this.cbCarts.Name = "cbCarts";
            this.cbCarts.Size = new System.Drawing.Size(150, 21);
            this.cbCarts.TabIndex = 1;
            this.cbCarts.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbCarts_SelectedIndexChanged);
            // 
            // pnlCycles
            // 
            this.tlpBaseLayout.SetColumnSpan(this.pnlCycles, 2);
            this.pnlCycles.Controls.Add(this.ctlCycleCurrentVsNext);
            this.pnlCycles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCycles.Location = new System.Drawing.Point(224, 40);
            this.pnlCycles.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCycles.Name = "pnlCycles";
            this.pnlCycles.Size = new System.Drawing.Size(812, 133);
            this.pnlCycles.TabIndex = 2;
            // 
            // ctlCycleCurrentVsNext
            // 
            this.ctlCycleCurrentVsNext.ALC = null;
            this.ctlCycleCurrentVsNext.AutoScroll = true;
            this.ctlCycleCurrentVsNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlCycleCurrentVsNext.Location = new System.Drawing.Point(0, 0);
            this.ctlCycleCurrentVsNext.Name = "ctlCycleCurrentVsNext";
            this.ctlCycleCurrentVsNext.RaiseDataChangedEvents = false;
            this.ctlCycleCurrentVsNext.Size = new System.Drawing.Size(812, 133);
            this.ctlCycleCurrentVsNext.TabIndex = 0;
            // 
            // pnlViewSwitcher
            // 
            this.pnlViewSwitcher.Controls.Add(this.tlpViewSwitcherLayout);
            this.pnlViewSwitcher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlViewSwitcher.Location = new System.Drawing.Point(224, 173);
            this.pnlViewSwitcher.Margin = new System.Windows.Forms.Padding(0);
            this.pnlViewSwitcher.Name = "pnlViewSwitcher";
            this.pnlViewSwitcher.Size = new System.Drawing.Size(712, 30);
            this.pnlViewSwitcher.TabIndex = 3;
            // 
            // tlpViewSwitcherLayout
            // 
            this.tlpViewSwitcherLayout.ColumnCount = 5;
            this.tlpViewSwitcherLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpViewSwitcherLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpViewSwitcherLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpViewSwitcherLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpViewSwitcherLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpViewSwitcherLayout.Controls.Add(this.btnHistory, 4, 0);
            this.tlpViewSwitcherLayout.Controls.Add(this.lblView, 0, 0);
            this.tlpViewSwitcherLayout.Controls.Add(this.btnComparison, 1, 0);
            this.tlpViewSwitcherLayout.Controls.Add(this.btnCurrentCycleOrder, 2, 0);
            this.tlpViewSwitcherLayout.Controls.Add(this.btnNextCycleOrder, 3, 0);
            this.tlpViewSwitcherLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpViewSwitcherLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpViewSwitcherLayout.Name = "tlpViewSwitcherLayout";
            this.tlpViewSwitcherLayout.RowCount = 1;
            this.tlpViewSwitcherLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpViewSwitcherLayout.Size = new System.Drawing.Size(712, 30);
            this.tlpViewSwitcherLayout.TabIndex = 0;
            // 
            // lblView
            // 
            this.lblView.AutoSize = true;
            this.lblView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblView.Location = new System.Drawing.Point(3, 0);
            this.lblView.Name = "lblView";
            this.lblView.Size = new System.Drawing.Size(64, 30);
            this.lblView.TabIndex = 0;
            this.lblView.Text = "View:";
            this.lblView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnComparison
            // 
            this.btnComparison.Location = new System.Drawing.Point(76, 3);
            this.btnComparison.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnComparison.Name = "btnComparison";
            this.btnComparison.Size = new System.Drawing.Size(75, 23);
            this.btnComparison.TabIndex = 1;
            this.btnComparison.Text = "Comparison";
            this.btnComparison.ToggleStateChanging += new Telerik.WinControls.UI.StateChangingEventHandler(this.btnComparison_ToggleStateChanging);
            this.btnComparison.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnComparison_ToggleStateChanged);
            // 
            // btnCurrentCycleOrder
            // 
            this.btnCurrentCycleOrder.Location = new System.Drawing.Point(163, 3);
            this.btnCurrentCycleOrder.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnCurrentCycleOrder.Name = "btnCurrentCycleOrder";
            this.btnCurrentCycleOrder.Size = new System.Drawing.Size(109, 23);
            this.btnCurrentCycleOrder.TabIndex = 2;
            this.btnCurrentCycleOrder.Text = "Current Cycle Order";
            this.btnCurrentCycleOrder.ToggleStateChanging += new Telerik.WinControls.UI.StateChangingEventHandler(this.btnComparison_ToggleStateChanging);
            this.btnCurrentCycleOrder.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnCurrentCycleOrder_ToggleStateChanged);
            // 
            // btnNextCycleOrder
            // 
            this.btnNextCycleOrder.Location = new System.Drawing.Point(284, 3);
            this.btnNextCycleOrder.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnNextCycleOrder.Name = "btnNextCycleOrder";
            this.btnNextCycleOrder.Size = new System.Drawing.Size(97, 23);
            this.btnNextCycleOrder.TabIndex = 3;
            this.btnNextCycleOrder.Text = "Next Cycle Order";
            this.btnNextCycleOrder.ToggleStateChanging += new Telerik.WinControls.UI.StateChangingEventHandler(this.btnComparison_ToggleStateChanging);
            this.btnNextCycleOrder.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnNextCycleOrder_ToggleStateChanged);
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.tlpActions);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(936, 203);
            this.pnlAction.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAction.Name = "pnlAction";
            this.tlpBaseLayout.SetRowSpan(this.pnlAction, 3);
            this.pnlAction.Size = new System.Drawing.Size(100, 480);
            this.pnlAction.TabIndex = 4;
            // 
            // tlpActions
            // 
            this.tlpActions.ColumnCount = 1;
            this.tlpActions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpActions.Controls.Add(this.btnUndoMerge, 0, 3);
            this.tlpActions.Controls.Add(this.btnMarkPatientComplete, 0, 5);
            this.tlpActions.Controls.Add(this.btnExtend, 0, 2);
            this.tlpActions.Controls.Add(this.btnMerge, 0, 1);
            this.tlpActions.Controls.Add(this.lblActions, 0, 0);
            this.tlpActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpActions.Location = new System.Drawing.Point(0, 0);
            this.tlpActions.Name = "tlpActions";
            this.tlpActions.RowCount = 6;
            this.tlpActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpActions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpActions.Size = new System.Drawing.Size(100, 480);
            this.tlpActions.TabIndex = 0;
            // 
            // btnUndoMerge
            // 
            this.btnUndoMerge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUndoMerge.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Edit_UndoHS;
            this.btnUndoMerge.Location = new System.Drawing.Point(6, 93);
            this.btnUndoMerge.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnUndoMerge.Name = "btnUndoMerge";
            this.btnUndoMerge.Size = new System.Drawing.Size(88, 39);
            this.btnUndoMerge.TabIndex = 5;
            this.btnUndoMerge.Text = "Undo\r\nMerge";
            this.btnUndoMerge.Click += new System.EventHandler(this.btnUndoMerge_Click);
            // 
            // btnMarkPatientComplete
            // 
            this.btnMarkPatientComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMarkPatientComplete.Location = new System.Drawing.Point(6, 438);
            this.btnMarkPatientComplete.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnMarkPatientComplete.Name = "btnMarkPatientComplete";
            this.btnMarkPatientComplete.Size = new System.Drawing.Size(88, 39);
            this.btnMarkPatientComplete.TabIndex = 4;
            this.btnMarkPatientComplete.Text = "Mark Resident Complete";
            this.btnMarkPatientComplete.TextWrap = true;
            this.btnMarkPatientComplete.Click += new System.EventHandler(this.btnMarkPatientComplete_Click);
            // 
            // btnExtend
            // 
            this.btnExtend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExtend.Location = new System.Drawing.Point(6, 63);
            this.btnExtend.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnExtend.Name = "btnExtend";
            this.btnExtend.Size = new System.Drawing.Size(88, 24);
            this.btnExtend.TabIndex = 3;
            this.btnExtend.Text = "Extend";
            this.btnExtend.Click += new System.EventHandler(this.btnExtend_Click);
            // 
            // btnMerge
            // 
            this.btnMerge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMerge.Location = new System.Drawing.Point(6, 33);
            this.btnMerge.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(88, 24);
            this.btnMerge.TabIndex = 2;
            this.btnMerge.Text = "Merge";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // lblActions
            // 
            this.lblActions.AutoSize = true;
            this.lblActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblActions.Location = new System.Drawing.Point(3, 0);
            this.lblActions.Name = "lblActions";
            this.lblActions.Size = new System.Drawing.Size(94, 30);
            this.lblActions.TabIndex = 0;
            this.lblActions.Text = "Actions:";
            this.lblActions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctlMedication
            // 
            this.ctlMedication.AutoHeight = true;
            this.ctlMedication.AutoScroll = true;
            this.ctlMedication.AutoSize = true;
            this.ctlMedication.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ctlMedication.CardGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ctlMedication.DefaultType = default(DortaRex.GalsaNex.Objects.Business.PickListItem.PickListTypeEnum);
            this.ctlMedication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlMedication.Location = new System.Drawing.Point(227, 206);
            this.ctlMedication.MinimumSize = new System.Drawing.Size(0, 359);
            this.ctlMedication.Name = "ctlMedication";
            this.ctlMedication.PatientName = null;
            this.ctlMedication.PromptForSave = true;
            this.ctlMedication.RaiseDataChangedEvents = false;
            this.ctlMedication.SaveEnabled = false;
            this.ctlMedication.SelectedALC = null;
            this.ctlMedication.ShownAtOrdersScreen = false;
            this.ctlMedication.Size = new System.Drawing.Size(706, 359);
            this.ctlMedication.SourceServer = null;
            this.ctlMedication.TabIndex = 6;
            this.ctlMedication.Treatment = null;
            // 
            // pnlInformation
            // 
            this.pnlInformation.Controls.Add(this.pnlFrameBottom);
            this.pnlInformation.Controls.Add(this.pnlFrameTop);
            this.pnlInformation.Controls.Add(this.pnlFrameRight);
            this.pnlInformation.Controls.Add(this.pnlFrameLeft);
            this.pnlInformation.Controls.Add(this.lblInformation);
            this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInformation.Location = new System.Drawing.Point(227, 646);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(706, 34);
            this.pnlInformation.TabIndex = 7;
            // 
            // pnlFrameBottom
            // 
            this.pnlFrameBottom.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlFrameBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFrameBottom.Location = new System.Drawing.Point(1, 33);
            this.pnlFrameBottom.Name = "pnlFrameBottom";
            this.pnlFrameBottom.Size = new System.Drawing.Size(704, 1);
            this.pnlFrameBottom.TabIndex = 4;
            // 
            // pnlFrameTop
            // 
            this.pnlFrameTop.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlFrameTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFrameTop.Location = new System.Drawing.Point(1, 0);
            this.pnlFrameTop.Name = "pnlFrameTop";
            this.pnlFrameTop.Size = new System.Drawing.Size(704, 1);
            this.pnlFrameTop.TabIndex = 3;
            // 
            // pnlFrameRight
            // 
            this.pnlFrameRight.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlFrameRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFrameRight.Location = new System.Drawing.Point(705, 0);
            this.pnlFrameRight.Name = "pnlFrameRight";
            this.pnlFrameRight.Size = new System.Drawing.Size(1, 34);
            this.pnlFrameRight.TabIndex = 2;
            // 
            // pnlFrameLeft
            // 
            this.pnlFrameLeft.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlFrameLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFrameLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlFrameLeft.Name = "pnlFrameLeft";
            this.pnlFrameLeft.Size = new System.Drawing.Size(1, 34);
            this.pnlFrameLeft.TabIndex = 1;
            // 
            // lblInformation
            // 
            this.lblInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblInformation.Location = new System.Drawing.Point(0, 0);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(706, 34);
            this.lblInformation.TabIndex = 0;
            this.lblInformation.Text = "Information";
            this.lblInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnHistory
            // 
            this.btnHistory.Location = new System.Drawing.Point(393, 3);
            this.btnHistory.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(88, 24);
            this.btnHistory.TabIndex = 4;
            this.btnHistory.Text = "History";
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // PatientCycleChangeoverControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBaseLayout);
            this.Name = "PatientCycleChangeoverControl";
            this.Size = new System.Drawing.Size(1036, 687);
            this.tlpBaseLayout.ResumeLayout(false);
            this.tlpBaseLayout.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlPatientList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvPatient.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvPatient)).EndInit();
            this.tlpCarts.ResumeLayout(false);
            this.tlpCarts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCarts)).EndInit();
            this.pnlCycles.ResumeLayout(false);
            this.pnlViewSwitcher.ResumeLayout(false);
            this.tlpViewSwitcherLayout.ResumeLayout(false);
            this.tlpViewSwitcherLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnComparison)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCurrentCycleOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextCycleOrder)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.tlpActions.ResumeLayout(false);
            this.tlpActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUndoMerge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkPatientComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExtend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).EndInit();
            this.pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnHistory)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tlpBaseLayout;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblTitleResident;
        private System.Windows.Forms.Panel pnlPatientList;
        private System.Windows.Forms.Panel pnlCycles;
        private System.Windows.Forms.Panel pnlViewSwitcher;
        private System.Windows.Forms.TableLayoutPanel tlpViewSwitcherLayout;
        private System.Windows.Forms.Label lblView;
        private Telerik.WinControls.UI.RadToggleButton btnComparison;
        private Telerik.WinControls.UI.RadToggleButton btnCurrentCycleOrder;
        private Telerik.WinControls.UI.RadToggleButton btnNextCycleOrder;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.TableLayoutPanel tlpActions;
        private Telerik.WinControls.UI.RadButton btnMarkPatientComplete;
        private Telerik.WinControls.UI.RadButton btnExtend;
        private Telerik.WinControls.UI.RadButton btnMerge;
        private System.Windows.Forms.Label lblActions;
        private System.Windows.Forms.TableLayoutPanel tlpCarts;
        private System.Windows.Forms.Label lblCart;
        private Telerik.WinControls.UI.RadDropDownList cbCarts;
        private System.Windows.Forms.ImageList picPatients;
        private CycleMedsCurrentVsNextControl ctlCycleCurrentVsNext;
        private MedTreatmentsDiffControl ctlMedDiff;
        private DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentEditControl ctlMedication;
        private System.Windows.Forms.Panel pnlInformation;
        private System.Windows.Forms.Label lblInformation;
        private System.Windows.Forms.Panel pnlFrameBottom;
        private System.Windows.Forms.Panel pnlFrameTop;
        private System.Windows.Forms.Panel pnlFrameRight;
        private System.Windows.Forms.Panel pnlFrameLeft;
        private Telerik.WinControls.UI.RadButton btnUndoMerge;
        private Telerik.WinControls.UI.RadGridView lvPatient;
        private Telerik.WinControls.UI.RadButton btnHistory;
    }
}
