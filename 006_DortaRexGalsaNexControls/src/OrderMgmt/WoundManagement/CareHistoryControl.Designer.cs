using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    partial class CareHistoryControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnViewEdit = new Telerik.WinControls.UI.RadButton();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.grdHistory = new Telerik.WinControls.UI.RadGridView();
            this.tlpBase.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 2;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpBase.Controls.Add(this.grdHistory, 0, 0);
            this.tlpBase.Controls.Add(this.tlpButtons, 1, 0);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 1;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Size = new System.Drawing.Size(689, 370);
            this.tlpBase.TabIndex = 0;
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.btnViewEdit, 0, 1);
            this.tlpButtons.Controls.Add(this.btnPrint, 0, 3);
            this.tlpButtons.Controls.Add(this.btnAdd, 0, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(572, 3);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 4;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.Size = new System.Drawing.Size(114, 364);
            this.tlpButtons.TabIndex = 1;
            // 
            // btnViewEdit
            // 
            this.btnViewEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnViewEdit.Location = new System.Drawing.Point(7, 33);
            this.btnViewEdit.Name = "btnViewEdit";
            this.btnViewEdit.Size = new System.Drawing.Size(100, 24);
            this.btnViewEdit.TabIndex = 4;
            this.btnViewEdit.Text = "View/Edit...";
            this.btnViewEdit.Enabled = false;
            this.btnViewEdit.Click += new System.EventHandler(this.EditWoundObservation);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.Location = new System.Drawing.Point(7, 337);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 24);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print";
            this.btnPrint.Enabled = false;
            this.btnPrint.PrintClick += new System.EventHandler(this.PrintWoundObservations);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.ExportCSVWoundObservations);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAdd.Location = new System.Drawing.Point(7, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 24);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add...";
            this.btnAdd.Enabled = false;
            this.btnAdd.Click += new System.EventHandler(this.AddWoundObservation);
            // 
            // grdHistory
            // 
            this.grdHistory.AutoSizeRows = true;
            this.grdHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdHistory.Location = new System.Drawing.Point(3, 3);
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
            this.grdHistory.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.grdHistory.MasterTemplate.AutoGenerateColumns = false;
            this.grdHistory.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdHistory.MultiSelect = false;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.ShowGroupPanel = false;
            this.grdHistory.Size = new System.Drawing.Size(563, 364);
            this.grdHistory.TabIndex = 15;
            // 
            // colName
            // 
            GridViewTextBoxColumn colName = new GridViewTextBoxColumn();
            colName.FieldName = "Name";
            colName.HeaderText = "Name";
            colName.Name = "colName";
            colName.Width = 70;

            // 
            // colAdministered
            // 
            GridViewDateTimeColumn colAdministered = new GridViewDateTimeColumn();
            colAdministered.FieldName = "Administered";
            colAdministered.FormatString = "{0:g}";
            colAdministered.HeaderText = "Completed";
            colAdministered.Name = "colAdministered";
            colAdministered.Width = 56;

            // 
            // colCaregiver
            // 
            GridViewTextBoxColumn colCaregiver = new GridViewTextBoxColumn();
            colCaregiver.FieldName = "Caregiver";
            colCaregiver.HeaderText = "Caregiver";
            colCaregiver.Name = "colCaregiver";
            colCaregiver.Width = 67;

            // 
            // colException
            // 
            GridViewTextBoxColumn colException = new GridViewTextBoxColumn();
            colException.FieldName = "Exception";
            colException.HeaderText = "Exception";
            colException.Name = "colException";
            colException.Width = 70;

            // 
            // colComment
            // 
            GridViewTextBoxColumn colComment = new GridViewTextBoxColumn();
            colComment.FieldName = "Comments";
            colComment.HeaderText = "Notes";
            colComment.Name = "colNotes";
            colComment.Width = 50;
            this.grdHistory.MasterTemplate.Columns.Add(colAdministered);
            this.grdHistory.MasterTemplate.Columns.Add(colName);
            this.grdHistory.MasterTemplate.Columns.Add(colCaregiver);
            this.grdHistory.MasterTemplate.Columns.Add(colException);
            this.grdHistory.MasterTemplate.Columns.Add(colComment);
            this.grdHistory.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            new Telerik.WinControls.Data.SortDescriptor("colAdministered", System.ComponentModel.ListSortDirection.Descending)});
            this.grdHistory.MasterTemplate.ViewDefinition = new Telerik.WinControls.UI.TableViewDefinition();
            // 
            // CareHistoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpBase);
            this.Name = "CareHistoryControl";
            this.Size = new System.Drawing.Size(689, 370);
            this.tlpBase.ResumeLayout(false);
            this.tlpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnViewEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private IContainer components;
        private TableLayoutPanel tlpBase;
        private TableLayoutPanel tlpButtons;
        private RadButton btnViewEdit;
        private Simple.PrintExportButton btnPrint;
        private RadButton btnAdd;
        private RadGridView grdHistory;
    }
}
