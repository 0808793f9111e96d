namespace DortaRex.GalsaNex.Controls.Contacts
{
    partial class DuplicateContactListControl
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
            this.txtSearchBox = new DortaRex.GalsaNex.Controls.Simple.SearchTextBox();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.btnRefresh = new Telerik.WinControls.UI.RadButton();
            this.pnlFiltration = new System.Windows.Forms.Panel();
            this.btnMergeContact = new Telerik.WinControls.UI.RadButton();
            this.tlpBaseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lstRecords = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMergeContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).BeginInit();
            this.tlpBaseLayout.SuspendLayout();
            this.pnlFiltration.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearchBox
            // 
            this.txtSearchBox.AutoSize = false;
            this.txtSearchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSearchBox.Location = new System.Drawing.Point(10, 3);
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.Size = new System.Drawing.Size(300, 24);
            this.txtSearchBox.TabIndex = 0;
            this.txtSearchBox.NullText = "Search";
            this.txtSearchBox.TextChanged += new System.EventHandler(this.OnSearchUserBoxTextChanged);
            // 
            // pnlFiltration
            // 
            this.pnlFiltration.Controls.Add(this.txtSearchBox);
            this.pnlFiltration.Controls.Add(this.btnMergeContact);
            this.pnlFiltration.Controls.Add(this.btnRefresh);
            this.pnlFiltration.Controls.Add(this.btnPrint);
            this.pnlFiltration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltration.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltration.Name = "pnlFilter";
            this.pnlFiltration.Size = new System.Drawing.Size(884, 30);
            this.pnlFiltration.TabIndex = 1;
            // 
            // btnMergeContact
            // 
            this.btnMergeContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMergeContact.AutoSize = false;
            this.btnMergeContact.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnMergeContact.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btnMergeContact.ForeColor = System.Drawing.Color.Black;
            this.btnMergeContact.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMergeContact.Location = new System.Drawing.Point(720, 3);
            this.btnMergeContact.Name = "btnMergeContact";
            this.btnMergeContact.Size = new System.Drawing.Size(60, 24);
            this.btnMergeContact.TabIndex = 3;
            this.btnMergeContact.Text = "Merge";
            this.btnMergeContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMergeContact.Click += new System.EventHandler(this.btnMergeContact_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoSize = false;
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnRefresh.ForeColor = System.Drawing.Color.Black;
            this.btnRefresh.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.refresh;
            this.btnRefresh.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.Location = new System.Drawing.Point(798, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 24);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AutoSize = false;
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(836, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(34, 24);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_ExportCSVClick);
            // 
            // tlpBaseLayout
            // 
            this.tlpBaseLayout.ColumnCount = 1;
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpBaseLayout.Name = "tlpBaseLayout";
            this.tlpBaseLayout.Controls.Add(this.pnlFiltration, 0, 0);
            this.tlpBaseLayout.Controls.Add(this.lstRecords, 0, 1);
            this.tlpBaseLayout.RowCount = 2;
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Size = new System.Drawing.Size(666, 510);
            this.tlpBaseLayout.TabIndex = 0;
            // 
            // lstRecords
            // 
            this.lstRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstRecords.Location = new System.Drawing.Point(0, 30);
            this.lstRecords.MultiSelect = false;
            this.lstRecords.AutoSizeRows = true;
            this.lstRecords.StandardTab = true;
            this.lstRecords.ThemeName = "GalsaNex_Theme";
            // 
            // 
            // 
            this.lstRecords.MasterTemplate.AutoExpandGroups = true;
            this.lstRecords.MasterTemplate.AllowAddNewRow = false;
            this.lstRecords.MasterTemplate.AllowDeleteRow = false;
            this.lstRecords.MasterTemplate.AllowCellContextMenu = false;
            this.lstRecords.MasterTemplate.AllowColumnChooser = false;
            this.lstRecords.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstRecords.MasterTemplate.AllowColumnReorder = false;
            this.lstRecords.MasterTemplate.AllowColumnResize = true;
            this.lstRecords.MasterTemplate.AllowDeleteRow = false;
            this.lstRecords.MasterTemplate.AllowDragToGroup = false;
            this.lstRecords.MasterTemplate.AllowEditRow = false;
            this.lstRecords.MasterTemplate.AllowRowResize = false;
            this.lstRecords.MasterTemplate.AutoGenerateColumns = false;
            this.lstRecords.TabIndex = 0;
            this.lstRecords.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lstRecords.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.onLstRecordsRowChanged);
            this.lstRecords.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.onLstRecordsDataBindingComplete);
            this.lstRecords.Name = "lstRecords";
            // 
            // 
            // 
            this.lstRecords.TableElement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lstRecords.ShowGroupPanel = false;
            this.lstRecords.Size = new System.Drawing.Size(884, 421);
            this.lstRecords.TabIndex = 1;
            // 
            // DuplicateContactListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBaseLayout);
            this.Name = "DuplicateContactsLibraryControl";
            ((System.ComponentModel.ISupportInitialize)(this.btnMergeContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).EndInit();
            this.pnlFiltration.ResumeLayout(false);
            this.pnlFiltration.PerformLayout();
            this.tlpBaseLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DortaRex.GalsaNex.Controls.Simple.SearchTextBox txtSearchBox;
        private Telerik.WinControls.UI.RadButton btnMergeContact;
        private Telerik.WinControls.UI.RadButton btnRefresh;
        private System.Windows.Forms.Panel pnlFiltration;
        private Telerik.WinControls.UI.RadGridView lstRecords;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private System.Windows.Forms.TableLayoutPanel tlpBaseLayout;
    }
}
