/*
 * Lists the residents of one assisted living center and edits one resident at a time. Setting ALC
 * enables the control, titles it and calls bindPatientList. That method fetches the patient and
 * cart lists on the center's server group, sorts residents by full name and clears the editor.
 * Picking a list entry loads the full Patient on that server, and bindPatient binds it, begins an
 * edit and enables the editor panel according to the EditResidents right. Save, Cancel and New act
 * on _patient, and the editor buttons follow its dirty flag through CurrentItemChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.Windows;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Admin
{
    public class ALCResidentManagementControl : BaseControls.Base
    {
        /// <summary>
        /// Last list fetched for _alc; only a sorted copy of it is handed to the list box.
        /// </summary>
        private PatientList _patientList;
        /// <summary>
        /// Resident in the editor; null means nothing is loaded and bindPatient disables the editor
        /// panel.
        /// </summary>
        private Patient _patient;
        private AssistedLivingCenter _alc;

        private System.ComponentModel.IContainer components;
        private BindingSource patientListBindingSource;
        private ListBox patientListListBox;
        private Label _lblTitle;
        private BaseControls.EditorControl editorControl1;
        private BindingSource patientBindingSource;
        private TextBox firstNameTextBox;
        private TextBox lastNameTextBox;
        private TextBox roomNumberTextBox;
        private CheckBox isActiveCheckBox;
        private TextBox allergiesTextBox;
        private DateTimePicker arrivalDateDateTimePicker;
        private DateTimePicker DateOfBirthDateTimePicker;
        private CheckBox showAllCheckbox;
        private Panel pnlResidentList;
        private TextBox txtPharmacyId;
        private TextBox txtNickName;
        private TextBox txtDiagnoses;
        private ComboBox cmbCartList;
        private ComboBox cmbGender;
        private BindingSource cartListBindingSource;
        private BindingSourceRefresh bindingSourceRefresh1;
        private DateTimePicker dpDepartDate;
        private TextBox textBox1;
        private Label _lblDepartDate;
        private Panel pnlEditor;
        private TextBox FacilityPatientIdTextBox;

        public Patient Patient { get { return _patient; } set { _patient = value; } }

        public AssistedLivingCenter ALC
        {
            get { return _alc; }
            // Null disables the whole control; any other center drops the current resident and
            // reloads the list and carts.
            set
            {
                _alc = value;
                if ((_alc != null) && (_alc != null))
                {
                    Enabled = true;
                    _lblTitle.Text = _alc.Name + " Residents";
                    _patient = null;
                    bindPatientList();
                }
                else
                {
                    Enabled = false;
                }
            }
        }

        public ALCResidentManagementControl()
        {
            // _alc is still null here, so the control starts disabled until ALC is assigned.
            Enabled = (_alc != null);
            InitializeComponent();
            ToggleButtons();

        }

        /// <summary>
        /// Every data call goes through here so it runs against the center's ServerGroup; _alc must
        /// already be set because it is dereferenced.
        /// </summary>
        private void RunOnCorrectServer(MethodInvoker invokeMethod)
        {
            Objects.Utils.MultiServerUtils.ExecuteOnServer(_alc.ServerGroup, invokeMethod);
        }

        private void bindPatientList()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                PatientList.Filter filterList;
                // Unchecked, only active residents are listed; checked, all are.
                if (showAllCheckbox.Checked)
                {
                    filterList = PatientList.Filter.All;
                }
                else
                {
                    filterList = PatientList.Filter.Active;
                }

                RunOnCorrectServer(() =>
                {
                    _patientList = _alc.GetPatientList(filterList);
                });

                // Assigning the list can raise SelectedIndexChanged and load a resident; clearing
                // _patient afterwards leaves the editor empty after each reload. The list is given sorted by the name shown,
                // as .NET's Sorted list box shows it: Mono's sorts by ToString (PatientInfo's type name), not DisplayMember.
                patientListBindingSource.DataSource = _patientList.OrderBy(p => p.PatientFullName, StringComparer.CurrentCulture).ToList();

                RunOnCorrectServer(() =>
                {
                    cartListBindingSource.DataSource = _alc.GetCartList(DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med);
                });

                _patient = null;
                // With _patient null this only disables the panel; patientBindingSource keeps its
                // last object, so the previous values stay visible but read-only.
                bindPatient();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void bindPatient()
        {
            if (_patient == null)
            {
                pnlEditor.Enabled = false;
                return;
            }

            patientBindingSource.DataSource = _patient;
            // .NET's binding begins an edit on each resident the binding source is given, Mono's only on the first:
            // Cancel (CancelEdit) undid nothing on a resident bound after another, or bound again by a Cancel.
            _patient.BeginEdit();
            // Without the EditResidents right, a loaded resident is shown read-only.
            pnlEditor.Enabled = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditResidents);
        }

        /// <summary>
        /// Wired to both Click and SelectedIndexChanged, so one selection can fetch the resident
        /// twice. Each fetch replaces _patient with a fresh object, and unsaved edits to the
        /// previous object are not kept.
        /// </summary>
        private void patientListListBox_Click(object sender, EventArgs e)
        {
            PatientInfo info;

            try
            {
                Cursor = Cursors.WaitCursor;

                // Reassigning or emptying the list raises SelectedIndexChanged, possibly with no
                // items or no selection.
                if (patientListListBox.Items.Count > 0)
                {
                    info = (PatientInfo)patientListListBox.SelectedItem;
                    if (info != null)
                    {
                        RunOnCorrectServer(() =>
                        {
                            _patient = Patient.Get(info.PatientGUID);
                        });
                        bindPatient();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void showAllCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            bindPatientList();
        }

        private void OnSaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (_patient != null && _patient != null)
                {
                    // ApplyEdit commits the edit begun in bindPatient before IsSavable is checked.
                    _patient.ApplyEdit();

                    if (_patient.IsSavable)
                    {
                        RunOnCorrectServer(() =>
                        {
                            // Save returns a new object, which replaces _patient.
                            _patient = _patient.Save();
                        });
                        // Reloading under the current filter shows the saved name or activity
                        // change in the list.
                        bindPatientList();
                        _patient = null;
                        bindPatient();
                    }
                    else
                    {
                        MessageBoxOK.ShowObjectCannotBeSaved(Patient, "Resident", ParentForm);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnNewButton_Click(object sender, EventArgs e)
        {
            // Created for the center's organization, and not run through RunOnCorrectServer.
            // bindPatient then begins an edit, so Cancel returns the new resident to its created
            // values.
            _patient = Patient.Create(_alc.OrganizationId, _alc.OrganizationGUID);
            bindPatient();
        }

        private void OnCancelButton_Click(object sender, EventArgs e)
        {
            if (_patient != null && _patient != null)
            {
                // CancelEdit restores the values from the last BeginEdit. Rebinding begins a new
                // edit, so a later Cancel still has a snapshot to return to.
                _patient.CancelEdit();
                bindPatient();
            }
        }

        /// <summary>
        /// Save and Cancel are enabled only while a resident is loaded and dirty. Delete stays
        /// disabled and New stays enabled in both branches.
        /// </summary>
        private void ToggleButtons()
        {
            if (_patient != null)
            {
                editorControl1.DeleteButtonEnable = false;
                editorControl1.SaveButtonEnable = _patient.IsDirty;
                editorControl1.CancelButtonEnable = _patient.IsDirty;
                editorControl1.NewButtonEnable = true;
            }
            else
            {
                editorControl1.NewButtonEnable = true;
                editorControl1.DeleteButtonEnable = false;
                editorControl1.SaveButtonEnable = false;
                editorControl1.CancelButtonEnable = false;
            }
        }

        private void patientBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            // Raised when the bound object or one of its properties changes, so the buttons track
            // each edit.
            ToggleButtons();
        }

        private void isActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The departure date is shown only for inactive residents. Because Checked is bound to
            // IsActive, this also runs when a resident is bound.
            _lblDepartDate.Visible = dpDepartDate.Visible = !isActiveCheckBox.Checked;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The binding sources start with types as DataSource, so the bindings can resolve property
        /// names before any data arrives. Editor fields bind to patientBindingSource. The cart
        /// combo takes its items from cartListBindingSource keyed by CartGuid, and the list box
        /// shows PatientFullName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.patientListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.patientListListBox = new System.Windows.Forms.ListBox();
            this._lblTitle = new System.Windows.Forms.Label();
            this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.patientBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceRefresh1 = new DortaRex.GalsaNex.Core.Windows.BindingSourceRefresh(this.components);
            this.cartListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.firstNameTextBox = new System.Windows.Forms.TextBox();
            this.lastNameTextBox = new System.Windows.Forms.TextBox();
            this.roomNumberTextBox = new System.Windows.Forms.TextBox();
            this.isActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.allergiesTextBox = new System.Windows.Forms.TextBox();
            this.arrivalDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DateOfBirthDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.showAllCheckbox = new System.Windows.Forms.CheckBox();
            this.pnlResidentList = new System.Windows.Forms.Panel();
            this.txtPharmacyId = new System.Windows.Forms.TextBox();
            this.txtNickName = new System.Windows.Forms.TextBox();
            this.txtDiagnoses = new System.Windows.Forms.TextBox();
            this.cmbCartList = new System.Windows.Forms.ComboBox();
            this.cmbGender = new System.Windows.Forms.ComboBox();
            this.dpDepartDate = new System.Windows.Forms.DateTimePicker();
            this._lblDepartDate = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.FacilityPatientIdTextBox = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label firstNameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lastNameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label roomNumberLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label allergiesLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label arrivalDateLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblDateOfBirth = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPharmacyId = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblNickName = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblDiagnoses = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblCart = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblGender = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblPhysician = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblFacilityPatientId = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.patientListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cartListBindingSource)).BeginInit();
            this.pnlResidentList.SuspendLayout();
            this.pnlEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // firstNameLabel
            // 
            firstNameLabel.AutoSize = true;
            firstNameLabel.Location = new System.Drawing.Point(28, 56);
            firstNameLabel.Name = "firstNameLabel";
            firstNameLabel.Size = new System.Drawing.Size(60, 13);
            firstNameLabel.TabIndex = 3;
            firstNameLabel.Text = "First Name:";
            // 
            // lastNameLabel
            // 
            lastNameLabel.AutoSize = true;
            lastNameLabel.Location = new System.Drawing.Point(28, 79);
            lastNameLabel.Name = "lastNameLabel";
            lastNameLabel.Size = new System.Drawing.Size(61, 13);
            lastNameLabel.TabIndex = 5;
            lastNameLabel.Text = "Last Name:";
            // 
            // roomNumberLabel
            // 
            roomNumberLabel.AutoSize = true;
            roomNumberLabel.Location = new System.Drawing.Point(10, 173);
            roomNumberLabel.Name = "roomNumberLabel";
            roomNumberLabel.Size = new System.Drawing.Size(78, 13);
            roomNumberLabel.TabIndex = 7;
            roomNumberLabel.Text = "Room Number:";
            // 
            // allergiesLabel
            // 
            allergiesLabel.AutoSize = true;
            allergiesLabel.Location = new System.Drawing.Point(38, 270);
            allergiesLabel.Name = "allergiesLabel";
            allergiesLabel.Size = new System.Drawing.Size(49, 13);
            allergiesLabel.TabIndex = 10;
            allergiesLabel.Text = "Allergies:";
            // 
            // arrivalDateLabel
            // 
            arrivalDateLabel.AutoSize = true;
            arrivalDateLabel.Location = new System.Drawing.Point(5, 198);
            arrivalDateLabel.Name = "arrivalDateLabel";
            arrivalDateLabel.Size = new System.Drawing.Size(83, 13);
            arrivalDateLabel.TabIndex = 12;
            arrivalDateLabel.Text = "Admission Date:";
            // 
            // lblDateOfBirth
            // 
            lblDateOfBirth.AutoSize = true;
            lblDateOfBirth.Location = new System.Drawing.Point(17, 151);
            lblDateOfBirth.Name = "lblDateOfBirth";
            lblDateOfBirth.Size = new System.Drawing.Size(71, 13);
            lblDateOfBirth.TabIndex = 14;
            lblDateOfBirth.Text = "Date Of Birth:";
            // 
            // lblPharmacyId
            // 
            lblPharmacyId.AutoSize = true;
            lblPharmacyId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblPharmacyId.Location = new System.Drawing.Point(19, 6);
            lblPharmacyId.Name = "_lblPharmacyId";
            lblPharmacyId.Size = new System.Drawing.Size(71, 13);
            lblPharmacyId.TabIndex = 19;
            lblPharmacyId.Text = "Pharmacy ID:";
            // 
            // lblNickName
            // 
            lblNickName.AutoSize = true;
            lblNickName.Location = new System.Drawing.Point(3, 103);
            lblNickName.Name = "lblNickName";
            lblNickName.Size = new System.Drawing.Size(84, 13);
            lblNickName.TabIndex = 20;
            lblNickName.Text = "Preferred Name:";
            // 
            // lblDiagnoses
            // 
            lblDiagnoses.AutoSize = true;
            lblDiagnoses.Location = new System.Drawing.Point(28, 307);
            lblDiagnoses.Name = "lblDiagnoses";
            lblDiagnoses.Size = new System.Drawing.Size(60, 13);
            lblDiagnoses.TabIndex = 22;
            lblDiagnoses.Text = "Diagnoses:";
            // 
            // lblCart
            // 
            lblCart.AutoSize = true;
            lblCart.Location = new System.Drawing.Point(60, 244);
            lblCart.Name = "lblCart";
            lblCart.Size = new System.Drawing.Size(41, 13);
            lblCart.TabIndex = 24;
            lblCart.Text = "$(Cart):";
            // 
            // lblGender
            // 
            lblGender.AutoSize = true;
            lblGender.Location = new System.Drawing.Point(43, 126);
            lblGender.Name = "lblGender";
            lblGender.Size = new System.Drawing.Size(45, 13);
            lblGender.TabIndex = 26;
            lblGender.Text = "Gender:";
            // 
            // lblPhysician
            // 
            lblPhysician.AutoSize = true;
            lblPhysician.Location = new System.Drawing.Point(26, 219);
            lblPhysician.Name = "_lblPhysician";
            lblPhysician.Size = new System.Drawing.Size(64, 13);
            lblPhysician.TabIndex = 20;
            lblPhysician.Text = "$(Physician)";
            // 
            // lblFacilityPatientId
            // 
            lblFacilityPatientId.AutoSize = true;
            lblFacilityPatientId.Location = new System.Drawing.Point(14, 31);
            lblFacilityPatientId.Name = "lblFacilityPatientId";
            lblFacilityPatientId.Size = new System.Drawing.Size(75, 13);
            lblFacilityPatientId.TabIndex = 28;
            lblFacilityPatientId.Text = "Secondary ID:";
            lblFacilityPatientId.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // patientListBindingSource
            // 
            this.patientListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.PatientInfo);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.patientListBindingSource, false);
            // 
            // patientListListBox
            // 
            this.patientListListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.patientListListBox.DataSource = this.patientListBindingSource;
            this.patientListListBox.DisplayMember = "PatientFullName";
            this.patientListListBox.IntegralHeight = false;
            this.patientListListBox.Location = new System.Drawing.Point(2, 3);
            this.patientListListBox.Name = "patientListListBox";
            this.patientListListBox.Size = new System.Drawing.Size(195, 354);
            this.patientListListBox.TabIndex = 0;
            this.patientListListBox.ValueMember = "CartGuid";
            this.patientListListBox.Click += new System.EventHandler(this.patientListListBox_Click);
            this.patientListListBox.SelectedIndexChanged += new System.EventHandler(this.patientListListBox_Click);
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(8, 8);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(83, 18);
            this._lblTitle.TabIndex = 2;
            this._lblTitle.Text = "Residents";
            // 
            // editorControl1
            // 
            this.editorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editorControl1.AutoScroll = true;
            this.editorControl1.DeleteButtonVisible = false;
            this.editorControl1.EditButtonVisible = false;
            this.editorControl1.Location = new System.Drawing.Point(473, 412);
            this.editorControl1.Margin = new System.Windows.Forms.Padding(5);
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.RaiseDataChangedEvents = false;
            this.editorControl1.Size = new System.Drawing.Size(152, 53);
            this.editorControl1.TabIndex = 2;
            this.editorControl1.SaveButtonClicked += new System.EventHandler(this.OnSaveButton_Click);
            this.editorControl1.CancelButtonClicked += new System.EventHandler(this.OnCancelButton_Click);
            this.editorControl1.NewButtonClicked += new System.EventHandler(this.OnNewButton_Click);
            // 
            // patientBindingSource
            // 
            this.patientBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Patient);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.patientBindingSource, true);
            this.patientBindingSource.CurrentItemChanged += new System.EventHandler(this.patientBindingSource_CurrentItemChanged);
            // 
            // cartListBindingSource
            // 
            this.cartListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartList);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.cartListBindingSource, true);
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "FirstName", true));
            this.firstNameTextBox.Location = new System.Drawing.Point(95, 54);
            this.firstNameTextBox.MaxLength = 50;
            this.firstNameTextBox.Name = "firstNameTextBox";
            this.firstNameTextBox.Size = new System.Drawing.Size(174, 20);
            this.firstNameTextBox.TabIndex = 3;
            // 
            // lastNameTextBox
            // 
            this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "LastName", true));
            this.lastNameTextBox.Location = new System.Drawing.Point(95, 77);
            this.lastNameTextBox.MaxLength = 50;
            this.lastNameTextBox.Name = "lastNameTextBox";
            this.lastNameTextBox.Size = new System.Drawing.Size(174, 20);
            this.lastNameTextBox.TabIndex = 4;
            // 
            // roomNumberTextBox
            // 
            this.roomNumberTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "RoomNumber", true));
            this.roomNumberTextBox.Location = new System.Drawing.Point(95, 170);
            this.roomNumberTextBox.Name = "roomNumberTextBox";
            this.roomNumberTextBox.Size = new System.Drawing.Size(103, 20);
            this.roomNumberTextBox.TabIndex = 8;
            // 
            // isActiveCheckBox
            // 
            this.isActiveCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.patientBindingSource, "IsActive", true));
            this.isActiveCheckBox.Location = new System.Drawing.Point(290, 1);
            this.isActiveCheckBox.Name = "isActiveCheckBox";
            this.isActiveCheckBox.Size = new System.Drawing.Size(58, 24);
            this.isActiveCheckBox.TabIndex = 1;
            this.isActiveCheckBox.Text = "Active";
            this.isActiveCheckBox.CheckedChanged += new System.EventHandler(this.isActiveCheckBox_CheckedChanged);
            // 
            // allergiesTextBox
            // 
            this.allergiesTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Allergies", true));
            this.allergiesTextBox.Location = new System.Drawing.Point(95, 268);
            this.allergiesTextBox.Multiline = true;
            this.allergiesTextBox.Name = "allergiesTextBox";
            this.allergiesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.allergiesTextBox.Size = new System.Drawing.Size(249, 32);
            this.allergiesTextBox.TabIndex = 13;
            // 
            // arrivalDateDateTimePicker
            // 
            // FormattingEnabled again: Mono's Binding constructor drops it (a resident without the date then threw).
            this.arrivalDateDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.patientBindingSource, "ArrivalDate", true) { FormattingEnabled = true });
            this.arrivalDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.arrivalDateDateTimePicker.Location = new System.Drawing.Point(95, 194);
            this.arrivalDateDateTimePicker.Name = "arrivalDateDateTimePicker";
            this.arrivalDateDateTimePicker.Size = new System.Drawing.Size(103, 20);
            this.arrivalDateDateTimePicker.TabIndex = 9;
            // 
            // DateOfBirthDateTimePicker
            // 
            // FormattingEnabled again: Mono's Binding constructor drops it (a resident without the date then threw).
            this.DateOfBirthDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.patientBindingSource, "DateOfBirth", true) { FormattingEnabled = true });
            this.DateOfBirthDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateOfBirthDateTimePicker.Location = new System.Drawing.Point(95, 147);
            this.DateOfBirthDateTimePicker.Name = "DateOfBirthDateTimePicker";
            this.DateOfBirthDateTimePicker.Size = new System.Drawing.Size(103, 20);
            this.DateOfBirthDateTimePicker.TabIndex = 7;
            // 
            // showAllCheckbox
            // 
            this.showAllCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showAllCheckbox.AutoSize = true;
            this.showAllCheckbox.Location = new System.Drawing.Point(8, 412);
            this.showAllCheckbox.Name = "showAllCheckbox";
            this.showAllCheckbox.Size = new System.Drawing.Size(67, 17);
            this.showAllCheckbox.TabIndex = 3;
            this.showAllCheckbox.Text = "Show All";
            this.showAllCheckbox.UseVisualStyleBackColor = true;
            this.showAllCheckbox.CheckedChanged += new System.EventHandler(this.showAllCheckbox_CheckedChanged);
            // 
            // pnlResidentList
            // 
            this.pnlResidentList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlResidentList.Controls.Add(this.patientListListBox);
            this.pnlResidentList.Location = new System.Drawing.Point(8, 40);
            this.pnlResidentList.Name = "pnlResidentList";
            this.pnlResidentList.Size = new System.Drawing.Size(200, 366);
            this.pnlResidentList.TabIndex = 0;
            // 
            // txtPharmacyId
            // 
            this.txtPharmacyId.BackColor = System.Drawing.SystemColors.Info;
            this.txtPharmacyId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "PharmacyPatientCode", true));
            this.txtPharmacyId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPharmacyId.Location = new System.Drawing.Point(95, 3);
            this.txtPharmacyId.Name = "txtPharmacyId";
            this.txtPharmacyId.Size = new System.Drawing.Size(103, 20);
            this.txtPharmacyId.TabIndex = 0;
            // 
            // txtNickName
            // 
            this.txtNickName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "NickName", true));
            this.txtNickName.Location = new System.Drawing.Point(95, 100);
            this.txtNickName.MaxLength = 30;
            this.txtNickName.Name = "txtNickName";
            this.txtNickName.Size = new System.Drawing.Size(174, 20);
            this.txtNickName.TabIndex = 5;
            // 
            // txtDiagnoses
            // 
            this.txtDiagnoses.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Diagnoses", true));
            this.txtDiagnoses.Location = new System.Drawing.Point(95, 304);
            this.txtDiagnoses.Multiline = true;
            this.txtDiagnoses.Name = "txtDiagnoses";
            this.txtDiagnoses.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDiagnoses.Size = new System.Drawing.Size(249, 32);
            this.txtDiagnoses.TabIndex = 14;
            // 
            // cmbCartList
            // 
            // Written as a cart is picked: on leaving the box, Mono's Binding wrote no selection (a facility without carts) into
            // the Guid cart, failed, and cancelled the leave, so the focus, and every click and key, stayed in the box.
            // FormattingEnabled again: Mono's Binding constructor drops it (New over a resident with a cart then threw).
            this.cmbCartList.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.patientBindingSource, "CartGuid", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
            this.cmbCartList.DataSource = this.cartListBindingSource;
            this.cmbCartList.DisplayMember = "CartName";
            this.cmbCartList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCartList.FormattingEnabled = true;
            this.cmbCartList.Location = new System.Drawing.Point(95, 241);
            this.cmbCartList.Name = "cmbCartList";
            this.cmbCartList.Size = new System.Drawing.Size(174, 21);
            this.cmbCartList.TabIndex = 12;
            this.cmbCartList.ValueMember = "CartGuid";
            // 
            // cmbGender
            // 
            this.cmbGender.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Gender", true));
            this.cmbGender.FormattingEnabled = true;
            this.cmbGender.Items.AddRange(new object[] {
            "Female",
            "Male"});
            this.cmbGender.Location = new System.Drawing.Point(95, 123);
            this.cmbGender.Name = "cmbGender";
            this.cmbGender.Size = new System.Drawing.Size(103, 21);
            this.cmbGender.TabIndex = 6;
            // 
            // dpDepartDate
            // 
            // FormattingEnabled again: Mono's Binding constructor drops it (a resident without the date then threw).
            this.dpDepartDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.patientBindingSource, "DepartureDate", true) { FormattingEnabled = true });
            this.dpDepartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpDepartDate.Location = new System.Drawing.Point(288, 194);
            this.dpDepartDate.Name = "dpDepartDate";
            this.dpDepartDate.Size = new System.Drawing.Size(103, 20);
            this.dpDepartDate.TabIndex = 10;
            this.dpDepartDate.Visible = false;
            // 
            // _lblDepartDate
            // 
            this._lblDepartDate.AutoSize = true;
            this._lblDepartDate.Location = new System.Drawing.Point(204, 198);
            this._lblDepartDate.Name = "_lblDepartDate";
            this._lblDepartDate.Size = new System.Drawing.Size(83, 13);
            this._lblDepartDate.TabIndex = 12;
            this._lblDepartDate.Text = "Departure Date:";
            this._lblDepartDate.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "Physician", true));
            this.textBox1.Location = new System.Drawing.Point(95, 217);
            this.textBox1.MaxLength = 30;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(174, 20);
            this.textBox1.TabIndex = 11;
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.FacilityPatientIdTextBox);
            this.pnlEditor.Controls.Add(lblFacilityPatientId);
            this.pnlEditor.Controls.Add(lblPharmacyId);
            this.pnlEditor.Controls.Add(this.firstNameTextBox);
            this.pnlEditor.Controls.Add(this.cmbGender);
            this.pnlEditor.Controls.Add(firstNameLabel);
            this.pnlEditor.Controls.Add(this.lastNameTextBox);
            this.pnlEditor.Controls.Add(lblGender);
            this.pnlEditor.Controls.Add(lastNameLabel);
            this.pnlEditor.Controls.Add(this.cmbCartList);
            this.pnlEditor.Controls.Add(this.roomNumberTextBox);
            this.pnlEditor.Controls.Add(lblCart);
            this.pnlEditor.Controls.Add(roomNumberLabel);
            this.pnlEditor.Controls.Add(this.txtDiagnoses);
            this.pnlEditor.Controls.Add(this.isActiveCheckBox);
            this.pnlEditor.Controls.Add(lblDiagnoses);
            this.pnlEditor.Controls.Add(this.allergiesTextBox);
            this.pnlEditor.Controls.Add(this.textBox1);
            this.pnlEditor.Controls.Add(allergiesLabel);
            this.pnlEditor.Controls.Add(lblPhysician);
            this.pnlEditor.Controls.Add(this.arrivalDateDateTimePicker);
            this.pnlEditor.Controls.Add(this.txtNickName);
            this.pnlEditor.Controls.Add(arrivalDateLabel);
            this.pnlEditor.Controls.Add(lblNickName);
            this.pnlEditor.Controls.Add(this.dpDepartDate);
            this.pnlEditor.Controls.Add(this._lblDepartDate);
            this.pnlEditor.Controls.Add(this.txtPharmacyId);
            this.pnlEditor.Controls.Add(this.DateOfBirthDateTimePicker);
            this.pnlEditor.Controls.Add(lblDateOfBirth);
            this.pnlEditor.Location = new System.Drawing.Point(214, 39);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Size = new System.Drawing.Size(400, 367);
            this.pnlEditor.TabIndex = 1;
            // 
            // FacilityPatientIdTextBox
            // 
            this.FacilityPatientIdTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "FacilityPatientCode", true));
            this.FacilityPatientIdTextBox.Location = new System.Drawing.Point(95, 28);
            this.FacilityPatientIdTextBox.MaxLength = 50;
            this.FacilityPatientIdTextBox.Name = "FacilityPatientIdTextBox";
            this.FacilityPatientIdTextBox.Size = new System.Drawing.Size(249, 20);
            this.FacilityPatientIdTextBox.TabIndex = 2;
            // 
            // ALCResidentManagementControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlEditor);
            this.Controls.Add(this.editorControl1);
            this.Controls.Add(this.showAllCheckbox);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this.pnlResidentList);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ALCResidentManagementControl";
            this.Size = new System.Drawing.Size(627, 467);
            ((System.ComponentModel.ISupportInitialize)(this.patientListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cartListBindingSource)).EndInit();
            this.pnlResidentList.ResumeLayout(false);
            this.pnlEditor.ResumeLayout(false);
            this.pnlEditor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
