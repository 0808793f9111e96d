/*
 * Edits a medication order. The Treatment setter binds a MedicationTreatment to the designer's
 * binding sources. It then sets each control's enabled and visible state from edit rights,
 * facility features and order flags. It also loads the dates, alert, wait, category and PRN dosage
 * controls that are not data-bound. Change handlers keep dependent controls in step while the user
 * edits, and PRN min/max values are written straight into the order or its current split. Before a
 * save, OnBeforeTreatmentSaved checks the entries, may show a drug interaction dialog, and copies
 * the unbound control states back into nullable fields. Handlers registered in the constructor can
 * also cancel the save for self-administer changes and new-med witnessing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple.Classes;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Controls.Assessments;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class MedicationTreatmentControl : DortaRex.GalsaNex.Controls.BaseControls.PatientTreatmentBase
    {
        /// <summary>
        /// Self-administer flag as it was when the order was last bound or saved;
        /// SaveSelfAdministered compares against it to tell whether the user switched it.
        /// </summary>
        private bool _prevSelfAdministerValue;
        /// <summary>
        /// Unit list fetched once per control instance and shared by both unit drop-downs, so
        /// BindUnitsOfMeasureList can detect by reference that they are already bound.
        /// </summary>
        private UnitOfMeasureList _unitOfMeasureList;
        /// <summary>
        /// Static, so the background cache preload in OnLoad runs once for all instances in the
        /// process, not once per control.
        /// </summary>
        private static bool _backgroundLoadDone;

        public event EventHandler SupplierChanged;

        public MedicationTreatment Treatment
        {
            get { return (MedicationTreatment)BaseTreatment; }
            // Any value that is not a MedicationTreatment, null included, skips the block and
            // leaves the control disabled. The early return still runs the finally, so layout
            // resumes and _loading is cleared on every path. _loading is set only after
            // BaseTreatment is assigned, so handlers fired by that assignment itself still see the
            // previous flag.
            set
            {
                try
                {
                    SuspendLayout();
                    BaseTreatment = value;
                    _loading = true;
                    if (BaseTreatment is MedicationTreatment)
                    {
                        Enabled = true;
                        // Data-changed events stay off while the bindings and setup writes below
                        // run, and are turned back on once the edit state has been applied.
                        RaiseDataChangedEvents = false;
                        cycleTypeComboBox1.Visible = _lblCycleType.Visible = false;
                        // The cycle type row is hidden, so the hazard level label and box move up
                        // into its slot.
                        lblHazardLevel.Top = _lblCycleType.Top;
                        cboHazardLevel.Top = cycleTypeComboBox1.Top;
                        medicationTreatmentBindingSource.DataSource = Treatment;
                        errorProvider1.DataSource = medicationTreatmentBindingSource;
                        TreatmentSchedules = Treatment.TreatmentSchedule;
                        // Both pickers get the same wrapper instance, so CardGuidWasChanged only
                        // needs to update one of them.
                        dtoStart.ObjectWrapper = dtoEndDate.ObjectWrapper = new TreatmentDatesWrapper(Treatment, CartGuid);
                        BindUnitsOfMeasureList();
                        _lblAdminister.Visible = medPassSelectionComboBox1.Visible = SelectedALC.SepTreatments;
                        reviewOrderControl.SelectedALC = _alc;
                        reviewOrderControl.Treatment = Treatment;
                        reviewOrderControl.CheckTreatment = CheckTreatmentValidToSave;
                        reviewOrderControl.PromptDisposition = PromptForMedDisposition;
                        reviewOrderControl.PromptReceiveMeds = PromptReceiveMeds;
                        if (CanEdit)
                        {
                            txtDrugNameLookup.SetTextBoxEnabled(BaseTreatment.IsManual || string.IsNullOrEmpty(BaseTreatment.Description) || BaseTreatment.IsTitleEditable);
                            // && binds tighter than ||: the form list is editable for a manual
                            // order that is not locked, or whenever the order has no form yet.
                            unitOfMeasureListRadComboBox.Enabled = BaseTreatment.IsManual && !BaseTreatment.IsLocked || string.IsNullOrEmpty(Treatment.DrugForm);
                            txtDiagnosis.Enabled = txtEquivalent.Enabled = true;
                            medPassSelectionComboBox1.Enabled = true;
                        }
                        else
                        {
                            txtDrugNameLookup.SetTextBoxEnabled(false);
                            SetTextBoxEnabled(DrugStrengthTextBox, false, false);
                            unitOfMeasureListRadComboBox.Enabled = false;
                            SetTextBoxEnabled(txtDiagnosis, false, false);
                            SetTextBoxEnabled(txtEquivalent, false, false);
                            medPassSelectionComboBox1.Enabled = false;
                        }
                        // Under Ohio restrictions only manual orders may change the controlled
                        // flag; elsewhere edit rights alone decide.
                        IsControlledCheckBox.Enabled = CanEdit && (!EnvironmentInfo.EnforceOhioRestrictions || BaseTreatment.IsManual);
                        UpdateUnits(Treatment.GiveUnits);
                        // The units box stays editable while it is empty, even on a locked order,
                        // so missing units can still be filled in.
                        cbUnits.Enabled = string.IsNullOrWhiteSpace(cbUnits.Text) || !Treatment.IsLocked;
                        dtoStart.Enabled = supplierComboBox1.Enabled = CanEdit;
                        dtoEndDate.Enabled = CanEdit && CanEditEndDate;
                        RaiseDataChangedEvents = true;
                        barcodeListControl1.Treatment = BaseTreatment;
                        // This later assignment decides the supplier box's final state: it is
                        // editable only with edit rights and the inventory feature.
                        supplierComboBox1.Enabled = CanEdit && EnvironmentInfo.FeatureList.Inventory;
                        barcodeListControl1.Visible = !IsTemplateOrder;
                        barcodeListControl1.Enabled = CanEdit;
                        dtoStart.Visible = dtoEndDate.Visible = !IsTemplateOrder;
                        ctlPrescriberName.Visible = _lblPrescriber.Visible = !IsTemplateOrder;
                        SetVisibilityForInventoryControls(Treatment.TrackInventory);
                        if (EnvironmentInfo.FeatureList.VitalsWithMed)
                        {
                            vitalDataToCollectControl.VitalsToObject = Treatment;
                        }
                        vitalDataToCollectControl.ChartingToObject = Treatment;
                        _prevSelfAdministerValue = Treatment.SelfAdminister;
                        // The third argument is the date a box shows when the stored value is
                        // null: today here, one year ahead for the expiry below.
                        SetupNullableDateBox(dtOriginDate, Treatment.OriginDate, DateTime.Today);
                        SetupNullableDateBox(dtExpireDate, Treatment.ExpirationDate, DateTime.Today.AddYears(1));
                        SetupNullableDateBox(dtLastPrescribed, Treatment.LastPrescribedDate, DateTime.Today);
                        // These check boxes are not bound; each starts checked only when its
                        // nullable field has a value. OnBeforeTreatmentSaved turns them back into
                        // null or a value.
                        chkMedCategories.Checked = Treatment.DrugCategoryMask.HasValue;
                        chkAlertTime.Checked = Treatment.ShowAlertMinutes.HasValue;
                        chkLimitAdmin.Checked = Treatment.MinimumWaitHours.HasValue;
                        // With no per-order alert minutes, the facility's default reminder minutes
                        // are shown.
                        txtAlertMinutes.Text = (BaseTreatment.ShowAlertMinutes ?? SelectedALC.DefaultReminderMinutes).ToString();
                        // A stored zero counts as no limit: for 0 the box is unchecked and the
                        // text reads "0". For 2.5 it is checked and the "0.#####" format shows
                        // "2.5".
                        chkMax24HourDosage.Checked = Treatment.Max24HourDosage.HasValue && Treatment.Max24HourDosage.Value > 0m;
                        txtMax24HourDosage.Text = Treatment.Max24HourDosage.GetValueOrDefault().ToString("0.#####");
                        // Visibility of the PRN-only and non-PRN options is applied before the PRN
                        // check boxes are loaded.
                        OnPRNStatusChanged();
                        if (Treatment.PRN)
                        {
                            chkDisableFollowup.Checked = Treatment.DisableFollowup.GetValueOrDefault();
                            chkDisableReason.Checked = Treatment.DisableReason.GetValueOrDefault();
                        }
                        SetPRNDosageValue(Treatment.GiveUnits);
                        // A new order switches the lookup to the pharmacy formulary once, for
                        // facilities that use order requests. Setting UseFormulary keeps later
                        // rebinds from repeating the pharmacy fetch.
                        if (SelectedALC.EnableOrderRequests && BaseTreatment.IsNew && !txtDrugNameLookup.UseFormulary)
                        {
                            Pharmacy pharmacy = OrganizationBase.Get<Pharmacy>(SelectedALC.PharmacyId);
                            txtDrugNameLookup.PharmacyGuid = pharmacy.OrganizationGUID;
                            txtDrugNameLookup.UseFormulary = true;
                        }
                        CheckSlidingScaleInSplits();
                        ttMain.SetToolTip(picSiteLocation, BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
                        // Staff restrictions stay visible when a role list is already stored, even
                        // for a self-administered order.
                        chkPerformedBy.Visible = !string.IsNullOrEmpty(Treatment.RestrictedRoleList) || !Treatment.SelfAdminister;
                        // The ICD-10 code appears only as a tooltip on the diagnosis box; with no
                        // code the tooltip is cleared.
                        ttMain.SetToolTip(txtDiagnosis, string.IsNullOrWhiteSpace(Treatment.DiagnosisCode) ? "" : "ICD - 10: " + Treatment.DiagnosisCode);
                        return;
                    }
                    Enabled = false;
                }
                finally
                {
                    ResumeLayout();
                    _loading = false;
                }
            }
        }

        public MedicationTreatmentControl()
        {
            InitializeComponent();
            // The role picker is initialised only at run time, with every role type, for users
            // holding the record-medications right.
            if (!BaseControls.Base.InDesignMode(this))
            {
                chkPerformedBy.Init(DortaRex.GalsaNex.Objects.Business.FuncRoles.FuncRoleType.All,
                    global::GalsaNex.Security.SecurityRight.RecordMedications,
                    new OrganizationInfoForRoles(SelectedALC));
            }
            // No order is bound yet at this point, so the control starts disabled.
            Enabled = Treatment != null;
            trackInventoryCheckBox.Visible = InventoryEnabled;
            txtDrugNameLookup.DropdownEnabled = EnvironmentInfo.FeatureList.DrugDatabase;
            BeforeTreatmentSaved += (sender, args) =>
            {
                // || short-circuits, so when the self-administer dialog is cancelled the witness
                // login is not shown. Either failing cancels the save.
                args.Cancel = !SaveSelfAdministered() || !CheckWitnessForNewMed();
            };
            chkbxRequireSecondSignature.Visible = ShowSecondSigCheckbox;
            UpdateExtraPanelHeight();
            FillHazardList();
            SetupVisibilityAndPositionForHazard();
            // The required-field checks are lambdas, so they read whichever Treatment is bound
            // when validation runs. Source needs a GUID that is set and not Guid.Empty.
            _requiredFieldsValidating[RequiredFieldsForOrder.Diagnosis] = () => !string.IsNullOrWhiteSpace(Treatment.Diagnosis);
            _requiredFieldsValidating[RequiredFieldsForOrder.Prescriber] = () => !string.IsNullOrWhiteSpace(Treatment.PrescriberName);
            _requiredFieldsValidating[RequiredFieldsForOrder.Source] = () => Treatment.SupplierGUID.HasValue && Treatment.SupplierGUID.Value != Guid.Empty;
            _requiredFieldsValidating[RequiredFieldsForOrder.Route] = () => Treatment.RouteCode.HasValue;
            // The dosage boxes are hooked here, so their handlers write typed values into the
            // order or split.
            numMaxDosage.ValueChanged += NumMaxDosage_ValueChanged;
            numMinDosage.ValueChanged += NumMinDosage_ValueChanged;
        }

        public MedicationTreatmentControl(MedicationTreatment treatment) : this()
        {
            Treatment = treatment;
        }

        protected override Label TitleLabel
        {
            get { return descriptionLabel; }
        }

        protected override Control TitleControl
        {
            get { return txtDrugNameLookup; }
        }

        /// <summary>
        /// The end-date wrapper is the same object the start picker holds, so one update covers
        /// both.
        /// </summary>
        protected override void CardGuidWasChanged()
        {
            if (dtoEndDate.ObjectWrapper != null)
            {
                dtoEndDate.ObjectWrapper.CartGuid = CartGuid;
            }
        }

        /// <summary>
        /// Picks the PRN range from the unsplit order when it is PRN, or from the current split
        /// when that split is PRN; otherwise both boxes show 0. A null stored value also shows as
        /// 0. Setting the boxes fires the ValueChanged handlers, which write back only when the
        /// value differs, so a reload changes nothing.
        /// </summary>
        private void SetPRNDosageValue(string givenUnits)
        {
            decimal minDosage = 0m;
            decimal maxDosage = 0m;
            if (Treatment.PRN && !Treatment.IsSplitted)
            {
                minDosage = Treatment.MinPRNDosage.GetValueOrDefault();
                maxDosage = Treatment.MaxPRNDosage.GetValueOrDefault();
            }
            else if (Treatment.IsSplitted && CurrentSplit != null && CurrentSplit.PRN)
            {
                minDosage = CurrentSplit.MinPRNDosage.GetValueOrDefault();
                maxDosage = CurrentSplit.MaxPRNDosage.GetValueOrDefault();
            }
            numMinDosage.Value = minDosage;
            numMaxDosage.Value = maxDosage;
            lblForm1.Text = lblForm2.Text = givenUnits;
        }

        /// <summary>
        /// A new current split has its own PRN range, so the boxes are reloaded from it.
        /// </summary>
        protected override void OnSplitChanged(Guid splitGuid)
        {
            base.OnSplitChanged(splitGuid);
            SetPRNDosageValue(Treatment.GiveUnits);
        }

        protected override void OnSplitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnSplitPropertyChanged(sender, e);
            CheckSlidingScaleInSplits();
        }

        /// <summary>
        /// When any split is marked sliding scale, the order-level box is locked. With no split
        /// list it stays editable.
        /// </summary>
        private void CheckSlidingScaleInSplits()
        {
            TreatmentSplits splits = Treatment.TreatmentSplits;
            bool hasSlidingScaleSplit = splits != null && splits.Any(x => x.IsSlidingScale);
            chkSlidingScale.Enabled = !hasSlidingScaleSplit;
        }

        /// <summary>
        /// Options for PRN splits and the fixed alert-time row are mutually exclusive: one set
        /// shows when PRN splits exist, the other when they do not. The 24-hour limit text shows
        /// only when its box is also checked.
        /// </summary>
        protected override void OnPRNStatusChanged()
        {
            txtMinTime.Visible = _lblHours.Visible = chkLimitAdmin.Checked;
            chkDisableFollowup.Visible = HasPRNSplits;
            chkDisableReason.Visible = HasPRNSplits;
            chkRecordNonPharmInterventions.Visible = HasPRNSplits && EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.EnableNonPharmInterventions;
            chkAlertTime.Visible = !HasPRNSplits;
            txtAlertMinutes.Visible = !HasPRNSplits;
            lblMinutes.Visible = chkAlertTime.Visible;
            chkRequireFollowUpResult.Visible = !Treatment.PRN;
            chkMax24HourDosage.Visible = HasPRNSplits;
            txtMax24HourDosage.Visible = HasPRNSplits && chkMax24HourDosage.Checked;
            SetFolloUpVisibility();
            SetPRNDosageVisibility();
        }

        private void SetPRNDosageVisibility()
        {
            // Same case split as SetPRNDosageValue: (PRN and not split) or (split, current split
            // present and PRN).
            bool visible = Treatment.PRN && !Treatment.IsSplitted || Treatment.IsSplitted && CurrentSplit != null && CurrentSplit.PRN;
            lblMaxDosage.Visible = lblMinDosage.Visible = numMaxDosage.Visible = numMinDosage.Visible = lblForm1.Visible = lblForm2.Visible = visible;
        }

        private void SetFolloUpVisibility()
        {
            // Follow-up time is shown for PRN splits, or when the non-PRN require-result box is
            // both visible and checked.
            _lblFollowup.Visible = HasPRNSplits || chkRequireFollowUpResult.Visible && chkRequireFollowUpResult.Checked;
            cboFollowUpTime.Visible = _lblFollowup.Visible;
        }

        /// <summary>
        /// Checks run in order and the first failure shows a message and cancels; only after all
        /// pass are control states copied into the order and the base handler called. The base
        /// therefore sees the normalised values.
        /// </summary>
        protected override void OnBeforeTreatmentSaved(ref bool cancel)
        {
            // Inventory tracking needs units. Without tracking, any units are dropped from the
            // order.
            if (trackInventoryCheckBox.Checked)
            {
                if (string.IsNullOrEmpty(Treatment.GiveUnits))
                {
                    MessageBoxOK.ShowMessageBox("No Form/Units", "You should specify Form/Units when want to use Track Inventory option.", ParentForm, MessageBoxIcon.Asterisk);
                    cancel = true;
                    return;
                }
            }
            else
            {
                Treatment.GiveUnits = null;
            }
            // For example min 3 and max 2 cancels; equal values are accepted.
            if (Treatment.PRN && numMinDosage.Value > numMaxDosage.Value)
            {
                MessageBoxOK.ShowMessageBox("PRN Dosage", "Min dosage should be less than Max dosage.", ParentForm, MessageBoxIcon.Asterisk);
                cancel = true;
                return;
            }
            // When the alert box is unchecked the text is not parsed, and ShowAlertMinutes becomes
            // null below rather than 0.
            int alertMinutes = 0;
            if (chkAlertTime.Checked && !int.TryParse(txtAlertMinutes.Text, out alertMinutes))
            {
                MessageBoxOK.ShowMessageBox("Alert Time", "Alert minutes should be a whole number.", ParentForm, MessageBoxIcon.Asterisk);
                cancel = true;
                return;
            }
            // The interaction check runs only for new, non-template orders of type "M", when both
            // the facility and the feature list enable it. A lookup error or no findings lets the
            // save go on; otherwise the save goes on only if the user confirms with OK.
            if (!IsTemplateOrder && SelectedALC.EnableDrugInteractionCheck && EnvironmentInfo.FeatureList.DrugInteraction && Treatment.IsNew && Treatment.OrderTypeCode == "M")
            {
                DrugInteraction interaction = GetDrugInteractionWarnings.GetData(Treatment);
                if (interaction != null && interaction.Error == null)
                {
                    if (interaction.Interactions.Count > 0 || interaction.DrugNamesNotCompared.Length != 0)
                    {
                        using (DrugInteractionWarningDialog dialog = new DrugInteractionWarningDialog(true))
                        {
                            dialog.ReadOnly = false;
                            if (dialog.ShowDialog(ParentForm, interaction) != DialogResult.OK)
                            {
                                cancel = true;
                                return;
                            }
                        }
                    }
                }
            }
            // An unchecked date box stores null; a checked one stores the picker's date.
            Treatment.OriginDate = dtOriginDate.Checked ? dtOriginDate.Value : (DateTime?)null;
            Treatment.ExpirationDate = dtExpireDate.Checked ? dtExpireDate.Value : (DateTime?)null;
            Treatment.LastPrescribedDate = dtLastPrescribed.Checked ? dtLastPrescribed.Value : (DateTime?)null;
            // Unchecking the category override clears the mask; keeping it checked keeps whatever
            // mask is already on the order.
            Treatment.DrugCategoryMask = chkMedCategories.Checked ? Treatment.DrugCategoryMask : null;
            Treatment.ShowAlertMinutes = chkAlertTime.Checked ? alertMinutes : (int?)null;
            // These PRN-only settings are cleared when the order has no PRN splits, whatever their
            // boxes show.
            Treatment.DisableFollowup = HasPRNSplits ? chkDisableFollowup.Checked : (bool?)null;
            Treatment.DisableReason = HasPRNSplits ? chkDisableReason.Checked : (bool?)null;
            Treatment.RecordNonPharmInterventions = HasPRNSplits && Treatment.RecordNonPharmInterventions;
            Treatment.MinPRNDosage = Treatment.PRN ? numMinDosage.Value : (decimal?)null;
            Treatment.MaxPRNDosage = Treatment.PRN ? numMaxDosage.Value : (decimal?)null;
            // Without body-site recording, any stored rotation pattern is emptied.
            if (!Treatment.RecordBodyLocation)
            {
                Treatment.SiteRotationPattern = string.Empty;
            }
            if (!chkLimitAdmin.Checked)
            {
                Treatment.MinimumWaitHours = null;
            }
            // The 24-hour limit is kept only when its box is checked and PRN splits exist.
            if (!chkMax24HourDosage.Checked || !HasPRNSplits)
            {
                Treatment.Max24HourDosage = null;
            }
            base.OnBeforeTreatmentSaved(ref cancel);
        }

        public override void TryRejectOrder()
        {
            reviewOrderControl.TryRejectOrder();
        }

        public override void TryApproveOrder()
        {
            reviewOrderControl.TryApproveOrder();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The flag is set before the preload starts, so a second control loading at the same
            // time does not start another.
            if (!_backgroundLoadDone)
            {
                _backgroundLoadDone = true;
                // BeginInvoke on the delegate runs the preload on a thread-pool thread, so the
                // cache calls do not hold up the form.
                new MethodInvoker(BackGroundLoadKeyData).BeginInvoke(null, null);
            }
        }

        private void BackGroundLoadKeyData()
        {
            try
            {
                // Warms the data cache for the current facility so later drop-downs and lookups
                // find it filled. Any exception is dropped and the cache is filled on demand
                // later.
                AssistedLivingCenter alc = SelectedALC;
                if (alc != null)
                {
                    if (alc.EnablePtCenteredCare)
                    {
                        DataCache.GetCommonTexts(alc, true);
                    }
                    DataCache.GetCommonTexts(alc, true);
                    DataCache.GetALCRoles(alc);
                    DataCache.GetCommonTimes(alc);
                    DataCache.GetUnitOfMeasures(alc);
                    DataCache.GetSuppliers(alc);
                    DataCache.GetImportSettings(EnvironmentInfo.CurrentPharmacy.OrganizationGUID, alc.OrganizationGUID, alc.OrganizationId);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnTreatmentSaved(Treatment newValue)
        {
            // Rebinding the saved order resets every control, and the self-administer baseline
            // moves to the saved value.
            Treatment = (MedicationTreatment)newValue;
            if (Treatment != null)
            {
                _prevSelfAdministerValue = Treatment.SelfAdminister;
            }
        }

        private void FillHazardList()
        {
            cboHazardLevel.Items.Clear();
            // Every HazardFlag value becomes an item; the combo's Format handler shows its
            // description text.
            foreach (HazardFlag flag in Enum.GetValues(typeof(HazardFlag)))
            {
                cboHazardLevel.Items.Add(flag);
            }
        }

        private void SetupVisibilityAndPositionForHazard()
        {
            bool enableDrugHazard = false;
            // With no current facility the hazard row stays hidden.
            if (EnvironmentInfo.CurrentFacility != null)
            {
                enableDrugHazard = EnvironmentInfo.CurrentFacility.EnableDrugHazard;
            }
            lblHazardLevel.Visible = cboHazardLevel.Visible = enableDrugHazard;
        }

        /// <summary>
        /// New orders and orders whose self-administer flag is unchanged pass straight through.
        /// Switching from self-administered to staff-given opens a suspend dialog with the end time
        /// set to now; cancelling it blocks the save. Any savable suspend record is then saved,
        /// whichever way the flag moved.
        /// </summary>
        private bool SaveSelfAdministered()
        {
            if (Treatment.IsNew)
            {
                return true;
            }
            if (_prevSelfAdministerValue == Treatment.SelfAdminister)
            {
                return true;
            }
            bool result = true;
            if (!Treatment.SelfAdminister)
            {
                Treatment.LoadSelfAdministerSuspendInfo(Treatment.SelfAdminister);
                using (SupendMedicationDialog dialog = new SupendMedicationDialog())
                {
                    Treatment.SelfAdministerSuspendInfo.EndDateTime = DateTime.Now;
                    dialog.SetValues(SuspendMedControl.SuspendMode.Simple, Treatment, Treatment.SelfAdministerSuspendInfo);
                    if (dialog.ShowDialog(ParentForm) != DialogResult.OK)
                    {
                        result = false;
                    }
                }
            }
            if (result && Treatment.SelfAdministerSuspendInfo != null && Treatment.SelfAdministerSuspendInfo.IsSavable)
            {
                Treatment.SelfAdministerSuspendInfo.ApplyEdit();
                // The saved record is assigned back, so later code works on the saved copy.
                Treatment.SelfAdministerSuspendInfo = Treatment.SelfAdministerSuspendInfo.Save();
            }
            return result;
        }

        /// <summary>
        /// Only new orders, in a facility whose witness flags include new meds, need a second user
        /// to log in. A cancelled login blocks the save; success stores the witness's contact GUID
        /// on the order.
        /// </summary>
        private bool CheckWitnessForNewMed()
        {
            if (!Treatment.IsNew)
            {
                return true;
            }
            if (EnvironmentInfo.CurrentFacility == null || !EnvironmentInfo.CurrentFacility.RequireWitnessFlag.HasFlag(DortaRex.GalsaNex.Objects.Business.MedicationActivity.RequireWitness.NewMed))
            {
                return true;
            }
            bool requirePhysicalId = EnvironmentInfo.CurrentFacility.RequirePhysicalID;
            using (AccessLoginDialog loginDialog = new AccessLoginDialog(false, true, requirePhysicalId))
            {
                if (loginDialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                UserIdentity witness = loginDialog.LoggedInUser;
                Treatment.WitnessGuid = witness.ContactGUID;
                return true;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The top panel takes edit rights into account, so a read-only order stays locked even
            // when the control is enabled.
            pnlLayoutTop.Enabled = Enabled && CanEdit;
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Binds both unit drop-downs to the cached list. The reference checks make repeated
        /// Treatment sets skip rebinding, and clearing before adding means each box never holds
        /// more than one Text binding.
        /// </summary>
        private void BindUnitsOfMeasureList()
        {
            if (_unitOfMeasureList == null)
            {
                _unitOfMeasureList = DataCache.GetUnitOfMeasures(SelectedALC);
            }
            if (!ReferenceEquals(unitOfMeasureListBindingSource.DataSource, _unitOfMeasureList))
            {
                unitOfMeasureListBindingSource.DataSource = _unitOfMeasureList;
                unitOfMeasureListRadComboBox.DataBindings.Clear();
                unitOfMeasureListRadComboBox.DataBindings.Add(KeepPushedValue(new Binding("Text", medicationTreatmentBindingSource, "DrugForm", true, DataSourceUpdateMode.OnPropertyChanged)));
                // The list's value member is the description, so the order's form text selects the
                // matching item.
                unitOfMeasureListRadComboBox.SelectedValue = Treatment.DrugForm;
            }
            if (!ReferenceEquals(unitsBindingSource.DataSource, _unitOfMeasureList))
            {
                unitsBindingSource.DataSource = _unitOfMeasureList;
                cbUnits.DataBindings.Clear();
                cbUnits.DataBindings.Add(KeepPushedValue(new Binding("Text", medicationTreatmentBindingSource, "GiveUnits", true, DataSourceUpdateMode.OnPropertyChanged)));
                cbUnits.SelectedValue = Treatment.GiveUnits;
            }
        }

        /// <summary>
        /// Mono's binding writes back the text it has just shown (.NET's does not): an order with no form, shown after one with a
        /// form, got the form "" from its emptied box, and a form the box shows as a list item of another case ('TABLET' from the
        /// pharmacy, 'Tablet' in the facility's units) got the item's text: changes logged (038 Revisions' 'Form'). The value
        /// pushed is written back as it was (the push ends in BindingComplete, which Mono raises with formatting enabled); an
        /// empty box is no value.
        /// </summary>
        private static Binding KeepPushedValue(Binding binding)
        {
            object pushed = null;
            bool pushing = false;
            binding.FormattingEnabled = true;
            // Format runs as the order's value is pushed into the box; it records that value and
            // marks a push in progress.
            binding.Format += (sender, e) => { pushed = e.Value; pushing = true; };
            // Only the end of a push into the control clears the mark; completions in the other
            // direction leave it set.
            binding.BindingComplete += (sender, e) => { if (e.BindingCompleteContext == BindingCompleteContext.ControlUpdate) pushing = false; };
            // During a push the recorded value is written back unchanged, so an order with no form
            // stays null instead of "". Otherwise an emptied box stores null and other text passes
            // through as typed.
            binding.Parse += (sender, e) => { if (pushing) e.Value = pushed; else if ("".Equals(e.Value)) e.Value = null; };
            return binding;
        }

        private void medicationTreatmentBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void PatientMedicationTreatmentControl_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void OnReviewOrderControlEnableEditMode(object sender, EventArgs e)
        {
        }

        private void OnReviewOrderControlFocusEndDateOverride(object sender, EventArgs e)
        {
            dtoEndDate.Focus();
        }

        /// <summary>
        /// The review control asks for a save before it acts; the ref parameter hands it the order
        /// as it stands after Save.
        /// </summary>
        private void OnReviewOrderControlTreatmentNeedToSave(ref Treatment treat)
        {
            Save();
            treat = BaseTreatment;
        }

        private void OnTreatmentReviewStatusChanged(Treatment treatment)
        {
            OnTreatmentReviewChanged(treatment);
        }

        private void picSSCalc_Click(object sender, EventArgs e)
        {
            // A calculator needs vitals to record: RecordData must be on and at least one of
            // DataToRecord or DataToRecord2 set.
            if (!Treatment.RecordData || string.IsNullOrEmpty(Treatment.DataToRecord) && string.IsNullOrEmpty(Treatment.DataToRecord2))
            {
                MessageBoxOK.ShowMessageBox("No Vital Selected", "You must specify a Vital to record before you can setup a Sliding Scale Calculator.", ParentForm, MessageBoxIcon.Asterisk);
                return;
            }
            MedicationTreatment medicationTreatment = BaseTreatment as MedicationTreatment;
            // The order's sliding-scale flag is brought in line with the box before the dialog
            // opens.
            if (medicationTreatment != null && medicationTreatment.IsSlidingScale != chkSlidingScale.Checked)
            {
                medicationTreatment.IsSlidingScale = chkSlidingScale.Checked;
            }
            CalculatorList calculators = new CalculatorList(BaseTreatment.CalculatorXML);
            using (SlidingScaleCalculatorEditDialog dialog = new SlidingScaleCalculatorEditDialog())
            {
                // The calculator XML on the order is replaced only when the dialog returns OK;
                // cancelling leaves it as it was.
                if (dialog.ShowDialog(BaseTreatment, (SlidingScaleCalculator)calculators.GetCalculatorOfType("SlidingScaleCalculator", true), ParentForm) == DialogResult.OK)
                {
                    BaseTreatment.CalculatorXML = calculators.GetXMLString();
                }
            }
        }

        private void chkSlidingScale_CheckedChanged(object sender, EventArgs e)
        {
            picSSCalc.Visible = chkSlidingScale.Checked && EnvironmentInfo.FeatureList.SSCalc;
        }

        /// <summary>
        /// Drug identity fields are always copied from the pick. Sliding scale, controlled and
        /// body-site defaults apply only to new orders, so existing settings are kept. A controlled
        /// drug also gets a computed end date.
        /// </summary>
        private void txtDrugNameLookup_DrugSelected(object sender, GetDrugInfoCommand.DrugInfo info)
        {
            if (Treatment != null)
            {
                Treatment.DrugForm = info.Form;
                Treatment.DrugStrength = info.Strength;
                Treatment.Description = info.DrugTitle;
                Treatment.DrugId = info.DrugId;
                Treatment.MdDrugId = info.MdDrugId;
                Treatment.DrugDatabase = info.DrugDatabase;
                Treatment.EquivalentName = info.EquivalentName;
                if (Treatment.IsNew)
                {
                    Treatment.IsSlidingScale = info.IsSlidingScale;
                    Treatment.IsControlled = info.IsControlled;
                    Treatment.RecordBodyLocation = info.IsRecordSite;
                    if (info.IsControlled)
                    {
                        Treatment.EndDateTime = TreatmentHelper.CalculateEndDateTime(Treatment);
                    }
                }
            }
        }

        /// <summary>
        /// Free text that matches no drug clears the drug id and the equivalent name, so no earlier
        /// drug's data stays attached.
        /// </summary>
        private void TxtDrugNameLookup_NewItemEntered(object sender, string name)
        {
            if (Treatment != null)
            {
                Treatment.Description = name;
                Treatment.DrugId = null;
                Treatment.EquivalentName = "";
            }
        }

        private void chkAlertTime_CheckedChanged(object sender, EventArgs e)
        {
            txtAlertMinutes.Enabled = chkAlertTime.Checked;
        }

        private void picInventoryLog_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                using (MedInventoryDialog dialog = new MedInventoryDialog(Treatment.GUID, Treatment.Description, Treatment.PatientGuid, Treatment.GiveUnits))
                {
                    dialog.ShowDialog(ParentForm);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void chkMedCategories_CheckedChanged(object sender, EventArgs e)
        {
            drugClassesEntry1.Visible = chkMedCategories.Checked;
            // On a user check, with no mask stored yet, a mask is seeded from the drug's
            // categories and the picker opens. Each category number sets bit 2^n: categories 0 and
            // 3 give 1 | 8 = 9. Without the drug database the picker opens with 0. A non-numeric
            // NDC parses to 0.
            if (!_loading)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    MedicationTreatment treatment = Treatment;
                    if (!treatment.DrugCategoryMask.HasValue && chkMedCategories.Checked)
                    {
                        long categoryMask = 0L;
                        if (EnvironmentInfo.FeatureList.DrugDatabase)
                        {
                            int ndc;
                            int.TryParse(treatment.NDC, out ndc);
                            foreach (int category in GetDrugCategoriesCommand.GetDrugCategories(treatment.DrugId, ndc))
                            {
                                categoryMask |= (long)Math.Pow(2d, category);
                            }
                        }
                        drugClassesEntry1.ShowPopup(categoryMask);
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void chkLimitAdmin_CheckedChanged(object sender, EventArgs e)
        {
            txtMinTime.Visible = _lblHours.Visible = chkLimitAdmin.Checked;
            // Unchecking the wait option drops the stored wait hours at once, not only at save.
            if (!chkLimitAdmin.Checked)
            {
                Treatment.MinimumWaitHours = null;
            }
        }

        private void dtNullableDate_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker picker = (DateTimePicker)sender;
            // Also each picker's MouseUp (and Space, NullableDateBox_KeyUp): Mono's raises no ValueChanged as its tick box is toggled (the native one does).
            // The picker's current value serves as the fallback date when unchecked.
            SetupNullableDateBox(picker, picker.Checked ? picker.Value : (DateTime?)null, picker.Value);
        }

        private void OnSupplierChanged(object sender, EventArgs e)
        {
            if (SupplierChanged != null)
            {
                Treatment.SupplierGUID = supplierComboBox1.SelectedGUID;
                SupplierChanged.Invoke(sender, e);
            }
        }

        private void cboHazardLevel_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ((HazardFlag)e.Value).Description();
        }

        private void chkRequireFollowUpResult_CheckedChanged(object sender, EventArgs e)
        {
            SetFolloUpVisibility();
        }

        private void picSiteLocation_Click(object sender, EventArgs e)
        {
            using (SiteRotationDlg dialog = new SiteRotationDlg())
            {
                dialog.SelectedSitesLocation = BodyLocationHelper.ParseSitesLocation(Treatment.SiteRotationPattern);
                if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    Treatment.SiteRotationPattern = BodyLocationHelper.ConvertSitesLocation(dialog.SelectedSitesLocation);
                    ttMain.SetToolTip(picSiteLocation, BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
                }
            }
        }

        private void chkRecordBodyLocation_CheckedChanged(object sender, EventArgs e)
        {
            picSiteLocation.Visible = chkRecordBodyLocation.Checked;
        }

        protected override void OnSiteRotationPatternUpdated()
        {
            ttMain.SetToolTip(picSiteLocation, BodyLocationHelper.GetTooltipFor(Treatment.SiteRotationPattern));
        }

        private void trackInventoryCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetVisibilityForInventoryControls(trackInventoryCheckBox.Checked);
            // Turning on tracking with empty units copies the drug form into the units box, so the
            // save check for missing units is met.
            if (!_loading && trackInventoryCheckBox.Checked && string.IsNullOrWhiteSpace(cbUnits.Text) && !string.IsNullOrWhiteSpace(unitOfMeasureListRadComboBox.Text))
            {
                cbUnits.Text = unitOfMeasureListRadComboBox.Text;
            }
        }

        private void SetVisibilityForInventoryControls(bool visible)
        {
            // The log icon also needs inventory tracking enabled at the facility level.
            picInventoryLog.Visible = SelectedALC.TrackInventory & visible;
            lblUnits.Visible = visible;
            cbUnits.Visible = visible;
            if (visible)
            {
                if (SelectedALC?.HideInventoryFromRoles != null)
                {
                    // The log is disabled only when every role the user holds is in the hide list.
                    // A user with no role entries also matches, since All is true for an empty
                    // set.
                    if (UserIdentity.LoggedInUser.UserWithRoleDetails.RolesDetails
                        .Where(x => x.IsRole)
                        .All(x => SelectedALC.HideInventoryFromRoles.Contains(x.RoleName)))
                    {
                        picInventoryLog.Enabled = false;
                        picInventoryLog.BackgroundImage = ControlsCommon.ConvertIconToDisabled(Properties.Resources.fa_file_text_o);
                        return;
                    }
                    picInventoryLog.Enabled = true;
                    picInventoryLog.BackgroundImage = Properties.Resources.fa_file_text_o;
                }
            }
        }

        private void cbUnits_TextChanged(object sender, EventArgs e)
        {
            // Skipped while loading, so binding the order does not rewrite units or dosage labels.
            if (!_loading)
            {
                UpdateUnits(cbUnits.Text);
                SetPRNDosageValue(cbUnits.Text);
            }
        }

        private void unitOfMeasureListRadComboBox_TextChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                string units = unitOfMeasureListRadComboBox.Text;
                // With inventory tracking on, the units box, not the form box, sets the units used
                // for the dosage labels.
                if (trackInventoryCheckBox.Checked)
                {
                    units = cbUnits.Text;
                }
                UpdateUnits(units);
                SetPRNDosageValue(units);
            }
        }

        private void NumMinDosage_ValueChanged(object sender, EventArgs e)
        {
            // Writes the box value into the unsplit PRN order or the current PRN split, using the
            // same cases as SetPRNDosageValue. In any other case the value is not stored.
            if (Treatment == null)
            {
                return;
            }
            decimal value = numMinDosage.Value;
            if (Treatment.PRN && !Treatment.IsSplitted)
            {
                if (Treatment.MinPRNDosage != value)
                {
                    Treatment.MinPRNDosage = value;
                }
            }
            else if (Treatment.IsSplitted && CurrentSplit != null && CurrentSplit.PRN)
            {
                if (CurrentSplit.MinPRNDosage != value)
                {
                    CurrentSplit.MinPRNDosage = value;
                }
            }
        }

        private void NumMaxDosage_ValueChanged(object sender, EventArgs e)
        {
            if (Treatment == null)
            {
                return;
            }
            decimal value = numMaxDosage.Value;
            if (Treatment.PRN && !Treatment.IsSplitted)
            {
                if (Treatment.MaxPRNDosage != value)
                {
                    Treatment.MaxPRNDosage = value;
                }
            }
            else if (Treatment.IsSplitted && CurrentSplit != null && CurrentSplit.PRN)
            {
                if (CurrentSplit.MaxPRNDosage != value)
                {
                    CurrentSplit.MaxPRNDosage = value;
                }
            }
        }

        private void chkMax24HourDosage_CheckedChanged(object sender, EventArgs e)
        {
            txtMax24HourDosage.Visible = chkMax24HourDosage.Checked;
        }

        private void IsControlledCheckBoxOnValidated(object sender, EventArgs e)
        {
            // For a new controlled order the end date is recalculated through the shared date
            // wrapper.
            if (IsControlledCheckBox.Checked && Treatment.IsNew)
            {
                dtoStart.ObjectWrapper.EndDate = TreatmentHelper.CalculateEndDateTime(Treatment);
            }
        }

        private void IsControlledCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Skipped while loading, so only a user's change asks for a reason.
            if (!_loading)
            {
                RequireReasonForIsControlled(IsControlledCheckBox.Checked);
            }
        }

        private void OnGivenByCheckboxStateChanged(object sender, EventArgs e)
        {
            // Layout is held while the staff-restriction row is hidden or shown, so the column is
            // laid out once. Self-administered orders hide the row and always clear its check.
            tlpAdvancedLeftColumn.SuspendLayout();
            bool isSelfAdminister = ctlGivenBy.IsSelfAdminister;
            chkPerformedBy.Visible = !isSelfAdminister;
            chkPerformedBy.Checked = false;
            tlpAdvancedLeftColumn.ResumeLayout(true);
        }
    }
}
