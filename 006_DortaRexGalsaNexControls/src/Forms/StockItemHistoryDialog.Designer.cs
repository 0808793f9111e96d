using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class StockItemHistoryDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GridViewImageColumn gridViewImageColumn1 = new GridViewImageColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewDateTimeColumn gridViewDateTimeColumn1 = new GridViewDateTimeColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewDecimalColumn gridViewDecimalColumn1 = new GridViewDecimalColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn4 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn5 = new GridViewTextBoxColumn();
            GridViewDateTimeColumn gridViewDateTimeColumn2 = new GridViewDateTimeColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn6 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn7 = new GridViewTextBoxColumn();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblSort = new System.Windows.Forms.Label();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new Simple.PrintExportButton();
            this.grdHistory = new Telerik.WinControls.UI.RadGridView();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnEdit);
            this.contentPanel.Controls.Add(this.grdHistory);
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.cboTimeRange);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.lblSort);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Location = new System.Drawing.Point(6, 40);
            this.contentPanel.Size = new System.Drawing.Size(744, 311);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(11, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(244, 15);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Admin History for [PatName] - [Order]";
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
            this.btnClose.Size = new System.Drawing.Size(118, 28);
            this.btnClose.TabIndex = 5;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(685, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(47, 24);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_ExportCSVClick);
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
            // grdHistory
            // 
            this.grdHistory.MasterTemplate.AllowAddNewRow = false;
            this.grdHistory.MasterTemplate.AllowCellContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnReorder = false;
            this.grdHistory.MasterTemplate.AllowDragToGroup = false;
            gridViewImageColumn1.FieldName = "IsModifiedImage";
            gridViewImageColumn1.HeaderText = "";
            gridViewImageColumn1.MaxWidth = 20;
            gridViewImageColumn1.MinWidth = 20;
            gridViewImageColumn1.Name = "colEditedColumn";
            gridViewImageColumn1.Width = 20;
            gridViewTextBoxColumn1.FieldName = "Description";
            gridViewTextBoxColumn1.HeaderText = "Order";
            gridViewTextBoxColumn1.Name = "colOrderName";
            gridViewTextBoxColumn1.Width = 180;
            gridViewDateTimeColumn1.FieldName = "AdministeredTime";
            gridViewDateTimeColumn1.FormatString = "{0:M/d/yy h:mm tt}";
            gridViewDateTimeColumn1.HeaderText = "Administered";
            gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn1.MaxWidth = 140;
            gridViewDateTimeColumn1.MinWidth = 120;
            gridViewDateTimeColumn1.Name = "colAdminTime";
            gridViewDateTimeColumn1.Width = 120;
            gridViewTextBoxColumn2.FieldName = "CaregiverName";
            gridViewTextBoxColumn2.HeaderText = "Caregiver";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.MaxWidth = 300;
            gridViewTextBoxColumn2.MinWidth = 120;
            gridViewTextBoxColumn2.Name = "colCaregiver";
            gridViewTextBoxColumn2.Width = 120;
            gridViewDecimalColumn1.FieldName = "DosesDisplay";
            gridViewDecimalColumn1.FormatString = "{0:0.0##}";
            gridViewDecimalColumn1.HeaderText = "Quantity";
            gridViewDecimalColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDecimalColumn1.MaxWidth = 80;
            gridViewDecimalColumn1.MinWidth = 70;
            gridViewDecimalColumn1.Name = "colDoses";
            gridViewDecimalColumn1.Width = 70;
            gridViewTextBoxColumn3.FieldName = "Reason";
            gridViewTextBoxColumn3.HeaderText = "Reason";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.MaxWidth = 400;
            gridViewTextBoxColumn3.MinWidth = 120;
            gridViewTextBoxColumn3.Name = "colReason";
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.FieldName = "BodyLocationCode";
            gridViewTextBoxColumn4.HeaderText = "Site";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.MaxWidth = 200;
            gridViewTextBoxColumn4.MinWidth = 50;
            gridViewTextBoxColumn4.Name = "colSite";
            gridViewTextBoxColumn5.FieldName = "VitalsDisplay";
            gridViewTextBoxColumn5.HeaderText = "Data Collected";
            gridViewTextBoxColumn5.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn5.MaxWidth = 300;
            gridViewTextBoxColumn5.MinWidth = 100;
            gridViewTextBoxColumn5.Name = "colDataCollected";
            gridViewTextBoxColumn5.Width = 150;
            gridViewDateTimeColumn2.FieldName = "CompletedTimeDisplay";
            gridViewDateTimeColumn2.HeaderText = "Completed";
            gridViewDateTimeColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn2.MaxWidth = 140;
            gridViewDateTimeColumn2.MinWidth = 120;
            gridViewDateTimeColumn2.Name = "colCompletedTime";
            gridViewDateTimeColumn2.Width = 120;
            gridViewTextBoxColumn6.FieldName = "CompletionResults";
            gridViewTextBoxColumn6.HeaderText = "Results";
            gridViewTextBoxColumn6.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn6.MaxWidth = 600;
            gridViewTextBoxColumn6.MinWidth = 100;
            gridViewTextBoxColumn6.Name = "colResults";
            gridViewTextBoxColumn6.Width = 120;
            gridViewTextBoxColumn7.FieldName = "AdditionalComments";
            gridViewTextBoxColumn7.HeaderText = "Notes";
            gridViewTextBoxColumn7.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn7.MaxWidth = 300;
            gridViewTextBoxColumn7.MinWidth = 150;
            gridViewTextBoxColumn7.Name = "colNotes";
            gridViewTextBoxColumn7.Width = 150;
            gridViewTextBoxColumn7.WrapText = true;
            this.grdHistory.MasterTemplate.Columns.Add(gridViewImageColumn1);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewDecimalColumn1);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewDateTimeColumn2);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.grdHistory.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.grdHistory.MasterTemplate.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysShow;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.ReadOnly = true;
            this.grdHistory.ShowGroupPanel = false;
            this.grdHistory.Size = new System.Drawing.Size(728, 234);
            this.grdHistory.TabIndex = 18;
            this.grdHistory.Text = "radGridView1";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(4, 274);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(110, 27);
            this.btnEdit.TabIndex = 19;
            this.btnEdit.Text = "Edit...";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // StockItemHistoryDialog
            // 
            this.Caption = "$(Stock Items) History";
            this.ClientSize = new System.Drawing.Size(756, 367);
            this.Name = "StockItemHistoryDialog";
            this.Text = "$(Stock Items) History";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblSort;
        public Telerik.WinControls.UI.RadButton btnClose;
        private Simple.PrintExportButton btnPrint;
        private Telerik.WinControls.UI.RadGridView grdHistory;
        private Telerik.WinControls.UI.RadButton btnEdit;
    }
}
