namespace DortaRex.GalsaNex.Controls.Forms
{
	partial class MergeOrderDialog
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imlMain = new System.Windows.Forms.ImageList(this.components);
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.btnMerge = new Telerik.WinControls.UI.RadButton();
			this.btnFinish = new Telerik.WinControls.UI.RadButton();
			this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
			this.pnlOrders = new System.Windows.Forms.TableLayoutPanel();
			this.pnlAdmins = new System.Windows.Forms.TableLayoutPanel();
			this.pnlLegend = new System.Windows.Forms.TableLayoutPanel();
			this.grdOrders = new Telerik.WinControls.UI.RadGridView();
			this.grdDiff = new Telerik.WinControls.UI.RadGridView();
			this.grdAdmins = new Telerik.WinControls.UI.RadGridView();
			this.lblChooseOrder = new System.Windows.Forms.Label();
			this.lblDiffOrders = new System.Windows.Forms.Label();
			this.lblAdmins = new System.Windows.Forms.Label();
			this.lblMatchStatus = new System.Windows.Forms.Label();
			this.lblScheduleCompatibility = new System.Windows.Forms.Label();
			this.lblMergeStatus = new System.Windows.Forms.Label();
			this.lblSelectAdmins = new System.Windows.Forms.Label();
			this.lblOrderName = new System.Windows.Forms.Label();
			this.lblLegend = new System.Windows.Forms.Label();
			this.lblOrder1 = new System.Windows.Forms.Label();
			this.lblOrder2 = new System.Windows.Forms.Label();
			this.lblColor1 = new System.Windows.Forms.Label();
			this.lblColor2 = new System.Windows.Forms.Label();
			this.lblAdminsWarn = new System.Windows.Forms.Label();
			this.pnlOrders.SuspendLayout();
			this.pnlAdmins.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlLegend.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMerge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFinish)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdOrders.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDiff.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDiff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAdmins.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAdmins)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.AutoSize = true;
			this.contentPanel.Controls.Add(this.pnlOrders);
			this.contentPanel.Controls.Add(this.pnlAdmins);
			this.contentPanel.Controls.Add(this.pnlBottom);
			this.contentPanel.Padding = new System.Windows.Forms.Padding(0);
			// 
			// pnlOrders
			// 
			this.pnlOrders.Padding = new System.Windows.Forms.Padding(3, 10, 3, 10);
			this.pnlOrders.ColumnCount = 1;
			this.pnlOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOrders.Location = new System.Drawing.Point(8, 0);
			this.pnlOrders.Name = "pnlOrders";
			this.pnlOrders.RowCount = 7;
			this.pnlOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.pnlOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.pnlOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.pnlOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.pnlOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
			this.pnlOrders.Controls.Add(this.lblChooseOrder, 0, 0);
			this.pnlOrders.Controls.Add(this.grdOrders, 0, 1);
			this.pnlOrders.Controls.Add(this.lblDiffOrders, 0, 2);
			this.pnlOrders.Controls.Add(this.grdDiff, 0, 3);
			this.pnlOrders.Controls.Add(this.lblMatchStatus, 0, 4);
			this.pnlOrders.Controls.Add(this.lblScheduleCompatibility, 0, 5);
			this.pnlOrders.Controls.Add(this.lblMergeStatus, 0, 6);
			this.pnlOrders.Size = new System.Drawing.Size(622, 560);
			this.pnlOrders.TabIndex = 0;
			// 
			// pnlAdmins
			// 
			this.pnlAdmins.AutoSize = true;
			this.pnlAdmins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAdmins.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.pnlAdmins.ColumnCount = 1;
			this.pnlAdmins.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlAdmins.Location = new System.Drawing.Point(8, 0);
			this.pnlAdmins.Name = "pnlAdmins";
			this.pnlAdmins.RowCount = 4;
			this.pnlAdmins.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.pnlAdmins.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.pnlAdmins.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlAdmins.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.pnlAdmins.Controls.Add(this.lblSelectAdmins, 0, 0);
			this.pnlAdmins.Controls.Add(this.lblOrderName, 0, 1);
			this.pnlAdmins.Controls.Add(this.grdAdmins, 0, 2);
			this.pnlAdmins.Controls.Add(this.pnlLegend, 0, 3);
			this.pnlAdmins.Size = new System.Drawing.Size(622, 560);
			this.pnlAdmins.TabIndex = 0;
			// 
			// imlMain
			// 
			this.imlMain.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// grdOrders
			// 
			this.grdOrders.AutoSizeRows = true;
			this.grdOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdOrders.Location = new System.Drawing.Point(3, 33);
			this.grdOrders.MasterTemplate.ReadOnly = true;
			this.grdOrders.MasterTemplate.MultiSelect = false;
			this.grdOrders.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.CellSelect;
			this.grdOrders.MasterTemplate.ShowRowHeaderColumn = false;
			this.grdOrders.MasterTemplate.AllowAddNewRow = false;
			this.grdOrders.MasterTemplate.AllowCellContextMenu = false;
			this.grdOrders.MasterTemplate.AllowColumnChooser = false;
			this.grdOrders.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.grdOrders.MasterTemplate.AllowColumnReorder = false;
			this.grdOrders.MasterTemplate.AllowDeleteRow = false;
			this.grdOrders.MasterTemplate.AllowDragToGroup = false;
			this.grdOrders.MasterTemplate.AllowEditRow = false;
			this.grdOrders.MasterTemplate.AllowRowResize = false;
			this.grdOrders.MasterTemplate.AutoGenerateColumns = false;
			this.grdOrders.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			this.grdOrders.Name = "grdOrders";
			this.grdOrders.ShowGroupPanel = false;
			this.grdOrders.Size = new System.Drawing.Size(609, 343);
			this.grdOrders.TabIndex = 15;
			// 
			// grdDiff
			// 
			this.grdDiff.AutoSizeRows = true;
			this.grdDiff.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdDiff.Location = new System.Drawing.Point(3, 33);
			this.grdDiff.MasterTemplate.ReadOnly = true;
			this.grdDiff.MasterTemplate.MultiSelect = false;
			this.grdDiff.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
			this.grdDiff.MasterTemplate.ShowRowHeaderColumn = false;
			this.grdDiff.MasterTemplate.AllowAddNewRow = false;
			this.grdDiff.MasterTemplate.AllowCellContextMenu = false;
			this.grdDiff.MasterTemplate.AllowColumnChooser = false;
			this.grdDiff.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.grdDiff.MasterTemplate.AllowColumnReorder = false;
			this.grdDiff.MasterTemplate.AllowDeleteRow = false;
			this.grdDiff.MasterTemplate.AllowDragToGroup = false;
			this.grdDiff.MasterTemplate.AllowEditRow = false;
			this.grdDiff.MasterTemplate.AllowRowResize = false;
			this.grdDiff.MasterTemplate.AutoGenerateColumns = false;
			this.grdDiff.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			this.grdDiff.Name = "grdDiff";
			this.grdDiff.ShowGroupPanel = false;
			this.grdDiff.Size = new System.Drawing.Size(609, 343);
			this.grdDiff.TabIndex = 15;
			// 
			// grdAdmins
			// 
			this.grdAdmins.AutoSizeRows = true;
			this.grdAdmins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdAdmins.Location = new System.Drawing.Point(3, 33);
			this.grdAdmins.EnableHotTracking = false;
			this.grdAdmins.MasterTemplate.ReadOnly = false;
			this.grdAdmins.MasterTemplate.MultiSelect = false;
			this.grdAdmins.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.CellSelect;
			this.grdAdmins.MasterTemplate.ShowRowHeaderColumn = false;
			this.grdAdmins.MasterTemplate.AllowAddNewRow = false;
			this.grdAdmins.MasterTemplate.AllowCellContextMenu = false;
			this.grdAdmins.MasterTemplate.AllowColumnChooser = false;
			this.grdAdmins.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.grdAdmins.MasterTemplate.AllowColumnReorder = false;
			this.grdAdmins.MasterTemplate.AllowDeleteRow = false;
			this.grdAdmins.MasterTemplate.AllowDragToGroup = false;
			this.grdAdmins.MasterTemplate.AllowEditRow = true;
			this.grdAdmins.MasterTemplate.AllowRowResize = false;
			this.grdAdmins.MasterTemplate.AutoGenerateColumns = false;
			this.grdAdmins.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			this.grdAdmins.Name = "grdAdmins";
			this.grdAdmins.ShowGroupPanel = false;
			this.grdAdmins.Size = new System.Drawing.Size(609, 343);
			this.grdAdmins.TabIndex = 15;
			// 
			// lblChooseOrder
			// 
			this.lblChooseOrder.AutoSize = true;
			this.lblChooseOrder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblChooseOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblChooseOrder.Location = new System.Drawing.Point(3, 0);
			this.lblChooseOrder.Name = "lblChooseOrder";
			this.lblChooseOrder.Size = new System.Drawing.Size(609, 30);
			this.lblChooseOrder.TabIndex = 16;
			this.lblChooseOrder.Text = "Choose order to merge with {0}";
			this.lblChooseOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDiffOrders
			// 
			this.lblDiffOrders.AutoSize = true;
			this.lblDiffOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDiffOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblDiffOrders.Location = new System.Drawing.Point(3, 0);
			this.lblDiffOrders.Name = "lblDiffOrders";
			this.lblDiffOrders.Size = new System.Drawing.Size(609, 30);
			this.lblDiffOrders.TabIndex = 16;
			this.lblDiffOrders.Text = "Compare Orders";
			this.lblDiffOrders.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMatchStatus
			// 
			this.lblMatchStatus.AutoSize = true;
			this.lblMatchStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMatchStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblMatchStatus.Location = new System.Drawing.Point(3, 0);
			this.lblMatchStatus.Name = "lblOrderMatchStatus";
			this.lblMatchStatus.Size = new System.Drawing.Size(609, 20);
			this.lblMatchStatus.TabIndex = 16;
			this.lblMatchStatus.Text = "The two drugs appear to match.";
			this.lblMatchStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblScheduleCompatibility
			// 
			this.lblScheduleCompatibility.AutoSize = true;
			this.lblScheduleCompatibility.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblScheduleCompatibility.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblScheduleCompatibility.Location = new System.Drawing.Point(3, 0);
			this.lblScheduleCompatibility.Name = "lblScheduleCompatibility";
			this.lblScheduleCompatibility.Size = new System.Drawing.Size(609, 20);
			this.lblScheduleCompatibility.TabIndex = 16;
			this.lblScheduleCompatibility.Text = "The Schedules are compatible";
			this.lblScheduleCompatibility.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMergeStatus
			// 
			this.lblMergeStatus.AutoSize = true;
			this.lblMergeStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMergeStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblMergeStatus.Location = new System.Drawing.Point(3, 0);
			this.lblMergeStatus.Name = "lblMergeStatus";
			this.lblMergeStatus.Size = new System.Drawing.Size(609, 20);
			this.lblMergeStatus.TabIndex = 16;
			this.lblMergeStatus.Text = "The resulting order will have the schedule indicated above";
			this.lblMergeStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSelectAdmins
			// 
			this.lblSelectAdmins.AutoSize = true;
			this.lblSelectAdmins.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSelectAdmins.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSelectAdmins.Location = new System.Drawing.Point(3, 0);
			this.lblSelectAdmins.Name = "lblSelectAdmins";
			this.lblSelectAdmins.Size = new System.Drawing.Size(400, 20);
			this.lblSelectAdmins.TabIndex = 16;
			this.lblSelectAdmins.Text = "Select the administrations you want to keep:";
			this.lblSelectAdmins.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOrderName
			// 
			this.lblOrderName.AutoSize = true;
			this.lblOrderName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblOrderName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblOrderName.Location = new System.Drawing.Point(3, 0);
			this.lblOrderName.Name = "lblOrderName";
			this.lblOrderName.Size = new System.Drawing.Size(609, 20);
			this.lblOrderName.TabIndex = 16;
			this.lblOrderName.Text = "{0} (RX: {1})";
			this.lblOrderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlAdmins
			// 
			this.pnlAdmins.ColumnCount = 1;
			this.pnlAdmins.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlAdmins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAdmins.Location = new System.Drawing.Point(8, 0);
			this.pnlAdmins.Name = "pnlAdmins";
			this.pnlAdmins.RowCount = 1;
			this.pnlAdmins.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlAdmins.Size = new System.Drawing.Size(622, 560);
			this.pnlAdmins.TabIndex = 0;
			this.pnlAdmins.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCancel.Location = new System.Drawing.Point(393, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 25);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// btnMerge
			// 
			this.btnMerge.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnMerge.Location = new System.Drawing.Point(287, 3);
			this.btnMerge.Name = "btnMerge";
			this.btnMerge.Size = new System.Drawing.Size(84, 25);
			this.btnMerge.TabIndex = 17;
			this.btnMerge.Text = "Merge";
			this.btnMerge.Click += new System.EventHandler(this.MergeOrders);
			this.btnMerge.Enabled = false;
			// 
			// btnFinish
			// 
			this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnFinish.Location = new System.Drawing.Point(287, 3);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(84, 25);
			this.btnFinish.TabIndex = 17;
			this.btnFinish.Text = "Finished";
			this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnFinish.Click += new System.EventHandler(this.OnFinishMerge);
			this.btnFinish.Visible = false;
			// 
			// pnlBottom
			// 
			this.pnlBottom.AutoSize = true;
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.ColumnCount = 4;
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.RowCount = 1;
			this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlBottom.Controls.Add(this.btnMerge, 2, 0);
			this.pnlBottom.Controls.Add(this.btnFinish, 2, 0);
			this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
			this.pnlBottom.Size = new System.Drawing.Size(350, 37);
			this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
			this.pnlBottom.TabIndex = 0;
			// 
			// lblAdminsWarn
			// 
			this.lblAdminsWarn.AutoSize = true;
			this.lblAdminsWarn.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblAdminsWarn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblAdminsWarn.ForeColor = System.Drawing.Color.Red;
			this.lblAdminsWarn.Location = new System.Drawing.Point(200, 0);
			this.lblAdminsWarn.Name = "lblAdminsWarn";
			this.lblAdminsWarn.Size = new System.Drawing.Size(300, 18);
			this.lblAdminsWarn.TabIndex = 16;
			this.lblAdminsWarn.Text = "Deselected items will be deleted.";
			this.lblAdminsWarn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblAdminsWarn.Visible = false;
			// 
			// pnlLegend
			// 
			this.pnlLegend.AutoSize = true;
			this.pnlLegend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLegend.ColumnCount = 6;
			this.pnlLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.pnlLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.pnlLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.pnlLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlLegend.Name = "pnlLegend";
			this.pnlLegend.RowCount = 2;
			this.pnlLegend.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.pnlLegend.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlLegend.Controls.Add(this.lblLegend, 0, 0);
			this.pnlLegend.Controls.Add(this.lblColor1, 1, 0);
			this.pnlLegend.Controls.Add(this.lblOrder1, 2, 0);
			this.pnlLegend.Controls.Add(this.lblColor2, 3, 0);
			this.pnlLegend.Controls.Add(this.lblOrder2, 4, 0);
			this.pnlLegend.Controls.Add(this.lblAdminsWarn, 5, 0);
			this.pnlLegend.Size = new System.Drawing.Size(350, 16);
			this.pnlLegend.TabIndex = 0;
			// 
			// lblLegend
			// 
			this.lblLegend.AutoSize = true;
			this.lblLegend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLegend.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblLegend.Location = new System.Drawing.Point(3, 0);
			this.lblLegend.Name = "lblLegend";
			this.lblLegend.Size = new System.Drawing.Size(609, 18);
			this.lblLegend.TabIndex = 16;
			this.lblLegend.Text = "Legend:";
			this.lblLegend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblOrder1
			// 
			this.lblOrder1.AutoSize = true;
			this.lblOrder1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblOrder1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblOrder1.Location = new System.Drawing.Point(3, 0);
			this.lblOrder1.Name = "lblOrder1";
			this.lblOrder1.Size = new System.Drawing.Size(609, 16);
			this.lblOrder1.TabIndex = 16;
			this.lblOrder1.Text = "Order 1";
			this.lblOrder1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOrder2
			// 
			this.lblOrder2.AutoSize = true;
			this.lblOrder2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblOrder2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblOrder2.Location = new System.Drawing.Point(3, 0);
			this.lblOrder2.Name = "lblOrder2";
			this.lblOrder2.Size = new System.Drawing.Size(609, 16);
			this.lblOrder2.TabIndex = 16;
			this.lblOrder2.Text = "Order 2";
			this.lblOrder2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblColor1
			// 
			this.lblColor1.AutoSize = false;
			this.lblColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblColor1.BackColor = System.Drawing.Color.LightYellow;
			this.lblColor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblColor1.Name = "lblColor1";
			this.lblColor1.Size = new System.Drawing.Size(32, 16);
			this.lblColor1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblColor2
			// 
			this.lblColor2.AutoSize = false;
			this.lblColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblColor2.BackColor = System.Drawing.Color.LightBlue;
			this.lblColor2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblColor2.Name = "lblColor2";
			this.lblColor2.Size = new System.Drawing.Size(32, 16);
			this.lblColor2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MergeOrderDialog
			// 
			this.components = this.components ?? new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.MinimumSize = new System.Drawing.Size(700, 400);
			this.Text = "MergeOrderDialog";
			this.pnlLegend.ResumeLayout(true);
			this.pnlBottom.ResumeLayout(true);
			this.pnlOrders.ResumeLayout(true);
			this.pnlAdmins.ResumeLayout(true);
			((System.ComponentModel.ISupportInitialize)(this.grdOrders.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDiff.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDiff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAdmins.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdAdmins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMerge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFinish)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ImageList imlMain;
		private Telerik.WinControls.UI.RadGridView grdOrders;
		private Telerik.WinControls.UI.RadGridView grdDiff;
		private Telerik.WinControls.UI.RadGridView grdAdmins;
		private System.Windows.Forms.TableLayoutPanel pnlOrders;
		private System.Windows.Forms.TableLayoutPanel pnlAdmins;
		private System.Windows.Forms.TableLayoutPanel pnlLegend;
		private System.Windows.Forms.TableLayoutPanel pnlBottom;
		private System.Windows.Forms.Label lblChooseOrder;
		private System.Windows.Forms.Label lblDiffOrders;
		private System.Windows.Forms.Label lblAdmins;
		private System.Windows.Forms.Label lblMatchStatus;
		private System.Windows.Forms.Label lblScheduleCompatibility;
		private System.Windows.Forms.Label lblMergeStatus;
		private System.Windows.Forms.Label lblSelectAdmins;
		private System.Windows.Forms.Label lblOrderName;
		private System.Windows.Forms.Label lblLegend;
		private System.Windows.Forms.Label lblOrder1;
		private System.Windows.Forms.Label lblOrder2;
		private System.Windows.Forms.Label lblColor1;
		private System.Windows.Forms.Label lblColor2;
		private System.Windows.Forms.Label lblAdminsWarn;
		private Telerik.WinControls.UI.RadButton btnMerge;
		private Telerik.WinControls.UI.RadButton btnFinish;
		private Telerik.WinControls.UI.RadButton btnCancel;
	}
}
