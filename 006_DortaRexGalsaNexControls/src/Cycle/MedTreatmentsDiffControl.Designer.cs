using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.Cycle {
    partial class MedTreatmentsDiffControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))  {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lvwDiffs = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.lvwDiffs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvwDiffs.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // lvwDiffs
            // 
            this.lvwDiffs.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.lvwDiffs.AutoSizeRows = true;
            this.lvwDiffs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwDiffs.ForeColor = System.Drawing.Color.Black;
            this.lvwDiffs.Location = new System.Drawing.Point(0, 0);
            this.lvwDiffs.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            // 
            // lvwDiffs
            // 
            this.lvwDiffs.MasterTemplate.AllowAddNewRow = false;
            this.lvwDiffs.MasterTemplate.AllowDeleteRow = false;
            this.lvwDiffs.MasterTemplate.AllowDragToGroup = false;
            this.lvwDiffs.MasterTemplate.AllowEditRow = false;
            this.lvwDiffs.MasterTemplate.AutoGenerateColumns = false;
            this.lvwDiffs.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowFiltering = false;
            gridViewTextBoxColumn1.AllowGroup = false;
            gridViewTextBoxColumn1.AllowHide = false;
            gridViewTextBoxColumn1.AllowReorder = false;
            gridViewTextBoxColumn1.AllowSort = false;
            gridViewTextBoxColumn1.FieldName = "Field";
            gridViewTextBoxColumn1.HeaderText = "";
            gridViewTextBoxColumn1.Name = "clmFields";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.VisibleInColumnChooser = false;
            gridViewTextBoxColumn1.Width = 214;
            gridViewTextBoxColumn2.AllowFiltering = false;
            gridViewTextBoxColumn2.AllowGroup = false;
            gridViewTextBoxColumn2.AllowHide = false;
            gridViewTextBoxColumn2.AllowReorder = false;
            gridViewTextBoxColumn2.AllowSort = false;
            gridViewTextBoxColumn2.FieldName = "CurrentValue";
            gridViewTextBoxColumn2.HeaderText = "Current Order";
            gridViewTextBoxColumn2.Name = "clmCurrentValue";
            gridViewTextBoxColumn2.Width = 284;
            gridViewTextBoxColumn2.WrapText = true;
            gridViewTextBoxColumn3.FieldName = "NewValue";
            gridViewTextBoxColumn3.HeaderText = "New Order";
            gridViewTextBoxColumn3.Name = "clmNewValue";
            gridViewTextBoxColumn3.Width = 284;
            gridViewTextBoxColumn3.WrapText = true;
            gridViewTextBoxColumn4.FieldName = "DiffResult";
            gridViewTextBoxColumn4.HeaderText = "# Differences";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn4.Name = "clmNumberOfDifferences";
            gridViewTextBoxColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn4.Width = 121;
            gridViewImageColumn1.FieldName = "Image";
            gridViewImageColumn1.HeaderText = "";
            gridViewImageColumn1.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            gridViewImageColumn1.MaxWidth = 21;
            gridViewImageColumn1.MinWidth = 21;
            gridViewImageColumn1.Name = "clmImage";
            gridViewImageColumn1.Width = 21;
            this.lvwDiffs.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.lvwDiffs.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.lvwDiffs.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.lvwDiffs.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.lvwDiffs.MasterTemplate.Columns.Add(gridViewImageColumn1);
            this.lvwDiffs.MasterTemplate.EnableAlternatingRowColor = true;
            this.lvwDiffs.MasterTemplate.EnableGrouping = false;
            this.lvwDiffs.MasterTemplate.ShowFilteringRow = false;
            this.lvwDiffs.MasterTemplate.ShowRowHeaderColumn = false;
            this.lvwDiffs.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lvwDiffs.Name = "lvwDiffs";
            this.lvwDiffs.NewRowEnterKeyMode = Telerik.WinControls.UI.RadGridViewNewRowEnterKeyMode.None;
            this.lvwDiffs.ReadOnly = true;
            this.lvwDiffs.ShowGroupPanel = false;
            this.lvwDiffs.ShowRowErrors = false;
            this.lvwDiffs.Size = new System.Drawing.Size(921, 82);
            this.lvwDiffs.TabIndex = 6;
            this.lvwDiffs.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.lvwDiffs_CellFormatting);
            // 
            // MedTreatmentsDiffControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvwDiffs);
            this.Name = "MedTreatmentsDiffControl";
            this.Size = new System.Drawing.Size(921, 82);
            ((System.ComponentModel.ISupportInitialize)(this.lvwDiffs.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvwDiffs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView lvwDiffs;
    }
}
