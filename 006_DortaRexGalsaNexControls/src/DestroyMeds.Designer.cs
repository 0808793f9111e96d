using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls
{
    partial class DestroyMeds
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            this.medTreatmentListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblCaption = new System.Windows.Forms.Label();
            this.medDestructionPanel = new System.Windows.Forms.Panel();
            this.ctlDisposeMed = new DortaRex.GalsaNex.Controls.Simple.DisposeMedControl();
            this.fridMedTreatmentList = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.medTreatmentListBindingSource)).BeginInit();
            this.medDestructionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fridMedTreatmentList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fridMedTreatmentList.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // medTreatmentListBindingSource
            // 
            this.medTreatmentListBindingSource.AllowNew = true;
            this.medTreatmentListBindingSource.DataSource = typeof(MedTreatmentList);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.Location = new System.Drawing.Point(4, 4);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(159, 20);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "$(Med Disposition)";
            // 
            // medDestructionPanel
            // 
            this.medDestructionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.medDestructionPanel.Controls.Add(this.ctlDisposeMed);
            this.medDestructionPanel.Enabled = false;
            this.medDestructionPanel.Location = new System.Drawing.Point(4, 200);
            this.medDestructionPanel.Name = "medDestructionPanel";
            this.medDestructionPanel.Size = new System.Drawing.Size(488, 240);
            this.medDestructionPanel.TabIndex = 1;
            // 
            // ctlDisposeMed
            // 
            this.ctlDisposeMed.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlDisposeMed.Location = new System.Drawing.Point(0, 0);
            this.ctlDisposeMed.Name = "ctlDisposeMed";
            this.ctlDisposeMed.Size = new System.Drawing.Size(488, 243);
            this.ctlDisposeMed.TabIndex = 11;
            // 
            // fridMedTreatmentList
            // 
            this.fridMedTreatmentList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fridMedTreatmentList.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.fridMedTreatmentList.Location = new System.Drawing.Point(4, 27);
            // 
            // fridMedTreatmentList.MasterTemplate
            // 
            this.fridMedTreatmentList.MasterTemplate.AllowAddNewRow = false;
            this.fridMedTreatmentList.MasterTemplate.AllowDragToGroup = false;
            gridViewTextBoxColumn5.FieldName = "Description";
            gridViewTextBoxColumn5.HeaderText = "Medication";
            gridViewTextBoxColumn5.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn5.Name = "Description";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 250;
            gridViewTextBoxColumn6.FieldName = "DrugStrength";
            gridViewTextBoxColumn6.HeaderText = "Strength";
            gridViewTextBoxColumn6.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn6.Name = "DrugStrength";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 95;
            gridViewTextBoxColumn7.FieldName = "GiveUnits";
            gridViewTextBoxColumn7.HeaderText = "Unit Type";
            gridViewTextBoxColumn7.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn7.Name = "DrugForm";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 95;
            gridViewDateTimeColumn1.FieldName = "DCdDate";
            gridViewDateTimeColumn1.HeaderText = "DC\'d Date";
            gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn1.MinWidth = 80;
            gridViewDateTimeColumn1.Name = "DCdDate";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 80;
            gridViewTextBoxColumn8.FieldName = "PharmacyRXCode";
            gridViewTextBoxColumn8.HeaderText = "RX #";
            gridViewTextBoxColumn8.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn8.MinWidth = 60;
            gridViewTextBoxColumn8.Name = "PharmacyRXCode";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 60;
            gridViewTextBoxColumn9.FieldName = "PRNValue";
            gridViewTextBoxColumn9.HeaderText = "PRN";
            gridViewTextBoxColumn9.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn9.Name = "PRN";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 45;
            gridViewTextBoxColumn10.FieldName = "Count";
            gridViewTextBoxColumn10.FormatString = "{0:0.0##}";
            gridViewTextBoxColumn10.HeaderText = "Count";
            gridViewTextBoxColumn10.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn10.IsVisible = false;
            gridViewTextBoxColumn10.Name = "Count";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 55;
            this.fridMedTreatmentList.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.fridMedTreatmentList.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.fridMedTreatmentList.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.fridMedTreatmentList.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
            this.fridMedTreatmentList.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.fridMedTreatmentList.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.fridMedTreatmentList.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.fridMedTreatmentList.MasterTemplate.ShowRowHeaderColumn = false;
            this.fridMedTreatmentList.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.fridMedTreatmentList.Name = "fridMedTreatmentList";
            this.fridMedTreatmentList.ReadOnly = true;
            this.fridMedTreatmentList.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 27, 240, 150);
            this.fridMedTreatmentList.ShowGroupPanel = false;
            this.fridMedTreatmentList.Size = new System.Drawing.Size(488, 168);
            this.fridMedTreatmentList.TabIndex = 0;
            this.fridMedTreatmentList.Text = "radGridView1";
            this.fridMedTreatmentList.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.OnDestroyedMedsCellFormatting);
            this.fridMedTreatmentList.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.MedTreatmentListGridCurrentRowChanged);
            // 
            // DestroyMeds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.medDestructionPanel);
            this.Controls.Add(this.fridMedTreatmentList);
            this.Name = "DestroyMeds";
            this.Size = new System.Drawing.Size(495, 443);
            ((System.ComponentModel.ISupportInitialize)(this.medTreatmentListBindingSource)).EndInit();
            this.medDestructionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fridMedTreatmentList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fridMedTreatmentList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView fridMedTreatmentList;
        private System.Windows.Forms.Panel medDestructionPanel;
        private System.Windows.Forms.BindingSource medTreatmentListBindingSource;
        private System.Windows.Forms.Label lblCaption;
        private Simple.DisposeMedControl ctlDisposeMed;
    }
}
