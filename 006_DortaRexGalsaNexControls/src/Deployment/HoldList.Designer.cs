namespace DortaRex.GalsaNex.Controls.Deployment
{
    partial class HoldList
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlContent;
        private Telerik.WinControls.UI.RadButton btnAdd;
        private Telerik.WinControls.UI.RadButton btnEdit;
        private Telerik.WinControls.UI.RadButton btnRemove;
        private Telerik.WinControls.UI.RadButton btnChangeLog;
        private Telerik.WinControls.UI.RadGridView gridHolds;
        private Telerik.WinControls.UI.RadLabel lblCaption;
        private System.Windows.Forms.ToolTip ttMain;
        private Telerik.WinControls.UI.RadCheckBox cbxShowRemovedHolds;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblCaption = new Telerik.WinControls.UI.RadLabel();
            this.cbxShowRemovedHolds = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.btnRemove = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.gridHolds = new Telerik.WinControls.UI.RadGridView();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaption)).BeginInit();
            this.lblCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxShowRemovedHolds)).BeginInit();
            this.pnlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHolds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHolds.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblCaption);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(677, 37);
            this.pnlTop.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaption.AutoSize = false;
            this.lblCaption.Controls.Add(this.cbxShowRemovedHolds);
            this.lblCaption.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCaption.Location = new System.Drawing.Point(0, 8);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(677, 20);
            this.lblCaption.TabIndex = 4;
            this.lblCaption.Text = "Holds";
            this.lblCaption.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxShowRemovedHolds
            // 
            this.cbxShowRemovedHolds.Location = new System.Drawing.Point(3, 0);
            this.cbxShowRemovedHolds.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbxShowRemovedHolds.Name = "cbxShowRemovedHolds";
            this.cbxShowRemovedHolds.Size = new System.Drawing.Size(105, 15);
            this.cbxShowRemovedHolds.TabIndex = 0;
            this.cbxShowRemovedHolds.Text = "Show Removed Holds";
            this.cbxShowRemovedHolds.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnShowRemovedHoldsCheckedChanged);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.btnEdit);
            this.pnlRight.Controls.Add(this.btnRemove);
            this.pnlRight.Controls.Add(this.btnChangeLog);
            this.pnlRight.Controls.Add(this.btnAdd);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(544, 37);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(133, 412);
            this.pnlRight.TabIndex = 1;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(15, 29);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(103, 24);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "View / Edit";
            this.btnEdit.Click += new System.EventHandler(this.OnButtonEditClick);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(15, 58);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(103, 24);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.OnButtonRemoveClick);
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeLog.Location = new System.Drawing.Point(15, 88);
            this.btnChangeLog.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(103, 24);
            this.btnChangeLog.TabIndex = 3;
            this.btnChangeLog.Text = "Change Log";
            this.btnChangeLog.Click += new System.EventHandler(this.OnButtonChangeLogClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(15, 0);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(103, 24);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.OnButtonAddClick);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.gridHolds);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 37);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(544, 412);
            this.pnlContent.TabIndex = 2;
            // 
            // gridHolds
            // 
            this.gridHolds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHolds.Location = new System.Drawing.Point(0, 0);
            this.gridHolds.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // 
            // 
            // 
            this.gridHolds.MasterTemplate.AllowAddNewRow = false;
            this.gridHolds.MasterTemplate.AllowCellContextMenu = false;
            this.gridHolds.MasterTemplate.AllowColumnChooser = false;
            this.gridHolds.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridHolds.MasterTemplate.AllowColumnReorder = false;
            this.gridHolds.MasterTemplate.AllowDeleteRow = false;
            this.gridHolds.MasterTemplate.AllowDragToGroup = false;
            this.gridHolds.MasterTemplate.AllowEditRow = false;
            this.gridHolds.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.gridHolds.MasterTemplate.AllowRowResize = false;
            this.gridHolds.MasterTemplate.AutoGenerateColumns = false;
            this.gridHolds.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gridHolds.MasterTemplate.ShowFilteringRow = false;
            this.gridHolds.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridHolds.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gridHolds.Name = "gridHolds";
            this.gridHolds.ShowGroupPanel = false;
            this.gridHolds.Size = new System.Drawing.Size(544, 412);
            this.gridHolds.TabIndex = 0;
            this.gridHolds.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.OnHoldListCellFormatting);
            this.gridHolds.SelectionChanged += new System.EventHandler(this.OnSelectedHoldChanged);
            this.gridHolds.DoubleClick += new System.EventHandler(this.OnGridHoldsdoubleClick);
            // 
            // HoldList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlTop);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "HoldList";
            this.Size = new System.Drawing.Size(677, 449);
            this.Load += new System.EventHandler(this.OnControlLoad);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblCaption)).EndInit();
            this.lblCaption.ResumeLayout(false);
            this.lblCaption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxShowRemovedHolds)).EndInit();
            this.pnlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHolds.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHolds)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
