namespace DortaRex.GalsaNex.UserControls
{
    partial class MedCheckListControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.listPanel = new Telerik.WinControls.UI.RadPanel();
            this.gridView = new Telerik.WinControls.UI.RadGridView();
            this.lblSelected = new System.Windows.Forms.Label();
            this.tlpInformation = new System.Windows.Forms.TableLayoutPanel();
            this.lblUnitsName = new System.Windows.Forms.Label();
            this.lblUnitForm = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.lblInsctructionsCaption = new System.Windows.Forms.Label();
            this.lblInstructions = new Telerik.WinControls.UI.RadLabel();
            this.lblDrugName = new System.Windows.Forms.Label();
            this.lblPatientName = new System.Windows.Forms.Label();
            this.lblDrugNameCaption = new System.Windows.Forms.Label();
            this.lblPatientNameCaption = new System.Windows.Forms.Label();
            this.chkSchedule = new System.Windows.Forms.CheckBox();
            this.addButton = new Telerik.WinControls.UI.RadButton();
            this.pickButton = new Telerik.WinControls.UI.RadButton();
            this.chkShowExpectedCount = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickButton)).BeginInit();
            this.tlpInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // listPanel
            // 
            this.listPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.listPanel.Controls.Add(this.gridView);
            this.listPanel.Location = new System.Drawing.Point(0, 0);
            this.listPanel.Name = "listPanel";
            this.listPanel.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.listPanel.Size = new System.Drawing.Size(682, 329);
            this.listPanel.TabIndex = 0;
            // 
            // gridView
            // 
            this.gridView.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.EnableCustomDrawing = true;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.gridView.MasterTemplate.AllowAddNewRow = false;
            this.gridView.MasterTemplate.AllowCellContextMenu = false;
            this.gridView.MasterTemplate.AllowColumnChooser = false;
            this.gridView.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridView.MasterTemplate.AllowColumnReorder = false;
            this.gridView.MasterTemplate.AllowDeleteRow = false;
            this.gridView.MasterTemplate.AllowDragToGroup = false;
            this.gridView.MasterTemplate.EnableGrouping = false;
            this.gridView.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gridView.Name = "gridView";
            this.gridView.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 240, 150);
            this.gridView.ShowGroupPanel = false;
            this.gridView.Size = new System.Drawing.Size(682, 329);
            this.gridView.TabIndex = 0;
            this.gridView.CellPaint += new Telerik.WinControls.UI.GridViewCellPaintEventHandler(this.gridView_CellPaint);
            this.gridView.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.GridViewCellFormatting);
            this.gridView.EditorRequired += new Telerik.WinControls.UI.EditorRequiredEventHandler(this.gridView_EditorRequired);
            this.gridView.CellEndEdit += new Telerik.WinControls.UI.GridViewCellEventHandler(this.GridViewCellEndEdit);
            this.gridView.SelectionChanged += new System.EventHandler(this.GridViewCellSelect);
            this.gridView.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.GridViewCellClick);
            this.gridView.CommandCellClick += new Telerik.WinControls.UI.CommandCellClickEventHandler(this.GridViewCommandCellClick);
            this.gridView.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.GridViewToolTipTextNeeded);
            // 
            // lblSelected
            // 
            this.lblSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSelected.Location = new System.Drawing.Point(-1, 349);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(115, 13);
            this.lblSelected.TabIndex = 1;
            this.lblSelected.Text = "Selected:";
            // 
            // tlpInformation
            // 
            this.tlpInformation.AutoScroll = true;
            this.tlpInformation.ColumnCount = 4;
            this.tlpInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tlpInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInformation.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tlpInformation.Controls.Add(this.lblPatientNameCaption, 0, 0);
            this.tlpInformation.Controls.Add(this.lblPatientName, 1, 0);
            this.tlpInformation.Controls.Add(this.lblDrugNameCaption, 2, 0);
            this.tlpInformation.Controls.Add(this.lblDrugName, 3, 0);
            this.tlpInformation.Controls.Add(this.lblInsctructionsCaption, 0, 2);
            this.tlpInformation.Controls.Add(this.lblInstructions, 1, 2);
            this.tlpInformation.Controls.Add(this.lblUnitForm, 2, 1);
            this.tlpInformation.Controls.Add(this.lblUnitsName, 3, 1);
            this.tlpInformation.Controls.Add(this.chkSchedule, 0, 1);
            this.tlpInformation.Controls.Add(this.lblSchedule, 1, 1);
            this.tlpInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpInformation.Name = "tlpInformation";
            this.tlpInformation.RowCount = 3;
            this.tlpInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInformation.TabIndex = 2;
            // 
            // lblUnitsName
            // 
            this.lblUnitsName.AutoSize = false;
            this.lblUnitsName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnitsName.Name = "lblUnitsName";
            this.lblUnitsName.Text = " ";
            this.lblUnitsName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnitForm
            // 
            this.lblUnitForm.AutoSize = false;
            this.lblUnitForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnitForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUnitForm.Name = "lblUnitForm";
            this.lblUnitForm.Text = "Units:";
            this.lblUnitForm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = false;
            this.lblSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInsctructionsCaption
            // 
            this.lblInsctructionsCaption.AutoSize = false;
            this.lblInsctructionsCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInsctructionsCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInsctructionsCaption.Name = "lblInsctructionsCaption";
            this.lblInsctructionsCaption.Text = "Instructions:";
            this.lblInsctructionsCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = false;
            this.lblInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.tlpInformation.SetColumnSpan(this.lblInstructions, 3);
            // 
            // lblDrugName
            // 
            this.lblDrugName.AutoSize = false;
            this.lblDrugName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDrugName.Name = "lblDrugName";
            this.lblDrugName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPatientName
            // 
            this.lblPatientName.AutoSize = false;
            this.lblPatientName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDrugNameCaption
            // 
            this.lblDrugNameCaption.AutoSize = false;
            this.lblDrugNameCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDrugNameCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDrugNameCaption.Name = "lblDrugNameCaption";
            this.lblDrugNameCaption.Text = "Drug:";
            this.lblDrugNameCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPatientNameCaption
            // 
            this.lblPatientNameCaption.AutoSize = false;
            this.lblPatientNameCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPatientNameCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPatientNameCaption.Name = "lblPatientNameCaption";
            this.lblPatientNameCaption.Text = "Patient:";
            this.lblPatientNameCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkSchedule
            // 
            this.chkSchedule.AutoSize = false;
            this.chkSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSchedule.Name = "chkSchedule";
            this.chkSchedule.TabIndex = 9;
            this.chkSchedule.Text = "Show Schedule:";
            this.chkSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSchedule.UseVisualStyleBackColor = true;
            this.chkSchedule.CheckedChanged += new System.EventHandler(this.chkSchedule_CheckedChanged);
            // 
            // addButton
            // 
            this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.addButton.ForeColor = System.Drawing.Color.Black;
            this.addButton.Location = new System.Drawing.Point(179, 335);
            this.addButton.Name = "addButton";
            this.addButton.RootElement.ControlBounds = new System.Drawing.Rectangle(268, 515, 110, 24);
            this.addButton.Size = new System.Drawing.Size(102, 26);
            this.addButton.TabIndex = 3;
            this.addButton.Text = "Add Manually...";
            this.addButton.Visible = false;
            this.addButton.Click += new System.EventHandler(this.AddButtonClick);
            // 
            // pickButton
            // 
            this.pickButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pickButton.ForeColor = System.Drawing.Color.Black;
            this.pickButton.Location = new System.Drawing.Point(565, 334);
            this.pickButton.Name = "pickButton";
            this.pickButton.RootElement.ControlBounds = new System.Drawing.Rectangle(848, 514, 110, 24);
            this.pickButton.Size = new System.Drawing.Size(108, 26);
            this.pickButton.TabIndex = 4;
            this.pickButton.Text = "Pick from List...";
            this.pickButton.Click += new System.EventHandler(this.PickButtonClick);
            // 
            // chkShowExpectedCount
            // 
            this.chkShowExpectedCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowExpectedCount.AutoSize = true;
            this.chkShowExpectedCount.Location = new System.Drawing.Point(0, 330);
            this.chkShowExpectedCount.Name = "chkShowExpectedCount";
            this.chkShowExpectedCount.Size = new System.Drawing.Size(178, 17);
            this.chkShowExpectedCount.TabIndex = 5;
            this.chkShowExpectedCount.Text = "Show Expected Package Count";
            this.chkShowExpectedCount.UseVisualStyleBackColor = true;
            this.chkShowExpectedCount.CheckedChanged += new System.EventHandler(this.ChkShowExpectedCountCheckedChanged);
            // 
            // MedCheckListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowExpectedCount);
            this.Controls.Add(this.pickButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.tlpInformation);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.listPanel);
            this.Name = "MedCheckListControl";
            this.Size = new System.Drawing.Size(682, 462);
            ((System.ComponentModel.ISupportInitialize)(this.listPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickButton)).EndInit();
            this.tlpInformation.ResumeLayout(false);
            this.tlpInformation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadPanel listPanel;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.TableLayoutPanel tlpInformation;
        private System.Windows.Forms.Label lblDrugNameCaption;
        private System.Windows.Forms.Label lblPatientName;
        private System.Windows.Forms.Label lblPatientNameCaption;
        private Telerik.WinControls.UI.RadLabel lblInstructions;
        private System.Windows.Forms.Label lblInsctructionsCaption;
        private System.Windows.Forms.Label lblDrugName;
        private Telerik.WinControls.UI.RadButton addButton;
        private Telerik.WinControls.UI.RadButton pickButton;
        private Telerik.WinControls.UI.RadGridView gridView;
        private System.Windows.Forms.CheckBox chkShowExpectedCount;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.CheckBox chkSchedule;
        private System.Windows.Forms.Label lblUnitsName;
        private System.Windows.Forms.Label lblUnitForm;
    }
}
