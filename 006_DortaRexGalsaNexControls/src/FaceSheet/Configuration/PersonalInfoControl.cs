/*
 * Shows one check box per standard face-sheet field and keeps each box in step with the current
 * facility's face-sheet configuration. The constructor builds the layout and runs the cart label
 * through the glossary. At run time it then loads the config, copies its flags into the boxes and
 * drops the immunizations box when labs are off. Every toggle handler writes its flag to the
 * shared _config and saves at once, and the returned object becomes the new _config. Name and DOB
 * have no handlers and stay disabled.
 */
namespace DortaRex.GalsaNex.Controls.FaceSheet.Configuration {
    using BaseControls;
    using Localization;
    using Objects;
    using Objects.Business.FaceSheet;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    public class PersonalInfoControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Holds the configuration the boxes reflect. It stays null in design mode, and the
        /// handlers use it without a null check. After each save it is replaced by the object that
        /// Save returns, so later toggles build on the saved copy.
        /// </summary>
        private FaceSheetConfig _config;

        #region init

        /// <summary>
        /// InitializeComponent must run first because it creates the boxes the later steps touch.
        /// The glossary pass on the cart label happens in the designer too. Loading and binding run
        /// only at run time, since they need the current facility.
        /// </summary>
        public PersonalInfoControl() {
            InitializeComponent();
            chckbxCart.Text = Glossary.ApplyGlossary(chckbxCart.Text);
            if (!Base.InDesignMode(this)) {
                _config = EnvironmentInfo.CurrentFacility.GetFaceSheetConfig();
                BindCheckboxesData();
                RemoveUnsupportedOptions();
            }
        }

        /// <summary>
        /// Copies each configuration flag into the box of the same field. Name and DOB show their
        /// stored value but are disabled, so the user cannot change them here. Binding runs before
        /// RemoveUnsupportedOptions, so the immunizations box is set from the config even when it
        /// is later removed.
        /// </summary>
        private void BindCheckboxesData() {
            chckbxName.IsChecked = _config.IsNameFieldIncluded;
            chckbxDOB.IsChecked = _config.IsDateOfBirthFieldIncluded;
            chckbxGender.IsChecked = _config.IsGenderFieldIncluded;
            chckbxRoom.IsChecked = _config.IsRoomFieldIncluded;
            chckbxCart.IsChecked = _config.IsWingCartFieldIncluded;
            chckbxAdmitDate.IsChecked = _config.IsAdmissionDateFieldIncluded;
            chckbxAllergies.IsChecked = _config.IsAllergiesFieldIncluded;
            chckbxDiagnosis.IsChecked = _config.IsDiagnosisFieldIncluded;
            chckbxDiet.IsChecked = _config.IsDietFieldIncluded;
            cbStatus.IsChecked = _config.IsStatusFieldIncluded;
            cbMedicalRecordNumber.IsChecked = _config.IsMedicalRecordNumberFieldIncluded;
            cbAge.IsChecked = _config.IsAgeFieldIncluded;
            cbImmunizations.IsChecked = _config.IsImmunizationsFieldIncluded;
            chkDischargeDate.IsChecked = _config.IsDischargeDateFieldIncluded;
            cbPCP.IsChecked = _config.IsPCPFieldIncluded;
            cbCodeStatus.IsChecked = _config.IsCodeStatusFieldIncluded;
            cbPhysicalId.IsChecked = _config.IsPhysicalIdFieldIncluded;
            cbPPERequirements.IsChecked = _config.IsPPERequirementsFieldIncluded;
            chkMedicalHistory.IsChecked = _config.IsMedicalHistoryIncluded;
            chkPrimaryPharmacy.IsChecked = _config.IsPrimaryPharmacyIncluded;
            chckbxName.Enabled = chckbxDOB.Enabled = false;
        }

