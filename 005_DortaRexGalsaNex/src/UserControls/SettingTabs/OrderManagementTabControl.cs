/*
 * Binds a facility's order-management settings, held on an AssistedLivingCenter, to a settings tab
 * of checkboxes, radio buttons, combo boxes and numeric fields. The constructor builds the
 * controls and fills the drug-interaction and drug-database lists. LoadSettings then copies the
 * center's values into the controls, and SaveSettings copies them back; both hand the
 * required-field and change-log flags to private helpers that unpack or pack bit flags. Between
 * the two, change handlers enable or disable dependent panels and enforce the review rules. The
 * _requireOrderReview field, set by LoadSettings, is the shared state those handlers read to lock
 * order review on.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AppUpdaterObjects;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Security;
using GalsaNexPharmacyAdmin.UserControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using ToggleState = Telerik.WinControls.Enumerations.ToggleState;

#endregion

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
    /// <summary>
    /// Settings tab built on BaseControl; InitializeComponent places all of its controls under
    /// radPanel1.
    /// </summary>
    public class OrderManagementTabControl : BaseControl
    {
        #region Constructors -------------------- 

        public OrderManagementTabControl()
        {
            // The controls must exist before InitInteractionList adds items to the two combo
            // boxes, so this call comes first.
            InitializeComponent();

            InitInteractionList();
        }
        /// <summary>
        /// Copy of the center's RequireOrderReview, taken on each LoadSettings and false until the
        /// first load. While it is true, EnableOrderReviewToggleStateChanged re-checks the enable
        /// box and OrdersReviewToggleStatesChanged re-checks Meds, so neither can be turned off.
        /// </summary>
        private bool _requireOrderReview;
        #endregion

        #region LoadSettings
        /// <summary>
        /// Copies every setting of alc into the controls. Handlers that enforce review rules are
        /// detached while their checkboxes are set, so passing states during the load, such as all
        /// three scope boxes briefly off, do not trigger corrections; they are reattached
        /// afterwards. Feature flags from EnvironmentInfo decide which groups are shown or enabled,
        /// and the last two calls fill the required-field and change-log boxes.
        /// </summary>
        public void LoadSettings(AssistedLivingCenter alc)
        {
            // Only a user with the ManageSystemConfiguration right can change the
            // acknowledgement-screen setting; other users see the loaded value but cannot edit it.
            chkDisableGatekeepr.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ManageSystemConfiguration);
            
            // Cached before the review checkbox is touched, so the lock handlers read this
            // center's value and not the one from the previous load.
            _requireOrderReview = alc.RequireOrderReview;

            // Review -----------------
            // ReSharper disable DelegateSubtraction
            Telerik.WinControls.UI.StateChangedEventHandler reviewChanged = EnableOrderReviewToggleStateChanged;
            // The designer does not wire this handler to the enable checkbox, so the += below is
            // what attaches it. Removing it first stops repeated loads from subscribing it twice
            // and keeps it from firing while IsChecked is set in the switch.
            chckbxEnableOrderReview.ToggleStateChanged -= reviewChanged;

            // Cancel loads again: the choices a level below sets no value for start as the designer's.
            rbtnReviewEnable.Checked = true;
            chkbxAutoApprove.IsChecked = false;
            // Maps the stored level onto the enable checkbox, the Enable/Required radio pair and
            // the auto-approve box. For example, ReviewRequiredTimed gives enable on, Required
            // selected and auto-approve on. NoReview keeps the Enable radio set above but disables
            // the panel. An unlisted value changes nothing beyond the resets above.
            switch (alc.LevelOfReview)
            {
                case TreatmentReview.LevelOfReview.NoReview:
                    pnlReview.Enabled = false;
                    chckbxEnableOrderReview.IsChecked = false;
                    break;
                case TreatmentReview.LevelOfReview.ReviewEnabled:
                    pnlReview.Enabled = true;
                    chckbxEnableOrderReview.IsChecked = true;
                    rbtnReviewEnable.Checked = true;
                    break;
                case TreatmentReview.LevelOfReview.ReviewRequired:
                    pnlReview.Enabled = true;
                    chckbxEnableOrderReview.IsChecked = true;
                    rbtnReviewRequired.Checked = true;
                    break;
                case TreatmentReview.LevelOfReview.ReviewRequiredTimed:
                    pnlReview.Enabled = true;
                    chckbxEnableOrderReview.IsChecked = true;
                    rbtnReviewRequired.Checked = true;

                    chkbxAutoApprove.IsChecked = true;
                    break;
                default:
                    break;
            }
            chckbxEnableOrderReview.ToggleStateChanged += reviewChanged;

            // When the pharmacy locks review, the caption gains a suffix and the lock label is
            // shown; the lock itself is enforced through _requireOrderReview.
            var text = alc.RequireOrderReview ? "(Setting locked by pharmacy)" : String.Empty;
            
            chckbxEnableOrderReview.Text = "Enable order Review " + text;
            lblReviewMedsLocked.Visible = alc.RequireOrderReview;

            Telerik.WinControls.UI.StateChangedEventHandler reviewScopeChanged = OrdersReviewToggleStatesChanged;
            
            // The designer wires OrdersReviewToggleStatesChanged to all three scope boxes.
            // Detaching it here means that setting them one by one cannot trigger its rule that
            // re-checks Meds.
            chkReviewMeds.ToggleStateChanged -= reviewScopeChanged;
            chkReviewVitals.ToggleStateChanged -= reviewScopeChanged;
            chkReviewTreats.ToggleStateChanged -= reviewScopeChanged;

            // ReviewScope is a bit set; each box is on when its flag bit is present.
            chkReviewTreats.IsChecked = (alc.ReviewScope & TreatmentReview.ReviewScope.Treatments) > 0;
            chkReviewVitals.IsChecked = (alc.ReviewScope & TreatmentReview.ReviewScope.Vitals) > 0;
            //Load checked meds as last so if no scope is selected (legacy data) set med to default.
            chkReviewMeds.IsChecked = ((alc.ReviewScope & TreatmentReview.ReviewScope.Medications) > 0) ||
                                      (!chkReviewTreats.IsChecked && !chkReviewVitals.IsChecked);
            
            // Reattached after all three boxes are set, so the handler sees only later user
            // changes. Example: a stored scope of Vitals alone gives Meds off, Treatments off and
            // Vitals on, while a scope with none of the three bits gives Meds on by the default
            // above.
            chkReviewMeds.ToggleStateChanged += reviewScopeChanged;
            chkReviewVitals.ToggleStateChanged += reviewScopeChanged;
            chkReviewTreats.ToggleStateChanged += reviewScopeChanged;

            chkDisableGatekeepr.IsChecked = alc.DisableGatekeeper;
            
            // The manual-entry sources are kept in the same ReviewScope bit set as the review
            // scope.
            chkEnteredManuallyByPharmacy.IsChecked = (alc.ReviewScope & TreatmentReview.ReviewScope.ManualByPharmacy) > 0;
            chkEnteredManuallyByFacilityUsers.IsChecked = (alc.ReviewScope & TreatmentReview.ReviewScope.ManualByFacility) > 0;
            // The parent box is derived from the two sources, so it must be set after them. Its
            // handler enables both sources when it turns on, and clears and disables them when it
            // turns off.
            chkFlagNewManualOrdersForReview.IsChecked = chkEnteredManuallyByPharmacy.IsChecked || chkEnteredManuallyByFacilityUsers.IsChecked;

            // With the designer's default range of 0 to 100, a stored interval outside that range
            // makes NumericUpDown throw ArgumentOutOfRangeException.
            udHours.Value = alc.AllowOrdersIntervalInHours;
            chkDisableApproveInMedPass.Checked = alc.DisableAproveInMedPass;
            chkDisableApproveInDashboard.Checked = alc.DisableAproveInDashboard;
            chkAdjustOrderStartDateToApprovalDate.Checked = alc.AdjustOrderStartDateToApprovalDate;
            // Set directly rather than left to the radio handler, which runs only when a radio's
            // Checked value actually changes.
            pnlReviewRequredTimed.Enabled = rbtnReviewRequired.Checked;

            // Order Management ------------------------
            cycleTypeImported.SelectedCode = alc.DefaultImportCycleType;
            cycleTypeManual.SelectedCode = alc.DefaultManualCycleType;
            // The two cycle-type combos and their labels are hidden, yet their values are still
            // loaded above and written back by SaveSettings, so the stored defaults survive a save
            // unchanged.
            cycleTypeImported.Visible = cycleTypeManual.Visible = false;
            _lblDefaultCycleTypeImported.Visible = false;
            _lblDefaultFacilityCycle.Visible = false;
            _lblDefaultPharmacyCycle.Visible = false;

            chkBatchReorderEnabled.Checked = alc.BatchReorderEnabled;
            // The stored enum is used as the list index, so BatchReorderCycleEnum values must
            // follow the designer's item order of Monthly, 14-Days and 28-Days. SaveSettings casts
            // the index back the same way.
            listBatchReorderCycleType.SelectedIndex = (int) alc.BatchReorderCycleType;
            chkReorderQuantityEnabled.Checked = alc.ReorderQuantityEnabled;
            // HasFlag tests each witness bit on its own, so both boxes can be on at once.
            chkDCMeds.Checked = alc.RequireWitnessFlag.HasFlag(MedicationActivity.RequireWitness.DCMed);
            chkNewMeds.Checked = alc.RequireWitnessFlag.HasFlag(MedicationActivity.RequireWitness.NewMed);
            cboDrugDatabase.SelectedKeyValue = alc.DrugDatabase;
            // The level is stored as an int but the combo is keyed by strings, so it is converted
            // to key text; only 0, 2 and 3 have items.
            cboDrugInteraction.SelectedKeyValue = alc.DrugInteractionMgmtLevel.ToString();
            chkEnableDrugInteractionChecks.Checked = alc.EnableDrugInteractionCheck;
            // Called directly to sync the label and combo enabled state, because CheckStateChanged
            // does not fire when the loaded value equals the current one.
            chkEnableDrugInteractionChecks_CheckStateChanged(null, EventArgs.Empty);
            chkNonPharmInterventions.Checked = alc.EnableNonPharmInterventions;

            // The group stays hidden unless the CycleSettings feature is on; only in that case are
            // the cycle fields loaded here and saved in SaveSettings.
            gbCycleConfiguration.Visible = false;
            if (EnvironmentInfo.FeatureList.CycleSettings)
            {
                gbCycleConfiguration.Visible = true;

                // Both radios are set from one bool, so exactly one ends checked. Their shared
                // handler then enables either the single start date or the per-cart control.
                rbtnUseSingleCylce.Checked = !alc.CyclesInfo.MultipleCycles;
                rbtnUseDifferentCycleDate.Checked = alc.CyclesInfo.MultipleCycles;
                dtpCycleStartDate.Value = alc.CyclesInfo.CycleStartDate;
                udShowNextCycleDays.Value = alc.CyclesInfo.ShowNextCycleDays;

                // The per-cart control loads its own data for this center and start date, and
                // SaveSettings has it save that data through SaveData.
                ctlCycleDatesForCarts.LoadData(alc.GetALCGuid(), alc.CyclesInfo.CycleStartDate);
            }

            // When their feature is off, the review and drug-interaction groups are disabled, not
            // hidden.
            gbReviewMeds.Enabled = EnvironmentInfo.FeatureList.MedReview;
            gbDrugInteraction.Enabled = EnvironmentInfo.FeatureList.DrugInteraction;

            LoadRequiredFieldsSettings(alc);
            LoadChangeLogReason(alc);
        }

        /// <summary>
        /// Registers the review group and the reorder group with the given FeatureGUI under their
        /// feature items; only these two groups are registered.
        /// </summary>
        internal void ApplyFeatureList(FeatureGUI featureGUI1)
        {
            featureGUI1.AddControl(gbReviewMeds, FeatureItemEnum.MedReview);
            featureGUI1.AddControl(grpReordering, FeatureItemEnum.Reordering);
        }

        #region LoadRequiredFieldsSettings
        /// <summary>
        /// Unpacks the required-field flags: each box is on when its bit is set in the stored
        /// value. SaveRequiredFieldsSettings packs them back.
        /// </summary>
        private void LoadRequiredFieldsSettings(AssistedLivingCenter alc)
        {
            var fields = alc.RequiredFieldsForOrder;

            // Masking and then comparing with the flag tests that one bit alone, so other bits in
            // the value do not affect this box.
            chkDiagnosisRequired.Checked = (fields & RequiredFieldsForOrder.Diagnosis) == RequiredFieldsForOrder.Diagnosis;
            chkPrescriberRequired.Checked = 
                (fields & RequiredFieldsForOrder.Prescriber) == RequiredFieldsForOrder.Prescriber;
            chkSourceRequired.Checked = (fields & RequiredFieldsForOrder.Source) == RequiredFieldsForOrder.Source;
            chkRouteRequired.Checked = (fields & RequiredFieldsForOrder.Route) == RequiredFieldsForOrder.Route;
        }

        #endregion
        
        #region LoadChangeLogReason

        /// <summary>
        /// Unpacks the change-log reason flags the same way, with the controlled-medication box
        /// mapped to UncheckControlledDrug; SaveChangeLogReason is the inverse.
        /// </summary>
        private void LoadChangeLogReason(AssistedLivingCenter alc)
        {
            var fields = alc.RequireChangeLogReason;

            chkNewOrder.Checked = (fields & ChangeLogReasonFlags.NewOrder) ==
                                  ChangeLogReasonFlags.NewOrder;
            chkDCOrder.Checked = (fields & ChangeLogReasonFlags.DCOrder) ==
                                 ChangeLogReasonFlags.DCOrder;
            chkScheduleChange.Checked = (fields & ChangeLogReasonFlags.ScheduleChange) ==
                                        ChangeLogReasonFlags.ScheduleChange;
            chkAddSplit.Checked = (fields & ChangeLogReasonFlags.AddSplit) ==
                                  ChangeLogReasonFlags.AddSplit;
            chkControlledDrugs.Checked = (fields & ChangeLogReasonFlags.UncheckControlledDrug) ==
                                         ChangeLogReasonFlags.UncheckControlledDrug;
        } 

        #endregion

        #endregion

        #region ValidHours
        /// <summary>
        /// When auto-approve is off, any hour value is accepted; otherwise the value must be at
        /// least 1. On failure, focus moves to the hours box. Example: auto-approve on with 0 hours
        /// returns false and focuses udHours, while 4 hours returns true.
        /// </summary>
        internal bool ValidHours()
        {
            if (!chkbxAutoApprove.IsChecked)
                return true;
            
            var valid = chkbxAutoApprove.IsChecked && udHours.Value >= 1;
            
            if(!valid)
                udHours.Focus();

            return valid;
        }
        #endregion

        #region SaveSettings

        /// <summary>
        /// Writes the controls back into alc. Each value the tab edits is overwritten, except
        /// AllowOrdersIntervalInHours, which changes only for a required review with auto-approve
        /// on, and the cycle fields, which change only under the CycleSettings feature.
        /// </summary>
        public void SaveSettings(AssistedLivingCenter alc)
        {
            alc.DisableGatekeeper = chkDisableGatekeepr.IsChecked;
            
            // Inverse of the LoadSettings switch. An unchecked enable box gives NoReview whatever
            // the radios show, and the Enable radio gives ReviewEnabled. Otherwise the
            // auto-approve box picks the timed or the plain required level.
            if (!chckbxEnableOrderReview.IsChecked)
                alc.LevelOfReview = TreatmentReview.LevelOfReview.NoReview;
            else if (rbtnReviewEnable.Checked)
                alc.LevelOfReview = TreatmentReview.LevelOfReview.ReviewEnabled;
            else
            {
                alc.LevelOfReview = chkbxAutoApprove.IsChecked
                                        ? TreatmentReview.LevelOfReview.ReviewRequiredTimed
                                        : TreatmentReview.LevelOfReview.ReviewRequired;

                // In every other case the previous interval is kept, so turning review off does
                // not erase it; Convert.ToInt32 turns the decimal into an int.
                if (chkbxAutoApprove.IsChecked)
                    alc.AllowOrdersIntervalInHours = Convert.ToInt32(udHours.Value);
            }

            // Scope is rebuilt from the three boxes alone, which drops any manual-entry bits from
            // the previous value; those bits are added back below only if the parent manual box is
            // checked.
            alc.ReviewScope = (chkReviewMeds.IsChecked ? TreatmentReview.ReviewScope.Medications : TreatmentReview.ReviewScope.None)
                              | (chkReviewTreats.IsChecked ? TreatmentReview.ReviewScope.Treatments : TreatmentReview.ReviewScope.None)
                              | (chkReviewVitals.IsChecked ? TreatmentReview.ReviewScope.Vitals : TreatmentReview.ReviewScope.None);

            alc.DisableAproveInMedPass = chkDisableApproveInMedPass.Checked;
            alc.DisableAproveInDashboard = chkDisableApproveInDashboard.Checked;
            alc.AdjustOrderStartDateToApprovalDate = chkAdjustOrderStartDateToApprovalDate.Checked;


            alc.DefaultImportCycleType = cycleTypeImported.SelectedCode;
            alc.DefaultManualCycleType = cycleTypeManual.SelectedCode;

            // Adds one bit for each checked source. Example: with Meds as the only scope and only
            // the pharmacy source checked, the result is Medications | ManualByPharmacy.
            if (chkFlagNewManualOrdersForReview.IsChecked)
                alc.ReviewScope |= (chkEnteredManuallyByPharmacy.IsChecked ? TreatmentReview.ReviewScope.ManualByPharmacy : 0) | 
                                   (chkEnteredManuallyByFacilityUsers.IsChecked ? TreatmentReview.ReviewScope.ManualByFacility : 0);
            
            alc.BatchReorderEnabled = chkBatchReorderEnabled.Checked;
            // Casting the selected index relies on the same item order noted in LoadSettings.
            alc.BatchReorderCycleType = (AssistedLivingCenter.BatchReorderCycleEnum) listBatchReorderCycleType.SelectedIndex;
            alc.ReorderQuantityEnabled = chkReorderQuantityEnabled.Checked;
            // Each witness box adds its flag, or 0 when it is off, so with both off the stored
            // flag set is empty.
            alc.RequireWitnessFlag = (chkDCMeds.Checked ? MedicationActivity.RequireWitness.DCMed : 0) |
                                     (chkNewMeds.Checked ? MedicationActivity.RequireWitness.NewMed : 0);
            alc.DrugDatabase = cboDrugDatabase.SelectedKeyValue;
            // The selected key is one of the strings added in InitInteractionList, parsed back
            // into the stored int.
            alc.DrugInteractionMgmtLevel = int.Parse(cboDrugInteraction.SelectedKeyValue);
            alc.EnableDrugInteractionCheck = chkEnableDrugInteractionChecks.Checked;

            alc.EnableNonPharmInterventions = chkNonPharmInterventions.Checked;

            if (chkFlagNewManualOrdersForReview.IsChecked)
                alc.ReviewScope |= (chkEnteredManuallyByPharmacy.IsChecked ? TreatmentReview.ReviewScope.ManualByPharmacy : 0) |
                    (chkEnteredManuallyByFacilityUsers.IsChecked ? TreatmentReview.ReviewScope.ManualByFacility : 0);

            if (EnvironmentInfo.FeatureList.CycleSettings)
            {
                alc.CyclesInfo.MultipleCycles = !rbtnUseSingleCylce.Checked;
                alc.CyclesInfo.CycleStartDate = dtpCycleStartDate.Value;
                alc.CyclesInfo.ShowNextCycleDays = Convert.ToInt32(udShowNextCycleDays.Value);

                // The per-cart control saves its own data; this call takes nothing from alc.
                ctlCycleDatesForCarts.SaveData();
            }

            SaveChangeLogReason(alc);
            SaveRequiredFieldsSettings(alc);
        }

        #region SaveRequiredFieldsSettings
        private void SaveRequiredFieldsSettings(AssistedLivingCenter alc)
        {
            // Creating the flags enum with new gives its zero value, so unchecked boxes add
            // nothing and all boxes unchecked stores no required fields.
            var fields = new RequiredFieldsForOrder();

            if (chkDiagnosisRequired.Checked)
                fields |= RequiredFieldsForOrder.Diagnosis;

            if (chkPrescriberRequired.Checked)
                fields |= RequiredFieldsForOrder.Prescriber;

            if (chkSourceRequired.Checked)
                fields |= RequiredFieldsForOrder.Source;

            if (chkRouteRequired.Checked)
                fields |= RequiredFieldsForOrder.Route;

            alc.RequiredFieldsForOrder = fields;
        } 

        #endregion

        #region SaveChangeLogReason

        private void SaveChangeLogReason(AssistedLivingCenter alc)
        {
            // Starts from the zero value, so only the checked reasons end up in the stored flags.
            var fields = new ChangeLogReasonFlags();

            if (chkNewOrder.Checked)
                fields |= ChangeLogReasonFlags.NewOrder;

            if (chkDCOrder.Checked)
                fields |= ChangeLogReasonFlags.DCOrder;

            if (chkScheduleChange.Checked)
                fields |= ChangeLogReasonFlags.ScheduleChange;

            if (chkAddSplit.Checked)
                fields |= ChangeLogReasonFlags.AddSplit;

            if (chkControlledDrugs.Checked)
                fields |= ChangeLogReasonFlags.UncheckControlledDrug;

            alc.RequireChangeLogReason = fields;
        }

        #endregion
        #endregion

        #region InitInteractionList
        /// <summary>
        /// Fills the two combo boxes. Interaction levels use the fixed keys 0, 2 and 3 with display
        /// text. At design time the method returns before the database list, so
        /// GetDrugDatabaseListCommand does not run inside the designer. In UK operating mode a
        /// single fixed database entry replaces the fetched list.
        /// </summary>
        private void InitInteractionList()
        {
            cboDrugInteraction.AddItem("0", "All Interactions");
            cboDrugInteraction.AddItem("2", "Review is Suggested");
            cboDrugInteraction.AddItem("3", "Requiring Professional Intervention");

            if (IsInDesign)
                return;

            if (EnvironmentInfo.FeatureList.UKOperatingMode)
            {
                cboDrugDatabase.AddItem("BNF", "Pharmaceutical Press (PhP)/BNF");
            }
            else
            {
                // Each entry's Key is what SelectedKeyValue stores into the center's DrugDatabase;
                // Value is the text shown.
                foreach (var database in GetDrugDatabaseListCommand.GetList())
                {
                    cboDrugDatabase.AddItem(database.Key, database.Value);
                }
            }
        }
        #endregion

        #region AutoApproveToggleStateChanged
        /// <summary>
        /// Enables the hours box only while auto-approve is on. The review-level handlers call it
        /// with null args, which it does not read.
        /// </summary>
        private void AutoApproveToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            udHours.Enabled = chkbxAutoApprove.IsChecked;
        }
        #endregion

        #region EnableOrderReviewToggleStateChanged
        /// <summary>
        /// Runs when the enable checkbox toggles, after LoadSettings has attached it. Under the
        /// pharmacy lock it forces the box back on, so an uncheck is undone at once. The review
        /// panel then follows the box, and the timed panel and hours box are refreshed.
        /// </summary>
        private void EnableOrderReviewToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {   
            if (_requireOrderReview)
                //Can no longer uncheck, force always on
                chckbxEnableOrderReview.Checked = true;

            pnlReview.Enabled = chckbxEnableOrderReview.IsChecked;
            OnLevelOfReviewChanged(sender, EventArgs.Empty);
        }

        #endregion

        #region OnLevelOfReviewChanged
        /// <summary>
        /// The timed panel can be used only while the Required radio is selected; the hours box is
        /// then synced again to auto-approve.
        /// </summary>
        private void OnLevelOfReviewChanged(object sender, EventArgs e)
        {
            pnlReviewRequredTimed.Enabled = rbtnReviewRequired.Checked;

            AutoApproveToggleStateChanged(sender, null);
        }

        #endregion

        #region chkBatchReorderEnabled_ToggleStateChanged
        /// <summary>
        /// The cycle-length panel can be used only while batch reordering is on; the designer
        /// starts it disabled.
        /// </summary>
        private void chkBatchReorderEnabled_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            pnlBatchReorderEnabled.Enabled = chkBatchReorderEnabled.Checked;
        }

        #endregion

        #region chkEnableDrugInteractionChecks_CheckStateChanged
        /// <summary>
        /// Also called directly by LoadSettings, with a null sender, to sync this state after a
        /// load.
        /// </summary>
        private void chkEnableDrugInteractionChecks_CheckStateChanged(object sender, EventArgs e)
        {
            _lblInteractions.Enabled = chkEnableDrugInteractionChecks.Checked;
            cboDrugInteraction.Enabled = chkEnableDrugInteractionChecks.Checked;
        }

        #endregion

        #region rbtnReviewEnable_CheckedChanged
        /// <summary>
        /// Wired to both review radios, so a switch runs it once for each radio whose state
        /// changes. It refreshes the timed panel and hours box just as OnLevelOfReviewChanged does.
        /// </summary>
        private void rbtnReviewEnable_CheckedChanged(object sender, EventArgs e)
        {
            pnlReviewRequredTimed.Enabled = rbtnReviewRequired.Checked;
            AutoApproveToggleStateChanged(sender, null);
        }

        #endregion

        #region chkbxAutoApprove_ToggleStateChanged
        /// <summary>
        /// This is the handler the designer wires to the auto-approve box.
        /// </summary>
        private void chkbxAutoApprove_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            udHours.Enabled = chkbxAutoApprove.IsChecked;
        }

        #endregion

        #region OrdersReviewToggleStatesChanged
        /// <summary>
        /// Keeps at least one review scope on by re-checking Meds when all three boxes are off, and
        /// under the pharmacy lock it re-checks Meds after any change. Example: with only Meds on,
        /// unchecking it leaves all three off, so Meds is checked again.
        /// </summary>
        private void OrdersReviewToggleStatesChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if ((!chkReviewMeds.Checked && !chkReviewTreats.Checked && !chkReviewVitals.Checked) || _requireOrderReview)
                chkReviewMeds.Checked = true;
        }

        #endregion

        #region chkFlagNewManualOrdersForReview_ToggleStateChanged
        /// <summary>
        /// The sources can be edited only while the parent is on. Turning the parent off clears
        /// both, so the boxes match SaveSettings, which ignores the sources when the parent is off.
        /// </summary>
        private void chkFlagNewManualOrdersForReview_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            chkEnteredManuallyByPharmacy.Enabled = chkEnteredManuallyByFacilityUsers.Enabled = chkFlagNewManualOrdersForReview.IsChecked;

            if (!chkFlagNewManualOrdersForReview.IsChecked)
                chkEnteredManuallyByPharmacy.IsChecked = chkEnteredManuallyByFacilityUsers.IsChecked = false;
        }

        #endregion

        #region rbtnUseSingleCylce_CheckedChanged
        /// <summary>
        /// Wired to both cycle radios. A single cycle date enables the start-date picker and its
        /// label and disables the per-cart control; a different date for each cart does the
        /// reverse.
        /// </summary>
        private void rbtnUseSingleCylce_CheckedChanged(object sender, EventArgs e)
        {
            bool useSingleCycle = rbtnUseSingleCylce.Checked;

            lblCycleStartDate.Enabled = dtpCycleStartDate.Enabled = useSingleCycle;
            ctlCycleDatesForCarts.Enabled = !useSingleCycle;
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer components are released only on explicit disposal; the base class then disposes
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a five-column table with a left panel and a right panel. The left
        /// panel stacks the reorder, witness, drug interaction, interventions, required-field and
        /// change-log groups. The right panel stacks the review group above the cycle group. The
        /// method also wires the toggle and checked-changed handlers, except the enable-review
        /// handler, which LoadSettings attaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpOrderManagement = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOrderManagementLeft = new System.Windows.Forms.Panel();
            this.gbOrderAnnotations = new System.Windows.Forms.GroupBox();
            this.chkDCOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNewOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.chkScheduleChange = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAddSplit = new Telerik.WinControls.UI.RadCheckBox();
            this.chkControlledDrugs = new Telerik.WinControls.UI.RadCheckBox();
            this.grpOrderFields = new System.Windows.Forms.GroupBox();
            this.chkRouteRequired = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDiagnosisRequired = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSourceRequired = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPrescriberRequired = new Telerik.WinControls.UI.RadCheckBox();
            this.gbNonPharmacologicalInterventions = new System.Windows.Forms.GroupBox();
            this.chkNonPharmInterventions = new Telerik.WinControls.UI.RadCheckBox();
            this.gbDrugInteraction = new System.Windows.Forms.GroupBox();
            this.lblMedDatabaseVendor = new System.Windows.Forms.Label();
            this.cboDrugDatabase = new GalsaNexPharmacyAdmin.UserControls.KeyValueComboBox();
            this.chkEnableDrugInteractionChecks = new Telerik.WinControls.UI.RadCheckBox();
            this._lblInteractions = new System.Windows.Forms.Label();
            this.cboDrugInteraction = new GalsaNexPharmacyAdmin.UserControls.KeyValueComboBox();
            this.grpWitness = new System.Windows.Forms.GroupBox();
            this.chkNewMeds = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDCMeds = new Telerik.WinControls.UI.RadCheckBox();
            this.grpReordering = new System.Windows.Forms.GroupBox();
            this.cycleTypeManual = new DortaRex.GalsaNex.Controls.Simple.CycleTypeComboBox();
            this.cycleTypeImported = new DortaRex.GalsaNex.Controls.Simple.CycleTypeComboBox();
            this.pnlBatchReorderEnabled = new System.Windows.Forms.Panel();
            this.listBatchReorderCycleType = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this._lblDefaultFacilityCycle = new System.Windows.Forms.Label();
            this._lblDefaultPharmacyCycle = new System.Windows.Forms.Label();
            this._lblDefaultCycleTypeImported = new System.Windows.Forms.Label();
            this.chkBatchReorderEnabled = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReorderQuantityEnabled = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlOrderManagementRight = new System.Windows.Forms.Panel();
            this.gbCycleConfiguration = new System.Windows.Forms.GroupBox();
            this.ctlCycleDatesForCarts = new CycleDatesForCartsControl();
            this.rbtnUseDifferentCycleDate = new System.Windows.Forms.RadioButton();
            this.rbtnUseSingleCylce = new System.Windows.Forms.RadioButton();
            this.udShowNextCycleDays = new System.Windows.Forms.NumericUpDown();
            this.lblShowNextCycleMedsDays = new System.Windows.Forms.Label();
            this.lblCycleStartDate = new System.Windows.Forms.Label();
            this.dtpCycleStartDate = new System.Windows.Forms.DateTimePicker();
            this.gbReviewMeds = new System.Windows.Forms.GroupBox();
            this.chkDisableApproveInDashboard = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDisableApproveInMedPass = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAdjustOrderStartDateToApprovalDate = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDisableGatekeepr = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlReview = new System.Windows.Forms.Panel();
            this.chkEnteredManuallyByFacilityUsers = new Telerik.WinControls.UI.RadCheckBox();
            this.chkEnteredManuallyByPharmacy = new Telerik.WinControls.UI.RadCheckBox();
            this.chkFlagNewManualOrdersForReview = new Telerik.WinControls.UI.RadCheckBox();
            this._lblEnableReview = new System.Windows.Forms.Label();
            this.pnlReviewRequredTimed = new System.Windows.Forms.Panel();
            this.chkbxAutoApprove = new Telerik.WinControls.UI.RadCheckBox();
            this.udHours = new System.Windows.Forms.NumericUpDown();
            this.lblHours = new Telerik.WinControls.UI.RadLabel();
            this.rbtnReviewEnable = new System.Windows.Forms.RadioButton();
            this.rbtnReviewRequired = new System.Windows.Forms.RadioButton();
            this.lblReviewMedsLocked = new System.Windows.Forms.Label();
            this.chkReviewVitals = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReviewTreats = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReviewMeds = new Telerik.WinControls.UI.RadCheckBox();
            this.chckbxEnableOrderReview = new Telerik.WinControls.UI.RadCheckBox();
            this.radPanel1.SuspendLayout();
            this.tlpOrderManagement.SuspendLayout();
            this.pnlOrderManagementLeft.SuspendLayout();
            this.gbOrderAnnotations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDCOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNewOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScheduleChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAddSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkControlledDrugs)).BeginInit();
            this.grpOrderFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRouteRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiagnosisRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSourceRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrescriberRequired)).BeginInit();
            this.gbNonPharmacologicalInterventions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkNonPharmInterventions)).BeginInit();
            this.gbDrugInteraction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDrugInteractionChecks)).BeginInit();
            this.grpWitness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkNewMeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDCMeds)).BeginInit();
            this.grpReordering.SuspendLayout();
            this.pnlBatchReorderEnabled.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchReorderEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReorderQuantityEnabled)).BeginInit();
            this.pnlOrderManagementRight.SuspendLayout();
            this.gbCycleConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udShowNextCycleDays)).BeginInit();
            this.gbReviewMeds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableApproveInDashboard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableApproveInMedPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustOrderStartDateToApprovalDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableGatekeepr)).BeginInit();
            this.pnlReview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnteredManuallyByFacilityUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnteredManuallyByPharmacy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlagNewManualOrdersForReview)).BeginInit();
            this.pnlReviewRequredTimed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAutoApprove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReviewVitals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReviewTreats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReviewMeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxEnableOrderReview)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.tlpOrderManagement);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.radPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.radPanel1.Size = new System.Drawing.Size(773, 578);
            // 
            // tlpOrderManagement
            // 
            this.tlpOrderManagement.AutoScroll = true;
            this.tlpOrderManagement.AutoSize = true;
            this.tlpOrderManagement.ColumnCount = 5;
            this.tlpOrderManagement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 430F));
            this.tlpOrderManagement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOrderManagement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 322F));
            this.tlpOrderManagement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOrderManagement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOrderManagement.Controls.Add(this.pnlOrderManagementLeft, 0, 0);
            this.tlpOrderManagement.Controls.Add(this.pnlOrderManagementRight, 2, 0);
            this.tlpOrderManagement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrderManagement.Location = new System.Drawing.Point(0, 0);
            this.tlpOrderManagement.Margin = new System.Windows.Forms.Padding(0);
            this.tlpOrderManagement.MinimumSize = new System.Drawing.Size(752, 0);
            this.tlpOrderManagement.Name = "tlpOrderManagement";
            this.tlpOrderManagement.RowCount = 1;
            this.tlpOrderManagement.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrderManagement.Size = new System.Drawing.Size(773, 578);
            this.tlpOrderManagement.TabIndex = 1;
            // 
            // pnlOrderManagementLeft
            // 
            this.pnlOrderManagementLeft.AutoSize = true;
            this.tlpOrderManagement.SetColumnSpan(this.pnlOrderManagementLeft, 2);
            this.pnlOrderManagementLeft.Controls.Add(this.gbOrderAnnotations);
            this.pnlOrderManagementLeft.Controls.Add(this.grpOrderFields);
            this.pnlOrderManagementLeft.Controls.Add(this.gbNonPharmacologicalInterventions);
            this.pnlOrderManagementLeft.Controls.Add(this.gbDrugInteraction);
            this.pnlOrderManagementLeft.Controls.Add(this.grpWitness);
            this.pnlOrderManagementLeft.Controls.Add(this.grpReordering);
            this.pnlOrderManagementLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrderManagementLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderManagementLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOrderManagementLeft.MinimumSize = new System.Drawing.Size(430, 0);
            this.pnlOrderManagementLeft.Name = "pnlOrderManagementLeft";
            this.pnlOrderManagementLeft.Padding = new System.Windows.Forms.Padding(4);
            this.pnlOrderManagementLeft.Size = new System.Drawing.Size(440, 583);
            this.pnlOrderManagementLeft.TabIndex = 0;
            // 
            // gbOrderAnnotations
            // 
            this.gbOrderAnnotations.Controls.Add(this.chkDCOrder);
            this.gbOrderAnnotations.Controls.Add(this.chkNewOrder);
            this.gbOrderAnnotations.Controls.Add(this.chkScheduleChange);
            this.gbOrderAnnotations.Controls.Add(this.chkAddSplit);
            this.gbOrderAnnotations.Controls.Add(this.chkControlledDrugs);
            this.gbOrderAnnotations.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbOrderAnnotations.Location = new System.Drawing.Point(4, 363);
            this.gbOrderAnnotations.Margin = new System.Windows.Forms.Padding(4);
            this.gbOrderAnnotations.Name = "gbOrderAnnotations";
            this.gbOrderAnnotations.Size = new System.Drawing.Size(432, 74);
            this.gbOrderAnnotations.TabIndex = 5;
            this.gbOrderAnnotations.TabStop = false;
            this.gbOrderAnnotations.Text = " Require Change Log Comments ";
            // 
            // chkDCOrder
            // 
            this.chkDCOrder.Location = new System.Drawing.Point(109, 21);
            this.chkDCOrder.Name = "chkDCOrder";
            this.chkDCOrder.Size = new System.Drawing.Size(67, 18);
            this.chkDCOrder.TabIndex = 1;
            this.chkDCOrder.Text = "DC Order";
            // 
            // chkNewOrder
            // 
            this.chkNewOrder.Location = new System.Drawing.Point(10, 21);
            this.chkNewOrder.Name = "chkNewOrder";
            this.chkNewOrder.Size = new System.Drawing.Size(75, 18);
            this.chkNewOrder.TabIndex = 0;
            this.chkNewOrder.Text = "New Order";
            // 
            // chkScheduleChange
            // 
            this.chkScheduleChange.Location = new System.Drawing.Point(300, 21);
            this.chkScheduleChange.Name = "chkScheduleChange";
            this.chkScheduleChange.Size = new System.Drawing.Size(107, 18);
            this.chkScheduleChange.TabIndex = 3;
            this.chkScheduleChange.Text = "Schedule Change";
            // 
            // chkAddSplit
            // 
            this.chkAddSplit.Location = new System.Drawing.Point(197, 21);
            this.chkAddSplit.Name = "chkAddSplit";
            this.chkAddSplit.Size = new System.Drawing.Size(66, 18);
            this.chkAddSplit.TabIndex = 2;
            this.chkAddSplit.Text = "Add Split";
            // 
            // chkControlledDrugs
            // 
            this.chkControlledDrugs.Location = new System.Drawing.Point(10, 46);
            this.chkControlledDrugs.Margin = new System.Windows.Forms.Padding(4);
            this.chkControlledDrugs.Name = "chkControlledDrugs";
            this.chkControlledDrugs.Size = new System.Drawing.Size(146, 18);
            this.chkControlledDrugs.TabIndex = 4;
            this.chkControlledDrugs.Text = "Deselect Controlled Medication";
            // 
            // grpOrderFields
            // 
            this.grpOrderFields.Controls.Add(this.chkRouteRequired);
            this.grpOrderFields.Controls.Add(this.chkDiagnosisRequired);
            this.grpOrderFields.Controls.Add(this.chkSourceRequired);
            this.grpOrderFields.Controls.Add(this.chkPrescriberRequired);
            this.grpOrderFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpOrderFields.Location = new System.Drawing.Point(4, 315);
            this.grpOrderFields.Margin = new System.Windows.Forms.Padding(4);
            this.grpOrderFields.Name = "grpOrderFields";
            this.grpOrderFields.Size = new System.Drawing.Size(432, 48);
            this.grpOrderFields.TabIndex = 4;
            this.grpOrderFields.TabStop = false;
            this.grpOrderFields.Text = " Make These Order Fields Required ";
            // 
            // chkRouteRequired
            // 
            this.chkRouteRequired.Location = new System.Drawing.Point(299, 22);
            this.chkRouteRequired.Name = "chkRouteRequired";
            this.chkRouteRequired.Size = new System.Drawing.Size(50, 18);
            this.chkRouteRequired.TabIndex = 3;
            this.chkRouteRequired.Text = "Route";
            // 
            // chkDiagnosisRequired
            // 
            this.chkDiagnosisRequired.Location = new System.Drawing.Point(196, 21);
            this.chkDiagnosisRequired.Name = "chkDiagnosisRequired";
            this.chkDiagnosisRequired.Size = new System.Drawing.Size(69, 18);
            this.chkDiagnosisRequired.TabIndex = 2;
            this.chkDiagnosisRequired.Text = "Diagnosis";
            // 
            // chkSourceRequired
            // 
            this.chkSourceRequired.Location = new System.Drawing.Point(109, 21);
            this.chkSourceRequired.Name = "chkSourceRequired";
            this.chkSourceRequired.Size = new System.Drawing.Size(54, 18);
            this.chkSourceRequired.TabIndex = 1;
            this.chkSourceRequired.Text = "Source";
            // 
            // chkPrescriberRequired
            // 
            this.chkPrescriberRequired.Location = new System.Drawing.Point(10, 21);
            this.chkPrescriberRequired.Name = "chkPrescriberRequired";
            this.chkPrescriberRequired.Size = new System.Drawing.Size(70, 18);
            this.chkPrescriberRequired.TabIndex = 0;
            this.chkPrescriberRequired.Text = "Prescriber";
            // 
            // gbNonPharmacologicalInterventions
            // 
            this.gbNonPharmacologicalInterventions.Controls.Add(this.chkNonPharmInterventions);
            this.gbNonPharmacologicalInterventions.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbNonPharmacologicalInterventions.Location = new System.Drawing.Point(4, 248);
            this.gbNonPharmacologicalInterventions.Margin = new System.Windows.Forms.Padding(4);
            this.gbNonPharmacologicalInterventions.Name = "gbNonPharmacologicalInterventions";
            this.gbNonPharmacologicalInterventions.Size = new System.Drawing.Size(432, 67);
            this.gbNonPharmacologicalInterventions.TabIndex = 3;
            this.gbNonPharmacologicalInterventions.TabStop = false;
            this.gbNonPharmacologicalInterventions.Text = " Non-Pharmacological Interventions ";
            // 
            // chkNonPharmInterventions
            // 
            this.chkNonPharmInterventions.AutoSize = false;
            this.chkNonPharmInterventions.Location = new System.Drawing.Point(10, 21);
            this.chkNonPharmInterventions.Name = "chkNonPharmInterventions";
            this.chkNonPharmInterventions.Size = new System.Drawing.Size(407, 40);
            this.chkNonPharmInterventions.TabIndex = 0;
            this.chkNonPharmInterventions.Text = "Give me the option of tracking  Non-Pharmacological Interventions for some PRN meds";
            this.chkNonPharmInterventions.TextWrap = true;
            // 
            // gbDrugInteraction
            // 
            this.gbDrugInteraction.Controls.Add(this.lblMedDatabaseVendor);
            this.gbDrugInteraction.Controls.Add(this.cboDrugDatabase);
            this.gbDrugInteraction.Controls.Add(this.chkEnableDrugInteractionChecks);
            this.gbDrugInteraction.Controls.Add(this._lblInteractions);
            this.gbDrugInteraction.Controls.Add(this.cboDrugInteraction);
            this.gbDrugInteraction.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDrugInteraction.Location = new System.Drawing.Point(4, 144);
            this.gbDrugInteraction.Margin = new System.Windows.Forms.Padding(4);
            this.gbDrugInteraction.Name = "gbDrugInteraction";
            this.gbDrugInteraction.Size = new System.Drawing.Size(432, 104);
            this.gbDrugInteraction.TabIndex = 2;
            this.gbDrugInteraction.TabStop = false;
            this.gbDrugInteraction.Text = "Drug Interaction Check";
            // 
            // lblMedDatabaseVendor
            // 
            this.lblMedDatabaseVendor.AutoSize = true;
            this.lblMedDatabaseVendor.Location = new System.Drawing.Point(10, 74);
            this.lblMedDatabaseVendor.Name = "lblMedDatabaseVendor";
            this.lblMedDatabaseVendor.Size = new System.Drawing.Size(119, 13);
            this.lblMedDatabaseVendor.TabIndex = 3;
            this.lblMedDatabaseVendor.Text = "Drug Database Vendor:";
            // 
            // cboDrugDatabase
            // 
            this.cboDrugDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugDatabase.FormattingEnabled = true;
            this.cboDrugDatabase.Location = new System.Drawing.Point(140, 71);
            this.cboDrugDatabase.Name = "cboDrugDatabase";
            this.cboDrugDatabase.SelectedKeyValue = null;
            this.cboDrugDatabase.Size = new System.Drawing.Size(250, 21);
            this.cboDrugDatabase.TabIndex = 4;
            // 
            // chkEnableDrugInteractionChecks
            // 
            this.chkEnableDrugInteractionChecks.Location = new System.Drawing.Point(10, 21);
            this.chkEnableDrugInteractionChecks.Name = "chkEnableDrugInteractionChecks";
            this.chkEnableDrugInteractionChecks.Size = new System.Drawing.Size(176, 18);
            this.chkEnableDrugInteractionChecks.TabIndex = 0;
            this.chkEnableDrugInteractionChecks.Text = "Enable Drug Interaction Checks";
            this.chkEnableDrugInteractionChecks.CheckStateChanged += new System.EventHandler(this.chkEnableDrugInteractionChecks_CheckStateChanged);
            // 
            // _lblInteractions
            // 
            this._lblInteractions.AutoSize = true;
            this._lblInteractions.Location = new System.Drawing.Point(26, 43);
            this._lblInteractions.Name = "_lblInteractions";
            this._lblInteractions.Size = new System.Drawing.Size(105, 13);
            this._lblInteractions.TabIndex = 1;
            this._lblInteractions.Text = "Interactions to show:";
            // 
            // cboDrugInteraction
            // 
            this.cboDrugInteraction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugInteraction.FormattingEnabled = true;
            this.cboDrugInteraction.Location = new System.Drawing.Point(140, 40);
            this.cboDrugInteraction.Name = "cboDrugInteraction";
            this.cboDrugInteraction.SelectedKeyValue = null;
            this.cboDrugInteraction.Size = new System.Drawing.Size(250, 21);
            this.cboDrugInteraction.TabIndex = 2;
            // 
            // grpWitness
            // 
            this.grpWitness.Controls.Add(this.chkNewMeds);
            this.grpWitness.Controls.Add(this.chkDCMeds);
            this.grpWitness.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpWitness.Location = new System.Drawing.Point(4, 100);
            this.grpWitness.Margin = new System.Windows.Forms.Padding(4);
            this.grpWitness.Name = "grpWitness";
            this.grpWitness.Size = new System.Drawing.Size(432, 44);
            this.grpWitness.TabIndex = 1;
            this.grpWitness.TabStop = false;
            this.grpWitness.Text = "Require Witness for Adding/DCing Meds";
            // 
            // chkNewMeds
            // 
            this.chkNewMeds.Location = new System.Drawing.Point(181, 21);
            this.chkNewMeds.Name = "chkNewMeds";
            this.chkNewMeds.Size = new System.Drawing.Size(73, 18);
            this.chkNewMeds.TabIndex = 1;
            this.chkNewMeds.Text = "New Meds";
            // 
            // chkDCMeds
            // 
            this.chkDCMeds.Location = new System.Drawing.Point(10, 21);
            this.chkDCMeds.Name = "chkDCMeds";
            this.chkDCMeds.Size = new System.Drawing.Size(117, 18);
            this.chkDCMeds.TabIndex = 0;
            this.chkDCMeds.Text = "Discontinued Meds";
            // 
            // grpReordering
            // 
            this.grpReordering.Controls.Add(this.cycleTypeManual);
            this.grpReordering.Controls.Add(this.cycleTypeImported);
            this.grpReordering.Controls.Add(this.pnlBatchReorderEnabled);
            this.grpReordering.Controls.Add(this._lblDefaultFacilityCycle);
            this.grpReordering.Controls.Add(this._lblDefaultPharmacyCycle);
            this.grpReordering.Controls.Add(this._lblDefaultCycleTypeImported);
            this.grpReordering.Controls.Add(this.chkBatchReorderEnabled);
            this.grpReordering.Controls.Add(this.chkReorderQuantityEnabled);
            this.grpReordering.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpReordering.Location = new System.Drawing.Point(4, 4);
            this.grpReordering.Name = "grpReordering";
            this.grpReordering.Size = new System.Drawing.Size(432, 96);
            this.grpReordering.TabIndex = 0;
            this.grpReordering.TabStop = false;
            this.grpReordering.Text = "Reorders";
            // 
            // cycleTypeManual
            // 
            this.cycleTypeManual.DefaultType = CycleFillType.UseDefault;
            this.cycleTypeManual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cycleTypeManual.FormattingEnabled = true;
            this.cycleTypeManual.IncludeDefault = false;
            this.cycleTypeManual.Items.AddRange(new object[] {
            "-- Select --",
            "Cycle Fill",
            "On-Demand",
            "Third Party",
            "-- Select --",
            "Cycle Fill",
            "On-Demand",
            "Third Party",
            "-- Select --",
            "Cycle Fill",
            "On-Demand",
            "Third Party"});
            this.cycleTypeManual.Location = new System.Drawing.Point(311, 66);
            this.cycleTypeManual.Name = "cycleTypeManual";
            this.cycleTypeManual.SelectedCode = CycleFillType.UseDefault;
            this.cycleTypeManual.Size = new System.Drawing.Size(106, 21);
            this.cycleTypeManual.TabIndex = 27;
            // 
            // cycleTypeImported
            // 
            this.cycleTypeImported.DefaultType = CycleFillType.UseDefault;
            this.cycleTypeImported.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cycleTypeImported.FormattingEnabled = true;
            this.cycleTypeImported.IncludeDefault = false;
            this.cycleTypeImported.Items.AddRange(new object[] {
            "-- Select --",
            "Cycle Fill",
            "On-Demand",
            "Third Party",
            "-- Select --",
            "Cycle Fill",
            "On-Demand",
            "Third Party",
            "-- Select --",
            "Cycle Fill",
            "On-Demand",
            "Third Party"});
            this.cycleTypeImported.Location = new System.Drawing.Point(311, 42);
            this.cycleTypeImported.Name = "cycleTypeImported";
            this.cycleTypeImported.SelectedCode = CycleFillType.UseDefault;
            this.cycleTypeImported.Size = new System.Drawing.Size(106, 21);
            this.cycleTypeImported.TabIndex = 26;
            // 
            // pnlBatchReorderEnabled
            // 
            this.pnlBatchReorderEnabled.Controls.Add(this.listBatchReorderCycleType);
            this.pnlBatchReorderEnabled.Controls.Add(this.label12);
            this.pnlBatchReorderEnabled.Enabled = false;
            this.pnlBatchReorderEnabled.Location = new System.Drawing.Point(10, 66);
            this.pnlBatchReorderEnabled.Name = "pnlBatchReorderEnabled";
            this.pnlBatchReorderEnabled.Size = new System.Drawing.Size(163, 23);
            this.pnlBatchReorderEnabled.TabIndex = 26;
            // 
            // listBatchReorderCycleType
            // 
            this.listBatchReorderCycleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listBatchReorderCycleType.FormattingEnabled = true;
            this.listBatchReorderCycleType.Items.AddRange(new object[] {
            "Monthly",
            "14-Days",
            "28-Days"});
            this.listBatchReorderCycleType.Location = new System.Drawing.Point(84, 1);
            this.listBatchReorderCycleType.Name = "listBatchReorderCycleType";
            this.listBatchReorderCycleType.Size = new System.Drawing.Size(79, 21);
            this.listBatchReorderCycleType.TabIndex = 28;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "Cycle Length:";
            // 
            // _lblDefaultFacilityCycle
            // 
            this._lblDefaultFacilityCycle.AutoSize = true;
            this._lblDefaultFacilityCycle.Location = new System.Drawing.Point(208, 68);
            this._lblDefaultFacilityCycle.Name = "_lblDefaultFacilityCycle";
            this._lblDefaultFacilityCycle.Size = new System.Drawing.Size(76, 13);
            this._lblDefaultFacilityCycle.TabIndex = 0;
            this._lblDefaultFacilityCycle.Text = "Facility Orders:";
            // 
            // _lblDefaultPharmacyCycle
            // 
            this._lblDefaultPharmacyCycle.AutoSize = true;
            this._lblDefaultPharmacyCycle.Location = new System.Drawing.Point(208, 47);
            this._lblDefaultPharmacyCycle.Name = "_lblDefaultPharmacyCycle";
            this._lblDefaultPharmacyCycle.Size = new System.Drawing.Size(91, 13);
            this._lblDefaultPharmacyCycle.TabIndex = 0;
            this._lblDefaultPharmacyCycle.Text = "Pharmacy Orders:";
            // 
            // _lblDefaultCycleTypeImported
            // 
            this._lblDefaultCycleTypeImported.AutoSize = true;
            this._lblDefaultCycleTypeImported.Location = new System.Drawing.Point(195, 21);
            this._lblDefaultCycleTypeImported.Name = "_lblDefaultCycleTypeImported";
            this._lblDefaultCycleTypeImported.Size = new System.Drawing.Size(151, 13);
            this._lblDefaultCycleTypeImported.TabIndex = 0;
            this._lblDefaultCycleTypeImported.Text = "Defaults for Meds/Treatments:";
            // 
            // chkBatchReorderEnabled
            // 
            this.chkBatchReorderEnabled.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBatchReorderEnabled.Location = new System.Drawing.Point(10, 21);
            this.chkBatchReorderEnabled.Name = "chkBatchReorderEnabled";
            this.chkBatchReorderEnabled.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 21, 100, 18);
            this.chkBatchReorderEnabled.RootElement.StretchHorizontally = true;
            this.chkBatchReorderEnabled.RootElement.StretchVertically = true;
            this.chkBatchReorderEnabled.Size = new System.Drawing.Size(169, 18);
            this.chkBatchReorderEnabled.TabIndex = 24;
            this.chkBatchReorderEnabled.Text = "Enable Batch Reordering";
            this.chkBatchReorderEnabled.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkBatchReorderEnabled_ToggleStateChanged);
            // 
            // chkReorderQuantityEnabled
            // 
            this.chkReorderQuantityEnabled.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkReorderQuantityEnabled.Location = new System.Drawing.Point(10, 45);
            this.chkReorderQuantityEnabled.Name = "chkReorderQuantityEnabled";
            this.chkReorderQuantityEnabled.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 45, 100, 18);
            this.chkReorderQuantityEnabled.RootElement.StretchHorizontally = true;
            this.chkReorderQuantityEnabled.RootElement.StretchVertically = true;
            this.chkReorderQuantityEnabled.Size = new System.Drawing.Size(132, 18);
            this.chkReorderQuantityEnabled.TabIndex = 25;
            this.chkReorderQuantityEnabled.Text = "Include Quantity";
            // 
            // pnlOrderManagementRight
            // 
            this.pnlOrderManagementRight.AutoSize = true;
            this.tlpOrderManagement.SetColumnSpan(this.pnlOrderManagementRight, 2);
            this.pnlOrderManagementRight.Controls.Add(this.gbCycleConfiguration);
            this.pnlOrderManagementRight.Controls.Add(this.gbReviewMeds);
            this.pnlOrderManagementRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrderManagementRight.Location = new System.Drawing.Point(440, 0);
            this.pnlOrderManagementRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOrderManagementRight.MinimumSize = new System.Drawing.Size(322, 0);
            this.pnlOrderManagementRight.Name = "pnlOrderManagementRight";
            this.pnlOrderManagementRight.Padding = new System.Windows.Forms.Padding(4);
            this.pnlOrderManagementRight.Size = new System.Drawing.Size(332, 583);
            this.pnlOrderManagementRight.TabIndex = 1;
            // 
            // gbCycleConfiguration
            // 
            this.gbCycleConfiguration.Controls.Add(this.ctlCycleDatesForCarts);
            this.gbCycleConfiguration.Controls.Add(this.rbtnUseDifferentCycleDate);
            this.gbCycleConfiguration.Controls.Add(this.rbtnUseSingleCylce);
            this.gbCycleConfiguration.Controls.Add(this.udShowNextCycleDays);
            this.gbCycleConfiguration.Controls.Add(this.lblShowNextCycleMedsDays);
            this.gbCycleConfiguration.Controls.Add(this.lblCycleStartDate);
            this.gbCycleConfiguration.Controls.Add(this.dtpCycleStartDate);
            this.gbCycleConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCycleConfiguration.Location = new System.Drawing.Point(4, 329);
            this.gbCycleConfiguration.Margin = new System.Windows.Forms.Padding(4);
            this.gbCycleConfiguration.Name = "gbCycleConfiguration";
            this.gbCycleConfiguration.Size = new System.Drawing.Size(324, 250);
            this.gbCycleConfiguration.TabIndex = 1;
            this.gbCycleConfiguration.TabStop = false;
            this.gbCycleConfiguration.Text = " Cycle Configuration ";
            // 
            // ctlCycleDatesForCarts
            // 
            this.ctlCycleDatesForCarts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlCycleDatesForCarts.Location = new System.Drawing.Point(37, 94);
            this.ctlCycleDatesForCarts.Margin = new System.Windows.Forms.Padding(4);
            this.ctlCycleDatesForCarts.Name = "ctlCycleDatesForCarts";
            this.ctlCycleDatesForCarts.Size = new System.Drawing.Size(259, 124);
            this.ctlCycleDatesForCarts.TabIndex = 9;
            // 
            // rbtnUseDifferentCycleDate
            // 
            this.rbtnUseDifferentCycleDate.AutoSize = true;
            this.rbtnUseDifferentCycleDate.Location = new System.Drawing.Point(18, 64);
            this.rbtnUseDifferentCycleDate.Name = "rbtnUseDifferentCycleDate";
            this.rbtnUseDifferentCycleDate.Size = new System.Drawing.Size(218, 17);
            this.rbtnUseDifferentCycleDate.TabIndex = 2;
            this.rbtnUseDifferentCycleDate.TabStop = true;
            this.rbtnUseDifferentCycleDate.Text = "Use Different Cycle Date for each Trolley";
            this.rbtnUseDifferentCycleDate.UseVisualStyleBackColor = true;
            this.rbtnUseDifferentCycleDate.CheckedChanged += new System.EventHandler(this.rbtnUseSingleCylce_CheckedChanged);
            // 
            // rbtnUseSingleCylce
            // 
            this.rbtnUseSingleCylce.AutoSize = true;
            this.rbtnUseSingleCylce.Location = new System.Drawing.Point(18, 21);
            this.rbtnUseSingleCylce.Name = "rbtnUseSingleCylce";
            this.rbtnUseSingleCylce.Size = new System.Drawing.Size(231, 17);
            this.rbtnUseSingleCylce.TabIndex = 0;
            this.rbtnUseSingleCylce.TabStop = true;
            this.rbtnUseSingleCylce.Text = "Use Single Cycle Date for entire Care Home";
            this.rbtnUseSingleCylce.UseVisualStyleBackColor = true;
            this.rbtnUseSingleCylce.CheckedChanged += new System.EventHandler(this.rbtnUseSingleCylce_CheckedChanged);
            // 
            // udShowNextCycleDays
            // 
            this.udShowNextCycleDays.Location = new System.Drawing.Point(183, 224);
            this.udShowNextCycleDays.Name = "udShowNextCycleDays";
            this.udShowNextCycleDays.Size = new System.Drawing.Size(64, 20);
            this.udShowNextCycleDays.TabIndex = 4;
            // 
            // lblShowNextCycleMedsDays
            // 
            this.lblShowNextCycleMedsDays.AutoSize = true;
            this.lblShowNextCycleMedsDays.Location = new System.Drawing.Point(22, 229);
            this.lblShowNextCycleMedsDays.Name = "lblShowNextCycleMedsDays";
            this.lblShowNextCycleMedsDays.Size = new System.Drawing.Size(147, 13);
            this.lblShowNextCycleMedsDays.TabIndex = 6;
            this.lblShowNextCycleMedsDays.Text = "Show Next Cycle Meds Days:";
            // 
            // lblCycleStartDate
            // 
            this.lblCycleStartDate.AutoSize = true;
            this.lblCycleStartDate.Location = new System.Drawing.Point(34, 42);
            this.lblCycleStartDate.Name = "lblCycleStartDate";
            this.lblCycleStartDate.Size = new System.Drawing.Size(87, 13);
            this.lblCycleStartDate.TabIndex = 5;
            this.lblCycleStartDate.Text = "Cycle Start Date:";
            // 
            // dtpCycleStartDate
            // 
            this.dtpCycleStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCycleStartDate.Location = new System.Drawing.Point(141, 40);
            this.dtpCycleStartDate.Name = "dtpCycleStartDate";
            this.dtpCycleStartDate.Size = new System.Drawing.Size(108, 20);
            this.dtpCycleStartDate.TabIndex = 1;
            // 
            // gbReviewMeds
            // 
            this.gbReviewMeds.Controls.Add(this.chkDisableApproveInDashboard);
            this.gbReviewMeds.Controls.Add(this.chkDisableApproveInMedPass);
            this.gbReviewMeds.Controls.Add(this.chkDisableGatekeepr);
            this.gbReviewMeds.Controls.Add(this.pnlReview);
            this.gbReviewMeds.Controls.Add(this.chckbxEnableOrderReview);
            this.gbReviewMeds.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbReviewMeds.Location = new System.Drawing.Point(4, 4);
            this.gbReviewMeds.Margin = new System.Windows.Forms.Padding(4);
            this.gbReviewMeds.Name = "gbReviewMeds";
            this.gbReviewMeds.Size = new System.Drawing.Size(324, 325);
            this.gbReviewMeds.TabIndex = 0;
            this.gbReviewMeds.TabStop = false;
            this.gbReviewMeds.Text = "Review/Approve Meds";
            // 
            // chkDisableApproveInDashboard
            // 
            this.chkDisableApproveInDashboard.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkDisableApproveInDashboard.ForeColor = System.Drawing.Color.Black;
            this.chkDisableApproveInDashboard.Location = new System.Drawing.Point(13, 296);
            this.chkDisableApproveInDashboard.Margin = new System.Windows.Forms.Padding(4);
            this.chkDisableApproveInDashboard.Name = "chkDisableApproveInDashboard";
            this.chkDisableApproveInDashboard.RootElement.ControlBounds = new System.Drawing.Rectangle(13, 296, 100, 18);
            this.chkDisableApproveInDashboard.RootElement.StretchHorizontally = true;
            this.chkDisableApproveInDashboard.RootElement.StretchVertically = true;
            this.chkDisableApproveInDashboard.Size = new System.Drawing.Size(253, 18);
            this.chkDisableApproveInDashboard.TabIndex = 5;
            this.chkDisableApproveInDashboard.Text = " Disable Approve in Dashboard";
            // 
            // chkDisableApproveInMedPass
            // 
            this.chkDisableApproveInMedPass.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkDisableApproveInMedPass.ForeColor = System.Drawing.Color.Black;
            this.chkDisableApproveInMedPass.Location = new System.Drawing.Point(13, 272);
            this.chkDisableApproveInMedPass.Margin = new System.Windows.Forms.Padding(4);
            this.chkDisableApproveInMedPass.Name = "chkDisableApproveInMedPass";
            this.chkDisableApproveInMedPass.RootElement.ControlBounds = new System.Drawing.Rectangle(13, 272, 100, 18);
            this.chkDisableApproveInMedPass.RootElement.StretchHorizontally = true;
            this.chkDisableApproveInMedPass.RootElement.StretchVertically = true;
            this.chkDisableApproveInMedPass.Size = new System.Drawing.Size(253, 18);
            this.chkDisableApproveInMedPass.TabIndex = 4;
            this.chkDisableApproveInMedPass.Text = " Disable Approve in $(Med Pass).";
            // 
            // chkAdjustOrderStartDateToApprovalDate
            // 
            this.chkAdjustOrderStartDateToApprovalDate.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkAdjustOrderStartDateToApprovalDate.ForeColor = System.Drawing.Color.Black;
            this.chkAdjustOrderStartDateToApprovalDate.Location = new System.Drawing.Point(3, 26);
            this.chkAdjustOrderStartDateToApprovalDate.Margin = new System.Windows.Forms.Padding(4);
            this.chkAdjustOrderStartDateToApprovalDate.Name = "chkAdjustOrderStartDateToApprovalDate";
            this.chkAdjustOrderStartDateToApprovalDate.RootElement.StretchHorizontally = true;
            this.chkAdjustOrderStartDateToApprovalDate.RootElement.StretchVertically = true;
            this.chkAdjustOrderStartDateToApprovalDate.Size = new System.Drawing.Size(253, 22);
            this.chkAdjustOrderStartDateToApprovalDate.TabIndex = 3;
            this.chkAdjustOrderStartDateToApprovalDate.Text = " Set start date to approval date.";
            // 
            // chkDisableGatekeepr
            // 
            this.chkDisableGatekeepr.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkDisableGatekeepr.ForeColor = System.Drawing.Color.Black;
            this.chkDisableGatekeepr.Location = new System.Drawing.Point(10, 245);
            this.chkDisableGatekeepr.Name = "chkDisableGatekeepr";
            this.chkDisableGatekeepr.Size = new System.Drawing.Size(256, 18);
            this.chkDisableGatekeepr.TabIndex = 2;
            this.chkDisableGatekeepr.Text = " Disable $(Med Pass) acknowledgement screen.";
            // 
            // pnlReview
            // 
            this.pnlReview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReview.Controls.Add(this.chkEnteredManuallyByFacilityUsers);
            this.pnlReview.Controls.Add(this.chkEnteredManuallyByPharmacy);
            this.pnlReview.Controls.Add(this.chkFlagNewManualOrdersForReview);
            this.pnlReview.Controls.Add(this._lblEnableReview);
            this.pnlReview.Controls.Add(this.pnlReviewRequredTimed);
            this.pnlReview.Controls.Add(this.rbtnReviewEnable);
            this.pnlReview.Controls.Add(this.rbtnReviewRequired);
            this.pnlReview.Controls.Add(this.lblReviewMedsLocked);
            this.pnlReview.Controls.Add(this.chkReviewVitals);
            this.pnlReview.Controls.Add(this.chkReviewTreats);
            this.pnlReview.Controls.Add(this.chkReviewMeds);
            this.pnlReview.Location = new System.Drawing.Point(6, 36);
            this.pnlReview.Name = "pnlReview";
            this.pnlReview.Size = new System.Drawing.Size(312, 209);
            this.pnlReview.TabIndex = 1;
            // 
            // chkEnteredManuallyByFacilityUsers
            // 
            this.chkEnteredManuallyByFacilityUsers.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkEnteredManuallyByFacilityUsers.Enabled = false;
            this.chkEnteredManuallyByFacilityUsers.ForeColor = System.Drawing.Color.Black;
            this.chkEnteredManuallyByFacilityUsers.Location = new System.Drawing.Point(34, 187);
            this.chkEnteredManuallyByFacilityUsers.Name = "chkEnteredManuallyByFacilityUsers";
            this.chkEnteredManuallyByFacilityUsers.RootElement.Enabled = false;
            this.chkEnteredManuallyByFacilityUsers.RootElement.StretchHorizontally = true;
            this.chkEnteredManuallyByFacilityUsers.RootElement.StretchVertically = true;
            this.chkEnteredManuallyByFacilityUsers.Size = new System.Drawing.Size(242, 18);
            this.chkEnteredManuallyByFacilityUsers.TabIndex = 11;
            this.chkEnteredManuallyByFacilityUsers.Text = "Entered manually by $(Facility) Users";
            // 
            // chkEnteredManuallyByPharmacy
            // 
            this.chkEnteredManuallyByPharmacy.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkEnteredManuallyByPharmacy.Enabled = false;
            this.chkEnteredManuallyByPharmacy.ForeColor = System.Drawing.Color.Black;
            this.chkEnteredManuallyByPharmacy.Location = new System.Drawing.Point(34, 166);
            this.chkEnteredManuallyByPharmacy.Name = "chkEnteredManuallyByPharmacy";
            this.chkEnteredManuallyByPharmacy.RootElement.Enabled = false;
            this.chkEnteredManuallyByPharmacy.RootElement.StretchHorizontally = true;
            this.chkEnteredManuallyByPharmacy.RootElement.StretchVertically = true;
            this.chkEnteredManuallyByPharmacy.Size = new System.Drawing.Size(242, 18);
            this.chkEnteredManuallyByPharmacy.TabIndex = 10;
            this.chkEnteredManuallyByPharmacy.Text = "Entered manually by Pharmacy";
            // 
            // chkFlagNewManualOrdersForReview
            // 
            this.chkFlagNewManualOrdersForReview.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkFlagNewManualOrdersForReview.ForeColor = System.Drawing.Color.Black;
            this.chkFlagNewManualOrdersForReview.Location = new System.Drawing.Point(12, 145);
            this.chkFlagNewManualOrdersForReview.Name = "chkFlagNewManualOrdersForReview";
            this.chkFlagNewManualOrdersForReview.Size = new System.Drawing.Size(254, 18);
            this.chkFlagNewManualOrdersForReview.TabIndex = 9;
            this.chkFlagNewManualOrdersForReview.Text = " Flag New Manually-entered Orders for Review";
            this.chkFlagNewManualOrdersForReview.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkFlagNewManualOrdersForReview_ToggleStateChanged);
            // 
            // _lblEnableReview
            // 
            this._lblEnableReview.AutoSize = true;
            this._lblEnableReview.Location = new System.Drawing.Point(9, 122);
            this._lblEnableReview.Name = "_lblEnableReview";
            this._lblEnableReview.Size = new System.Drawing.Size(49, 13);
            this._lblEnableReview.TabIndex = 0;
            this._lblEnableReview.Text = "Review: ";
            // 
            // pnlReviewRequredTimed
            // 
            this.pnlReviewRequredTimed.Controls.Add(this.chkbxAutoApprove);
            this.pnlReviewRequredTimed.Controls.Add(this.udHours);
            this.pnlReviewRequredTimed.Controls.Add(this.lblHours);
            this.pnlReviewRequredTimed.Controls.Add(this.chkAdjustOrderStartDateToApprovalDate);
            this.pnlReviewRequredTimed.Location = new System.Drawing.Point(31, 69);
            this.pnlReviewRequredTimed.Name = "pnlReviewRequredTimed";
            this.pnlReviewRequredTimed.Size = new System.Drawing.Size(188, 50);
            this.pnlReviewRequredTimed.TabIndex = 2;
            // 
            // chkbxAutoApprove
            // 
            this.chkbxAutoApprove.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkbxAutoApprove.ForeColor = System.Drawing.Color.Black;
            this.chkbxAutoApprove.Location = new System.Drawing.Point(3, 3);
            this.chkbxAutoApprove.Name = "chkbxAutoApprove";
            this.chkbxAutoApprove.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 3, 100, 18);
            this.chkbxAutoApprove.RootElement.StretchHorizontally = true;
            this.chkbxAutoApprove.RootElement.StretchVertically = true;
            this.chkbxAutoApprove.Size = new System.Drawing.Size(74, 18);
            this.chkbxAutoApprove.TabIndex = 0;
            this.chkbxAutoApprove.Text = "Allow after";
            this.chkbxAutoApprove.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkbxAutoApprove.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxAutoApprove_ToggleStateChanged);
            // 
            // udHours
            // 
            this.udHours.Location = new System.Drawing.Point(83, 0);
            this.udHours.Name = "udHours";
            this.udHours.Size = new System.Drawing.Size(38, 20);
            this.udHours.TabIndex = 1;
            // 
            // lblHours
            // 
            this.lblHours.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHours.ForeColor = System.Drawing.Color.Black;
            this.lblHours.Location = new System.Drawing.Point(127, 3);
            this.lblHours.Name = "lblHours";
            this.lblHours.RootElement.ControlBounds = new System.Drawing.Rectangle(127, 3, 100, 18);
            this.lblHours.Size = new System.Drawing.Size(34, 18);
            this.lblHours.TabIndex = 0;
            this.lblHours.Text = "hours";
            this.lblHours.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // rbtnReviewEnable
            // 
            this.rbtnReviewEnable.AutoSize = true;
            this.rbtnReviewEnable.Checked = true;
            this.rbtnReviewEnable.Location = new System.Drawing.Point(10, 2);
            this.rbtnReviewEnable.Name = "rbtnReviewEnable";
            this.rbtnReviewEnable.Size = new System.Drawing.Size(243, 30);
            this.rbtnReviewEnable.TabIndex = 0;
            this.rbtnReviewEnable.TabStop = true;
            this.rbtnReviewEnable.Text = "Allow non-Reviewed orders to be administered\r\n(New orders) or stopped (DC orders)";
            this.rbtnReviewEnable.UseVisualStyleBackColor = true;
            this.rbtnReviewEnable.CheckedChanged += new System.EventHandler(this.rbtnReviewEnable_CheckedChanged);
            // 
            // rbtnReviewRequired
            // 
            this.rbtnReviewRequired.AutoSize = true;
            this.rbtnReviewRequired.Location = new System.Drawing.Point(10, 33);
            this.rbtnReviewRequired.Name = "rbtnReviewRequired";
            this.rbtnReviewRequired.Size = new System.Drawing.Size(245, 30);
            this.rbtnReviewRequired.TabIndex = 1;
            this.rbtnReviewRequired.Text = "Only allow Reviewed orders to be administered\r\n(New orders) or stopped (DC orders)";
            this.rbtnReviewRequired.UseVisualStyleBackColor = true;
            this.rbtnReviewRequired.CheckedChanged += new System.EventHandler(this.rbtnReviewEnable_CheckedChanged);
            // 
            // lblReviewMedsLocked
            // 
            this.lblReviewMedsLocked.AutoSize = true;
            this.lblReviewMedsLocked.Location = new System.Drawing.Point(270, 102);
            this.lblReviewMedsLocked.Name = "lblReviewMedsLocked";
            this.lblReviewMedsLocked.Size = new System.Drawing.Size(144, 13);
            this.lblReviewMedsLocked.TabIndex = 0;
            this.lblReviewMedsLocked.Text = "(Setting locked by pharmacy)";
            // 
            // chkReviewVitals
            // 
            this.chkReviewVitals.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkReviewVitals.ForeColor = System.Drawing.Color.Black;
            this.chkReviewVitals.Location = new System.Drawing.Point(211, 120);
            this.chkReviewVitals.Name = "chkReviewVitals";
            this.chkReviewVitals.RootElement.ControlBounds = new System.Drawing.Rectangle(211, 120, 100, 18);
            this.chkReviewVitals.RootElement.StretchHorizontally = true;
            this.chkReviewVitals.RootElement.StretchVertically = true;
            this.chkReviewVitals.Size = new System.Drawing.Size(65, 18);
            this.chkReviewVitals.TabIndex = 5;
            this.chkReviewVitals.Text = "Vitals";
            this.chkReviewVitals.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkReviewVitals.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OrdersReviewToggleStatesChanged);
            // 
            // chkReviewTreats
            // 
            this.chkReviewTreats.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkReviewTreats.ForeColor = System.Drawing.Color.Black;
            this.chkReviewTreats.Location = new System.Drawing.Point(121, 120);
            this.chkReviewTreats.Name = "chkReviewTreats";
            this.chkReviewTreats.RootElement.ControlBounds = new System.Drawing.Rectangle(121, 120, 100, 18);
            this.chkReviewTreats.RootElement.StretchHorizontally = true;
            this.chkReviewTreats.RootElement.StretchVertically = true;
            this.chkReviewTreats.Size = new System.Drawing.Size(84, 18);
            this.chkReviewTreats.TabIndex = 4;
            this.chkReviewTreats.Text = "Treatments";
            this.chkReviewTreats.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkReviewTreats.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OrdersReviewToggleStatesChanged);
            // 
            // chkReviewMeds
            // 
            this.chkReviewMeds.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkReviewMeds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReviewMeds.ForeColor = System.Drawing.Color.Black;
            this.chkReviewMeds.Location = new System.Drawing.Point(61, 120);
            this.chkReviewMeds.Name = "chkReviewMeds";
            this.chkReviewMeds.RootElement.ControlBounds = new System.Drawing.Rectangle(61, 120, 100, 18);
            this.chkReviewMeds.RootElement.StretchHorizontally = true;
            this.chkReviewMeds.RootElement.StretchVertically = true;
            this.chkReviewMeds.Size = new System.Drawing.Size(54, 18);
            this.chkReviewMeds.TabIndex = 3;
            this.chkReviewMeds.Text = "Meds";
            this.chkReviewMeds.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkReviewMeds.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkReviewMeds.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OrdersReviewToggleStatesChanged);
            // 
            // chckbxEnableOrderReview
            // 
            this.chckbxEnableOrderReview.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.chckbxEnableOrderReview.ForeColor = System.Drawing.Color.Black;
            this.chckbxEnableOrderReview.Location = new System.Drawing.Point(10, 19);
            this.chckbxEnableOrderReview.Name = "chckbxEnableOrderReview";
            this.chckbxEnableOrderReview.Size = new System.Drawing.Size(122, 18);
            this.chckbxEnableOrderReview.TabIndex = 0;
            this.chckbxEnableOrderReview.Text = "Enable order Review";
            // 
            // OrderManagementTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OrderManagement";
            this.Size = new System.Drawing.Size(773, 578);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            this.tlpOrderManagement.ResumeLayout(false);
            this.tlpOrderManagement.PerformLayout();
            this.pnlOrderManagementLeft.ResumeLayout(false);
            this.gbOrderAnnotations.ResumeLayout(false);
            this.gbOrderAnnotations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDCOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNewOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScheduleChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAddSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkControlledDrugs)).EndInit();
            this.grpOrderFields.ResumeLayout(false);
            this.grpOrderFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRouteRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiagnosisRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSourceRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrescriberRequired)).EndInit();
            this.gbNonPharmacologicalInterventions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkNonPharmInterventions)).EndInit();
            this.gbDrugInteraction.ResumeLayout(false);
            this.gbDrugInteraction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableDrugInteractionChecks)).EndInit();
            this.grpWitness.ResumeLayout(false);
            this.grpWitness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkNewMeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDCMeds)).EndInit();
            this.grpReordering.ResumeLayout(false);
            this.grpReordering.PerformLayout();
            this.pnlBatchReorderEnabled.ResumeLayout(false);
            this.pnlBatchReorderEnabled.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkBatchReorderEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReorderQuantityEnabled)).EndInit();
            this.pnlOrderManagementRight.ResumeLayout(false);
            this.gbCycleConfiguration.ResumeLayout(false);
            this.gbCycleConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udShowNextCycleDays)).EndInit();
            this.gbReviewMeds.ResumeLayout(false);
            this.gbReviewMeds.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableApproveInDashboard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableApproveInMedPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdjustOrderStartDateToApprovalDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisableGatekeepr)).EndInit();
            this.pnlReview.ResumeLayout(false);
            this.pnlReview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnteredManuallyByFacilityUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnteredManuallyByPharmacy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFlagNewManualOrdersForReview)).EndInit();
            this.pnlReviewRequredTimed.ResumeLayout(false);
            this.pnlReviewRequredTimed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAutoApprove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReviewVitals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReviewTreats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReviewMeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chckbxEnableOrderReview)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpOrderManagement;
        private System.Windows.Forms.Panel pnlOrderManagementLeft;
        private System.Windows.Forms.GroupBox gbOrderAnnotations;
        private Telerik.WinControls.UI.RadCheckBox chkDCOrder;
        private Telerik.WinControls.UI.RadCheckBox chkNewOrder;
        private Telerik.WinControls.UI.RadCheckBox chkScheduleChange;
        private Telerik.WinControls.UI.RadCheckBox chkAddSplit;
        private Telerik.WinControls.UI.RadCheckBox chkControlledDrugs;
        private System.Windows.Forms.GroupBox grpOrderFields;
        private Telerik.WinControls.UI.RadCheckBox chkRouteRequired;
        private Telerik.WinControls.UI.RadCheckBox chkDiagnosisRequired;
        private Telerik.WinControls.UI.RadCheckBox chkSourceRequired;
        private Telerik.WinControls.UI.RadCheckBox chkPrescriberRequired;
        private System.Windows.Forms.GroupBox gbNonPharmacologicalInterventions;
        private Telerik.WinControls.UI.RadCheckBox chkNonPharmInterventions;
        private System.Windows.Forms.GroupBox gbDrugInteraction;
        private System.Windows.Forms.Label lblMedDatabaseVendor;
        /// <summary>
        /// Keyed by database identifier; InitInteractionList adds its entries.
        /// </summary>
        private GalsaNexPharmacyAdmin.UserControls.KeyValueComboBox cboDrugDatabase;
        private Telerik.WinControls.UI.RadCheckBox chkEnableDrugInteractionChecks;
        private System.Windows.Forms.Label _lblInteractions;
        /// <summary>
        /// Its keys are the strings 0, 2 and 3, parsed into the stored interaction level.
        /// </summary>
        private GalsaNexPharmacyAdmin.UserControls.KeyValueComboBox cboDrugInteraction;
        private System.Windows.Forms.GroupBox grpWitness;
        private Telerik.WinControls.UI.RadCheckBox chkNewMeds;
        private Telerik.WinControls.UI.RadCheckBox chkDCMeds;
        private System.Windows.Forms.GroupBox grpReordering;
        /// <summary>
        /// Hidden by LoadSettings, but its value still round-trips through the center's default
        /// cycle type.
        /// </summary>
        private DortaRex.GalsaNex.Controls.Simple.CycleTypeComboBox cycleTypeManual;
        private DortaRex.GalsaNex.Controls.Simple.CycleTypeComboBox cycleTypeImported;
        private System.Windows.Forms.Panel pnlBatchReorderEnabled;
        /// <summary>
        /// Its item index doubles as the BatchReorderCycleEnum value.
        /// </summary>
        private System.Windows.Forms.ComboBox listBatchReorderCycleType;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label _lblDefaultFacilityCycle;
        private System.Windows.Forms.Label _lblDefaultPharmacyCycle;
        private System.Windows.Forms.Label _lblDefaultCycleTypeImported;
        private Telerik.WinControls.UI.RadCheckBox chkBatchReorderEnabled;
        private Telerik.WinControls.UI.RadCheckBox chkReorderQuantityEnabled;
        private System.Windows.Forms.Panel pnlOrderManagementRight;
        private System.Windows.Forms.GroupBox gbCycleConfiguration;
        private CycleDatesForCartsControl ctlCycleDatesForCarts;
        private System.Windows.Forms.RadioButton rbtnUseDifferentCycleDate;
        private System.Windows.Forms.RadioButton rbtnUseSingleCylce;
        private System.Windows.Forms.NumericUpDown udShowNextCycleDays;
        private System.Windows.Forms.Label lblShowNextCycleMedsDays;
        private System.Windows.Forms.Label lblCycleStartDate;
        private System.Windows.Forms.DateTimePicker dtpCycleStartDate;
        private System.Windows.Forms.GroupBox gbReviewMeds;
        private Telerik.WinControls.UI.RadCheckBox chkDisableApproveInDashboard;
        private Telerik.WinControls.UI.RadCheckBox chkDisableApproveInMedPass;
        private Telerik.WinControls.UI.RadCheckBox chkAdjustOrderStartDateToApprovalDate;
        private Telerik.WinControls.UI.RadCheckBox chkDisableGatekeepr;
        /// <summary>
        /// Enabled only while order review is enabled; holds the radios, the scope boxes and the
        /// manual-entry options.
        /// </summary>
        private System.Windows.Forms.Panel pnlReview;
        private Telerik.WinControls.UI.RadCheckBox chkEnteredManuallyByFacilityUsers;
        private Telerik.WinControls.UI.RadCheckBox chkEnteredManuallyByPharmacy;
        private Telerik.WinControls.UI.RadCheckBox chkFlagNewManualOrdersForReview;
        private System.Windows.Forms.Label _lblEnableReview;
        /// <summary>
        /// Enabled only while the Required radio is selected; holds auto-approve, its hours and the
        /// start-date option.
        /// </summary>
        private System.Windows.Forms.Panel pnlReviewRequredTimed;
        private Telerik.WinControls.UI.RadCheckBox chkbxAutoApprove;
        /// <summary>
        /// Hours before auto-approval; ValidHours requires at least 1 when auto-approve is on.
        /// </summary>
        private System.Windows.Forms.NumericUpDown udHours;
        private Telerik.WinControls.UI.RadLabel lblHours;
        private System.Windows.Forms.RadioButton rbtnReviewEnable;
        private System.Windows.Forms.RadioButton rbtnReviewRequired;
        private System.Windows.Forms.Label lblReviewMedsLocked;
        private Telerik.WinControls.UI.RadCheckBox chkReviewVitals;
        private Telerik.WinControls.UI.RadCheckBox chkReviewTreats;
        private Telerik.WinControls.UI.RadCheckBox chkReviewMeds;
        /// <summary>
        /// Master switch for order review, locked on when the center requires review.
        /// </summary>
        private Telerik.WinControls.UI.RadCheckBox chckbxEnableOrderReview;

        #endregion
    }
}
