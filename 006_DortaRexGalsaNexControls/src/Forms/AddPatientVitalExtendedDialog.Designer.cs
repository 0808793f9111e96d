using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Controls.Simple;

namespace DortaRex.GalsaNex.Controls.Forms
{
	partial class AddPatientVitalExtendedDialog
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bsPatientChartNote = new System.Windows.Forms.BindingSource(this.components);
			this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
			this.edtNote = new Telerik.WinControls.UI.RadTextBox();
			this.cbVitals = new Telerik.WinControls.UI.RadDropDownList();
			this.lblVital = new System.Windows.Forms.Label();
			this.cbResident = new Telerik.WinControls.UI.RadDropDownList();
			this.lblResident = new System.Windows.Forms.Label();
			this.cbCareGiver = new Telerik.WinControls.UI.RadDropDownList();
			this.dtpActual = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
			this.btnDelete = new Telerik.WinControls.UI.RadButton();
			this.btnInsert = new Telerik.WinControls.UI.RadButton();
			this.btnEdit = new Telerik.WinControls.UI.RadButton();
			this.btnSave = new Telerik.WinControls.UI.RadButton();
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.lblActual = new System.Windows.Forms.Label();
			this.lblCaregiver = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.lblPccNotification = new System.Windows.Forms.Label();
			this.ctlVitalsPanel = new DortaRex.GalsaNex.Controls.MedPass.Results.VitalsPanel();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsPatientChartNote)).BeginInit();
			this.tlpBase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNote)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbVitals)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbResident)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCareGiver)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpActual)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.tlpBase);
			this.contentPanel.Size = new System.Drawing.Size(543, 266);
			// 
			// bsPatientChartNote
			// 
			this.bsPatientChartNote.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.PatientChartNote);
			// 
			// tlpBase
			// 
			this.tlpBase.AutoSize = true;
			this.tlpBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpBase.ColumnCount = 5;
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
			this.tlpBase.Controls.Add(this.edtNote, 1, 6);
			this.tlpBase.Controls.Add(this.cbVitals, 1, 2);
			this.tlpBase.Controls.Add(this.lblVital, 0, 2);
			this.tlpBase.Controls.Add(this.cbResident, 1, 1);
			this.tlpBase.Controls.Add(this.lblResident, 0, 1);
			this.tlpBase.Controls.Add(this.cbCareGiver, 1, 4);
			this.tlpBase.Controls.Add(this.dtpActual, 1, 3);
			this.tlpBase.Controls.Add(this.btnDelete, 4, 5);
			this.tlpBase.Controls.Add(this.btnInsert, 4, 4);
			this.tlpBase.Controls.Add(this.btnEdit, 4, 3);
			this.tlpBase.Controls.Add(this.btnSave, 3, 8);
			this.tlpBase.Controls.Add(this.btnCancel, 4, 8);
			this.tlpBase.Controls.Add(this.lblActual, 0, 3);
			this.tlpBase.Controls.Add(this.lblCaregiver, 0, 4);
			this.tlpBase.Controls.Add(this.lblNote, 0, 6);
			this.tlpBase.Controls.Add(this.lblPccNotification, 1, 8);
			this.tlpBase.Controls.Add(this.ctlVitalsPanel, 0, 5);
			this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpBase.Location = new System.Drawing.Point(8, 0);
			this.tlpBase.Name = "tlpBase";
			this.tlpBase.RowCount = 9;
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
			this.tlpBase.Size = new System.Drawing.Size(535, 254);
			this.tlpBase.TabIndex = 35;
			// 
			// edtNote
			// 
			this.edtNote.Dock = System.Windows.Forms.DockStyle.Top;
			this.edtNote.ForeColor = System.Drawing.Color.Black;
			this.edtNote.Location = new System.Drawing.Point(103, 178);
			this.edtNote.Margin = new System.Windows.Forms.Padding(3, 3, 4, 3);
			this.edtNote.Name = "edtNote";
			this.edtNote.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
			this.edtNote.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
			this.edtNote.Size = new System.Drawing.Size(213, 22);
			this.edtNote.TabIndex = 6;
			// 
			// cbVitals
			// 
			this.cbVitals.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbVitals.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cbVitals.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbVitals.Location = new System.Drawing.Point(103, 42);
			this.cbVitals.Margin = new System.Windows.Forms.Padding(3, 3, 4, 3);
			this.cbVitals.Name = "cbVitals";
			this.cbVitals.Size = new System.Drawing.Size(213, 20);
			this.cbVitals.TabIndex = 1;
			this.cbVitals.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbVitals_SelectedIndexChanged);
			// 
			// lblVital
			// 
			this.lblVital.AutoSize = true;
			this.lblVital.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblVital.Location = new System.Drawing.Point(3, 44);
			this.lblVital.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblVital.Name = "lblVital";
			this.lblVital.Size = new System.Drawing.Size(30, 13);
			this.lblVital.TabIndex = 12;
			this.lblVital.Text = "Vital:";
			// 
			// cbResident
			// 
			this.cbResident.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbResident.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cbResident.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbResident.Location = new System.Drawing.Point(103, 8);
			this.cbResident.Margin = new System.Windows.Forms.Padding(3, 3, 4, 3);
			this.cbResident.Name = "cbResident";
			this.cbResident.Size = new System.Drawing.Size(213, 20);
			this.cbResident.TabIndex = 0;
			// 
			// lblResident
			// 
			this.lblResident.AutoSize = true;
			this.lblResident.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblResident.Location = new System.Drawing.Point(3, 10);
			this.lblResident.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblResident.Name = "lblResident";
			this.lblResident.Size = new System.Drawing.Size(52, 13);
			this.lblResident.TabIndex = 10;
			this.lblResident.Text = "Resident:";
			// 
			// cbCareGiver
			// 
			this.cbCareGiver.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbCareGiver.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cbCareGiver.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbCareGiver.Location = new System.Drawing.Point(103, 110);
			this.cbCareGiver.Margin = new System.Windows.Forms.Padding(3, 3, 4, 3);
			this.cbCareGiver.Name = "cbCareGiver";
			this.cbCareGiver.Size = new System.Drawing.Size(213, 20);
			this.cbCareGiver.TabIndex = 3;
			// 
			// dtpActual
			// 
			this.dtpActual.CustomFormat = "g";
			this.dtpActual.Dock = System.Windows.Forms.DockStyle.Top;
			this.dtpActual.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpActual.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.dtpActual.Location = new System.Drawing.Point(103, 76);
			this.dtpActual.MaxDate = System.DateTime.Now;
			this.dtpActual.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtpActual.Name = "dtpActual";
			this.dtpActual.Size = new System.Drawing.Size(213, 18);
			this.dtpActual.TabIndex = 2;
			this.dtpActual.TabStop = false;
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(443, 144);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.RootElement.ControlBounds = new System.Drawing.Rectangle(443, 144, 110, 24);
			this.btnDelete.Size = new System.Drawing.Size(84, 26);
			this.btnDelete.TabIndex = 10;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.Location = new System.Drawing.Point(443, 110);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.RootElement.ControlBounds = new System.Drawing.Rectangle(443, 110, 110, 24);
			this.btnInsert.Size = new System.Drawing.Size(84, 26);
			this.btnInsert.TabIndex = 8;
			this.btnInsert.Text = "Insert";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(443, 76);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.RootElement.ControlBounds = new System.Drawing.Rectangle(443, 76, 110, 24);
			this.btnEdit.Size = new System.Drawing.Size(84, 26);
			this.btnEdit.TabIndex = 7;
			this.btnEdit.Text = "Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(348, 223);
			this.btnSave.Name = "btnSave";
			this.btnSave.RootElement.ControlBounds = new System.Drawing.Rectangle(348, 223, 110, 24);
			this.btnSave.Size = new System.Drawing.Size(84, 26);
			this.btnSave.TabIndex = 11;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(443, 223);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(443, 223, 110, 24);
			this.btnCancel.Size = new System.Drawing.Size(84, 26);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			// 
			// lblActual
			// 
			this.lblActual.AutoSize = true;
			this.lblActual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblActual.Location = new System.Drawing.Point(3, 78);
			this.lblActual.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblActual.Name = "lblActual";
			this.lblActual.Size = new System.Drawing.Size(40, 13);
			this.lblActual.TabIndex = 8;
			this.lblActual.Text = "Actual:";
			// 
			// lblCaregiver
			// 
			this.lblCaregiver.AutoSize = true;
			this.lblCaregiver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCaregiver.Location = new System.Drawing.Point(3, 112);
			this.lblCaregiver.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblCaregiver.Name = "lblCaregiver";
			this.lblCaregiver.Size = new System.Drawing.Size(55, 13);
			this.lblCaregiver.TabIndex = 7;
			this.lblCaregiver.Text = "Caregiver:";
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblNote.Location = new System.Drawing.Point(3, 180);
			this.lblNote.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(33, 13);
			this.lblNote.TabIndex = 5;
			this.lblNote.Text = "Note:";
			// 
			// lblPccNotification
			// 
			this.lblPccNotification.AutoSize = true;
			this.lblPccNotification.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPccNotification.Location = new System.Drawing.Point(103, 220);
			this.lblPccNotification.Name = "lblPccNotification";
			this.lblPccNotification.Size = new System.Drawing.Size(214, 26);
			this.lblPccNotification.TabIndex = 13;
			this.lblPccNotification.Text = "NOTE: Use PointClickCare software to strikeout incorrect values.";
			this.lblPccNotification.Visible = false;
			// 
			// ctlVitalsPanel
			// 
			this.ctlVitalsPanel.AutoScroll = true;
			this.tlpBase.SetColumnSpan(this.ctlVitalsPanel, 2);
			this.ctlVitalsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlVitalsPanel.Location = new System.Drawing.Point(3, 144);
			this.ctlVitalsPanel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.ctlVitalsPanel.Name = "ctlVitalsPanel";
			this.ctlVitalsPanel.RaiseDataChangedEvents = false;
			this.ctlVitalsPanel.Size = new System.Drawing.Size(317, 28);
			this.ctlVitalsPanel.TabIndex = 0;
			// 
			// AddPatientVitalExtendedDialog
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "Edit Pass ";
			this.ClientSize = new System.Drawing.Size(555, 322);
			this.Name = "AddPatientVitalExtendedDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Pass ";
			this.contentPanel.ResumeLayout(false);
			this.contentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsPatientChartNote)).EndInit();
			this.tlpBase.ResumeLayout(false);
			this.tlpBase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtNote)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbVitals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbResident)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbCareGiver)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtpActual)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.BindingSource bsPatientChartNote;
		private System.Windows.Forms.TableLayoutPanel tlpBase;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Label lblActual;
		private System.Windows.Forms.Label lblCaregiver;
		private Telerik.WinControls.UI.RadButton btnDelete;
		private Telerik.WinControls.UI.RadButton btnInsert;
		private Telerik.WinControls.UI.RadButton btnEdit;
		private Telerik.WinControls.UI.RadButton btnSave;
		private Telerik.WinControls.UI.RadButton btnCancel;
		private DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds dtpActual;
		private Telerik.WinControls.UI.RadDropDownList cbCareGiver;
		private Telerik.WinControls.UI.RadDropDownList cbResident;
		private System.Windows.Forms.Label lblResident;
		private Telerik.WinControls.UI.RadDropDownList cbVitals;
		private System.Windows.Forms.Label lblVital;
		private Telerik.WinControls.UI.RadTextBox edtNote;
		private System.Windows.Forms.Label lblPccNotification;
		private DortaRex.GalsaNex.Controls.MedPass.Results.VitalsPanel ctlVitalsPanel;
	}
}
