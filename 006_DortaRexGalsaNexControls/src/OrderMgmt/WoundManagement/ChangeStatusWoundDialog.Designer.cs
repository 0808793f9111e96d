#pragma warning disable IDE1006 // Naming Styles
namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    partial class ChangeStatusWoundDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.lblWoundStatus = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.lblResolutionReason = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.cbWoundStatus = new System.Windows.Forms.ComboBox();
            this.dtDateTime = new System.Windows.Forms.DateTimePicker();
            this.cbResolutionReason = new System.Windows.Forms.ComboBox();
            this.edtNotes = new System.Windows.Forms.TextBox();
            this.lblGridDescription = new System.Windows.Forms.Label();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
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
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8);
            // 
            // tlpBaseLayout
            // 
            this.tlpBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseLayout.ColumnCount = 1;
            this.tlpBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBaseLayout.Controls.Add(this.tlpTopInfo, 0, 0);
            this.tlpBaseLayout.Controls.Add(this.lblGridDescription, 0, 1);
            this.tlpBaseLayout.Controls.Add(this.grdOrders, 0, 2);
            this.tlpBaseLayout.Controls.Add(this.chkSelectAll, 0, 3);
            this.tlpBaseLayout.Controls.Add(this.flpBottomButtons, 0, 4);
            this.tlpBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBaseLayout.Location = new System.Drawing.Point(8, 0);
            this.tlpBaseLayout.Name = "tlpBaseLayout";
            this.tlpBaseLayout.RowCount = 5;
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBaseLayout.Size = new System.Drawing.Size(616, 441);
            this.tlpBaseLayout.TabIndex = 1;
            // 
            // grdOrders
            // 
            this.grdOrders.AutoSizeRows = true;
            this.grdOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOrders.Location = new System.Drawing.Point(3, 234);
            // 
            // grdOrders.MasterTemplate
            // 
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
            gridViewTextBoxColumn1.Width = 180;
            gridViewTextBoxColumn2.FieldName = "Drug";
            gridViewTextBoxColumn2.HeaderText = "Drug/Order";
            gridViewTextBoxColumn2.Name = "colDrug";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 122;
            gridViewTextBoxColumn3.FieldName = "Type";
            gridViewTextBoxColumn3.HeaderText = "Type";
            gridViewTextBoxColumn3.Name = "colType";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 93;
            gridViewTextBoxColumn4.FieldName = "Details";
            gridViewTextBoxColumn4.HeaderText = "Details";
            gridViewTextBoxColumn4.Name = "colDetails";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 178;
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
            this.grdOrders.Size = new System.Drawing.Size(610, 131);
            this.grdOrders.TabIndex = 14;
            // 
            // flpBottomButtons
            // 
            this.flpBottomButtons.Controls.Add(this.btnCancel);
            this.flpBottomButtons.Controls.Add(this.btnSave);
            this.flpBottomButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBottomButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBottomButtons.Location = new System.Drawing.Point(0, 411);
            this.flpBottomButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpBottomButtons.Name = "flpBottomButtons";
            this.flpBottomButtons.Size = new System.Drawing.Size(616, 30);
            this.flpBottomButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(513, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSave.Location = new System.Drawing.Point(407, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 25);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Enabled = false;
            // 
            // tlpTopInfo
            // 
            this.tlpTopInfo.ColumnCount = 2;
            this.tlpTopInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpTopInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInfo.Controls.Add(this.lblForResident, 0, 0);
            this.tlpTopInfo.Controls.Add(this.lblResident, 1, 0);
            this.tlpTopInfo.Controls.Add(this.lblForWoundLocation, 0, 1);
            this.tlpTopInfo.Controls.Add(this.lblWoundLocation, 1, 1);
            this.tlpTopInfo.Controls.Add(this.lblForWoundType, 0, 2);
            this.tlpTopInfo.Controls.Add(this.lblWoundType, 1, 2);
            this.tlpTopInfo.Controls.Add(this.lblWoundStatus, 0, 3);
            this.tlpTopInfo.Controls.Add(this.lblDateTime, 0, 4);
            this.tlpTopInfo.Controls.Add(this.lblResolutionReason, 0, 5);
            this.tlpTopInfo.Controls.Add(this.lblNotes, 0, 6);
            this.tlpTopInfo.Controls.Add(this.cbWoundStatus, 1, 3);
            this.tlpTopInfo.Controls.Add(this.dtDateTime, 1, 4);
            this.tlpTopInfo.Controls.Add(this.cbResolutionReason, 1, 5);
            this.tlpTopInfo.Controls.Add(this.edtNotes, 1, 6);
            this.tlpTopInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTopInfo.Location = new System.Drawing.Point(3, 3);
            this.tlpTopInfo.Name = "tlpTopInfo";
            this.tlpTopInfo.RowCount = 7;
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTopInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTopInfo.Size = new System.Drawing.Size(610, 200);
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
            this.lblResident.Size = new System.Drawing.Size(474, 20);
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
            this.lblWoundLocation.Size = new System.Drawing.Size(474, 20);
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
            this.lblWoundType.Size = new System.Drawing.Size(474, 20);
            this.lblWoundType.TabIndex = 5;
            this.lblWoundType.Text = "Type";
            this.lblWoundType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWoundStatus
            // 
            this.lblWoundStatus.AutoSize = true;
            this.lblWoundStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWoundStatus.Location = new System.Drawing.Point(3, 60);
            this.lblWoundStatus.Name = "lblWoundStatus";
            this.lblWoundStatus.Size = new System.Drawing.Size(124, 27);
            this.lblWoundStatus.TabIndex = 6;
            this.lblWoundStatus.Text = "Wound Status:";
            this.lblWoundStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateTime
            // 
            this.lblDateTime.AutoSize = true;
            this.lblDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDateTime.Location = new System.Drawing.Point(3, 87);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(124, 26);
            this.lblDateTime.TabIndex = 7;
            this.lblDateTime.Text = "Date/Time:";
            this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResolutionReason
            // 
            this.lblResolutionReason.AutoSize = true;
            this.lblResolutionReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResolutionReason.Location = new System.Drawing.Point(3, 113);
            this.lblResolutionReason.Name = "lblResolutionReason";
            this.lblResolutionReason.Size = new System.Drawing.Size(124, 27);
            this.lblResolutionReason.TabIndex = 8;
            this.lblResolutionReason.Text = "Resolution Reason:";
            this.lblResolutionReason.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 146);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(124, 54);
            this.lblNotes.TabIndex = 9;
            this.lblNotes.Text = "Notes:";
            this.lblNotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbWoundStatus
            // 
            this.cbWoundStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWoundStatus.FormattingEnabled = true;
            this.cbWoundStatus.Location = new System.Drawing.Point(133, 63);
            this.cbWoundStatus.Name = "cbWoundStatus";
            this.cbWoundStatus.Size = new System.Drawing.Size(285, 21);
            this.cbWoundStatus.TabIndex = 10;
            // 
            // dtDateTime
            // 
            this.dtDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDateTime.Value = System.DateTime.Now;
            this.dtDateTime.Location = new System.Drawing.Point(133, 90);
            this.dtDateTime.Name = "dtDateTime";
            this.dtDateTime.Size = new System.Drawing.Size(285, 20);
            this.dtDateTime.TabIndex = 11;
            // 
            // cbResolutionReason
            // 
            this.cbResolutionReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolutionReason.FormattingEnabled = true;
            this.cbResolutionReason.Location = new System.Drawing.Point(133, 116);
            this.cbResolutionReason.Name = "cbResolutionReason";
            this.cbResolutionReason.Size = new System.Drawing.Size(285, 21);
            this.cbResolutionReason.TabIndex = 12;
            // 
            // edtNotes
            // 
            this.edtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtNotes.Location = new System.Drawing.Point(133, 143);
            this.edtNotes.Multiline = true;
            this.edtNotes.Name = "edtNotes";
            this.edtNotes.Size = new System.Drawing.Size(474, 54);
            this.edtNotes.TabIndex = 13;
            // 
            // lblGridDescription
            // 
            this.lblGridDescription.AutoSize = true;
            this.lblGridDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGridDescription.Location = new System.Drawing.Point(3, 206);
            this.lblGridDescription.Name = "lblGridDescription";
            this.lblGridDescription.Size = new System.Drawing.Size(610, 25);
            this.lblGridDescription.TabIndex = 2;
            this.lblGridDescription.Text = "Select the orders to discontinue:";
            this.lblGridDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(3, 371);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.chkSelectAll.Size = new System.Drawing.Size(89, 17);
            this.chkSelectAll.TabIndex = 15;
            this.chkSelectAll.Text = "Select all";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // ChangeStatusWoundDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Resolve Wound";
            this.ClientSize = new System.Drawing.Size(560, 500);
            this.MinimumSize = new System.Drawing.Size(500, 450);    
            this.Name = "ResolveWoundDialog";
            this.Text = "Change Status";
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

        #endregion
		private System.Windows.Forms.TableLayoutPanel tlpBaseLayout;
		private Telerik.WinControls.UI.RadGridView grdOrders;
        private System.Windows.Forms.FlowLayoutPanel flpBottomButtons;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private System.Windows.Forms.TableLayoutPanel tlpTopInfo;
        private System.Windows.Forms.Label lblForResident;
        private System.Windows.Forms.Label lblResident;
        private System.Windows.Forms.Label lblForWoundLocation;
        private System.Windows.Forms.Label lblWoundLocation;
        private System.Windows.Forms.Label lblForWoundType;
        private System.Windows.Forms.Label lblWoundType;
        private System.Windows.Forms.Label lblGridDescription;
        private System.Windows.Forms.Label lblWoundStatus;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Label lblResolutionReason;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.ComboBox cbWoundStatus;
        private System.Windows.Forms.DateTimePicker dtDateTime;
        private System.Windows.Forms.ComboBox cbResolutionReason;
        private System.Windows.Forms.TextBox edtNotes;
        private System.Windows.Forms.CheckBox chkSelectAll;
        #pragma warning restore IDE1006 // Naming Styles
    }
}
