namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class AddStockItemDialog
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
            this.btnDone = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.grdStockItems = new Telerik.WinControls.UI.RadGridView();
            this._lblTitle = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStockItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStockItems.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this._lblTitle);
            this.contentPanel.Controls.Add(this.grdStockItems);
            this.contentPanel.Controls.Add(this.btnDone);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Location = new System.Drawing.Point(6, 40);
            this.contentPanel.Size = new System.Drawing.Size(522, 304);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Location = new System.Drawing.Point(343, 268);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(80, 26);
            this.btnDone.TabIndex = 8;
            this.btnDone.Text = "OK";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(429, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            // 
            // grdStockItems
            // 
            this.grdStockItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdStockItems.Location = new System.Drawing.Point(5, 24);
            this.grdStockItems.MasterTemplate.AllowAddNewRow = false;
            this.grdStockItems.MasterTemplate.AllowCellContextMenu = false;
            this.grdStockItems.MasterTemplate.AllowColumnChooser = false;
            this.grdStockItems.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdStockItems.MasterTemplate.AllowColumnReorder = false;
            this.grdStockItems.MasterTemplate.AllowDeleteRow = false;
            this.grdStockItems.MasterTemplate.AllowDragToGroup = false;
            this.grdStockItems.MasterTemplate.AllowRowResize = false;
            this.grdStockItems.MasterTemplate.AutoExpandGroups = true;
            this.grdStockItems.MasterTemplate.VerticalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysShow;
            this.grdStockItems.Name = "grdStockItems";
            this.grdStockItems.ShowGroupPanel = false;
            this.grdStockItems.Size = new System.Drawing.Size(504, 238);
            this.grdStockItems.TabIndex = 10;
            this.grdStockItems.Text = "radGridView1";
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Location = new System.Drawing.Point(9, 5);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(270, 13);
            this._lblTitle.TabIndex = 11;
            this._lblTitle.Text = "Check to record an allowed item not on resident's profile";
            // 
            // AddStockItemDialog
            // 
            this.Caption = "PATIENT NAME - Record a $(Stock Item)";
            this.ClientSize = new System.Drawing.Size(534, 360);
            this.Name = "AddStockItemDialog";
            this.Text = "PATIENT NAME - Record a $(Stock Item)";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStockItems.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdStockItems)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadButton btnDone;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadGridView grdStockItems;
        private System.Windows.Forms.Label _lblTitle;
    }
}
