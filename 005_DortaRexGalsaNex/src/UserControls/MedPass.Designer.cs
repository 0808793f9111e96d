using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Biometrics;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Utils;
using DataCache = DortaRex.GalsaNex.Controls.Util.DataCache;

namespace DortaRex.GalsaNex.UserControls
{
public class MedPass : BaseControl
{
    #region declarations

    // Private Fields
private MedPassContext _passInfo;
    private  SignaturePadDialog _biometricDialog;
    private  BiometricResult _biometricResult;
    private  AssistedLivingCenter _alc;
    #endregion

    #region Constructors

    ~MedPass()
    {
    }

    /// <summary>
    /// Creates the med pass screen for the given facility, time slot, mode and cart group.
    /// </summary>
    /// <param name="alc">The facility the pass is done for.</param>
    /// <param name="timeSlot">The time slot of the pass.</param>
    /// <param name="mode">The kind of pass.</param>
    /// <param name="cartGroup">The group of the selected cart.</param>
    /// <param name="patientInfo">An optional patient to show right away.</param>
    public MedPass(AssistedLivingCenter alc, MedPassTimeSlot timeSlot, MedPassMode mode, CartGroup cartGroup, PatientInfo patientInfo = null)
    {
        _alc = alc;
        // verify the user is allowed to perform the specified function
        _passInfo = new MedPassContext(alc, timeSlot, mode, cartGroup);
        UserIdentity.LoggedInUser.CheckAllowed(_passInfo.ViewRight);

        // initialize all the WinForm controls
        InitializeComponent();

        // Attach this control to the Global static event handler that handles item scanning.
        MainForm.CurrentInstance.EnableBarCodeForControl(this.pickListItemButtonList1);

        this.Disposed += MedPass_Disposed;

        if (OfflineMonitor.CurrentMonitor != null)
        { // show the offline status banner
            this.offlineBanner1.Monitor = OfflineMonitor.CurrentMonitor;
        }
        else
        { // otherwise, hide the banner
            offlineBanner1.Visible = false;
        }

        // let the offline monitor know a med pass is active
        OfflineMonitor.MarkMedPassActivity();

        patientButtons.CurrentSortOrder = AppUserPreferences.MedPassSortOrder;
        patientButtons.DisplayIncompletePatientsOnTop = AppUserPreferences.MedPassSortIncompleteOnTop;
        patientButtons.AfterButtonsDisplayed += PatientButtonsAfterButtonsDisplayed;
        patientButtons.CartSelection = false;

        Guid selectedCartGuid = Guid.Empty;

        switch (cartGroup)
        {
            case CartGroup.Med:
                selectedCartGuid = AppUserPreferences.CartGuid;
                break;

            case CartGroup.Treatment:
                selectedCartGuid = AppUserPreferences.TreatmentCartGuid;
                break;

            case CartGroup.ADL:
                selectedCartGuid = AppUserPreferences.ADLCartGuid;
                break;
        }

        if (selectedCartGuid == Guid.Empty)
        {
            throw new InformationalException("No $(Cart) Selected.  Cannot Continue");
        }

        if (MedPassMode.ADL == _passInfo.Mode)
        {
            patientButtons.TypeFilter = PickList.TypeFilter.ONLY_ADLS;
            patientButtons.CartSelection = true;
            pickListItemButtonList1.ShowInADLPassMode();
        }
        else if (MedPassMode.TREATMENTS == _passInfo.Mode)
        {
            patientButtons.TypeFilter = PickList.TypeFilter.ONLY_TREATMENTS;
            patientButtons.CartSelection = true;
            pickListItemButtonList1.ShowInTreatmentMode();
        }
        else if (MedPassMode.BEHAVIOUR == _passInfo.Mode)
        {
            patientButtons.TypeFilter = PickList.TypeFilter.ONLY_BEHAVIORS;
            pickListItemButtonList1.ShowInBehaviorMode();
        }
        else
        {
            patientButtons.TypeFilter = PickList.TypeFilter.ONLY_MEDS;

            if (!alc.SepTreatments)
            {
                patientButtons.TypeFilter |= PickList.TypeFilter.ONLY_TREATMENTS;
            }
            pickListItemButtonList1.ShowInMedPassMode();

            // Set up Biometrics
            InitializeBiometrics();
        }
        patientButtons.PassInfo = _passInfo;
        patientButtons.CartGuid = selectedCartGuid;

        patientButtons.ButtonClicked += PatientButtonsButtonClicked;

        TreatmentExceptionList exceptions = DataCache.GetExceptionList(_passInfo.ALC); // Med exceptions also used for treatments.

        pickListResultsControl1.PassInfo = _passInfo;
        pickListItemButtonList1.ExceptionList = exceptions;
        pickListItemButtonList1.SetUsingOfPRNsByDefault(
            alc.AlwaysShowPRN ||
            EnvironmentInfo.FeatureList.UKOperatingMode);
        pickListItemButtonList1.TimeSlots = _passInfo.isPRN() ? null : DataCache.GetTimeSlots(_passInfo.ALC, timeSlot.GroupType);
        pickListItemButtonList1.SelectedTimeSlot = _passInfo.Slot;
        pickListItemButtonList1.Pharmacy = MainForm.CurrentInstance.ALCPharmacy;
        pickListItemButtonList1.TypeFilter = patientButtons.TypeFilter;

        patientButtons.SetWarningOfLateMedPass(_passInfo.Slot); // warn if they need to complete the med pass

        if (patientInfo != null)
        {
            LoadScannedPatient(patientInfo);
        }

        MainForm.CurrentInstance.ItemScanned += MedPassItemScanned_EventHanlder;
        MainForm.CurrentInstance.ItemScanned += pickListItemButtonList1.ItemScanned;
    }

