namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    partial class WoundAttachmentsControl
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
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlForGrid = new System.Windows.Forms.Panel();
            this.grdAttachment = new Telerik.WinControls.UI.RadGridView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.lblAttachedDocuments = new System.Windows.Forms.Label();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.sptHorizontal = new System.Windows.Forms.Splitter();
            this.ctlAttachmentPreview = new DortaRex.GalsaNex.Controls.Documents.AttachmentPreviewWithCachingControl();
            this.pnlForGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachment.MasterTemplate)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlForGrid
            // 
            this.pnlForGrid.Controls.Add(this.grdAttachment);
            this.pnlForGrid.Controls.Add(this.pnlTop);
            this.pnlForGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlForGrid.Name = "pnlForGrid";
            this.pnlForGrid.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.pnlForGrid.Size = new System.Drawing.Size(842, 254);
            this.pnlForGrid.TabIndex = 0;
            // 
            // grdAttachment
            // 
            this.grdAttachment.AutoSizeRows = true;
            this.grdAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAttachment.Location = new System.Drawing.Point(0, 30);
            // 
            // 
            // 
            this.grdAttachment.MasterTemplate.AllowAddNewRow = false;
            this.grdAttachment.MasterTemplate.AllowCellContextMenu = false;
            this.grdAttachment.MasterTemplate.AllowColumnChooser = false;
            this.grdAttachment.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdAttachment.MasterTemplate.AllowColumnReorder = false;
            this.grdAttachment.MasterTemplate.AllowDeleteRow = false;
            this.grdAttachment.MasterTemplate.AllowDragToGroup = false;
            this.grdAttachment.MasterTemplate.AllowEditRow = false;
            this.grdAttachment.MasterTemplate.AllowRowResize = false;
            this.grdAttachment.MasterTemplate.AutoGenerateColumns = false;
            this.grdAttachment.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdAttachment.MasterTemplate.MultiSelect = false;
            gridViewTextBoxColumn1.FieldName = "Title";
            gridViewTextBoxColumn1.HeaderText = "Title";
            gridViewTextBoxColumn1.Name = "colTitle";
            gridViewTextBoxColumn1.Width = 135;
            gridViewTextBoxColumn2.FieldName = "DocumentType";
            gridViewTextBoxColumn2.HeaderText = "Document Type";
            gridViewTextBoxColumn2.Name = "colDocumentType";
            gridViewTextBoxColumn2.Width = 162;
            gridViewTextBoxColumn3.FieldName = "Size";
            gridViewTextBoxColumn3.HeaderText = "Size";
            gridViewTextBoxColumn3.Name = "colSize";
            gridViewTextBoxColumn3.Width = 162;
            gridViewDateTimeColumn1.FieldName = "Created";
            gridViewDateTimeColumn1.HeaderText = "Created";
            gridViewDateTimeColumn1.Name = "colCreated";
            gridViewDateTimeColumn1.Width = 182;
            gridViewDateTimeColumn1.FormatString = "{0:g}";
            gridViewTextBoxColumn4.FieldName = "Description";
            gridViewTextBoxColumn4.HeaderText = "Description";
            gridViewTextBoxColumn4.Name = "colDescription";
            gridViewTextBoxColumn4.Width = 184;
            gridViewTextBoxColumn5.FieldName = "AttachmentScanStatus";
            gridViewTextBoxColumn5.HeaderText = "Scan Status";
            gridViewTextBoxColumn5.Name = "colScanStatus";
            gridViewTextBoxColumn5.Width = 120;
            this.grdAttachment.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5});
            sortDescriptor1.PropertyName = "colCreated";
            this.grdAttachment.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1});
            this.grdAttachment.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdAttachment.Name = "grdAttachment";
            this.grdAttachment.ShowGroupPanel = false;
            this.grdAttachment.Size = new System.Drawing.Size(842, 221);
            this.grdAttachment.TabIndex = 2;
            this.grdAttachment.SelectionChanged += new System.EventHandler(this.grdAttachment_SelectionChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.AutoSize = true;
            this.pnlTop.Controls.Add(this.btnPrint);
            this.pnlTop.Controls.Add(this.lblAttachedDocuments);
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(842, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(811, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(28, 24);
            this.btnPrint.TabIndex = 18;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblAttachedDocuments
            // 
            this.lblAttachedDocuments.AutoSize = true;
            this.lblAttachedDocuments.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAttachedDocuments.Location = new System.Drawing.Point(3, 5);
            this.lblAttachedDocuments.Name = "lblAttachedDocuments";
            this.lblAttachedDocuments.Size = new System.Drawing.Size(166, 17);
            this.lblAttachedDocuments.TabIndex = 4;
            this.lblAttachedDocuments.Text = "Attached Documennts";
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(616, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 24);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Enabled = false;
            this.btnDelete.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnDelete.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.btnDelete.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.Location = new System.Drawing.Point(714, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 24);
            this.btnDelete.TabIndex = 37;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sptHorizontal
            // 
            this.sptHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sptHorizontal.Location = new System.Drawing.Point(0, 251);
            this.sptHorizontal.Name = "sptHorizontal";
            this.sptHorizontal.Size = new System.Drawing.Size(842, 3);
            this.sptHorizontal.TabIndex = 1;
            this.sptHorizontal.TabStop = false;
            // 
            // ctlAttachmentPreview
            // 
            this.ctlAttachmentPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlAttachmentPreview.Location = new System.Drawing.Point(0, 254);
            this.ctlAttachmentPreview.Name = "ctlAttachmentPreview";
            this.ctlAttachmentPreview.Size = new System.Drawing.Size(842, 222);
            this.ctlAttachmentPreview.TabIndex = 2;
            // 
            // WoundAttachmentsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptHorizontal);
            this.Controls.Add(this.pnlForGrid);
            this.Controls.Add(this.ctlAttachmentPreview);
            this.Name = "WoundAttachmentsControl";
            this.Size = new System.Drawing.Size(842, 476);
            this.pnlForGrid.ResumeLayout(false);
            this.pnlForGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachment.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAttachment)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlForGrid;
        private System.Windows.Forms.Splitter sptHorizontal;
        private System.Windows.Forms.Panel pnlTop;
        private DortaRex.GalsaNex.Controls.Documents.AttachmentPreviewWithCachingControl ctlAttachmentPreview;
        private System.Windows.Forms.Label lblAttachedDocuments;
        private Telerik.WinControls.UI.RadButton btnAdd;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadGridView grdAttachment;
        private Telerik.WinControls.UI.RadButton btnPrint;
    }
}
