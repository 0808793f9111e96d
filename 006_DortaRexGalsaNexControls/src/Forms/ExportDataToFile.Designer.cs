namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class ExportDataToFile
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

        private void InitializeComponent()
        {
            this.grpExportSelection = new System.Windows.Forms.GroupBox();
            this.optOrders = new System.Windows.Forms.RadioButton();
            this.optPatients = new System.Windows.Forms.RadioButton();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.pnlOrderOptions = new System.Windows.Forms.Panel();
            this.optActiveOrders = new System.Windows.Forms.RadioButton();
            this.optAllOrders = new System.Windows.Forms.RadioButton();
            this.pnlPatientOptions = new System.Windows.Forms.Panel();
            this.optActivePatients = new System.Windows.Forms.RadioButton();
            this.optAllPatients = new System.Windows.Forms.RadioButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnExport = new Telerik.WinControls.UI.RadButton();
            this.lblProcessStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.grpExportSelection.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.pnlOrderOptions.SuspendLayout();
            this.pnlPatientOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.Size = new System.Drawing.Size(490, 38);
            this.TitleBar.Text = "Export Data to File";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblProcessStatus);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnExport);
            this.contentPanel.Controls.Add(this.grpOptions);
            this.contentPanel.Controls.Add(this.grpExportSelection);
            this.contentPanel.Size = new System.Drawing.Size(481, 154);
            // 
            // grpExportSelection
            // 
            this.grpExportSelection.Controls.Add(this.optOrders);
            this.grpExportSelection.Controls.Add(this.optPatients);
            this.grpExportSelection.Location = new System.Drawing.Point(12, 13);
            this.grpExportSelection.Name = "grpExportSelection";
            this.grpExportSelection.Size = new System.Drawing.Size(174, 83);
            this.grpExportSelection.TabIndex = 0;
            this.grpExportSelection.TabStop = false;
            this.grpExportSelection.Text = "Data to Export";
            // 
            // optOrders
            // 
            this.optOrders.AutoSize = true;
            this.optOrders.Location = new System.Drawing.Point(7, 45);
            this.optOrders.Name = "optOrders";
            this.optOrders.Size = new System.Drawing.Size(87, 17);
            this.optOrders.TabIndex = 0;
            this.optOrders.Text = "Orders Data";
            this.optOrders.UseVisualStyleBackColor = true;
            this.optOrders.CheckedChanged += new System.EventHandler(this.optDataToExport_CheckedChanged);
            // 
            // optPatients
            // 
            this.optPatients.AutoSize = true;
            this.optPatients.Checked = true;
            this.optPatients.Location = new System.Drawing.Point(7, 22);
            this.optPatients.Name = "optPatients";
            this.optPatients.Size = new System.Drawing.Size(97, 17);
            this.optPatients.TabIndex = 0;
            this.optPatients.TabStop = true;
            this.optPatients.Text = "Resident Data";
            this.optPatients.UseVisualStyleBackColor = true;
            this.optPatients.CheckedChanged += new System.EventHandler(this.optDataToExport_CheckedChanged);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.pnlOrderOptions);
            this.grpOptions.Controls.Add(this.pnlPatientOptions);
            this.grpOptions.Location = new System.Drawing.Point(192, 13);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(277, 83);
            this.grpOptions.TabIndex = 0;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // pnlOrderOptions
            // 
            this.pnlOrderOptions.Controls.Add(this.optActiveOrders);
            this.pnlOrderOptions.Controls.Add(this.optAllOrders);
            this.pnlOrderOptions.Location = new System.Drawing.Point(6, 44);
            this.pnlOrderOptions.Name = "pnlOrderOptions";
            this.pnlOrderOptions.Size = new System.Drawing.Size(259, 18);
            this.pnlOrderOptions.TabIndex = 3;
            this.pnlOrderOptions.Visible = false;
            // 
            // optActiveOrders
            // 
            this.optActiveOrders.AutoSize = true;
            this.optActiveOrders.Checked = true;
            this.optActiveOrders.Location = new System.Drawing.Point(3, 0);
            this.optActiveOrders.Name = "optActiveOrders";
            this.optActiveOrders.Size = new System.Drawing.Size(93, 17);
            this.optActiveOrders.TabIndex = 1;
            this.optActiveOrders.TabStop = true;
            this.optActiveOrders.Text = "Active Orders";
            this.optActiveOrders.UseVisualStyleBackColor = true;
            // 
            // optAllOrders
            // 
            this.optAllOrders.AutoSize = true;
            this.optAllOrders.Location = new System.Drawing.Point(130, 0);
            this.optAllOrders.Name = "optAllOrders";
            this.optAllOrders.Size = new System.Drawing.Size(76, 17);
            this.optAllOrders.TabIndex = 1;
            this.optAllOrders.Text = "All Orders";
            this.optAllOrders.UseVisualStyleBackColor = true;
            // 
            // pnlPatientOptions
            // 
            this.pnlPatientOptions.Controls.Add(this.optActivePatients);
            this.pnlPatientOptions.Controls.Add(this.optAllPatients);
            this.pnlPatientOptions.Location = new System.Drawing.Point(7, 19);
            this.pnlPatientOptions.Name = "pnlPatientOptions";
            this.pnlPatientOptions.Size = new System.Drawing.Size(258, 20);
            this.pnlPatientOptions.TabIndex = 2;
            // 
            // optActivePatients
            // 
            this.optActivePatients.AutoSize = true;
            this.optActivePatients.Checked = true;
            this.optActivePatients.Location = new System.Drawing.Point(3, 0);
            this.optActivePatients.Name = "optActivePatients";
            this.optActivePatients.Size = new System.Drawing.Size(108, 17);
            this.optActivePatients.TabIndex = 1;
            this.optActivePatients.TabStop = true;
            this.optActivePatients.Text = "Active Residents";
            this.optActivePatients.UseVisualStyleBackColor = true;
            // 
            // optAllPatients
            // 
            this.optAllPatients.AutoSize = true;
            this.optAllPatients.Location = new System.Drawing.Point(130, 0);
            this.optAllPatients.Name = "optAllPatients";
            this.optAllPatients.Size = new System.Drawing.Size(91, 17);
            this.optAllPatients.TabIndex = 1;
            this.optAllPatients.Text = "All Residents";
            this.optAllPatients.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(394, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnExport.Location = new System.Drawing.Point(313, 102);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 28);
            this.btnExport.TabIndex = 5;
            this.btnExport.TabStop = false;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblProcessStatus
            // 
            this.lblProcessStatus.AutoSize = true;
            this.lblProcessStatus.Location = new System.Drawing.Point(12, 116);
            this.lblProcessStatus.Name = "lblProcessStatus";
            this.lblProcessStatus.Size = new System.Drawing.Size(71, 13);
            this.lblProcessStatus.TabIndex = 7;
            this.lblProcessStatus.Text = "Processing...";
            this.lblProcessStatus.Visible = false;
            // 
            // ExportDataToFile
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Export Data to File";
            this.ClientSize = new System.Drawing.Size(490, 214);
            this.Name = "ExportDataToFile";
            this.Text = "Export Data to File";
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.grpExportSelection.ResumeLayout(false);
            this.grpExportSelection.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.pnlOrderOptions.ResumeLayout(false);
            this.pnlOrderOptions.PerformLayout();
            this.pnlPatientOptions.ResumeLayout(false);
            this.pnlPatientOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExport)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpExportSelection;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.Panel pnlOrderOptions;
        private System.Windows.Forms.RadioButton optActiveOrders;
        private System.Windows.Forms.RadioButton optAllOrders;
        private System.Windows.Forms.Panel pnlPatientOptions;
        private System.Windows.Forms.RadioButton optActivePatients;
        private System.Windows.Forms.RadioButton optAllPatients;
        private System.Windows.Forms.RadioButton optOrders;
        private System.Windows.Forms.RadioButton optPatients;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnExport;
        private System.Windows.Forms.Label lblProcessStatus;
    }
}
