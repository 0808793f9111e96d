namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
    partial class PatientInformation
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
            this.gbInfo = new Telerik.WinControls.UI.RadGroupBox();
            this.tlpInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblRoom = new System.Windows.Forms.Label();
            this.ddlPatients = new Telerik.WinControls.UI.RadDropDownList();
            this.lblRoomCaption = new System.Windows.Forms.Label();
            this.lblDateOfBirthCaption = new System.Windows.Forms.Label();
            this.lblDateOfBirth = new System.Windows.Forms.Label();
            this.lblPatientCaption = new System.Windows.Forms.Label();
            this.lblCurrentPatient = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gbInfo)).BeginInit();
            this.gbInfo.SuspendLayout();
            this.tlpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlPatients)).BeginInit();
            this.SuspendLayout();
            // 
            // gbInfo
            // 
            this.gbInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbInfo.Controls.Add(this.tlpInfo);
            this.gbInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbInfo.HeaderText = "";
            this.gbInfo.Location = new System.Drawing.Point(0, 0);
            this.gbInfo.Margin = new System.Windows.Forms.Padding(0);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Padding = new System.Windows.Forms.Padding(2);
            this.gbInfo.Size = new System.Drawing.Size(500, 44);
            this.gbInfo.TabIndex = 1;
            // 
            // tlpInfo
            // 
            this.tlpInfo.ColumnCount = 7;
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInfo.Controls.Add(this.lblRoom, 6, 0);
            this.tlpInfo.Controls.Add(this.ddlPatients, 2, 0);
            this.tlpInfo.Controls.Add(this.lblRoomCaption, 5, 0);
            this.tlpInfo.Controls.Add(this.lblDateOfBirthCaption, 3, 0);
            this.tlpInfo.Controls.Add(this.lblDateOfBirth, 4, 0);
            this.tlpInfo.Controls.Add(this.lblPatientCaption, 0, 0);
            this.tlpInfo.Controls.Add(this.lblCurrentPatient, 1, 0);
            this.tlpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfo.Location = new System.Drawing.Point(2, 2);
            this.tlpInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfo.Name = "tlpInfo";
            this.tlpInfo.RowCount = 1;
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfo.Size = new System.Drawing.Size(496, 40);
            this.tlpInfo.TabIndex = 6;
            // 
            // lblRoom
            // 
            this.lblRoom.AutoSize = true;
            this.lblRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoom.Location = new System.Drawing.Point(470, 0);
            this.lblRoom.Margin = new System.Windows.Forms.Padding(0);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(26, 40);
            this.lblRoom.TabIndex = 5;
            this.lblRoom.Text = "20A";
            this.lblRoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ddlPatients
            // 
            this.ddlPatients.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ddlPatients.DisplayMember = "PatientFullName";
            this.ddlPatients.Dock = System.Windows.Forms.DockStyle.Top;
            this.ddlPatients.DropDownHeight = 80;
            this.ddlPatients.Location = new System.Drawing.Point(212, 6);
            this.ddlPatients.Margin = new System.Windows.Forms.Padding(2, 6, 2, 2);
            this.ddlPatients.Name = "ddlPatients";
            this.ddlPatients.NullText = "Search...";
            this.ddlPatients.Size = new System.Drawing.Size(109, 20);
            this.ddlPatients.TabIndex = 0;
            this.ddlPatients.ValueMember = "Id";
            this.ddlPatients.SelectedValueChanged += new System.EventHandler(this.OnSelectPatient);
            // 
            // lblRoomCaption
            // 
            this.lblRoomCaption.AutoSize = true;
            this.lblRoomCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRoomCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblRoomCaption.Location = new System.Drawing.Point(419, 0);
            this.lblRoomCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblRoomCaption.Name = "lblRoomCaption";
            this.lblRoomCaption.Size = new System.Drawing.Size(51, 40);
            this.lblRoomCaption.TabIndex = 4;
            this.lblRoomCaption.Text = "Room #:";
            this.lblRoomCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateOfBirthCaption
            // 
            this.lblDateOfBirthCaption.AutoSize = true;
            this.lblDateOfBirthCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDateOfBirthCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDateOfBirthCaption.Location = new System.Drawing.Point(323, 0);
            this.lblDateOfBirthCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblDateOfBirthCaption.Name = "lblDateOfBirthCaption";
            this.lblDateOfBirthCaption.Size = new System.Drawing.Size(33, 40);
            this.lblDateOfBirthCaption.TabIndex = 2;
            this.lblDateOfBirthCaption.Text = "DOB:";
            this.lblDateOfBirthCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateOfBirth
            // 
            this.lblDateOfBirth.AutoSize = true;
            this.lblDateOfBirth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDateOfBirth.Location = new System.Drawing.Point(356, 0);
            this.lblDateOfBirth.Margin = new System.Windows.Forms.Padding(0);
            this.lblDateOfBirth.Name = "lblDateOfBirth";
            this.lblDateOfBirth.Size = new System.Drawing.Size(63, 40);
            this.lblDateOfBirth.TabIndex = 3;
            this.lblDateOfBirth.Text = "12/31/2000";
            this.lblDateOfBirth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPatientCaption
            // 
            this.lblPatientCaption.AutoSize = true;
            this.lblPatientCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPatientCaption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPatientCaption.Location = new System.Drawing.Point(0, 0);
            this.lblPatientCaption.Margin = new System.Windows.Forms.Padding(0);
            this.lblPatientCaption.Name = "lblPatientCaption";
            this.lblPatientCaption.Size = new System.Drawing.Size(97, 40);
            this.lblPatientCaption.TabIndex = 0;
            this.lblPatientCaption.Text = "Current Resident:";
            this.lblPatientCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrentPatient
            // 
            this.lblCurrentPatient.AutoSize = true;
            this.lblCurrentPatient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentPatient.Location = new System.Drawing.Point(97, 0);
            this.lblCurrentPatient.Margin = new System.Windows.Forms.Padding(0);
            this.lblCurrentPatient.Name = "lblCurrentPatient";
            this.lblCurrentPatient.Size = new System.Drawing.Size(113, 40);
            this.lblCurrentPatient.TabIndex = 1;
            this.lblCurrentPatient.Text = "John, Smith";
            this.lblCurrentPatient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PatientInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbInfo);
            this.Name = "PatientInformation";
            this.Size = new System.Drawing.Size(500, 44);
            ((System.ComponentModel.ISupportInitialize)(this.gbInfo)).EndInit();
            this.gbInfo.ResumeLayout(false);
            this.tlpInfo.ResumeLayout(false);
            this.tlpInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddlPatients)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadGroupBox gbInfo;
        private System.Windows.Forms.TableLayoutPanel tlpInfo;
        private System.Windows.Forms.Label lblRoom;
        private System.Windows.Forms.Label lblCurrentPatient;
        private System.Windows.Forms.Label lblRoomCaption;
        private System.Windows.Forms.Label lblDateOfBirthCaption;
        private System.Windows.Forms.Label lblDateOfBirth;
        private System.Windows.Forms.Label lblPatientCaption;
        private Telerik.WinControls.UI.RadDropDownList ddlPatients;
    }
}