        /// <summary>
        /// Removing the box from its panel hides it but keeps its handler and stored flag. It sits
        /// at y 458, below every other box (the lowest other one is at 434), so removing it leaves
        /// no gap in the column.
        /// </summary>
        private void RemoveUnsupportedOptions() {
            if (!EnvironmentInfo.FeatureList.Labs) {
                pnlStandardFieldsOptions.Controls.Remove(this.cbImmunizations);
            }
        }
        #endregion init

        #region button clicks
        /// <summary>
        /// Every handler follows this pattern: read the box's IsChecked into the matching flag,
        /// then save. For example, unchecking Gender sets IsGenderFieldIncluded to false and stores
        /// the config before the next toggle can reach it.
        /// </summary>
        private void OnGenderCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsGenderFieldIncluded = chckbxGender.IsChecked;
            _config = _config.Save();
        }

        private void OnRoomCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsRoomFieldIncluded = chckbxRoom.IsChecked;
            _config = _config.Save();
        }

        private void OnCartCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsWingCartFieldIncluded = chckbxCart.IsChecked;
            _config = _config.Save();
        }

        private void OnAdmitDateCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsAdmissionDateFieldIncluded = chckbxAdmitDate.IsChecked;
            _config = _config.Save();
        }

        private void OnAllergiesCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsAllergiesFieldIncluded = chckbxAllergies.IsChecked;
            _config = _config.Save();
        }

        private void OnDiagnosisCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsDiagnosisFieldIncluded = chckbxDiagnosis.IsChecked;
            _config = _config.Save();
        }

        private void OnDietCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsDietFieldIncluded = chckbxDiet.IsChecked;
            _config = _config.Save();
        }

        private void OnStatusCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsStatusFieldIncluded = cbStatus.IsChecked;
            _config = _config.Save();
        }

        private void OnMedicalRecordNumberCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsMedicalRecordNumberFieldIncluded = cbMedicalRecordNumber.IsChecked;
            _config = _config.Save();
        }
        private void OnAgeCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsAgeFieldIncluded = cbAge.IsChecked;
            _config = _config.Save();
        }
        private void OnImmunizationsCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsImmunizationsFieldIncluded = cbImmunizations.IsChecked;
            _config = _config.Save();
        }
        private void OnDischargeDateCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsDischargeDateFieldIncluded = chkDischargeDate.IsChecked;
            _config = _config.Save();
        }
        /// <summary>
        /// Follows the same write-then-save pattern as the handlers above, despite the different
        /// naming.
        /// </summary>
        private void cbPCP_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsPCPFieldIncluded = cbPCP.IsChecked;
            _config = _config.Save();
        }
        private void cbCodeStatus_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsCodeStatusFieldIncluded = cbCodeStatus.IsChecked;
            _config = _config.Save();
        }
        private void cbPhysicalId_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsPhysicalIdFieldIncluded = cbPhysicalId.IsChecked;
            _config = _config.Save();
        }
        private void cbPPERequirements_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsPPERequirementsFieldIncluded = cbPPERequirements.IsChecked;
            _config = _config.Save();
        }

        private void OnMedicalHistoryCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsMedicalHistoryIncluded = chkMedicalHistory.IsChecked;
            _config = _config.Save();
        }

        private void OnPrimaryPharmacyCheckboxStateChanged(object sender, StateChangedEventArgs args) {
            _config.IsPrimaryPharmacyIncluded = chkPrimaryPharmacy.IsChecked;
            _config = _config.Save();
        }

        #endregion button clicks

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base control release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays the control out as a two-column table. The left column is fixed at 200 px, with the
        /// bold heading in a 69 px row above a scrolling panel of check boxes. The grid control
        /// sits in the right column and spans both rows. The boxes are placed at fixed points,
        /// about 24 px apart. The only behaviour wired up here is the ToggleStateChanged handler on
        /// each box except Name and DOB.
        /// </summary>
        private void InitializeComponent() {
            this.lblStandardFields = new Telerik.WinControls.UI.RadLabel();
            this.chckbxName = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxDOB = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxGender = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxRoom = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxCart = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxAdmitDate = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDischargeDate = new Telerik.WinControls.UI.RadCheckBox();
            this.personalInfoGridControl = new DortaRex.GalsaNex.Controls.PersonalInfoGridControl();
            this.chckbxAllergies = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxDiagnosis = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxDiet = new Telerik.WinControls.UI.RadCheckBox();
            this.cbStatus = new Telerik.WinControls.UI.RadCheckBox();
            this.cbMedicalRecordNumber = new Telerik.WinControls.UI.RadCheckBox();
            this.cbAge = new Telerik.WinControls.UI.RadCheckBox();
            this.cbImmunizations = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPCP = new Telerik.WinControls.UI.RadCheckBox();
            this.cbCodeStatus = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPhysicalId = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPPERequirements = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMedicalHistory = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPrimaryPharmacy = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlStandardFieldsOptions = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.lblStandardFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxDOB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxGender)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxRoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxCart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxAdmitDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDischargeDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxAllergies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxDiagnosis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxDiet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMedicalRecordNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbImmunizations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCodeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPPERequirements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPhysicalId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMedicalHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrimaryPharmacy)).BeginInit();
            this.pnlStandardFieldsOptions.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStandardFields
            // 
            this.lblStandardFields.AutoSize = false;
            this.lblStandardFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStandardFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStandardFields.Name = "lblStandardFields";
            this.lblStandardFields.TabIndex = 0;
            this.lblStandardFields.Text = "Standard Fields";
            this.lblStandardFields.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // chckbxName
            // 
            this.chckbxName.Location = new System.Drawing.Point(3, 0);
            this.chckbxName.Name = "chckbxName";
            this.chckbxName.Size = new System.Drawing.Size(50, 18);
            this.chckbxName.TabIndex = 0;
            this.chckbxName.Text = "Name";
            this.chckbxName.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chckbxDOB
            // 
            this.chckbxDOB.Location = new System.Drawing.Point(3, 24);
            this.chckbxDOB.Name = "chckbxDOB";
            this.chckbxDOB.Size = new System.Drawing.Size(43, 18);
            this.chckbxDOB.TabIndex = 1;
            this.chckbxDOB.Text = "DOB";
            this.chckbxDOB.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chckbxGender
            // 
            this.chckbxGender.Location = new System.Drawing.Point(3, 48);
            this.chckbxGender.Name = "chckbxGender";
            this.chckbxGender.Size = new System.Drawing.Size(57, 18);
            this.chckbxGender.TabIndex = 2;
            this.chckbxGender.Text = "Gender";
            this.chckbxGender.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxGender.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnGenderCheckboxStateChanged);
            // 
            // chckbxRoom
            // 
            this.chckbxRoom.Location = new System.Drawing.Point(3, 72);
            this.chckbxRoom.Name = "chckbxRoom";
            this.chckbxRoom.Size = new System.Drawing.Size(50, 18);
            this.chckbxRoom.TabIndex = 3;
            this.chckbxRoom.Text = "Room";
            this.chckbxRoom.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxRoom.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnRoomCheckboxStateChanged);
            // 
            // chckbxCart
            // 
            this.chckbxCart.Location = new System.Drawing.Point(3, 96);
            this.chckbxCart.Name = "chckbxCart";
            this.chckbxCart.Size = new System.Drawing.Size(84, 18);
            this.chckbxCart.TabIndex = 4;
            this.chckbxCart.Text = "Wing/$(Cart)";
            this.chckbxCart.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxCart.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnCartCheckboxStateChanged);
            // 
            // chckbxAdmitDate
            // 
            this.chckbxAdmitDate.Location = new System.Drawing.Point(3, 120);
            this.chckbxAdmitDate.Name = "chckbxAdmitDate";
            this.chckbxAdmitDate.Size = new System.Drawing.Size(77, 18);
            this.chckbxAdmitDate.TabIndex = 5;
            this.chckbxAdmitDate.Text = "Admit Date";
            this.chckbxAdmitDate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxAdmitDate.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnAdmitDateCheckboxStateChanged);
            // 
            // chkDischargeDate
            // 
            this.chkDischargeDate.Location = new System.Drawing.Point(3, 144);
            this.chkDischargeDate.Name = "chkDischargeDate";
            this.chkDischargeDate.Size = new System.Drawing.Size(96, 18);
            this.chkDischargeDate.TabIndex = 5;
            this.chkDischargeDate.Text = "Discharge Date";
            this.chkDischargeDate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkDischargeDate.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnDischargeDateCheckboxStateChanged);
            // 
            // personalInfoGridControl
            // 
            this.personalInfoGridControl.Caption = "Additional Fields";
            this.personalInfoGridControl.Description = "Indicate the fields you want\r\nto include on the face sheet\r\nwith a check box. Then" +
                " add\r\nyour own fields.";
            this.personalInfoGridControl.Location = new System.Drawing.Point(200, 3);
            this.personalInfoGridControl.Margin = new System.Windows.Forms.Padding(4);
            this.personalInfoGridControl.Name = "personalInfoGridControl";
            this.pnlMain.SetRowSpan(this.personalInfoGridControl, 2);
            this.personalInfoGridControl.Size = new System.Drawing.Size(600, 216);
            this.personalInfoGridControl.TabIndex = 20;
            // 
            // chckbxAllergies
            // 
            this.chckbxAllergies.Location = new System.Drawing.Point(3, 168);
            this.chckbxAllergies.Name = "chckbxAllergies";
            this.chckbxAllergies.Size = new System.Drawing.Size(63, 18);
            this.chckbxAllergies.TabIndex = 6;
            this.chckbxAllergies.Text = "Allergies";
            this.chckbxAllergies.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxAllergies.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnAllergiesCheckboxStateChanged);
            // 
            // chckbxDiagnosis
            // 
            this.chckbxDiagnosis.Location = new System.Drawing.Point(3, 192);
            this.chckbxDiagnosis.Name = "chckbxDiagnosis";
            this.chckbxDiagnosis.Size = new System.Drawing.Size(69, 18);
            this.chckbxDiagnosis.TabIndex = 7;
            this.chckbxDiagnosis.Text = "Diagnosis";
            this.chckbxDiagnosis.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxDiagnosis.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnDiagnosisCheckboxStateChanged);
            // 
            // chckbxDiet
            // 
            this.chckbxDiet.Location = new System.Drawing.Point(3, 217);
            this.chckbxDiet.Name = "chckbxDiet";
            this.chckbxDiet.Size = new System.Drawing.Size(41, 18);
            this.chckbxDiet.TabIndex = 8;
            this.chckbxDiet.Text = "Diet";
            this.chckbxDiet.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chckbxDiet.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnDietCheckboxStateChanged);
            // 
            // cbStatus
            // 
            this.cbStatus.Location = new System.Drawing.Point(3, 241);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(51, 18);
            this.cbStatus.TabIndex = 9;
            this.cbStatus.Text = "Status";
            this.cbStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbStatus.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnStatusCheckboxStateChanged);
            // 
            // cbMedicalRecordNumber
            // 
            this.cbMedicalRecordNumber.Location = new System.Drawing.Point(3, 265);
            this.cbMedicalRecordNumber.Name = "cbMedicalRecordNumber";
            this.cbMedicalRecordNumber.Size = new System.Drawing.Size(142, 18);
            this.cbMedicalRecordNumber.TabIndex = 10;
            this.cbMedicalRecordNumber.Text = "Medical Record Number";
            this.cbMedicalRecordNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbMedicalRecordNumber.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnMedicalRecordNumberCheckboxStateChanged);
            // 
            // cbAge
            // 
            this.cbAge.Location = new System.Drawing.Point(3, 290);
            this.cbAge.Name = "cbAge";
            this.cbAge.Size = new System.Drawing.Size(40, 18);
            this.cbAge.TabIndex = 11;
            this.cbAge.Text = "Age";
            this.cbAge.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbAge.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnAgeCheckboxStateChanged);
            // 
            // cbImmunizations
            // 
            this.cbImmunizations.Location = new System.Drawing.Point(3, 458);
            this.cbImmunizations.Name = "cbImmunizations";
            this.cbImmunizations.Size = new System.Drawing.Size(94, 18);
            this.cbImmunizations.TabIndex = 12;
            this.cbImmunizations.Text = "Immunizations";
            this.cbImmunizations.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbImmunizations.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnImmunizationsCheckboxStateChanged);
            // 
            // cbPCP
            // 
            this.cbPCP.Location = new System.Drawing.Point(3, 314);
            this.cbPCP.Name = "cbPCP";
            this.cbPCP.Size = new System.Drawing.Size(40, 18);
            this.cbPCP.TabIndex = 12;
            this.cbPCP.Text = "PCP";
            this.cbPCP.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbPCP.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPCP_ToggleStateChanged);
            // 
            // cbCodeStatus
            // 
            this.cbCodeStatus.Location = new System.Drawing.Point(3, 338);
            this.cbCodeStatus.Name = "cbCodeStatus";
            this.cbCodeStatus.Size = new System.Drawing.Size(80, 18);
            this.cbCodeStatus.TabIndex = 13;
            this.cbCodeStatus.Text = "Code Status";
            this.cbCodeStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbCodeStatus.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbCodeStatus_ToggleStateChanged);
            // 
            // cbPhysicalId
            // 
            this.cbPhysicalId.Location = new System.Drawing.Point(3, 386);
            this.cbPhysicalId.Name = "cbPhysicalId";
            this.cbPhysicalId.Size = new System.Drawing.Size(80, 18);
            this.cbPhysicalId.TabIndex = 14;
            this.cbPhysicalId.Text = "Physical ID";
            this.cbPhysicalId.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbPhysicalId.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPhysicalId_ToggleStateChanged);
            // 
            // cbPPERequirements
            // 
            this.cbPPERequirements.Location = new System.Drawing.Point(3, 410);
            this.cbPPERequirements.Name = "cbPPERequirements";
            this.cbPPERequirements.Size = new System.Drawing.Size(80, 18);
            this.cbPPERequirements.TabIndex = 15;
            this.cbPPERequirements.Text = "PPE Requirements";
            this.cbPPERequirements.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbPPERequirements.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbPPERequirements_ToggleStateChanged);
            // 
            // chkMedicalHistory
            // 
            this.chkMedicalHistory.Location = new System.Drawing.Point(3, 434);
            this.chkMedicalHistory.Name = "chkMedicalHistory";
            this.chkMedicalHistory.Size = new System.Drawing.Size(33, 15);
            this.chkMedicalHistory.TabIndex = 11;
            this.chkMedicalHistory.Text = "Medical History";
            this.chkMedicalHistory.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMedicalHistory.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnMedicalHistoryCheckboxStateChanged);
            // 
            // chkPrimaryPharmacy
            // 
            this.chkPrimaryPharmacy.Location = new System.Drawing.Point(3, 362);
            this.chkPrimaryPharmacy.Name = "chkPrimaryPharmacy";
            this.chkPrimaryPharmacy.Size = new System.Drawing.Size(33, 15);
            this.chkPrimaryPharmacy.TabIndex = 11;
            this.chkPrimaryPharmacy.Text = "Primary Pharmacy";
            this.chkPrimaryPharmacy.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkPrimaryPharmacy.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnPrimaryPharmacyCheckboxStateChanged);
            // 
            // pnlStandardFieldsOptions
            // 
            this.pnlStandardFieldsOptions.AutoScroll = true;
            this.pnlStandardFieldsOptions.AutoSize = false;
            this.pnlStandardFieldsOptions.Controls.Add(this.cbPPERequirements);
            this.pnlStandardFieldsOptions.Controls.Add(this.cbPhysicalId);
            this.pnlStandardFieldsOptions.Controls.Add(this.chkMedicalHistory);
            this.pnlStandardFieldsOptions.Controls.Add(this.chkPrimaryPharmacy);
            this.pnlStandardFieldsOptions.Controls.Add(this.cbImmunizations);
            this.pnlStandardFieldsOptions.Controls.Add(this.cbCodeStatus);
            this.pnlStandardFieldsOptions.Controls.Add(this.cbPCP);
            this.pnlStandardFieldsOptions.Controls.Add(this.cbAge);
            this.pnlStandardFieldsOptions.Controls.Add(this.cbMedicalRecordNumber);
            this.pnlStandardFieldsOptions.Controls.Add(this.cbStatus);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxDiet);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxDiagnosis);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxAllergies);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxAdmitDate);
            this.pnlStandardFieldsOptions.Controls.Add(this.chkDischargeDate);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxCart);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxRoom);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxGender);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxDOB);
            this.pnlStandardFieldsOptions.Controls.Add(this.chckbxName);
            this.pnlStandardFieldsOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = false;
            this.pnlMain.ColumnCount = 2;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Controls.Add(this.lblStandardFields, 0, 0);
            this.pnlMain.Controls.Add(this.pnlStandardFieldsOptions, 0, 1);
            this.pnlMain.Controls.Add(this.personalInfoGridControl, 1, 0);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 2;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // PersonalInfoControl
            // 
            this.AccessibleName = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "PersonalInfoControl";
            this.Size = new System.Drawing.Size(717, 458);
            ((System.ComponentModel.ISupportInitialize)(this.lblStandardFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxDOB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxGender)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxRoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxCart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxAdmitDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDischargeDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxAllergies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxDiagnosis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxDiet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMedicalRecordNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbImmunizations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCodeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPhysicalId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPPERequirements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMedicalHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrimaryPharmacy)).EndInit();
            this.pnlStandardFieldsOptions.ResumeLayout(false);
            this.pnlStandardFieldsOptions.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadLabel lblStandardFields;
        private Telerik.WinControls.UI.RadCheckBox chckbxName;
        private Telerik.WinControls.UI.RadCheckBox chckbxDOB;
        private Telerik.WinControls.UI.RadCheckBox chckbxGender;
        private Telerik.WinControls.UI.RadCheckBox chckbxRoom;
        private Telerik.WinControls.UI.RadCheckBox chckbxCart;
        private Telerik.WinControls.UI.RadCheckBox chckbxAdmitDate;
        private Telerik.WinControls.UI.RadCheckBox chkDischargeDate;
        private PersonalInfoGridControl personalInfoGridControl;
        private Telerik.WinControls.UI.RadCheckBox chckbxAllergies;
        private Telerik.WinControls.UI.RadCheckBox chckbxDiagnosis;
        private Telerik.WinControls.UI.RadCheckBox chckbxDiet;
        private Telerik.WinControls.UI.RadCheckBox cbStatus;
        private Telerik.WinControls.UI.RadCheckBox cbMedicalRecordNumber;
        private Telerik.WinControls.UI.RadCheckBox cbAge;
        private Telerik.WinControls.UI.RadCheckBox cbImmunizations;
        private Telerik.WinControls.UI.RadCheckBox cbPCP;
        private Telerik.WinControls.UI.RadCheckBox cbCodeStatus;
        private Telerik.WinControls.UI.RadCheckBox cbPhysicalId;
        private Telerik.WinControls.UI.RadCheckBox cbPPERequirements;
        private Telerik.WinControls.UI.RadCheckBox chkMedicalHistory;
        private Telerik.WinControls.UI.RadCheckBox chkPrimaryPharmacy;
        /// <summary>
        /// RemoveUnsupportedOptions edits this panel's controls. AutoScroll lets its column of
        /// boxes scroll when it is taller than the space in the table row.
        /// </summary>
        private System.Windows.Forms.Panel pnlStandardFieldsOptions;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
    }
}
