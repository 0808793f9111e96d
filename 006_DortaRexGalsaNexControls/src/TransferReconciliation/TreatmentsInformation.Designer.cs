using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
    partial class TreatmentsInformation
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
            Telerik.WinControls.UI.GridViewTextBoxColumn clmFields = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            global::DortaRex.GalsaNex.Controls.TransferReconciliation.ColumnForPatientInformation clmCurrentValue = new global::DortaRex.GalsaNex.Controls.TransferReconciliation.ColumnForPatientInformation();
            global::DortaRex.GalsaNex.Controls.TransferReconciliation.ColumnForPatientInformation clmNewValue = new global::DortaRex.GalsaNex.Controls.TransferReconciliation.ColumnForPatientInformation();
            Telerik.WinControls.UI.GridViewImageColumn clmImage = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.tlpContent = new System.Windows.Forms.TableLayoutPanel();
            this.gridComparision = new Telerik.WinControls.UI.RadGridView();
            this.imlMain = new System.Windows.Forms.ImageList(this.components);
            this.tlpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridComparision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridComparision.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpContent
            // 
            this.tlpContent.ColumnCount = 10;
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpContent.Controls.Add(this.gridComparision, 0, 0);
            this.tlpContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpContent.Location = new System.Drawing.Point(0, 0);
            this.tlpContent.Margin = new System.Windows.Forms.Padding(0);
            this.tlpContent.Name = "tlpContent";
            this.tlpContent.RowCount = 1;
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpContent.Size = new System.Drawing.Size(800, 217);
            this.tlpContent.TabIndex = 7;
            // 
            // gridComparision
            // 
            this.gridComparision.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.gridComparision.AutoSizeRows = true;
            this.tlpContent.SetColumnSpan(this.gridComparision, 10);
            this.gridComparision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridComparision.ForeColor = System.Drawing.Color.Black;
            this.gridComparision.ImageList = this.imlMain;
            this.gridComparision.Location = new System.Drawing.Point(0, 3);
            this.gridComparision.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            // 
            // 
            // 
            this.gridComparision.MasterTemplate.AllowAddNewRow = false;
            this.gridComparision.MasterTemplate.AllowDeleteRow = false;
            this.gridComparision.MasterTemplate.AllowDragToGroup = false;
            this.gridComparision.MasterTemplate.AllowEditRow = false;
            this.gridComparision.MasterTemplate.AutoGenerateColumns = false;
            this.gridComparision.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            clmFields.AllowFiltering = false;
            clmFields.AllowGroup = false;
            clmFields.AllowHide = false;
            clmFields.AllowReorder = false;
            clmFields.AllowSort = false;
            clmFields.FieldName = "Field";
            clmFields.HeaderText = "";
            clmFields.MaxWidth = 80;
            clmFields.MinWidth = 80;
            clmFields.Name = "clmFields";
            clmFields.ReadOnly = true;
            clmFields.VisibleInColumnChooser = false;
            clmFields.Width = 80;
            clmCurrentValue.AllowFiltering = false;
            clmCurrentValue.AllowGroup = false;
            clmCurrentValue.AllowHide = false;
            clmCurrentValue.AllowReorder = false;
            clmCurrentValue.AllowSort = false;
            clmCurrentValue.FieldName = "CurrentValueWrapper";
            clmCurrentValue.HeaderText = "Current Order";
            clmCurrentValue.Name = "clmCurrentValue";
            clmCurrentValue.Width = 359;
            clmCurrentValue.WrapText = true;
            clmNewValue.FieldName = "NewValueWrapper";
            clmNewValue.HeaderText = "New Order";
            clmNewValue.Name = "clmNewValue";
            clmNewValue.Width = 339;
            clmNewValue.WrapText = true;
            clmImage.FieldName = "Image";
            clmImage.HeaderText = "";
            clmImage.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            clmImage.MaxWidth = 21;
            clmImage.MinWidth = 21;
            clmImage.Name = "clmImage";
            clmImage.Width = 21;
            this.gridComparision.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            clmFields,
            clmCurrentValue,
            clmNewValue,
            clmImage});
            this.gridComparision.MasterTemplate.EnableAlternatingRowColor = true;
            this.gridComparision.MasterTemplate.EnableGrouping = false;
            this.gridComparision.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.gridComparision.MasterTemplate.ShowColumnHeaders = false;
            this.gridComparision.MasterTemplate.ShowFilteringRow = false;
            this.gridComparision.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridComparision.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gridComparision.Name = "gridComparision";
            this.gridComparision.NewRowEnterKeyMode = Telerik.WinControls.UI.RadGridViewNewRowEnterKeyMode.None;
            this.gridComparision.ReadOnly = true;
            this.gridComparision.ShowGroupPanel = false;
            this.gridComparision.ShowRowErrors = false;
            this.gridComparision.Size = new System.Drawing.Size(797, 211);
            this.gridComparision.TabIndex = 39;
            this.gridComparision.CreateRow += new Telerik.WinControls.UI.GridViewCreateRowEventHandler(this.gridComparision_CreateRow);
            this.gridComparision.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gridComparision_CellFormatting);
            // 
            // imlMain
            // 
            this.imlMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imlMain.ImageSize = new System.Drawing.Size(16, 16);
            this.imlMain.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TreatmentsInformation
            // 
            this.Controls.Add(this.tlpContent);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TreatmentsInformation";
            this.Size = new System.Drawing.Size(800, 217);
            this.tlpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridComparision.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridComparision)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TableLayoutPanel tlpContent;
        private RadGridView gridComparision;
        private ImageList imlMain;
    }
}
