/*
 * Hosts a resident list on the left and a set of tabbed pages for the selected resident on the
 * right. Selecting a resident, a top tab, a profile sub-tab or a lab sub-tab all go through
 * DisplayCurrentPatientOnSelectedTab, which gives the patient only to the controls on the page now
 * showing; the other pages catch up when they are selected. Wounds, Labs, Chart Notes, ADLs, Tasks
 * and Info Orders are created on demand by PatientControlLazyLoader, while the profile, orders and
 * lab history controls are built by the designer. Saving, cancelling, merging or reloading in the
 * profile editor reloads or updates the list and reselects a resident by GUID, and SetOfflineState
 * enables or disables tabs by connection state and rights.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.FaceSheet.Profile;

namespace DortaRex.GalsaNex.UserControls
{
  public partial class PatientControl : BaseControl
  {
    /// <summary>
    /// Shared by all instances: the constructor adds one and the finalizer takes one away.
    /// Interlocked is used because the finalizer runs on its own thread.
    /// </summary>
    private static int _ctlCount;

    private AssistedLivingCenter _alc;
    /// <summary>
    /// Starts as "users", but nothing applies it until ShowTreatment is set, so the designer's
    /// selected page (Orders) stays selected until then.
    /// </summary>
    private string _showTreatment = "users";
    /// <summary>
    /// Holds the ViewResidentDocuments right from the last patient display. It is false until then,
    /// so the SetOfflineState call in the constructor leaves Documents disabled until a patient is
    /// shown.
    /// </summary>
    private bool _documentsTabEnabled;
    private PatientControlLazyLoader _ctlLazyLoader;

    /// <summary>
    /// InitializeComponent must run first because every later step uses the designer's controls.
    /// When online, the security profile is refreshed before the list loads, since the list is
    /// filtered by a security right.
    /// </summary>
    public PatientControl(AssistedLivingCenter alc, PatientsControl.SortOrderHolder sortOrderHolder)
    {
      System.Threading.Interlocked.Increment(ref _ctlCount);

      _alc = alc;
      InitializeComponent();

      if (!OfflineMonitor.CurrentlyOffline)
        UserIdentity.LoggedInUser.RefreshSecurityProfile();

      patientsControl.Initialize(_alc, sortOrderHolder);
      patientsControl.ReloadPatientList();

      // The designer already attaches these three handlers, so each is removed before it is added
      // again to keep exactly one subscription.
      patientProfile.Saved -= PatientProfileSaved;
      patientProfile.Saved += PatientProfileSaved;

      patientProfile.Cancelled -= PatientProfileCancelled;
      patientProfile.Cancelled += PatientProfileCancelled;

      patientProfile.NeededReload -= PatientProfileOnNeededReload;
      patientProfile.NeededReload += PatientProfileOnNeededReload;

      patientProfile.Merged -= patientProfile_Merged;
      patientProfile.Merged += patientProfile_Merged;

      patientProfile.NeedToShowAttachments += patientProfile_NeedToShowAttachments;

      // Assigned rather than added, so this callback replaces anything the profile held before.
      patientProfile.BowelHealthSettingsChanged = PatientProfile_BowelHealthSettingsChanged;

      patientTreatmentsControl1.Pharmacy = MainForm.CurrentInstance.ALCPharmacy;
      // The main form outlives this control; Dispose removes this subscription so the form stops
      // calling into a disposed orders control.
      MainForm.CurrentInstance.ItemScanned += patientTreatmentsControl1.ItemScanned;
      patientTreatmentsControl1.OrdersWereSuspendedEventHandler += OnOrdersWereSuspendedEventHandler;
      patientProfile.OrdersWereSuspendedEventHandler += OnOrdersWereSuspendedEventHandler;

      ctlLabHistory.NewLabWasCreated += new EventHandler(OnNewLabWasCreated);

      // Each registration ties a control type to the top tab that shows it and the page that hosts
      // it. Labs is the exception: its control sits on pageLabOrders inside tabViewLab, so
      // displaying it needs the lab sub-tab as well.
      _ctlLazyLoader = new PatientControlLazyLoader(this);
      _ctlLazyLoader.OrdersWereSuspendedEventHandler += OnOrdersWereSuspendedEventHandler;
      _ctlLazyLoader.RegisterControl<PatienWoundManagementControl>(tabWounds, tabWounds, "DisplayWounds");
      _ctlLazyLoader.RegisterControl<LabOrdersControl>(tabLabs, pageLabOrders, "DisplayLabList");
      _ctlLazyLoader.RegisterControl<ChartNotesControl>(tabChartNotes, tabChartNotes, "DisplayChartNotes");
      _ctlLazyLoader.RegisterControl<ADLOrdersControl>(tabADLs, tabADLs, "DisplayADLOrders");
      _ctlLazyLoader.RegisterControl<TaskMaintenance>(tabTasks, tabTasks, "DisplayTaskList");
      _ctlLazyLoader.RegisterControl<StandingOrdersControl>(tabStandingOrders, tabStandingOrders, "DisplayInfoOrders");

      // Applied only after the pages exist, because it sets Enabled on several of them.
      SetOfflineState(_offline);

      tabStripPatientProfile.SelectedPage = tabItemProfile;

      // Each center setting that is off removes its tab for good. That is why SetOfflineState
      // first checks that Wounds is still present.
      if (alc.ChartingNotesEnabled == false)
        PatientTabStrip.Pages.Remove(tabChartNotes);

      if (alc.TrackADL == false)
        PatientTabStrip.Pages.Remove(tabADLs);

      if (alc.EnableLabManagement == false)
        PatientTabStrip.Pages.Remove(tabLabs);

      if (alc.EnableWoundManagement == false)
        PatientTabStrip.Pages.Remove(tabWounds);

      // Intake/Output needs both the center setting and the feature list; either one being false
      // removes the sub-tab.
      if (alc.EnableIntakeOutput == false || EnvironmentInfo.FeatureList.IntakeOutput == false)
        tabStripPatientProfile.Pages.Remove(tabIntakeOutput);

      // Starts hidden. Only PatientProfile_BowelHealthSettingsChanged can show it again.
      tabBowelHealth.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
      ctlPatientBowelHealthControl.SelectedFilter = AppUserPreferences.BowelMovementFilter;
      // Saves every filter change to user preferences, so the next control starts with the same
      // filter.
      ctlPatientBowelHealthControl.SelectedFilterChanged += (s, e) =>
      {
        AppUserPreferences.BowelMovementFilter = ctlPatientBowelHealthControl.SelectedFilter;
      };

      ApplyFeatureList();
      SoftwareFeatureUsage.AddUse(SoftwareFeature.ResidentOrders);
    }

    private void OnNewLabWasCreated(object sender, EventArgs e)
    {
      // Pushes the patient to the lab orders page again so the new lab appears (cleared first: the
      // loader skips the patient the page already shows).
      _ctlLazyLoader.SetPatient(tabLabs, null);
      _ctlLazyLoader.SetPatient(tabLabs, SelectedPatient);
    }

    /// <summary>
    /// Suspensions are sent to both the orders control and the lazily loaded controls, so every
    /// built view shows the suspended orders for the selected patient.
    /// </summary>
    private void OnOrdersWereSuspendedEventHandler(List<Guid> guids, TreatmentSuspension suspendInfo)
    {
      patientTreatmentsControl1.UpdateSuspendedOrders(guids, suspendInfo, SelectedPatient);
      _ctlLazyLoader.UpdateSuspendedOrders(guids, suspendInfo, SelectedPatient);
    }

    private void patientProfile_NeedToShowAttachments(object sender, EventArgs e)
    {
      tabStripPatientProfile.SelectedPage = tabDocuments;
    }

    /// <summary>
    /// The tab is shown only when the patient setting and the center's monitoring flag are both
    /// true. For example, true with a false center flag leaves it collapsed.
    /// </summary>
    private void PatientProfile_BowelHealthSettingsChanged(bool bowelHealthEnabled)
    {
      tabBowelHealth.Item.Visibility =
        bowelHealthEnabled && _alc.EnableBowelHealthMonitoring
        ? Telerik.WinControls.ElementVisibility.Visible
        : Telerik.WinControls.ElementVisibility.Collapsed;
    }

    /// <summary>
    /// The designer creates the orders control hidden. It is shown on the first layout pass in
    /// which this control is visible, and is left visible on later passes.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);

      if (this.Visible)
      {
        patientTreatmentsControl1.ResumeLayout();
        patientTreatmentsControl1.Visible = true;
      }
    }

    private void ApplyFeatureList()
    {
      featureGUI1.AddControl(tabItemInfo, FeatureItemEnum.FaceSheet);
      featureGUI1.AddControl(tabItemContacts, FeatureItemEnum.FaceSheet);
    }

    /// <summary>
    /// Any value other than the four known strings selects the Profile tab; for example, "labs"
    /// shows Profile. Changing the page raises SelectedPageChanged, which redisplays the current
    /// patient.
    /// </summary>
    public string ShowTreatment
    {
      get { return _showTreatment; }
      set
      {
        _showTreatment = value;

        if (_showTreatment == "users")
          PatientTabStrip.SelectedPage = tabProfile;
        else if (_showTreatment == "orders")
          PatientTabStrip.SelectedPage = tabTreatments;
        else if (_showTreatment == "tasks")
          PatientTabStrip.SelectedPage = tabTasks;
        else if (_showTreatment == "standing orders")
          PatientTabStrip.SelectedPage = tabStandingOrders;
        else
          PatientTabStrip.SelectedPage = tabProfile;
      }
    }

    ~PatientControl()
    {
      System.Threading.Interlocked.Decrement(ref _ctlCount);
    }

    /// <summary>
    /// The sender is the patient the profile was merged into; any other sender is ignored. The
    /// callback is set before the reload so the selection happens once the list has refilled.
    /// </summary>
    private void patientProfile_Merged(object sender, EventArgs e)
    {
      Patient mergedToPatient = sender as Patient;
      if (mergedToPatient != null)
      {
        patientsControl.OnReloadPatientListFinished = delegate
        {
          patientsControl.SelectPatientByGuid(mergedToPatient.GUID);
        };

        patientsControl.ReloadPatientList();
      }
    }

    /// <summary>
    /// Acts only for a new, unsaved patient: the editor is emptied and the list is reloaded.
    /// Cancelling on an existing patient changes nothing here.
    /// </summary>
    private void PatientProfileCancelled(object sender, EventArgs e)
    {
      if (patientProfile.Patient != null && patientProfile.Patient.IsNew)
      {
        patientsControl.ReloadPatientList();
        patientProfile.Patient = null;
      }
    }

    private void PatientProfileOnNeededReload(object sender, EventArgs eventArgs)
    {
      Patient patientForReload = sender as Patient;
      if (patientForReload != null)
      {
        patientsControl.OnReloadPatientListFinished = delegate
        {
          patientsControl.SelectPatientByGuid(patientForReload.GUID);
        };

        patientsControl.ReloadPatientList();
      }
    }

    /// <summary>
    /// An existing patient's row is updated in place, and the header name is refreshed only when
    /// that patient is the one selected. A new patient needs a full reload to appear in the list.
    /// </summary>
    private void PatientProfileSaved(object sender, EventArgs e)
    {
      if (patientProfile.Patient != null && !patientProfile.Patient.IsNew)
      {
        patientsControl.UpdatePatientInfo(patientProfile.Patient);

        if (SelectedPatient != null && patientProfile.Patient.GUID == SelectedPatient.PatientGUID)
        {
          lblPatientName.Text = SelectedPatient.PatientFullName;
        }
      }
      else
        patientsControl.ReloadPatientList();

      // With no selection, the null-coalescing default hides the out-of-facility image.
      imgOof.Visible = SelectedPatient?.IsOutOfFacility ?? false;

      if (OfflineMonitor.OfflineEnabled)
        OfflineMonitor.CurrentMonitor?.UpdateNow(true, false);
    }


    /// <summary>
    /// A null patient leaves the tabs as they are. A new patient hides Vitals, Info, Contacts and
    /// Documents, and a saved patient shows them.
    /// </summary>
    private void UpdatePatientProfileTab(Patient patient)
    {
      if (patient == null)
        return;
      tabItemVitals.Item.Visibility = tabItemContacts.Item.Visibility = tabItemInfo.Item.Visibility = patient.IsNew ? Telerik.WinControls.ElementVisibility.Hidden : Telerik.WinControls.ElementVisibility.Visible;
      tabDocuments.Item.Visibility = patient.IsNew ? Telerik.WinControls.ElementVisibility.Hidden : Telerik.WinControls.ElementVisibility.Visible;
    }

    /// <summary>
    /// Start a new patient and show it in the profile editor.
    /// </summary>
    private void NewPatientButtionClick(object sender, EventArgs e)
    {
      patientsControl.ClearSelection();

      PatientTabStrip.SelectedPage = tabProfile;
      lblPatientName.Text = string.Empty;
      imgOof.Visible = false;

      // Built for this center's organization and GUID, with the placeholder photo. The child
      // controls below are cleared or disabled because the record has not been saved yet.
      Patient newPatient = Patient.Create(_alc.OrganizationId, _alc.GetALCGuid());
      patientProfile.Patient = newPatient;
      patientProfile.Patient.ImportPictureFromImage(Properties.Resources.nophoto2);

      patientProfile.Focus();
      tabStripPatientProfile.SelectedPage = tabItemProfile;
      tabItemProfile.Focus();
      patientVitals1.Patient = null;
      contactsTab.Enabled = false;
      infoTab.Enabled = false;
      documentAttachmentsControl1.Init(newPatient);
      documentAttachmentsControl1.Enabled = false;
      ctlPatientBowelHealthControl.SetPatient(newPatient.GUID, newPatient.FullName);
      ctlPatientBowelHealthControl.Enabled = false;
      ctlPatientIntakeOutputControl.SetPatient(newPatient.GUID, newPatient.FullName);
      ctlPatientIntakeOutputControl.Enabled = false;
      patientTreatmentsControl1.Patient = null;
      ctlLabHistory.Patient = null;
      UpdatePatientProfileTab(newPatient);
    }

    private void PatientPanelBarClick(object sender, EventArgs e)
    {

    }

    private void PatientPanelBarSizeChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Same pattern as the other selection handlers: wait cursor, redisplay, errors shown in a
    /// dialog, and the cursor reset in finally even after a failure.
    /// </summary>
    private void PatientTabStripTabSelected(object sender, EventArgs args)
    {
      // Refesh contests of selected tab
      try
      {
        Cursor = Cursors.WaitCursor;
        DisplayCurrentPatientOnSelectedTab(false);
      }
      catch (Exception ex)
      {
        DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void tabViewLab_SelectedPageChanged(object sender, EventArgs e)
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        DisplayCurrentPatientOnSelectedTab(false);
      }
      catch (Exception ex)
      {
        DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
      }
      finally
      {
        Cursor = Cursors.Default;
      }

    }

    /// <summary>
    /// Comes straight from the list and is null when no resident is selected.
    /// </summary>
    protected PatientInfo SelectedPatient
    {
      get { return patientsControl.SelectedPatient; }
    }

    /// <summary>
    /// patientChanged is true only when the list selection changed; tab switches pass false.
    /// Nothing happens while the list is loading or when no resident is selected. Only the controls
    /// on the page now showing get the patient.
    /// </summary>
    private void DisplayCurrentPatientOnSelectedTab(bool patientChanged)
    {
      if (patientsControl.IsLoading)
        return;

      if (SelectedPatient != null)
      {
        PatientTabStrip.Enabled = true;
        PatientInfo patientInfo = SelectedPatient;
        _ctlLazyLoader.SetPatient(PatientTabStrip.SelectedPage, patientInfo);

        if (patientInfo != null)
        {
          _documentsTabEnabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewResidentDocuments);
          tabDocuments.Enabled = _documentsTabEnabled && _offline == false;
          lblPatientName.Text = patientInfo.PatientFullName;
          imgOof.Visible = patientInfo.IsOutOfFacility;

          if (PatientTabStrip.SelectedPage == tabProfile)
          {
            bool hasEditProfile = IsAllowed(SecurityRight.EditResidents, patientInfo);

            // Reloads the editor when the resident changed or the editor holds a different Patient
            // object. Unsaved edits on the previous patient are cancelled, not kept.
            if (patientChanged || (PatientTabStrip.SelectedPage == tabProfile && patientProfile.Patient != patientInfo.Patient))
            {
              MetricValue metVal = ClientMetrics.StartMetric("DisplayPatientEdit", true);
              if (patientProfile.Patient != null && patientProfile.Patient.IsDirty)
                patientProfile.Patient.CancelEdit();

              patientProfile.Patient = patientInfo.Patient;
              patientProfile.DisableAllExcept911(hasEditProfile);
              metVal.LogElapsed();
            }

            if (tabStripPatientProfile.SelectedPage == tabItemVitals)
            {
              patientVitals1.Patient = patientInfo.Patient;
            }

            if (tabStripPatientProfile.SelectedPage == tabDocuments)
            {
              documentAttachmentsControl1.Init(patientInfo.Patient);
              bool isDocumentsAllowed = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ManageResidentDocuments);
              documentAttachmentsControl1.Enabled = isDocumentsAllowed && !patientInfo.Patient.IsNew;
            }

            if (tabStripPatientProfile.SelectedPage == tabItemContacts)
              contactsTab.SetPatient(patientInfo.Patient.GUID, hasEditProfile);
            else if (tabStripPatientProfile.SelectedPage == tabItemInfo)
              infoTab.SetPatient(patientInfo.Patient.GUID, hasEditProfile);

            if(tabStripPatientProfile.SelectedPage == tabBowelHealth)
            {
               ctlPatientBowelHealthControl.SetPatient(patientInfo.Patient.GUID, patientInfo.PatientFullName);
            }

            if (tabStripPatientProfile.SelectedPage == tabIntakeOutput)
            {
               ctlPatientIntakeOutputControl.SetPatient(patientInfo.Patient.GUID, patientInfo.PatientFullName);
            }

            UpdatePatientProfileTab(patientInfo.Patient);
          }

          // Orders reload only when the GUID differs. When another tab is open and the patient
          // changed, the orders control is cleared, so its null Patient forces a reload on the
          // next visit to Orders.
          if (PatientTabStrip.SelectedPage == tabTreatments)
          {
            if (patientTreatmentsControl1.Patient == null || patientTreatmentsControl1.Patient.PatientGUID != patientInfo.PatientGUID)
            {
              MetricValue metVal = ClientMetrics.StartMetric("DisplayOrderList", true);

              patientTreatmentsControl1.Patient = patientInfo;
              patientTreatmentsControl1.Treatment = null;

              metVal.LogElapsed();
            }
          }
          else if (patientChanged)
          {
            patientTreatmentsControl1.Patient = null;
            patientTreatmentsControl1.Treatment = null;
          }

          if (PatientTabStrip.SelectedPage == tabLabs)
          {
            // Lab orders are keyed by the lab sub-tab, not by tabLabs.
            _ctlLazyLoader.SetPatient(tabViewLab.SelectedPage, patientInfo);

            // Lab history is built by the designer, so it checks for a new patient itself instead
            // of going through the loader.
            if (tabViewLab.SelectedPage == pgvLabHistory)
            {
              if (ctlLabHistory.Patient == null || ctlLabHistory.Patient.PatientGUID != patientInfo.PatientGUID)
              {
                MetricValue metVal = ClientMetrics.StartMetric("DisplayLabHistory", true);
                ctlLabHistory.Patient = patientInfo;
                metVal.LogElapsed();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Add Resident needs both the EditResidents right and a connection. Documents also needs the
    /// right cached by the last patient display.
    /// </summary>
    public override void SetOfflineState(bool offline)
    {
      bool hasAddRight = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditResidents);
      NewPatientButtion.Enabled = hasAddRight && !offline;
      tabItemVitals.Enabled = !offline;
      tabItemInfo.Enabled = !offline;
      tabItemContacts.Enabled = !offline;
      tabDocuments.Enabled = _documentsTabEnabled && !offline;
      tabIntakeOutput.Enabled = !offline;

      // Wounds may have been removed in the constructor, so it is changed only if it is still in
      // the strip.
      if (PatientTabStrip.Pages.Contains(tabWounds))
        tabWounds.Enabled = !offline;


      base.SetOfflineState(offline);
    }

    /// <summary>
    /// After the orders reload, the list's flags for that resident and the profile's buttons are
    /// refreshed.
    /// </summary>
    private void PatientTreatmentsControl1TreatmentsReloaded(PatientInfo patient, TreatmentList treatments)
    {
      patientsControl.UpdatePatientFlags(patient, treatments);
      patientProfile.RefreshButtonsState();
    }

    private void TabStripPatientProfileTabSelected(object sender, EventArgs args)
    {
      // Refesh contests of selected tab
      try
      {
        Cursor = Cursors.WaitCursor;
        DisplayCurrentPatientOnSelectedTab(false);
      }
      catch (Exception ex)
      {
        DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Forces the orders list to reload and clears the patient held for the Info Orders page, so
    /// that page loads again when next shown.
    /// </summary>
    private void OnDCAllOrders(object sender, EventArgs e)
    {
      patientTreatmentsControl1.ForceReloadTreatmentList();
      _ctlLazyLoader.SetPatient(tabStandingOrders, null);
    }

    private void AllOrdersSuspended(object sender, EventArgs e)
        {
            patientTreatmentsControl1.ForceReloadTreatmentList();
        }

    private void StandingOrdersControl1ReloadList(object sender, EventArgs e)
    {
      patientProfile.RefreshButtonsState();
    }

    /// <summary>
    /// The view is logged before the display. An exception from either one is shown in a dialog
    /// instead of being thrown further.
    /// </summary>
    private void patientsControl_OnPatientChanged(PatientInfo patientInfo)
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        UserActivityLogger.LogActivity(ScreenNames.ORDER_MGMT, patientInfo.PatientGUID, patientInfo.PatientFullName, ActionCodes.VIEWED);
        DisplayCurrentPatientOnSelectedTab(true);
      }
      catch (Exception ex)
      {
        DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void patientsControl_OnBeforePatientChange(PatientInfo patientInfo)
    {
      CheckSaveDirty();
    }

    private void CheckSaveDirty()
    {
    }

    private void patientsControl_OnPatientsCountChanged(int count)
    {
      ChangePatientsCount(count);
    }

    /// <summary>
    /// Zero gives "Residents"; 12 gives "Residents: 12".
    /// </summary>
    private void ChangePatientsCount(int count)
    {
      _lblResidentTitle.Text = count > 0 ? $"Residents: {count}" : "Residents";
    }

    /// <summary>
    /// Detaches the handlers and the main form's ItemScanned subscription, then drops the
    /// references to the profile and orders controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      CheckSaveDirty();
      PatientTabStrip.SelectedPageChanged -= new EventHandler(this.PatientTabStripTabSelected);
      PatientTabStrip.Dispose();

      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
      _alc = null;
      if (patientProfile != null)
      {
        patientProfile.Saved -= PatientProfileSaved;
        patientProfile.Cancelled -= PatientProfileCancelled;
        patientProfile.NeededReload -= PatientProfileOnNeededReload;
      }

      if (patientTreatmentsControl1 != null)
      {
        patientTreatmentsControl1.TreatmentsReloaded -= PatientTreatmentsControl1TreatmentsReloaded;
        MainForm.CurrentInstance.ItemScanned -= patientTreatmentsControl1.ItemScanned;
      }

      patientProfile = null;
      patientTreatmentsControl1 = null;
    }

    private void cf(object s, EventArgs e)
    {
      AppUserPreferences.BowelMovementFilter = ctlPatientBowelHealthControl.SelectedFilter;
    }
  }
}
