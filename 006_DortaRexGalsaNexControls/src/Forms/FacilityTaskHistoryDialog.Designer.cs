namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class FacilityTaskHistoryDialog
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
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblSort = new System.Windows.Forms.Label();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.grdHistory = new Telerik.WinControls.UI.RadGridView();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grdHistory);
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.cboTimeRange);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.lblSort);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Size = new System.Drawing.Size(744, 311);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(11, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(176, 15);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Task History for [TaskTitle]";
            // 
            // lblSort
            // 
            this.lblSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(444, 7);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(94, 13);
            this.lblSort.TabIndex = 7;
            this.lblSort.Text = "View Time Range:";
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "Last 30 Days",
            "Last 90 Days",
            "Last 6 Months"});
            this.cboTimeRange.Location = new System.Drawing.Point(544, 4);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new System.Drawing.Size(135, 21);
            this.cboTimeRange.TabIndex = 0;
            this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.cboTimeRange_SelectedIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(614, 273);
            this.btnClose.Name = "btnClose";
            this.btnClose.RootElement.ControlBounds = new System.Drawing.Rectangle(614, 273, 110, 24);
            this.btnClose.Size = new System.Drawing.Size(118, 28);
            this.btnClose.TabIndex = 5;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(685, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(47, 24);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_EportCSVClick);
            // 
            // grdHistory
            // 
            this.grdHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdHistory.AutoScroll = true;
            this.grdHistory.BackColor = System.Drawing.Color.White;
            this.grdHistory.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdHistory.Location = new System.Drawing.Point(4, 33);
            // 
            // 
            // 
            this.grdHistory.MasterTemplate.AllowAddNewRow = false;
            this.grdHistory.MasterTemplate.AllowCellContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnReorder = false;
            this.grdHistory.MasterTemplate.AllowDragToGroup = false;
            gridViewDateTimeColumn1.FieldName = "DueDateTime";
            gridViewDateTimeColumn1.FormatString = "{0:M/d/yy h:mm tt}";
            gridViewDateTimeColumn1.HeaderText = "Task Due Date/Time";
            gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn1.MaxWidth = 140;
            gridViewDateTimeColumn1.MinWidth = 120;
            gridViewDateTimeColumn1.Name = "colDueDateTime";
            gridViewDateTimeColumn1.Width = 120;
            gridViewTextBoxColumn1.FieldName = "ClosedUserName";
            gridViewTextBoxColumn1.HeaderText = "Completed by user";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.MaxWidth = 300;
            gridViewTextBoxColumn1.MinWidth = 120;
            gridViewTextBoxColumn1.Name = "colCompletedBy";
            gridViewTextBoxColumn1.Width = 120;
            gridViewDateTimeColumn2.FieldName = "ClosedDateTime";
            gridViewDateTimeColumn2.HeaderText = "Completed Time";
            gridViewDateTimeColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn2.MaxWidth = 140;
            gridViewDateTimeColumn2.MinWidth = 120;
            gridViewDateTimeColumn2.Name = "colCompletedTime";
            gridViewDateTimeColumn2.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            gridViewDateTimeColumn2.Width = 120;
            gridViewCheckBoxColumn1.DataType = typeof(string);
            gridViewCheckBoxColumn1.FieldName = "IsCompleted";
            gridViewCheckBoxColumn1.HeaderText = "Was Completed";
            gridViewCheckBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewCheckBoxColumn1.Name = "Completed";
            gridViewCheckBoxColumn1.MaxWidth = 140;
            gridViewCheckBoxColumn1.MinWidth = 90;
            gridViewCheckBoxColumn1.Width = 100;
            gridViewTextBoxColumn2.FieldName = "Exception";
            gridViewTextBoxColumn2.HeaderText = "Reason not completed";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MaxWidth = 400;
            gridViewTextBoxColumn2.MinWidth = 120;
            gridViewTextBoxColumn2.Name = "colExeption";
            gridViewTextBoxColumn2.Width = 150;
            gridViewTextBoxColumn3.FieldName = "EarlyLateReason";
            gridViewTextBoxColumn3.HeaderText = "Late Reason";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.MaxWidth = 200;
            gridViewTextBoxColumn3.MinWidth = 150;
            gridViewTextBoxColumn3.Name = "colLateEarlyReason";
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.FieldName = "Data1";
            gridViewTextBoxColumn4.HeaderText = "Data Collected";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.MaxWidth = 300;
            gridViewTextBoxColumn4.MinWidth = 100;
            gridViewTextBoxColumn4.Name = "colDataCollected";
            gridViewTextBoxColumn4.Width = 150;
            this.grdHistory.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn1,
            gridViewDateTimeColumn2,
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4});
            this.grdHistory.MasterTemplate.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysShow;
            sortDescriptor1.Direction = System.ComponentModel.ListSortDirection.Descending;
            sortDescriptor1.PropertyName = "colCompletedTime";
            this.grdHistory.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1});
            this.grdHistory.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.ReadOnly = true;
            this.grdHistory.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 33, 240, 150);
            this.grdHistory.ShowGroupPanel = false;
            this.grdHistory.Size = new System.Drawing.Size(728, 234);
            this.grdHistory.TabIndex = 18;
            this.grdHistory.Text = "radGridView1";
            // 
            // FacilityTaskHistoryDialog
            // 
            this.Caption = "Facility Task History";
            this.ClientSize = new System.Drawing.Size(756, 367);
            this.Name = "FacilityTaskHistoryDialog";
            this.Text = "Facility Task History";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSort;
        private Telerik.WinControls.UI.RadGridView grdHistory;
        private Telerik.WinControls.UI.RadButton btnClose;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
    }
}
