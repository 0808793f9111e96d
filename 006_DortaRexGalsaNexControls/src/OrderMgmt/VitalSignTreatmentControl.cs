/*
 * Edits a vital-sign treatment order inside the shared treatment editor base. Assigning Treatment
 * binds the order to a BindingSource that carries most field values, and points the date pickers,
 * review control and vitals picker at the same object. Values that binding does not settle, such
 * as the alert minutes, the origin date's tick box and the site pattern, are written into the
 * treatment in OnBeforeTreatmentSaved before the base save runs. Save and Cancel follow the
 * treatment's dirty state, and the review control calls back here to save, focus the end date or
 * report a review change.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DateTimePicker = System.Windows.Forms.DateTimePicker;
using DortaRex.GalsaNex.Controls.Simple.Treatments;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public class VitalSignTreatmentControl : PatientTreatmentBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource vitalSignTreatmentBindingSource;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox chkRecordBodyLocation;
        private DateTimeOverridePicker dtoEndDate;
        private DateTimeOverridePicker dtoStart;
        private Label _lblAdminister;
        private MedPassSelectionComboBox medPassSelectionComboBox1;
        private System.Windows.Forms.Label descriptionLabel;
        private ReviewOrderControlcs reviewOrderControl;
        private System.Windows.Forms.CheckBox chkbxRequireSecondSignature;
        private VitalDataToCollectControl vitalDataToCollectControl;
        private PerformedByControl performedByControl;
        private CheckBox chkAlertTime;
        private CheckBox chkPrintOnPO;
        private TextBox txtAlertMinutes;
        private Label lblPrescriber;
        private PhysicianLookupWithIconControl ctlPrescriberName;
        private DateTimePicker dtOriginDate;
        private Label label3;
        private Label _lblRecord;
        private PictureBox picSiteLocation;

        /// <summary>
        /// Reads and writes BaseTreatment. The setter stores the base value first, so every later
        /// read of Treatment in it sees the new order.
        /// </summary>
        public VitalSignTreatment Treatment
        {
            get { return (VitalSignTreatment) BaseTreatment; }
            set
            {
                try
                {
                    BaseTreatment = value;

                    // Stays true for the whole setup and is cleared in the finally block, even if
                    // a step throws.
                    _loading = true;

                    if (BaseTreatment != null)
                    {
                        this.Enabled = true;

                        // Binding a new object fires change events. Suppressing them here keeps
                        // that binding from counting as a user edit. They are back on from the
                        // reset below, so the later steps run with events raised.
                        RaiseDataChangedEvents = false;

                        vitalSignTreatmentBindingSource.DataSource = Treatment;

                        errorProvider1.DataSource = vitalSignTreatmentBindingSource;

                        TreatmentSchedules = Treatment.TreatmentSchedule;

                        // Both pickers share one wrapper object, so CardGuidWasChanged only needs
                        // to update it through dtoEndDate for dtoStart to see the new cart too.
                        dtoStart.ObjectWrapper = dtoEndDate.ObjectWrapper =
                            new Simple.Classes.TreatmentDatesWrapper(Treatment, CartGuid);

                        _lblAdminister.Visible = medPassSelectionComboBox1.Visible =
                            SelectedALC.SepTreatments;

                        reviewOrderControl.SelectedALC = _alc;
                        reviewOrderControl.Treatment = Treatment;
                        reviewOrderControl.CheckTreatment = CheckTreatmentValidToSave;

                        // The description can be edited when the order is manual, has no
                        // description yet, or allows title edits.
                        SetTextBoxEnabled(descriptionTextBox,
                                          BaseTreatment.IsManual ||
                                          string.IsNullOrEmpty(BaseTreatment.Description) ||
                                          BaseTreatment.IsTitleEditable);

                        RaiseDataChangedEvents = true;

                        dtoEndDate.Enabled = CanEditEndDate;
                        dtoStart.Visible = dtoEndDate.Visible = !IsTemplateOrder;

                        ctlPrescriberName.Visible = lblPrescriber.Visible = !IsTemplateOrder;

                        vitalDataToCollectControl.VitalsToObject = Treatment;
                        vitalDataToCollectControl.ChartingToObject = Treatment;

                        // An empty OriginDate leaves the box unticked and falls back to today's
                        // date.
                        SetupNullableDateBox(dtOriginDate, Treatment.OriginDate, DateTime.Today);

                        chkAlertTime.Checked = Treatment.ShowAlertMinutes.HasValue;

                        // Shows the stored minutes, or the ALC default when none are stored. For
                        // example, null with a default of 30 shows "30". The box stays unticked
                        // then, so the text is greyed out.
                        txtAlertMinutes.Text = (BaseTreatment.ShowAlertMinutes ?? SelectedALC.DefaultReminderMinutes).ToString();

                        ttMain.SetToolTip(picSiteLocation, Assessments.BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
                    }
                    else
                    {
                        this.Enabled = false;
                    }
                }
                finally
                {
                    _loading = false;
                }
            }
        }

        protected override void CardGuidWasChanged()
        {
            if (dtoEndDate.ObjectWrapper != null)
            {
                dtoEndDate.ObjectWrapper.CartGuid = CartGuid;
            }
        }

        /// <summary>
        /// Rebinds the control to the object the save returned, so later edits go to that instance.
        /// </summary>
        protected override void OnTreatmentSaved(Treatment newValue)
        {
            Treatment = (VitalSignTreatment) newValue;
        }

        protected override Label TitleLabel
        {
            get { return descriptionLabel; }
        }

        protected override Control TitleControl
        {
            get { return descriptionTextBox; }
        }

        public void Clear()
        {
        }

        public VitalSignTreatmentControl()
        {
            InitializeComponent();

            performedByControl.Init(Objects.Business.FuncRoles.FuncRoleType.All, global::GalsaNex.Security.SecurityRight.RecordVitals, new OrganizationInfoForRoles(SelectedALC));

            // The control stays disabled until a treatment has been assigned.
            this.Enabled = Treatment != null;

            chkbxRequireSecondSignature.Visible = ShowSecondSigCheckbox;

            UpdateExtraPanelHeight();

            // Data Validation

            _requiredFieldsValidating[RequiredFieldsForOrder.Prescriber] = () => !string.IsNullOrWhiteSpace(Treatment.PrescriberName);
        }



        public VitalSignTreatmentControl(VitalSignTreatment treatment)
            : this()
        {
            Treatment = treatment;
        }




        protected override void OnPRNStatusChanged()
        {
            // Orders with PRN splits hide the alert-minute option.
            chkAlertTime.Visible = !HasPRNSplits;
            txtAlertMinutes.Visible = !HasPRNSplits;
        }

        protected override void OnBeforeTreatmentSaved(ref bool cancel)
        {
            // An unticked picker saves null, whatever date it shows.
            Treatment.OriginDate = !dtOriginDate.Checked ? null : (DateTime?) dtOriginDate.Value;

            Treatment.ShowAlertMinutes = !chkAlertTime.Checked ? null : Treatment.ShowAlertMinutes;

            // This assignment decides the saved value. An empty box or text that is not a whole
            // number cancels the save with a warning.
            int alertMinutes = 0;
            // With the box ticked, "15" saves 15 and "1.5" cancels. With the box unticked, the
            // text is ignored and null is saved.
            if (chkAlertTime.Checked && !int.TryParse(txtAlertMinutes.Text, out alertMinutes))
            {
                Forms.MessageBoxOK.ShowMessageBox("Warning", "Please, enter the reminder minutes as a whole number.", ParentForm, MessageBoxIcon.Warning);
                cancel = true;
                // Returning here skips the base handler, so no further save steps run for this
                // attempt.
                return;
            }
            Treatment.ShowAlertMinutes = !chkAlertTime.Checked ? (int?) null : alertMinutes;

            // Clears the site pattern when no body location is recorded, so the order does not
            // keep a pattern that is no longer shown.
            if (!Treatment.RecordBodyLocation)
            {
                Treatment.SiteRotationPattern = string.Empty;
            }


            // Called last so the base handler sees the values set above.
            base.OnBeforeTreatmentSaved(ref cancel);
        }

        protected virtual void OnTreatmentSaved()
        {
            // Raises TreatmentSaved only when something has subscribed.
            if (TreatmentSaved != null)
                TreatmentSaved(this, new EventArgs());
        }

        public override void TryRejectOrder()
        {
            reviewOrderControl.TryRejectOrder();
        }

        public override void TryApproveOrder()
        {
            reviewOrderControl.TryApproveOrder();
        }

        private void vitalSignTreatmentBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            if (Treatment != null)
            {
                // Both buttons need unsaved changes, an online connection and edit rights.
                SaveEnabled = Treatment.IsDirty && !_offline && CanEdit;
                CancelEnabled = Treatment.IsDirty && !_offline && CanEdit;
            }
            else
            {
                SaveEnabled = false;
                CancelEnabled = false;
            }
        }

        private void PatientVitalSignTreatmentControl_Load(object sender, EventArgs e)
        {
        }

        private void OnReviewOrderControlEnableEditMode(object sender, EventArgs e)
        {
        }

        private void OnReviewOrderControlFocusEndDateOverride(object sender, EventArgs e)
        {
            dtoEndDate.Focus();
        }

        private void OnReviewOrderControlTreatmentNeedToSave(ref Treatment treat)
        {
            // Save can replace BaseTreatment through OnTreatmentSaved, so the reference passed
            // back is read after the save.
            Save();
            treat = BaseTreatment;
        }
        
        private void OnTreatmentReviewStatusChanged(Treatment treatment)
        {
            OnTreatmentReviewChanged(treatment);
        }

        private void chkAlertTime_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the minutes box usable only while its check box is ticked. This also covers
            // the tick set by the Treatment setter.
            txtAlertMinutes.Enabled = chkAlertTime.Checked;
        }


        private void dtNullableDate_ValueChanged(object sender, EventArgs e)
        {
            // Also wired to MouseUp, whose sender is the same picker, so the cast holds.
            DateTimePicker dtp = (sender as DateTimePicker);
            // Also the picker's MouseUp (and Space, NullableDateBox_KeyUp): Mono's raises no ValueChanged as its tick box is toggled (the native one does).
            // The shown value is kept as the fallback, so re-checking the box restores it.
            SetupNullableDateBox(dtp, dtp.Checked ? dtp.Value : (DateTime?)null, dtp.Value);
        }


        private void descriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            // The text box is also bound to Description, so comparing first avoids writing a value
            // the property already has.
            if (Treatment != null && Treatment.Description != descriptionTextBox.Text)
            {
                Treatment.Description = descriptionTextBox.Text;
            }
        }

        private void picSiteLocation_Click(object sender, EventArgs e)
        {
            // Opens the dialog on the sites parsed from the current pattern.
            Forms.SiteRotationDlg dlg = new Forms.SiteRotationDlg()
                {
                    SelectedSitesLocation = Assessments.BodyLocationHelper.ParseSitesLocation(Treatment.SiteRotationPattern)
                }; 

            // Cancelling the dialog leaves the pattern and its tooltip unchanged.
            if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
            {
                Treatment.SiteRotationPattern = Assessments.BodyLocationHelper.ConvertSitesLocation(dlg.SelectedSitesLocation);

                ttMain.SetToolTip(picSiteLocation, Assessments.BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
            }

        }

        private void chkRecordBodyLocation_CheckedChanged(object sender, EventArgs e)
        {
            // The check box binding updates RecordBodyLocation as soon as the box changes, and the
            // site icon is shown only while the box is ticked.
            picSiteLocation.Visible = chkRecordBodyLocation.Checked;
        }

        protected override void OnSiteRotationPatternUpdated()
        {
            ttMain.SetToolTip(picSiteLocation, Assessments.BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds the binding source and error provider created in
            // InitializeComponent.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VitalSignTreatmentControl));
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.vitalSignTreatmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.chkRecordBodyLocation = new System.Windows.Forms.CheckBox();
            this.dtoEndDate = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this.dtoStart = new DortaRex.GalsaNex.Controls.Simple.DateTimeOverridePicker();
            this._lblAdminister = new System.Windows.Forms.Label();
            this.medPassSelectionComboBox1 = new DortaRex.GalsaNex.Controls.MedPass.MedPassSelectionComboBox();
            this.reviewOrderControl = new ReviewOrderControlcs();
            this.vitalDataToCollectControl = new DortaRex.GalsaNex.Controls.Simple.VitalDataToCollectControl();
            this.chkAlertTime = new System.Windows.Forms.CheckBox();
            this.chkPrintOnPO = new System.Windows.Forms.CheckBox();
            this.txtAlertMinutes = new System.Windows.Forms.TextBox();
            this.performedByControl = new Simple.PerformedByControl();
            this.lblPrescriber = new System.Windows.Forms.Label();
            this.ctlPrescriberName = new PhysicianLookupWithIconControl();
            this.label3 = new System.Windows.Forms.Label();
            this.dtOriginDate = new System.Windows.Forms.DateTimePicker();
            this._lblRecord = new System.Windows.Forms.Label();
            this.chkbxRequireSecondSignature = new System.Windows.Forms.CheckBox();
            this.picSiteLocation = new System.Windows.Forms.PictureBox();
            this.pnlLayoutTop.SuspendLayout();
            this.pnlLayoutTopExtra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vitalSignTreatmentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayoutTop
            // 
            this.pnlLayoutTop.Controls.Add(this.picSiteLocation);
            this.pnlLayoutTop.Controls.Add(this._lblRecord);
            this.pnlLayoutTop.Controls.Add(this.vitalDataToCollectControl);
            this.pnlLayoutTop.Controls.Add(this.reviewOrderControl);
            this.pnlLayoutTop.Controls.Add(this._lblAdminister);
            this.pnlLayoutTop.Controls.Add(this.medPassSelectionComboBox1);
            this.pnlLayoutTop.Controls.Add(this.dtoEndDate);
            this.pnlLayoutTop.Controls.Add(this.dtoStart);
            this.pnlLayoutTop.Controls.Add(this.descriptionLabel);
            this.pnlLayoutTop.Controls.Add(this.descriptionTextBox);
            this.pnlLayoutTop.Controls.Add(this.chkRecordBodyLocation);
            this.pnlLayoutTop.Size = new System.Drawing.Size(680, 160);
            this.pnlLayoutTop.TabIndex = 0;
            this.pnlLayoutTop.Controls.SetChildIndex(this.chkRecordBodyLocation, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionTextBox, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.dtoStart, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.dtoEndDate, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.medPassSelectionComboBox1, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this._lblAdminister, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.reviewOrderControl, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.vitalDataToCollectControl, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this._lblRecord, 0);
            this.pnlLayoutTop.Controls.SetChildIndex(this.picSiteLocation, 0);
            // 
            // pnlLayoutTopExtra
            // 
            this.pnlLayoutTopExtra.Controls.Add(this.txtAlertMinutes);
            this.pnlLayoutTopExtra.Controls.Add(this.performedByControl);
            this.pnlLayoutTopExtra.Controls.Add(this.dtOriginDate);
            this.pnlLayoutTopExtra.Controls.Add(this.chkAlertTime);
            this.pnlLayoutTopExtra.Controls.Add(this.chkPrintOnPO);
            this.pnlLayoutTopExtra.Controls.Add(this.lblPrescriber);
            this.pnlLayoutTopExtra.Controls.Add(this.ctlPrescriberName);
            this.pnlLayoutTopExtra.Controls.Add(this.label3);
            this.pnlLayoutTopExtra.Controls.Add(this.chkbxRequireSecondSignature);
            this.pnlLayoutTopExtra.Location = new System.Drawing.Point(0, 194);
            this.pnlLayoutTopExtra.Size = new System.Drawing.Size(680, 76);
            this.pnlLayoutTopExtra.TabIndex = 1;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(5, 8);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(54, 13);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Vital Sign:";
            // 
            // vitalSignTreatmentBindingSource
            // 
            this.vitalSignTreatmentBindingSource.DataSource = typeof(Objects.Business.VitalSignTreatment);
            this.bindingSourceRefresh1.SetReadValuesOnChange(this.vitalSignTreatmentBindingSource, true);
            this.vitalSignTreatmentBindingSource.CurrentItemChanged += new System.EventHandler(this.vitalSignTreatmentBindingSource_CurrentItemChanged);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.vitalSignTreatmentBindingSource, "Description", true));
            this.descriptionTextBox.Location = new System.Drawing.Point(65, 5);
            this.descriptionTextBox.MaxLength = 250;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(380, 20);
            this.descriptionTextBox.TabIndex = 0;
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // chkRecordBodyLocation
            // 
            this.chkRecordBodyLocation.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.vitalSignTreatmentBindingSource, "RecordBodyLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkRecordBodyLocation.Location = new System.Drawing.Point(22, 33);
            this.chkRecordBodyLocation.Name = "chkRecordBodyLocation";
            this.chkRecordBodyLocation.Size = new System.Drawing.Size(160, 20);
            this.chkRecordBodyLocation.TabIndex = 2;
            this.chkRecordBodyLocation.Text = "Note Injection (or other) Site";
            this.chkRecordBodyLocation.CheckedChanged += new System.EventHandler(this.chkRecordBodyLocation_CheckedChanged);
            // 
            // dtoEndDate
            // 
            this.dtoEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoEndDate.BackColor = System.Drawing.Color.White;
            this.dtoEndDate.DataEntryType = Simple.DateTimeOverridePicker.EntryType.EndDate;
            this.dtoEndDate.IsOverridden = false;
            this.dtoEndDate.Location = new System.Drawing.Point(445, 66);
            this.dtoEndDate.Name = "dtoEndDate";
            this.dtoEndDate.ObjectWrapper = null;
            this.dtoEndDate.OriginalValue = new System.DateTime(2016, 7, 22, 21, 49, 21, 730);
            this.dtoEndDate.OverrideValue = new System.DateTime(2016, 7, 22, 21, 49, 21, 730);
            this.dtoEndDate.Size = new System.Drawing.Size(230, 32);
            this.dtoEndDate.TabIndex = 5;
            this.dtoEndDate.TimePartVisible = true;
            // 
            // dtoStart
            // 
            this.dtoStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtoStart.BackColor = System.Drawing.Color.White;
            this.dtoStart.DataEntryType = Simple.DateTimeOverridePicker.EntryType.StartDate;
            this.dtoStart.IsOverridden = false;
            this.dtoStart.Location = new System.Drawing.Point(445, 33);
            this.dtoStart.Name = "dtoStart";
            this.dtoStart.ObjectWrapper = null;
            this.dtoStart.OriginalValue = new System.DateTime(2016, 7, 22, 21, 49, 21, 732);
            this.dtoStart.OverrideValue = new System.DateTime(2016, 7, 22, 21, 49, 21, 733);
            this.dtoStart.Size = new System.Drawing.Size(230, 32);
            this.dtoStart.TabIndex = 4;
            this.dtoStart.TimePartVisible = true;
            // 
            // _lblAdminister
            // 
            this._lblAdminister.AutoSize = true;
            this._lblAdminister.Location = new System.Drawing.Point(237, 124);
            this._lblAdminister.Name = "_lblAdminister";
            this._lblAdminister.Size = new System.Drawing.Size(69, 13);
            this._lblAdminister.TabIndex = 0;
            this._lblAdminister.Text = "Administer in:";
            // 
            // medPassSelectionComboBox1
            // 
            this.medPassSelectionComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.medPassSelectionComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("MedPassCode", this.vitalSignTreatmentBindingSource, "PassTypeCode", true));
            this.medPassSelectionComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.medPassSelectionComboBox1.FormattingEnabled = true;
            this.medPassSelectionComboBox1.Location = new System.Drawing.Point(312, 120);
            this.medPassSelectionComboBox1.MedPassCode = "M";
            this.medPassSelectionComboBox1.Name = "medPassSelectionComboBox1";
            this.medPassSelectionComboBox1.Size = new System.Drawing.Size(118, 21);
            this.medPassSelectionComboBox1.TabIndex = 3;
            // 
            // reviewOrderControl
            // 
            this.reviewOrderControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reviewOrderControl.CheckTreatment = null;
            this.reviewOrderControl.Location = new System.Drawing.Point(447, 130);
            this.reviewOrderControl.Name = "reviewOrderControl";
            this.reviewOrderControl.SelectedALC = null;
            this.reviewOrderControl.Size = new System.Drawing.Size(228, 25);
            this.reviewOrderControl.TabIndex = 6;
            this.reviewOrderControl.OnTreatmentNeedToSave += new ReviewOrderControlcs.OnTreatmentNeedToSaveDelegate(this.OnReviewOrderControlTreatmentNeedToSave);
            this.reviewOrderControl.OnFocusEndDateOverride += new System.EventHandler(this.OnReviewOrderControlFocusEndDateOverride);
            this.reviewOrderControl.OnEnableEditMode += new System.EventHandler(this.OnReviewOrderControlEnableEditMode);
            this.reviewOrderControl.OnTreatmentReviewStatusChanged += new TreatmentReviewStatusChanged(this.OnTreatmentReviewStatusChanged);
            // 
            // vitalDataToCollectControl
            // 
            this.vitalDataToCollectControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vitalDataToCollectControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.vitalDataToCollectControl.HideCheckBox = true;
            this.vitalDataToCollectControl.Location = new System.Drawing.Point(509, 7);
            this.vitalDataToCollectControl.Name = "vitalDataToCollectControl";
            this.vitalDataToCollectControl.Size = new System.Drawing.Size(162, 20);
            this.vitalDataToCollectControl.TabIndex = 1;
            this.vitalDataToCollectControl.VitalsToObject = null;
            // 
            // chkAlertTime
            // 
            this.chkAlertTime.AutoSize = true;
            this.chkAlertTime.Location = new System.Drawing.Point(22, 56);
            this.chkAlertTime.Name = "chkAlertTime";
            this.chkAlertTime.Size = new System.Drawing.Size(174, 17);
            this.chkAlertTime.TabIndex = 2;
            this.chkAlertTime.Text = "Change Alert to             minutes";
            this.chkAlertTime.UseVisualStyleBackColor = true;
            this.chkAlertTime.CheckedChanged += new System.EventHandler(this.chkAlertTime_CheckedChanged);
            // 
            // chkPrintOnPO
            // 
            this.chkPrintOnPO.AutoSize = true;
            this.chkPrintOnPO.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.vitalSignTreatmentBindingSource, "PrintOnPO", true));
            this.chkPrintOnPO.Location = new System.Drawing.Point(22, 33);
            this.chkPrintOnPO.Name = "chkPrintOnPO";
            this.chkPrintOnPO.Size = new System.Drawing.Size(80, 17);
            this.chkPrintOnPO.TabIndex = 1;
            this.chkPrintOnPO.Text = "Print on PO";
            this.chkPrintOnPO.UseVisualStyleBackColor = true;
            // 
            // txtAlertMinutes
            // 
            this.txtAlertMinutes.Enabled = false;
            this.txtAlertMinutes.Location = new System.Drawing.Point(118, 51);
            this.txtAlertMinutes.Name = "txtAlertMinutes";
            this.txtAlertMinutes.Size = new System.Drawing.Size(28, 20);
            this.txtAlertMinutes.TabIndex = 3;
            this.txtAlertMinutes.Text = "60";
            // 
            // performedByControl
            // 
            this.performedByControl.DataBindings.Add(new System.Windows.Forms.Binding("RestrictedRoleList", this.vitalSignTreatmentBindingSource, "RestrictedRoleList", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, string.Empty));
            this.performedByControl.Location = new System.Drawing.Point(22, 7);
            this.performedByControl.Name = "performedByControl1";
            this.performedByControl.Size = new System.Drawing.Size(221, 20);
            this.performedByControl.TabIndex = 0;
            // 
            // lblPrescriber
            // 
            this.lblPrescriber.AutoSize = true;
            this.lblPrescriber.Location = new System.Drawing.Point(252, 11);
            this.lblPrescriber.Name = "label5";
            this.lblPrescriber.Size = new System.Drawing.Size(54, 13);
            this.lblPrescriber.TabIndex = 54;
            this.lblPrescriber.Text = "Prescriber";
            // 
            // ctlPrescriberName
            // 
            this.ctlPrescriberName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ctlPrescriberName.DataBindings.Add(new System.Windows.Forms.Binding("Physician", this.vitalSignTreatmentBindingSource, "PrescriberIdentity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ctlPrescriberName.Location = new System.Drawing.Point(312, 7);
            this.ctlPrescriberName.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ctlPrescriberName.Name = "ctlPrescriberName";
            this.ctlPrescriberName.Physician = ((DortaRex.GalsaNex.Objects.Business.PhysicianIdentity)(resources.GetObject("ctlPrescriberName.Physician")));
            this.ctlPrescriberName.Size = new System.Drawing.Size(118, 22);
            this.ctlPrescriberName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(465, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 53;
            this.label3.Text = "Origin. Date";
            // 
            // dtOriginDate
            // 
            this.dtOriginDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // FormattingEnabled again: Mono's Binding constructor drops it (a new order without the date then threw).
            this.dtOriginDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.vitalSignTreatmentBindingSource, "OriginDate", true) { FormattingEnabled = true });
            this.dtOriginDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOriginDate.Location = new System.Drawing.Point(558, 8);
            this.dtOriginDate.Name = "dtOriginDate";
            this.dtOriginDate.ShowCheckBox = true;
            this.dtOriginDate.Size = new System.Drawing.Size(116, 20);
            this.dtOriginDate.TabIndex = 5;
            this.dtOriginDate.ValueChanged += new System.EventHandler(this.dtNullableDate_ValueChanged);
            this.dtOriginDate.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dtNullableDate_ValueChanged);
            this.dtOriginDate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NullableDateBox_KeyUp);
            // 
            // _lblRecord
            // 
            this._lblRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblRecord.AutoSize = true;
            this._lblRecord.Location = new System.Drawing.Point(451, 10);
            this._lblRecord.Name = "_lblRecord";
            this._lblRecord.Size = new System.Drawing.Size(48, 13);
            this._lblRecord.TabIndex = 8;
            this._lblRecord.Text = "Record: ";
            // 
            // chkbxRequireSecondSignature
            // 
            this.chkbxRequireSecondSignature.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxRequireSecondSignature.AutoSize = true;
            this.chkbxRequireSecondSignature.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.vitalSignTreatmentBindingSource, "RequireSecondSignature", true));
            this.chkbxRequireSecondSignature.Location = new System.Drawing.Point(468, 51);
            this.chkbxRequireSecondSignature.Name = "chkbxRequireSecondSignature";
            this.chkbxRequireSecondSignature.Size = new System.Drawing.Size(151, 17);
            this.chkbxRequireSecondSignature.TabIndex = 64;
            this.chkbxRequireSecondSignature.Text = "Require Second Signature";
            this.chkbxRequireSecondSignature.UseVisualStyleBackColor = true;
            // 
            // picSiteLocation
            // 
            this.picSiteLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSiteLocation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSiteLocation.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_crosshairs;
            this.picSiteLocation.Location = new System.Drawing.Point(180, 31);
            this.picSiteLocation.Name = "picSiteLocation";
            this.picSiteLocation.Size = new System.Drawing.Size(18, 18);
            this.picSiteLocation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSiteLocation.TabIndex = 52;
            this.picSiteLocation.TabStop = false;
            this.ttMain.SetToolTip(this.picSiteLocation, "Define site rotation...");
            this.picSiteLocation.Visible = false;
            this.picSiteLocation.Click += new System.EventHandler(this.picSiteLocation_Click);
            // 
            // VitalSignTreatmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "VitalSignTreatmentControl";
            this.Size = new System.Drawing.Size(680, 372);
            this.Load += new System.EventHandler(this.PatientVitalSignTreatmentControl_Load);
            this.pnlLayoutTop.ResumeLayout(false);
            this.pnlLayoutTop.PerformLayout();
            this.pnlLayoutTopExtra.ResumeLayout(false);
            this.pnlLayoutTopExtra.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vitalSignTreatmentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSiteLocation)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
