namespace DortaRex.GalsaNex.Controls.Cycle
{
    partial class CycleHystoryOfCompleteDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadGridView grdHistory;
        private Telerik.WinControls.UI.RadButton btnClose;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.grdHistory = new Telerik.WinControls.UI.RadGridView();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.contentPanel.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlpMain);
            this.contentPanel.Size = new System.Drawing.Size(590, 394);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Controls.Add(this.grdHistory, 0, 1);
            this.tlpMain.Controls.Add(this.btnClose, 0, 2);
            this.tlpMain.Controls.Add(this.btnPrint, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(8, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.Size = new System.Drawing.Size(582, 382);
            this.tlpMain.TabIndex = 0;
            // 
            // grdHistory
            // 
            this.grdHistory.AllowDrop = true;
            this.grdHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdHistory.Location = new System.Drawing.Point(3, 33);
            this.grdHistory.MasterTemplate.AllowAddNewRow = false;
            this.grdHistory.MasterTemplate.AllowCellContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnChooser = false;
            this.grdHistory.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdHistory.MasterTemplate.AllowColumnReorder = false;
            this.grdHistory.MasterTemplate.AllowDeleteRow = false;
            this.grdHistory.MasterTemplate.AllowDragToGroup = false;
            this.grdHistory.MasterTemplate.AllowEditRow = false;
            this.grdHistory.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grdHistory.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.FieldName = "CycleDate";
            gridViewTextBoxColumn1.HeaderText = "Due";
            gridViewTextBoxColumn1.Name = "clmDue";
            gridViewTextBoxColumn1.Width = 186;
            gridViewTextBoxColumn2.FieldName = "Completed";
            gridViewTextBoxColumn2.HeaderText = "Completed";
            gridViewTextBoxColumn2.Name = "colCompleted";
            gridViewTextBoxColumn2.Width = 186;
            gridViewTextBoxColumn3.FieldName = "CreatedByUserName";
            gridViewTextBoxColumn3.HeaderText = "User";
            gridViewTextBoxColumn3.Name = "colUser";
            gridViewTextBoxColumn3.Width = 185;
            this.grdHistory.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3});
            this.grdHistory.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.Size = new System.Drawing.Size(576, 316);
            this.grdHistory.TabIndex = 1;
            this.grdHistory.Text = "radGridView1";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(469, 355);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Image = DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(533, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_EportCSVClick);
            // 
            // CycleHystoryOfCompleteDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Cycle Changeover History";
            this.ClientSize = new System.Drawing.Size(602, 450);
            this.Name = "CycleHystoryOfCompleteDialog";
            this.Text = "Cycle Changeover History";
            this.contentPanel.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
