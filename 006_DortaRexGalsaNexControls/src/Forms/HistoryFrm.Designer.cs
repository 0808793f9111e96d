namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class HistoryFrm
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
            this.treatmentResultListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnInsertNew = new Telerik.WinControls.UI.RadButton();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.historyGrid = new DortaRex.GalsaNex.Controls.HistoryGrid();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treatmentResultListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsertNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.cboTimeRange);
            this.contentPanel.Controls.Add(this.lblSort);
            this.contentPanel.Controls.Add(this.historyGrid);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.btnEdit);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnInsertNew);
            this.contentPanel.Size = new System.Drawing.Size(800, 373);
            // 
            // treatmentResultListBindingSource
            // 
            this.treatmentResultListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.TreatmentResultList);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(3, 339);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(94, 28);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "View / Edit...";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(679, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnInsertNew
            // 
            this.btnInsertNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInsertNew.Location = new System.Drawing.Point(103, 339);
            this.btnInsertNew.Name = "btnInsertNew";
            this.btnInsertNew.Size = new System.Drawing.Size(92, 28);
            this.btnInsertNew.TabIndex = 3;
            this.btnInsertNew.TabStop = false;
            this.btnInsertNew.Text = "Insert...";
            this.btnInsertNew.Click += new System.EventHandler(this.btnInsertNew_Click);
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "Last 7 days",
            "Last 15 days",
            "Last 30 days",
            "Last 90 days",
            "Last 6 months"});
            this.cboTimeRange.Location = new System.Drawing.Point(607, 3);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new System.Drawing.Size(135, 21);
            this.cboTimeRange.TabIndex = 0;
            this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.cboTimeRange_SelectedIndexChanged);
            // 
            // lblSort
            // 
            this.lblSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(507, 7);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(94, 13);
            this.lblSort.TabIndex = 7;
            this.lblSort.Text = "View Time Range:";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(6, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(244, 15);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Admin History for [PatName] - [Order]";
            this.lblTitle.UseMnemonic = false;
            // 
            // historyGrid
            // 
            this.historyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.historyGrid.DisplayBodyLocation = false;
            this.historyGrid.DisplayType = DortaRex.GalsaNex.Controls.HistoryGrid.HistoryDisplayType.None;
            this.historyGrid.DisplayVitalResult = false;
            this.historyGrid.History = null;
            this.historyGrid.Location = new System.Drawing.Point(3, 28);
            this.historyGrid.Name = "historyGrid";
            this.historyGrid.Size = new System.Drawing.Size(794, 305);
            this.historyGrid.TabIndex = 1;
            this.historyGrid.VitalSignName = null;
            this.historyGrid.VitalSignName2 = null;
            this.historyGrid.VitalSignName3 = null;
            this.historyGrid.VitalSignName4 = null;
            this.historyGrid.VitalSignName5 = null;
            this.historyGrid.VitalSignName6 = null;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(750, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(47, 22);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_EportCSVClick);
            // 
            // HistoryFrm
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Administration History";
            this.ClientSize = new System.Drawing.Size(812, 429);
            this.Name = "HistoryFrm";
            this.Text = "Administration History";
            this.Load += new System.EventHandler(this.HistoryFrm_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treatmentResultListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsertNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.BindingSource treatmentResultListBindingSource;
        private Telerik.WinControls.UI.RadButton btnEdit;
        public Telerik.WinControls.UI.RadButton btnCancel;
        public Telerik.WinControls.UI.RadButton btnInsertNew;
        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.Label lblTitle;
        private HistoryGrid historyGrid;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
    }
}
