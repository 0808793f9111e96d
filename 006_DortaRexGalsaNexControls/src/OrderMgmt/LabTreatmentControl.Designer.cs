namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class LabTreatmentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource LabTreatmentBindingSource;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker dtoEndDate;
        private DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker dtoStart;
        private System.Windows.Forms.Label _lblAdminister;
        private DortaRex.GalsaNex.Controls.MedPass.MedPassSelectionComboBox medPassSelectionComboBox1;
        private System.Windows.Forms.TextBox txtDiagnosis;
        private System.Windows.Forms.Label descriptionLabel;
        private DortaRex.GalsaNex.Controls.Simple.PerformedByControl performedByControl;
        private System.Windows.Forms.TextBox txtAlertMinutes;
        private System.Windows.Forms.CheckBox chkAlertTime;
        private PhysicianLookupWithIconControl ctlPrescriberName;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label _lblPrescriber;
        private System.Windows.Forms.Label lblPrintOptionsFirst;
        private System.Windows.Forms.Label lblPrintOptionsSecond;
        private System.Windows.Forms.CheckBox chkPrintOnTAR;
        private System.Windows.Forms.CheckBox chkPrintOnMAR;
        private System.Windows.Forms.CheckBox chkPrintOnPO;
        private System.Windows.Forms.TableLayoutPanel tlpAdvanced3Column;
        private System.Windows.Forms.TableLayoutPanel tlpAdvancedMidleColumn;
        private System.Windows.Forms.TableLayoutPanel tlpAdvancedLeftColumn;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.FlowLayoutPanel flpPrintOptions;
        private System.Windows.Forms.FlowLayoutPanel flpChangeAlert;
        private Simple.GivenByControl ctlGivenBy;
        private System.Windows.Forms.CheckBox chkRequireResultDocument;
        private System.Windows.Forms.Label lblLabType;
        private System.Windows.Forms.Label lblSpecimenType;
        private Simple.LabTypeComboboxControl cbLabType;
        private System.Windows.Forms.ComboBox cbSpecimentType;
        private System.Windows.Forms.CheckBox chkRecordObservation;
      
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.Label _lblDiagnosis;
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabTreatmentControl));
         this.descriptionLabel = new System.Windows.Forms.Label();
         this.LabTreatmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
         this.descriptionTextBox = new System.Windows.Forms.TextBox();
         this.dtoEndDate = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
         this.dtoStart = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
         this._lblAdminister = new System.Windows.Forms.Label();
         this.medPassSelectionComboBox1 = new DortaRex.GalsaNex.Controls.MedPass.MedPassSelectionComboBox();
         this.txtDiagnosis = new System.Windows.Forms.TextBox();
         this.performedByControl = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
         this.chkAlertTime = new System.Windows.Forms.CheckBox();
         this.txtAlertMinutes = new System.Windows.Forms.TextBox();
         this._lblPrescriber = new System.Windows.Forms.Label();
         this.ctlPrescriberName = new DortaRex.GalsaNex.Controls.OrderMgmt.PhysicianLookupWithIconControl();
         this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
         this.chkPrintOnMAR = new System.Windows.Forms.CheckBox();
         this.chkPrintOnTAR = new System.Windows.Forms.CheckBox();
         this.chkPrintOnPO = new System.Windows.Forms.CheckBox();
         this.lblPrintOptionsFirst = new System.Windows.Forms.Label();
         this.lblPrintOptionsSecond = new System.Windows.Forms.Label();
         this.tlpAdvanced3Column = new System.Windows.Forms.TableLayoutPanel();
         this.tlpAdvancedMidleColumn = new System.Windows.Forms.TableLayoutPanel();
         this.tlpAdvancedLeftColumn = new System.Windows.Forms.TableLayoutPanel();
         this.flpPrintOptions = new System.Windows.Forms.FlowLayoutPanel();
         this.flpChangeAlert = new System.Windows.Forms.FlowLayoutPanel();
         this.lblMinutes = new System.Windows.Forms.Label();
         this.chkRequireResultDocument = new System.Windows.Forms.CheckBox();
         this.cbSpecimentType = new System.Windows.Forms.ComboBox();
         this.cbLabType = new DortaRex.GalsaNex.Controls.Simple.LabTypeComboboxControl();
         this.lblSpecimenType = new System.Windows.Forms.Label();
         this.lblLabType = new System.Windows.Forms.Label();
         _lblDiagnosis = new System.Windows.Forms.Label();
         this.ctlGivenBy = new DortaRex.GalsaNex.Controls.Simple.GivenByControl();
         this.chkRecordObservation = new System.Windows.Forms.CheckBox();
         this.pnlLayoutTop.SuspendLayout();
         this.pnlLayoutTopExtra.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.LabTreatmentBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
         this.tlpAdvanced3Column.SuspendLayout();
         this.tlpAdvancedMidleColumn.SuspendLayout();
         this.tlpAdvancedLeftColumn.SuspendLayout();
         this.flpPrintOptions.SuspendLayout();
         this.flpChangeAlert.SuspendLayout();
         this.SuspendLayout();
         // 
         // pnlLayoutTop
         // 
         this.pnlLayoutTop.Controls.Add(this.lblLabType);
         this.pnlLayoutTop.Controls.Add(this.lblSpecimenType);
         this.pnlLayoutTop.Controls.Add(this.cbLabType);
         this.pnlLayoutTop.Controls.Add(this.cbSpecimentType);
         this.pnlLayoutTop.Controls.Add(this.chkRequireResultDocument);
         this.pnlLayoutTop.Controls.Add(this.ctlGivenBy);
         this.pnlLayoutTop.Controls.Add(this.chkRecordObservation);
         this.pnlLayoutTop.Controls.Add(this.txtDiagnosis);
         this.pnlLayoutTop.Controls.Add(_lblDiagnosis);
         this.pnlLayoutTop.Controls.Add(this._lblAdminister);
         this.pnlLayoutTop.Controls.Add(this.medPassSelectionComboBox1);
         this.pnlLayoutTop.Controls.Add(this.dtoEndDate);
         this.pnlLayoutTop.Controls.Add(this.dtoStart);
         this.pnlLayoutTop.Controls.Add(this.descriptionTextBox);
         this.pnlLayoutTop.Controls.Add(this.descriptionLabel);
         this.pnlLayoutTop.Size = new System.Drawing.Size(680, 145);
         this.pnlLayoutTop.TabIndex = 0;
         this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionLabel, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionTextBox, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.dtoStart, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.dtoEndDate, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.medPassSelectionComboBox1, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this._lblAdminister, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(_lblDiagnosis, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.txtDiagnosis, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.chkRecordObservation, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.ctlGivenBy, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.chkRequireResultDocument, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.cbSpecimentType, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.cbLabType, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.lblSpecimenType, 0);
         this.pnlLayoutTop.Controls.SetChildIndex(this.lblLabType, 0);
         // 
         // pnlLayoutTopExtra
         // 
         this.pnlLayoutTopExtra.Controls.Add(this.tlpAdvanced3Column);
         this.pnlLayoutTopExtra.Location = new System.Drawing.Point(0, 145);
         this.pnlLayoutTopExtra.Size = new System.Drawing.Size(680, 96);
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
         // descriptionLabel
         // 
         this.descriptionLabel.AutoSize = true;
         this.descriptionLabel.Location = new System.Drawing.Point(6, 8);
         this.descriptionLabel.Name = "descriptionLabel";
         this.descriptionLabel.Size = new System.Drawing.Size(59, 13);
         this.descriptionLabel.TabIndex = 0;
         this.descriptionLabel.Text = "Lab Name:";
         // 
         // LabTreatmentBindingSource
         // 
         this.LabTreatmentBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.LabTreatment);
         this.bindingSourceRefresh1.SetReadValuesOnChange(this.LabTreatmentBindingSource, true);
         this.LabTreatmentBindingSource.CurrentItemChanged += new System.EventHandler(this.LabTreatmentBindingSource_CurrentItemChanged);
         // 
         // descriptionTextBox
         // 
         this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LabTreatmentBindingSource, "Description", true));
         this.descriptionTextBox.Location = new System.Drawing.Point(70, 5);
         this.descriptionTextBox.MaxLength = 250;
         this.descriptionTextBox.Name = "descriptionTextBox";
         this.descriptionTextBox.Size = new System.Drawing.Size(604, 20);
         this.descriptionTextBox.TabIndex = 0;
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
         this.dtoEndDate.OriginalValue = new System.DateTime(2017, 12, 22, 11, 43, 48, 361);
         this.dtoEndDate.OverrideValue = new System.Nullable<System.DateTime>(new System.DateTime(2017, 12, 22, 11, 43, 48, 362));
         this.dtoEndDate.Size = new System.Drawing.Size(230, 32);
         this.dtoEndDate.TabIndex = 9;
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
         this.dtoStart.OriginalValue = new System.DateTime(2017, 12, 22, 11, 43, 48, 365);
         this.dtoStart.OverrideValue = new System.Nullable<System.DateTime>(new System.DateTime(2017, 12, 22, 11, 43, 48, 365));
         this.dtoStart.Size = new System.Drawing.Size(230, 32);
         this.dtoStart.TabIndex = 8;
         this.dtoStart.TimePartVisible = true;
         // 
         // _lblAdminister
         // 
         this._lblAdminister.AutoSize = true;
         this._lblAdminister.Location = new System.Drawing.Point(224, 63);
         this._lblAdminister.Name = "_lblAdminister";
         this._lblAdminister.Size = new System.Drawing.Size(69, 13);
         this._lblAdminister.TabIndex = 0;
         this._lblAdminister.Text = "Administer in:";
         // 
         // medPassSelectionComboBox1
         // 
         this.medPassSelectionComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.medPassSelectionComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("MedPassCode", this.LabTreatmentBindingSource, "PassTypeCode", true));
         this.medPassSelectionComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.medPassSelectionComboBox1.FormattingEnabled = true;
         this.medPassSelectionComboBox1.Location = new System.Drawing.Point(301, 59);
         this.medPassSelectionComboBox1.MedPassCode = "M";
         this.medPassSelectionComboBox1.Name = "medPassSelectionComboBox1";
         this.medPassSelectionComboBox1.Size = new System.Drawing.Size(131, 21);
         this.medPassSelectionComboBox1.TabIndex = 6;
         // 
         // txtDiagnosis
         // 
         this.txtDiagnosis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.txtDiagnosis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LabTreatmentBindingSource, "Diagnosis", true));
         this.txtDiagnosis.Location = new System.Drawing.Point(301, 33);
         this.txtDiagnosis.MaxLength = 40;
         this.txtDiagnosis.Name = "txtDiagnosis";
         this.txtDiagnosis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.txtDiagnosis.Size = new System.Drawing.Size(131, 20);
         this.txtDiagnosis.TabIndex = 5;
         // 
         // performedByControl
         // 
         this.performedByControl.CheckboxText = "Restrict To Role(s):";
         this.tlpAdvancedLeftColumn.SetColumnSpan(this.performedByControl, 2);
         this.performedByControl.DataBindings.Add(new System.Windows.Forms.Binding("RestrictedRoleList", this.LabTreatmentBindingSource, "RestrictedRoleList", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
         this.performedByControl.EmptyListText = "(none)";
         this.performedByControl.Location = new System.Drawing.Point(3, 3);
         this.performedByControl.Name = "performedByControl";
         this.performedByControl.PreferedControls = DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType.WinForms;
         this.performedByControl.RestrictedRoleList = "";
         this.performedByControl.Size = new System.Drawing.Size(214, 20);
         this.performedByControl.TabIndex = 0;
         this.performedByControl.VisibleColumns = DortaRex.GalsaNex.Controls.Simple.FuncRoles.FuncRoleColumns.Name;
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
         // _lblPrescriber
         // 
         this._lblPrescriber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this._lblPrescriber.AutoSize = true;
         this._lblPrescriber.Location = new System.Drawing.Point(3, 0);
         this._lblPrescriber.Name = "_lblPrescriber";
         this._lblPrescriber.Size = new System.Drawing.Size(57, 22);
         this._lblPrescriber.TabIndex = 54;
         this._lblPrescriber.Text = "Prescriber:";
         this._lblPrescriber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // ctlPrescriberName
         // 
         this.ctlPrescriberName.DataBindings.Add(new System.Windows.Forms.Binding("Physician", this.LabTreatmentBindingSource, "PrescriberIdentity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.ctlPrescriberName.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctlPrescriberName.Location = new System.Drawing.Point(66, 0);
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
         // chkPrintOnMAR
         // 
         this.chkPrintOnMAR.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.LabTreatmentBindingSource, "PrintOnMAR", true));
         this.chkPrintOnMAR.Location = new System.Drawing.Point(25, 1);
         this.chkPrintOnMAR.Margin = new System.Windows.Forms.Padding(25, 1, 1, 1);
         this.chkPrintOnMAR.Name = "chkPrintOnMAR";
         this.chkPrintOnMAR.Size = new System.Drawing.Size(50, 17);
         this.chkPrintOnMAR.TabIndex = 1;
         this.chkPrintOnMAR.Text = "MAR";
         // 
         // chkPrintOnTAR
         // 
         this.chkPrintOnTAR.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.LabTreatmentBindingSource, "PrintOnTAR", true));
         this.chkPrintOnTAR.Location = new System.Drawing.Point(77, 1);
         this.chkPrintOnTAR.Margin = new System.Windows.Forms.Padding(1);
         this.chkPrintOnTAR.Name = "chkPrintOnTAR";
         this.chkPrintOnTAR.Size = new System.Drawing.Size(48, 17);
         this.chkPrintOnTAR.TabIndex = 2;
         this.chkPrintOnTAR.Text = "TAR";
         // 
         // chkPrintOnPO
         // 
         this.chkPrintOnPO.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.LabTreatmentBindingSource, "PrintOnPO", true));
         this.chkPrintOnPO.Location = new System.Drawing.Point(127, 1);
         this.chkPrintOnPO.Margin = new System.Windows.Forms.Padding(1);
         this.chkPrintOnPO.Name = "chkPrintOnPO";
         this.chkPrintOnPO.Size = new System.Drawing.Size(114, 17);
         this.chkPrintOnPO.TabIndex = 3;
         this.chkPrintOnPO.Text = "Physician’s Orders";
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
         // tlpAdvanced3Column
         // 
         this.tlpAdvanced3Column.ColumnCount = 3;
         this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
         this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
         this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedMidleColumn, 1, 0);
         this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedLeftColumn, 0, 0);
         this.tlpAdvanced3Column.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tlpAdvanced3Column.Location = new System.Drawing.Point(0, 0);
         this.tlpAdvanced3Column.Name = "tlpAdvanced3Column";
         this.tlpAdvanced3Column.RowCount = 1;
         this.tlpAdvanced3Column.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpAdvanced3Column.Size = new System.Drawing.Size(680, 96);
         this.tlpAdvanced3Column.TabIndex = 70;
         // 
         // tlpAdvancedMidleColumn
         // 
         this.tlpAdvancedMidleColumn.ColumnCount = 2;
         this.tlpAdvancedMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
         this.tlpAdvancedMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpAdvancedMidleColumn.Controls.Add(this._lblPrescriber, 0, 0);
         this.tlpAdvancedMidleColumn.Controls.Add(this.ctlPrescriberName, 1, 0);
         this.tlpAdvancedMidleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tlpAdvancedMidleColumn.Location = new System.Drawing.Point(245, 0);
         this.tlpAdvancedMidleColumn.Margin = new System.Windows.Forms.Padding(0);
         this.tlpAdvancedMidleColumn.Name = "tlpAdvancedMidleColumn";
         this.tlpAdvancedMidleColumn.RowCount = 2;
         this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlpAdvancedMidleColumn.Size = new System.Drawing.Size(215, 96);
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
         this.tlpAdvancedLeftColumn.RowCount = 5;
         this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlpAdvancedLeftColumn.Size = new System.Drawing.Size(245, 96);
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
         // chkRequireResultDocument
         // 
         this.chkRequireResultDocument.AutoSize = true;
         this.chkRequireResultDocument.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.LabTreatmentBindingSource, "RequireLabResult", true));
         this.chkRequireResultDocument.Location = new System.Drawing.Point(3, 86);
         this.chkRequireResultDocument.Name = "chkRequireResultDocument";
         this.chkRequireResultDocument.Size = new System.Drawing.Size(148, 17);
         this.chkRequireResultDocument.TabIndex = 4;
         this.chkRequireResultDocument.Text = "Require Result Document";
         // 
         // cbSpecimentType
         // 
         this.cbSpecimentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbSpecimentType.FormattingEnabled = true;
         this.cbSpecimentType.Location = new System.Drawing.Point(93, 33);
         this.cbSpecimentType.Name = "cbSpecimentType";
         this.cbSpecimentType.Size = new System.Drawing.Size(124, 21);
         this.cbSpecimentType.TabIndex = 1;
         this.cbSpecimentType.SelectedIndexChanged += new System.EventHandler(this.cbSpecimentType_SelectedIndexChanged);
         this.cbSpecimentType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbSpecimentType_Format);
         // 
         // cbLabType
         // 
         this.cbLabType.DisplayMember = "Title";
         this.cbLabType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbLabType.DropDownWidth = 300;
         this.cbLabType.FormattingEnabled = true;
         this.cbLabType.Location = new System.Drawing.Point(93, 59);
         this.cbLabType.Name = "cbLabType";
         this.cbLabType.Size = new System.Drawing.Size(124, 21);
         this.cbLabType.TabIndex = 2;
         this.cbLabType.ValueMember = "Id";
         this.cbLabType.SelectedIndexChanged += new System.EventHandler(this.cbLabType_SelectedIndexChanged);
         // 
         // lblSpecimenType
         // 
         this.lblSpecimenType.AutoSize = true;
         this.lblSpecimenType.Location = new System.Drawing.Point(3, 36);
         this.lblSpecimenType.Name = "lblSpecimenType";
         this.lblSpecimenType.Size = new System.Drawing.Size(84, 13);
         this.lblSpecimenType.TabIndex = 12;
         this.lblSpecimenType.Text = "Specimen Type:";
         // 
         // lblLabType
         // 
         this.lblLabType.AutoSize = true;
         this.lblLabType.Location = new System.Drawing.Point(3, 62);
         this.lblLabType.Name = "lblLabType";
         this.lblLabType.Size = new System.Drawing.Size(55, 13);
         this.lblLabType.TabIndex = 13;
         this.lblLabType.Text = "Lab Type:";
         // 
         // ctlGivenBy
         // 
         this.ctlGivenBy.AutoSize = true;
         this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("IsSelfAdminister", this.LabTreatmentBindingSource, "SelfAdminister", true));
         this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("ResponsibleParty", this.LabTreatmentBindingSource, "ResponsiblePartyType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null));
         this.ctlGivenBy.DataBindings.Add(new System.Windows.Forms.Binding("Description", this.LabTreatmentBindingSource, "ResponsiblePartyName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, string.Empty));
         this.ctlGivenBy.Location = new System.Drawing.Point(3, 104);
         this.ctlGivenBy.Name = "ctlGivenBy";
         this.ctlGivenBy.Size = new System.Drawing.Size(190, 21);
         this.ctlGivenBy.TabIndex = 5;
         this.ctlGivenBy.CheckboxText = "Given by:";
         this.ctlGivenBy.CheckedChanged += new System.EventHandler(this.OnGivenByCheckboxStateChanged);
         this.ttMain.SetToolTip(this.ctlGivenBy, "Self-administered, or given by Home Health or other outside party");
         // 
         // chkRecordObservation
         // 
         this.chkRecordObservation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
         this.chkRecordObservation.AutoSize = true;
         this.chkRecordObservation.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.LabTreatmentBindingSource, "RequireWoundObservation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.chkRecordObservation.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.LabTreatmentBindingSource, "IsWoundOrder", true, System.Windows.Forms.DataSourceUpdateMode.Never));
         this.chkRecordObservation.Location = new System.Drawing.Point(3, 126);
         this.chkRecordObservation.Margin = new System.Windows.Forms.Padding(2);
         this.chkRecordObservation.Name = "chkRecordObservation";
         this.chkRecordObservation.Size = new System.Drawing.Size(181, 17);
         this.chkRecordObservation.TabIndex = 5;
         this.chkRecordObservation.Text = "Record Observation";
         this.chkRecordObservation.UseVisualStyleBackColor = true;
         // 
         // LabTreatmentControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Name = "LabTreatmentControl";
         this.Size = new System.Drawing.Size(680, 384);
         this.pnlLayoutTop.ResumeLayout(false);
         this.pnlLayoutTop.PerformLayout();
         this.pnlLayoutTopExtra.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.LabTreatmentBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
         this.tlpAdvanced3Column.ResumeLayout(false);
         this.tlpAdvancedMidleColumn.ResumeLayout(false);
         this.tlpAdvancedMidleColumn.PerformLayout();
         this.tlpAdvancedLeftColumn.ResumeLayout(false);
         this.tlpAdvancedLeftColumn.PerformLayout();
         this.flpPrintOptions.ResumeLayout(false);
         this.flpChangeAlert.ResumeLayout(false);
         this.flpChangeAlert.PerformLayout();
         this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

    }
}
