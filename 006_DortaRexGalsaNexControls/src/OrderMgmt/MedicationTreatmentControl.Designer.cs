using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.MedPass;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Simple.Treatments;
namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class MedicationTreatmentControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.Label _lblStrength;
            System.Windows.Forms.Label _lblForm;
            System.Windows.Forms.Label _lblEquivalent;
            System.Windows.Forms.Label _lblSource;
            System.Windows.Forms.Label _lblDiagnosis;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MedicationTreatmentControl));
            this.descriptionLabel = new System.Windows.Forms.Label();
            this._lblAdminister = new System.Windows.Forms.Label();
            this.IsControlledCheckBox = new System.Windows.Forms.CheckBox();
            this.medicationTreatmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.DrugStrengthTextBox = new System.Windows.Forms.TextBox();
            this.unitOfMeasureListRadComboBox = new Telerik.WinControls.UI.RadDropDownList();
            this.unitOfMeasureListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.unitsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctlGivenBy = new DortaRex.GalsaNex.Controls.Simple.GivenByControl();
            this.txtEquivalent = new System.Windows.Forms.TextBox();
            this.chkSlidingScale = new System.Windows.Forms.CheckBox();
            this.chkRecordBodyLocation = new System.Windows.Forms.CheckBox();
            this.supplierComboBox1 = new DortaRex.GalsaNex.Controls.Simple.SupplierComboBox();
            this.cbRoute = new DortaRex.GalsaNex.Controls.Simple.RouteComboBox();
            this.chkPrintOnPO = new System.Windows.Forms.CheckBox();
            this.chkPrintOnTAR = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.txtDiagnosis = new System.Windows.Forms.TextBox();
            this.reviewOrderControl = new ReviewOrderControlcs();
            this.dtoStart = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this.dtoEndDate = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this.medPassSelectionComboBox1 = new DortaRex.GalsaNex.Controls.MedPass.MedPassSelectionComboBox();
            this.picSSCalc = new System.Windows.Forms.PictureBox();
            this.picInventoryLog = new System.Windows.Forms.PictureBox();
            this.chkPerformedBy = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
            this.chkAlertTime = new System.Windows.Forms.CheckBox();
            this.chkDisableFollowup = new System.Windows.Forms.CheckBox();
            this.chkDisableReason = new System.Windows.Forms.CheckBox();
            this.barcodeListControl1 = new BarcodeListControl();
            this.txtDrugNameLookup = new DrugLookupBox();
            this.chkbxRequireSecondSignature = new System.Windows.Forms.CheckBox();
            this.vitalDataToCollectControl = new DortaRex.GalsaNex.Controls.Simple.VitalDataToCollectControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._lblPrescriber = new System.Windows.Forms.Label();
            this.txtAlertMinutes = new System.Windows.Forms.TextBox();
            this.lblExpireDate = new System.Windows.Forms.Label();
            this.txtMinTime = new System.Windows.Forms.TextBox();
            this.ctlPrescriberName = new PhysicianLookupWithIconControl();
            this._lblHours = new System.Windows.Forms.Label();
            this.drugClassesEntry1 = new DortaRex.GalsaNex.Controls.Simple.DrugClassesEntry();
            this.treatmentSplitBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.chkLimitAdmin = new System.Windows.Forms.CheckBox();
            this.dtExpireDate = new System.Windows.Forms.DateTimePicker();
            this.dtOriginDate = new System.Windows.Forms.DateTimePicker();
            this.cycleTypeComboBox1 = new DortaRex.GalsaNex.Controls.Simple.CycleTypeComboBox();
            this.lblRoute = new System.Windows.Forms.Label();
            this.lblPrintOptionsFirst = new System.Windows.Forms.Label();
            this.lblPrintOptionsSecond = new System.Windows.Forms.Label();
            this._lblFollowup = new System.Windows.Forms.Label();
            this._lblCycleType = new System.Windows.Forms.Label();
            this.cboFollowUpTime = new DortaRex.GalsaNex.Controls.Simple.FollowUpTimeComboBox();
            this.lblHazardLevel = new System.Windows.Forms.Label();
            this.cboHazardLevel = new System.Windows.Forms.ComboBox();
            this.dtLastPrescribed = new System.Windows.Forms.DateTimePicker();
            this.lblLastPrescribed = new System.Windows.Forms.Label();
            this.tlpAdvanced3Column = new System.Windows.Forms.TableLayoutPanel();
            this.tlpAdvancedMidleColumn = new System.Windows.Forms.TableLayoutPanel();
            this.tlpAdvancedRightColumn = new System.Windows.Forms.TableLayoutPanel();
            this.flpMax24HourDosage = new System.Windows.Forms.FlowLayoutPanel();
            this.chkMax24HourDosage = new System.Windows.Forms.CheckBox();
            this.txtMax24HourDosage = new System.Windows.Forms.TextBox();
            this.pnlPackageExperies = new System.Windows.Forms.Panel();
            this.flpWaitBetweenAdmins = new System.Windows.Forms.FlowLayoutPanel();
            this.chkRequireFollowUpResult = new System.Windows.Forms.CheckBox();
            this.tlpAdvancedLeftColumn = new System.Windows.Forms.TableLayoutPanel();
            this.chkRecordNonPharmInterventions = new System.Windows.Forms.CheckBox();
            this.flpPrintOption = new System.Windows.Forms.FlowLayoutPanel();
            this.flpChangeAlert = new System.Windows.Forms.FlowLayoutPanel();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.flpTrackInventory = new System.Windows.Forms.FlowLayoutPanel();
            this.trackInventoryCheckBox = new System.Windows.Forms.CheckBox();
            this.lblUnits = new System.Windows.Forms.Label();
            this.cbUnits = new Telerik.WinControls.UI.RadDropDownList();
            this.flpOverrideCategories = new System.Windows.Forms.FlowLayoutPanel();
            this.chkMedCategories = new System.Windows.Forms.CheckBox();
            this.flpPrintOptTitles = new System.Windows.Forms.FlowLayoutPanel();
            this.picSiteLocation = new System.Windows.Forms.PictureBox();
            _lblStrength = new System.Windows.Forms.Label();
            _lblForm = new System.Windows.Forms.Label();
            _lblEquivalent = new System.Windows.Forms.Label();
            _lblSource = new System.Windows.Forms.Label();
            _lblDiagnosis = new System.Windows.Forms.Label();
            this.pnlLayoutTop.SuspendLayout();
            this.pnlLayoutTopExtra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicationTreatmentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitOfMeasureListRadComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitOfMeasureListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSSCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInventoryLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treatmentSplitBindingSource)).BeginInit();
            this.tlpAdvanced3Column.SuspendLayout();
            this.tlpAdvancedMidleColumn.SuspendLayout();
            this.tlpAdvancedRightColumn.SuspendLayout();
            this.flpMax24HourDosage.SuspendLayout();
            this.pnlPackageExperies.SuspendLayout();
            this.flpWaitBetweenAdmins.SuspendLayout();
            this.tlpAdvancedLeftColumn.SuspendLayout();
            this.flpPrintOption.SuspendLayout();
            this.flpChangeAlert.SuspendLayout();
            this.flpTrackInventory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnits)).BeginInit();
            this.flpOverrideCategories.SuspendLayout();
            this.flpPrintOptTitles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayoutTop
            // 
            this.pnlLayoutTop.Controls.Add(this.txtDrugNameLookup);
            this.pnlLayoutTop.Controls.Add(this.picSiteLocation);
            this.pnlLayoutTop.Controls.Add(this.vitalDataToCollectControl);
            this.pnlLayoutTop.Controls.Add(this.picSSCalc);
            this.pnlLayoutTop.Controls.Add(this._lblAdminister);
            this.pnlLayoutTop.Controls.Add(this.medPassSelectionComboBox1);
            this.pnlLayoutTop.Controls.Add(this.reviewOrderControl);
            this.pnlLayoutTop.Controls.Add(this.descriptionLabel);
            this.pnlLayoutTop.Controls.Add(this.IsControlledCheckBox);
            this.pnlLayoutTop.Controls.Add(this.chkSlidingScale);
            this.pnlLayoutTop.Controls.Add(this.ctlGivenBy);
            this.pnlLayoutTop.Controls.Add(this.unitOfMeasureListRadComboBox);
            this.pnlLayoutTop.Controls.Add(this.chkRecordBodyLocation);
            this.pnlLayoutTop.Controls.Add(this.txtEquivalent);
            this.pnlLayoutTop.Controls.Add(_lblEquivalent);
            this.pnlLayoutTop.Controls.Add(_lblStrength);
            this.pnlLayoutTop.Controls.Add(_lblForm);
            this.pnlLayoutTop.Controls.Add(this.txtDiagnosis);
            this.pnlLayoutTop.Controls.Add(_lblDiagnosis);
            this.pnlLayoutTop.Controls.Add(this.DrugStrengthTextBox);
            this.pnlLayoutTop.Controls.Add(this.dtoStart);
            this.pnlLayoutTop.Controls.Add(this.dtoEndDate);
            this.pnlLayoutTop.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLayoutTop.Size = new System.Drawing.Size(660, 150);
            this.pnlLayoutTop.TabIndex = 0;
            this.pnlLayoutTop.Controls.SetChildIndex(this.dtoEndDate, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.dtoStart, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.DrugStrengthTextBox, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(_lblDiagnosis, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.txtDiagnosis, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(_lblForm, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(_lblStrength, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(_lblEquivalent, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.txtEquivalent, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.chkRecordBodyLocation, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.unitOfMeasureListRadComboBox, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.ctlGivenBy, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.chkSlidingScale, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.IsControlledCheckBox, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.reviewOrderControl, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.medPassSelectionComboBox1, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this._lblAdminister, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.picSSCalc, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.vitalDataToCollectControl, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.picSiteLocation, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.txtDrugNameLookup, 0);
            // 
            // pnlLayoutTopExtra
            // 
            this.pnlLayoutTopExtra.AutoSize = true;
            this.pnlLayoutTopExtra.Controls.Add(this.tlpAdvanced3Column);
            this.pnlLayoutTopExtra.Location = new System.Drawing.Point(0, 169);
            this.pnlLayoutTopExtra.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLayoutTopExtra.MinimumSize = new System.Drawing.Size(0, 175);
            this.pnlLayoutTopExtra.Size = new System.Drawing.Size(660, 175);
            this.pnlLayoutTopExtra.TabIndex = 1;
            // 
            // numMaxDosage
            // 
            this.numMaxDosage.Margin = new System.Windows.Forms.Padding(12, 9, 12, 9);
            // 
            // numMinDosage
            // 
            this.numMinDosage.Margin = new System.Windows.Forms.Padding(12, 9, 12, 9);
            // 
            // _lblStrength
            // 
            _lblStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblStrength.AutoSize = true;
            _lblStrength.Location = new System.Drawing.Point(377, 7);
            _lblStrength.Name = "DrugStrengthLabel";
            _lblStrength.Size = new System.Drawing.Size(50, 13);
            _lblStrength.TabIndex = 0;
            _lblStrength.Text = "Strength:";
            // 
            // _lblForm
            // 
            _lblForm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblForm.AutoSize = true;
            _lblForm.Location = new System.Drawing.Point(516, 7);
            _lblForm.Name = "DrugFormLabel";
            _lblForm.Size = new System.Drawing.Size(33, 13);
            _lblForm.TabIndex = 0;
            _lblForm.Text = "Form:";
            // 
            // _lblEquivalent
            // 
            _lblEquivalent.AutoSize = true;
            _lblEquivalent.Location = new System.Drawing.Point(229, 53);
            _lblEquivalent.Name = "_lblEquivalent";
            _lblEquivalent.Size = new System.Drawing.Size(76, 13);
            _lblEquivalent.TabIndex = 0;
            _lblEquivalent.Text = "Equivalent To:";
            // 
            // _lblSource
            // 
            _lblSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            _lblSource.AutoSize = true;
            _lblSource.Location = new System.Drawing.Point(33, 45);
            _lblSource.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            _lblSource.Name = "_lblSource";
            _lblSource.Size = new System.Drawing.Size(44, 21);
            _lblSource.TabIndex = 0;
            _lblSource.Text = "Source:";
            _lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblDiagnosis
            // 
            _lblDiagnosis.AutoSize = true;
            _lblDiagnosis.Location = new System.Drawing.Point(229, 31);
            _lblDiagnosis.Name = "_lblDiagnosis";
            _lblDiagnosis.Size = new System.Drawing.Size(56, 13);
            _lblDiagnosis.TabIndex = 0;
            _lblDiagnosis.Text = "Diagnosis:";
            //
            // descriptionLabel
            //
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(4, 7);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(62, 13);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Medication:";
            // 
            // _lblAdminister
            // 
            this._lblAdminister.AutoSize = true;
            this._lblAdminister.Location = new System.Drawing.Point(229, 79);
            this._lblAdminister.Name = "_lblAdminister";
            this._lblAdminister.Size = new System.Drawing.Size(69, 13);
            this._lblAdminister.TabIndex = 0;
            this._lblAdminister.Text = "Administer in:";
            // 
            // IsControlledCheckBox
            // 
            this.IsControlledCheckBox.AutoSize = true;
            this.IsControlledCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "IsControlled", true));
            this.IsControlledCheckBox.Location = new System.Drawing.Point(8, 90);
            this.IsControlledCheckBox.Name = "IsControlledCheckBox";
            this.IsControlledCheckBox.Size = new System.Drawing.Size(99, 17);
            this.IsControlledCheckBox.TabIndex = 6;
            this.IsControlledCheckBox.Text = "Controlled Medication";
            this.IsControlledCheckBox.Validated += new System.EventHandler(this.IsControlledCheckBoxOnValidated);
            this.IsControlledCheckBox.CheckedChanged += new System.EventHandler(this.IsControlledCheckBoxCheckedChanged);
            // 
            // medicationTreatmentBindingSource
            // 
            this.medicationTreatmentBindingSource.DataSource = typeof(GalsaNex.Objects.Business.MedicationTreatment);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.medicationTreatmentBindingSource, false);
            this.medicationTreatmentBindingSource.CurrentItemChanged += new System.EventHandler(this.medicationTreatmentBindingSource_CurrentItemChanged);
            // 
            // DrugStrengthTextBox
            // 
            this.DrugStrengthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DrugStrengthTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationTreatmentBindingSource, "DrugStrength", true));
            this.DrugStrengthTextBox.Location = new System.Drawing.Point(434, 4);
            this.DrugStrengthTextBox.MaxLength = 30;
            this.DrugStrengthTextBox.Name = "DrugStrengthTextBox";
            this.DrugStrengthTextBox.Size = new System.Drawing.Size(79, 20);
            this.DrugStrengthTextBox.TabIndex = 1;
            // 
            // unitOfMeasureListRadComboBox
            // 
            this.unitOfMeasureListRadComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.unitOfMeasureListRadComboBox.AutoCompleteDisplayMember = "UnitOfMeasureDescription";
            this.unitOfMeasureListRadComboBox.AutoCompleteValueMember = "UnitOfMeasureDescription";
            this.unitOfMeasureListRadComboBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.unitOfMeasureListRadComboBox.DataSource = this.unitOfMeasureListBindingSource;
            this.unitOfMeasureListRadComboBox.DisplayMember = "UnitOfMeasureDescription";
            this.unitOfMeasureListRadComboBox.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.unitOfMeasureListRadComboBox.Location = new System.Drawing.Point(555, 5);
            this.unitOfMeasureListRadComboBox.MaxLength = 30;
            this.unitOfMeasureListRadComboBox.Name = "unitOfMeasureListRadComboBox";
            this.unitOfMeasureListRadComboBox.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.unitOfMeasureListRadComboBox.RootElement.ControlBounds = new System.Drawing.Rectangle(555, 5, 125, 20);
            this.unitOfMeasureListRadComboBox.RootElement.StretchVertically = true;
            this.unitOfMeasureListRadComboBox.Size = new System.Drawing.Size(96, 20);
            this.unitOfMeasureListRadComboBox.TabIndex = 2;
            this.unitOfMeasureListRadComboBox.ValueMember = "UnitOfMeasureDescription";
            this.unitOfMeasureListRadComboBox.TextChanged += new System.EventHandler(this.unitOfMeasureListRadComboBox_TextChanged);
            // 
            // unitOfMeasureListBindingSource
            // 
            this.unitOfMeasureListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Facility.UnitOfMeasureInfo);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.unitOfMeasureListBindingSource, true);
            // 
            // unitsBindingSource
            // 
            this.unitsBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Facility.UnitOfMeasureInfo);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.unitsBindingSource, true);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctlGivenBy
            // 
            this.ctlGivenBy.AutoSize = true;

            this.ctlGivenBy.DataBindings.Add("IsSelfAdminister", this.medicationTreatmentBindingSource, "SelfAdminister", true);
            this.ctlGivenBy.DataBindings.Add("ResponsibleParty", this.medicationTreatmentBindingSource, "ResponsiblePartyType", true, DataSourceUpdateMode.OnPropertyChanged);
            this.ctlGivenBy.DataBindings.Add("Description", this.medicationTreatmentBindingSource, "ResponsiblePartyName", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            this.ctlGivenBy.Location = new System.Drawing.Point(8, 67);
            this.ctlGivenBy.Name = "ctlGivenBy";
            this.ctlGivenBy.Size = new System.Drawing.Size(190, 21);
            this.ctlGivenBy.TabIndex = 5;
            this.ctlGivenBy.CheckboxText = "Given by:";
            this.ctlGivenBy.CheckedChanged += new System.EventHandler(this.OnGivenByCheckboxStateChanged);
            this.ttMain.SetToolTip(this.ctlGivenBy, "Self-administered, or given by Home Health or other outside party");
            // 
            // txtEquivalent
            // 
            this.txtEquivalent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEquivalent.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationTreatmentBindingSource, "EquivalentName", true));
            this.txtEquivalent.Location = new System.Drawing.Point(307, 51);
            this.txtEquivalent.MaxLength = 50;
            this.txtEquivalent.Name = "txtEquivalent";
            this.txtEquivalent.Size = new System.Drawing.Size(112, 20);
            this.txtEquivalent.TabIndex = 9;
            // 
            // chkSlidingScale
            // 
            this.chkSlidingScale.AutoSize = true;
            this.chkSlidingScale.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "IsSlidingScale", true));
            this.chkSlidingScale.Location = new System.Drawing.Point(8, 48);
            this.chkSlidingScale.Name = "chkSlidingScale";
            this.chkSlidingScale.Size = new System.Drawing.Size(87, 17);
            this.chkSlidingScale.TabIndex = 4;
            this.chkSlidingScale.Text = "Sliding Scale";
            this.chkSlidingScale.CheckedChanged += new System.EventHandler(this.chkSlidingScale_CheckedChanged);
            // 
            // chkRecordBodyLocation
            // 
            this.chkRecordBodyLocation.AutoSize = true;
            this.chkRecordBodyLocation.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "RecordBodyLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRecordBodyLocation.Location = new System.Drawing.Point(8, 28);
            this.chkRecordBodyLocation.Name = "chkRecordBodyLocation";
            this.chkRecordBodyLocation.Size = new System.Drawing.Size(97, 17);
            this.chkRecordBodyLocation.TabIndex = 3;
            this.chkRecordBodyLocation.Text = "Note Body Site";
            this.chkRecordBodyLocation.CheckedChanged += new System.EventHandler(this.chkRecordBodyLocation_CheckedChanged);
            // 
            // supplierComboBox1
            // 
            this.supplierComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.supplierComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedGUID", this.medicationTreatmentBindingSource, "SupplierGUID", true));
            this.supplierComboBox1.DisplayMember = "MedicationSupplier";
            this.supplierComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.supplierComboBox1.DropDownWidth = 130;
            this.supplierComboBox1.Items.AddRange(new object[] {
            "-- SELECT --"});
            this.supplierComboBox1.Location = new System.Drawing.Point(83, 45);
            this.supplierComboBox1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.supplierComboBox1.Name = "supplierComboBox1";
            this.supplierComboBox1.SelectedGUID = null;
            this.supplierComboBox1.Size = new System.Drawing.Size(92, 21);
            this.supplierComboBox1.TabIndex = 9;
            this.supplierComboBox1.ValueMember = "MedicationSupplierGUID";
            this.supplierComboBox1.SelectedValueChanged += new System.EventHandler(this.OnSupplierChanged);
            // 
            // cbRoute
            // 
            this.cbRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRoute.DataBindings.Add(new System.Windows.Forms.Binding("SelectedRoute", this.medicationTreatmentBindingSource, "RouteCode", true));
            this.cbRoute.DisplayMember = "Value";
            this.cbRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoute.FormattingEnabled = true;
            this.cbRoute.Location = new System.Drawing.Point(83, 68);
            this.cbRoute.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbRoute.Name = "cbRoute";
            this.cbRoute.SelectedRoute = null;
            this.cbRoute.Size = new System.Drawing.Size(92, 21);
            this.cbRoute.TabIndex = 10;
            this.cbRoute.ValueMember = "Key";
            // 
            // chkPrintOnPO
            // 
            this.chkPrintOnPO.AutoSize = true;
            this.chkPrintOnPO.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "PrintOnPO", true));
            this.chkPrintOnPO.Location = new System.Drawing.Point(84, 1);
            this.chkPrintOnPO.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkPrintOnPO.Name = "chkPrintOnPO";
            this.chkPrintOnPO.Size = new System.Drawing.Size(117, 17);
            this.chkPrintOnPO.TabIndex = 4;
            this.chkPrintOnPO.Text = DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary("$(Physician)'s Orders");
            // 
            // chkPrintOnTAR
            // 
            this.chkPrintOnTAR.AutoSize = true;
            this.chkPrintOnTAR.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "PrintOnTAR", true));
            this.chkPrintOnTAR.Location = new System.Drawing.Point(30, 1);
            this.chkPrintOnTAR.Margin = new System.Windows.Forms.Padding(30, 1, 3, 1);
            this.chkPrintOnTAR.Name = "chkPrintOnTAR";
            this.chkPrintOnTAR.Size = new System.Drawing.Size(48, 17);
            this.chkPrintOnTAR.TabIndex = 4;
            this.chkPrintOnTAR.Text = "TAR";
            // 
            // textBox1
            // 
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationTreatmentBindingSource, "Diagnosis", true));
            this.textBox1.Location = new System.Drawing.Point(83, 189);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(50, 51);
            this.textBox1.TabIndex = 37;
            // 
            // txtDiagnosis
            // 
            this.txtDiagnosis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiagnosis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationTreatmentBindingSource, "Diagnosis", true));
            this.txtDiagnosis.Location = new System.Drawing.Point(307, 28);
            this.txtDiagnosis.MaxLength = 40;
            this.txtDiagnosis.Name = "txtDiagnosis";
            this.txtDiagnosis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDiagnosis.Size = new System.Drawing.Size(112, 20);
            this.txtDiagnosis.TabIndex = 8;
            // 
            // reviewOrderControl
            // 
            this.reviewOrderControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reviewOrderControl.CheckTreatment = null;
            this.reviewOrderControl.Location = new System.Drawing.Point(426, 102);
            this.reviewOrderControl.Margin = new System.Windows.Forms.Padding(4);
            this.reviewOrderControl.Name = "reviewOrderControl";
            this.reviewOrderControl.SelectedALC = null;
            this.reviewOrderControl.Size = new System.Drawing.Size(228, 25);
            this.reviewOrderControl.TabIndex = 13;
            this.reviewOrderControl.OnTreatmentNeedToSave += new GalsaNex.Controls.OrderMgmt.ReviewOrderControlcs.OnTreatmentNeedToSaveDelegate(this.OnReviewOrderControlTreatmentNeedToSave);
            this.reviewOrderControl.OnFocusEndDateOverride += new System.EventHandler(this.OnReviewOrderControlFocusEndDateOverride);
            this.reviewOrderControl.OnEnableEditMode += new System.EventHandler(this.OnReviewOrderControlEnableEditMode);
            this.reviewOrderControl.OnTreatmentReviewStatusChanged+=new TreatmentReviewStatusChanged(OnTreatmentReviewStatusChanged);
            // 
            // dtoStart
            // 
            this.dtoStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoStart.DataEntryType = DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.StartDate;
            this.dtoStart.IsOverridden = false;
            this.dtoStart.Location = new System.Drawing.Point(430, 26);
            this.dtoStart.Name = "dtoStart";
            this.dtoStart.ObjectWrapper = null;
            this.dtoStart.OriginalValue = new System.DateTime(2017, 11, 1, 17, 44, 31, 496);
            this.dtoStart.OverrideValue = new System.DateTime(2017, 11, 1, 17, 44, 31, 496);
            this.dtoStart.Size = new System.Drawing.Size(224, 32);
            this.dtoStart.TabIndex = 12;
            this.dtoStart.TimePartVisible = true;
            //
            // dtoEndDate
            //
            this.dtoEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoEndDate.DataEntryType = DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker.EntryType.EndDate;
            this.dtoEndDate.IsOverridden = false;
            this.dtoEndDate.Location = new System.Drawing.Point(430, 59);
            this.dtoEndDate.Name = "dtoEndDate";
            this.dtoEndDate.ObjectWrapper = null;
            this.dtoEndDate.OriginalValue = new System.DateTime(2017, 11, 1, 17, 44, 31, 497);
            this.dtoEndDate.OverrideValue = new System.DateTime(2017, 11, 1, 17, 44, 31, 498);
            this.dtoEndDate.Size = new System.Drawing.Size(224, 32);
            this.dtoEndDate.TabIndex = 13;
            this.dtoEndDate.TimePartVisible = true;
            // 
            // medPassSelectionComboBox1
            // 
            this.medPassSelectionComboBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.medPassSelectionComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("MedPassCode", this.medicationTreatmentBindingSource, "PassTypeCode", true));
            this.medPassSelectionComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.medPassSelectionComboBox1.FormattingEnabled = true;
            this.medPassSelectionComboBox1.Location = new System.Drawing.Point(307, 75);
            this.medPassSelectionComboBox1.MedPassCode = "M";
            this.medPassSelectionComboBox1.Name = "medPassSelectionComboBox1";
            this.medPassSelectionComboBox1.Size = new System.Drawing.Size(112, 21);
            this.medPassSelectionComboBox1.TabIndex = 10;
            // 
            // picSSCalc
            // 
            this.picSSCalc.BackgroundImage = Properties.Resources.fa_calculator;
            this.picSSCalc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSSCalc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSSCalc.Location = new System.Drawing.Point(95, 43);
            this.picSSCalc.Name = "picSSCalc";
            this.picSSCalc.Size = new System.Drawing.Size(22, 22);
            this.picSSCalc.TabIndex = 49;
            this.picSSCalc.TabStop = false;
            this.ttMain.SetToolTip(this.picSSCalc, "Add/Edit Sliding Scale Calculator");
            this.picSSCalc.Visible = false;
            this.picSSCalc.Click += new System.EventHandler(this.picSSCalc_Click);
            // 
            // picInventoryLog
            // 
            this.picInventoryLog.BackgroundImage = Properties.Resources.fa_file_text_o;
            this.picInventoryLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picInventoryLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picInventoryLog.Location = new System.Drawing.Point(106, 0);
            this.picInventoryLog.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.picInventoryLog.Name = "picInventoryLog";
            this.picInventoryLog.Size = new System.Drawing.Size(22, 22);
            this.picInventoryLog.TabIndex = 49;
            this.picInventoryLog.TabStop = false;
            this.ttMain.SetToolTip(this.picInventoryLog, "View Inventory Log...");
            this.picInventoryLog.Visible = false;
            this.picInventoryLog.Click += new System.EventHandler(this.picInventoryLog_Click);
            //
            // chkPerformedBy
            //
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.chkPerformedBy, 2);
            this.chkPerformedBy.DataBindings.Add("RestrictedRoleList", this.medicationTreatmentBindingSource,
                "RestrictedRoleList", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            this.chkPerformedBy.Location = new System.Drawing.Point(3, 1);
            this.chkPerformedBy.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkPerformedBy.Name = "chkPerformedBy";
            this.chkPerformedBy.Size = new System.Drawing.Size(231, 20);
            this.chkPerformedBy.TabIndex = 0;
            this.ttMain.SetToolTip(this.chkPerformedBy, "Restrict which users can administer this order.");
            // 
            // chkAlertTime
            // 
            this.chkAlertTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAlertTime.AutoSize = true;
            this.chkAlertTime.Location = new System.Drawing.Point(3, 1);
            this.chkAlertTime.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkAlertTime.Name = "chkAlertTime";
            this.chkAlertTime.Size = new System.Drawing.Size(102, 20);
            this.chkAlertTime.TabIndex = 5;
            this.chkAlertTime.Text = "Change Alert to ";
            this.ttMain.SetToolTip(this.chkAlertTime, "Change the time that the alert is shown.");
            this.chkAlertTime.UseVisualStyleBackColor = true;
            this.chkAlertTime.CheckedChanged += new System.EventHandler(this.chkAlertTime_CheckedChanged);
            // 
            // chkDisableFollowup
            // 
            this.chkDisableFollowup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisableFollowup.AutoSize = true;
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.chkDisableFollowup, 2);
            this.chkDisableFollowup.Location = new System.Drawing.Point(3, 134);
            this.chkDisableFollowup.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkDisableFollowup.Name = "chkDisableFollowup";
            this.chkDisableFollowup.Size = new System.Drawing.Size(223, 17);
            this.chkDisableFollowup.TabIndex = 5;
            this.chkDisableFollowup.Text = "Follow-up NOT needed";
            this.chkDisableFollowup.UseVisualStyleBackColor = true;
            // 
            // chkDisableReason
            // 
            this.chkDisableReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisableReason.AutoSize = true;
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.chkDisableReason, 2);
            this.chkDisableReason.Location = new System.Drawing.Point(3, 164);
            this.chkDisableReason.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkDisableReason.Name = "chkDisableReason";
            this.chkDisableReason.Size = new System.Drawing.Size(223, 17);
            this.chkDisableReason.TabIndex = 5;
            this.chkDisableReason.Text = "PRN Reason NOT needed";
            this.chkDisableReason.UseVisualStyleBackColor = true;
            // 
            // barcodeListControl1
            // 
            this.barcodeListControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpAdvancedMidleColumn.SetColumnSpan(this.barcodeListControl1, 2);
            this.barcodeListControl1.Location = new System.Drawing.Point(17, 1);
            this.barcodeListControl1.Margin = new System.Windows.Forms.Padding(17, 1, 3, 1);
            this.barcodeListControl1.Name = "barcodeListControl1";
            this.barcodeListControl1.Size = new System.Drawing.Size(158, 20);
            this.barcodeListControl1.TabIndex = 7;
            this.barcodeListControl1.Treatment = null;
            // 
            // txtDrugNameLookup
            // 
            this.txtDrugNameLookup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDrugNameLookup.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationTreatmentBindingSource, "Description", true));
            this.txtDrugNameLookup.DropdownEnabled = true;
            this.txtDrugNameLookup.ItemId = null;
            this.txtDrugNameLookup.Location = new System.Drawing.Point(70, 4);
            this.txtDrugNameLookup.Margin = new System.Windows.Forms.Padding(5);
            this.txtDrugNameLookup.Name = "txtDrugNameLookup";
            this.txtDrugNameLookup.PharmacyGuid = null;
            this.txtDrugNameLookup.Size = new System.Drawing.Size(302, 20);
            this.txtDrugNameLookup.TabIndex = 0;
            this.txtDrugNameLookup.UseFormulary = false;
            this.txtDrugNameLookup.ItemSelected += new DortaRex.GalsaNex.Controls.Simple.TextLookupBox<GalsaNex.Objects.Commands.DrugId, GalsaNex.Objects.Commands.GetDrugInfoCommand.DrugInfo>.ItemSelectedHandler(this.txtDrugNameLookup_DrugSelected);
            this.txtDrugNameLookup.NewItemEntered += new DortaRex.GalsaNex.Controls.Simple.TextLookupBox<GalsaNex.Objects.Commands.DrugId, GalsaNex.Objects.Commands.GetDrugInfoCommand.DrugInfo>.NewItemEnteredHandler(this.TxtDrugNameLookup_NewItemEntered);
            // 
            // chkbxRequireSecondSignature
            // 
            this.chkbxRequireSecondSignature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkbxRequireSecondSignature.AutoSize = true;
            this.tlpAdvancedRightColumn.SetColumnSpan(this.chkbxRequireSecondSignature, 2);
            this.chkbxRequireSecondSignature.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource,
                "RequireSecondSignature", true));
            this.chkbxRequireSecondSignature.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkbxRequireSecondSignature.Location = new System.Drawing.Point(3, 111);
            this.chkbxRequireSecondSignature.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkbxRequireSecondSignature.Name = "chkbxRequireSecondSignature";
            this.chkbxRequireSecondSignature.Size = new System.Drawing.Size(151, 17);
            this.chkbxRequireSecondSignature.TabIndex = 18;
            this.chkbxRequireSecondSignature.Text = "Require Second Signature";
            this.chkbxRequireSecondSignature.UseVisualStyleBackColor = true;
            // 
            // vitalDataToCollectControl
            // 
            this.vitalDataToCollectControl.HideCheckBox = false;
            this.vitalDataToCollectControl.Location = new System.Drawing.Point(8, 108);
            this.vitalDataToCollectControl.Margin = new System.Windows.Forms.Padding(4);
            this.vitalDataToCollectControl.Name = "vitalDataToCollectControl";
            this.vitalDataToCollectControl.Size = new System.Drawing.Size(190, 22);
            this.vitalDataToCollectControl.TabIndex = 7;
            this.vitalDataToCollectControl.VitalsToObject = null;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(3, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 22);
            this.label1.TabIndex = 51;
            this.label1.Text = "Package Expires:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 22);
            this.label3.TabIndex = 53;
            this.label3.Text = "Origin. Date:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblPrescriber
            // 
            this._lblPrescriber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblPrescriber.AutoSize = true;
            this._lblPrescriber.Location = new System.Drawing.Point(20, 23);
            this._lblPrescriber.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this._lblPrescriber.Name = "_lblPrescriber";
            this._lblPrescriber.Size = new System.Drawing.Size(57, 20);
            this._lblPrescriber.TabIndex = 54;
            this._lblPrescriber.Text = "Prescriber:";
            this._lblPrescriber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAlertMinutes
            // 
            this.txtAlertMinutes.Enabled = false;
            this.txtAlertMinutes.Location = new System.Drawing.Point(111, 1);
            this.txtAlertMinutes.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.txtAlertMinutes.Name = "txtAlertMinutes";
            this.txtAlertMinutes.Size = new System.Drawing.Size(31, 20);
            this.txtAlertMinutes.TabIndex = 6;
            this.txtAlertMinutes.Text = "60";
            // 
            // lblExpireDate
            // 
            this.lblExpireDate.AutoSize = true;
            this.lblExpireDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpireDate.Location = new System.Drawing.Point(7, 4);
            this.lblExpireDate.Name = "lblExpireDate";
            this.lblExpireDate.Size = new System.Drawing.Size(75, 13);
            this.lblExpireDate.TabIndex = 64;
            this.lblExpireDate.Text = "12/13/2013";
            this.lblExpireDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMinTime
            // 
            this.txtMinTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMinTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.medicationTreatmentBindingSource, "MinimumWaitHours", true));
            this.txtMinTime.Location = new System.Drawing.Point(137, 1);
            this.txtMinTime.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.txtMinTime.Name = "txtMinTime";
            this.txtMinTime.Size = new System.Drawing.Size(30, 20);
            this.txtMinTime.TabIndex = 17;
            this.txtMinTime.Visible = false;
            // 
            // ctlPrescriberName
            // 
            this.ctlPrescriberName.DataBindings.Add(new System.Windows.Forms.Binding("Physician", this.medicationTreatmentBindingSource, "PrescriberIdentity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ctlPrescriberName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPrescriberName.Location = new System.Drawing.Point(83, 22);
            this.ctlPrescriberName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ctlPrescriberName.Name = "ctlPrescriberName";
            this.ctlPrescriberName.Physician = ((GalsaNex.Objects.Business.PhysicianIdentity)(resources.GetObject("ctlPrescriberName.Physician")));
            this.ctlPrescriberName.Size = new System.Drawing.Size(95, 22);
            this.ctlPrescriberName.TabIndex = 8;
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
            // drugClassesEntry1
            // 
            this.drugClassesEntry1.BackColor = System.Drawing.Color.DimGray;
            this.drugClassesEntry1.DataBindings.Add(new System.Windows.Forms.Binding("DrugClassesInfo", this.medicationTreatmentBindingSource, "DrugClassesInfo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.drugClassesEntry1.DrugClassesInfo = ((GalsaNex.Objects.Business.MedicationTreatment.DrugClass)(resources.GetObject("drugClassesEntry1.DrugClassesInfo")));
            this.drugClassesEntry1.Location = new System.Drawing.Point(129, 1);
            this.drugClassesEntry1.Margin = new System.Windows.Forms.Padding(1, 1, 3, 1);
            this.drugClassesEntry1.Name = "drugClassesEntry1";
            this.drugClassesEntry1.Padding = new System.Windows.Forms.Padding(1);
            this.drugClassesEntry1.Size = new System.Drawing.Size(126, 20);
            this.drugClassesEntry1.TabIndex = 2;
            this.drugClassesEntry1.Visible = false;
            // 
            // treatmentSplitBindingSource
            // 
            this.treatmentSplitBindingSource.AllowNew = false;
            this.treatmentSplitBindingSource.DataSource = typeof(GalsaNex.Objects.Business.TreatmentSplit);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.treatmentSplitBindingSource, false);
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
            this.chkLimitAdmin.TabIndex = 16;
            this.chkLimitAdmin.Text = "Wait between admins:";
            this.chkLimitAdmin.UseVisualStyleBackColor = true;
            this.chkLimitAdmin.CheckedChanged += new System.EventHandler(this.chkLimitAdmin_CheckedChanged);
            // 
            // dtExpireDate
            // 
            this.dtExpireDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // FormattingEnabled again (the three dates): Mono's Binding constructor drops it (an order without the date then threw).
            this.dtExpireDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.medicationTreatmentBindingSource, "ExpirationDate", true) { FormattingEnabled = true });
            this.dtExpireDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtExpireDate.Location = new System.Drawing.Point(6, 1);
            this.dtExpireDate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.dtExpireDate.Name = "dtExpireDate";
            this.dtExpireDate.ShowCheckBox = true;
            this.dtExpireDate.Size = new System.Drawing.Size(110, 20);
            this.dtExpireDate.TabIndex = 14;
            this.dtExpireDate.ValueChanged += new System.EventHandler(this.dtNullableDate_ValueChanged);
            this.dtExpireDate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtNullableDate_ValueChanged);
            this.dtExpireDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NullableDateBox_KeyUp);
            // 
            // dtOriginDate
            // 
            this.dtOriginDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtOriginDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.medicationTreatmentBindingSource, "OriginDate", true) { FormattingEnabled = true });
            this.dtOriginDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOriginDate.Location = new System.Drawing.Point(105, 1);
            this.dtOriginDate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.dtOriginDate.Name = "dtOriginDate";
            this.dtOriginDate.ShowCheckBox = true;
            this.dtOriginDate.Size = new System.Drawing.Size(110, 20);
            this.dtOriginDate.TabIndex = 13;
            this.dtOriginDate.ValueChanged += new System.EventHandler(this.dtNullableDate_ValueChanged);
            this.dtOriginDate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtNullableDate_ValueChanged);
            this.dtOriginDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NullableDateBox_KeyUp);
            // 
            // cycleTypeComboBox1
            // 
            this.cycleTypeComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cycleTypeComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedCode", this.medicationTreatmentBindingSource, "CycleType", true));
            this.cycleTypeComboBox1.DefaultType = DortaRex.GalsaNex.Objects.Business.Enums.CycleFillType.UseDefault;
            this.cycleTypeComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cycleTypeComboBox1.FormattingEnabled = true;
            this.cycleTypeComboBox1.IncludeDefault = true;
            this.cycleTypeComboBox1.Items.AddRange(new object[] {
            "Use Default",
            "Cycle Fill",
            "On-Demand",
            "Third Party"});
            this.cycleTypeComboBox1.Location = new System.Drawing.Point(83, 91);
            this.cycleTypeComboBox1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cycleTypeComboBox1.Name = "cycleTypeComboBox1";
            this.cycleTypeComboBox1.SelectedCode = DortaRex.GalsaNex.Objects.Business.Enums.CycleFillType.UseDefault;
            this.cycleTypeComboBox1.Size = new System.Drawing.Size(92, 21);
            this.cycleTypeComboBox1.TabIndex = 11;
            // 
            // lblRoute
            // 
            this.lblRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRoute.AutoSize = true;
            this.lblRoute.Location = new System.Drawing.Point(38, 68);
            this.lblRoute.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(39, 21);
            this.lblRoute.TabIndex = 0;
            this.lblRoute.Text = "Route:";
            this.lblRoute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrintOptionsFirst
            // 
            this.lblPrintOptionsFirst.AutoSize = true;
            this.lblPrintOptionsFirst.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrintOptionsFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrintOptionsFirst.Location = new System.Drawing.Point(3, 3);
            this.lblPrintOptionsFirst.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblPrintOptionsFirst.Name = "lblPrintOptionsFirst";
            this.lblPrintOptionsFirst.Size = new System.Drawing.Size(88, 13);
            this.lblPrintOptionsFirst.TabIndex = 0;
            this.lblPrintOptionsFirst.Text = "Print  Options.";
            this.lblPrintOptionsFirst.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrintOptionsSecond
            // 
            this.lblPrintOptionsSecond.AutoSize = true;
            this.lblPrintOptionsSecond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrintOptionsSecond.Location = new System.Drawing.Point(97, 3);
            this.lblPrintOptionsSecond.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblPrintOptionsSecond.Name = "lblPrintOptionsSecond";
            this.lblPrintOptionsSecond.Size = new System.Drawing.Size(60, 13);
            this.lblPrintOptionsSecond.TabIndex = 0;
            this.lblPrintOptionsSecond.Text = "Include on:";
            // 
            // _lblFollowup
            // 
            this._lblFollowup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._lblFollowup.AutoSize = true;
            this._lblFollowup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblFollowup.Location = new System.Drawing.Point(3, 148);
            this._lblFollowup.Name = "_lblFollowup";
            this._lblFollowup.Size = new System.Drawing.Size(81, 22);
            this._lblFollowup.TabIndex = 54;
            this._lblFollowup.Text = "Follow-up Time:";
            this._lblFollowup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblCycleType
            // 
            this._lblCycleType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCycleType.AutoSize = true;
            this._lblCycleType.Location = new System.Drawing.Point(39, 91);
            this._lblCycleType.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this._lblCycleType.Name = "_lblCycleType";
            this._lblCycleType.Size = new System.Drawing.Size(38, 21);
            this._lblCycleType.TabIndex = 0;
            this._lblCycleType.Text = "Refills:";
            this._lblCycleType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboFollowUpTime
            // 
            this.cboFollowUpTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboFollowUpTime.DataBindings.Add(new System.Windows.Forms.Binding("FollowUpMinutes", this.medicationTreatmentBindingSource, "FollowUpMinutes", true));
            this.cboFollowUpTime.FollowUpMinutes = 0;
            this.cboFollowUpTime.IncludeDefault = true;
            this.cboFollowUpTime.Location = new System.Drawing.Point(105, 149);
            this.cboFollowUpTime.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.cboFollowUpTime.Name = "cboFollowUpTime";
            this.cboFollowUpTime.Size = new System.Drawing.Size(110, 21);
            this.cboFollowUpTime.TabIndex = 19;
            // 
            // lblHazardLevel
            // 
            this.lblHazardLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHazardLevel.AutoSize = true;
            this.lblHazardLevel.Location = new System.Drawing.Point(4, 114);
            this.lblHazardLevel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lblHazardLevel.Name = "lblHazardLevel";
            this.lblHazardLevel.Size = new System.Drawing.Size(73, 21);
            this.lblHazardLevel.TabIndex = 68;
            this.lblHazardLevel.Text = "Hazard Level:";
            this.lblHazardLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboHazardLevel
            // 
            this.cboHazardLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboHazardLevel.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.medicationTreatmentBindingSource, "DrugHazardLevel", true));
            this.cboHazardLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHazardLevel.FormattingEnabled = true;
            this.cboHazardLevel.Location = new System.Drawing.Point(83, 114);
            this.cboHazardLevel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cboHazardLevel.Name = "cboHazardLevel";
            this.cboHazardLevel.Size = new System.Drawing.Size(92, 21);
            this.cboHazardLevel.TabIndex = 12;
            this.cboHazardLevel.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboHazardLevel_Format);
            // 
            // dtLastPrescribed
            // 
            this.dtLastPrescribed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtLastPrescribed.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.medicationTreatmentBindingSource, "LastPrescribedDate", true) { FormattingEnabled = true });
            this.dtLastPrescribed.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtLastPrescribed.Location = new System.Drawing.Point(105, 45);
            this.dtLastPrescribed.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.dtLastPrescribed.Name = "dtLastPrescribed";
            this.dtLastPrescribed.ShowCheckBox = true;
            this.dtLastPrescribed.Size = new System.Drawing.Size(110, 20);
            this.dtLastPrescribed.TabIndex = 15;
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
            this.lblLastPrescribed.Size = new System.Drawing.Size(83, 22);
            this.lblLastPrescribed.TabIndex = 71;
            this.lblLastPrescribed.Text = "Last Prescribed:";
            this.lblLastPrescribed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpAdvanced3Column
            // 
            this.tlpAdvanced3Column.ColumnCount = 3;
            this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvanced3Column.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedMidleColumn, 1, 0);
            this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedRightColumn, 2, 0);
            this.tlpAdvanced3Column.Controls.Add(this.tlpAdvancedLeftColumn, 0, 0);
            this.tlpAdvanced3Column.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAdvanced3Column.Location = new System.Drawing.Point(0, 0);
            this.tlpAdvanced3Column.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAdvanced3Column.Name = "tlpAdvanced3Column";
            this.tlpAdvanced3Column.RowCount = 1;
            this.tlpAdvanced3Column.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvanced3Column.Size = new System.Drawing.Size(660, 175);
            this.tlpAdvanced3Column.TabIndex = 72;
            // 
            // tlpAdvancedMidleColumn
            // 
            this.tlpAdvancedMidleColumn.ColumnCount = 2;
            this.tlpAdvancedMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpAdvancedMidleColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvancedMidleColumn.Controls.Add(this.barcodeListControl1, 0, 0);
            this.tlpAdvancedMidleColumn.Controls.Add(this._lblPrescriber, 0, 1);
            this.tlpAdvancedMidleColumn.Controls.Add(this.ctlPrescriberName, 1, 1);
            this.tlpAdvancedMidleColumn.Controls.Add(this.cboHazardLevel, 1, 5);
            this.tlpAdvancedMidleColumn.Controls.Add(_lblSource, 0, 2);
            this.tlpAdvancedMidleColumn.Controls.Add(this.lblHazardLevel, 0, 5);
            this.tlpAdvancedMidleColumn.Controls.Add(this.supplierComboBox1, 1, 2);
            this.tlpAdvancedMidleColumn.Controls.Add(this.lblRoute, 0, 3);
            this.tlpAdvancedMidleColumn.Controls.Add(this.cycleTypeComboBox1, 1, 4);
            this.tlpAdvancedMidleColumn.Controls.Add(this.cbRoute, 1, 3);
            this.tlpAdvancedMidleColumn.Controls.Add(this._lblCycleType, 0, 4);
            this.tlpAdvancedMidleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAdvancedMidleColumn.Location = new System.Drawing.Point(261, 0);
            this.tlpAdvancedMidleColumn.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tlpAdvancedMidleColumn.Name = "tlpAdvancedMidleColumn";
            this.tlpAdvancedMidleColumn.RowCount = 7;
            this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedMidleColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvancedMidleColumn.Size = new System.Drawing.Size(178, 175);
            this.tlpAdvancedMidleColumn.TabIndex = 0;
            // 
            // tlpAdvancedRightColumn
            // 
            this.tlpAdvancedRightColumn.ColumnCount = 2;
            this.tlpAdvancedRightColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.00939F));
            this.tlpAdvancedRightColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.99061F));
            this.tlpAdvancedRightColumn.Controls.Add(this.flpMax24HourDosage, 0, 4);
            this.tlpAdvancedRightColumn.Controls.Add(this.label3, 0, 0);
            this.tlpAdvancedRightColumn.Controls.Add(this.chkbxRequireSecondSignature, 0, 5);
            this.tlpAdvancedRightColumn.Controls.Add(this.cboFollowUpTime, 1, 7);
            this.tlpAdvancedRightColumn.Controls.Add(this.dtLastPrescribed, 1, 2);
            this.tlpAdvancedRightColumn.Controls.Add(this.dtOriginDate, 1, 0);
            this.tlpAdvancedRightColumn.Controls.Add(this.lblLastPrescribed, 0, 2);
            this.tlpAdvancedRightColumn.Controls.Add(this.label1, 0, 1);
            this.tlpAdvancedRightColumn.Controls.Add(this.pnlPackageExperies, 1, 1);
            this.tlpAdvancedRightColumn.Controls.Add(this._lblFollowup, 0, 7);
            this.tlpAdvancedRightColumn.Controls.Add(this.flpWaitBetweenAdmins, 0, 3);
            this.tlpAdvancedRightColumn.Controls.Add(this.chkRequireFollowUpResult, 0, 6);
            this.tlpAdvancedRightColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAdvancedRightColumn.Location = new System.Drawing.Point(441, 0);
            this.tlpAdvancedRightColumn.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tlpAdvancedRightColumn.Name = "tlpAdvancedRightColumn";
            this.tlpAdvancedRightColumn.RowCount = 9;
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedRightColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvancedRightColumn.Size = new System.Drawing.Size(218, 175);
            this.tlpAdvancedRightColumn.TabIndex = 1;
            // 
            // flpMax24HourDosage
            // 
            this.flpMax24HourDosage.AutoSize = true;
            this.tlpAdvancedRightColumn.SetColumnSpan(this.flpMax24HourDosage, 2);
            this.flpMax24HourDosage.Controls.Add(this.chkMax24HourDosage);
            this.flpMax24HourDosage.Controls.Add(this.txtMax24HourDosage);
            this.flpMax24HourDosage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpMax24HourDosage.Location = new System.Drawing.Point(0, 88);
            this.flpMax24HourDosage.Margin = new System.Windows.Forms.Padding(0);
            this.flpMax24HourDosage.Name = "flpMax24HourDosage";
            this.flpMax24HourDosage.Size = new System.Drawing.Size(218, 22);
            this.flpMax24HourDosage.TabIndex = 74;
            // 
            // chkMax24HourDosage
            // 
            this.chkMax24HourDosage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMax24HourDosage.AutoSize = true;
            this.chkMax24HourDosage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkMax24HourDosage.Location = new System.Drawing.Point(3, 1);
            this.chkMax24HourDosage.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkMax24HourDosage.Name = "chkMax24HourDosage";
            this.chkMax24HourDosage.Size = new System.Drawing.Size(126, 20);
            this.chkMax24HourDosage.TabIndex = 16;
            this.chkMax24HourDosage.Text = "Max 24 hour dosage:";
            this.chkMax24HourDosage.UseVisualStyleBackColor = true;
            this.chkMax24HourDosage.CheckedChanged += new System.EventHandler(this.chkMax24HourDosage_CheckedChanged);
            // 
            // txtMax24HourDosage
            // 
            this.txtMax24HourDosage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMax24HourDosage.DataBindings.Add(new System.Windows.Forms.Binding("Text", medicationTreatmentBindingSource, "Max24HourDosage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, 0, "0.#####"));
            this.txtMax24HourDosage.Location = new System.Drawing.Point(132, 1);
            this.txtMax24HourDosage.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.txtMax24HourDosage.Name = "txtMax24HourDosage";
            this.txtMax24HourDosage.Size = new System.Drawing.Size(30, 20);
            this.txtMax24HourDosage.TabIndex = 17;
            this.txtMax24HourDosage.Visible = false;
            // 
            // pnlPackageExperies
            // 
            this.pnlPackageExperies.AutoSize = true;
            this.pnlPackageExperies.Controls.Add(this.dtExpireDate);
            this.pnlPackageExperies.Controls.Add(this.lblExpireDate);
            this.pnlPackageExperies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPackageExperies.Location = new System.Drawing.Point(100, 22);
            this.pnlPackageExperies.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPackageExperies.Name = "pnlPackageExperies";
            this.pnlPackageExperies.Size = new System.Drawing.Size(118, 22);
            this.pnlPackageExperies.TabIndex = 54;
            // 
            // flpWaitBetweenAdmins
            // 
            this.flpWaitBetweenAdmins.AutoSize = true;
            this.tlpAdvancedRightColumn.SetColumnSpan(this.flpWaitBetweenAdmins, 2);
            this.flpWaitBetweenAdmins.Controls.Add(this.chkLimitAdmin);
            this.flpWaitBetweenAdmins.Controls.Add(this.txtMinTime);
            this.flpWaitBetweenAdmins.Controls.Add(this._lblHours);
            this.flpWaitBetweenAdmins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpWaitBetweenAdmins.Location = new System.Drawing.Point(0, 66);
            this.flpWaitBetweenAdmins.Margin = new System.Windows.Forms.Padding(0);
            this.flpWaitBetweenAdmins.Name = "flpWaitBetweenAdmins";
            this.flpWaitBetweenAdmins.Size = new System.Drawing.Size(218, 22);
            this.flpWaitBetweenAdmins.TabIndex = 72;
            // 
            // chkRequireFollowUpResult
            // 
            this.chkRequireFollowUpResult.AutoSize = true;
            this.tlpAdvancedRightColumn.SetColumnSpan(this.chkRequireFollowUpResult, 2);
            this.chkRequireFollowUpResult.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "IsFollowUpRequired", true));
            this.chkRequireFollowUpResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkRequireFollowUpResult.Location = new System.Drawing.Point(3, 130);
            this.chkRequireFollowUpResult.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkRequireFollowUpResult.Name = "chkRequireFollowUpResult";
            this.chkRequireFollowUpResult.Size = new System.Drawing.Size(212, 17);
            this.chkRequireFollowUpResult.TabIndex = 73;
            this.chkRequireFollowUpResult.Text = "Require Follow-up Result";
            this.chkRequireFollowUpResult.UseVisualStyleBackColor = true;
            this.chkRequireFollowUpResult.CheckedChanged += new System.EventHandler(this.chkRequireFollowUpResult_CheckedChanged);
            // 
            // tlpAdvancedLeftColumn
            // 
            this.tlpAdvancedLeftColumn.ColumnCount = 2;
            this.tlpAdvancedLeftColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tlpAdvancedLeftColumn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvancedLeftColumn.Controls.Add(this.chkRecordNonPharmInterventions, 0, 8);
            this.tlpAdvancedLeftColumn.Controls.Add(this.chkPerformedBy, 0, 0);
            this.tlpAdvancedLeftColumn.Controls.Add(this.chkDisableFollowup, 0, 6);
            this.tlpAdvancedLeftColumn.Controls.Add(this.chkDisableReason, 0, 7);
            this.tlpAdvancedLeftColumn.Controls.Add(this.flpPrintOption, 0, 4);
            this.tlpAdvancedLeftColumn.Controls.Add(this.flpChangeAlert, 0, 5);
            this.tlpAdvancedLeftColumn.Controls.Add(this.flpTrackInventory, 0, 2);
            this.tlpAdvancedLeftColumn.Controls.Add(this.flpOverrideCategories, 0, 1);
            this.tlpAdvancedLeftColumn.Controls.Add(this.flpPrintOptTitles, 0, 3);
            this.tlpAdvancedLeftColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAdvancedLeftColumn.Location = new System.Drawing.Point(1, 0);
            this.tlpAdvancedLeftColumn.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.tlpAdvancedLeftColumn.Name = "tlpAdvancedLeftColumn";
            this.tlpAdvancedLeftColumn.RowCount = 10;
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdvancedLeftColumn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdvancedLeftColumn.Size = new System.Drawing.Size(258, 175);
            this.tlpAdvancedLeftColumn.TabIndex = 2;
            // 
            // chkRecordNonPharmInterventions
            // 
            this.chkRecordNonPharmInterventions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkRecordNonPharmInterventions.AutoSize = true;
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.chkRecordNonPharmInterventions, 2);
            this.chkRecordNonPharmInterventions.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "RecordNonPharmInterventions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRecordNonPharmInterventions.Location = new System.Drawing.Point(2, 154);
            this.chkRecordNonPharmInterventions.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkRecordNonPharmInterventions.Name = "chkRecordNonPharmInterventions";
            this.chkRecordNonPharmInterventions.Size = new System.Drawing.Size(181, 17);
            this.chkRecordNonPharmInterventions.TabIndex = 55;
            this.chkRecordNonPharmInterventions.Text = "Record Non-Pharm Interventions";
            this.chkRecordNonPharmInterventions.UseVisualStyleBackColor = true;
            // 
            // flpPrintOption
            // 
            this.flpPrintOption.AutoSize = true;
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.flpPrintOption, 2);
            this.flpPrintOption.Controls.Add(this.chkPrintOnTAR);
            this.flpPrintOption.Controls.Add(this.chkPrintOnPO);
            this.flpPrintOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpPrintOption.Location = new System.Drawing.Point(3, 91);
            this.flpPrintOption.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.flpPrintOption.Name = "flpPrintOption";
            this.flpPrintOption.Size = new System.Drawing.Size(252, 19);
            this.flpPrintOption.TabIndex = 50;
            // 
            // flpChangeAlert
            // 
            this.flpChangeAlert.AutoSize = true;
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.flpChangeAlert, 2);
            this.flpChangeAlert.Controls.Add(this.chkAlertTime);
            this.flpChangeAlert.Controls.Add(this.txtAlertMinutes);
            this.flpChangeAlert.Controls.Add(this.lblMinutes);
            this.flpChangeAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpChangeAlert.Location = new System.Drawing.Point(0, 111);
            this.flpChangeAlert.Margin = new System.Windows.Forms.Padding(0);
            this.flpChangeAlert.Name = "flpChangeAlert";
            this.flpChangeAlert.Size = new System.Drawing.Size(258, 22);
            this.flpChangeAlert.TabIndex = 51;
            // 
            // lblMinutes
            // 
            this.lblMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(148, 0);
            this.lblMinutes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(43, 19);
            this.lblMinutes.TabIndex = 7;
            this.lblMinutes.Text = "minutes";
            this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpTrackInventory
            // 
            this.flpTrackInventory.AutoSize = true;
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.flpTrackInventory, 2);
            this.flpTrackInventory.Controls.Add(this.trackInventoryCheckBox);
            this.flpTrackInventory.Controls.Add(this.picInventoryLog);
            this.flpTrackInventory.Controls.Add(this.lblUnits);
            this.flpTrackInventory.Controls.Add(this.cbUnits);
            this.flpTrackInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpTrackInventory.Location = new System.Drawing.Point(0, 44);
            this.flpTrackInventory.Margin = new System.Windows.Forms.Padding(0);
            this.flpTrackInventory.Name = "flpTrackInventory";
            this.flpTrackInventory.Size = new System.Drawing.Size(258, 26);
            this.flpTrackInventory.TabIndex = 52;
            // 
            // trackInventoryCheckBox
            // 
            this.trackInventoryCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.trackInventoryCheckBox.AutoSize = true;
            this.trackInventoryCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.medicationTreatmentBindingSource, "TrackInventory", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.trackInventoryCheckBox.Location = new System.Drawing.Point(3, 1);
            this.trackInventoryCheckBox.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.trackInventoryCheckBox.Name = "trackInventoryCheckBox";
            this.trackInventoryCheckBox.Size = new System.Drawing.Size(101, 24);
            this.trackInventoryCheckBox.TabIndex = 4;
            this.trackInventoryCheckBox.Text = "Track Inventory";
            this.trackInventoryCheckBox.CheckedChanged += new System.EventHandler(this.trackInventoryCheckBox_CheckedChanged);
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(129, 5);
            this.lblUnits.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(31, 13);
            this.lblUnits.TabIndex = 50;
            this.lblUnits.Text = "Units";
            // 
            // cbUnits
            // 
            this.cbUnits.AutoCompleteDisplayMember = "UnitOfMeasureDescription";
            this.cbUnits.AutoCompleteValueMember = "UnitOfMeasureDescription";
            this.cbUnits.DataSource = this.unitsBindingSource;
            this.cbUnits.DisplayMember = "UnitOfMeasureDescription";
            this.cbUnits.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.cbUnits.Location = new System.Drawing.Point(160, 3);
            this.cbUnits.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(95, 20);
            this.cbUnits.TabIndex = 51;
            this.cbUnits.ValueMember = "UnitOfMeasureDescription";
            this.cbUnits.TextChanged += new System.EventHandler(this.cbUnits_TextChanged);
            // 
            // flpOverrideCategories
            // 
            this.flpOverrideCategories.AutoSize = true;
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.flpOverrideCategories, 2);
            this.flpOverrideCategories.Controls.Add(this.chkMedCategories);
            this.flpOverrideCategories.Controls.Add(this.drugClassesEntry1);
            this.flpOverrideCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpOverrideCategories.Location = new System.Drawing.Point(0, 22);
            this.flpOverrideCategories.Margin = new System.Windows.Forms.Padding(0);
            this.flpOverrideCategories.MinimumSize = new System.Drawing.Size(0, 20);
            this.flpOverrideCategories.Name = "flpOverrideCategories";
            this.flpOverrideCategories.Size = new System.Drawing.Size(258, 22);
            this.flpOverrideCategories.TabIndex = 53;
            // 
            // chkMedCategories
            // 
            this.chkMedCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMedCategories.AutoSize = true;
            this.chkMedCategories.Location = new System.Drawing.Point(3, 1);
            this.chkMedCategories.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.chkMedCategories.Name = "chkMedCategories";
            this.chkMedCategories.Size = new System.Drawing.Size(122, 20);
            this.chkMedCategories.TabIndex = 2;
            this.chkMedCategories.Text = "Override Categories:";
            this.chkMedCategories.UseVisualStyleBackColor = true;
            this.chkMedCategories.CheckedChanged += new System.EventHandler(this.chkMedCategories_CheckedChanged);
            // 
            // flpPrintOptTitles
            // 
            this.tlpAdvancedLeftColumn.SetColumnSpan(this.flpPrintOptTitles, 2);
            this.flpPrintOptTitles.Controls.Add(this.lblPrintOptionsFirst);
            this.flpPrintOptTitles.Controls.Add(this.lblPrintOptionsSecond);
            this.flpPrintOptTitles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpPrintOptTitles.Location = new System.Drawing.Point(0, 70);
            this.flpPrintOptTitles.Margin = new System.Windows.Forms.Padding(0);
            this.flpPrintOptTitles.Name = "flpPrintOptTitles";
            this.flpPrintOptTitles.Size = new System.Drawing.Size(258, 20);
            this.flpPrintOptTitles.TabIndex = 54;
            // 
            // picSiteLocation
            // 
            this.picSiteLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSiteLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSiteLocation.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_crosshairs;
            this.picSiteLocation.Location = new System.Drawing.Point(102, 25);
            this.picSiteLocation.Name = "picSiteLocation";
            this.picSiteLocation.Size = new System.Drawing.Size(18, 18);
            this.picSiteLocation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSiteLocation.TabIndex = 50;
            this.picSiteLocation.TabStop = false;
            this.ttMain.SetToolTip(this.picSiteLocation, "Define site rotation...");
            this.picSiteLocation.Visible = false;
            this.picSiteLocation.Click += new System.EventHandler(this.picSiteLocation_Click);
            // 
            // MedicationTreatmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "MedicationTreatmentControl";
            this.Size = new System.Drawing.Size(660, 499);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PatientMedicationTreatmentControl_KeyPress);
            this.pnlLayoutTop.ResumeLayout(false);
            this.pnlLayoutTop.PerformLayout();
            this.pnlLayoutTopExtra.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medicationTreatmentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitOfMeasureListRadComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitOfMeasureListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSSCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInventoryLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treatmentSplitBindingSource)).EndInit();
            this.tlpAdvanced3Column.ResumeLayout(false);
            this.tlpAdvancedMidleColumn.ResumeLayout(false);
            this.tlpAdvancedMidleColumn.PerformLayout();
            this.tlpAdvancedRightColumn.ResumeLayout(false);
            this.tlpAdvancedRightColumn.PerformLayout();
            this.flpMax24HourDosage.ResumeLayout(false);
            this.flpMax24HourDosage.PerformLayout();
            this.pnlPackageExperies.ResumeLayout(false);
            this.pnlPackageExperies.PerformLayout();
            this.flpWaitBetweenAdmins.ResumeLayout(false);
            this.flpWaitBetweenAdmins.PerformLayout();
            this.tlpAdvancedLeftColumn.ResumeLayout(false);
            this.tlpAdvancedLeftColumn.PerformLayout();
            this.flpPrintOption.ResumeLayout(false);
            this.flpPrintOption.PerformLayout();
            this.flpChangeAlert.ResumeLayout(false);
            this.flpChangeAlert.PerformLayout();
            this.flpTrackInventory.ResumeLayout(false);
            this.flpTrackInventory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUnits)).EndInit();
            this.flpOverrideCategories.ResumeLayout(false);
            this.flpOverrideCategories.PerformLayout();
            this.flpPrintOptTitles.ResumeLayout(false);
            this.flpPrintOptTitles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private BindingSource medicationTreatmentBindingSource;
        private System.Windows.Forms.CheckBox IsControlledCheckBox;
        private System.Windows.Forms.TextBox DrugStrengthTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private RadDropDownList unitOfMeasureListRadComboBox;
        private BindingSource unitOfMeasureListBindingSource;
        private BindingSource unitsBindingSource;
        private GivenByControl ctlGivenBy;
        private System.Windows.Forms.TextBox txtEquivalent;
        private System.Windows.Forms.CheckBox chkSlidingScale;
        private System.Windows.Forms.CheckBox chkRecordBodyLocation;
        private System.Windows.Forms.TextBox textBox1;
        private SupplierComboBox supplierComboBox1;
        private RouteComboBox cbRoute;
        private System.Windows.Forms.Label lblPrintOptionsFirst;
        private System.Windows.Forms.Label lblPrintOptionsSecond;
        private System.Windows.Forms.CheckBox chkPrintOnPO;
        private System.Windows.Forms.CheckBox chkPrintOnTAR;
        private System.Windows.Forms.TextBox txtDiagnosis;
        private BindingSource treatmentSplitBindingSource;
        private ReviewOrderControlcs reviewOrderControl;
        private DateTimeOverridePicker dtoStart;
        private DateTimeOverridePicker dtoEndDate;
        private MedPassSelectionComboBox medPassSelectionComboBox1;
        private System.Windows.Forms.Label _lblAdminister;
        private PictureBox picSSCalc;
        private System.Windows.Forms.Label descriptionLabel;
        private BarcodeListControl barcodeListControl1;
        private DrugLookupBox txtDrugNameLookup;
        private System.Windows.Forms.CheckBox chkbxRequireSecondSignature;
        private VitalDataToCollectControl vitalDataToCollectControl;
        private PerformedByControl chkPerformedBy;
        private System.Windows.Forms.Label _lblPrescriber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAlertMinutes;
        private System.Windows.Forms.CheckBox chkAlertTime;
        private System.Windows.Forms.CheckBox chkDisableFollowup;
        private System.Windows.Forms.CheckBox chkDisableReason;
        private System.Windows.Forms.Label _lblHours;
        private PhysicianLookupWithIconControl ctlPrescriberName;
        private System.Windows.Forms.TextBox txtMinTime;
        private System.Windows.Forms.Label lblExpireDate;
        private DrugClassesEntry drugClassesEntry1;
        private PictureBox picInventoryLog;
        private System.Windows.Forms.CheckBox chkLimitAdmin;
        private System.Windows.Forms.DateTimePicker dtOriginDate;
        private System.Windows.Forms.DateTimePicker dtExpireDate;
        private CycleTypeComboBox cycleTypeComboBox1;
        private System.Windows.Forms.Label lblRoute;
        private System.Windows.Forms.Label _lblFollowup;
        private System.Windows.Forms.Label _lblCycleType;
        private FollowUpTimeComboBox cboFollowUpTime;
        private System.Windows.Forms.ComboBox cboHazardLevel;
        private System.Windows.Forms.Label lblHazardLevel;
        private System.Windows.Forms.DateTimePicker dtLastPrescribed;
        private System.Windows.Forms.Label lblLastPrescribed;
        private System.Windows.Forms.TableLayoutPanel tlpAdvanced3Column;
        private System.Windows.Forms.TableLayoutPanel tlpAdvancedMidleColumn;
        private System.Windows.Forms.TableLayoutPanel tlpAdvancedRightColumn;
        private System.Windows.Forms.Panel pnlPackageExperies;
        private System.Windows.Forms.FlowLayoutPanel flpWaitBetweenAdmins;
        private System.Windows.Forms.TableLayoutPanel tlpAdvancedLeftColumn;
        private System.Windows.Forms.FlowLayoutPanel flpPrintOption;
        private System.Windows.Forms.FlowLayoutPanel flpChangeAlert;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.CheckBox chkRequireFollowUpResult;
        private PictureBox picSiteLocation;
        private System.Windows.Forms.FlowLayoutPanel flpTrackInventory;
        private CheckBox trackInventoryCheckBox;
        private FlowLayoutPanel flpOverrideCategories;
        private CheckBox chkMedCategories;
        private FlowLayoutPanel flpPrintOptTitles;
        private Label lblUnits;
        private RadDropDownList cbUnits;
        private FlowLayoutPanel flpMax24HourDosage;
        private CheckBox chkMax24HourDosage;
        private TextBox txtMax24HourDosage;
        private CheckBox chkRecordNonPharmInterventions;
    }
}
