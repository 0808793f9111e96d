namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class LabHistoryControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlHistory;
        private System.Windows.Forms.TableLayoutPanel tlpHistory;
        private System.Windows.Forms.Splitter sptHorizontal;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private Telerik.WinControls.UI.RadGridView grdHistory;
        private Telerik.WinControls.UI.RadButton btnViewEdit;
        private Telerik.WinControls.UI.RadButton btnPrint;
        private Telerik.WinControls.UI.RadButton btnEnterResult;
        private DortaRex.GalsaNex.Controls.Documents.AttachmentPreviewWithCachingControl ctlAttachmentPreview;
        private Telerik.WinControls.UI.RadButton btnOtherResult;
        private System.Windows.Forms.Label lblLoading;

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlHistory = new System.Windows.Forms.Panel();
            this.tlpHistory = new System.Windows.Forms.TableLayoutPanel();
            this.grdHistory = new Telerik.WinControls.UI.RadGridView();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnViewEdit = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.btnEnterResult = new Telerik.WinControls.UI.RadButton();
            this.btnOtherResult = new Telerik.WinControls.UI.RadButton();
            this.lblLoading = new System.Windows.Forms.Label();
            this.sptHorizontal = new System.Windows.Forms.Splitter();
            this.ctlAttachmentPreview = new DortaRex.GalsaNex.Controls.Documents.AttachmentPreviewWithCachingControl();
            this.pnlHistory.SuspendLayout();
            this.tlpHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).BeginInit();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOtherResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHistory
            // 
            this.pnlHistory.Controls.Add(this.tlpHistory);
            this.pnlHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHistory.Location = new System.Drawing.Point(0, 0);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.Size = new System.Drawing.Size(935, 169);
            this.pnlHistory.TabIndex = 0;
            // 
            // tlpHistory
            // 
            this.tlpHistory.ColumnCount = 2;
            this.tlpHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 122F));
            this.tlpHistory.Controls.Add(this.grdHistory, 0, 1);
            this.tlpHistory.Controls.Add(this.tlpButtons, 1, 1);
            this.tlpHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHistory.Location = new System.Drawing.Point(0, 0);
            this.tlpHistory.Name = "tlpHistory";
            this.tlpHistory.RowCount = 2;
            this.tlpHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tlpHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHistory.Size = new System.Drawing.Size(935, 169);
            this.tlpHistory.TabIndex = 0;
            // 
            // grdHistory
            // 
            this.grdHistory.AutoSizeRows = true;
            this.grdHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdHistory.Location = new System.Drawing.Point(3, 5);
            // 
            // 
            // 
            this.grdHistory.MasterTemplate.AllowAddNewRow = false;
            this.grdHistory.MasterTemplate.AllowCellContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnChooser = false;
            this.grdHistory.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnReorder = false;
            this.grdHistory.MasterTemplate.AllowDeleteRow = false;
            this.grdHistory.MasterTemplate.AllowDragToGroup = false;
            this.grdHistory.MasterTemplate.AllowEditRow = false;
            this.grdHistory.MasterTemplate.AllowRowResize = false;
            this.grdHistory.MasterTemplate.AutoGenerateColumns = false;
            this.grdHistory.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewDateTimeColumn1.DataType = typeof(string);
            gridViewDateTimeColumn1.FieldName = "Collected";
            gridViewDateTimeColumn1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            gridViewDateTimeColumn1.HeaderText = "Collected";
            gridViewDateTimeColumn1.Name = "colCollected";
            gridViewDateTimeColumn1.SortOrder = Telerik.WinControls.UI.RadSortOrder.Descending;
            gridViewDateTimeColumn1.Width = 147;
            gridViewTextBoxColumn1.FieldName = "LabName";
            gridViewTextBoxColumn1.HeaderText = "Lab Name";
            gridViewTextBoxColumn1.Name = "colLabName";
            gridViewTextBoxColumn1.Width = 132;
            gridViewTextBoxColumn2.FieldName = "LabType";
            gridViewTextBoxColumn2.HeaderText = "Lab Type";
            gridViewTextBoxColumn2.Name = "colLabType";
            gridViewTextBoxColumn2.Width = 132;
            gridViewDateTimeColumn2.FieldName = "ResultDateTime";
            gridViewDateTimeColumn2.HeaderText = "Resulted";
            gridViewDateTimeColumn2.Name = "colResulted";
            gridViewDateTimeColumn2.Width = 147;
            gridViewTextBoxColumn3.FieldName = "Results";
            gridViewTextBoxColumn3.HeaderText = "Results";
            gridViewTextBoxColumn3.Name = "colResults";
            gridViewTextBoxColumn3.Width = 213;
            gridViewImageColumn1.FieldName = "AttachmentFlag";
            gridViewImageColumn1.HeaderText = "";
            gridViewImageColumn1.MaxWidth = 20;
            gridViewImageColumn1.MinWidth = 20;
            gridViewImageColumn1.Name = "colAttachment";
            gridViewImageColumn1.Width = 20;
            this.grdHistory.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewDateTimeColumn2,
            gridViewTextBoxColumn3,
            gridViewImageColumn1});
            this.grdHistory.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.ShowGroupPanel = false;
            this.grdHistory.Size = new System.Drawing.Size(807, 161);
            this.grdHistory.TabIndex = 1;
            this.grdHistory.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdHistory_CellFormatting);
            this.grdHistory.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdHistory_ViewCellFormatting);
            this.grdHistory.SelectionChanged += new System.EventHandler(this.grdHistory_SelectionChanged);
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.btnViewEdit, 0, 2);
            this.tlpButtons.Controls.Add(this.btnPrint, 0, 4);
            this.tlpButtons.Controls.Add(this.btnEnterResult, 0, 0);
            this.tlpButtons.Controls.Add(this.btnOtherResult, 0, 1);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(816, 5);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 5;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.Size = new System.Drawing.Size(116, 161);
            this.tlpButtons.TabIndex = 0;
            // 
            // btnViewEdit
            // 
            this.btnViewEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnViewEdit.Location = new System.Drawing.Point(8, 33);
            this.btnViewEdit.Name = "btnViewEdit";
            this.btnViewEdit.Size = new System.Drawing.Size(100, 24);
            this.btnViewEdit.TabIndex = 4;
            this.btnViewEdit.Text = "View/Edit...";
            this.btnViewEdit.Click += new System.EventHandler(this.btnViewEdit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.Location = new System.Drawing.Point(8, 134);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 24);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEnterResult
            // 
            this.btnEnterResult.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEnterResult.Location = new System.Drawing.Point(8, 3);
            this.btnEnterResult.Name = "btnEnterResult";
            this.btnEnterResult.Size = new System.Drawing.Size(100, 24);
            this.btnEnterResult.TabIndex = 2;
            this.btnEnterResult.Text = "Enter Result...";
            this.btnEnterResult.Click += new System.EventHandler(this.btnEnterResult_Click);
            // 
            // btnOtherResult
            // 
            this.btnOtherResult.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOtherResult.Location = new System.Drawing.Point(8, 63);
            this.btnOtherResult.Name = "btnOtherResult";
            this.btnOtherResult.Size = new System.Drawing.Size(100, 24);
            this.btnOtherResult.TabIndex = 2;
            this.btnOtherResult.Text = "Other Result...";
            this.btnOtherResult.Click += new System.EventHandler(this.btnOtherResult_Click);
            // 
            // lblLoading
            // 
            this.lblLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoading.Location = new System.Drawing.Point(0, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(933, 257);
            this.lblLoading.TabIndex = 0;
            this.lblLoading.Text = "Loading...";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLoading.Visible = false;
            // 
            // sptHorizontal
            // 
            this.sptHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sptHorizontal.Location = new System.Drawing.Point(0, 164);
            this.sptHorizontal.Name = "sptHorizontal";
            this.sptHorizontal.Size = new System.Drawing.Size(935, 3);
            this.sptHorizontal.TabIndex = 2;
            this.sptHorizontal.TabStop = false;
            // 
            // ctlAttachmentPreview
            // 
            this.ctlAttachmentPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlAttachmentPreview.Location = new System.Drawing.Point(0, 169);
            this.ctlAttachmentPreview.Name = "ctlAttachmentPreview";
            this.ctlAttachmentPreview.Size = new System.Drawing.Size(935, 256);
            this.ctlAttachmentPreview.TabIndex = 3;
            // 
            // LabHistoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptHorizontal);
            this.Controls.Add(this.pnlHistory);
            this.Controls.Add(this.ctlAttachmentPreview);
            this.Name = "LabHistoryControl";
            this.Size = new System.Drawing.Size(935, 425);
            this.pnlHistory.ResumeLayout(false);
            this.tlpHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            this.tlpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnterResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOtherResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
