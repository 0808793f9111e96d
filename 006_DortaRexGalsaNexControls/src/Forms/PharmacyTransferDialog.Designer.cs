namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class PharmacyTransferDialog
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
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFacility = new System.Windows.Forms.Label();
            this.lblPharmacyFrom = new System.Windows.Forms.Label();
            this.lblPharmacyTo = new System.Windows.Forms.Label();
            this.lblScheduled = new System.Windows.Forms.Label();
            this.lblFacilityName = new System.Windows.Forms.Label();
            this.lblPharmacyName = new System.Windows.Forms.Label();
            this.cbPharmacyTo = new System.Windows.Forms.ComboBox();
            this.bsData = new System.Windows.Forms.BindingSource(this.components);
            this.dtpScheduled = new System.Windows.Forms.DateTimePicker();
            this.lblStagingFacility = new System.Windows.Forms.Label();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new System.Windows.Forms.PictureBox();
            this.lblStagingFacilityName = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblStagingFacilityName);
            this.contentPanel.Controls.Add(this.btnChangeLog);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnDelete);
            this.contentPanel.Controls.Add(this.lblStagingFacility);
            this.contentPanel.Controls.Add(this.dtpScheduled);
            this.contentPanel.Controls.Add(this.cbPharmacyTo);
            this.contentPanel.Controls.Add(this.lblPharmacyName);
            this.contentPanel.Controls.Add(this.lblFacilityName);
            this.contentPanel.Controls.Add(this.lblScheduled);
            this.contentPanel.Controls.Add(this.lblPharmacyTo);
            this.contentPanel.Controls.Add(this.lblPharmacyFrom);
            this.contentPanel.Controls.Add(this.lblFacility);
            this.contentPanel.Location = new System.Drawing.Point(8, 50);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 15);
            this.contentPanel.Size = new System.Drawing.Size(484, 210);
            // 
            // lblFacility
            // 
            this.lblFacility.AutoSize = true;
            this.lblFacility.Location = new System.Drawing.Point(10, 10);
            this.lblFacility.Name = "lblFacility";
            this.lblFacility.Size = new System.Drawing.Size(55, 17);
            this.lblFacility.TabIndex = 0;
            this.lblFacility.Text = "Facility:";
            // 
            // lblPharmacyFrom
            // 
            this.lblPharmacyFrom.AutoSize = true;
            this.lblPharmacyFrom.Location = new System.Drawing.Point(10, 40);
            this.lblPharmacyFrom.Name = "lblPharmacyFrom";
            this.lblPharmacyFrom.Size = new System.Drawing.Size(44, 17);
            this.lblPharmacyFrom.TabIndex = 1;
            this.lblPharmacyFrom.Text = "From:";
            // 
            // lblPharmacyTo
            // 
            this.lblPharmacyTo.AutoSize = true;
            this.lblPharmacyTo.Location = new System.Drawing.Point(10, 70);
            this.lblPharmacyTo.Name = "lblPharmacyTo";
            this.lblPharmacyTo.Size = new System.Drawing.Size(29, 17);
            this.lblPharmacyTo.TabIndex = 2;
            this.lblPharmacyTo.Text = "To:";
            // 
            // lblScheduled
            // 
            this.lblScheduled.AutoSize = true;
            this.lblScheduled.Location = new System.Drawing.Point(10, 130);
            this.lblScheduled.Name = "lblScheduled";
            this.lblScheduled.Size = new System.Drawing.Size(79, 17);
            this.lblScheduled.TabIndex = 3;
            this.lblScheduled.Text = "Scheduled:";
            // 
            // lblFacilityName
            // 
            this.lblFacilityName.AutoSize = true;
            this.lblFacilityName.Location = new System.Drawing.Point(123, 10);
            this.lblFacilityName.Name = "lblFacilityName";
            this.lblFacilityName.Size = new System.Drawing.Size(92, 17);
            this.lblFacilityName.TabIndex = 4;
            this.lblFacilityName.Text = "Facility Name";
            // 
            // lblPharmacyName
            // 
            this.lblPharmacyName.AutoSize = true;
            this.lblPharmacyName.Location = new System.Drawing.Point(123, 40);
            this.lblPharmacyName.Name = "lblPharmacyName";
            this.lblPharmacyName.Size = new System.Drawing.Size(112, 17);
            this.lblPharmacyName.TabIndex = 5;
            this.lblPharmacyName.Text = "Pharmacy Name";
            // 
            // cbPharmacyTo
            // 
            this.cbPharmacyTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPharmacyTo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsData, "ToPharmacyId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbPharmacyTo.DisplayMember = "OrganizationNameAndId";
            this.cbPharmacyTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPharmacyTo.FormattingEnabled = true;
            this.cbPharmacyTo.Location = new System.Drawing.Point(126, 70);
            this.cbPharmacyTo.Name = "cbPharmacyTo";
            this.cbPharmacyTo.Size = new System.Drawing.Size(348, 24);
            this.cbPharmacyTo.TabIndex = 0;
            this.cbPharmacyTo.ValueMember = "OrganizationGuid";
            // 
            // bsData
            // 
            this.bsData.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Transfer.PharmacyTransfer);
            // 
            // dtpScheduled
            // 
            this.dtpScheduled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpScheduled.CustomFormat = "dd-MMM-yyyy h:mm tt";
            this.dtpScheduled.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsData, "TransferDateTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dtpScheduled.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpScheduled.Location = new System.Drawing.Point(126, 130);
            this.dtpScheduled.Margin = new System.Windows.Forms.Padding(4);
            this.dtpScheduled.Name = "dtpScheduled";
            this.dtpScheduled.Size = new System.Drawing.Size(348, 22);
            this.dtpScheduled.TabIndex = 2;
            // 
            // lblStagingFacility
            // 
            this.lblStagingFacility.AutoSize = true;
            this.lblStagingFacility.Location = new System.Drawing.Point(10, 100);
            this.lblStagingFacility.Name = "lblStagingFacility";
            this.lblStagingFacility.Size = new System.Drawing.Size(107, 17);
            this.lblStagingFacility.TabIndex = 10;
            this.lblStagingFacility.Text = "Staging Facility:";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(13, 176);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 28);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(318, 176);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 28);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(399, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeLog.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_history_18;
            this.btnChangeLog.Location = new System.Drawing.Point(450, 10);
            this.btnChangeLog.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(18, 18);
            this.btnChangeLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnChangeLog.TabIndex = 13;
            this.btnChangeLog.TabStop = false;
            this.btnChangeLog.Visible = false;
            this.btnChangeLog.Click += new System.EventHandler(this.OnShowChangeLogClick);
            // 
            // lblStagingFacilityName
            // 
            this.lblStagingFacilityName.AutoSize = true;
            this.lblStagingFacilityName.Location = new System.Drawing.Point(123, 100);
            this.lblStagingFacilityName.Name = "lblStagingFacilityName";
            this.lblStagingFacilityName.Size = new System.Drawing.Size(112, 17);
            this.lblStagingFacilityName.TabIndex = 14;
            this.lblStagingFacilityName.Text = "Pharmacy Name";
            // 
            // PharmacyTransferDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "PharmacyTransferDialog";
            this.ClientSize = new System.Drawing.Size(500, 280);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MinimumSize = new System.Drawing.Size(500, 280);
            this.Name = "PharmacyTransferDialog";
            this.Padding = new System.Windows.Forms.Padding(8, 2, 8, 20);
            this.Text = "PharmacyTransferDialog";
            this.Load += new System.EventHandler(this.OnLoad);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblFacility;
        private System.Windows.Forms.Label lblScheduled;
        private System.Windows.Forms.Label lblPharmacyTo;
        private System.Windows.Forms.Label lblPharmacyFrom;
        private System.Windows.Forms.Label lblPharmacyName;
        private System.Windows.Forms.Label lblFacilityName;
        private System.Windows.Forms.ComboBox cbPharmacyTo;
        private System.Windows.Forms.DateTimePicker dtpScheduled;
        private System.Windows.Forms.Label lblStagingFacility;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private System.Windows.Forms.BindingSource bsData;
        private System.Windows.Forms.PictureBox btnChangeLog;
        private System.Windows.Forms.Label lblStagingFacilityName;
    }
}
