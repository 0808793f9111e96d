namespace DortaRex.GalsaNex.Controls
{
    using DortaRex.GalsaNex.Controls.Simple;

    partial class PatientBowelHealthControl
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
            this.pblTop = new System.Windows.Forms.Panel();
            this.pnlFiltration = new System.Windows.Forms.Panel();
            this.flpPeriod = new System.Windows.Forms.FlowLayoutPanel();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.lblTimeRange = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblBowelActivityLog = new System.Windows.Forms.Label();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.btnRefresh = new Telerik.WinControls.UI.RadButton();
            this.lstRecords = new Telerik.WinControls.UI.RadGridView();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnAddBowelActivity = new Telerik.WinControls.UI.RadButton();
            this.btnViewInsertBowelActivity = new Telerik.WinControls.UI.RadButton();
            this.cbFilter = new DortaRex.GalsaNex.Controls.Simple.CustomDropDownList();
            this.lblShow = new System.Windows.Forms.Label();
            this.pblTop.SuspendLayout();
            this.pnlFiltration.SuspendLayout();
            this.flpPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddBowelActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewInsertBowelActivity)).BeginInit();
            this.SuspendLayout();
            // 
            // pblTop
            // 
            this.pblTop.Controls.Add(this.lblBowelActivityLog);
            this.pblTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pblTop.Location = new System.Drawing.Point(0, 0);
            this.pblTop.Name = "pblTop";
            this.pblTop.Size = new System.Drawing.Size(884, 30);
            this.pblTop.TabIndex = 0;
            // 
            // pnlFiltration
            // 
            this.pnlFiltration.Controls.Add(this.flpPeriod);
            this.pnlFiltration.Controls.Add(this.btnPrint);
            this.pnlFiltration.Controls.Add(this.btnRefresh);
            this.pnlFiltration.Controls.Add(this.cbFilter);
            this.pnlFiltration.Controls.Add(this.lblShow);
            this.pnlFiltration.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltration.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltration.Name = "pnlFilter";
            this.pnlFiltration.Size = new System.Drawing.Size(884, 30);
            this.pnlFiltration.TabIndex = 1;
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblShow.Location = new System.Drawing.Point(4, 10);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(37, 13);
            this.lblShow.TabIndex = 2;
            this.lblShow.Text = "Show:";
            // 
            // cbFilter
            // 
            this.cbFilter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cbFilter.Location = new System.Drawing.Point(47, 5);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(210, 21);
            this.cbFilter.TabIndex = 3;
            this.cbFilter.SelectedItemsChanged += OnFilterSelectedItemsChanged;
            // 
            // flpPeriod
            // 
            this.flpPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flpPeriod.AutoSize = true;
            this.flpPeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpPeriod.Controls.Add(this.cboTimeRange);
            this.flpPeriod.Controls.Add(this.lblTimeRange);
            this.flpPeriod.Controls.Add(this.dtTo);
            this.flpPeriod.Controls.Add(this.lblTo);
            this.flpPeriod.Controls.Add(this.dtFrom);
            this.flpPeriod.Controls.Add(this.lblFrom);
            this.flpPeriod.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpPeriod.Location = new System.Drawing.Point(167, 2);
            this.flpPeriod.Name = "flpPeriod";
            this.flpPeriod.Size = new System.Drawing.Size(619, 27);
            this.flpPeriod.TabIndex = 0;
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "Last 7 Days",
            "Last 15 Days",
            "Last 30 Days",
            "Last 90 Days",
            "Last 6 Months",
            "Custom Period..."});
            this.cboTimeRange.Location = new System.Drawing.Point(473, 3);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new System.Drawing.Size(143, 21);
            this.cboTimeRange.TabIndex = 2;
            this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.cboTimeRange_SelectedIndexChanged);
            // 
            // lblTimeRange
            // 
            this.lblTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTimeRange.Location = new System.Drawing.Point(373, 6);
            this.lblTimeRange.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTimeRange.Name = "lblTimeRange";
            this.lblTimeRange.Size = new System.Drawing.Size(94, 13);
            this.lblTimeRange.TabIndex = 73;
            this.lblTimeRange.Text = "View Time Range:";
            // 
            // dtTo
            // 
            this.dtTo.Location = new System.Drawing.Point(217, 3);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new System.Drawing.Size(150, 20);
            this.dtTo.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTo.Location = new System.Drawing.Point(195, 6);
            this.lblTo.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 75;
            this.lblTo.Text = "to";
            // 
            // dtFrom
            // 
            this.dtFrom.Location = new System.Drawing.Point(39, 3);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new System.Drawing.Size(150, 20);
            this.dtFrom.TabIndex = 0;
            // 
            // lblFrom
            // 
            this.lblFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFrom.AutoSize = true;
            this.lblFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFrom.Location = new System.Drawing.Point(3, 6);
            this.lblFrom.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 77;
            this.lblFrom.Text = "From";
            // 
            // lblBowelActivityLog
            // 
            this.lblBowelActivityLog.AutoSize = true;
            this.lblBowelActivityLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBowelActivityLog.Location = new System.Drawing.Point(4, 5);
            this.lblBowelActivityLog.Name = "lblBowelActivityLog";
            this.lblBowelActivityLog.Size = new System.Drawing.Size(154, 20);
            this.lblBowelActivityLog.TabIndex = 70;
            this.lblBowelActivityLog.Text = "Bowel Activity Log";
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
            // lstRecords
            // 
            this.lstRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRecords.Location = new System.Drawing.Point(0, 30);
            this.lstRecords.MultiSelect = false;
            this.lstRecords.AutoSizeRows = true;
            // 
            // lstRecords.MasterTemplate
            // 
            this.lstRecords.MasterTemplate.AllowAddNewRow = false;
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
            this.lstRecords.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lstRecords.Name = "gridList";
            this.lstRecords.SelectionChanged += new System.EventHandler(this.gridList_SelectionChanged);
            this.lstRecords.ShowGroupPanel = false;
            this.lstRecords.Size = new System.Drawing.Size(884, 421);
            this.lstRecords.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnViewInsertBowelActivity);
            this.pnlBottom.Controls.Add(this.btnAddBowelActivity);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 451);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(884, 30);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnAddBowelActivity
            // 
            this.btnAddBowelActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddBowelActivity.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnAddBowelActivity.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnAddBowelActivity.ForeColor = System.Drawing.Color.Black;
            this.btnAddBowelActivity.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddBowelActivity.Location = new System.Drawing.Point(711, 3);
            this.btnAddBowelActivity.Name = "btnAddBowelActivity";
            this.btnAddBowelActivity.Size = new System.Drawing.Size(161, 24);
            this.btnAddBowelActivity.TabIndex = 3;
            this.btnAddBowelActivity.Text = "Record Bowel Activity";
            this.btnAddBowelActivity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddBowelActivity.Tag = BowelResultsManagementTypes.Insert;
            this.btnAddBowelActivity.Click += new System.EventHandler(this.btnAddBowelActivity_Click);
            // 
            // btnViewInsertBowelActivity
            // 
            this.btnViewInsertBowelActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewInsertBowelActivity.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnViewInsertBowelActivity.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnViewInsertBowelActivity.ForeColor = System.Drawing.Color.Black;
            this.btnViewInsertBowelActivity.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewInsertBowelActivity.Location = new System.Drawing.Point(600, 3);
            this.btnViewInsertBowelActivity.Name = "btnViewInsertBowelActivity";
            this.btnViewInsertBowelActivity.Size = new System.Drawing.Size(100, 24);
            this.btnViewInsertBowelActivity.TabIndex = 3;
            this.btnViewInsertBowelActivity.Text = "View/Edit...";
            this.btnViewInsertBowelActivity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewInsertBowelActivity.Tag = BowelResultsManagementTypes.Edit;
            this.btnViewInsertBowelActivity.Click += new System.EventHandler(this.btnAddBowelActivity_Click);
            // 
            // PatientBowelHealthControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstRecords);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlFiltration);
            this.Controls.Add(this.pblTop);
            this.Name = "PatientBowelHealthControl";
            this.Size = new System.Drawing.Size(884, 481);
            this.pnlFiltration.ResumeLayout(false);
            this.pnlFiltration.PerformLayout();
            this.pblTop.ResumeLayout(false);
            this.pblTop.PerformLayout();
            this.flpPeriod.ResumeLayout(false);
            this.flpPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilter)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddBowelActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewInsertBowelActivity)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel pblTop;
        private System.Windows.Forms.Panel pnlFiltration;
        private Telerik.WinControls.UI.RadGridView lstRecords;
        private PrintExportButton btnPrint;
        private Telerik.WinControls.UI.RadButton btnRefresh;
        private System.Windows.Forms.Label lblBowelActivityLog;
        private System.Windows.Forms.Panel pnlBottom;
        private Telerik.WinControls.UI.RadButton btnAddBowelActivity;
        private Telerik.WinControls.UI.RadButton btnViewInsertBowelActivity;
        private System.Windows.Forms.FlowLayoutPanel flpPeriod;
        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblTimeRange;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.Label lblFrom;
        private CustomDropDownList cbFilter;
        private System.Windows.Forms.Label lblShow;
    }
}
