namespace DortaRex.GalsaNex.UserControls
{
    partial class MedDeliveryList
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
            this.gridList = new Telerik.WinControls.UI.RadGridView();
            this.gridPanel = new Telerik.WinControls.UI.RadPanel();
            this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridList.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.mnuContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridList
            // 
            this.gridList.ContextMenuStrip = this.mnuContext;
            this.gridList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridList.Location = new System.Drawing.Point(0, 0);
            this.gridList.MasterTemplate.AllowAddNewRow = false;
            this.gridList.MasterTemplate.AllowAutoSizeColumns = false;
            this.gridList.MasterTemplate.AllowCellContextMenu = false;
            this.gridList.MasterTemplate.AllowColumnChooser = false;
            this.gridList.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridList.MasterTemplate.AllowColumnReorder = false;
            this.gridList.MasterTemplate.AllowDeleteRow = false;
            this.gridList.MasterTemplate.AllowDragToGroup = false;
            this.gridList.MasterTemplate.AllowEditRow = false;
            this.gridList.MasterTemplate.AllowRowResize = false;
            this.gridList.MasterTemplate.AutoExpandGroups = true;
            this.gridList.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridList.Name = "gridList";
            this.gridList.ShowGroupPanel = false;
            this.gridList.Size = new System.Drawing.Size(261, 386);
            this.gridList.TabIndex = 0;
            this.gridList.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.GridListCellDoubleClick);
            this.gridList.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.GridListCellFormatting);
            // 
            // gridPanel
            // 
            this.gridPanel.ContextMenuStrip = this.mnuContext;
            this.gridPanel.Controls.Add(this.gridList);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 0);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(261, 386);
            this.gridPanel.TabIndex = 0;
            this.gridPanel.Text = "gridPanel";
            // 
            // mnuContext
            // 
            this.mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExpandAll,
            this.mnuCollapseAll});
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Size = new System.Drawing.Size(137, 48);
            // 
            // mnuExpandAll
            // 
            this.mnuExpandAll.Name = "mnuExpandAll";
            this.mnuExpandAll.Size = new System.Drawing.Size(152, 22);
            this.mnuExpandAll.Text = "Expand All";
            this.mnuExpandAll.Click += new System.EventHandler(this.MnuExpandAllClick);
            // 
            // mnuCollapseAll
            // 
            this.mnuCollapseAll.Name = "mnuCollapseAll";
            this.mnuCollapseAll.Size = new System.Drawing.Size(152, 22);
            this.mnuCollapseAll.Text = "Collapse All";
            this.mnuCollapseAll.Click += new System.EventHandler(this.MnuCollapseAllClick);
            // 
            // MedDeliveryList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPanel);
            this.Name = "MedDeliveryList";
            this.Size = new System.Drawing.Size(261, 386);
            this.SizeChanged += new System.EventHandler(this.MedDeliveryListSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.gridPanel.PerformLayout();
            this.mnuContext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadGridView gridList;
        private Telerik.WinControls.UI.RadPanel gridPanel;
        private System.Windows.Forms.ContextMenuStrip mnuContext;
        private System.Windows.Forms.ToolStripMenuItem mnuExpandAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCollapseAll;
    }
}