    private void MedPass_Disposed(object sender, EventArgs e)
    {
            MainForm.CurrentInstance.ItemScanned -= MedPassItemScanned_EventHanlder; // critical so that barcodes aren't sent when screen isn't displayed
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Occurs after the bar code is scanned so we can process the information.
    /// </summary>
    /// <param name="sender">
    ///  The sending control.
    /// </param>
    /// <param name="args">
    ///  Information about the scanned barcode.
    /// </param>
    private void MedPassItemScanned_EventHanlder(object sender, ScannedItemEventArgs args)
    {
        try
        {
            Cursor = Cursors.WaitCursor;
            if (args.ScannedStrings.Length == 0 ||
                !patientButtons.Visible ||
                pickListItemButtonList1.Visible)
            {
                return;
            }

            // try the physical ID first
            if (!patientButtons.ClickPatientByPhysicalId(args.ScannedStrings[0]))
            {
                // check the current patients for the scanned physical ID
                var lostCardPatient = EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active).FirstOrDefault(x => x.PhysicalID == args.ScannedStrings[0]);
                if (lostCardPatient != null)
                {
                    if (BiometricAccepted(lostCardPatient))
                    {
                        ShowPatientPassData(lostCardPatient);
                    }
                }
                else
                {
                    MainForm.CurrentInstance.ShowPatientMedPass(args.ScannedStrings[0]); // if patientbuttons didn't find it above, go ahead and display it now
                }
            }
            args.Handled = true;
        }
        catch (Exception ex)
        {
            ExceptionDialog.DisplayException(ex, this.ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void PatientButtonsAfterButtonsDisplayed(object sender, EventArgs e)
    {
        // save the sorting preferences
        AppUserPreferences.MedPassSortOrder = patientButtons.CurrentSortOrder;
        AppUserPreferences.MedPassSortIncompleteOnTop = patientButtons.DisplayIncompletePatientsOnTop;
    }

    private void InitializeBiometrics()
    {
        if (!string.IsNullOrEmpty(EnvironmentInfo.CurrentFacility.BiometricsConfig) && SignaturePadConfigList.BiometricsEnabled)
        {
            // find the appropriate biometrics device
            var config = SignaturePadConfigList.FingerprintStartMedPass ?? // find either the start fingerprint
                           SignaturePadConfigList.FingerprintEndMedPass ?? // or end fingerprint
                           SignaturePadConfigList.ResidentSignatureMedPass; // or resident signature

            if (config != null)
            {
                // create the appropriate control
                try
                {
                    // create a biometric dialog based on the control choice
                    _biometricDialog = new SignaturePadDialog(config, "GALSANEX", false);
                    pickListResultsControl1.BiometricDialog = _biometricDialog;
                }
                catch (Exception error)
                {
                    if (error.Message.Contains("Unable to load DLL"))
                    {
                        if (MessageBoxYesNo.ShowMessageBox("Biometric Device Not Installed", "Your facility is setup to use a Biometric device, \r\nhowever the device is not installed properly.\r\n\r\nContinue to notify you of this condition?", ParentForm) == DialogResult.No)
                        {
                            SignaturePadConfigList.BiometricsEnabled = false;
                        }
                    }
                    else
                    {
                        if (MessageBoxYesNo.ShowMessageBox("Biometric Device Not Initialized", "Your facility is setup to use a Biometric device, \r\nhowever the device is not installed properly.\r\n\r\nContinue to notify you of this condition?", ParentForm) == DialogResult.No)
                        {
                            SignaturePadConfigList.BiometricsEnabled = false;
                        }
                    }

                    Cursor = Cursors.WaitCursor;//get it back if it was lost...
                    Application.DoEvents();
                }
            }
        }
    }

    private void DisposeBiometrics()
    {
        // dispose signature dialog
        if (_biometricDialog != null)
        {
            if (_biometricDialog.Editor != null)
                _biometricDialog.Editor.Dispose();
            _biometricDialog.Dispose();
            _biometricDialog = null;
        }
    }

    private void LoadScannedPatient(PatientInfo patient)
    {
        if (!BiometricAccepted(patient))
        {
            DisposeBiometrics();
            throw new BiometricException("Cancelled Biometrics", BiometricExceptionCode.UserCancelled);
        }

        try
        {
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            var pickListProfile = ClientMetrics.StartMetric("MedPassPatientClick");
            OfflineMonitor.MarkMedPassActivity(); // if offline, should still be showing patient lists, so let offline monitor know.
            if (patient.Picture == null)
            {
                // reload the patient info from the cart's current patient list
                var originalPatient = EnvironmentInfo.CurrentFacility.GetCartPatientList(patient.CartGuid, PatientList.Filter.Active, true).FirstOrDefault(match => match.PatientGUID == patient.PatientGUID);
                patient = originalPatient;
            }
            PatientInfo selectedPatient = patient;
            pickListItemButtonList1.SelectedTimeFilterKey = patientButtons.CurrentTimeFilterKey;
            pickListItemButtonList1.Patient = selectedPatient;
            patientButtons.Visible = false;
            pickListResultsControl1.Visible = false;
            pickListItemButtonList1.Visible = true;
            if (pickListItemButtonList1.PickList != null)
            {
                pickListProfile.LogElapsed(pickListItemButtonList1.PickList.Count);
            }
            patientButtons.ScrollPatientButtonIntoView();
        }
        catch (Exception ex)
        {
            ExceptionDialog.DisplayException(ex, this.ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private bool BiometricAccepted(PatientInfo patient)
    {
        _biometricResult = null;
        bool ok = true;
        if (_biometricDialog != null)
        {
            // set appropriate biometric device

            var config = SignaturePadConfigList.FingerprintStartMedPass;
            if (config != null)
            {
                _biometricDialog.SignaturePad = config;
                _biometricDialog.Editor.ClearDataItems();

                IFingerPrint passControl = (IFingerPrint)_biometricDialog.Editor;
                passControl.FingerPrint = patient.Patient.Fingerprint;
                passControl.EnrollOnStartup = string.IsNullOrEmpty(passControl.FingerPrint);
                passControl.FingerprintOnStartup = !passControl.EnrollOnStartup;

                _biometricDialog.Editor.Mode = SignaturePadMode.Fingerprint;
                if (_biometricDialog.Editor.IsDeviceConnected)
                {
                    _biometricDialog.ListItems.Clear();

                    if (_biometricDialog.Question != null)
                    {
                        _biometricDialog.Question.Question = string.Empty; // no screen question for user
                    }

                    ok = _biometricDialog.ShowDialog() == DialogResult.OK;
                    if (ok)
                    {
                        _biometricResult = _biometricDialog.GetSignaturePadResult("Patient", patient.Patient.GUID, "MedPass", null);
                        
                        if (_biometricResult.FingerprintEnrolled && !OfflineMonitor.CurrentlyOffline)
                        { // if biometric was enrolled, save it in the system
                            patient.Patient.Fingerprint = passControl.FingerPrint;
                            patient.Patient.Save();
                        }
                        _biometricResult.Save(); // at this point, this may be the only record that the resident was identified
                    }
                }
                else
                {
                    // the device was not detected, determine how to proceed
                    _biometricDialog.OperatorCancelledWithContinue = ok = MessageBoxYesNo.ShowMessageBox("Biometric Device Not Detected", "Could not detect or connect to the Biometric/Signature Pad device.\r\n\r\nDo you wish to continue anyway?", ParentForm) == DialogResult.Yes;
                }
            }
        }
        return ok;
    }

    /// <summary>
    /// Occurs when the user clicks on a Patient Button. Once the biometric check is
    /// accepted, shows the pick list of the selected patient.
    /// </summary>
    /// <param name="sender">
    ///  The sending control.
    /// </param>
    /// <param name="e">
    /// Event arguments
    /// </param>
    private void PatientButtonsButtonClicked(object sender, EventArgs e)
    {
        try
        {
            if (patientButtons.Visible)
            {
                Cursor = Cursors.WaitCursor;
                var pickListProfile = ClientMetrics.StartMetric("MedPassPatientClick");
                OfflineMonitor.MarkMedPassActivity(); // if offline, should still be showing patient lists, so let offline monitor know.
                var button = (PatientButton)sender;

                if (BiometricAccepted(button.PatientInfo))
                {
                    Cursor = Cursors.WaitCursor;
                    ShowPatientPassData(button.PatientInfo);
                }

                if (pickListItemButtonList1.PickList != null)
                {
                        pickListProfile.LogElapsed(pickListItemButtonList1.PickList.Count);
                }
            }
        }
        catch (Exception ex)
        {
            ExceptionDialog.DisplayException(ex, this.ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void ShowPatientPassData(PatientInfo patientInfo)
    {
            pickListItemButtonList1.SelectedTimeFilterKey = patientButtons.CurrentTimeFilterKey;
            pickListItemButtonList1.SelectedTimeSlot = _passInfo.Slot;
            var selectedPatient = patientInfo;
            pickListItemButtonList1.Patient = selectedPatient;
            patientButtons.Visible = false;
            pickListResultsControl1.Visible = false;
            pickListItemButtonList1.Visible = true;
    }

    #endregion Methods

    #region Properties

    public PatientInfo SelectedPatient
    {
        get { return pickListItemButtonList1.Patient; }
    }

    public MedPassTimeSlot SelectedTimeSlot
    {
        get { return pickListItemButtonList1.SelectedTimeSlot; }
    }

    #endregion Properties

    #region Event Handlers

    private void PickListItemButtonList_ButtonClicked(object sender, PickListItemButtonList.ButtonTypeEventArgs args)
    {
        OfflineMonitor.MarkMedPassActivity(); // record that something was done on medpass pages...since if they're not complete, keep showing

        switch (args.ButtonType)
        {
            case PickListItemButtonList.ButtonType.BackButton:
                patientButtons.Visible = true;
                pickListItemButtonList1.Visible = false;
                pickListResultsControl1.Visible = false;
                patientButtons.ScrollPatientButtonIntoView();
                break;

            case PickListItemButtonList.ButtonType.DispenseButton:
                this.ExecuteLongOperation(() => PickListItemsDispense(args.SkipAllException));
                break;
        }
    }

    private void PickListItemsDispense(TreatmentExceptionInfo skipAllException)
    {
        bool ok, skipchecks;

        // see if we should allow
        if (pickListItemButtonList1.PickList.MedPassSelection != null)
        {
            var selection = pickListItemButtonList1.PickList.MedPassSelection;
            if (!selection.IsAvailableToCurrentUser)
            {
                string message = "FYI - Some items here were pre-selected earlier by " + selection.EnteredBy + ".\r\nIf you continue, those selections will be cancelled.\r\n\r\nDo you want to continue?";
                if (MessageBoxYesNo.ShowMessageBox("Pre-Selection Warning", message, this.ParentForm, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }
        }

        foreach (PickListItem treatment in pickListItemButtonList1.PickList)
        {
            // clear any prior cancellation
            treatment.UnCancelTreatment();
        }
        ok = true;

        skipchecks = skipAllException != null;

        if (pickListItemButtonList1.PickList.IncompletedPickedTreatments &&
            _passInfo.Mode != MedPassMode.TREATMENTS) // treatment passes have no reason to give a warning
        {
            if (_passInfo.Mode == MedPassMode.BEHAVIOUR)
            {
                string message = "One or more behaviors were not selected.\r\n\r\nClick OK to Continue or Cancel to go back and re-select.";
                if (MessageBoxOKCancel.ShowMessageBox("Incomplete Selection", message, this.ParentForm, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    ok = false;
                }
            }
            else if (!skipchecks)
            {
                using (MedPassPickExceptionsDlg dlg = new MedPassPickExceptionsDlg(pickListItemButtonList1.PickList, pickListItemButtonList1.ExceptionList))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        ok = false;
                    }
                }
            }
        }
        if (skipchecks)
        {
            // cancel every pickable item with the skip-all exception
            foreach (var pickListItem in pickListItemButtonList1.PickList)
            {
                if (string.IsNullOrWhiteSpace(pickListItem.FatalError) && pickListItem.CanBePicked)
                {
                    pickListItem.CancelTreatment(skipAllException);
                }
            }
        }
        else if (pickListItemButtonList1.PickList.PickedItems.Length == 0)
        {
            foreach (var pickListItem in pickListItemButtonList1.PickList)
            {
                if (string.IsNullOrWhiteSpace(pickListItem.FatalError) &&
                (pickListItem.ShouldBePicked ||
                (_passInfo.Slot == null && pickListItem.ShouldBePickedForPRN)))
                {
                    if (pickListItem.Picked == false && pickListItem.Cancelled == false)
                    {
                        DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowMessageBox("Invalid Selection", "You must pick at least one item before continuing.", this.ParentForm, MessageBoxIcon.Warning);
                        ok = false;

                        break;
                    }
                }
            }
        }

        // show inventory warnings here, if enabled
        if (ok &&
            _passInfo.ALC != null &&
            _passInfo.ALC.TrackInventory)
        {
            var emergencySupplies = new List<PickListItem>();
            foreach (var item in pickListItemButtonList1.PickList)
            {
                if (item.Picked ||
                    (item.ResultLoaded && item.Result.IsExceptionAffectsInventory))
                {
                    if (item.TrackInventory && item.RemainingInventory < 0M)
                    {
                        var message = OfflineMonitor.CurrentlyOffline ?
                            string.Format("Administering item '{0}' would cause the inventory to be less than zero.\r\nSince you are currently offline, you will be allowed to conintue.\r\nPlease correct this by receiving meds once you are back online.", item.Description) :
                            string.Format("Administering item '{0}' would cause the inventory to be less than zero.\r\nPlease correct the inventory by receiving meds.", item.Description);
                        ok = OfflineMonitor.CurrentlyOffline; // only allowed to continue while offline
                        if (ControlsCommon.ALC.TrackEmergencySupply)
                        {
                            var setAsEmergencySupply = MessageBoxOK.ShowMessageBoxWithResult("No Inventory", message, this.ParentForm, MessageBoxIcon.Warning, true);
                            if (setAsEmergencySupply == DialogResult.Yes) { emergencySupplies.Add(item); }

                            if (setAsEmergencySupply != DialogResult.Yes)
                            {
                                ok = false;
                                break;
                            }
                            else
                            {
                                ok = true; // they acknowledged it, move on...
                            }
                        }
                        else
                        {
                            MessageBoxOK.ShowMessageBox("No Inventory", message, this.ParentForm, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            if (ok)
            {
                foreach (var item in emergencySupplies)
                {
                    if (!item.Administered && !item.Cancelled) { item.AdministerTreatment(false); }
                    item.Result.FromEBox = true;
                }
            }
        }

        foreach (var item in pickListItemButtonList1.PickList)
        {
            if (item.Picked ||
                (item.ResultLoaded && item.Result.IsExceptionAffectsInventory))
            {
                if (item.IsPendingDC)
                {
                    var message = "Item '" + item.Description + "' is currently pending approval to be discontinued.  If you are certain that this order can still be administered, you may still continue.\r\n\r\nClick OK to continue or Cancel to change your selection.";
                    if (MessageBoxOKCancel.ShowMessageBox("Confirm Selection", message, this.ParentForm, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        ok = false; break;
                    }
                }
            }
        }

        if (ok)
        {
            // check for orders whose 24-hour maximum dose has been reached
            ok = CheckExceeded24MaxAmount();
        }

        if (ok)
        {
            var logProfilingStart = ClientMetrics.StartMetric("MedPassDisplayResults");

            pickListResultsControl1.SetOfflineState(this._offline);
            pickListResultsControl1.SkipAllException = skipAllException;
            pickListResultsControl1.ExceptionList = pickListItemButtonList1.ExceptionList;
            pickListResultsControl1.PatientInfo = pickListItemButtonList1.Patient;
            pickListResultsControl1.PickedItemList = pickListItemButtonList1.PickList;

            try
            {
                Cursor = Cursors.WaitCursor;
                SuspendLayout();
                pickListResultsControl1.Visible = true;
                pickListItemButtonList1.Visible = false;
                patientButtons.Visible = false;
            }
            finally
            {
                this.ResumeLayout();
                Cursor = Cursors.Default;
            }
                logProfilingStart.LogElapsed(pickListResultsControl1.PickedItemList.PickedCount);
        }
    }
    /// <summary>
    /// Check if the order max amount will be exceeded in 24-hour dose.
    /// </summary>
    /// <returns>True if the user may continue.</returns>
    private bool CheckExceeded24MaxAmount()
    {
        foreach (var item in pickListItemButtonList1.PickList)
        {
            if (item.Picked == true && item.Max24HourDosage > 0 && item.GivenForLast24Hours >= item.Max24HourDosage)
            {
                var type = UserWarningType.DayMaximumDosageExceeding;
                if (MedPassWarningDialog.ShowMessageBox(item, this.ParentForm, type) != DialogResult.OK)
                {
                    return false;
                }
            }
        }
        return true;
    }
    private void pickListResultsControl1_BackButtonClicked(object sender, EventArgs e)
    {
        OfflineMonitor.MarkMedPassActivity(); // record that something was done on medpass pages...since if they're not complete, keep showing
        pickListItemButtonList1.Visible = true;
        patientButtons.Visible = false;
        pickListResultsControl1.Visible = false;
        patientButtons.ScrollPatientButtonIntoView();
    }

    private void pickListResultsControl1_RecordButtonClicked(object sender, EventArgs e)
    {
        OfflineMonitor.MarkMedPassActivity(); // record that something was done on medpass pages...since if they're not complete, keep showing
        pickListItemButtonList1.Visible = false;
        patientButtons.Visible = true;
        pickListResultsControl1.Visible = false;
        if (OfflineMonitor.OfflineEnabled)
        {
            OfflineMonitor.CurrentMonitor.RefreshStatusInfo();
        }
        patientButtons.ScrollPatientButtonIntoView();
    }

    #endregion Event Handlers

    #region IDisposable Members

    /// <summary>
    /// Called to finish cleaning up this control.
    /// </summary>
    /// <param name="disposing">
    /// Should only be set to true when called from the <see cref="Base.Dispose()"/>
    /// method.  This method is called implicitly by other methods so other cleanup
    /// routines don't have to be included.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        if (pickListItemButtonList1 != null)
        {
            MainForm.CurrentInstance.ItemScanned -= pickListItemButtonList1.ItemScanned;
        }
        DisposeBiometrics();

        base.Dispose(disposing);
    }
    #endregion IDisposable Members

    #region Windows Form Designer generated code

    // Required by the Winforms Designer
private IContainer components;
    private OfflineBanner offlineBanner1;
    private PickListResultsControl pickListResultsControl1;
    private PickListItemButtonList pickListItemButtonList1;
    private MedPassPatientButtonList patientButtons;

    /// <summary>
    /// Initialize the winform controls in this control being careful not to alter
    /// the methods generated by the winform designer.
    /// </summary>
    private void InitializeComponent()
    {
        this.offlineBanner1 = new OfflineBanner();
        this.pickListResultsControl1 = new PickListResultsControl();
        this.pickListItemButtonList1 = new PickListItemButtonList();
        this.patientButtons = new MedPassPatientButtonList();
        this.radPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // radPanel1
        // 
        this.radPanel1.BackColor = System.Drawing.Color.Transparent;
        this.radPanel1.Controls.Add(this.pickListResultsControl1);
        this.radPanel1.Controls.Add(this.pickListItemButtonList1);
        this.radPanel1.Controls.Add(this.patientButtons);
        this.radPanel1.Location = new System.Drawing.Point(0, 26);
        this.radPanel1.Size = new System.Drawing.Size(1116, 501);
        //
        // offlineBanner1
        // 
        this.offlineBanner1.AutoScroll = true;
        this.offlineBanner1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
        this.offlineBanner1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.offlineBanner1.Dock = System.Windows.Forms.DockStyle.Top;
        this.offlineBanner1.Location = new System.Drawing.Point(0, 2);
        this.offlineBanner1.Monitor = null;
        this.offlineBanner1.Name = "offlineBanner1";
        this.offlineBanner1.RaiseDataChangedEvents = false;
        this.offlineBanner1.Size = new System.Drawing.Size(1116, 24);
        this.offlineBanner1.TabIndex = 0;
        this.offlineBanner1.TabStop = false;
        // 
        // pickListResultsControl1
        // 
        this.pickListResultsControl1.AutoScroll = true;
        this.pickListResultsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pickListResultsControl1.Location = new System.Drawing.Point(2, 2);
        this.pickListResultsControl1.Margin = new System.Windows.Forms.Padding(0);
        this.pickListResultsControl1.Name = "pickListResultsControl1";
        this.pickListResultsControl1.PatientInfo = null;
        this.pickListResultsControl1.PickedItemList = null;
        this.pickListResultsControl1.RaiseDataChangedEvents = false;
        this.pickListResultsControl1.Size = new System.Drawing.Size(1112, 497);
        this.pickListResultsControl1.TabIndex = 1;
        this.pickListResultsControl1.Visible = false;
        this.pickListResultsControl1.BackButtonClicked += new System.EventHandler(this.pickListResultsControl1_BackButtonClicked);
        this.pickListResultsControl1.RecordButtonClicked += new System.EventHandler(this.pickListResultsControl1_RecordButtonClicked);
        // 
        // pickListItemButtonList1
        // 
        this.pickListItemButtonList1.AutoScroll = true;
        this.pickListItemButtonList1.Cursor = System.Windows.Forms.Cursors.Default;
        this.pickListItemButtonList1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pickListItemButtonList1.ExceptionList = null;
        this.pickListItemButtonList1.Location = new System.Drawing.Point(2, 2);
        this.pickListItemButtonList1.Margin = new System.Windows.Forms.Padding(0);
        this.pickListItemButtonList1.Name = "pickListItemButtonList1";
        this.pickListItemButtonList1.Patient = null;
        this.pickListItemButtonList1.Pharmacy = null;
        this.pickListItemButtonList1.PickList = null;
        this.pickListItemButtonList1.RaiseDataChangedEvents = false;
        this.pickListItemButtonList1.SelectedTimeFilterKey = 0;
        this.pickListItemButtonList1.SelectedTimeSlot = null;
        this.pickListItemButtonList1.Size = new System.Drawing.Size(1112, 497);
        this.pickListItemButtonList1.TabIndex = 1;
        this.pickListItemButtonList1.TimeSlots = null;
        this.pickListItemButtonList1.TypeFilter = DortaRex.GalsaNex.Objects.Business.PickList.TypeFilter.ALL;
        this.pickListItemButtonList1.Visible = false;
        this.pickListItemButtonList1.ButtonClicked += new System.EventHandler<DortaRex.GalsaNex.Controls.MedPass.PickListItemButtonList.ButtonTypeEventArgs>(this.PickListItemButtonList_ButtonClicked);
        // 
        // patientButtons
        // 
        this.patientButtons.Dock = System.Windows.Forms.DockStyle.Fill;
        this.patientButtons.AutoScroll = true;
        this.patientButtons.CartGuid = new System.Guid("00000000-0000-0000-0000-000000000000");
        this.patientButtons.CartSelection = false;
        this.patientButtons.CurrentSortOrder = null;
        this.patientButtons.Cursor = System.Windows.Forms.Cursors.Default;
        this.patientButtons.DisplayIncompletePatientsOnTop = true;
        this.patientButtons.Location = new System.Drawing.Point(3, 3);
        this.patientButtons.MinimumSize = new System.Drawing.Size(220, 230);
        this.patientButtons.Name = "patientButtons";
        this.patientButtons.Padding = new System.Windows.Forms.Padding(8);
        this.patientButtons.RaiseDataChangedEvents = false;
        this.patientButtons.Size = new System.Drawing.Size(1110, 495);
        this.patientButtons.TabIndex = 0;
        this.patientButtons.TypeFilter = DortaRex.GalsaNex.Objects.Business.PickList.TypeFilter.ALL;
        //
        // MedPass
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.offlineBanner1);
        this.Name = "MedPass";
        this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
        this.Size = new System.Drawing.Size(1116, 527);
        this.Controls.SetChildIndex(this.offlineBanner1, 0);
        this.Controls.SetChildIndex(this.radPanel1, 0);
        this.radPanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion Windows Form Designer generated code
}
}
