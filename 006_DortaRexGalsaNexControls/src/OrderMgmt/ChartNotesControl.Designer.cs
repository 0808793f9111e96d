namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class ChartNotesControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.clmOrder = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.tlpSearchGrid = new System.Windows.Forms.TableLayoutPanel();
            this.gvChartNotes = new Telerik.WinControls.UI.RadGridView();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.lblX = new System.Windows.Forms.Label();
            this.lblSearchText = new System.Windows.Forms.Label();
            this.lblTreatments = new System.Windows.Forms.Label();
            this.btnPrint = new Simple.PrintExportButton();
            this.cboTimeRange = new System.Windows.Forms.ComboBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.btnAddNew = new Telerik.WinControls.UI.RadButton();
            this.searchDropDownButton = new Simple.SearchDropDownButton.SearchDropDownButton();
            this.chkShowMedPassCharting = new System.Windows.Forms.CheckBox();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tlpSearchGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvChartNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChartNotes.MasterTemplate)).BeginInit();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchDropDownButton)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpSearchGrid
            // 
            this.tlpSearchGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpSearchGrid.ColumnCount = 1;
            this.tlpSearchGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearchGrid.Controls.Add(this.gvChartNotes, 0, 1);
            this.tlpSearchGrid.Controls.Add(this.pnlSearch, 0, 0);
            this.tlpSearchGrid.Location = new System.Drawing.Point(12, 35);
            this.tlpSearchGrid.Name = "tlpSearchGrid";
            this.tlpSearchGrid.RowCount = 2;
            this.tlpSearchGrid.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSearchGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearchGrid.Size = new System.Drawing.Size(470, 210);
            this.tlpSearchGrid.TabIndex = 19;
            // 
            // gvChartNotes
            // 
            this.gvChartNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvChartNotes.Location = new System.Drawing.Point(0, 20);
            this.gvChartNotes.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.gvChartNotes.MasterTemplate.AllowAddNewRow = false;
            this.gvChartNotes.MasterTemplate.AllowCellContextMenu = false;
            this.gvChartNotes.MasterTemplate.AllowColumnChooser = false;
            this.gvChartNotes.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gvChartNotes.MasterTemplate.AllowColumnReorder = false;
            this.gvChartNotes.MasterTemplate.AllowDeleteRow = false;
            this.gvChartNotes.MasterTemplate.AllowDragToGroup = false;
            this.gvChartNotes.MasterTemplate.AllowEditRow = false;
            this.gvChartNotes.MasterTemplate.AllowRowResize = false;
            this.gvChartNotes.MasterTemplate.AutoGenerateColumns = false;
            this.gvChartNotes.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gvChartNotes.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewDateTimeColumn1,
            this.clmOrder,
            gridViewTextBoxColumn3});
            this.gvChartNotes.MasterTemplate.EnableGrouping = false;
            this.gvChartNotes.MasterTemplate.MultiSelect = false;
            this.gvChartNotes.MasterTemplate.ReadOnly = true;
            this.gvChartNotes.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.gvChartNotes.Name = "gvChartNotes";
            this.gvChartNotes.ShowGroupPanel = false;
            this.gvChartNotes.Size = new System.Drawing.Size(470, 190);
            this.gvChartNotes.TabIndex = 6;
            this.gvChartNotes.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.OnRowFormatting);
            this.gvChartNotes.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.OnChartNotesCurrentRowChanged);
            // 
            // gridViewImageColumn1
            // 
            gridViewImageColumn1.FieldName = "IsModifiedImage";
            gridViewImageColumn1.HeaderText = "";
            gridViewImageColumn1.MinWidth = 22;
            gridViewImageColumn1.Name = "IsModifiedImage";
            gridViewImageColumn1.Width = 22;
            // 
            // gridViewTextBoxColumn1
            // 
            gridViewTextBoxColumn1.FieldName = "ChartNoteCategory";
            gridViewTextBoxColumn1.HeaderText = "Category";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.Name = "ChartNoteCategory";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 69;
            // 
            // gridViewTextBoxColumn2
            // 
            gridViewTextBoxColumn2.FieldName = "Contact";
            gridViewTextBoxColumn2.HeaderText = "User";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.Name = "Contact";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 87;
            // 
            // gridViewDateTimeColumn1
            // 
            gridViewDateTimeColumn1.FieldName = "ObservedDateTime";
            gridViewDateTimeColumn1.FormatString = "{0:g}";
            gridViewDateTimeColumn1.HeaderText = "Date";
            gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn1.Name = "ObservedDateTime";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 104;
            // 
            // clmOrder
            // 
            this.clmOrder.FieldName = "TreatmentDescription";
            this.clmOrder.HeaderText = "Order";
            this.clmOrder.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.clmOrder.Name = "Order";
            this.clmOrder.ReadOnly = true;
            this.clmOrder.Width = 172;
            this.clmOrder.AllowHide = true;
            this.clmOrder.WrapText = true;
            this.clmOrder.IsVisible = false;
            // 
            // gridViewTextBoxColumn3
            // 
            gridViewTextBoxColumn3.FieldName = "NoteText";
            gridViewTextBoxColumn3.HeaderText = "Note";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.Name = "NoteText";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 172;
            gridViewTextBoxColumn3.WrapText = true;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.Azure;
            this.pnlSearch.Controls.Add(this.lblX);
            this.pnlSearch.Controls.Add(this.lblSearchText);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(470, 20);
            this.pnlSearch.TabIndex = 7;
            this.pnlSearch.Visible = false;
            // 
            // lblX
            // 
            this.lblX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblX.AutoSize = true;
            this.lblX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblX.Location = new System.Drawing.Point(450, 4);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(17, 16);
            this.lblX.TabIndex = 1;
            this.lblX.Text = "X";
            this.lblX.Click += new System.EventHandler(this.lblX_Click);
            this.lblX.MouseEnter += new System.EventHandler(this.lblX_MouseEnter);
            this.lblX.MouseLeave += new System.EventHandler(this.lblX_MouseLeave);
            // 
            // lblSearchText
            // 
            this.lblSearchText.AutoSize = true;
            this.lblSearchText.Location = new System.Drawing.Point(4, 4);
            this.lblSearchText.Name = "lblSearchText";
            this.lblSearchText.Size = new System.Drawing.Size(103, 13);
            this.lblSearchText.TabIndex = 0;
            this.lblSearchText.Text = "Search Results for : ";
            // 
            // lblTreatments
            // 
            this.lblTreatments.AutoSize = true;
            this.lblTreatments.Location = new System.Drawing.Point(13, 7);
            this.lblTreatments.Name = "lblTreatments";
            this.lblTreatments.Size = new System.Drawing.Size(80, 13);
            this.lblTreatments.TabIndex = 18;
            this.lblTreatments.Text = "Charting Notes:";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(435, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(45, 24);
            this.btnPrint.TabIndex = 17;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_EportCSVClick);
            // 
            // cboTimeRange
            // 
            this.cboTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeRange.FormattingEnabled = true;
            this.cboTimeRange.Items.AddRange(new object[] {
            "All Time",
            "Last 5 Days",
            "Last 30 Days",
            "Last 90 Days",
            "Last 6 Months"});
            this.cboTimeRange.Location = new System.Drawing.Point(291, 3);
            this.cboTimeRange.Name = "cboTimeRange";
            this.cboTimeRange.Size = new System.Drawing.Size(138, 21);
            this.cboTimeRange.TabIndex = 8;
            this.cboTimeRange.SelectedIndexChanged += new System.EventHandler(this.cboTimeRange_SelectedIndexChanged);
            // 
            // lblSort
            // 
            this.lblSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(191, 7);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(94, 13);
            this.lblSort.TabIndex = 9;
            this.lblSort.Text = "View Time Range:";
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeLog.Location = new System.Drawing.Point(488, 95);
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(77, 24);
            this.btnChangeLog.TabIndex = 5;
            this.btnChangeLog.Text = "Change Log...";
            this.btnChangeLog.Click += new System.EventHandler(this.OnChangeLogClicked);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(488, 65);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(77, 24);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.OnEditButtonClick);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNew.Location = new System.Drawing.Point(488, 35);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(77, 24);
            this.btnAddNew.TabIndex = 4;
            this.btnAddNew.Text = "Add";
            this.ttInfo.SetToolTip(this.btnAddNew, "Test");
            this.btnAddNew.Click += new System.EventHandler(this.OnAddButtonclick);
            // 
            // searchDropDownButton
            // 
            this.searchDropDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchDropDownButton.AnchorSize = new System.Drawing.Size(24, 24);
            this.searchDropDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.searchDropDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.searchDropDownButton.DockSide = DortaRex.GalsaNex.Controls.Notifications.eDockSide.Right;
            this.searchDropDownButton.Location = new System.Drawing.Point(486, 3);
            this.searchDropDownButton.Name = "searchDropDownButton";
            this.searchDropDownButton.Padding = new System.Windows.Forms.Padding(4);
            this.searchDropDownButton.Size = new System.Drawing.Size(24, 24);
            this.searchDropDownButton.TabIndex = 20;
            this.searchDropDownButton.TabStop = false;
            // 
            // chkShowMedPassCharting
            // 
            this.chkShowMedPassCharting.AutoSize = true;
            this.chkShowMedPassCharting.Location = new System.Drawing.Point(124, 6);
            this.chkShowMedPassCharting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkShowMedPassCharting.Name = "chkShowMedPassCharting";
            this.chkShowMedPassCharting.Size = new System.Drawing.Size(152, 17);
            this.chkShowMedPassCharting.TabIndex = 64;
            this.chkShowMedPassCharting.Text = "Show Results Charting Notes";
            this.chkShowMedPassCharting.UseVisualStyleBackColor = true;
            this.chkShowMedPassCharting.CheckedChanged += new System.EventHandler(this.chkShowMedPassCharting_CheckedChanged);
            this.ttInfo.SetToolTip(this.chkShowMedPassCharting, "Show all charting notes recorded as a part of a med pass");
            // 
            // ChartNotesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowMedPassCharting);
            this.Controls.Add(this.searchDropDownButton);
            this.Controls.Add(this.tlpSearchGrid);
            this.Controls.Add(this.lblTreatments);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.cboTimeRange);
            this.Controls.Add(this.lblSort);
            this.Controls.Add(this.btnChangeLog);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAddNew);
            this.Name = "ChartNotesControl";
            this.Size = new System.Drawing.Size(642, 242);
            this.tlpSearchGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvChartNotes.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChartNotes)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchDropDownButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Telerik.WinControls.UI.RadButton btnAddNew;
        #endregion

        private Telerik.WinControls.UI.RadButton btnEdit;
        private Telerik.WinControls.UI.RadGridView gvChartNotes;
        private System.Windows.Forms.ComboBox cboTimeRange;
        private System.Windows.Forms.Label lblSort;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private System.Windows.Forms.Label lblTreatments;
        private Telerik.WinControls.UI.RadButton btnChangeLog;
        private System.Windows.Forms.TableLayoutPanel tlpSearchGrid;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblSearchText;
        private Simple.SearchDropDownButton.SearchDropDownButton searchDropDownButton;
        private System.Windows.Forms.CheckBox chkShowMedPassCharting;
        private System.Windows.Forms.ToolTip ttInfo;
        private Telerik.WinControls.UI.GridViewTextBoxColumn clmOrder;
    }
}
