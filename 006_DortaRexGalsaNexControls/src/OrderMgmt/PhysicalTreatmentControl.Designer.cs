using DortaRex.GalsaNex.Controls.Simple.Treatments;
namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
	partial class PhysicalTreatmentControl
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label _lblDiagnosis;
			System.Windows.Forms.Label _lblEquivalent;
			System.Windows.Forms.Label _lblSource;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhysicalTreatmentControl));
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.PhysicalTreatmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.descriptionTextBox = new System.Windows.Forms.TextBox();
			this.chkRecordBodyLocation = new System.Windows.Forms.CheckBox();
			this.dtoEndDate = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
			this.dtoStart = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
			this._lblAdminister = new System.Windows.Forms.Label();
			this.medPassSelectionComboBox1 = new DortaRex.GalsaNex.Controls.MedPass.MedPassSelectionComboBox();
			this.ctlGivenBy = new DortaRex.GalsaNex.Controls.Simple.GivenByControl();
			this.txtDiagnosis = new System.Windows.Forms.TextBox();
			this.reviewOrderControl = new ReviewOrderControlcs();
			this.barcodeListControl1 = new BarcodeListControl();
			this.txtEquivalent = new System.Windows.Forms.TextBox();
			this.vitalDataToCollectControl = new DortaRex.GalsaNex.Controls.Simple.VitalDataToCollectControl();
			this.performedByControl = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
			this.chkAlertTime = new System.Windows.Forms.CheckBox();
			this.txtAlertMinutes = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.dtExpireDate = new System.Windows.Forms.DateTimePicker();
			this._lblPrescriber = new System.Windows.Forms.Label();
			this.ctlPrescriberName = new PhysicianLookupWithIconControl();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.dtOriginDate = new System.Windows.Forms.DateTimePicker();
			this.chkPrintOnMAR = new System.Windows.Forms.CheckBox();
			this.chkPrintOnTAR = new System.Windows.Forms.CheckBox();
			this.chkPrintOnPO = new System.Windows.Forms.CheckBox();
			this.chkbxRequireSecondSignature = new System.Windows.Forms.CheckBox();
			this.cycleTypeComboBox1 = new DortaRex.GalsaNex.Controls.Simple.CycleTypeComboBox();
			this._lblCycleType = new System.Windows.Forms.Label();
			this.lblPrintOptionsFirst = new System.Windows.Forms.Label();
			this.lblPrintOptionsSecond = new System.Windows.Forms.Label();
			this.supplierComboBox1 = new DortaRex.GalsaNex.Controls.Simple.SupplierComboBox();
			this.tlpAdvanced3Column = new System.Windows.Forms.TableLayoutPanel();
			this.tlpAdvancedRightColumn = new System.Windows.Forms.TableLayoutPanel();
			this.dtLastPrescribed = new System.Windows.Forms.DateTimePicker();
			this.lblLastPrescribed = new System.Windows.Forms.Label();
			this.cboFollowUpTime = new DortaRex.GalsaNex.Controls.Simple.FollowUpTimeComboBox();
			this._lblFollowup = new System.Windows.Forms.Label();
			this.chkRequireFollowUpResult = new System.Windows.Forms.CheckBox();
			this.tlpAdvancedMidleColumn = new System.Windows.Forms.TableLayoutPanel();
			this.tlpAdvancedLeftColumn = new System.Windows.Forms.TableLayoutPanel();
			this.flpPrintOptions = new System.Windows.Forms.FlowLayoutPanel();
			this.flpChangeAlert = new System.Windows.Forms.FlowLayoutPanel();
			this.lblMinutes = new System.Windows.Forms.Label();
			this.picSiteLocation = new System.Windows.Forms.PictureBox();
			this.flpWaitBetweenAdmins = new System.Windows.Forms.FlowLayoutPanel();
			this.chkLimitAdmin = new System.Windows.Forms.CheckBox();
			this.txtMinTime = new System.Windows.Forms.TextBox();
			this._lblHours = new System.Windows.Forms.Label();
			_lblDiagnosis = new System.Windows.Forms.Label();
			_lblEquivalent = new System.Windows.Forms.Label();
			_lblSource = new System.Windows.Forms.Label();
			this.pnlLayoutTop.SuspendLayout();
			this.pnlLayoutTopExtra.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PhysicalTreatmentBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.tlpAdvanced3Column.SuspendLayout();
			this.tlpAdvancedRightColumn.SuspendLayout();
			this.tlpAdvancedMidleColumn.SuspendLayout();
			this.tlpAdvancedLeftColumn.SuspendLayout();
			this.flpPrintOptions.SuspendLayout();
			this.flpChangeAlert.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).BeginInit();
			this.flpWaitBetweenAdmins.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLayoutTop
			// 
			this.pnlLayoutTop.Controls.Add(this.picSiteLocation);
			this.pnlLayoutTop.Controls.Add(this.vitalDataToCollectControl);
			this.pnlLayoutTop.Controls.Add(this.txtEquivalent);
			this.pnlLayoutTop.Controls.Add(_lblEquivalent);
			this.pnlLayoutTop.Controls.Add(this.reviewOrderControl);
			this.pnlLayoutTop.Controls.Add(this.txtDiagnosis);
			this.pnlLayoutTop.Controls.Add(_lblDiagnosis);
			this.pnlLayoutTop.Controls.Add(this.ctlGivenBy);
			this.pnlLayoutTop.Controls.Add(this._lblAdminister);
			this.pnlLayoutTop.Controls.Add(this.medPassSelectionComboBox1);
			this.pnlLayoutTop.Controls.Add(this.dtoEndDate);
			this.pnlLayoutTop.Controls.Add(this.dtoStart);
			this.pnlLayoutTop.Controls.Add(this.descriptionTextBox);
			this.pnlLayoutTop.Controls.Add(this.descriptionLabel);
			this.pnlLayoutTop.Controls.Add(this.chkRecordBodyLocation);
			this.pnlLayoutTop.Size = new System.Drawing.Size(680, 160);
			this.pnlLayoutTop.TabIndex = 0;
			this.pnlLayoutTop.Controls.SetChildIndex(this.chkRecordBodyLocation, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionLabel, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionTextBox, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.dtoStart, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.dtoEndDate, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.medPassSelectionComboBox1, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this._lblAdminister, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.ctlGivenBy, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(_lblDiagnosis, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.txtDiagnosis, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.reviewOrderControl, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(_lblEquivalent, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.txtEquivalent, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.vitalDataToCollectControl, 0);
			this.pnlLayoutTop.Controls.SetChildIndex(this.picSiteLocation, 0);
			// 
			// pnlLayoutTopExtra
			// 
			this.pnlLayoutTopExtra.Controls.Add(this.tlpAdvanced3Column);
			this.pnlLayoutTopExtra.Location = new System.Drawing.Point(0, 194);
			this.pnlLayoutTopExtra.Size = new System.Drawing.Size(680, 155);
			this.pnlLayoutTopExtra.TabIndex = 1;
			// 
			// _lblDiagnosis
			// 
			_lblDiagnosis.AutoSize = true;
			_lblDiagnosis.Location = new System.Drawing.Point(223, 36);
			_lblDiagnosis.Name = "_lblDiagnosis";
			_lblDiagnosis.Size = new System.Drawing.Size(56, 13);
			_lblDiagnosis.TabIndex = 0;
			_lblDiagnosis.Text = "Diagnosis:";
			// 
			// _lblEquivalent
			// 
			_lblEquivalent.AutoSize = true;
			_lblEquivalent.Location = new System.Drawing.Point(223, 60);
			_lblEquivalent.Name = "_lblEquivalent";
			_lblEquivalent.Size = new System.Drawing.Size(76, 13);
			_lblEquivalent.TabIndex = 45;
			_lblEquivalent.Text = "Equivalent To:";
			// 
			// _lblSource
			// 
			_lblSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			_lblSource.AutoSize = true;
			_lblSource.Location = new System.Drawing.Point(16, 44);
			_lblSource.Name = "_lblSource";
			_lblSource.Size = new System.Drawing.Size(44, 23);
			_lblSource.TabIndex = 69;
			_lblSource.Text = "Source:";
			_lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.AutoSize = true;
			this.descriptionLabel.Location = new System.Drawing.Point(6, 8);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(58, 13);
			this.descriptionLabel.TabIndex = 0;
			this.descriptionLabel.Text = "Treatment:";
			// 
			// PhysicalTreatmentBindingSource
			// 
			this.PhysicalTreatmentBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.PhysicalTreatment);
			this.bindingSourceRefresh1.SetReadValuesOnChange(this.PhysicalTreatmentBindingSource, true);
			this.PhysicalTreatmentBindingSource.CurrentItemChanged += new System.EventHandler(this.PhysicalTreatmentBindingSource_CurrentItemChanged);
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.PhysicalTreatmentBindingSource, "Description", true));
			this.descriptionTextBox.Location = new System.Drawing.Point(70, 5);
			this.descriptionTextBox.MaxLength = 250;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.Size = new System.Drawing.Size(604, 20);
			this.descriptionTextBox.TabIndex = 0;
			// 
			// chkRecordBodyLocation
			// 
			this.chkRecordBodyLocation.AutoSize = true;
			this.chkRecordBodyLocation.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.PhysicalTreatmentBindingSource, "RecordBodyLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkRecordBodyLocation.Location = new System.Drawing.Point(8, 33);
			this.chkRecordBodyLocation.Name = "chkRecordBodyLocation";
			this.chkRecordBodyLocation.Size = new System.Drawing.Size(97, 17);
			this.chkRecordBodyLocation.TabIndex = 1;
			this.chkRecordBodyLocation.Text = "Note Body Site";
			this.chkRecordBodyLocation.CheckedChanged += new System.EventHandler(this.chkRecordBodyLocation_CheckedChanged);
			// 
			// dtoEndDate
			// 
			this.dtoEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtoEndDate.BackColor = System.Drawing.Color.White;
			this.dtoEndDate.DataEntryType = DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.EndDate;
			this.dtoEndDate.IsOverridden = false;
			this.dtoEndDate.Location = new System.Drawing.Point(445, 64);
			this.dtoEndDate.Name = "dtoEndDate";
			this.dtoEndDate.ObjectWrapper = null;
			this.dtoEndDate.OriginalValue = new System.DateTime(2017, 9, 7, 17, 22, 39, 620);
			this.dtoEndDate.OverrideValue = new System.DateTime(2017, 9, 7, 17, 22, 39, 620);
			this.dtoEndDate.Size = new System.Drawing.Size(230, 32);
			this.dtoEndDate.TabIndex = 8;
			this.dtoEndDate.TimePartVisible = true;
			// 
			// dtoStart
			// 
			this.dtoStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtoStart.BackColor = System.Drawing.Color.White;
			this.dtoStart.DataEntryType = DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.StartDate;
			this.dtoStart.IsOverridden = false;
			this.dtoStart.Location = new System.Drawing.Point(445, 31);
			this.dtoStart.Name = "dtoStart";
			this.dtoStart.ObjectWrapper = null;
			this.dtoStart.OriginalValue = new System.DateTime(2017, 9, 7, 17, 22, 39, 634);
			this.dtoStart.OverrideValue = new System.DateTime(2017, 9, 7, 17, 22, 39, 634);
			this.dtoStart.Size = new System.Drawing.Size(230, 32);
			this.dtoStart.TabIndex = 8;
			this.dtoStart.TimePartVisible = true;
			// 
			// _lblAdminister
			// 
			this._lblAdminister.AutoSize = true;
			this._lblAdminister.Location = new System.Drawing.Point(224, 87);
			this._lblAdminister.Name = "_lblAdminister";
			this._lblAdminister.Size = new System.Drawing.Size(69, 13);
			this._lblAdminister.TabIndex = 0;
			this._lblAdminister.Text = "Administer in:";
			// 
			// medPassSelectionComboBox1
			// 
			this.medPassSelectionComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.medPassSelectionComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("MedPassCode", this.PhysicalTreatmentBindingSource, "PassTypeCode", true));
			this.medPassSelectionComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.medPassSelectionComboBox1.FormattingEnabled = true;
			this.medPassSelectionComboBox1.Location = new System.Drawing.Point(301, 83);
			this.medPassSelectionComboBox1.MedPassCode = "M";
			this.medPassSelectionComboBox1.Name = "medPassSelectionComboBox1";
			this.medPassSelectionComboBox1.Size = new System.Drawing.Size(131, 21);
			this.medPassSelectionComboBox1.TabIndex = 6;
			// 
			// ctlGivenBy
			// 
			this.ctlGivenBy.AutoSize = true;
			this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("IsSelfAdminister", this.PhysicalTreatmentBindingSource, "SelfAdminister", true));
			this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("ResponsibleParty", this.PhysicalTreatmentBindingSource, "ResponsiblePartyType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null));
			this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("Description", this.PhysicalTreatmentBindingSource, "ResponsiblePartyName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
			this.ctlGivenBy.Location = new System.Drawing.Point(8, 56);
			this.ctlGivenBy.Name = "ctlGivenBy";
			this.ctlGivenBy.Size = new System.Drawing.Size(190, 21);
			this.ctlGivenBy.TabIndex = 2;
			this.ctlGivenBy.CheckboxText = "Given by:";
			this.ctlGivenBy.CheckedChanged += new System.EventHandler(this.OnGivenByCheckboxStateChanged);
			this.ttMain.SetToolTip(this.ctlGivenBy, "Self-administered, or given by Home Health or other outside party");
			// 
			// txtDiagnosis
			// 
			this.txtDiagnosis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDiagnosis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.PhysicalTreatmentBindingSource, "Diagnosis", true));
			this.txtDiagnosis.Location = new System.Drawing.Point(301, 33);
			this.txtDiagnosis.MaxLength = 40;
			this.txtDiagnosis.Name = "txtDiagnosis";
			this.txtDiagnosis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDiagnosis.Size = new System.Drawing.Size(131, 20);
			this.txtDiagnosis.TabIndex = 4;
			// 
			// reviewOrderControl
			// 
			this.reviewOrderControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.reviewOrderControl.CheckTreatment = null;
			this.reviewOrderControl.Location = new System.Drawing.Point(446, 129);
			this.reviewOrderControl.Name = "reviewOrderControl";
			this.reviewOrderControl.SelectedALC = null;
			this.reviewOrderControl.Size = new System.Drawing.Size(228, 25);
			this.reviewOrderControl.TabIndex = 10;
			this.reviewOrderControl.OnTreatmentNeedToSave += new ReviewOrderControlcs.OnTreatmentNeedToSaveDelegate(this.OnReviewOrderControlTreatmentNeedToSave);
			this.reviewOrderControl.OnFocusEndDateOverride += new System.EventHandler(this.OnReviewOrderControlFocusEndDateOverride);
			this.reviewOrderControl.OnEnableEditMode += new System.EventHandler(this.OnReviewOrderControlEnableEditMode);
			this.reviewOrderControl.OnTreatmentReviewStatusChanged += new TreatmentReviewStatusChanged(this.OnTreatmentReviewStatusChanged);
			// 
			// barcodeListControl1
			// 
			this.tlpAdvancedMidleColumn.SetColumnSpan(this.barcodeListControl1, 2);
			this.barcodeListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.barcodeListControl1.Location = new System.Drawing.Point(0, 1);
			this.barcodeListControl1.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
			this.barcodeListControl1.Name = "barcodeListControl1";
			this.barcodeListControl1.Size = new System.Drawing.Size(212, 20);
			this.barcodeListControl1.TabIndex = 6;
			this.barcodeListControl1.Treatment = null;
			// 
			// txtEquivalent
			// 
			this.txtEquivalent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtEquivalent.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.PhysicalTreatmentBindingSource, "EquivalentName", true));
			this.txtEquivalent.Location = new System.Drawing.Point(301, 57);
			this.txtEquivalent.MaxLength = 50;
			this.txtEquivalent.Name = "txtEquivalent";
			this.txtEquivalent.Size = new System.Drawing.Size(131, 20);
			this.txtEquivalent.TabIndex = 5;
			// 
			// vitalDataToCollectControl
			// 
			this.vitalDataToCollectControl.HideCheckBox = false;
			this.vitalDataToCollectControl.Location = new System.Drawing.Point(8, 78);
			this.vitalDataToCollectControl.Name = "vitalDataToCollectControl";
			this.vitalDataToCollectControl.Size = new System.Drawing.Size(190, 22);
			this.vitalDataToCollectControl.TabIndex = 3;
			this.vitalDataToCollectControl.VitalsToObject = null;
			// 
			// performedByControl
			// 
			this.tlpAdvancedLeftColumn.SetColumnSpan(this.performedByControl, 2);
			this.performedByControl.DataBindings.Add(new System.Windows.Forms.Binding("RestrictedRoleList", this.PhysicalTreatmentBindingSource, "RestrictedRoleList", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
			this.performedByControl.Location = new System.Drawing.Point(3, 3);
			this.performedByControl.Name = "performedByControl";
			this.performedByControl.Size = new System.Drawing.Size(214, 20);
			this.performedByControl.TabIndex = 0;
			// 
			// chkAlertTime
			// 
			this.chkAlertTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.chkAlertTime.AutoSize = true;
			this.chkAlertTime.Location = new System.Drawing.Point(3, 1);
			this.chkAlertTime.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.chkAlertTime.Name = "chkAlertTime";
			this.chkAlertTime.Size = new System.Drawing.Size(99, 20);
			this.chkAlertTime.TabIndex = 4;
			this.chkAlertTime.Text = "Change Alert to";
			this.chkAlertTime.UseVisualStyleBackColor = true;
			this.chkAlertTime.CheckedChanged += new System.EventHandler(this.chkAlertTime_CheckedChanged);
			// 
			// txtAlertMinutes
			// 
			this.txtAlertMinutes.Enabled = false;
			this.txtAlertMinutes.Location = new System.Drawing.Point(108, 1);
			this.txtAlertMinutes.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtAlertMinutes.Name = "txtAlertMinutes";
			this.txtAlertMinutes.Size = new System.Drawing.Size(28, 20);
			this.txtAlertMinutes.TabIndex = 5;
			this.txtAlertMinutes.Text = "60";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 22);
			this.label3.TabIndex = 53;
			this.label3.Text = "Origin. Date:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 22);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 22);
			this.label4.TabIndex = 51;
			this.label4.Text = "Package Expires:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtExpireDate
			// 
			this.dtExpireDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtExpireDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtExpireDate.Location = new System.Drawing.Point(103, 23);
			this.dtExpireDate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.dtExpireDate.Name = "dtExpireDate";
			this.dtExpireDate.ShowCheckBox = true;
			this.dtExpireDate.Size = new System.Drawing.Size(112, 20);
			this.dtExpireDate.TabIndex = 11;
			this.dtExpireDate.ValueChanged += new System.EventHandler(this.dtNullableDate_ValueChanged);
			this.dtExpireDate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtNullableDate_ValueChanged);
			this.dtExpireDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NullableDateBox_KeyUp);
			// 
			// _lblPrescriber
			// 
			this._lblPrescriber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lblPrescriber.AutoSize = true;
			this._lblPrescriber.Location = new System.Drawing.Point(3, 22);
			this._lblPrescriber.Name = "_lblPrescriber";
			this._lblPrescriber.Size = new System.Drawing.Size(57, 22);
			this._lblPrescriber.TabIndex = 54;
			this._lblPrescriber.Text = "Prescriber:";
			this._lblPrescriber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ctlPrescriberName
			// 
			this.ctlPrescriberName.DataBindings.Add(new System.Windows.Forms.Binding("Physician", this.PhysicalTreatmentBindingSource, "PrescriberIdentity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ctlPrescriberName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPrescriberName.Location = new System.Drawing.Point(66, 22);
			this.ctlPrescriberName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.ctlPrescriberName.Name = "ctlPrescriberName";
			this.ctlPrescriberName.Physician = ((DortaRex.GalsaNex.Objects.Business.PhysicianIdentity)(resources.GetObject("ctlPrescriberName.Physician")));
			this.ctlPrescriberName.Size = new System.Drawing.Size(149, 22);
			this.ctlPrescriberName.TabIndex = 7;
			// 
			// bindingSource1
			// 
			this.bindingSource1.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.MedicationTreatment);
			this.bindingSourceRefresh1.SetReadValuesOnChange(this.bindingSource1, false);
			// 
			// dtOriginDate
			// 
			this.dtOriginDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dtOriginDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtOriginDate.Location = new System.Drawing.Point(103, 1);
			this.dtOriginDate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.dtOriginDate.Name = "dtOriginDate";
			this.dtOriginDate.ShowCheckBox = true;
			this.dtOriginDate.Size = new System.Drawing.Size(112, 20);
			this.dtOriginDate.TabIndex = 10;
			this.dtOriginDate.ValueChanged += new System.EventHandler(this.dtNullableDate_ValueChanged);
			this.dtOriginDate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtNullableDate_ValueChanged);
			this.dtOriginDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NullableDateBox_KeyUp);
			// 
			// chkPrintOnMAR
			// 
			this.chkPrintOnMAR.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.PhysicalTreatmentBindingSource, "PrintOnMAR", true));
			this.chkPrintOnMAR.Location = new System.Drawing.Point(25, 1);
			this.chkPrintOnMAR.Margin = new System.Windows.Forms.Padding(25, 1, 1, 1);
			this.chkPrintOnMAR.Name = "chkPrintOnMAR";
			this.chkPrintOnMAR.Size = new System.Drawing.Size(50, 17);
			this.chkPrintOnMAR.TabIndex = 1;
			this.chkPrintOnMAR.Text = "MAR";
			// 
			// chkPrintOnTAR
			// 
			this.chkPrintOnTAR.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.PhysicalTreatmentBindingSource, "PrintOnTAR", true));
			this.chkPrintOnTAR.Location = new System.Drawing.Point(77, 1);
			this.chkPrintOnTAR.Margin = new System.Windows.Forms.Padding(1);
			this.chkPrintOnTAR.Name = "chkPrintOnTAR";
			this.chkPrintOnTAR.Size = new System.Drawing.Size(48, 17);
			this.chkPrintOnTAR.TabIndex = 2;
			this.chkPrintOnTAR.Text = "TAR";
			// 
			// chkPrintOnPO
			// 
			this.chkPrintOnPO.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.PhysicalTreatmentBindingSource, "PrintOnPO", true));
			this.chkPrintOnPO.Location = new System.Drawing.Point(127, 1);
			this.chkPrintOnPO.Margin = new System.Windows.Forms.Padding(1);
			this.chkPrintOnPO.Name = "chkPrintOnPO";
			this.chkPrintOnPO.Size = new System.Drawing.Size(114, 17);
			this.chkPrintOnPO.TabIndex = 3;
			this.chkPrintOnPO.Text = "Physician’s Orders";
			// 
			// chkbxRequireSecondSignature
			// 
			this.chkbxRequireSecondSignature.AutoSize = true;
			this.tlpAdvancedRightColumn.SetColumnSpan(this.chkbxRequireSecondSignature, 2);
			this.chkbxRequireSecondSignature.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.PhysicalTreatmentBindingSource, "RequireSecondSignature", true));
			this.chkbxRequireSecondSignature.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkbxRequireSecondSignature.Location = new System.Drawing.Point(3, 87);
			this.chkbxRequireSecondSignature.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.chkbxRequireSecondSignature.Name = "chkbxRequireSecondSignature";
			this.chkbxRequireSecondSignature.Size = new System.Drawing.Size(212, 17);
			this.chkbxRequireSecondSignature.TabIndex = 15;
			this.chkbxRequireSecondSignature.Text = "Require Second Signature";
			this.chkbxRequireSecondSignature.UseVisualStyleBackColor = true;
			// 
			// cycleTypeComboBox1
			// 
			this.cycleTypeComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cycleTypeComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedCode", this.PhysicalTreatmentBindingSource, "CycleType", true));
			this.cycleTypeComboBox1.DefaultType = DortaRex.GalsaNex.Objects.Business.Enums.CycleFillType.UseDefault;
			this.cycleTypeComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cycleTypeComboBox1.FormattingEnabled = true;
			this.cycleTypeComboBox1.IncludeDefault = true;
			this.cycleTypeComboBox1.Items.AddRange(new object[] {
            "Use Default",
            "Cycle Fill",
            "On-Demand",
            "Third Party"});
			this.cycleTypeComboBox1.Location = new System.Drawing.Point(66, 68);
			this.cycleTypeComboBox1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.cycleTypeComboBox1.Name = "cycleTypeComboBox1";
			this.cycleTypeComboBox1.SelectedCode = DortaRex.GalsaNex.Objects.Business.Enums.CycleFillType.UseDefault;
			this.cycleTypeComboBox1.Size = new System.Drawing.Size(146, 21);
			this.cycleTypeComboBox1.TabIndex = 9;
			// 
			// _lblCycleType
			// 
			this._lblCycleType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._lblCycleType.AutoSize = true;
			this._lblCycleType.Location = new System.Drawing.Point(22, 67);
			this._lblCycleType.Name = "_lblCycleType";
			this._lblCycleType.Size = new System.Drawing.Size(38, 23);
			this._lblCycleType.TabIndex = 68;
			this._lblCycleType.Text = "Refills:";
			this._lblCycleType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrintOptionsFirst
			// 
			this.lblPrintOptionsFirst.AutoSize = true;
			this.lblPrintOptionsFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrintOptionsFirst.Location = new System.Drawing.Point(3, 26);
			this.lblPrintOptionsFirst.Name = "lblPrintOptionsFirst";
			this.lblPrintOptionsFirst.Size = new System.Drawing.Size(88, 13);
			this.lblPrintOptionsFirst.TabIndex = 0;
			this.lblPrintOptionsFirst.Text = "Print  Options.";
			// 
			// lblPrintOptionsSecond
			// 
			this.lblPrintOptionsSecond.AutoSize = true;
			this.lblPrintOptionsSecond.Location = new System.Drawing.Point(112, 26);
			this.lblPrintOptionsSecond.Name = "lblPrintOptionsSecond";
			this.lblPrintOptionsSecond.Size = new System.Drawing.Size(60, 13);
			this.lblPrintOptionsSecond.TabIndex = 0;
			this.lblPrintOptionsSecond.Text = "Include on:";
			// 
			// supplierComboBox1
			// 
			this.supplierComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.supplierComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedGUID", this.PhysicalTreatmentBindingSource, "SupplierGUID", true));
			this.supplierComboBox1.DisplayMember = "MedicationSupplier";
			this.supplierComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.supplierComboBox1.DropDownWidth = 130;
			this.supplierComboBox1.Items.AddRange(new object[] {
            "-- SELECT --"});
			this.supplierComboBox1.Location = new System.Drawing.Point(66, 45);
			this.supplierComboBox1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.supplierComboBox1.Name = "supplierComboBox1";
			this.supplierComboBox1.SelectedGUID = null;
			this.supplierComboBox1.Size = new System.Drawing.Size(146, 21);
			this.supplierComboBox1.TabIndex = 8;
			this.supplierComboBox1.ValueMember = "MedicationSupplierGUID";
			this.supplierComboBox1.SelectedIndexChanged += new System.EventHandler(this.OnSupplierChanged);
			// 
			// tlpAdvanced3Column
			// 
			this.tlpAdvanced3Column.ColumnCount = 3;
			this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
			this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedRightColumn, 2, 0);
			this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedMidleColumn, 1, 0);
			this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedLeftColumn, 0, 0);
			this.tlpAdvanced3Column.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpAdvanced3Column.Location = new System.Drawing.Point(0, 0);
			this.tlpAdvanced3Column.Name = "tlpAdvanced3Column";
			this.tlpAdvanced3Column.RowCount = 1;
			this.tlpAdvanced3Column.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvanced3Column.Size = new System.Drawing.Size(680, 155);
			this.tlpAdvanced3Column.TabIndex = 70;
			// 
			// tlpAdvancedRightColumn
			// 
			this.tlpAdvancedRightColumn.ColumnCount = 2;
			this.tlpAdvancedRightColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46F));
			this.tlpAdvancedRightColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54F));
			this.tlpAdvancedRightColumn.Controls.Add(this.flpWaitBetweenAdmins, 0, 3);
			this.tlpAdvancedRightColumn.Controls.Add(this.dtLastPrescribed, 1, 2);
			this.tlpAdvancedRightColumn.Controls.Add(this.lblLastPrescribed, 0, 2);
			this.tlpAdvancedRightColumn.Controls.Add(this.cboFollowUpTime, 1, 6);
			this.tlpAdvancedRightColumn.Controls.Add(this._lblFollowup, 0, 6);
			this.tlpAdvancedRightColumn.Controls.Add(this.chkRequireFollowUpResult, 0, 5);
			this.tlpAdvancedRightColumn.Controls.Add(this.label3, 0, 0);
			this.tlpAdvancedRightColumn.Controls.Add(this.dtOriginDate, 1, 0);
			this.tlpAdvancedRightColumn.Controls.Add(this.label4, 0, 1);
			this.tlpAdvancedRightColumn.Controls.Add(this.dtExpireDate, 1, 1);
			this.tlpAdvancedRightColumn.Controls.Add(this.chkbxRequireSecondSignature, 0, 4);
			this.tlpAdvancedRightColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpAdvancedRightColumn.Location = new System.Drawing.Point(461, 0);
			this.tlpAdvancedRightColumn.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.tlpAdvancedRightColumn.Name = "tlpAdvancedRightColumn";
			this.tlpAdvancedRightColumn.RowCount = 8;
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvancedRightColumn.Size = new System.Drawing.Size(218, 155);
			this.tlpAdvancedRightColumn.TabIndex = 0;
			// 
			// dtLastPrescribed
			// 
			this.dtLastPrescribed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			// FormattingEnabled again: Mono's Binding constructor drops it (a new order without the date then threw).
			this.dtLastPrescribed.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.PhysicalTreatmentBindingSource, "LastPrescribedDate", true) { FormattingEnabled = true });
			this.dtLastPrescribed.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtLastPrescribed.Location = new System.Drawing.Point(103, 45);
			this.dtLastPrescribed.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.dtLastPrescribed.Name = "dtLastPrescribed";
			this.dtLastPrescribed.ShowCheckBox = true;
			this.dtLastPrescribed.Size = new System.Drawing.Size(112, 20);
			this.dtLastPrescribed.TabIndex = 12;
			this.dtLastPrescribed.ValueChanged += new System.EventHandler(this.dtNullableDate_ValueChanged);
			this.dtLastPrescribed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtNullableDate_ValueChanged);
			this.dtLastPrescribed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NullableDateBox_KeyUp);
			// 
			// lblLastPrescribed
			// 
			this.lblLastPrescribed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.lblLastPrescribed.AutoSize = true;
			this.lblLastPrescribed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLastPrescribed.Location = new System.Drawing.Point(3, 44);
			this.lblLastPrescribed.Name = "lblLastPrescribed";
			this.lblLastPrescribed.Size = new System.Drawing.Size(83, 20);
			this.lblLastPrescribed.TabIndex = 77;
			this.lblLastPrescribed.Text = "Last Prescribed:";
			this.lblLastPrescribed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFollowUpTime
			// 
			this.cboFollowUpTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cboFollowUpTime.DataBindings.Add(new System.Windows.Forms.Binding("FollowUpMinutes", this.PhysicalTreatmentBindingSource, "FollowUpMinutes", true));
			this.cboFollowUpTime.FollowUpMinutes = 0;
			this.cboFollowUpTime.IncludeDefault = true;
			this.cboFollowUpTime.Location = new System.Drawing.Point(105, 125);
			this.cboFollowUpTime.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.cboFollowUpTime.Name = "cboFollowUpTime";
			this.cboFollowUpTime.Size = new System.Drawing.Size(110, 21);
			this.cboFollowUpTime.TabIndex = 17;
			// 
			// _lblFollowup
			// 
			this._lblFollowup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this._lblFollowup.AutoSize = true;
			this._lblFollowup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._lblFollowup.Location = new System.Drawing.Point(3, 124);
			this._lblFollowup.Name = "_lblFollowup";
			this._lblFollowup.Size = new System.Drawing.Size(81, 22);
			this._lblFollowup.TabIndex = 75;
			this._lblFollowup.Text = "Follow-up Time:";
			this._lblFollowup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkRequireFollowUpResult
			// 
			this.chkRequireFollowUpResult.AutoSize = true;
			this.tlpAdvancedRightColumn.SetColumnSpan(this.chkRequireFollowUpResult, 2);
			this.chkRequireFollowUpResult.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.PhysicalTreatmentBindingSource, "IsFollowUpRequired", true));
			this.chkRequireFollowUpResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkRequireFollowUpResult.Location = new System.Drawing.Point(3, 106);
			this.chkRequireFollowUpResult.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.chkRequireFollowUpResult.Name = "chkRequireFollowUpResult";
			this.chkRequireFollowUpResult.Size = new System.Drawing.Size(212, 17);
			this.chkRequireFollowUpResult.TabIndex = 16;
			this.chkRequireFollowUpResult.Text = "Require Follow-up Result";
			this.chkRequireFollowUpResult.UseVisualStyleBackColor = true;
			this.chkRequireFollowUpResult.CheckedChanged += new System.EventHandler(this.chkRequireFollowUpResult_CheckedChanged);
			// 
			// tlpAdvancedMidleColumn
			// 
			this.tlpAdvancedMidleColumn.ColumnCount = 2;
			this.tlpAdvancedMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
			this.tlpAdvancedMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvancedMidleColumn.Controls.Add(this.barcodeListControl1, 0, 0);
			this.tlpAdvancedMidleColumn.Controls.Add(this.supplierComboBox1, 1, 2);
			this.tlpAdvancedMidleColumn.Controls.Add(this.cycleTypeComboBox1, 1, 3);
			this.tlpAdvancedMidleColumn.Controls.Add(this._lblPrescriber, 0, 1);
			this.tlpAdvancedMidleColumn.Controls.Add(this._lblCycleType, 0, 3);
			this.tlpAdvancedMidleColumn.Controls.Add(_lblSource, 0, 2);
			this.tlpAdvancedMidleColumn.Controls.Add(this.ctlPrescriberName, 1, 1);
			this.tlpAdvancedMidleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpAdvancedMidleColumn.Location = new System.Drawing.Point(245, 0);
			this.tlpAdvancedMidleColumn.Margin = new System.Windows.Forms.Padding(0);
			this.tlpAdvancedMidleColumn.Name = "tlpAdvancedMidleColumn";
			this.tlpAdvancedMidleColumn.RowCount = 5;
			this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvancedMidleColumn.Size = new System.Drawing.Size(215, 155);
			this.tlpAdvancedMidleColumn.TabIndex = 1;
			// 
			// tlpAdvancedLeftColumn
			// 
			this.tlpAdvancedLeftColumn.ColumnCount = 2;
			this.tlpAdvancedLeftColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.54546F));
			this.tlpAdvancedLeftColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.45454F));
			this.tlpAdvancedLeftColumn.Controls.Add(this.performedByControl, 0, 0);
			this.tlpAdvancedLeftColumn.Controls.Add(this.lblPrintOptionsFirst, 0, 1);
			this.tlpAdvancedLeftColumn.Controls.Add(this.lblPrintOptionsSecond, 1, 1);
			this.tlpAdvancedLeftColumn.Controls.Add(this.flpPrintOptions, 0, 2);
			this.tlpAdvancedLeftColumn.Controls.Add(this.flpChangeAlert, 0, 3);
			this.tlpAdvancedLeftColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpAdvancedLeftColumn.Location = new System.Drawing.Point(0, 0);
			this.tlpAdvancedLeftColumn.Margin = new System.Windows.Forms.Padding(0);
			this.tlpAdvancedLeftColumn.Name = "tlpAdvancedLeftColumn";
			this.tlpAdvancedLeftColumn.RowCount = 6;
			this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpAdvancedLeftColumn.Size = new System.Drawing.Size(245, 155);
			this.tlpAdvancedLeftColumn.TabIndex = 2;
			// 
			// flpPrintOptions
			// 
			this.tlpAdvancedLeftColumn.SetColumnSpan(this.flpPrintOptions, 2);
			this.flpPrintOptions.Controls.Add(this.chkPrintOnMAR);
			this.flpPrintOptions.Controls.Add(this.chkPrintOnTAR);
			this.flpPrintOptions.Controls.Add(this.chkPrintOnPO);
			this.flpPrintOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpPrintOptions.Location = new System.Drawing.Point(0, 39);
			this.flpPrintOptions.Margin = new System.Windows.Forms.Padding(0);
			this.flpPrintOptions.Name = "flpPrintOptions";
			this.flpPrintOptions.Size = new System.Drawing.Size(245, 20);
			this.flpPrintOptions.TabIndex = 1;
			// 
			// flpChangeAlert
			// 
			this.flpChangeAlert.AutoSize = true;
			this.tlpAdvancedLeftColumn.SetColumnSpan(this.flpChangeAlert, 2);
			this.flpChangeAlert.Controls.Add(this.chkAlertTime);
			this.flpChangeAlert.Controls.Add(this.txtAlertMinutes);
			this.flpChangeAlert.Controls.Add(this.lblMinutes);
			this.flpChangeAlert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpChangeAlert.Location = new System.Drawing.Point(0, 59);
			this.flpChangeAlert.Margin = new System.Windows.Forms.Padding(0);
			this.flpChangeAlert.Name = "flpChangeAlert";
			this.flpChangeAlert.Size = new System.Drawing.Size(245, 22);
			this.flpChangeAlert.TabIndex = 2;
			// 
			// lblMinutes
			// 
			this.lblMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.lblMinutes.AutoSize = true;
			this.lblMinutes.Location = new System.Drawing.Point(142, 0);
			this.lblMinutes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(43, 18);
			this.lblMinutes.TabIndex = 71;
			this.lblMinutes.Text = "minutes";
			this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picSiteLocation
			// 
			this.picSiteLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.picSiteLocation.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picSiteLocation.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_crosshairs;
			this.picSiteLocation.Location = new System.Drawing.Point(103, 32);
			this.picSiteLocation.Name = "picSiteLocation";
			this.picSiteLocation.Size = new System.Drawing.Size(18, 18);
			this.picSiteLocation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picSiteLocation.TabIndex = 51;
			this.picSiteLocation.TabStop = false;
			this.ttMain.SetToolTip(this.picSiteLocation, "Define site rotation...");
			this.picSiteLocation.Visible = false;
			this.picSiteLocation.Click += new System.EventHandler(this.picSiteLocation_Click);
			// 
			// flpWaitBetweenAdmins
			// 
			this.flpWaitBetweenAdmins.AutoSize = true;
			this.tlpAdvancedRightColumn.SetColumnSpan(this.flpWaitBetweenAdmins, 2);
			this.flpWaitBetweenAdmins.Controls.Add(this.chkLimitAdmin);
			this.flpWaitBetweenAdmins.Controls.Add(this.txtMinTime);
			this.flpWaitBetweenAdmins.Controls.Add(this._lblHours);
			this.flpWaitBetweenAdmins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flpWaitBetweenAdmins.Location = new System.Drawing.Point(0, 64);
			this.flpWaitBetweenAdmins.Margin = new System.Windows.Forms.Padding(0);
			this.flpWaitBetweenAdmins.Name = "flpWaitBetweenAdmins";
			this.flpWaitBetweenAdmins.Size = new System.Drawing.Size(218, 22);
			this.flpWaitBetweenAdmins.TabIndex = 78;
			// 
			// chkLimitAdmin
			// 
			this.chkLimitAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.chkLimitAdmin.AutoSize = true;
			this.chkLimitAdmin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.chkLimitAdmin.Location = new System.Drawing.Point(3, 1);
			this.chkLimitAdmin.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.chkLimitAdmin.Name = "chkLimitAdmin";
			this.chkLimitAdmin.Size = new System.Drawing.Size(131, 20);
			this.chkLimitAdmin.TabIndex = 13;
			this.chkLimitAdmin.Text = "Wait between admins:";
			this.chkLimitAdmin.UseVisualStyleBackColor = true;
			this.chkLimitAdmin.CheckedChanged += new System.EventHandler(this.chkLimitAdmin_CheckedChanged);
			// 
			// txtMinTime
			// 
			this.txtMinTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtMinTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.PhysicalTreatmentBindingSource, "MinimumWaitHours", true));
			this.txtMinTime.Location = new System.Drawing.Point(137, 1);
			this.txtMinTime.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
			this.txtMinTime.Name = "txtMinTime";
			this.txtMinTime.Size = new System.Drawing.Size(30, 20);
			this.txtMinTime.TabIndex = 14;
			this.txtMinTime.Visible = false;
			// 
			// _lblHours
			// 
			this._lblHours.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this._lblHours.AutoSize = true;
			this._lblHours.Location = new System.Drawing.Point(173, 0);
			this._lblHours.Name = "_lblHours";
			this._lblHours.Size = new System.Drawing.Size(35, 22);
			this._lblHours.TabIndex = 66;
			this._lblHours.Text = "Hours";
			this._lblHours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._lblHours.Visible = false;
			// 
			// PhysicalTreatmentControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "PhysicalTreatmentControl";
			this.Size = new System.Drawing.Size(680, 491);
			this.Load += new System.EventHandler(this.PatientPhysicalTreatmentControl_Load);
			this.pnlLayoutTop.ResumeLayout(false);
			this.pnlLayoutTop.PerformLayout();
			this.pnlLayoutTopExtra.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PhysicalTreatmentBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.tlpAdvanced3Column.ResumeLayout(false);
			this.tlpAdvancedRightColumn.ResumeLayout(false);
			this.tlpAdvancedRightColumn.PerformLayout();
			this.tlpAdvancedMidleColumn.ResumeLayout(false);
			this.tlpAdvancedMidleColumn.PerformLayout();
			this.tlpAdvancedLeftColumn.ResumeLayout(false);
			this.tlpAdvancedLeftColumn.PerformLayout();
			this.flpPrintOptions.ResumeLayout(false);
			this.flpChangeAlert.ResumeLayout(false);
			this.flpChangeAlert.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).EndInit();
			this.flpWaitBetweenAdmins.ResumeLayout(false);
			this.flpWaitBetweenAdmins.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.BindingSource PhysicalTreatmentBindingSource;
		private System.Windows.Forms.TextBox descriptionTextBox;
		private System.Windows.Forms.CheckBox chkRecordBodyLocation;
		private DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker dtoEndDate;
		private DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker dtoStart;
		private System.Windows.Forms.Label _lblAdminister;
		private DortaRex.GalsaNex.Controls.MedPass.MedPassSelectionComboBox medPassSelectionComboBox1;
		private DortaRex.GalsaNex.Controls.Simple.GivenByControl ctlGivenBy;
		private System.Windows.Forms.TextBox txtDiagnosis;
		private System.Windows.Forms.Label descriptionLabel;
		private ReviewOrderControlcs reviewOrderControl;
		private BarcodeListControl barcodeListControl1;
		private System.Windows.Forms.CheckBox chkbxRequireSecondSignature;
		private System.Windows.Forms.TextBox txtEquivalent;
		private DortaRex.GalsaNex.Controls.Simple.VitalDataToCollectControl vitalDataToCollectControl;
		private DortaRex.GalsaNex.Controls.Simple.PerformedByControl performedByControl;
		private System.Windows.Forms.TextBox txtAlertMinutes;
		private System.Windows.Forms.CheckBox chkAlertTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtExpireDate;
		private System.Windows.Forms.Label label4;
		private PhysicianLookupWithIconControl ctlPrescriberName;
		private System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.Label _lblPrescriber;
		private System.Windows.Forms.DateTimePicker dtOriginDate;
		private System.Windows.Forms.Label lblPrintOptionsFirst;
		private System.Windows.Forms.Label lblPrintOptionsSecond;
		private System.Windows.Forms.CheckBox chkPrintOnTAR;
		private System.Windows.Forms.CheckBox chkPrintOnMAR;
		private System.Windows.Forms.CheckBox chkPrintOnPO;
		private DortaRex.GalsaNex.Controls.Simple.CycleTypeComboBox cycleTypeComboBox1;
		private System.Windows.Forms.Label _lblCycleType;
		private DortaRex.GalsaNex.Controls.Simple.SupplierComboBox supplierComboBox1;
		private System.Windows.Forms.TableLayoutPanel tlpAdvanced3Column;
		private System.Windows.Forms.TableLayoutPanel tlpAdvancedRightColumn;
		private System.Windows.Forms.CheckBox chkRequireFollowUpResult;
		private System.Windows.Forms.Label _lblFollowup;
		private DortaRex.GalsaNex.Controls.Simple.FollowUpTimeComboBox cboFollowUpTime;
		private System.Windows.Forms.TableLayoutPanel tlpAdvancedMidleColumn;
		private System.Windows.Forms.TableLayoutPanel tlpAdvancedLeftColumn;
		private System.Windows.Forms.Label lblMinutes;
		private System.Windows.Forms.FlowLayoutPanel flpPrintOptions;
		private System.Windows.Forms.FlowLayoutPanel flpChangeAlert;
		private System.Windows.Forms.PictureBox picSiteLocation;
		private System.Windows.Forms.Label lblLastPrescribed;
		private System.Windows.Forms.DateTimePicker dtLastPrescribed;
		private System.Windows.Forms.FlowLayoutPanel flpWaitBetweenAdmins;
		private System.Windows.Forms.CheckBox chkLimitAdmin;
		private System.Windows.Forms.TextBox txtMinTime;
		private System.Windows.Forms.Label _lblHours;
	}
}
