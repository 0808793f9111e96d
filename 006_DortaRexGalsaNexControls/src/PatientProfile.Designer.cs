namespace DortaRex.GalsaNex.Controls
{
	partial class PatientProfile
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
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label allergiesLabel;
            System.Windows.Forms.Label dateOfBirthLabel;
            System.Windows.Forms.Label genderLabel;
            System.Windows.Forms.Label nickNameLabel;
            System.Windows.Forms.Label lastNameLabel;
            System.Windows.Forms.Label firstNameLabel;
            System.Windows.Forms.Label roomNumberLabel;
            System.Windows.Forms.Label arrivalDateLabel;
            System.Windows.Forms.Label _lblDiagnosis;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label lblPrimaryPharmacy;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientProfile));
            this.lblADLCart = new System.Windows.Forms.Label();
            this.departureDateLabel = new System.Windows.Forms.Label();
            this.patientPhotoFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.patientBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PatientErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.bindingSourceRefresh1 = new DortaRex.GalsaNex.Core.Windows.BindingSourceRefresh(this.components);
            this.bsMedCartList = new System.Windows.Forms.BindingSource(this.components);
            this.bsTreatmentCart = new System.Windows.Forms.BindingSource(this.components);
            this.bsADLCart = new System.Windows.Forms.BindingSource(this.components);
            this.bsMedCartList2 = new System.Windows.Forms.BindingSource(this.components);
            this.txtAllergies = new DortaRex.GalsaNex.Controls.Simple.MultiLineTextBox();
            this.dateOfBirthDateTimePicker = new Telerik.WinControls.UI.RadDateTimePicker();
            this.genderComboBox = new System.Windows.Forms.ComboBox();
            this.nickNameTextBox = new System.Windows.Forms.TextBox();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.picturePictureBox = new System.Windows.Forms.PictureBox();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.tlpLeftButtons = new System.Windows.Forms.TableLayoutPanel();
            this.tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPatientPicture = new Telerik.WinControls.UI.RadPanel();
            this.SaveButton = new Telerik.WinControls.UI.RadButton();
            this.UndoButton = new Telerik.WinControls.UI.RadButton();
            this.cbADLCart = new System.Windows.Forms.ComboBox();
            this.roomNumberTextBox = new System.Windows.Forms.TextBox();
            this.arrivalDateDateTimePicker = new Telerik.WinControls.UI.RadDateTimePicker();
            this.dtpDepartureDate = new DortaRex.GalsaNex.Controls.Simple.DateTimePickerWithBounds();
            this.txtImportNotes = new System.Windows.Forms.TextBox();
            this.btnMarkReviewed = new Telerik.WinControls.UI.RadButton();
            this.txtDiagnoses = new DortaRex.GalsaNex.Controls.Simple.MultiLineTextBox();
            this.ctlPrescriberName = new DortaRex.GalsaNex.Controls.OrderMgmt.PhysicianLookupWithIconControl();
            this.btnSuspendOrders = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.btnRemove = new Telerik.WinControls.UI.RadButton();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.pnlName = new System.Windows.Forms.Panel();
            this.pnlAge = new System.Windows.Forms.Panel();
            this.btnExpectedReturn = new Telerik.WinControls.UI.RadButton();
            this.edtExpectedReturn = new System.Windows.Forms.TextBox();
            this.lblExpectedReturn = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboPresenceCode = new System.Windows.Forms.ComboBox();
            this.pnlPharmacyDetails = new System.Windows.Forms.Panel();
            this.lblPharmStatus = new System.Windows.Forms.Label();
            this.lblFacilId = new System.Windows.Forms.Label();
            this.lblPharmacyId = new System.Windows.Forms.Label();
            this._lblPharmStatus = new System.Windows.Forms.Label();
            this._lblFacilId = new System.Windows.Forms.Label();
            this._lblPharmacyID = new System.Windows.Forms.Label();
            this.btnAdmitDischarge = new Telerik.WinControls.UI.RadButton();
            this.pnlGender = new System.Windows.Forms.Panel();
            this.physicalIDTextBox = new System.Windows.Forms.TextBox();
            this.lblPhysicalID = new System.Windows.Forms.Label();
            this.pnlDateOfBirth = new System.Windows.Forms.Panel();
            this.tbMedicalRecordNo = new System.Windows.Forms.TextBox();
            this.lblMEdRecordNum = new System.Windows.Forms.Label();
            this.pnlAdmissionDate = new System.Windows.Forms.Panel();
            this.pnlPhysician = new System.Windows.Forms.Panel();
            this.lblCodeStatus = new System.Windows.Forms.Label();
            this.cboCodeStatus = new System.Windows.Forms.ComboBox();
            this.bsCodeStatusList = new System.Windows.Forms.BindingSource(this.components);
            this.pnlRoom = new System.Windows.Forms.Panel();
            this.lblPPERequired = new System.Windows.Forms.Label();
            this.cboPPERequired = new System.Windows.Forms.ComboBox();
            this.bsPPERequiredList = new System.Windows.Forms.BindingSource(this.components);
            this.pnADLCart = new System.Windows.Forms.Panel();
            this.lblADLCartAlert = new System.Windows.Forms.Label();
            this.pnlAllergies = new System.Windows.Forms.Panel();
            this.tlpnlPersonControls = new System.Windows.Forms.TableLayoutPanel();
            this.pnlEnableAltMedCart = new System.Windows.Forms.Panel();
            this.cbAltMedCart = new System.Windows.Forms.ComboBox();
            this.lblAltMedCart = new System.Windows.Forms.Label();
            this.pnlTreatmentCart = new System.Windows.Forms.Panel();
            this.cbTreatmentCart = new System.Windows.Forms.ComboBox();
            this.lblTreatmentCartAlert = new System.Windows.Forms.Label();
            this.lblTreatmentCart = new System.Windows.Forms.Label();
            this.pnlDiagnoses = new System.Windows.Forms.Panel();
            this.pnlMedCart = new System.Windows.Forms.Panel();
            this.cbMedCart = new System.Windows.Forms.ComboBox();
            this.lblMedCartAlert = new System.Windows.Forms.Label();
            this.lblMedCart = new System.Windows.Forms.Label();
            this.pnlDiet = new System.Windows.Forms.Panel();
            this._lblDiet = new System.Windows.Forms.Label();
            this.txtDiet = new DortaRex.GalsaNex.Controls.Simple.MultiLineTextBox();
            this.pnlMedicalHistory = new System.Windows.Forms.Panel();
            this.lblMedicalHistory = new System.Windows.Forms.Label();
            this.txtMedicalHistory = new System.Windows.Forms.TextBox();
            this.pnlPrimaryPharmacy = new System.Windows.Forms.Panel();
            this.ctrlPrimaryPharmacy = new DortaRex.GalsaNex.Controls.Simple.SupplierComboBox();
            this.pnlStockCheck = new System.Windows.Forms.Panel();
            this.pnlEnableStockCheck = new System.Windows.Forms.Panel();
            this.dtpStockCheckStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStockCheck = new System.Windows.Forms.Label();
            this.udStockCheckDaysCount = new System.Windows.Forms.NumericUpDown();
            this.chkbEnableStockCheck = new System.Windows.Forms.CheckBox();
            this.btnMerge = new Telerik.WinControls.UI.RadButton();
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.btnDCAllOrders = new Telerik.WinControls.UI.RadButton();
            this.btnCharting = new Telerik.WinControls.UI.RadDropDownButton();
            this.mnuCharting = new DortaRex.GalsaNex.Controls.ChartingMenus();
            this.btnMarkReAssess = new Telerik.WinControls.UI.RadButton();
            this.btnQuickPrint911 = new Telerik.WinControls.UI.RadButton();
            this.btnEnrollFingerprint = new Telerik.WinControls.UI.RadButton();
            this.cbEnableBowelMonitoring = new System.Windows.Forms.CheckBox();
            this.lblTakenDateTimeLegend = new System.Windows.Forms.Label();
            this.lblTakenDateTime = new System.Windows.Forms.Label();
            this.lblUploadedDateTimeLegend = new System.Windows.Forms.Label();
            this.lblUploadedDateTime = new System.Windows.Forms.Label();
            this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
            this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            allergiesLabel = new System.Windows.Forms.Label();
            dateOfBirthLabel = new System.Windows.Forms.Label();
            genderLabel = new System.Windows.Forms.Label();
            nickNameLabel = new System.Windows.Forms.Label();
            lastNameLabel = new System.Windows.Forms.Label();
            firstNameLabel = new System.Windows.Forms.Label();
            roomNumberLabel = new System.Windows.Forms.Label();
            arrivalDateLabel = new System.Windows.Forms.Label();
            _lblDiagnosis = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblPrimaryPharmacy = new System.Windows.Forms.Label();
            this.lblAgeTitle = new System.Windows.Forms.Label();
            this.lblAge = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatientErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedCartList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTreatmentCart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLCart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedCartList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOfBirthDateTimePicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePictureBox)).BeginInit();
            this.tlpLayout.SuspendLayout();
            this.pnlLeftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkReviewed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatientPicture)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UndoButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCharting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkReAssess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdmitDischarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSuspendOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveButton)).BeginInit();
            this.tlpLeftButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuickPrint911)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDCAllOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnrollFingerprint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCodeStatusList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPPERequiredList)).BeginInit();
            this.tlpRight.SuspendLayout();
            this.tlpnlPersonControls.SuspendLayout();
            this.pnlTreatmentCart.SuspendLayout();
            this.pnlAllergies.SuspendLayout();
            this.pnADLCart.SuspendLayout();
            this.pnlRoom.SuspendLayout();
            this.pnlEnableAltMedCart.SuspendLayout();
            this.pnlPhysician.SuspendLayout();
            this.pnlAdmissionDate.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.pnlAge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExpectedReturn)).BeginInit();
            this.pnlPharmacyDetails.SuspendLayout();
            this.pnlGender.SuspendLayout();
            this.pnlDateOfBirth.SuspendLayout();
            this.pnlDiagnoses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.arrivalDateDateTimePicker)).BeginInit();
            this.pnlMedCart.SuspendLayout();
            this.pnlDiet.SuspendLayout();
            this.pnlMedicalHistory.SuspendLayout();
            this.pnlPrimaryPharmacy.SuspendLayout();
            this.pnlStockCheck.SuspendLayout();
            this.pnlEnableStockCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udStockCheckDaysCount)).BeginInit();
            this.SuspendLayout();
            // 
            // allergiesLabel
            // 
            allergiesLabel.AutoSize = true;
            allergiesLabel.Location = new System.Drawing.Point(54, 6);
            allergiesLabel.Name = "allergiesLabel";
            allergiesLabel.Size = new System.Drawing.Size(49, 13);
            allergiesLabel.TabIndex = 0;
            allergiesLabel.Text = "Allergies:";
            // 
            // dateOfBirthLabel
            // 
            dateOfBirthLabel.AutoSize = true;
            dateOfBirthLabel.Location = new System.Drawing.Point(32, 6);
            dateOfBirthLabel.Name = "dateOfBirthLabel";
            dateOfBirthLabel.Size = new System.Drawing.Size(71, 13);
            dateOfBirthLabel.TabIndex = 0;
            dateOfBirthLabel.Text = "Date Of Birth:";
            // 
            // genderLabel
            // 
            genderLabel.AutoSize = true;
            genderLabel.Location = new System.Drawing.Point(58, 6);
            genderLabel.Name = "genderLabel";
            genderLabel.Size = new System.Drawing.Size(45, 13);
            genderLabel.TabIndex = 0;
            genderLabel.Text = "Gender:";
            // 
            // nickNameLabel
            // 
            nickNameLabel.AutoSize = true;
            nickNameLabel.Location = new System.Drawing.Point(19, 57);
            nickNameLabel.Name = "nickNameLabel";
            nickNameLabel.Size = new System.Drawing.Size(84, 13);
            nickNameLabel.TabIndex = 0;
            nickNameLabel.Text = "Preferred Name:";
            // 
            // lastNameLabel
            // 
            lastNameLabel.AutoSize = true;
            lastNameLabel.Location = new System.Drawing.Point(42, 31);
            lastNameLabel.Name = "lastNameLabel";
            lastNameLabel.Size = new System.Drawing.Size(61, 13);
            lastNameLabel.TabIndex = 0;
            lastNameLabel.Text = "Last Name:";
            // 
            // firstNameLabel
            // 
            firstNameLabel.AutoSize = true;
            firstNameLabel.Location = new System.Drawing.Point(43, 6);
            firstNameLabel.Name = "firstNameLabel";
            firstNameLabel.Size = new System.Drawing.Size(60, 13);
            firstNameLabel.TabIndex = 0;
            firstNameLabel.Text = "First Name:";
            // 
            // roomNumberLabel
            // 
            roomNumberLabel.AutoSize = true;
            roomNumberLabel.Location = new System.Drawing.Point(25, 6);
            roomNumberLabel.Name = "roomNumberLabel";
            roomNumberLabel.Size = new System.Drawing.Size(78, 13);
            roomNumberLabel.TabIndex = 0;
            roomNumberLabel.Text = "Room Number:";
            // 
            // lblAgeTitle
            // 
            this.lblAgeTitle.AutoSize = true;
            this.lblAgeTitle.Location = new System.Drawing.Point(75, 6);
            this.lblAgeTitle.Name = "lblAgeTitle";
            this.lblAgeTitle.Size = new System.Drawing.Size(29, 13);
            this.lblAgeTitle.TabIndex = 0;
            this.lblAgeTitle.Text = "Age:";
            // 
            // lblAge
            // 
            this.lblAge.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Age", true));
            this.lblAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAge.Location = new System.Drawing.Point(106, 7);
            this.lblAge.Name = "lblAge";
            this.lblAge.Size = new System.Drawing.Size(30, 13);
            this.lblAge.TabIndex = 0;
            this.lblAge.Text = "99";
            // 
            // arrivalDateLabel
            // 
            arrivalDateLabel.AutoSize = true;
            arrivalDateLabel.Location = new System.Drawing.Point(20, 6);
            arrivalDateLabel.Name = "arrivalDateLabel";
            arrivalDateLabel.Size = new System.Drawing.Size(83, 13);
            arrivalDateLabel.TabIndex = 0;
            arrivalDateLabel.Text = "Admission Date:";
            // 
            // _lblDiagnosis
            // 
            _lblDiagnosis.AutoSize = true;
            _lblDiagnosis.Location = new System.Drawing.Point(43, 6);
            _lblDiagnosis.Name = "_lblDiagnosis";
            _lblDiagnosis.Size = new System.Drawing.Size(60, 13);
            _lblDiagnosis.TabIndex = 0;
            _lblDiagnosis.Text = "Diagnoses:";
            // 
            // label1
            // 
            label1.AutoSize = false;
            label1.Location = new System.Drawing.Point(3, 6);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 16);
            label1.TabIndex = 0;
            label1.Text = "$(Physician):";
            label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPrimaryPharmacy
            // 
            lblPrimaryPharmacy.AutoSize = true;
            lblPrimaryPharmacy.Location = new System.Drawing.Point(12, 6);
            lblPrimaryPharmacy.Name = "lblPrimaryPharmacy";
            lblPrimaryPharmacy.Size = new System.Drawing.Size(91, 13);
            lblPrimaryPharmacy.TabIndex = 1;
            lblPrimaryPharmacy.Text = "PrimaryPharmacy:";
            // 
            // lblADLCart
            // 
            this.lblADLCart.AutoSize = false;
            this.lblADLCart.Location = new System.Drawing.Point(3, 6);
            this.lblADLCart.Name = "lblADLCart";
            this.lblADLCart.Size = new System.Drawing.Size(100, 23);
            this.lblADLCart.TabIndex = 0;
            this.lblADLCart.Text = "ADLs $(Cart):";
            this.lblADLCart.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // departureDateLabel
            // 
            this.departureDateLabel.AutoSize = false;
            this.departureDateLabel.Location = new System.Drawing.Point(246, 6);
            this.departureDateLabel.Name = "departureDateLabel";
            this.departureDateLabel.Size = new System.Drawing.Size(100, 13);
            this.departureDateLabel.TabIndex = 0;
            this.departureDateLabel.Text = "Discharge Date:";
            this.departureDateLabel.Visible = false;
            this.departureDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // patientBindingSource
            // 
            this.patientBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Patient);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.patientBindingSource, true);
            this.patientBindingSource.CurrentChanged += new System.EventHandler(this.PatientBindingSourceCurrentChanged);
            this.patientBindingSource.CurrentItemChanged += new System.EventHandler(this.PatientBindingSourceCurrentItemChanged);
            // 
            // PatientErrorProvider
            // 
            this.PatientErrorProvider.ContainerControl = this;
            this.PatientErrorProvider.DataSource = this.patientBindingSource;
            // 
            // bindingSourceRefresh1
            // 
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.bsMedCartList, true);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.bsTreatmentCart, true);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.bsADLCart, true);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.bsMedCartList2, false);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.bsCodeStatusList, false);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.bsPPERequiredList, false);
            // 
            // bsMedCartList
            // 
            this.bsMedCartList.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartInfo);
            // 
            // bsTreatmentCart
            // 
            this.bsTreatmentCart.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartInfo);
            // 
            // bsADLCart
            // 
            this.bsADLCart.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartInfo);
            // 
            // bsMedCartList2
            // 
            this.bsMedCartList2.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartInfo);
            // 
            // bsCodeStatusList
            // 
            this.bsCodeStatusList.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.CodeStatusItem);
            // 
            // bsPPERequiredList
            // 
            this.bsPPERequiredList.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.PPERequiredItem);
            // 
            // txtAllergies
            // 
            this.txtAllergies.AutoSize = false;
            this.txtAllergies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAllergies.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Allergies", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtAllergies.Location = new System.Drawing.Point(106, 3);
            this.txtAllergies.MaxLength = 1000;
            this.txtAllergies.Multiline = true;
            this.txtAllergies.Name = "txtAllergies";
            this.txtAllergies.Size = new System.Drawing.Size(392, 46);
            this.txtAllergies.TabIndex = 100;
            // 
            // dateOfBirthDateTimePicker
            // 
            this.dateOfBirthDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.patientBindingSource, "DateOfBirth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dateOfBirthDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateOfBirthDateTimePicker.Location = new System.Drawing.Point(106, 4);
            this.dateOfBirthDateTimePicker.Name = "dateOfBirthDateTimePicker";
            this.dateOfBirthDateTimePicker.NullText = "Enter birth date";
            this.dateOfBirthDateTimePicker.Size = new System.Drawing.Size(103, 17);
            this.dateOfBirthDateTimePicker.TabIndex = 20;
            // 
            // genderComboBox
            // 
            this.genderComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Gender", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.genderComboBox.FormattingEnabled = true;
            this.genderComboBox.Items.AddRange(new object[] {
            "Female",
            "Male"});
            this.genderComboBox.Location = new System.Drawing.Point(106, 3);
            this.genderComboBox.Name = "genderComboBox";
            this.genderComboBox.Size = new System.Drawing.Size(104, 21);
            this.genderComboBox.TabIndex = 10;
            // 
            // nickNameTextBox
            // 
            this.nickNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "NickName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nickNameTextBox.Location = new System.Drawing.Point(106, 55);
            this.nickNameTextBox.MaxLength = 30;
            this.nickNameTextBox.Name = "nickNameTextBox";
            this.nickNameTextBox.Size = new System.Drawing.Size(131, 20);
            this.nickNameTextBox.TabIndex = 2;
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "LastName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lastNameTextBox.Location = new System.Drawing.Point(106, 29);
            this.lastNameTextBox.MaxLength = 50;
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(131, 20);
            this.lastNameTextBox.TabIndex = 1;
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.firstNameTextBox.Location = new System.Drawing.Point(106, 3);
            this.firstNameTextBox.MaxLength = 50;
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(131, 20);
            this.firstNameTextBox.TabIndex = 0;
            // 
            // picturePictureBox
            // 
            this.picturePictureBox.BackColor = System.Drawing.Color.White;
            this.picturePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picturePictureBox.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.patientBindingSource, "Picture", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.picturePictureBox.Location = new System.Drawing.Point(29, 19);
            this.picturePictureBox.Name = "picturePictureBox";
            this.picturePictureBox.Size = new System.Drawing.Size(120, 120);
            this.picturePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picturePictureBox.TabIndex = 76;
            this.picturePictureBox.TabStop = false;
            this.ttMain.SetToolTip(this.picturePictureBox, "Click to update picture");
            this.picturePictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnAddButtonClick);
            // 
            // pnlPatientPicture
            // 
            this.pnlPatientPicture.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlPatientPicture.Location = new System.Drawing.Point(16, 10);
            this.pnlPatientPicture.Name = "pnlPatientPicture";
            this.pnlPatientPicture.RootElement.ControlBounds = new System.Drawing.Rectangle(21, 12, 200, 100);
            this.pnlPatientPicture.Size = new System.Drawing.Size(147, 138);
            this.pnlPatientPicture.TabIndex = 72;
            this.pnlPatientPicture.ThemeName = "Default";
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpLayout.Controls.Add(this.pnlLeftTop, 0, 0);
            this.tlpLayout.Controls.Add(this.pnlBottom, 0, 3);
            this.tlpLayout.Controls.Add(this.tlpLeftButtons, 0, 2);
            this.tlpLayout.Controls.Add(this.tlpRight, 1, 0);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Margin = new System.Windows.Forms.Padding(2);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 4;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 358F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tlpLayout.Size = new System.Drawing.Size(677, 618);
            this.tlpLayout.TabIndex = 0;
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.Controls.Add(this.btnMarkReviewed);
            this.pnlLeftTop.Controls.Add(this.picFlag);
            this.pnlLeftTop.Controls.Add(this.lblTakenDateTimeLegend);
            this.pnlLeftTop.Controls.Add(this.lblTakenDateTime);
            this.pnlLeftTop.Controls.Add(this.lblUploadedDateTimeLegend);
            this.pnlLeftTop.Controls.Add(this.lblUploadedDateTime);
            this.pnlLeftTop.Controls.Add(this.btnRemove);
            this.pnlLeftTop.Controls.Add(this.btnAdd);
            this.pnlLeftTop.Controls.Add(this.picturePictureBox);
            this.pnlLeftTop.Controls.Add(this.pnlPatientPicture);
            this.pnlLeftTop.Controls.Add(this.txtImportNotes);
            this.pnlLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftTop.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftTop.Size = new System.Drawing.Size(180, 358);
            this.pnlLeftTop.TabIndex = 0;
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.Location = new System.Drawing.Point(538, 3);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.RootElement.ControlBounds = new System.Drawing.Rectangle(717, 4, 110, 24);
            this.SaveButton.Size = new System.Drawing.Size(64, 23);
            this.SaveButton.TabIndex = 6;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButtonClick);
            // 
            // UndoButton
            // 
            this.UndoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UndoButton.Location = new System.Drawing.Point(608, 3);
            this.UndoButton.Name = "UndoButton";
            this.UndoButton.RootElement.ControlBounds = new System.Drawing.Rectangle(810, 4, 110, 24);
            this.UndoButton.Size = new System.Drawing.Size(64, 23);
            this.UndoButton.TabIndex = 7;
            this.UndoButton.Text = "Cancel";
            this.UndoButton.Click += new System.EventHandler(this.UndoButtonClick);
            // 
            // cbADLCart
            // 
            this.cbADLCart.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "ADLCartGuid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.cbADLCart.DataSource = this.bsADLCart;
            this.cbADLCart.DisplayMember = "CartName";
            this.cbADLCart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbADLCart.Location = new System.Drawing.Point(106, 3);
            this.cbADLCart.Name = "cbADLCart";
            this.cbADLCart.Size = new System.Drawing.Size(160, 21);
            this.cbADLCart.TabIndex = 90;
            this.cbADLCart.ValueMember = "CartGuid";
            this.cbADLCart.SelectedIndexChanged += new System.EventHandler(this.ADLCartListComboBoxSelectedIndexChanged);
            // 
            // roomNumberTextBox
            // 
            this.roomNumberTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "RoomNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.roomNumberTextBox.Location = new System.Drawing.Point(106, 3);
            this.roomNumberTextBox.MaxLength = 40;
            this.roomNumberTextBox.Name = "roomNumberTextBox";
            this.roomNumberTextBox.Size = new System.Drawing.Size(160, 20);
            this.roomNumberTextBox.TabIndex = 50;
            this.roomNumberTextBox.TextChanged += new System.EventHandler(this.roomNumberTextBox_TextChanged);
            this.roomNumberTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.roomNumberTextBox_Validating);
            // 
            // arrivalDateDateTimePicker
            // 
            this.arrivalDateDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.patientBindingSource, "ArrivalDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.arrivalDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.arrivalDateDateTimePicker.Location = new System.Drawing.Point(106, 4);
            this.arrivalDateDateTimePicker.Name = "arrivalDateDateTimePicker";
            this.arrivalDateDateTimePicker.Size = new System.Drawing.Size(103, 17);
            this.arrivalDateDateTimePicker.TabIndex = 30;
            // 
            // dtpDepartureDate
            // 
            this.dtpDepartureDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDepartureDate.Location = new System.Drawing.Point(350, 4);
            this.dtpDepartureDate.MaxDate = System.DateTime.Now;
            this.dtpDepartureDate.Name = "dtpDepartureDate";
            this.dtpDepartureDate.Size = new System.Drawing.Size(146, 20);
            this.dtpDepartureDate.TabIndex = 31;
            this.dtpDepartureDate.Visible = false;
            this.dtpDepartureDate.ValueChanged += new System.EventHandler(this.dtpDepartureDate_ValueChanged);
            // 
            // txtImportNotes
            // 
            this.txtImportNotes.BackColor = System.Drawing.SystemColors.Info;
            this.txtImportNotes.ForeColor = System.Drawing.Color.DarkRed;
            this.txtImportNotes.Location = new System.Drawing.Point(6, 219);
            this.txtImportNotes.Multiline = true;
            this.txtImportNotes.Name = "txtImportNotes";
            this.txtImportNotes.Size = new System.Drawing.Size(169, 129);
            this.txtImportNotes.TabIndex = 2;
            this.txtImportNotes.Visible = false;
            // 
            // btnMarkReviewed
            // 
            this.btnMarkReviewed.Location = new System.Drawing.Point(80, 317);
            this.btnMarkReviewed.Name = "btnMarkReviewed";
            this.btnMarkReviewed.RootElement.ControlBounds = new System.Drawing.Rectangle(107, 390, 110, 24);
            this.btnMarkReviewed.Size = new System.Drawing.Size(90, 24);
            this.btnMarkReviewed.TabIndex = 3;
            this.btnMarkReviewed.Text = "Clear Red Flag";
            this.btnMarkReviewed.Visible = false;
            this.btnMarkReviewed.Click += new System.EventHandler(this.BtnMarkReviewedClick);
            // 
            // txtDiagnoses
            // 
            this.txtDiagnoses.AutoSize = false;
            this.txtDiagnoses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiagnoses.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Diagnoses", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtDiagnoses.Location = new System.Drawing.Point(106, 3);
            this.txtDiagnoses.MaxLength = 2000;
            this.txtDiagnoses.Multiline = true;
            this.txtDiagnoses.Name = "txtDiagnoses";
            this.txtDiagnoses.Size = new System.Drawing.Size(392, 46);
            this.txtDiagnoses.TabIndex = 110;
            // 
            // ctlPrescriberName
            // 
            this.ctlPrescriberName.DataBindings.Add(new System.Windows.Forms.Binding("Physician", this.patientBindingSource, "PrescriberIdentity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ctlPrescriberName.Location = new System.Drawing.Point(106, 3);
            this.ctlPrescriberName.Margin = new System.Windows.Forms.Padding(0);
            this.ctlPrescriberName.Name = "ctlPrescriberName";
            this.ctlPrescriberName.Physician = ((DortaRex.GalsaNex.Objects.Business.PhysicianIdentity)(resources.GetObject("ctlPrescriberName.Physician")));
            this.ctlPrescriberName.Size = new System.Drawing.Size(160, 22);
            this.ctlPrescriberName.TabIndex = 40;
            // 
            // pnlBottom
            // 
            this.tlpLayout.SetColumnSpan(this.pnlBottom, 2);
            this.pnlBottom.Controls.Add(this.btnCharting);
            this.pnlBottom.Controls.Add(this.btnMarkReAssess);
            this.pnlBottom.Controls.Add(this.btnAdmitDischarge);
            this.pnlBottom.Controls.Add(this.btnMerge);
            this.pnlBottom.Controls.Add(this.btnSuspendOrders);
            this.pnlBottom.Controls.Add(this.btnChangeLog);
            this.pnlBottom.Controls.Add(this.UndoButton);
            this.pnlBottom.Controls.Add(this.SaveButton);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 587);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(677, 31);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnSuspendOrders
            // 
            this.btnSuspendOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSuspendOrders.Location = new System.Drawing.Point(218, 3);
            this.btnSuspendOrders.Name = "btnSuspendOrders";
            this.btnSuspendOrders.RootElement.ControlBounds = new System.Drawing.Rectangle(290, 4, 110, 24);
            this.btnSuspendOrders.Size = new System.Drawing.Size(90, 23);
            this.btnSuspendOrders.TabIndex = 2;
            this.btnSuspendOrders.Text = "Suspend Orders";
            this.btnSuspendOrders.Click += new System.EventHandler(this.btnSuspendOrdersClick);
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeLog.Location = new System.Drawing.Point(314, 3);
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.RootElement.ControlBounds = new System.Drawing.Rectangle(418, 4, 110, 24);
            this.btnChangeLog.Size = new System.Drawing.Size(90, 23);
            this.btnChangeLog.TabIndex = 3;
            this.btnChangeLog.Text = "Change Log...";
            this.btnChangeLog.Click += new System.EventHandler(this.BtnChangeLogClick);
            // 
            // btnRemove
            // 
            this.btnRemove.ForeColor = System.Drawing.Color.Black;
            this.btnRemove.Location = new System.Drawing.Point(92, 184);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RootElement.ControlBounds = new System.Drawing.Rectangle(123, 226, 110, 24);
            this.btnRemove.Size = new System.Drawing.Size(70, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.OnRemoveButtonClick);
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.Location = new System.Drawing.Point(15, 184);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.ControlBounds = new System.Drawing.Rectangle(20, 226, 110, 24);
            this.btnAdd.Size = new System.Drawing.Size(70, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add/Change";
            this.btnAdd.Click += new System.EventHandler(this.OnAddButtonClick);
            // 
            // tlpLeftButtons
            // 
            this.tlpLeftButtons.ColumnCount = 1;
            this.tlpLeftButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftButtons.Controls.Add(this.btnQuickPrint911, 0, 4);
            this.tlpLeftButtons.Controls.Add(this.cbEnableBowelMonitoring, 0, 1);
            this.tlpLeftButtons.Controls.Add(this.btnDCAllOrders, 0, 3);
            this.tlpLeftButtons.Controls.Add(this.btnEnrollFingerprint, 0, 2);
            this.tlpLeftButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeftButtons.Location = new System.Drawing.Point(0, 472);
            this.tlpLeftButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLeftButtons.Name = "tlpLeftButtons";
            this.tlpLeftButtons.RowCount = 5;
            this.tlpLeftButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftButtons.Size = new System.Drawing.Size(180, 115);
            this.tlpLeftButtons.TabIndex = 1;
            // 
            // tlpRight
            // 
            this.tlpRight.AutoScrollMinSize = new System.Drawing.Size(500, 543);
            this.tlpRight.ColumnCount = 2;
            this.tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpRight.Controls.Add(this.tlpnlPersonControls, 0, 0);
            this.tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRight.Location = new System.Drawing.Point(180, 0);
            this.tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRight.Name = "tlpRight";
            this.tlpRight.RowCount = 2;
            this.tlpLayout.SetRowSpan(this.tlpRight, 3);
            this.tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpRight.Size = new System.Drawing.Size(497, 587);
            this.tlpRight.TabIndex = 2;
            // 
            // pnlName
            // 
            this.pnlName.Controls.Add(this.btnExpectedReturn);
            this.pnlName.Controls.Add(this.edtExpectedReturn);
            this.pnlName.Controls.Add(this.lblExpectedReturn);
            this.pnlName.Controls.Add(this.lblStatus);
            this.pnlName.Controls.Add(this.cboPresenceCode);
            this.pnlName.Controls.Add(this.pnlPharmacyDetails);
            this.pnlName.Controls.Add(this.firstNameTextBox);
            this.pnlName.Controls.Add(firstNameLabel);
            this.pnlName.Controls.Add(this.lastNameTextBox);
            this.pnlName.Controls.Add(lastNameLabel);
            this.pnlName.Controls.Add(this.nickNameTextBox);
            this.pnlName.Controls.Add(nickNameLabel);
            this.pnlName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlName.Location = new System.Drawing.Point(0, 0);
            this.pnlName.Margin = new System.Windows.Forms.Padding(0);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(500, 115);
            this.pnlName.TabIndex = 0;
            // 
            // pnlAge
            // 
            this.pnlAge.Controls.Add(this.lblAgeTitle);
            this.pnlAge.Controls.Add(this.lblAge);
            this.pnlAge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAge.Location = new System.Drawing.Point(0, 115);
            this.pnlAge.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAge.Name = "pnlAge";
            this.pnlAge.Size = new System.Drawing.Size(500, 28);
            this.pnlAge.TabIndex = 1;
            // 
            // btnExpectedReturn
            // 
            this.btnExpectedReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExpectedReturn.Location = new System.Drawing.Point(458, 28);
            this.btnExpectedReturn.Name = "btnExpectedReturn";
            this.btnExpectedReturn.RootElement.ControlBounds = new System.Drawing.Rectangle(611, 34, 110, 24);
            this.btnExpectedReturn.Size = new System.Drawing.Size(38, 20);
            this.btnExpectedReturn.TabIndex = 5;
            this.btnExpectedReturn.Text = "...";
            this.btnExpectedReturn.Visible = false;
            this.btnExpectedReturn.Click += new System.EventHandler(this.btnExpectedReturn_Click);
            // 
            // edtExpectedReturn
            // 
            this.edtExpectedReturn.Location = new System.Drawing.Point(341, 29);
            this.edtExpectedReturn.MaxLength = 40;
            this.edtExpectedReturn.Name = "edtExpectedReturn";
            this.edtExpectedReturn.ReadOnly = true;
            this.edtExpectedReturn.Size = new System.Drawing.Size(109, 20);
            this.edtExpectedReturn.TabIndex = 4;
            this.edtExpectedReturn.Visible = false;
            // 
            // lblExpectedReturn
            // 
            this.lblExpectedReturn.AutoSize = true;
            this.lblExpectedReturn.Location = new System.Drawing.Point(252, 32);
            this.lblExpectedReturn.Name = "lblExpectedReturn";
            this.lblExpectedReturn.Size = new System.Drawing.Size(90, 13);
            this.lblExpectedReturn.TabIndex = 6;
            this.lblExpectedReturn.Text = "Expected Return:";
            this.lblExpectedReturn.Visible = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(252, 6);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Status:";
            // 
            // cboPresenceCode
            // 
            this.cboPresenceCode.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "PresenceCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboPresenceCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPresenceCode.Location = new System.Drawing.Point(300, 2);
            this.cboPresenceCode.Name = "cboPresenceCode";
            this.cboPresenceCode.Size = new System.Drawing.Size(195, 21);
            this.cboPresenceCode.TabIndex = 3;
            this.cboPresenceCode.SelectedIndexChanged += new System.EventHandler(this.cboPresenceCode_SelectedIndexChanged);
            // 
            // pnlPharmacyDetails
            // 
            this.pnlPharmacyDetails.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlPharmacyDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPharmacyDetails.Controls.Add(this.lblPharmStatus);
            this.pnlPharmacyDetails.Controls.Add(this.lblFacilId);
            this.pnlPharmacyDetails.Controls.Add(this.lblPharmacyId);
            this.pnlPharmacyDetails.Controls.Add(this._lblPharmStatus);
            this.pnlPharmacyDetails.Controls.Add(this._lblFacilId);
            this.pnlPharmacyDetails.Controls.Add(this._lblPharmacyID);
            this.pnlPharmacyDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pnlPharmacyDetails.Location = new System.Drawing.Point(250, 55);
            this.pnlPharmacyDetails.Name = "pnlPharmacyDetails";
            this.pnlPharmacyDetails.Size = new System.Drawing.Size(246, 57);
            this.pnlPharmacyDetails.TabIndex = 0;
            // 
            // lblPharmStatus
            // 
            this.lblPharmStatus.AutoSize = true;
            this.lblPharmStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPharmStatus.Location = new System.Drawing.Point(74, 20);
            this.lblPharmStatus.Name = "lblPharmStatus";
            this.lblPharmStatus.Size = new System.Drawing.Size(77, 13);
            this.lblPharmStatus.TabIndex = 0;
            // 
            // lblFacilId
            // 
            this.lblFacilId.AutoEllipsis = true;
            this.lblFacilId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFacilId.Location = new System.Drawing.Point(74, 37);
            this.lblFacilId.Name = "lblFacilId";
            this.lblFacilId.Size = new System.Drawing.Size(82, 13);
            this.lblFacilId.TabIndex = 0;
            // 
            // lblPharmacyId
            // 
            this.lblPharmacyId.AutoEllipsis = true;
            this.lblPharmacyId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPharmacyId.Location = new System.Drawing.Point(74, 3);
            this.lblPharmacyId.Name = "lblPharmacyId";
            this.lblPharmacyId.Size = new System.Drawing.Size(82, 13);
            this.lblPharmacyId.TabIndex = 0;
            // 
            // _lblPharmStatus
            // 
            this._lblPharmStatus.AutoSize = true;
            this._lblPharmStatus.Location = new System.Drawing.Point(2, 20);
            this._lblPharmStatus.Name = "_lblPharmStatus";
            this._lblPharmStatus.Size = new System.Drawing.Size(40, 13);
            this._lblPharmStatus.TabIndex = 0;
            this._lblPharmStatus.Text = "Status:";
            // 
            // _lblFacilId
            // 
            this._lblFacilId.AutoSize = true;
            this._lblFacilId.Location = new System.Drawing.Point(2, 37);
            this._lblFacilId.Name = "_lblFacilId";
            this._lblFacilId.Size = new System.Drawing.Size(75, 13);
            this._lblFacilId.TabIndex = 0;
            this._lblFacilId.Text = "Secondary ID:";
            // 
            // _lblPharmacyID
            // 
            this._lblPharmacyID.AutoSize = true;
            this._lblPharmacyID.Location = new System.Drawing.Point(2, 3);
            this._lblPharmacyID.Name = "_lblPharmacyID";
            this._lblPharmacyID.Size = new System.Drawing.Size(71, 13);
            this._lblPharmacyID.TabIndex = 0;
            this._lblPharmacyID.Text = "Pharmacy ID:";
            // 
            // btnAdmitDischarge
            // 
            this.btnAdmitDischarge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdmitDischarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdmitDischarge.Location = new System.Drawing.Point(506, 3);
            this.btnAdmitDischarge.Name = "btnAdmitDischarge";
            this.btnAdmitDischarge.RootElement.ControlBounds = new System.Drawing.Rectangle(674, 4, 110, 24);
            this.btnAdmitDischarge.Size = new System.Drawing.Size(118, 23);
            this.btnAdmitDischarge.TabIndex = 5;
            this.btnAdmitDischarge.Text = "Discharge";
            this.btnAdmitDischarge.Visible = false;
            this.btnAdmitDischarge.Click += new System.EventHandler(this.btnAdmitDischarge_Click);
            // 
            // pnlGender
            // 
            this.pnlGender.Controls.Add(this.physicalIDTextBox);
            this.pnlGender.Controls.Add(this.lblPhysicalID);
            this.pnlGender.Controls.Add(genderLabel);
            this.pnlGender.Controls.Add(this.genderComboBox);
            this.pnlGender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGender.Location = new System.Drawing.Point(0, 143);
            this.pnlGender.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGender.Name = "pnlGender";
            this.pnlGender.Size = new System.Drawing.Size(500, 28);
            this.pnlGender.TabIndex = 2;
            // 
            // physicalIDTextBox
            // 
            this.physicalIDTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "PhysicalID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.physicalIDTextBox.Location = new System.Drawing.Point(350, 3);
            this.physicalIDTextBox.MaxLength = 2000;
            this.physicalIDTextBox.Name = "physicalIDTextBox";
            this.physicalIDTextBox.Size = new System.Drawing.Size(146, 20);
            this.physicalIDTextBox.TabIndex = 11;
            // 
            // lblPhysicalID
            // 
            this.lblPhysicalID.AutoSize = true;
            this.lblPhysicalID.Location = new System.Drawing.Point(284, 6);
            this.lblPhysicalID.Name = "lblPhysicalID";
            this.lblPhysicalID.Size = new System.Drawing.Size(63, 13);
            this.lblPhysicalID.TabIndex = 1;
            this.lblPhysicalID.Text = "Physical ID:";
            // 
            // pnlDateOfBirth
            // 
            this.pnlDateOfBirth.Controls.Add(this.tbMedicalRecordNo);
            this.pnlDateOfBirth.Controls.Add(this.lblMEdRecordNum);
            this.pnlDateOfBirth.Controls.Add(this.dateOfBirthDateTimePicker);
            this.pnlDateOfBirth.Controls.Add(dateOfBirthLabel);
            this.pnlDateOfBirth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDateOfBirth.Location = new System.Drawing.Point(0, 171);
            this.pnlDateOfBirth.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDateOfBirth.Name = "pnlDateOfBirth";
            this.pnlDateOfBirth.Size = new System.Drawing.Size(500, 28);
            this.pnlDateOfBirth.TabIndex = 3;
            // 
            // tbMedicalRecordNo
            // 
            this.tbMedicalRecordNo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "MedicalRecordNo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbMedicalRecordNo.Location = new System.Drawing.Point(350, 3);
            this.tbMedicalRecordNo.Margin = new System.Windows.Forms.Padding(2);
            this.tbMedicalRecordNo.MaxLength = 25;
            this.tbMedicalRecordNo.Name = "tbMedicalRecordNo";
            this.tbMedicalRecordNo.Size = new System.Drawing.Size(146, 20);
            this.tbMedicalRecordNo.TabIndex = 21;
            // 
            // lblMEdRecordNum
            // 
            this.lblMEdRecordNum.AutoSize = true;
            this.lblMEdRecordNum.BackColor = System.Drawing.Color.White;
            this.lblMEdRecordNum.Location = new System.Drawing.Point(216, 6);
            this.lblMEdRecordNum.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMEdRecordNum.Name = "lblMEdRecordNum";
            this.lblMEdRecordNum.Size = new System.Drawing.Size(137, 13);
            this.lblMEdRecordNum.TabIndex = 1;
            this.lblMEdRecordNum.Text = "$(Medical Record Number):";
            // 
            // pnlAdmissionDate
            // 
            this.pnlAdmissionDate.Controls.Add(arrivalDateLabel);
            this.pnlAdmissionDate.Controls.Add(this.arrivalDateDateTimePicker);
            this.pnlAdmissionDate.Controls.Add(this.dtpDepartureDate);
            this.pnlAdmissionDate.Controls.Add(this.departureDateLabel);
            this.pnlAdmissionDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdmissionDate.Location = new System.Drawing.Point(0, 199);
            this.pnlAdmissionDate.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAdmissionDate.Name = "pnlAdmissionDate";
            this.pnlAdmissionDate.Size = new System.Drawing.Size(500, 28);
            this.pnlAdmissionDate.TabIndex = 4;
            // 
            // pnlPhysician
            // 
            this.pnlPhysician.Controls.Add(this.lblCodeStatus);
            this.pnlPhysician.Controls.Add(this.cboCodeStatus);
            this.pnlPhysician.Controls.Add(this.ctlPrescriberName);
            this.pnlPhysician.Controls.Add(label1);
            this.pnlPhysician.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPhysician.Location = new System.Drawing.Point(0, 227);
            this.pnlPhysician.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPhysician.Name = "pnlPhysician";
            this.pnlPhysician.Size = new System.Drawing.Size(500, 28);
            this.pnlPhysician.TabIndex = 5;
            // 
            // lblCodeStatus
            // 
            this.lblCodeStatus.AutoSize = true;
            this.lblCodeStatus.Location = new System.Drawing.Point(278, 6);
            this.lblCodeStatus.Name = "lblCodeStatus";
            this.lblCodeStatus.Size = new System.Drawing.Size(68, 13);
            this.lblCodeStatus.TabIndex = 2;
            this.lblCodeStatus.Text = "Code Status:";
            // 
            // cboCodeStatus
            // 
            this.cboCodeStatus.DataSource = this.bsCodeStatusList;
            this.cboCodeStatus.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "CodeStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboCodeStatus.DisplayMember = "Description";
            this.cboCodeStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCodeStatus.DropDownWidth = 250;
            this.cboCodeStatus.FormattingEnabled = true;
            this.cboCodeStatus.Location = new System.Drawing.Point(350, 4);
            this.cboCodeStatus.Name = "cboCodeStatus";
            this.cboCodeStatus.Size = new System.Drawing.Size(146, 21);
            this.cboCodeStatus.TabIndex = 41;
            this.cboCodeStatus.ValueMember = "Code";
            // 
            // lblPPERequired
            // 
            this.lblPPERequired.AutoSize = true;
            this.lblPPERequired.Location = new System.Drawing.Point(270, 6);
            this.lblPPERequired.Name = "lblPPERequired";
            this.lblPPERequired.Size = new System.Drawing.Size(63, 13);
            this.lblPPERequired.TabIndex = 3;
            this.lblPPERequired.Text = "PPE Required:";
            // 
            // cboPPERequired
            // 
            this.cboPPERequired.DataSource = this.bsPPERequiredList;
            this.cboPPERequired.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "PPERequired", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cboPPERequired.DisplayMember = "Description";
            this.cboPPERequired.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPPERequired.DropDownWidth = 250;
            this.cboPPERequired.FormattingEnabled = true;
            this.cboPPERequired.Location = new System.Drawing.Point(350, 4);
            this.cboPPERequired.Name = "cboPPEREquired";
            this.cboPPERequired.Size = new System.Drawing.Size(146, 21);
            this.cboPPERequired.TabIndex = 41;
            this.cboPPERequired.ValueMember = "Code";
            // 
            // pnlRoom
            // 
            this.pnlRoom.Controls.Add(this.cboPPERequired);
            this.pnlRoom.Controls.Add(this.lblPPERequired);
            this.pnlRoom.Controls.Add(this.roomNumberTextBox);
            this.pnlRoom.Controls.Add(roomNumberLabel);
            this.pnlRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRoom.Location = new System.Drawing.Point(0, 255);
            this.pnlRoom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRoom.Name = "pnlRoom";
            this.pnlRoom.Size = new System.Drawing.Size(500, 28);
            this.pnlRoom.TabIndex = 6;
            // 
            // pnADLCart
            // 
            this.pnADLCart.Controls.Add(this.cbADLCart);
            this.pnADLCart.Controls.Add(this.lblADLCartAlert);
            this.pnADLCart.Controls.Add(this.lblADLCart);
            this.pnADLCart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnADLCart.Location = new System.Drawing.Point(0, 367);
            this.pnADLCart.Margin = new System.Windows.Forms.Padding(0);
            this.pnADLCart.Name = "pnADLCart";
            this.pnADLCart.Size = new System.Drawing.Size(500, 28);
            this.pnADLCart.TabIndex = 10;
            // 
            // lblADLCartAlert
            // 
            this.lblADLCartAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblADLCartAlert.ForeColor = System.Drawing.Color.DarkRed;
            this.lblADLCartAlert.Location = new System.Drawing.Point(268, 6);
            this.lblADLCartAlert.Name = "lblADLCartAlert";
            this.lblADLCartAlert.Size = new System.Drawing.Size(221, 18);
            this.lblADLCartAlert.TabIndex = 0;
            this.lblADLCartAlert.Text = "<-- Please Select ADLs $(Cart)";
            this.lblADLCartAlert.Visible = false;
            // 
            // pnlAllergies
            // 
            this.pnlAllergies.Controls.Add(allergiesLabel);
            this.pnlAllergies.Controls.Add(this.txtAllergies);
            this.pnlAllergies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAllergies.Location = new System.Drawing.Point(0, 395);
            this.pnlAllergies.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAllergies.Name = "pnlAllergies";
            this.pnlAllergies.Size = new System.Drawing.Size(500, 54);
            this.pnlAllergies.TabIndex = 11;
            // 
            // tlpnlPersonControls
            // 
            this.tlpnlPersonControls.ColumnCount = 1;
            this.tlpnlPersonControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpnlPersonControls.Controls.Add(this.pnlName, 0, 0);
            this.tlpnlPersonControls.Controls.Add(this.pnlAge, 0, 1);
            this.tlpnlPersonControls.Controls.Add(this.pnlGender, 0, 2);
            this.tlpnlPersonControls.Controls.Add(this.pnlDateOfBirth, 0, 3);
            this.tlpnlPersonControls.Controls.Add(this.pnlAdmissionDate, 0, 4);
            this.tlpnlPersonControls.Controls.Add(this.pnlPhysician, 0, 5);
            this.tlpnlPersonControls.Controls.Add(this.pnlRoom, 0, 6);
            this.tlpnlPersonControls.Controls.Add(this.pnlMedCart, 0, 7);
            this.tlpnlPersonControls.Controls.Add(this.pnlEnableAltMedCart, 0, 8);
            this.tlpnlPersonControls.Controls.Add(this.pnlTreatmentCart, 0, 9);
            this.tlpnlPersonControls.Controls.Add(this.pnADLCart, 0, 10);
            this.tlpnlPersonControls.Controls.Add(this.pnlAllergies, 0, 11);
            this.tlpnlPersonControls.Controls.Add(this.pnlDiagnoses, 0, 12);
            this.tlpnlPersonControls.Controls.Add(this.pnlDiet, 0, 13);
            this.tlpnlPersonControls.Controls.Add(this.pnlMedicalHistory, 0, 14);
            this.tlpnlPersonControls.Controls.Add(this.pnlPrimaryPharmacy, 0, 15);
            this.tlpnlPersonControls.Controls.Add(this.pnlStockCheck, 0, 16);
            this.tlpnlPersonControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpnlPersonControls.Location = new System.Drawing.Point(0, 0);
            this.tlpnlPersonControls.Margin = new System.Windows.Forms.Padding(0);
            this.tlpnlPersonControls.Name = "tlpnlPersonControls";
            this.tlpnlPersonControls.RowCount = 17;
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpnlPersonControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.tlpnlPersonControls.Size = new System.Drawing.Size(500, 587);
            this.tlpnlPersonControls.TabIndex = 18;
            // 
            // pnlEnableAltMedCart
            // 
            this.pnlEnableAltMedCart.Controls.Add(this.cbAltMedCart);
            this.pnlEnableAltMedCart.Controls.Add(this.lblAltMedCart);
            this.pnlEnableAltMedCart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEnableAltMedCart.Location = new System.Drawing.Point(0, 311);
            this.pnlEnableAltMedCart.Margin = new System.Windows.Forms.Padding(0);
            this.pnlEnableAltMedCart.Name = "pnlEnableAltMedCart";
            this.pnlEnableAltMedCart.Size = new System.Drawing.Size(500, 28);
            this.pnlEnableAltMedCart.TabIndex = 8;
            // 
            // cbAltMedCart
            // 
            this.cbAltMedCart.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "AltCartGuid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbAltMedCart.DataSource = this.bsMedCartList2;
            this.cbAltMedCart.DisplayMember = "CartName";
            this.cbAltMedCart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAltMedCart.Location = new System.Drawing.Point(106, 3);
            this.cbAltMedCart.Name = "cbAltMedCart";
            this.cbAltMedCart.Size = new System.Drawing.Size(160, 21);
            this.cbAltMedCart.TabIndex = 70;
            this.cbAltMedCart.ValueMember = "CartGuid";
            // 
            // lblAltMedCart
            // 
            this.lblAltMedCart.AutoSize = false;
            this.lblAltMedCart.Location = new System.Drawing.Point(3, 6);
            this.lblAltMedCart.Name = "lblAltMedCart";
            this.lblAltMedCart.Size = new System.Drawing.Size(100, 23);
            this.lblAltMedCart.TabIndex = 1;
            this.lblAltMedCart.Text = "Alt Med $(Cart):";
            this.lblAltMedCart.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlTreatmentCart
            // 
            this.pnlTreatmentCart.Controls.Add(this.cbTreatmentCart);
            this.pnlTreatmentCart.Controls.Add(this.lblTreatmentCartAlert);
            this.pnlTreatmentCart.Controls.Add(this.lblTreatmentCart);
            this.pnlTreatmentCart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTreatmentCart.Location = new System.Drawing.Point(0, 339);
            this.pnlTreatmentCart.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTreatmentCart.Name = "pnlTreatmentCart";
            this.pnlTreatmentCart.Size = new System.Drawing.Size(500, 28);
            this.pnlTreatmentCart.TabIndex = 9;
            // 
            // cbTreatmentCart
            // 
            this.cbTreatmentCart.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "TreatmentCartGuid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbTreatmentCart.DataSource = this.bsTreatmentCart;
            this.cbTreatmentCart.DisplayMember = "CartName";
            this.cbTreatmentCart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTreatmentCart.Location = new System.Drawing.Point(106, 3);
            this.cbTreatmentCart.Name = "cbTreatmentCart";
            this.cbTreatmentCart.Size = new System.Drawing.Size(160, 21);
            this.cbTreatmentCart.TabIndex = 80;
            this.cbTreatmentCart.ValueMember = "CartGuid";
            this.cbTreatmentCart.SelectedIndexChanged += new System.EventHandler(this.TreatmentCartListComboBoxSelectedIndexChanged);
            // 
            // lblTreatmentCartAlert
            // 
            this.lblTreatmentCartAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTreatmentCartAlert.ForeColor = System.Drawing.Color.DarkRed;
            this.lblTreatmentCartAlert.Location = new System.Drawing.Point(268, 6);
            this.lblTreatmentCartAlert.Name = "lblTreatmentCartAlert";
            this.lblTreatmentCartAlert.Size = new System.Drawing.Size(221, 18);
            this.lblTreatmentCartAlert.TabIndex = 0;
            this.lblTreatmentCartAlert.Text = "<-- Please Select $(Cart)";
            this.lblTreatmentCartAlert.Visible = false;
            // 
            // lblTreatmentCart
            // 
            this.lblTreatmentCart.BackColor = System.Drawing.Color.Transparent;
            this.lblTreatmentCart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTreatmentCart.Location = new System.Drawing.Point(3, 6);
            this.lblTreatmentCart.Name = "lblTreatmentCart";
            this.lblTreatmentCart.Size = new System.Drawing.Size(100, 23);
            this.lblTreatmentCart.TabIndex = 0;
            this.lblTreatmentCart.Text = "Treatment $(Cart):";
            this.lblTreatmentCart.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlDiagnoses
            // 
            this.pnlDiagnoses.Controls.Add(_lblDiagnosis);
            this.pnlDiagnoses.Controls.Add(this.txtDiagnoses);
            this.pnlDiagnoses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiagnoses.Location = new System.Drawing.Point(0, 449);
            this.pnlDiagnoses.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDiagnoses.Name = "pnlDiagnoses";
            this.pnlDiagnoses.Size = new System.Drawing.Size(500, 54);
            this.pnlDiagnoses.TabIndex = 12;
            // 
            // pnlMedCart
            // 
            this.pnlMedCart.Controls.Add(this.cbMedCart);
            this.pnlMedCart.Controls.Add(this.lblMedCartAlert);
            this.pnlMedCart.Controls.Add(this.lblMedCart);
            this.pnlMedCart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMedCart.Location = new System.Drawing.Point(0, 283);
            this.pnlMedCart.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMedCart.Name = "pnlMedCart";
            this.pnlMedCart.Size = new System.Drawing.Size(500, 28);
            this.pnlMedCart.TabIndex = 7;
            // 
            // cbMedCart
            // 
            // FormattingEnabled again: Mono's Binding constructor drops it (a new resident without a cart then threw).
            this.cbMedCart.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "CartGuid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.cbMedCart.DataSource = this.bsMedCartList;
            this.cbMedCart.DisplayMember = "CartName";
            this.cbMedCart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMedCart.Location = new System.Drawing.Point(106, 3);
            this.cbMedCart.Name = "cbMedCart";
            this.cbMedCart.Size = new System.Drawing.Size(160, 21);
            this.cbMedCart.TabIndex = 60;
            this.cbMedCart.ValueMember = "CartGuid";
            this.cbMedCart.SelectedIndexChanged += new System.EventHandler(this.MedCartListComboBoxSelectedIndexChanged);
            // 
            // lblMedCartAlert
            // 
            this.lblMedCartAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMedCartAlert.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMedCartAlert.Location = new System.Drawing.Point(268, 6);
            this.lblMedCartAlert.Name = "lblMedCartAlert";
            this.lblMedCartAlert.Size = new System.Drawing.Size(221, 18);
            this.lblMedCartAlert.TabIndex = 2;
            this.lblMedCartAlert.Text = "<-- Please Select Med $(Cart)";
            this.lblMedCartAlert.Visible = false;
            // 
            // lblMedCart
            // 
            this.lblMedCart.AutoSize = false;
            this.lblMedCart.Location = new System.Drawing.Point(3, 6);
            this.lblMedCart.Name = "lblMedCart";
            this.lblMedCart.Size = new System.Drawing.Size(100, 23);
            this.lblMedCart.TabIndex = 1;
            this.lblMedCart.Text = "Med $(Cart):";
            this.lblMedCart.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlDiet
            // 
            this.pnlDiet.Controls.Add(this._lblDiet);
            this.pnlDiet.Controls.Add(this.txtDiet);
            this.pnlDiet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDiet.Location = new System.Drawing.Point(0, 503);
            this.pnlDiet.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDiet.Name = "pnlDiet";
            this.pnlDiet.Size = new System.Drawing.Size(500, 54);
            this.pnlDiet.TabIndex = 13;
            // 
            // _lblDiet
            // 
            this._lblDiet.AutoSize = true;
            this._lblDiet.Location = new System.Drawing.Point(74, 6);
            this._lblDiet.Name = "_lblDiet";
            this._lblDiet.Size = new System.Drawing.Size(29, 13);
            this._lblDiet.TabIndex = 1;
            this._lblDiet.Text = "Diet:";
            // 
            // txtDiet
            // 
            this.txtDiet.AutoSize = false;
            this.txtDiet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiet.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Diet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtDiet.Location = new System.Drawing.Point(106, 3);
            this.txtDiet.MaxLength = 2000;
            this.txtDiet.Multiline = true;
            this.txtDiet.Name = "txtDiet";
            this.txtDiet.Size = new System.Drawing.Size(392, 46);
            this.txtDiet.TabIndex = 120;
            // 
            // pnlMedicalHistory
            // 
            this.pnlMedicalHistory.Controls.Add(this.lblMedicalHistory);
            this.pnlMedicalHistory.Controls.Add(this.txtMedicalHistory);
            this.pnlMedicalHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMedicalHistory.Location = new System.Drawing.Point(0, 503);
            this.pnlMedicalHistory.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMedicalHistory.Name = "pnlMedicalHistory";
            this.pnlMedicalHistory.Size = new System.Drawing.Size(500, 54);
            this.pnlMedicalHistory.TabIndex = 13;
            // 
            // lblMedicalHistory
            // 
            this.lblMedicalHistory.AutoSize = true;
            this.lblMedicalHistory.Location = new System.Drawing.Point(21, 6);
            this.lblMedicalHistory.Name = "lblMedicalHistory";
            this.lblMedicalHistory.Size = new System.Drawing.Size(80, 13);
            this.lblMedicalHistory.TabIndex = 1;
            this.lblMedicalHistory.Text = "Medical History:";
            // 
            // txtMedicalHistory
            // 
            this.txtMedicalHistory.AutoSize = false;
            this.txtMedicalHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMedicalHistory.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "MedicalHistory", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtMedicalHistory.Location = new System.Drawing.Point(106, 3);
            this.txtMedicalHistory.MaxLength = 2000;
            this.txtMedicalHistory.Multiline = true;
            this.txtMedicalHistory.Name = "txtMedicalHistory";
            this.txtMedicalHistory.Size = new System.Drawing.Size(392, 46);
            this.txtMedicalHistory.TabIndex = 120;
            // 
            // pnlPrimaryPharmacy
            // 
            this.pnlPrimaryPharmacy.Controls.Add(this.ctrlPrimaryPharmacy);
            this.pnlPrimaryPharmacy.Controls.Add(lblPrimaryPharmacy);
            this.pnlPrimaryPharmacy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrimaryPharmacy.Location = new System.Drawing.Point(0, 543);
            this.pnlPrimaryPharmacy.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPrimaryPharmacy.Name = "pnlPrimaryPharmacy";
            this.pnlPrimaryPharmacy.Size = new System.Drawing.Size(500, 28);
            this.pnlPrimaryPharmacy.TabIndex = 14;
            // 
            // ctrlPrimaryPharmacy
            // 
            this.ctrlPrimaryPharmacy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlPrimaryPharmacy.DataBindings.Add(new System.Windows.Forms.Binding("SelectedGUID", this.patientBindingSource, "PrimarySupplierGUID", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.ctrlPrimaryPharmacy.DisplayMember = "MedicationSupplier";
            this.ctrlPrimaryPharmacy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctrlPrimaryPharmacy.FormattingEnabled = true;
            this.ctrlPrimaryPharmacy.Items.AddRange(new object[] {
            "-- SELECT --"});
            this.ctrlPrimaryPharmacy.Location = new System.Drawing.Point(106, 3);
            this.ctrlPrimaryPharmacy.Name = "ctrlPrimaryPharmacy";
            this.ctrlPrimaryPharmacy.SelectedGUID = null;
            this.ctrlPrimaryPharmacy.Size = new System.Drawing.Size(392, 21);
            this.ctrlPrimaryPharmacy.TabIndex = 130;
            this.ctrlPrimaryPharmacy.ValueMember = "MedicationSupplierGUID";
            // 
            // pnlStockCheck
            // 
            this.pnlStockCheck.BackColor = System.Drawing.Color.White;
            this.pnlStockCheck.Controls.Add(this.pnlEnableStockCheck);
            this.pnlStockCheck.Controls.Add(this.chkbEnableStockCheck);
            this.pnlStockCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStockCheck.Location = new System.Drawing.Point(0, 571);
            this.pnlStockCheck.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStockCheck.Name = "pnlStockCheck";
            this.pnlStockCheck.Size = new System.Drawing.Size(500, 28);
            this.pnlStockCheck.TabIndex = 15;
            // 
            // pnlEnableStockCheck
            // 
            this.pnlEnableStockCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEnableStockCheck.Controls.Add(this.dtpStockCheckStartDate);
            this.pnlEnableStockCheck.Controls.Add(this.lblStockCheck);
            this.pnlEnableStockCheck.Controls.Add(this.udStockCheckDaysCount);
            this.pnlEnableStockCheck.Location = new System.Drawing.Point(252, 0);
            this.pnlEnableStockCheck.Margin = new System.Windows.Forms.Padding(2);
            this.pnlEnableStockCheck.Name = "pnlEnableStockCheck";
            this.pnlEnableStockCheck.Size = new System.Drawing.Size(247, 28);
            this.pnlEnableStockCheck.TabIndex = 1;
            // 
            // dtpStockCheckStartDate
            // 
            this.dtpStockCheckStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStockCheckStartDate.CustomFormat = "M/dd/yyyy h:mm tt";
            this.dtpStockCheckStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStockCheckStartDate.Location = new System.Drawing.Point(100, 4);
            this.dtpStockCheckStartDate.MaximumSize = new System.Drawing.Size(146, 22);
            this.dtpStockCheckStartDate.Name = "dtpStockCheckStartDate";
            this.dtpStockCheckStartDate.Size = new System.Drawing.Size(146, 20);
            this.dtpStockCheckStartDate.TabIndex = 1;
            this.dtpStockCheckStartDate.ValueChanged += new System.EventHandler(this.OnStockCheckStartDatechanged);
            // 
            // lblStockCheck
            // 
            this.lblStockCheck.AutoSize = true;
            this.lblStockCheck.Location = new System.Drawing.Point(35, 7);
            this.lblStockCheck.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStockCheck.Name = "lblStockCheck";
            this.lblStockCheck.Size = new System.Drawing.Size(66, 13);
            this.lblStockCheck.TabIndex = 1;
            this.lblStockCheck.Text = "days starting";
            // 
            // udStockCheckDaysCount
            // 
            this.udStockCheckDaysCount.Location = new System.Drawing.Point(2, 4);
            this.udStockCheckDaysCount.Margin = new System.Windows.Forms.Padding(2);
            this.udStockCheckDaysCount.Name = "udStockCheckDaysCount";
            this.udStockCheckDaysCount.Size = new System.Drawing.Size(33, 20);
            this.udStockCheckDaysCount.TabIndex = 0;
            this.udStockCheckDaysCount.ValueChanged += new System.EventHandler(this.OnStockCheckDaysCountValueChanged);
            // 
            // chkbEnableStockCheck
            // 
            this.chkbEnableStockCheck.AutoSize = true;
            this.chkbEnableStockCheck.Location = new System.Drawing.Point(105, 6);
            this.chkbEnableStockCheck.Margin = new System.Windows.Forms.Padding(2);
            this.chkbEnableStockCheck.Name = "chkbEnableStockCheck";
            this.chkbEnableStockCheck.Size = new System.Drawing.Size(164, 17);
            this.chkbEnableStockCheck.TabIndex = 0;
            this.chkbEnableStockCheck.Text = "Enable $(Shift Change) every";
            this.chkbEnableStockCheck.UseVisualStyleBackColor = true;
            this.chkbEnableStockCheck.CheckedChanged += new System.EventHandler(this.OnEnableStockCheckedChanged);
            // 
            // btnMerge
            // 
            this.btnMerge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMerge.Location = new System.Drawing.Point(410, 3);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.RootElement.ControlBounds = new System.Drawing.Rectangle(546, 4, 110, 24);
            this.btnMerge.Size = new System.Drawing.Size(90, 23);
            this.btnMerge.TabIndex = 4;
            this.btnMerge.Text = "Merge...";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // picFlag
            // 
            this.picFlag.BackColor = System.Drawing.SystemColors.Info;
            this.picFlag.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Flag;
            this.picFlag.Location = new System.Drawing.Point(9, 219);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(16, 16);
            this.picFlag.TabIndex = 77;
            this.picFlag.TabStop = false;
            this.picFlag.Visible = false;
            // 
            // btnDCAllOrders
            // 
            this.btnDCAllOrders.Location = new System.Drawing.Point(6, 60);
            this.btnDCAllOrders.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnDCAllOrders.Name = "btnDCAllOrders";
            this.btnDCAllOrders.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 73, 110, 24);
            this.btnDCAllOrders.Size = new System.Drawing.Size(94, 23);
            this.btnDCAllOrders.TabIndex = 2;
            this.btnDCAllOrders.Text = "DC All Orders";
            this.btnDCAllOrders.Visible = false;
            this.btnDCAllOrders.Click += new System.EventHandler(this.BtnDCAllOrdersClick);
            // 
            // btnCharting
            // 
            this.btnCharting.Location = new System.Drawing.Point(6, 3);
            this.btnCharting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCharting.Name = "btnCharting";
            this.btnCharting.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 4, 140, 24);
            this.btnCharting.Size = new System.Drawing.Size(95, 23);
            this.btnCharting.TabIndex = 32;
            this.btnCharting.Text = "Charting";
            this.btnCharting.ShowArrow = false;
            this.btnCharting.DropDownDirection = Telerik.WinControls.UI.RadDirection.Up;
            this.btnCharting.Items.AddRange(this.mnuCharting);
            this.btnCharting.ShowArrow = false;
            this.btnCharting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCharting.DropDownDirection = Telerik.WinControls.UI.RadDirection.Up;
            // 
            // btnMarkReAssess
            // 
            this.btnMarkReAssess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMarkReAssess.Location = new System.Drawing.Point(106, 3);
            this.btnMarkReAssess.Name = "btnMarkReAssess";
            this.btnMarkReAssess.RootElement.ControlBounds = new System.Drawing.Rectangle(142, 4, 110, 24);
            this.btnMarkReAssess.Size = new System.Drawing.Size(105, 23);
            this.btnMarkReAssess.TabIndex = 1;
            this.btnMarkReAssess.Text = "Flag for Re-Assess";
            this.btnMarkReAssess.Click += new System.EventHandler(this.btnMarkReAssess_Click);
            // 
            // btnQuickPrint911
            // 
            this.btnQuickPrint911.Location = new System.Drawing.Point(6, 89);
            this.btnQuickPrint911.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnQuickPrint911.Name = "btnQuickPrint911";
            this.btnQuickPrint911.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 109, 110, 24);
            this.btnQuickPrint911.Size = new System.Drawing.Size(94, 23);
            this.btnQuickPrint911.TabIndex = 3;
            this.btnQuickPrint911.Text = "$(911)-Quick Print";
            this.btnQuickPrint911.Click += new System.EventHandler(this.btnQuickPrint911_Click);
            // 
            // btnEnrollFingerprint
            // 
            this.btnEnrollFingerprint.Location = new System.Drawing.Point(6, 31);
            this.btnEnrollFingerprint.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnEnrollFingerprint.Name = "btnEnrollFingerprint";
            this.btnEnrollFingerprint.RootElement.ControlBounds = new System.Drawing.Rectangle(8, 37, 110, 24);
            this.btnEnrollFingerprint.Size = new System.Drawing.Size(110, 23);
            this.btnEnrollFingerprint.TabIndex = 1;
            this.btnEnrollFingerprint.Text = "Enroll Fingerprint";
            this.btnEnrollFingerprint.Click += new System.EventHandler(this.btnEnrollFingerprint_Click);
            // 
            // cbEnableBowelMonitoring
            // 
            this.cbEnableBowelMonitoring.AutoSize = true;
            this.cbEnableBowelMonitoring.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.patientBindingSource, "TrackBowelHealth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbEnableBowelMonitoring.Location = new System.Drawing.Point(6, 8);
            this.cbEnableBowelMonitoring.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.cbEnableBowelMonitoring.Name = "cbEnableBowelMonitoring";
            this.cbEnableBowelMonitoring.Size = new System.Drawing.Size(141, 17);
            this.cbEnableBowelMonitoring.TabIndex = 0;
            this.cbEnableBowelMonitoring.Text = "Enable bowel monitoring";
            this.cbEnableBowelMonitoring.UseVisualStyleBackColor = true;
            this.cbEnableBowelMonitoring.CheckedChanged += new System.EventHandler(this.cbEnableBowelMonitoring_CheckedChanged);
            // 
            // lblTakenDateTimeLegend
            // 
            this.lblTakenDateTimeLegend.AutoSize = true;
            this.lblTakenDateTimeLegend.Location = new System.Drawing.Point(14, 145);
            this.lblTakenDateTimeLegend.Name = "lblTakenDateTimeLegend";
            this.lblTakenDateTimeLegend.Size = new System.Drawing.Size(41, 13);
            this.lblTakenDateTimeLegend.TabIndex = 78;
            this.lblTakenDateTimeLegend.Text = "Taken:";
            // 
            // lblTakenDateTime
            // 
            this.lblTakenDateTime.AutoSize = true;
            this.lblTakenDateTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "PictureTakenTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
            this.lblTakenDateTime.Location = new System.Drawing.Point(70, 145);
            this.lblTakenDateTime.Name = "lblTakenDateTime";
            this.lblTakenDateTime.Size = new System.Drawing.Size(0, 13);
            this.lblTakenDateTime.TabIndex = 79;
            // 
            // lblUploadedDateTimeLegend
            // 
            this.lblUploadedDateTimeLegend.AutoSize = true;
            this.lblUploadedDateTimeLegend.Location = new System.Drawing.Point(14, 161);
            this.lblUploadedDateTimeLegend.Name = "lblUploadedDateTimeLegend";
            this.lblUploadedDateTimeLegend.Size = new System.Drawing.Size(56, 13);
            this.lblUploadedDateTimeLegend.TabIndex = 80;
            this.lblUploadedDateTimeLegend.Text = "Uploaded:";
            // 
            // lblUploadedDateTime
            // 
            this.lblUploadedDateTime.AutoSize = true;
            this.lblUploadedDateTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "PictureUploadedTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, ""));
            this.lblUploadedDateTime.Location = new System.Drawing.Point(70, 161);
            this.lblUploadedDateTime.Name = "lblUploadedDateTime";
            this.lblUploadedDateTime.Size = new System.Drawing.Size(0, 13);
            this.lblUploadedDateTime.TabIndex = 81;
            // 
            // PatientProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = false;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tlpLayout);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PatientProfile";
            this.RaiseDataChangedEvents = true;
            this.Size = new System.Drawing.Size(677, 618);
            this.DataChanged += new System.EventHandler(this.PatientProfileDataChanged);
            this.Load += new System.EventHandler(this.PatientProfileLoad);
            ((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatientErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedCartList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTreatmentCart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLCart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedCartList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOfBirthDateTimePicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arrivalDateDateTimePicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePictureBox)).EndInit();
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            this.pnlLeftTop.ResumeLayout(false);
            this.pnlLeftTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkReviewed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatientPicture)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCharting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMarkReAssess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdmitDischarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSuspendOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UndoButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveButton)).EndInit();
            this.tlpLeftButtons.ResumeLayout(false);
            this.tlpLeftButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuickPrint911)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDCAllOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnrollFingerprint)).EndInit();
            this.tlpRight.ResumeLayout(false);
            this.tlpnlPersonControls.ResumeLayout(false);
            this.tlpnlPersonControls.PerformLayout();
            this.pnlTreatmentCart.ResumeLayout(false);
            this.pnlAllergies.ResumeLayout(false);
            this.pnlAllergies.PerformLayout();
            this.pnADLCart.ResumeLayout(false);
            this.pnlRoom.ResumeLayout(false);
            this.pnlRoom.PerformLayout();
            this.pnlEnableAltMedCart.ResumeLayout(false);
            this.pnlPhysician.ResumeLayout(false);
            this.pnlPhysician.PerformLayout();
            this.pnlAdmissionDate.ResumeLayout(false);
            this.pnlAdmissionDate.PerformLayout();
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlAge.ResumeLayout(false);
            this.pnlAge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnExpectedReturn)).EndInit();
            this.pnlPharmacyDetails.ResumeLayout(false);
            this.pnlPharmacyDetails.PerformLayout();
            this.pnlGender.ResumeLayout(false);
            this.pnlGender.PerformLayout();
            this.pnlDateOfBirth.ResumeLayout(false);
            this.pnlDateOfBirth.PerformLayout();
            this.pnlDiagnoses.ResumeLayout(false);
            this.pnlDiagnoses.PerformLayout();
            this.pnlMedCart.ResumeLayout(false);
            this.pnlDiet.ResumeLayout(false);
            this.pnlDiet.PerformLayout();
            this.pnlMedicalHistory.ResumeLayout(false);
            this.pnlMedicalHistory.PerformLayout();
            this.pnlPrimaryPharmacy.ResumeLayout(false);
            this.pnlPrimaryPharmacy.PerformLayout();
            this.pnlStockCheck.ResumeLayout(false);
            this.pnlStockCheck.PerformLayout();
            this.pnlEnableStockCheck.ResumeLayout(false);
            this.pnlEnableStockCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udStockCheckDaysCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCodeStatusList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPPERequiredList)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.OpenFileDialog patientPhotoFileDialog;
		private System.Windows.Forms.BindingSource patientBindingSource;
		private System.Windows.Forms.ErrorProvider PatientErrorProvider;
		private Core.Windows.BindingSourceRefresh bindingSourceRefresh1;
		private Simple.MultiLineTextBox txtAllergies;
		private Telerik.WinControls.UI.RadDateTimePicker dateOfBirthDateTimePicker;
		private System.Windows.Forms.ComboBox genderComboBox;
		private System.Windows.Forms.TextBox nickNameTextBox;
		private System.Windows.Forms.TextBox lastNameTextBox;
		private System.Windows.Forms.TextBox firstNameTextBox;
        private System.Windows.Forms.PictureBox picturePictureBox;
        private Telerik.WinControls.UI.RadPanel pnlPatientPicture;
        private Telerik.WinControls.UI.RadButton UndoButton;
        private Telerik.WinControls.UI.RadButton SaveButton;
		private System.Windows.Forms.ComboBox cbADLCart;
		private System.Windows.Forms.BindingSource bsMedCartList;
		private System.Windows.Forms.TextBox roomNumberTextBox;
		private Simple.DateTimePickerWithBounds dtpDepartureDate;
		private Telerik.WinControls.UI.RadDateTimePicker arrivalDateDateTimePicker;
		private Telerik.WinControls.UI.RadButton btnMarkReviewed;
		private System.Windows.Forms.TextBox txtImportNotes;
		private Simple.MultiLineTextBox txtDiagnoses;
		private System.Windows.Forms.Label departureDateLabel;
		private OrderMgmt.PhysicianLookupWithIconControl ctlPrescriberName;
		private Telerik.WinControls.UI.RadButton btnSuspendOrders;
		private Telerik.WinControls.UI.RadButton btnChangeLog;
		private Telerik.WinControls.UI.RadButton btnRemove;
		private Telerik.WinControls.UI.RadButton btnAdd;
		private System.Windows.Forms.Label lblAgeTitle;
		private System.Windows.Forms.Label lblAge;
		private System.Windows.Forms.Panel pnlName;
		private System.Windows.Forms.Panel pnlAge;
		private System.Windows.Forms.Panel pnlGender;
		private System.Windows.Forms.Panel pnlDateOfBirth;
		private System.Windows.Forms.Panel pnlAdmissionDate;
		private System.Windows.Forms.Panel pnlPhysician;
		private System.Windows.Forms.Panel pnlRoom;
		private System.Windows.Forms.Panel pnADLCart;
		private System.Windows.Forms.Panel pnlAllergies;
		private System.Windows.Forms.TableLayoutPanel tlpnlPersonControls;
		private System.Windows.Forms.Panel pnlDiagnoses;
		private Telerik.WinControls.UI.RadButton btnMerge;
		private System.Windows.Forms.Panel pnlPharmacyDetails;
		private System.Windows.Forms.Label lblPharmStatus;
		private System.Windows.Forms.Label lblPharmacyId;
		private System.Windows.Forms.Label _lblPharmStatus;
		private System.Windows.Forms.Label _lblPharmacyID;
		private Telerik.WinControls.UI.RadButton btnAdmitDischarge;
		private System.Windows.Forms.PictureBox picFlag;
		private System.Windows.Forms.Label lblADLCart;
		private System.Windows.Forms.Label lblADLCartAlert;
		private Telerik.WinControls.UI.RadButton btnDCAllOrders;
		private System.Windows.Forms.Panel pnlMedCart;
		private System.Windows.Forms.ComboBox cbMedCart;
		private System.Windows.Forms.Label lblMedCartAlert;
		private System.Windows.Forms.Label lblMedCart;
		private System.Windows.Forms.BindingSource bsTreatmentCart;
		private Util.FeatureGUI featureGUI1;
        private System.Windows.Forms.Panel pnlTreatmentCart;
        private System.Windows.Forms.ComboBox cbTreatmentCart;
        private System.Windows.Forms.Label lblTreatmentCartAlert;
        private System.Windows.Forms.Label lblTreatmentCart;
		private System.Windows.Forms.BindingSource bsADLCart;
		private Telerik.WinControls.UI.RadDropDownButton btnCharting;
		private ChartingMenus mnuCharting;
		private System.Windows.Forms.Label lblFacilId;
		private System.Windows.Forms.Label _lblFacilId;
		private Themes.GalsaNex_Theme galsaNex_Theme1;
		private System.Windows.Forms.Panel pnlDiet;
        private System.Windows.Forms.Label _lblDiet;
        private Simple.MultiLineTextBox txtDiet;
		private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.TextBox physicalIDTextBox;
        private System.Windows.Forms.Label lblPhysicalID;
        private System.Windows.Forms.TextBox tbMedicalRecordNo;
        private System.Windows.Forms.Label lblMEdRecordNum;
        private System.Windows.Forms.Panel pnlPrimaryPharmacy;
        private Simple.SupplierComboBox ctrlPrimaryPharmacy;
        private Telerik.WinControls.UI.RadButton btnMarkReAssess;
        private System.Windows.Forms.Label lblCodeStatus;
        private System.Windows.Forms.ComboBox cboCodeStatus;
        private System.Windows.Forms.Label lblPPERequired;
        private System.Windows.Forms.ComboBox cboPPERequired;
        private Telerik.WinControls.UI.RadButton btnQuickPrint911;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cboPresenceCode;
        private Telerik.WinControls.UI.RadButton btnEnrollFingerprint;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.Panel pnlLeftTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.TableLayoutPanel tlpLeftButtons;
        private System.Windows.Forms.TableLayoutPanel tlpRight;
        private System.Windows.Forms.Panel pnlEnableAltMedCart;
        private System.Windows.Forms.ComboBox cbAltMedCart;
        private System.Windows.Forms.Label lblAltMedCart;
        private System.Windows.Forms.BindingSource bsMedCartList2;
        private System.Windows.Forms.CheckBox cbEnableBowelMonitoring;
        private Telerik.WinControls.UI.RadButton btnExpectedReturn;
        private System.Windows.Forms.TextBox edtExpectedReturn;
        private System.Windows.Forms.Label lblExpectedReturn;
		private System.Windows.Forms.Label lblTakenDateTime;
		private System.Windows.Forms.Label lblTakenDateTimeLegend;
		private System.Windows.Forms.Label lblUploadedDateTime;
		private System.Windows.Forms.Label lblUploadedDateTimeLegend;
		private System.Windows.Forms.Panel pnlStockCheck;
		private System.Windows.Forms.Panel pnlEnableStockCheck;
		private System.Windows.Forms.DateTimePicker dtpStockCheckStartDate;
		private System.Windows.Forms.Label lblStockCheck;
		private System.Windows.Forms.NumericUpDown udStockCheckDaysCount;
		private System.Windows.Forms.CheckBox chkbEnableStockCheck;
		private System.Windows.Forms.BindingSource bsCodeStatusList;
		private System.Windows.Forms.BindingSource bsPPERequiredList;
        private System.Windows.Forms.Panel pnlMedicalHistory;
        private System.Windows.Forms.Label lblMedicalHistory;
        private System.Windows.Forms.TextBox txtMedicalHistory;
	}
}
