namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    partial class LinkExistingOrdersToWoundDialog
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
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor2 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.tlpBaseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.grdOrders = new Telerik.WinControls.UI.RadGridView();
            this.flpBottomButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.tlpTopInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblForResident = new System.Windows.Forms.Label();
            this.lblResident = new System.Windows.Forms.Label();
            this.lblForWoundLocation = new System.Windows.Forms.Label();
            this.lblWoundLocation = new System.Windows.Forms.Label();
            this.lblForWoundType = new System.Windows.Forms.Label();
            this.lblWoundType = new System.Windows.Forms.Label();
            this.lblGridDescription = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.tlpBaseLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders.MasterTemplate)).BeginInit();
            this.flpBottomButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.tlpTopInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlpBaseLayout);
            this.contentPanel.Size = new System.Drawing.Size(650, 405);
            // 
            // tlpBaseLayout
            // 
            this.tlpBaseLayout.ColumnCount = 1;
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Controls.Add(this.grdOrders, 0, 2);
            this.tlpBaseLayout.Controls.Add(this.flpBottomButtons, 0, 4);
            this.tlpBaseLayout.Controls.Add(this.tlpTopInfo, 0, 0);
            this.tlpBaseLayout.Controls.Add(this.lblGridDescription, 0, 1);
            this.tlpBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseLayout.Location = new System.Drawing.Point(8, 0);
            this.tlpBaseLayout.Name = "tlpBaseLayout";
            this.tlpBaseLayout.RowCount = 5;
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBaseLayout.Size = new System.Drawing.Size(642, 393);
            this.tlpBaseLayout.TabIndex = 0;
            // 
            // grdOrders
            // 
            this.grdOrders.AutoSizeRows = true;
            this.grdOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOrders.Location = new System.Drawing.Point(3, 98);
            this.grdOrders.MasterTemplate.AllowAddNewRow = false;
            this.grdOrders.MasterTemplate.AllowCellContextMenu = false;
            this.grdOrders.MasterTemplate.AllowColumnChooser = false;
            this.grdOrders.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdOrders.MasterTemplate.AllowColumnReorder = false;
            this.grdOrders.MasterTemplate.AllowDeleteRow = false;
            this.grdOrders.MasterTemplate.AllowDragToGroup = false;
            this.grdOrders.MasterTemplate.AllowRowResize = false;
            this.grdOrders.MasterTemplate.AutoGenerateColumns = false;
            this.grdOrders.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewCheckBoxColumn1.FieldName = "IsSelected";
            gridViewCheckBoxColumn1.HeaderText = "";
            gridViewCheckBoxColumn1.MaxWidth = 20;
            gridViewCheckBoxColumn1.Name = "clmSelected";
            gridViewCheckBoxColumn1.Width = 20;
            gridViewTextBoxColumn1.FieldName = "Title";
            gridViewTextBoxColumn1.HeaderText = "Title";
            gridViewTextBoxColumn1.Name = "colTitle";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            gridViewTextBoxColumn1.Width = 188;
            gridViewTextBoxColumn2.FieldName = "Drug";
            gridViewTextBoxColumn2.HeaderText = "Drug/Order";
            gridViewTextBoxColumn2.Name = "colDrug";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 127;
            gridViewTextBoxColumn3.FieldName = "Type";
            gridViewTextBoxColumn3.HeaderText = "Type";
            gridViewTextBoxColumn3.Name = "colType";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 97;
            gridViewTextBoxColumn4.FieldName = "Details";
            gridViewTextBoxColumn4.HeaderText = "Details";
            gridViewTextBoxColumn4.Name = "colDetails";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 187;
            this.grdOrders.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4});
            sortDescriptor1.PropertyName = "colTitle";
            sortDescriptor2.PropertyName = "colCollected";
            this.grdOrders.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1});
            this.grdOrders.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.ShowGroupPanel = false;
            this.grdOrders.Size = new System.Drawing.Size(636, 242);
            this.grdOrders.TabIndex = 3;
            // 
            // flpBottomButtons
            // 
            this.flpBottomButtons.Controls.Add(this.btnCancel);
            this.flpBottomButtons.Controls.Add(this.btnSave);
            this.flpBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBottomButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBottomButtons.Location = new System.Drawing.Point(0, 363);
            this.flpBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpBottomButtons.Name = "flpBottomButtons";
            this.flpBottomButtons.Size = new System.Drawing.Size(642, 30);
            this.flpBottomButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(539, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSave.Location = new System.Drawing.Point(433, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 25);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tlpTopInfo
            // 
            this.tlpTopInfo.ColumnCount = 2;
            this.tlpTopInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tlpTopInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInfo.Controls.Add(this.lblForResident, 0, 0);
            this.tlpTopInfo.Controls.Add(this.lblResident, 1, 0);
            this.tlpTopInfo.Controls.Add(this.lblForWoundType, 0, 1);
            this.tlpTopInfo.Controls.Add(this.lblWoundType, 1, 1);
            this.tlpTopInfo.Controls.Add(this.lblForWoundLocation, 0, 2);
            this.tlpTopInfo.Controls.Add(this.lblWoundLocation, 1, 2);
            this.tlpTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTopInfo.Location = new System.Drawing.Point(3, 3);
            this.tlpTopInfo.Name = "tlpTopInfo";
            this.tlpTopInfo.RowCount = 4;
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInfo.Size = new System.Drawing.Size(636, 64);
            this.tlpTopInfo.TabIndex = 1;
            // 
            // lblForResident
            // 
            this.lblForResident.AutoSize = true;
            this.lblForResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblForResident.Location = new System.Drawing.Point(3, 0);
            this.lblForResident.Name = "lblForResident";
            this.lblForResident.Size = new System.Drawing.Size(124, 20);
            this.lblForResident.TabIndex = 0;
            this.lblForResident.Text = "Resident:";
            this.lblForResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResident
            // 
            this.lblResident.AutoSize = true;
            this.lblResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResident.Location = new System.Drawing.Point(133, 0);
            this.lblResident.Name = "lblResident";
            this.lblResident.Size = new System.Drawing.Size(500, 20);
            this.lblResident.TabIndex = 1;
            this.lblResident.Text = "Resident";
            this.lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblForWoundLocation
            // 
            this.lblForWoundLocation.AutoSize = true;
            this.lblForWoundLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblForWoundLocation.Location = new System.Drawing.Point(3, 20);
            this.lblForWoundLocation.Name = "lblForWoundLocation";
            this.lblForWoundLocation.Size = new System.Drawing.Size(124, 20);
            this.lblForWoundLocation.TabIndex = 2;
            this.lblForWoundLocation.Text = "Wound Location:";
            this.lblForWoundLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWoundLocation
            // 
            this.lblWoundLocation.AutoSize = true;
            this.lblWoundLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWoundLocation.Location = new System.Drawing.Point(133, 20);
            this.lblWoundLocation.Name = "lblWoundLocation";
            this.lblWoundLocation.Size = new System.Drawing.Size(500, 20);
            this.lblWoundLocation.TabIndex = 3;
            this.lblWoundLocation.Text = "Location";
            this.lblWoundLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblForWoundType
            // 
            this.lblForWoundType.AutoSize = true;
            this.lblForWoundType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblForWoundType.Location = new System.Drawing.Point(3, 40);
            this.lblForWoundType.Name = "lblForWoundType";
            this.lblForWoundType.Size = new System.Drawing.Size(124, 20);
            this.lblForWoundType.TabIndex = 4;
            this.lblForWoundType.Text = "Wound Type:";
            this.lblForWoundType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWoundType
            // 
            this.lblWoundType.AutoSize = true;
            this.lblWoundType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWoundType.Location = new System.Drawing.Point(133, 40);
            this.lblWoundType.Name = "lblWoundType";
            this.lblWoundType.Size = new System.Drawing.Size(500, 20);
            this.lblWoundType.TabIndex = 5;
            this.lblWoundType.Text = "Type";
            this.lblWoundType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGridDescription
            // 
            this.lblGridDescription.AutoSize = true;
            this.lblGridDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGridDescription.Location = new System.Drawing.Point(3, 70);
            this.lblGridDescription.Name = "lblGridDescription";
            this.lblGridDescription.Size = new System.Drawing.Size(636, 25);
            this.lblGridDescription.TabIndex = 2;
            this.lblGridDescription.Text = "Select the existing orders to link to this wound";
            this.lblGridDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LinkExistingOrdersToWoundDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Link Existing Orders";
            this.ClientSize = new System.Drawing.Size(662, 461);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "LinkExistingOrdersToWoundDialog";
            this.Text = "Link Existing Orders";
            this.contentPanel.ResumeLayout(false);
            this.tlpBaseLayout.ResumeLayout(false);
            this.tlpBaseLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            this.flpBottomButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.tlpTopInfo.ResumeLayout(false);
            this.tlpTopInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpBaseLayout;
        private System.Windows.Forms.FlowLayoutPanel flpBottomButtons;
        private System.Windows.Forms.TableLayoutPanel tlpTopInfo;
        private System.Windows.Forms.Label lblForResident;
        private System.Windows.Forms.Label lblResident;
        private System.Windows.Forms.Label lblForWoundLocation;
        private System.Windows.Forms.Label lblWoundLocation;
        private System.Windows.Forms.Label lblForWoundType;
        private System.Windows.Forms.Label lblWoundType;
        private System.Windows.Forms.Label lblGridDescription;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadGridView grdOrders;
    }
}
