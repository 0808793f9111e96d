namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class DisposeMedControl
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
            this.lblGiveUnits = new System.Windows.Forms.Label();
            this.nudMedDestroyedQuantity = new CustomNumericUpDown();
            this.medDestructionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.txtComment = new Telerik.WinControls.UI.RadTextBox();
            this.cbMedDestructionReasonList = new Telerik.WinControls.UI.RadDropDownList();
            this.medDestructionReasonListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cbMedDestructionMethodList = new Telerik.WinControls.UI.RadDropDownList();
            this.medDestructionMethodListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dtpMedDestructionDate = new System.Windows.Forms.DateTimePicker();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.lblMedication = new System.Windows.Forms.Label();
            this.lblMedicationName = new System.Windows.Forms.Label();
            this.lblResident = new System.Windows.Forms.Label();
            this.lblResidentName = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblDestroyedQuantity = new System.Windows.Forms.Label();
            this.lblReason = new System.Windows.Forms.Label();
            this.lblMethod = new System.Windows.Forms.Label();
            this.lblMedDestructionDate = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.nudMedDestroyedQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDestructionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDestructionReasonListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDestructionMethodListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = false;
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComment.Location = new System.Drawing.Point(49, 112);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(54, 13);
            this.lblComment.TabIndex = 12;
            this.lblComment.Text = "Comment:";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDestroyedQuantity
            // 
            this.lblDestroyedQuantity.AutoSize = false;
            this.lblDestroyedQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDestroyedQuantity.Location = new System.Drawing.Point(7, 86);
            this.lblDestroyedQuantity.Name = "lblDestroyedQuantity";
            this.lblDestroyedQuantity.Size = new System.Drawing.Size(96, 13);
            this.lblDestroyedQuantity.TabIndex = 13;
            this.lblDestroyedQuantity.Text = "Disposed Quantity:";
            this.lblDestroyedQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = false;
            this.lblReason.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReason.Location = new System.Drawing.Point(56, 60);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(47, 13);
            this.lblReason.TabIndex = 14;
            this.lblReason.Text = "Reason:";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMethod
            // 
            this.lblMethod.AutoSize = false;
            this.lblMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMethod.Location = new System.Drawing.Point(57, 34);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(46, 13);
            this.lblMethod.TabIndex = 15;
            this.lblMethod.Text = "Method:";
            this.lblMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMedDestructionDate
            // 
            this.lblMedDestructionDate.AutoSize = false;
            this.lblMedDestructionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMedDestructionDate.Location = new System.Drawing.Point(16, 8);
            this.lblMedDestructionDate.Name = "lblMedDestructionDate";
            this.lblMedDestructionDate.Size = new System.Drawing.Size(99, 13);
            this.lblMedDestructionDate.TabIndex = 16;
            this.lblMedDestructionDate.Text = "$(Disposition) Date:";
            this.lblMedDestructionDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGiveUnits
            // 
            this.lblGiveUnits.AutoSize = false;
            this.lblGiveUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGiveUnits.Location = new System.Drawing.Point(211, 86);
            this.lblGiveUnits.Name = "lblGiveUnits";
            this.lblGiveUnits.Size = new System.Drawing.Size(56, 13);
            this.lblGiveUnits.TabIndex = 22;
            this.lblGiveUnits.Text = "Drug Form";
            this.lblGiveUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlMain.SetColumnSpan(this.lblGiveUnits, 2);
            // 
            // nudMedDestroyedQuantity
            // 
            this.nudMedDestroyedQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudMedDestroyedQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.medDestructionBindingSource, "DestroyedQuantity", true));
            this.nudMedDestroyedQuantity.DecimalPlaces = 3;
            this.nudMedDestroyedQuantity.Location = new System.Drawing.Point(113, 84);
            this.nudMedDestroyedQuantity.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudMedDestroyedQuantity.Name = "nudMedDestroyedQuantity";
            this.nudMedDestroyedQuantity.Size = new System.Drawing.Size(91, 20);
            this.nudMedDestroyedQuantity.TabIndex = 20;
            this.nudMedDestroyedQuantity.Enter += new System.EventHandler(this.nudMedDestroyedQuantity_Enter);
            // 
            // medDestructionBindingSource
            // 
            this.medDestructionBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.MedDisposition);
            // 
            // txtComment
            // 
            this.txtComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtComment.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medDestructionBindingSource, "Comment", true));
            this.txtComment.Location = new System.Drawing.Point(113, 109);
            this.txtComment.MaxLength = 255;
            this.txtComment.Multiline = true;
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Name = "tbComment";
            this.txtComment.Size = new System.Drawing.Size(74, 61);
            this.txtComment.RootElement.StretchVertically = true;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.pnlMain.SetRowSpan(this.txtComment, 2);
            this.pnlMain.SetColumnSpan(this.txtComment, 3);
            // 
            // cbMedDestructionReasonList
            // 
            this.cbMedDestructionReasonList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            // No pick is written as null (Mono's default DataSourceNullValue, DBNull, fails on the string), here and for the method.
            this.cbMedDestructionReasonList.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.medDestructionBindingSource, "Reason", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = null });
            this.cbMedDestructionReasonList.DataSource = this.medDestructionReasonListBindingSource;
            this.cbMedDestructionReasonList.DisplayMember = "MedDestructionReason";
            this.cbMedDestructionReasonList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMedDestructionReasonList.Location = new System.Drawing.Point(113, 57);
            this.cbMedDestructionReasonList.Name = "cbMedDestructionReasonList";
            this.cbMedDestructionReasonList.Size = new System.Drawing.Size(174, 21);
            this.cbMedDestructionReasonList.TabIndex = 19;
            this.cbMedDestructionReasonList.ValueMember = "MedDestructionReason";
            this.cbMedDestructionReasonList.TextChanged += new System.EventHandler(this.cbDestructionReason_TextChanged);
            this.pnlMain.SetColumnSpan(this.cbMedDestructionReasonList, 2);
            // 
            // medDestructionReasonListBindingSource
            // 
            this.medDestructionReasonListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Facility.DispositionReasonInfo);
            // 
            // cbMedDestructionMethodList
            // 
            this.cbMedDestructionMethodList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbMedDestructionMethodList.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.medDestructionBindingSource, "Method", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = null });
            this.cbMedDestructionMethodList.DataSource = this.medDestructionMethodListBindingSource;
            this.cbMedDestructionMethodList.DisplayMember = "MedDestructionMethod";
            this.cbMedDestructionMethodList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMedDestructionMethodList.Location = new System.Drawing.Point(113, 31);
            this.cbMedDestructionMethodList.Name = "cbMedDestructionMethodList";
            this.cbMedDestructionMethodList.Size = new System.Drawing.Size(174, 21);
            this.cbMedDestructionMethodList.TabIndex = 18;
            this.cbMedDestructionMethodList.ValueMember = "MedDestructionMethod";
            this.cbMedDestructionMethodList.TextChanged += new System.EventHandler(this.cbDestructionMethod_TextChanged);
            this.pnlMain.SetColumnSpan(this.cbMedDestructionMethodList, 2);
            // 
            // medDestructionMethodListBindingSource
            // 
            this.medDestructionMethodListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Facility.DispositionMethodInfo);
            // 
            // dtpMedDestructionDate
            // 
            this.dtpMedDestructionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpMedDestructionDate.CustomFormat = "dd-MMM-yyyy h:mm tt";
            this.dtpMedDestructionDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.medDestructionBindingSource, "DestructionDate", true));
            this.dtpMedDestructionDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMedDestructionDate.Location = new System.Drawing.Point(113, 5);
            this.dtpMedDestructionDate.Name = "dtpMedDestructionDate";
            this.dtpMedDestructionDate.Size = new System.Drawing.Size(174, 20);
            this.dtpMedDestructionDate.TabIndex = 17;
            this.pnlMain.SetColumnSpan(this.dtpMedDestructionDate, 2);
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.Location = new System.Drawing.Point(228, 204);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 24);
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(355, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 24);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblResident
            // 
            this.lblResident.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResident.Location = new System.Drawing.Point(93, 86);
            this.lblResident.Name = "lblResident";
            this.lblResident.Size = new System.Drawing.Size(332, 26);
            this.lblResident.TabIndex = 0;
            this.lblResident.Text = "Resident:";
            this.lblResident.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResidentName
            // 
            this.lblResidentName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResidentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblResidentName.Location = new System.Drawing.Point(93, 10);
            this.lblResidentName.Name = "lblResidentName";
            this.lblResidentName.Size = new System.Drawing.Size(332, 26);
            this.lblResidentName.TabIndex = 6;
            this.lblResidentName.Text = "<Resident - Resident - Resident>";
            this.lblResidentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblResidentName.AutoEllipsis = true;
            this.pnlMain.SetColumnSpan(this.lblResidentName, 3);
            // 
            // lblMedication
            // 
            this.lblMedication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMedication.Location = new System.Drawing.Point(93, 86);
            this.lblMedication.Name = "lblMedication";
            this.lblMedication.Size = new System.Drawing.Size(332, 26);
            this.lblMedication.TabIndex = 0;
            this.lblMedication.Text = "Order:";
            this.lblMedication.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMedicationName
            // 
            this.lblMedicationName.AutoSize = false;
            this.lblMedicationName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMedicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMedicationName.Location = new System.Drawing.Point(305, 8);
            this.lblMedicationName.Name = "lblMedicationName";
            this.lblMedicationName.Size = new System.Drawing.Size(132, 17);
            this.lblMedicationName.TabIndex = 25;
            this.lblMedicationName.Text = "Medication Name";
            this.lblMedicationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMedicationName.AutoEllipsis = true;
            this.pnlMain.SetColumnSpan(this.lblMedicationName, 3);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AutoSize = true;
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlBottom.Controls.Add(this.btnSave, 2, 0);
            this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 208);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.RowCount = 1;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlBottom.Size = new System.Drawing.Size(438, 36);
            this.pnlBottom.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.ColumnCount = 4;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Controls.Add(this.lblResident, 0, 0);
            this.pnlMain.Controls.Add(this.lblResidentName, 1, 0);
            this.pnlMain.Controls.Add(this.lblMedication, 0, 1);
            this.pnlMain.Controls.Add(this.lblMedicationName, 1, 1);
            this.pnlMain.Controls.Add(this.lblMedDestructionDate, 0, 2);
            this.pnlMain.Controls.Add(this.dtpMedDestructionDate, 1, 2);
            this.pnlMain.Controls.Add(this.lblMethod, 0, 3);
            this.pnlMain.Controls.Add(this.cbMedDestructionMethodList, 1, 3);
            this.pnlMain.Controls.Add(this.lblReason, 0, 4);
            this.pnlMain.Controls.Add(this.cbMedDestructionReasonList, 1, 4);
            this.pnlMain.Controls.Add(this.lblDestroyedQuantity, 0, 5);
            this.pnlMain.Controls.Add(this.nudMedDestroyedQuantity, 1, 5);
            this.pnlMain.Controls.Add(this.lblGiveUnits, 2, 5);
            this.pnlMain.Controls.Add(this.lblComment, 0, 6);
            this.pnlMain.Controls.Add(this.txtComment, 1, 6);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(10, 10, 4, 3);
            this.pnlMain.RowCount = 7;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Size = new System.Drawing.Size(438, 208);
            this.pnlMain.TabIndex = 1;
            // 
            // DisposeMedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Name = "DisposeMedControl";
            this.Size = new System.Drawing.Size(488, 254);
            this.Load += new System.EventHandler(this.DisposeMedControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMedDestroyedQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDestructionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDestructionReasonListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medDestructionMethodListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label lblDestroyedQuantity;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.Label lblMethod;
        private System.Windows.Forms.Label lblMedDestructionDate;
        private System.Windows.Forms.Label lblGiveUnits;
        private CustomNumericUpDown nudMedDestroyedQuantity;
        private Telerik.WinControls.UI.RadTextBox txtComment;
        private Telerik.WinControls.UI.RadDropDownList cbMedDestructionReasonList;
        private Telerik.WinControls.UI.RadDropDownList cbMedDestructionMethodList;
        private System.Windows.Forms.DateTimePicker dtpMedDestructionDate;
        private System.Windows.Forms.BindingSource medDestructionMethodListBindingSource;
        private System.Windows.Forms.BindingSource medDestructionReasonListBindingSource;
        private System.Windows.Forms.BindingSource medDestructionBindingSource;
        public Telerik.WinControls.UI.RadButton btnSave;
        public Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Label lblMedication;
        private System.Windows.Forms.Label lblMedicationName;
        private System.Windows.Forms.Label lblResident;
        private System.Windows.Forms.Label lblResidentName;
        private System.Windows.Forms.TableLayoutPanel pnlBottom;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
    }
}
