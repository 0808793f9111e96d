namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class MedBatchReorder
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
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnSend = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.gridReorders = new Telerik.WinControls.UI.RadGridView();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReorders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReorders.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnSend);
            this.contentPanel.Controls.Add(this.gridReorders);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Size = new System.Drawing.Size(515, 386);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(6, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(191, 15);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "Batch Reorder for [PatName]";
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSend.Location = new System.Drawing.Point(264, 351);
            this.btnSend.Name = "btnSend";
            this.btnSend.RootElement.ControlBounds = new System.Drawing.Rectangle(329, 351, 110, 24);
            this.btnSend.Size = new System.Drawing.Size(118, 28);
            this.btnSend.TabIndex = 1;
            this.btnSend.TabStop = false;
            this.btnSend.Text = "Send Reorder";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(388, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(453, 351, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(118, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            // 
            // gridReorders
            // 
            this.gridReorders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridReorders.BackColor = System.Drawing.Color.White;
            this.gridReorders.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridReorders.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.gridReorders.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridReorders.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gridReorders.Location = new System.Drawing.Point(10, 41);
            // 
            // 
            // 
            this.gridReorders.MasterTemplate.AllowAddNewRow = false;
            this.gridReorders.MasterTemplate.AllowCellContextMenu = false;
            this.gridReorders.MasterTemplate.AllowColumnChooser = false;
            this.gridReorders.MasterTemplate.AllowColumnReorder = false;
            this.gridReorders.MasterTemplate.AllowColumnResize = false;
            this.gridReorders.MasterTemplate.AllowDeleteRow = false;
            this.gridReorders.MasterTemplate.AllowDragToGroup = false;
            this.gridReorders.MasterTemplate.AllowRowResize = false;
            this.gridReorders.MasterTemplate.AutoGenerateColumns = false;
            this.gridReorders.MasterTemplate.EnableAlternatingRowColor = true;
            this.gridReorders.MasterTemplate.EnableGrouping = false;
            sortDescriptor1.Direction = System.ComponentModel.ListSortDirection.Descending;
            sortDescriptor1.PropertyName = "colMed";
            this.gridReorders.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1});
            this.gridReorders.Name = "gridReorders";
            this.gridReorders.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridReorders.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 41, 240, 150);
            this.gridReorders.ShowGroupPanel = false;
            this.gridReorders.Size = new System.Drawing.Size(496, 302);
            this.gridReorders.TabIndex = 0;
            this.gridReorders.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gridReorders_CellFormatting);
            this.gridReorders.EditorRequired += new Telerik.WinControls.UI.EditorRequiredEventHandler(this.gridReorders_EditorRequired);
            // 
            // MedBatchReorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Medication Batch Reorder";
            this.ClientSize = new System.Drawing.Size(527, 442);
            this.Name = "MedBatchReorder";
            this.Text = "Medication Batch Reorder";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReorders.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReorders)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblTitle;
        private Telerik.WinControls.UI.RadButton btnSend;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadGridView gridReorders;
    }
}
