namespace DortaRex.GalsaNex.UserControls
{
    partial class StockInventoryControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblStockInventory;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.Label lblBatchOperations;
        private Telerik.WinControls.UI.RadGridView grvStocks;
        private Telerik.WinControls.UI.RadButton btnBlindCount;
        private Telerik.WinControls.UI.RadButton btnReconcile;
        private Telerik.WinControls.UI.RadButton btnBlindCountCancel;
        private Telerik.WinControls.UI.RadButton btnFinishLater;
        private Telerik.WinControls.UI.RadButton btnReceiveMedsCancel;
        private Telerik.WinControls.UI.RadButton btnReceiveMedsSave;
        private Telerik.WinControls.UI.RadButton btnReceiveMeds;
        private Telerik.WinControls.UI.RadButton btnAdjustInventory;
        private System.Windows.Forms.Label lblBlindCount;
        private System.Windows.Forms.Label lblReceiveMeds;
        private System.Windows.Forms.Label lblSource;
        private Telerik.WinControls.UI.RadButton btnDispose;
        private Telerik.WinControls.UI.RadButton btnInventoryLog;
        private System.Windows.Forms.Label lblView;
        private Telerik.WinControls.UI.RadButton btnAdminHistory;
        private Telerik.WinControls.UI.RadButton btnEditOrder;
        private System.Windows.Forms.ComboBox cboSuppliers;
        private DortaRex.GalsaNex.UserControls.Controls.ReconcileAcknowledgmentControl ctlReconcileAcknowledgment;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblStockInventory = new System.Windows.Forms.Label();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnDispose = new Telerik.WinControls.UI.RadButton();
            this.btnEditOrder = new Telerik.WinControls.UI.RadButton();
            this.btnAdminHistory = new Telerik.WinControls.UI.RadButton();
            this.btnInventoryLog = new Telerik.WinControls.UI.RadButton();
            this.btnReceiveMedsCancel = new Telerik.WinControls.UI.RadButton();
            this.btnReceiveMedsSave = new Telerik.WinControls.UI.RadButton();
            this.btnReceiveMeds = new Telerik.WinControls.UI.RadButton();
            this.btnAdjustInventory = new Telerik.WinControls.UI.RadButton();
            this.btnFinishLater = new Telerik.WinControls.UI.RadButton();
            this.btnBlindCountCancel = new Telerik.WinControls.UI.RadButton();
            this.btnReconcile = new Telerik.WinControls.UI.RadButton();
            this.btnBlindCount = new Telerik.WinControls.UI.RadButton();
            this.lblBatchOperations = new System.Windows.Forms.Label();
            this.lblBlindCount = new System.Windows.Forms.Label();
            this.lblReceiveMeds = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblView = new System.Windows.Forms.Label();
            this.cboSuppliers = new System.Windows.Forms.ComboBox();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.grvStocks = new Telerik.WinControls.UI.RadGridView();
            this.ctlReconcileAcknowledgment = new DortaRex.GalsaNex.UserControls.Controls.ReconcileAcknowledgmentControl();
            this.pnlTop.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDispose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdminHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInventoryLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReceiveMedsCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReceiveMedsSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReceiveMeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdjustInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFinishLater)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBlindCountCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReconcile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBlindCount)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grvStocks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStocks.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblStockInventory);
            this.pnlTop.Controls.Add(this.btnPrint);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1023, 46);
            this.pnlTop.TabIndex = 0;
            // 
            // lblStockInventory
            // 
            this.lblStockInventory.AutoSize = true;
            this.lblStockInventory.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStockInventory.Location = new System.Drawing.Point(35, 13);
            this.lblStockInventory.Name = "lblStockInventory";
            this.lblStockInventory.Size = new System.Drawing.Size(125, 18);
            this.lblStockInventory.TabIndex = 0;
            this.lblStockInventory.Text = "$(Stock Inventory)";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnPrint.Image = DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(820, 10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 15;
            this.btnPrint.Text = "Print";
            this.toolTip.SetToolTip(this.btnPrint, "Print");
            this.btnPrint.PrintClick += new System.EventHandler(this.OnPrintButtonClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.OnExportCSVClick);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.tlpButtons);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(868, 46);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.pnlRight.Size = new System.Drawing.Size(155, 656);
            this.pnlRight.TabIndex = 4;
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.btnDispose, 0, 18);
            this.tlpButtons.Controls.Add(this.btnEditOrder, 0, 17);
            this.tlpButtons.Controls.Add(this.btnAdminHistory, 0, 16);
            this.tlpButtons.Controls.Add(this.btnInventoryLog, 0, 15);
            this.tlpButtons.Controls.Add(this.btnReceiveMedsCancel, 0, 12);
            this.tlpButtons.Controls.Add(this.btnReceiveMedsSave, 0, 11);
            this.tlpButtons.Controls.Add(this.btnReceiveMeds, 0, 2);
            this.tlpButtons.Controls.Add(this.btnAdjustInventory, 0, 7);
            this.tlpButtons.Controls.Add(this.btnFinishLater, 0, 6);
            this.tlpButtons.Controls.Add(this.btnBlindCountCancel, 0, 5);
            this.tlpButtons.Controls.Add(this.btnReconcile, 0, 4);
            this.tlpButtons.Controls.Add(this.btnBlindCount, 0, 1);
            this.tlpButtons.Controls.Add(this.lblBatchOperations, 0, 0);
            this.tlpButtons.Controls.Add(this.lblBlindCount, 0, 3);
            this.tlpButtons.Controls.Add(this.lblReceiveMeds, 0, 8);
            this.tlpButtons.Controls.Add(this.lblSource, 0, 9);
            this.tlpButtons.Controls.Add(this.lblView, 0, 14);
            this.tlpButtons.Controls.Add(this.cboSuppliers, 0, 10);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(7, 0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 19;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.Size = new System.Drawing.Size(148, 656);
            this.tlpButtons.TabIndex = 0;
            // 
            // btnDispose
            // 
            this.btnDispose.Location = new System.Drawing.Point(3, 625);
            this.btnDispose.Name = "btnDispose";
            this.btnDispose.Size = new System.Drawing.Size(138, 28);
            this.btnDispose.TabIndex = 25;
            this.btnDispose.Text = "Dispose...";
            this.btnDispose.Click += new System.EventHandler(this.btnDispose_Click);
            // 
            // btnEditOrder
            // 
            this.btnEditOrder.Location = new System.Drawing.Point(3, 591);
            this.btnEditOrder.Name = "btnEditOrder";
            this.btnEditOrder.Size = new System.Drawing.Size(138, 28);
            this.btnEditOrder.TabIndex = 24;
            this.btnEditOrder.Text = "Edit Order";
            this.btnEditOrder.Click += new System.EventHandler(this.btnEditOrder_Click);
            // 
            // btnAdminHistory
            // 
            this.btnAdminHistory.Location = new System.Drawing.Point(3, 557);
            this.btnAdminHistory.Name = "btnAdminHistory";
            this.btnAdminHistory.Size = new System.Drawing.Size(138, 28);
            this.btnAdminHistory.TabIndex = 23;
            this.btnAdminHistory.Text = "Admin History...";
            this.btnAdminHistory.Click += new System.EventHandler(this.btnAdminHistory_Click);
            // 
            // btnInventoryLog
            // 
            this.btnInventoryLog.Location = new System.Drawing.Point(3, 523);
            this.btnInventoryLog.Name = "btnInventoryLog";
            this.btnInventoryLog.Size = new System.Drawing.Size(138, 28);
            this.btnInventoryLog.TabIndex = 22;
            this.btnInventoryLog.Text = "Inventory Log...";
            this.btnInventoryLog.Click += new System.EventHandler(this.btnInventoryLog_Click);
            // 
            // btnReceiveMedsCancel
            // 
            this.btnReceiveMedsCancel.Location = new System.Drawing.Point(3, 330);
            this.btnReceiveMedsCancel.Name = "btnReceiveMedsCancel";
            this.btnReceiveMedsCancel.Size = new System.Drawing.Size(138, 28);
            this.btnReceiveMedsCancel.TabIndex = 19;
            this.btnReceiveMedsCancel.Text = "Cancel";
            this.btnReceiveMedsCancel.Click += new System.EventHandler(this.btnReceiveMedsCancel_Click);
            // 
            // btnReceiveMedsSave
            // 
            this.btnReceiveMedsSave.Location = new System.Drawing.Point(3, 296);
            this.btnReceiveMedsSave.Name = "btnReceiveMedsSave";
            this.btnReceiveMedsSave.Size = new System.Drawing.Size(138, 28);
            this.btnReceiveMedsSave.TabIndex = 18;
            this.btnReceiveMedsSave.Text = "Save";
            this.btnReceiveMedsSave.Click += new System.EventHandler(this.btnReceiveMedsSave_Click);
            // 
            // btnReceiveMeds
            // 
            this.btnReceiveMeds.Location = new System.Drawing.Point(3, 50);
            this.btnReceiveMeds.Name = "btnReceiveMeds";
            this.btnReceiveMeds.Size = new System.Drawing.Size(138, 28);
            this.btnReceiveMeds.TabIndex = 15;
            this.btnReceiveMeds.Text = "$(Receive Meds)";
            this.btnReceiveMeds.Click += new System.EventHandler(this.btnReceiveMeds_Click);
            // 
            // btnAdjustInventory
            // 
            this.btnAdjustInventory.Enabled = false;
            this.btnAdjustInventory.Location = new System.Drawing.Point(3, 199);
            this.btnAdjustInventory.Name = "btnAdjustInventory";
            this.btnAdjustInventory.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 199, 138, 28);
            this.btnAdjustInventory.RootElement.Enabled = false;
            this.btnAdjustInventory.Size = new System.Drawing.Size(138, 28);
            this.btnAdjustInventory.TabIndex = 12;
            this.btnAdjustInventory.Text = "Quick-Adjust...";
            this.btnAdjustInventory.Click += new System.EventHandler(this.btnAdjustInventory_Click);
            // 
            // btnFinishLater
            // 
            this.btnFinishLater.Location = new System.Drawing.Point(3, 165);
            this.btnFinishLater.Name = "btnFinishLater";
            this.btnFinishLater.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 165, 138, 28);
            this.btnFinishLater.Size = new System.Drawing.Size(138, 28);
            this.btnFinishLater.TabIndex = 11;
            this.btnFinishLater.Text = "Finish Later";
            this.btnFinishLater.Click += new System.EventHandler(this.btnFinishLater_Click);
            // 
            // btnBlindCountCancel
            // 
            this.btnBlindCountCancel.Location = new System.Drawing.Point(3, 131);
            this.btnBlindCountCancel.Name = "btnBlindCountCancel";
            this.btnBlindCountCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 131, 138, 28);
            this.btnBlindCountCancel.Size = new System.Drawing.Size(138, 28);
            this.btnBlindCountCancel.TabIndex = 10;
            this.btnBlindCountCancel.Text = "Cancel";
            this.btnBlindCountCancel.Click += new System.EventHandler(this.btnBlindCountCancel_Click);
            // 
            // btnReconcile
            // 
            this.btnReconcile.Enabled = false;
            this.btnReconcile.Location = new System.Drawing.Point(3, 97);
            this.btnReconcile.Name = "btnReconcile";
            this.btnReconcile.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 97, 138, 28);
            this.btnReconcile.RootElement.Enabled = false;
            this.btnReconcile.Size = new System.Drawing.Size(138, 28);
            this.btnReconcile.TabIndex = 9;
            this.btnReconcile.Text = "Reconcile";
            this.btnReconcile.Click += new System.EventHandler(this.btnReconcile_Click);
            // 
            // btnBlindCount
            // 
            this.btnBlindCount.Location = new System.Drawing.Point(3, 16);
            this.btnBlindCount.Name = "btnBlindCount";
            this.btnBlindCount.Size = new System.Drawing.Size(138, 28);
            this.btnBlindCount.TabIndex = 5;
            this.btnBlindCount.Text = "Blind Count";
            this.btnBlindCount.Click += new System.EventHandler(this.btnBlindCount_Click);
            // 
            // lblBatchOperations
            // 
            this.lblBatchOperations.AutoSize = true;
            this.lblBatchOperations.Location = new System.Drawing.Point(3, 0);
            this.lblBatchOperations.Name = "lblBatchOperations";
            this.lblBatchOperations.Size = new System.Drawing.Size(92, 13);
            this.lblBatchOperations.TabIndex = 0;
            this.lblBatchOperations.Text = "Batch Operations:";
            // 
            // lblBlindCount
            // 
            this.lblBlindCount.AutoSize = true;
            this.lblBlindCount.Location = new System.Drawing.Point(3, 81);
            this.lblBlindCount.Name = "lblBlindCount";
            this.lblBlindCount.Size = new System.Drawing.Size(64, 13);
            this.lblBlindCount.TabIndex = 13;
            this.lblBlindCount.Text = "Blind Count:";
            // 
            // lblReceiveMeds
            // 
            this.lblReceiveMeds.AutoSize = true;
            this.lblReceiveMeds.Location = new System.Drawing.Point(3, 230);
            this.lblReceiveMeds.Name = "lblReceiveMeds";
            this.lblReceiveMeds.Size = new System.Drawing.Size(79, 13);
            this.lblReceiveMeds.TabIndex = 14;
            this.lblReceiveMeds.Text = "$(Receive Meds):";
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(10, 253);
            this.lblSource.Margin = new System.Windows.Forms.Padding(10, 10, 3, 0);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(44, 13);
            this.lblSource.TabIndex = 16;
            this.lblSource.Text = "Source:";
            // 
            // lblView
            // 
            this.lblView.AutoSize = true;
            this.lblView.Location = new System.Drawing.Point(3, 507);
            this.lblView.Name = "lblView";
            this.lblView.Size = new System.Drawing.Size(33, 13);
            this.lblView.TabIndex = 21;
            this.lblView.Text = "View:";
            // 
            // cboSuppliers
            // 
            this.cboSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboSuppliers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSuppliers.FormattingEnabled = true;
            this.cboSuppliers.Location = new System.Drawing.Point(3, 269);
            this.cboSuppliers.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.cboSuppliers.Name = "cboSuppliers";
            this.cboSuppliers.Size = new System.Drawing.Size(137, 21);
            this.cboSuppliers.TabIndex = 26;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.grvStocks);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(0, 46);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(868, 656);
            this.pnlCenter.TabIndex = 5;
            // 
            // grvStocks
            // 
            this.grvStocks.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.grvStocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grvStocks.EnableKeyMap = true;
            this.grvStocks.Location = new System.Drawing.Point(0, 0);
            this.grvStocks.MasterTemplate.AllowAddNewRow = false;
            this.grvStocks.MasterTemplate.AllowDeleteRow = false;
            this.grvStocks.MasterTemplate.AutoExpandGroups = true;
            this.grvStocks.MasterTemplate.AutoGenerateColumns = false;
            this.grvStocks.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grvStocks.Name = "grvStocks";
            this.grvStocks.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 868, 501);
            this.grvStocks.ShowGroupPanel = false;
            this.grvStocks.Size = new System.Drawing.Size(868, 656);
            this.grvStocks.StandardTab = true;
            this.grvStocks.TabIndex = 1;
            this.grvStocks.ThemeName = "GalsaNex_Theme";
            this.grvStocks.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.OnViewCellFormatting);
            // 
            // ctlReconcileAcknowledgment
            // 
            this.ctlReconcileAcknowledgment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlReconcileAcknowledgment.Location = new System.Drawing.Point(0, 547);
            this.ctlReconcileAcknowledgment.Name = "ctlReconcileAcknowledgment";
            this.ctlReconcileAcknowledgment.Size = new System.Drawing.Size(868, 155);
            this.ctlReconcileAcknowledgment.TabIndex = 6;
            // 
            // StockInventoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.ctlReconcileAcknowledgment);
            this.Controls.Add(this.pnlTop);
            this.Name = "StockInventoryControl";
            this.Size = new System.Drawing.Size(1023, 702);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDispose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdminHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInventoryLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReceiveMedsCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReceiveMedsSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReceiveMeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdjustInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFinishLater)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBlindCountCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReconcile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBlindCount)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grvStocks.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvStocks)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
