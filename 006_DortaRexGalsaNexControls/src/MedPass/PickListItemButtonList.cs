/*
 * A single resident's pass screen: patient details on the left, a tab for reviewing informational
 * orders, and a grid of pick-list tiles for the chosen time slot. Setting Patient, TimeSlots or
 * SelectedTimeSlot reloads through InitPickList. That method fetches the pass data, may show a
 * pending sign-off list in place of the tiles, and builds a PickList. Assigning that PickList
 * rebuilds the tiles in CreateButtons and places them in RenderPickListButtons. Barcode scans come
 * in through ItemScanned, are checked against the resident and slot, and pick the matching tiles.
 * Back, Next and skip-all leave through the ButtonClicked event, while saving pre-selections
 * stores the picks and then raises Back.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.MedPass.Configuration;
using DortaRex.GalsaNex.Controls.MedPass.Scanning;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using GalsaNex.Security;
using Telerik.WinControls.UI;

#endregion

namespace DortaRex.GalsaNex.Controls.MedPass {
    /// <summary>
    /// The handlers below all run on the UI thread and share the fields that follow. _buttons
    /// mirrors the tiles in PickListButtonsPanel in sorted pick-list order, except while the
    /// sign-off list occupies the panel.
    /// </summary>
    public class PickListItemButtonList : Base
    {
        /// <summary>
        /// The tiles for the current pick list, in the order returned by GetSortedList.
        /// CreateButtons rebuilds this list, and layout, selection restore, pre-selection and
        /// saving walk it.
        /// </summary>
        private readonly List<PickListItemButton> _buttons = new List<PickListItemButton>();
        /// <summary>
        /// Static, so one pool of tiles is shared by every instance of this control. CreateButtons
        /// draws from it before creating new tiles and skips any it returns that already sit in
        /// this panel.
        /// </summary>
        private static readonly ControlCache<PickListItemButton> _controlCache = new ControlCache<PickListItemButton>();
        /// <summary>
        /// Residents whose sign-offs were completed in this control. InitPickList stops requesting
        /// the Signoffs part for them, so the sign-off list does not come back on the next reload.
        /// </summary>
        private readonly List<Guid> _signedOffPatients = new List<Guid>();
        private PatientInfo _patient;
        private MedPassTimeSlots _timeSlots;
        private MedPassTimeSlot _selectedSlot;
        /// <summary>
        /// Stock items the user added for the current resident. Every Patient assignment resets
        /// this list, and each reload merges it into the new pick list through updateStock.
        /// </summary>
        private List<PickListItem> _stockItems = new List<PickListItem>();
        /// <summary>
        /// Residents whose informational orders have already gone through SetUpStartPage. A GUID is
        /// added the first time, so the review page can appear at most once per resident for the
        /// life of this control.
        /// </summary>
        private List<Guid> _patientWithAcknowledgment = new List<Guid>();
        private AssistedLivingCenter _alc;
        /// <summary>
        /// Flipped by the treatments toggle. PickListTypeFilter also forces it to true when the
        /// facility does not keep treatments separate and the pass is neither behaviors nor ADLs.
        /// </summary>
        private bool _showTreatments;
        /// <summary>
        /// A value of 0 or more narrows the slot window through PickListTimeStats in InitPickList.
        /// MedPassMenuClick sets -1, which loads the whole slot through GetListOfTreatments and
        /// lets the filter dropdown reuse the current pick list.
        /// </summary>
        private int _selectedTimeFilterKey;
        /// <summary>
        /// True only after RenderPickListButtons has laid out tiles for a non-null pick list.
        /// ItemScanned ignores every scan until then.
        /// </summary>
        private bool _readyToScan;
        /// <summary>
        /// Static and internal, so other code can turn off scanning for all instances.
        /// RenderPickListButtons sets it back to true whenever it lays out a pick list.
        /// </summary>
        internal static bool _scanEnabled = true;
        /// <summary>
        /// The sign-off list control built for the current resident, or null. It is cleared when
        /// that control is disposed, when its sign-offs complete, or when a different patient is
        /// assigned.
        /// </summary>
        private PatientTreatmentSignoffList _signoffControl;
        private PickList.TypeFilter _typeFilter = PickList.TypeFilter.ONLY_MEDS;
        private ChartingMenus mnuCharting;

        private AsyncDataLoaderForControl<TableLayoutPanel> _appointmentsDataLoader;
        private bool _onlyTreatmentPickList = false;
        private Pharmacy _pharmacy;

        /// <summary>
        /// Read when barcodes are parsed (its regex) and when new tiles are created (reordering and
        /// drug information path). It has to be set before either happens, because both dereference
        /// it.
        /// </summary>
        public Pharmacy Pharmacy
        {
            get { return _pharmacy; }
            set { _pharmacy = value; }
        }

        /// <summary>
        /// The getter reads the dropdown. The setter clears the dropdown first and then writes the
        /// key to both the dropdown and the field, so InitPickList and the dropdown agree. Setting
        /// it does not reload the list.
        /// </summary>
        public int SelectedTimeFilterKey
        {
            get { return pickListFilterDropDown1.SelectedTimeFilterKey; }
            set
            {
                pickListFilterDropDown1.Clear();
                pickListFilterDropDown1.SelectedTimeFilterKey = value;
                _selectedTimeFilterKey = value;
            }
        }

        /// <summary>
        /// The charting menu is built once here and re-initialised per resident in SetUpStartPage.
        /// With no patient, SetUpStartPage selects the review tab when the facility requires
        /// acknowledgement, and the pass tab otherwise.
        /// </summary>
        public PickListItemButtonList()
        {
            InitializeComponent();

            mnuCharting = new ChartingMenus();
            btnCharting.Items.AddRange(mnuCharting);
            SetUpStartPage(null);
        }

        /// <summary>
        /// Rebuilds the Skip All dropdown from the exceptions shared by every pickable item. The
        /// right that is checked follows the pass type; for example, an ADL pass checks RecordADLs
        /// and a plain med pass checks RecordMedications. Each menu item raises ButtonClicked with
        /// the chosen exception.
        /// </summary>
        private void InitSkipAllButton()
        {
            btnSkipMedPass.Items.Clear();
            SecurityRight skipAllSecurityRight = IsBehaviorPass
                ? SecurityRight.RecordBehaviors
                : TypeFilter == PickList.TypeFilter.ONLY_TREATMENTS
                    ? SecurityRight.RecordTreatments
                    : TypeFilter == PickList.TypeFilter.ONLY_ADLS
                        ? SecurityRight.RecordADLs
                        : SecurityRight.RecordMedications;

            bool securityRightForSkipAllExceptions = UserIdentity.LoggedInUser.IsAllowed(skipAllSecurityRight);

            // If no exceptions, don't allow the "skip all" buttons to be used.
            var pickListItems = PickList?.Where(item => item.CanBePicked);
            // The button is disabled when the user lacks the right, when no item can be picked, or
            // when ExceptionList is null or empty. The "!= true" test treats a null ExceptionList
            // the same as an empty one.
            if (!securityRightForSkipAllExceptions || pickListItems == null || !pickListItems.Any() || (ExceptionList?.Any()) != true)
            {
                btnSkipMedPass.Enabled = false;
                return;
            }

            // Only the exceptions that GetCommonExceptions returns for the pickable items are
            // offered. An empty result also disables the button.
            var commonExceptions = pickListItems.GetCommonExceptions(ExceptionList);
            if (!commonExceptions.Any()) {
                btnSkipMedPass.Enabled = false;
                return;
            }

            foreach (var exception in commonExceptions)
            {
                // The Tag carries the exception, so the one lambda shape below can read it back
                // from the sender.
                var menuItem = new RadMenuItem { Name = exception.ExceptionDescription };
                menuItem.Text = exception.ExceptionDescription;
                menuItem.Tag = exception;

                menuItem.Click += (s, e) => {
                    var senderMenuItem = s as RadMenuItem;
                    // Unlike the shared Next args, these args carry the chosen exception in
                    // SkipAllException, with ButtonType set to DispenseButton.
                    ButtonClicked?.Invoke(this, new ButtonTypeEventArgs(senderMenuItem.Tag as TreatmentExceptionInfo));
                };

                btnSkipMedPass.Items.Add(menuItem);
            }
        }


        public void ShowInTreatmentMode()
        {

        }

        public void ShowInBehaviorMode()
        {

        }

        /// <summary>
        /// ADL passes hide the behaviors toggle, and the Save Selections button follows the
        /// facility's pre-select setting.
        /// </summary>
        public void ShowInADLPassMode()
        {

            btnBehaviors.Visible = false;
            btnSaveSelections.Visible = EnvironmentInfo.CurrentFacility.PreSelectEnabled;

        }

        /// <summary>
        /// Each optional control's visibility follows one facility flag: behaviors, pre-select,
        /// stock items and ADL tracking.
        /// </summary>
        public void ShowInMedPassMode()
        {
            btnBehaviors.Visible = EnvironmentInfo.CurrentFacility.BehaviorEnabled;
            btnSaveSelections.Visible = EnvironmentInfo.CurrentFacility.PreSelectEnabled;
            btnAddStockItems.Visible = EnvironmentInfo.CurrentFacility.StockItemsEnabled;

            btnShowAdl.Visible = EnvironmentInfo.CurrentFacility.TrackADL;
        }

        /// <summary>
        /// Called from the PickList setter whenever TimeSlots is null. It hides the slot, filter,
        /// skip and save controls and relabels the three toggles.
        /// </summary>
        public void ShowInPRNMode()
        {
            btnSkipMedPass.Visible = false;
            btnSaveSelections.Visible = false;
            PRNToggleButton.Visible = false;
            btnMedPass.Visible = false;
            pickListFilterDropDown1.Visible = false;
            btnBehaviors.Text = "Show PRN Behaviors";
            btnTreatments.Text = "Show PRN Treatments";
            btnShowAdl.Text = "Show PRN ADLs";
    

            // The toggles are resized to fit their longer captions: measured width truncated plus
            // 6 pixels. For example, a caption measuring 120.7 pixels gives a width of 126.
            using (Graphics g = CreateGraphics())
            {
                SizeF size = g.MeasureString(btnBehaviors.Text, btnBehaviors.Font);
                btnBehaviors.Width = (int)size.Width + 6;
                size = g.MeasureString(btnTreatments.Text, btnTreatments.Font);
                btnTreatments.Width = (int)size.Width + 6;
                size = g.MeasureString(btnShowAdl.Text, btnShowAdl.Font);
                btnShowAdl.Width = (int)size.Width + 6;

            }
        }

        /// <summary>
        /// Row 3 of tableLayoutMain holds pnlAlertBanner with an absolute height. A height of 30
        /// shows the banner and a height of 0 hides it.
        /// </summary>
        private void DisplayBannerMessage(string msg)
        {
            tableLayoutMain.RowStyles[3].Height = 30;
            lblAlert.Text = msg;
        }

        private void HideBannerMessage()
        {
            tableLayoutMain.RowStyles[3].Height = 0;
        }

        /// <summary>
        /// Combines the pass type with the toggles into the filter used for every fetch. For
        /// example, if the facility does not separate treatments, TypeFilter is ONLY_MEDS and
        /// Behaviors is checked, the result is ONLY_MEDS | ONLY_TREATMENTS | ONLY_BEHAVIORS.
        /// Reading it can set _showTreatments as a side effect, and it requires _alc to be
        /// non-null.
        /// </summary>
        private PickList.TypeFilter PickListTypeFilter {
            get
            {
                var typeFilter = TypeFilter;
                if (!this._alc.SepTreatments && typeFilter != PickList.TypeFilter.ONLY_BEHAVIORS &&
                    typeFilter != PickList.TypeFilter.ONLY_ADLS)
                {
                    _showTreatments = true;
                }

                // With separate treatments, a meds pass and the toggle off, the filter stays meds
                // only. Otherwise, once _showTreatments is true, treatments are OR-ed in.
                if (_alc.SepTreatments && TypeFilter == PickList.TypeFilter.ONLY_MEDS && !_showTreatments)
                {
                    typeFilter = PickList.TypeFilter.ONLY_MEDS;
                }
                else if (_showTreatments)
                {
                    typeFilter |= PickList.TypeFilter.ONLY_TREATMENTS;
                }

                if (btnBehaviors.IsChecked)
                {
                    typeFilter |= PickList.TypeFilter.ONLY_BEHAVIORS;
                }

                if (btnShowAdl.IsChecked)
                {
                    typeFilter |= PickList.TypeFilter.ONLY_ADLS;
                }

                return typeFilter;
            }
        }

        /// <summary>
        /// These tests compare for exact equality, so a combined filter value makes all three
        /// false.
        /// </summary>
        public bool IsBehaviorPass
        {
            get { return TypeFilter == PickList.TypeFilter.ONLY_BEHAVIORS; }
        }

        public bool IsADLPass
        {
            get { return TypeFilter == PickList.TypeFilter.ONLY_ADLS; }
        }

        public bool IsTreatPass
        {
            get { return TypeFilter == PickList.TypeFilter.ONLY_TREATMENTS; }
        }

        private bool PatientAlreadySignedOff(Guid patientGuid)
        {
            return _signedOffPatients.Contains(patientGuid);
        }

        private void SetPatientSignedOff(Guid patientGuid)
        {
            if (!_signedOffPatients.Contains(patientGuid))
            {
                _signedOffPatients.Add(patientGuid);
            }
        }

        private PickList _pickList;

        /// <summary>
        /// The central reload. rememberSelection carries current picks over to the rebuilt tiles.
        /// disableSignoff skips both fetching and checking sign-offs. With no patient, only the
        /// button captions and rights are refreshed.
        /// </summary>
        private void InitPickList(bool rememberSelection, bool disableSignoff = false) {
            _alc = EnvironmentInfo.CurrentFacility;
            HideBannerMessage();
            barcodeScanError1.Visible = false;

            var treatableFiltersAreSelected = _alc != null && _alc.SepTreatments &&
                                   (TypeFilter == PickList.TypeFilter.ONLY_MEDS ||
                                    TypeFilter == PickList.TypeFilter.ONLY_MEDS);

            ChangeToggleButtonText(btnTreatments, "Treatments", _showTreatments);
            btnTreatments.Visible = treatableFiltersAreSelected;

            // Picked items are keyed by PRN flag plus GUID: a PRN item uses its TreatmentGUID and
            // a scheduled item its ScheduleGUID. Two picked items that produce the same key make
            // Add throw.
            Dictionary<Tuple<bool, Guid>, PickListItem> scanned = new Dictionary<Tuple<bool, Guid>, PickListItem>();

            if (Patient != null)
            {
                // When no slot has been chosen, the slot covering the current time is taken,
                // searched in the first slot's group type, or in MedPass when the collection is
                // empty.
                if (SelectedTimeSlot == null && TimeSlots != null)
                {
                    _selectedSlot = TimeSlots.FindSlotForCurrentTime(TimeSlots.FirstOrDefault()?.GroupType ?? TimeSlotGroup.MedPass);
                }

                // Sign-offs are requested only when the gatekeeper is on, the caller did not
                // disable them, and this resident has not already been signed off here.
                GetMedPassDataCommand.MedPassParts parts = GetMedPassDataCommand.MedPassParts.PickList | GetMedPassDataCommand.MedPassParts.StandingOrders;
                if (!EnvironmentInfo.CurrentFacility.DisableGatekeeper && !disableSignoff && !PatientAlreadySignedOff(Patient.PatientGUID))
                {
                    parts |= GetMedPassDataCommand.MedPassParts.Signoffs;
                }

                GetMedPassDataCommand info;
                // With time slots, SelectedTimeSlot must be non-null by now because its GUID and
                // times are read. Without time slots (the PRN pass), no command is run and info
                // stays null.
                if (TimeSlots != null) {
                    info = GetMedPassDataCommand.GetData(Patient.PatientGUID, parts, SelectedTimeSlot.GUID, SelectedTimeSlot.TodayStartTime, SelectedTimeSlot.TodayEndTime, PickListTypeFilter, _alc.ShowDCdFlagDays, _alc.EnableAltMedCart);
                    _infoOrderList1.DisplayStandingOrders(info.StandingOrders);
                }
                else
                {
                    _infoOrderList1.DisplayStandingOrders(_patient);
                    info = null;
                }

                // The TimeSlots == null test comes first so info.Signoffs is never read from a
                // null info. When CheckForPatientSignoffs returns true, the sign-off list replaces
                // the tiles and Next and Skip All are disabled.
                if (TimeSlots == null || disableSignoff || !CheckForPatientSignoffs(info.Signoffs))
                {
                    // This is enabled before the PickList assignment below, because
                    // InitSkipAllButton, run from the setter, may disable it again.
                    btnSkipMedPass.Enabled = true;

                    //preserve selection from old to new.
                    if (rememberSelection && PickList != null)
                    {
                        foreach (PickListItem item in PickList)
                        {
                            // Only picked items with a usable key are kept: a schedule GUID, or a
                            // treatment GUID for PRN items.
                            if (item.Picked && (item.ScheduleGUID != Guid.Empty || (item.IsPRN && item.TreatmentGUID != Guid.Empty)))
                            {
                                scanned.Add(Tuple.Create(item.IsPRN, item.IsPRN ? item.TreatmentGUID : item.ScheduleGUID), item);
                            }
                        }
                    }

                    PickList pickList;
                    // The filter window is clipped to the slot: the later start and the earlier
                    // end are used. For example, a slot of 08:00–10:00 and a filter of 09:00–11:00
                    // give 09:00–10:00.
                    if (_selectedTimeFilterKey >= 0)
                    {
                        var stats = new PickListTimeStats(_selectedTimeFilterKey, _selectedSlot.TodayStartTime, _selectedSlot.TodayEndTime);

                        var startTime = stats.FilterStartTime > _selectedSlot.TodayStartTime
                                            ? stats.FilterStartTime
                                            : _selectedSlot.TodayStartTime;
                        var endTime = stats.FilterEndTime < _selectedSlot.TodayEndTime
                                          ? stats.FilterEndTime
                                          : _selectedSlot.TodayEndTime;

                        pickList = PickList.GetForPatient(Patient.PatientGUID, _selectedSlot.GUID,
                                                           _alc.EnableAltMedCart, startTime, endTime,
                                                           _alc.ShowDCdFlagDays, PickListTypeFilter);
                    }
                    else
                    {
                        pickList = GetListOfTreatments();
                    }

                    // PRN items are shown on a PRN pass, when the PRN toggle is on, or when the
                    // stored pre-selection already holds PRN items.
                    bool showPRN = TimeSlots == null || PRNToggleButton.IsChecked 
                                        || (pickList.MedPassSelection != null && pickList.MedPassSelection.ContainsPRNItems);
                    // PRN and stock updates run before the PickList assignment, because the setter
                    // builds the tiles from the list as it stands at that point.
                    pickList.updatePRN(PickListTypeFilter, showPRN, _alc.ShowDCdFlagDays);

                    pickList.updateStock(_stockItems);
                    pickList.EnableInventoryTracking = _alc.TrackInventory;

                    var user = UserIdentity.LoggedInUser;
                    // The second signature is removed only when the facility enables it, names
                    // roles, and the user belongs to none of those roles.
                    if ((_alc?.EnableSecondSignatureForMedPass ?? false) &&
                        !string.IsNullOrEmpty(_alc.SecondSignatureForUserRoles) &&
                        !user.IsUserLinkedToAnyRoles(StringExtensions.ParseGuids(_alc.SecondSignatureForUserRoles, ',')))
                    {
                        pickList.DisableSecondSignature();
                    }

                    if (pickList.MedPassSelection != null)
                    {
                        // The pre-selection is stamped with the timeout, the same-user rule and
                        // the current user before testing it. The banner appears only for an
                        // expired selection this user could otherwise use.
                        pickList.MedPassSelection.AssignCurrentValues(_alc.PreSelectTimeout, _alc.PreSelectSameUser, user.ContactGUID, true);
                        if (pickList.MedPassSelection.IsExpired && pickList.MedPassSelection.IsAvailableToCurrentUser)
                        {
                            DisplayBannerMessage("Your previous pre-selections have expired.  Please re-select");
                        }
                    }

                    // This assignment rebuilds _buttons, so it has to come before the restore loop
                    // below, which walks the new tiles.
                    PickList = pickList;

                    // Each new tile whose key was picked before is re-picked, passing the old
                    // IsScanned flag so a scanned pick stays scanned. MedPanelClick then refreshes
                    // the tile. For example, a picked PRN with TreatmentGUID T maps to key (true,
                    // T) and finds the new tile with that same key.
                    if (rememberSelection)
                    {
                        foreach (var btn in _buttons)
                        {
                            PickListItem newMatchingItem = btn.PickListItem;
                            if (newMatchingItem != null)
                            {
                                Tuple<bool, Guid> key;
                                if (scanned.ContainsKey(key = Tuple.Create(newMatchingItem.IsPRN, newMatchingItem.IsPRN ? newMatchingItem.TreatmentGUID : newMatchingItem.ScheduleGUID)))
                                {
                                    PickListItem oldMatchingItem = scanned[key];
                                    PickListInteractionHelper.PickWithCheckingExtraConditions(btn.PickListItem, oldMatchingItem.IsScanned.GetValueOrDefault());
                                    btn.MedPanelClick();
                                }
                            }
                        }
                    }
                    else if (pickList.MedPassSelection != null)
                    {
                        // Pre-selections apply only on a fresh load. With rememberSelection the
                        // user's current picks take precedence.
                        ProcessPreSelection(pickList, _buttons);
                    }
                    DispenseButton.Enabled = true;
                }
                else
                {
                    DispenseButton.Enabled = false;
                    btnSkipMedPass.Enabled = false;
                }
            }
            InitializeButtonsView();
        }

        /// <summary>
        /// Picks every tile pre-selected by the current user and not expired. It collects the
        /// pre-selected tiles that can no longer be picked, and the stored selection entries that
        /// match no tile, then shows both lists in a single warning box. With nothing to report, no
        /// box is shown.
        /// </summary>
        private void ProcessPreSelection(PickList pickItems,
                                         List<PickListItemButton> buttons)
        {
            var foundPickItems = new List<PickListItem>();
            var notFoundPickItems = new List<MedPassSelectedItemInfo>();
            string msg;

            foreach (PickListItemButton btn in buttons)
            {
                if (btn.PickListItem.IsPreSelectedCurrentUser &&
                    !btn.PickListItem.IsPreSelectedExpired)
                {
                    if (btn.PickListItem.CanBePicked)
                    {
                        PickListInteractionHelper.PickWithCheckingExtraConditions(btn.PickListItem, btn.PickListItem.MedSelection.IsScanned.GetValueOrDefault());
                        btn.MedPanelClick();
                    }
                    else
                    {
                        foundPickItems.Add(btn.PickListItem);
                    }
                }
            }
            // Each stored entry is checked against every tile with Matches. An entry with no
            // matching tile goes into the second list.
            foreach (MedPassSelectedItemInfo item in pickItems.MedPassSelection)
            {
                bool found = false;
                foreach (PickListItemButton btn in buttons)
                {
                    if (item.Matches(btn.PickListItem))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    notFoundPickItems.Add(item);
                }
            }
            msg = "";
            if (foundPickItems.Count > 0)
            {
                msg += "The following items were pre-selected, but can no longer be administered:\r\n\r\n";
                foreach (PickListItem item in foundPickItems)
                {
                    msg = msg + item.Description + "\r\n";
                }
            }
            if (notFoundPickItems.Count > 0)
            {
                msg += "\r\nThe following pre-selected items are no longer returned for this current $(Med Pass):";
                foreach (MedPassSelectedItemInfo item in notFoundPickItems)
                {
                    msg = msg + item.TreatmentName + "\r\n";
                }
            }
            if (msg.Length > 0)
            {
                MessageBoxOK.ShowMessageBox("Pre-selection", msg, ParentForm, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The caption and report name follow the pass type (TAR, ADL or MAR). The button is
        /// enabled only online and when the user may run that report. Any exception from the lookup
        /// disables the button and is then rethrown.
        /// </summary>
        private void InitializeButtonsView() 
        {
            MARButton.Text = IsTreatPass ? "View TAR" : IsADLPass ? "View ADL Log" : "View MAR";
            string reportName = IsTreatPass ? "TAR" : IsADLPass ? "ADL" : "MAR";
            try
            {
                var reportInfo = DataCache.GetReportByName(ReportList.ReportScope.Facility, reportName);
                MARButton.Enabled = !_offline && UserIdentity.LoggedInUser.IsReportAllowed(reportInfo);
            }
            catch (Exception)
            {
                MARButton.Enabled = false;
                throw;
            }
        }

        /// <summary>
        /// Without time slots (the PRN pass), the query keeps only the PRN follow-ups due from today's
        /// midnight to the next, with an empty pass GUID (updatePRN adds the PRN orders). Otherwise it
        /// covers the full selected slot.
        /// </summary>
        private PickList GetListOfTreatments() {
            PickList.TypeFilter filter;
            var startTime = DateTime.Today;
            var endTime = DateTime.Today.AddDays(1);
            Guid medpassGuid = Guid.Empty;
            if (TimeSlots == null) {
                filter = PickList.TypeFilter.ONLY_PRN_FOLLOWUPS;
            }
            else
            {
                startTime = SelectedTimeSlot.TodayStartTime;
                endTime = SelectedTimeSlot.TodayEndTime;
                medpassGuid = SelectedTimeSlot.GUID;
                // The slot pass uses the combined toggle filter, so treatments, behaviors and ADLs
                // follow the toggles here as well.
                filter = PickListTypeFilter;
            }

            return PickList.GetForPatient(Patient.PatientGUID, medpassGuid, _alc.EnableAltMedCart,
                                           startTime, endTime, _alc.ShowDCdFlagDays, filter);

        }

        /// <summary>
        /// Returns true when pending sign-offs are displayed in place of the tiles. It returns
        /// false for none, for a disabled gatekeeper, for non-facility users, for users without
        /// RecordMedications, and while offline. The sign-off control is built once per resident
        /// and reused on later calls.
        /// </summary>
        private bool CheckForPatientSignoffs(TreatmentList_Signoffs signoffs)
        {
            if (signoffs == null || signoffs.Count == 0)
            {
                return false;
            }

            if (EnvironmentInfo.CurrentFacility.DisableGatekeeper ||
                !UserIdentity.LoggedInUser.IsFacilityUser ||
                !UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordMedications) ||
                OfflineMonitor.CurrentlyOffline)
            {
                return false;
            }

            if (Patient != null && _signoffControl == null)
            {
                // Even with a SignoffCount of 0 the control is kept in _signoffControl, so later
                // calls return false without rebuilding it.
                var signOffsControl = new PatientTreatmentSignoffList();
                signOffsControl.DisplayPatientTreatments(Patient, signoffs);
                //if there was not signoff skip MedPanel
                if (signOffsControl.SignoffCount > 0)
                {
                    ClearChildControls(PickListButtonsPanel);
                    PickListButtonsPanel.Controls.Add(signOffsControl);
                    signOffsControl.Dock = DockStyle.Fill;
                    lblNoMedsFound.Visible = false;
                }
                _signoffControl = signOffsControl;
                // Completion reloads the tiles, and disposal clears the field so a new list can be
                // built.
                _signoffControl.SignoffsCompleted += SignoffControlSignoffsCompleted;
                _signoffControl.Disposed += SignoffControlDisposed;
            }
            return _signoffControl.SignoffCount > 0;
        }

        void SignoffControlDisposed(object sender, EventArgs e)
        {
            _signoffControl = null;
        }

        /// <summary>
        /// Completion clears the panel and records the resident as signed off. It then reloads with
        /// disableSignoff true, so the gatekeeper check is skipped and the tiles are built.
        /// </summary>
        void SignoffControlSignoffsCompleted(object sender, EventArgs e)
        {
            ClearChildControls(PickListButtonsPanel);
            _signoffControl = null;

            if (Patient != null) {
                SetPatientSignedOff(Patient.PatientGUID);
            }
            InitPickList(false, true);
        }

        /// <summary>
        /// Acts only when the control is visible, scanning is on, tiles are laid out and no other
        /// handler took the scan. A scanner is built per scan from the facility format and the
        /// pharmacy regex. Parse errors show a message box, and match errors show the
        /// barcodeScanError1 overlay.
        /// </summary>
        public void ItemScanned(object sender, ScannedItemEventArgs args)
        {
            if (Visible && _scanEnabled && _readyToScan && !args.Handled)
            {
                var scanner = BaseScanner.GetScanner(_alc.BarcodeFormat, this._pharmacy.BarCodeRegex);
                if (scanner.RequiresPackageData)
                {
                    // Scanners that need package data get the resident's package list before
                    // parsing.
                    scanner.PackageList = _patient.MedPackageList;
                }
                ScanHeader hdr = scanner.ParseScan(args);

                if (!string.IsNullOrWhiteSpace(hdr.ScanError))
                {
                    MessageBoxOK.ShowMessageBox("Scanning Error", "Scan failed for the following reason:\r\n\r\n" + hdr.ScanError, ParentForm, MessageBoxIcon.Warning);
                    return;
                }

                var scanResult = ProcessBarcodeScan(hdr);

                if (scanResult.IsError)
                {
                    barcodeScanError1.DisplayInvalidScanMessage(0, scanResult);
                    barcodeScanError1.Visible = true;
                    barcodeScanError1.BringToFront();
                }
                else
                {
                    barcodeScanError1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Header checks run in order and the first failure returns: facility code
        /// (case-insensitive), resident code (exact), then, for non-PRN scans, date and time. For
        /// example, an AdminDate of yesterday while PassDate is today gives "Invalid Date." Items
        /// are matched only after every header check passes.
        /// </summary>
        private ScanResult ProcessBarcodeScan(ScanHeader hdr)
        {
            ScanResult result = new ScanResult();

            if (!String.IsNullOrWhiteSpace(hdr.FacilityId) && !hdr.FacilityId.Equals(_patient.PharmacyFacilCode, StringComparison.CurrentCultureIgnoreCase))
            {
                result.IsError = true;
                result.ScanErrorMessage = "Invalid Facility ID";
                result.ScanErrorDetails = "Facility code '" + hdr.FacilityId + "' does not match resident facility.";
                return result;
            }

            if (!String.IsNullOrWhiteSpace(hdr.PatientId) && hdr.PatientId != _patient.PharmacyPatientCode)
            {
                result.IsError = true;
                result.ScanErrorMessage = "Invalid Resident ID";
                result.ScanErrorDetails =
                    "Unrecognized resident. Confirm that you have the packages for the correct resident.";
                return result;
            }

            if (!hdr.IsPRN)
            {
                if (hdr.AdminDate != null && hdr.AdminDate.Value.Date != _selectedSlot.PassDate)
                {
                    result.IsError = true;
                    result.ScanErrorMessage = "Invalid Date.";
                    result.ScanErrorDetails = $"Scanned items are due to be given {hdr.AdminDate.Value.ToString(DateFormat.ShortDateFormat)}\r\nYou scanned the blister for the wrong date. Please try again.";

                    return result;
                }
                if (hdr.AdminTime != null)
                {
                    // The bounds are inclusive: a time equal to the slot's start or end passes.
                    if (hdr.AdminTime.Value > this._selectedSlot.TodayEndTime || hdr.AdminTime.Value < this._selectedSlot.TodayStartTime)
                    {
                        result.IsError = true;
                        result.ScanErrorMessage = "Invalid Admin Time.";
                        result.ScanErrorDetails = "Scanned items are not due during this pass.\r\nYou are outside the window when these items are scheduled.";

                        return result;
                    }
                }

            }
            // Set when any item in the scan picked at least one tile. The result is reported as
            // PartialSuccess, even when other items failed.
            bool atLeastOneValidItem = false;
            foreach (ScanItem item in hdr.Items)
            {
                // Matches are grouped by scheduled sort time in ascending order. Only the earliest
                // group is picked, so a barcode matching both the 08:00 and the 12:00 tile picks
                // only the 08:00 one.
                var matchingItems = new SortedDictionary<TimeSpan, IList<PickListItemButton>>();

                // Items without a raw barcode are skipped without any error.
                if (String.IsNullOrEmpty(item.RawBarCode)) continue;

                bool foundMatchingBarCode = false;
                string errorText = "Item not found";
                string itemDescription = null;
                // Only the buttons in the panel are searched. Other controls, such as the sign-off
                // list, are skipped.
                foreach (PickListItemButton btn in PickListButtonsPanel.Controls.OfType<PickListItemButton>())
                {
                    if (btn.PickListItem.IsBarcodeMatch(item.RawBarCode) || btn.PickListItem.IsBarcodeMatch(item.BarCode))
                    {
                        itemDescription = btn.PickListItem.Description;
                        // With precise time, the tile's scheduled time must equal the package time
                        // exactly. Dosage is compared only when the package states one.
                        bool correctAdministerTime = !hdr.UsePreciseTime || btn.PickListItem.ScheduledDateTime == hdr.AdminTime;
                        bool correctDosage = !item.Dosage.HasValue || btn.PickListItem.Dosage == item.Dosage.Value;

                        // A greyed tile (her resident out of the facility) is not picked by a scan, as by a click.
                        if (btn.IsEnabled && btn.PickListItem.CanBePicked && correctAdministerTime && correctDosage)
                        {
                            foundMatchingBarCode = true;

                            var key = btn.PickListItem.ScheduledTime4Sorting;
                            if (!matchingItems.ContainsKey(key)) matchingItems[key] = new List<PickListItemButton>();
                            matchingItems[key].Add(btn);

                            atLeastOneValidItem = true;
                        }
                        else
                        {
                            // When the exact time matched under precise time, the error text is
                            // final and the tile search stops for this item. Otherwise later tiles
                            // may overwrite errorText.
                            if (correctAdministerTime && hdr.UsePreciseTime)
                            {
                                if (btn.PickListItem.Completed)
                                {
                                    errorText = "Already Given";
                                    break;
                                }

                                if (!correctDosage)
                                {
                                        errorText = "Dosage does not match package. Verify before administering.";
                                        break;
                                }
                                errorText = "Cannot be selected";
                                break;
                            }

                            // The error text is chosen in order of precedence: already given, then
                            // wrong time, then wrong dosage, then a generic refusal.
                            if (btn.PickListItem.Completed)
                            {
                                errorText = "Already Given";
                            }
                            else if (!correctAdministerTime)
                            {
                                errorText = "Admin time does not match package. Contact Pharmacy to correct.";
                            }
                            else if (!correctDosage)
                            {
                                errorText = "Dosage does not match package. Verify before administering.";
                            }
                            else
                            {
                                errorText = "Cannot be selected";
                            }

                        }
                    }
                }
                // Only the first (earliest) group is processed because of the break below. Tiles
                // in it that were already picked add an "already selected" error, but are still
                // refreshed with MedPanelClick.
                foreach (IList<PickListItemButton> candidates in matchingItems.Values)
                {
                    foreach (PickListItemButton btn in candidates) {
                        if (!btn.PickListItem.Picked)
                        {
                            PickListInteractionHelper.PickWithCheckingExtraConditions(btn.PickListItem, true);
                        }
                        else
                        {
                            result.ScanErrorMessage = "The following items have already been selected:";
                            result.AddError(String.IsNullOrWhiteSpace(item.BarCode) ? item.RawBarCode : item.BarCode,
                                "Please double-check the selected items.",
                                 itemDescription);

                            result.IsError = true;
                        }

                        btn.MedPanelClick();
                    }
                    break;
                }
                // An item is reported only when no tile qualified. The text comes from the last
                // non-qualifying tile, or from the decisive one under precise time, and the
                // description from the last tile whose barcode matched.
                if (!foundMatchingBarCode)
                {
                    result.ScanErrorMessage = "Invalid bar code(s):";
                    result.AddError(String.IsNullOrWhiteSpace(item.BarCode) ? item.RawBarCode : item.BarCode, errorText, itemDescription);
                    result.IsError = true;
                }
            }
            result.PartialSuccess = atLeastOneValidItem;
            return result;
        }

        /// <summary>
        /// Asks the slot for the pass date, showing the late-meds dialog whenever it offers a
        /// choice. Cancelling the dialog returns null so callers stop. A null slot, or a null date
        /// without a cancel, falls back to today.
        /// </summary>
        public static DateTime? GetActualDateForMedPass(MedPassTimeSlot timeSlot)
        {
            bool cancel = false;
            DateTime? actualPassDate = timeSlot?.GetActualDateForMedPass((desc, opt1, val1, opt2, val2) =>
                {
                    using (var dlg = new MedPassLateMeds(desc, opt1, val1, opt2, val2))
                    {
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            cancel = true;
                            return null;
                        }
                        return dlg.SelectedOption;
                    }
                }, DateTime.Now, null) ?? DateTime.Today;

            return cancel ? null : actualPassDate;
        }

        public virtual MedPassTimeSlot SelectedTimeSlot
        {
            get { return _selectedSlot; }
            set
            {
                // A null value is ignored. Choosing the same slot again reloads only when it spans
                // midnight, where MedPassMenuClick may have changed the PassDate on that same
                // object. The warning is refreshed before the reload.
                if (value != null && (value.IsSpanningMidnightSlot || value != _selectedSlot)) {
                    SetWarningOfLateMedPass(value);
                    _selectedSlot = value;
                    btnMedPass.Text = _selectedSlot.DisplayName;
                    InitPickList(false, false);
                }
            }
        }

        public virtual MedPassTimeSlots TimeSlots
        {
            get { return _timeSlots; }
            set {
                // A null value is ignored. The reload runs first, and may pick a slot for the
                // current time, before the slot menu is filled.
                if (value != null) {
                    _timeSlots = value;
                    InitPickList(false, false);
                    FillMedPasses(value);
                }
            }
        }

        /// <summary>
        /// The menu lists the slots in MedPassHelper's sort order. Each item's Tag holds its slot
        /// for MedPassMenuClick.
        /// </summary>
        private void FillMedPasses(MedPassTimeSlots medPasses)
        {
            btnMedPass.Items.Clear();
            if(medPasses != null)
            {
                var sortedTimeslots = MedPassHelper.SortMedPass(medPasses);
                foreach (var timeSlot in sortedTimeslots)
                {
                    RadMenuItem menuItem = new RadMenuItem(timeSlot.DisplayName) { Tag = timeSlot };
                    menuItem.Click += MedPassMenuClick;
                    btnMedPass.Items.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Showing the control re-checks the late-pass warning, because the current date may have
        /// moved since the slot was chosen. The scan-error overlay is repositioned on every
        /// visibility change.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);
            if (Visible && _selectedSlot != null) {
                SetWarningOfLateMedPass(_selectedSlot);
            }
            PositionBarcodeScanError();
        }

        public virtual PatientInfo Patient
        {
            get { return _patient; }
            // A null value is ignored. A different instance (by reference) drops the sign-off
            // control and re-runs the start page. Stock items are cleared on every assignment,
            // even for the same patient.
            set {
                if (value != null) {
                    if (_patient != value) {
                        _signoffControl = null;
                        SetUpStartPage(value);
                    }
                    _patient = value;
                    patientButton1.PatientInfo = _patient;

                    _stockItems = new List<PickListItem>();

                    lblBirthdateAndAge.Text = string.Format("DOB: {0} AGE: {1}", _patient.DateOfBirth.ToString(DateFormat.ShortDateFormat), _patient.Age);
                    lblAllergies.Text = _patient.Allergies;
                    lblAllergies.BackColor = Color.MistyRose;
                    lblDiagnosis.Text = _patient.Diagnoses;

                    var textSize = MeasureTextRenderSize(lblAllergies);
                    // Allergies get at least 40 pixels. Diagnoses are kept between 40 and 160; for
                    // example, a label top of 22 plus text height 100 plus 10 gives 132, and text
                    // height 200 is capped at 160.
                    pnlAllergiesContainer.Height = Math.Max(lblAllergies.Top + textSize.Height + 10, 40);

                    textSize = MeasureTextRenderSize(lblDiagnosis);
                    pnlDiagnosisContainer.Height = Math.Min(Math.Max(lblDiagnosis.Top + textSize.Height + 10, 40), 160);

                    InitPickList(false, false);
                }
            }
        }

        /// <summary>
        /// Opens on the review tab when the facility requires acknowledgement and this resident's
        /// informational orders have not yet been shown here and number more than zero. It also
        /// re-initialises the charting menu for the resident, and with no patient bowel tracking
        /// defaults to on.
        /// </summary>
        private void SetUpStartPage(PatientInfo patient)
        {
            bool hasOrders = false;

            if (EnvironmentInfo.CurrentFacility != null)
            {
                hasOrders = EnvironmentInfo.CurrentFacility.RequireInfoOrderAcknowledgement;
            }

            if (hasOrders && patient != null)
            {
                hasOrders = !_patientWithAcknowledgment.Contains(patient.PatientGUID);
                if (hasOrders)
                {
                    // The GUID is recorded before the orders are counted, so a resident with zero
                    // orders is not queried again.
                    _patientWithAcknowledgment.Add(patient.PatientGUID);

                    StandingOrders standingOrders = StandingOrders.Get (patient.PatientGUID, true);

                    if (InfoOrderList.DisplayOrdersOnPanel (standingOrders, false, pnlInformationalOrders) == 0)
                    {
                        hasOrders = false;
                    }
                }
            }

            tabCtrlForReviewing.SelectedTab = hasOrders ? tabReviewPage : tabMedPassesPage;
            mnuCharting.Init(this,
                            EnvironmentInfo.CurrentFacility,
                            patient?.PatientGUID,
                            patient?.PatientFullName,
                            patient?.TrackBowelHealth ?? true);


            // Charting is hidden in UK operating mode, and otherwise follows the menu's own
            // visibility.
            btnCharting.Visible =
                !EnvironmentInfo.FeatureList.UKOperatingMode && mnuCharting.Visible;
        }

        private void OnErrorOccurred(Exception exc, Thread thread)
        {
            ExceptionDialog.DisplayException(exc, ParentForm, thread);
        }

        public PickList PickList
        {
            get { return _pickList; }
            // A null value is stored without touching the tiles. A non-null list rebuilds the
            // tiles, then refreshes the toggle rights, Save Selections and Skip All, and switches
            // to PRN mode when there are no time slots.
            set
            {
                _pickList = value;
                if (value != null)
                {
                    CreateButtons();

                    btnBehaviors.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewBehPass);
                    btnTreatments.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewTreatPass);

                    btnSaveSelections.Enabled = SaveSelectionBtnEnabled;
                    InitSkipAllButton();

                    if (TimeSlots == null)
                    {
                        ShowInPRNMode();
                    }
                }
            }
        }

        public int ButtonCount
        {
            get { return _buttons.Count; }
        }

        /// <summary>
        /// Each pick change re-evaluates whether selections can be saved.
        /// </summary>
        private void Btn_ItemWasSelected(object sender, EventArgs e)
        {
            btnSaveSelections.Enabled = SaveSelectionBtnEnabled;
        }

        /// <summary>
        /// True when something is picked or the resident already has a pre-selection, and the user
        /// holds PreSelectItems. _pickList has to be non-null when this is read.
        /// </summary>
        private bool SaveSelectionBtnEnabled
        {
            get {
                return (_pickList.PickedCount > 0 || Patient?.IsPreSelected == true) &&
                    UserIdentity.LoggedInUser.IsAllowed(SecurityRight.PreSelectItems);
            }
        }
    
        /// <summary>
        /// Reuses the tiles already in the panel in place, trims extras from the end, and fills any
        /// shortfall from the static cache or with new tiles. For example, with 5 tiles in the
        /// panel, a 3-item list drops the last 2, and a 7-item list reuses 5 and takes 2 more from
        /// the cache.
        /// </summary>
        private void CreateButtons()
        {
            //suspend the layout panel
            //doing so will avoid drawing item by item when adding control between Start/FinishLayoutSuspend
            try
            {
                PickListButtonsPanel.SuspendLayout();

                lblNoMedsFound.Visible = false;

                List<Control> unused = new List<Control>();

                int btnCount = _pickList != null ? _pickList.Count : 0;

                while (PickListButtonsPanel.Controls.Count > btnCount)
                {
                    Control c = PickListButtonsPanel.Controls[PickListButtonsPanel.Controls.Count - 1];
                    c.Hide();
                    PickListButtonsPanel.Controls.Remove(c);
                    unused.Add(c);
                }

                _buttons.Clear();

                _controlCache.MoveFirst();
                // A first control that is not a tile, such as the sign-off list, clears the whole
                // panel, so the index casts below only ever see tiles.
                if ((PickListButtonsPanel.Controls.Count > 0) && (!(PickListButtonsPanel.Controls[0] is PickListItemButton)))
                {
                    PickListButtonsPanel.Controls.Clear();
                }
                if (_pickList != null)
                {
                    int alreadyInPanelCount = 0;
                    foreach (PickListItem item in _pickList.GetSortedList())
                    {
                        PickListItemButton btn;
                        if (alreadyInPanelCount < PickListButtonsPanel.Controls.Count)
                        {
                            // A reused tile gets the new item and patient, then ResetEvents, then
                            // this control's two handlers again.
                            btn = (PickListItemButton)PickListButtonsPanel.Controls[alreadyInPanelCount];
                            btn.PickListItem = item;
                            btn.Patient = Patient;
                            btn.ResetEvents();

                            btn.ItemWasChangedAndRequiredUpdate += Btn_ItemWasChangedAndRequiredUpdate;
                            btn.ItemWasSelected += Btn_ItemWasSelected;
                        }
                        else
                        {
                            btn = _controlCache.GetNext(false, false);
                            // The cache is shared across instances and may return a tile already
                            // placed in this panel, so those are skipped. A null result means the
                            // cache is exhausted, and a new tile is created and appended to it.
                            while (btn != null && PickListButtonsPanel.Controls.Contains(btn))
                            {
                                btn = _controlCache.GetNext(false, false);
                            }
                            if (btn == null)
                            {
                                btn = new PickListItemButton(item);
                                _controlCache.AppendNew(btn);
                                btn.FacilityReOrdering = EnvironmentInfo.FeatureList.Reordering && Pharmacy.FacilityReOrdering;
                                btn.ItemWasChangedAndRequiredUpdate += Btn_ItemWasChangedAndRequiredUpdate;
                                btn.ItemWasSelected += Btn_ItemWasSelected;

                                btn.DrugInformationPath = Pharmacy.DrugInformationPath;
                            }
                            else
                            {
                                btn.Reset();
                                btn.PickListItem = item;
                                btn.ResetEvents();
                                btn.ItemWasChangedAndRequiredUpdate += Btn_ItemWasChangedAndRequiredUpdate;
                                btn.ItemWasSelected += Btn_ItemWasSelected;
                            }
                            
                            // The tile stays hidden until RenderPickListButtons has positioned it
                            // and made it visible.
                            btn.Visible = false;
                            btn.HistoryEnabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewHistory, Patient);
                            btn.Patient = Patient;
                            btn.FacilityReOrdering = EnvironmentInfo.FeatureList.Reordering && Pharmacy.FacilityReOrdering && UserIdentity.LoggedInUser.IsAllowed(SecurityRight.Reorder, Patient);
                            PickListButtonsPanel.Controls.Add(btn);
                        }

                        btn.UpdateStateAndView();
                        _buttons.Add(btn);
                        alreadyInPanelCount++;
                    }
                    RenderPickListButtons();
                }
            }
            finally
            {
                // whatever happens (even if exception thrown) resume the layout
                PickListButtonsPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// A tile change needs a full reload that keeps the current picks. When offline support is
        /// on, the offline status is refreshed first.
        /// </summary>
        void Btn_ItemWasChangedAndRequiredUpdate(object sender, EventArgs e) {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (OfflineMonitor.OfflineEnabled)
                {
                    OfflineMonitor.CurrentMonitor.RefreshStatusInfo();
                }
                InitPickList(true, false);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Flows tiles left to right and wraps when the next one would pass the panel width. A
        /// double-height tile reserves its column in the row below through occupiedRows. For
        /// example, with a 700-pixel panel, 200-pixel tiles and 10 padding, the lefts are 0, 210
        /// and 420, and a fourth tile (630 + 200 &gt; 700) wraps to row 1.
        /// </summary>
        private void RenderPickListButtons()
        {
            int column = 0;
            int row = 0;
            int colPadding = 10;
            int rowPadding = 10;
            List<int> occupiedRows = new List<int>();

            if (_pickList != null)
            {
                foreach (PickListItemButton btn in _buttons)
                {
                    // Columns reserved by a double-height tile above are skipped. Each reservation
                    // is removed once it is used, so it blocks exactly one row.
                    while (occupiedRows.Contains(column)) { occupiedRows.Remove(column); column++; }

                    int left = column * (btn.Width + colPadding);
                    while (left + btn.Width > PickListButtonsPanel.Width)
                    {
                        // A tile wider than the panel stays in column 0 instead of looping. If
                        // column 0 is reserved at that point, the tile moves down one row.
                        if (column == 0)
                        {
                            if (occupiedRows.Contains(column)) { occupiedRows.Remove(column); row++; }
                            break;
                        }
                        row++;
                        column = 0;
                        left = column * (btn.Width + colPadding);

                        while (occupiedRows.Contains(column)) { occupiedRows.Remove(column); column++; left = column * (btn.Width + colPadding); }
                    }
                    int top = row * (btn.DefaultHeight + rowPadding);

                    if (btn.IsDoubleHeight)
                    {
                        occupiedRows.Add(column);
                        // A double-height tile spans two rows plus the gap between them: 2 ×
                        // DefaultHeight + 10.
                        btn.Height = 2 * btn.DefaultHeight + rowPadding;
                    }

                    // AutoScrollPosition.Y is zero or negative when scrolled, so adding it maps
                    // the row position into client coordinates. For example, scrolled by 150, a
                    // row top of 300 is placed at 150.
                    btn.Top = top + PickListButtonsPanel.AutoScrollPosition.Y;
                    btn.Left = left;
                    column++;

                    btn.Visible = true;
                }
                // The static _scanEnabled flag is switched back on for all instances as well.
                _readyToScan = _scanEnabled = true;
            }
            else
            {
                _readyToScan = false;
            }
        }

        /// <summary>
        /// Wired to both Back buttons, on the review page and on the pass page. Errors from
        /// ButtonClicked listeners are shown in a dialog.
        /// </summary>
        private void radButton1_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                OnBackButtonClicked();
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnBackButtonClicked() {
            if (ButtonClicked != null) {
                ButtonClicked(this, ButtonTypeEventArgs.BackButtonTypeEventArgs);
            }
        }

        /// <summary>
        /// Set by the host and read by InitSkipAllButton on each PickList assignment, so it has to
        /// be set before the list for the Skip All menu to reflect it.
        /// </summary>
        public TreatmentExceptionList ExceptionList {
            get;
            set;
        }

        public enum ButtonType {
            BackButton,
            DispenseButton
        }

        /// <summary>
        /// Two shared static instances serve Back and plain Next. The public constructor builds a
        /// Dispense-type instance that carries a skip-all exception.
        /// </summary>
        public class ButtonTypeEventArgs : EventArgs {
            public static ButtonTypeEventArgs BackButtonTypeEventArgs { get; } = new ButtonTypeEventArgs(ButtonType.BackButton);

            public static ButtonTypeEventArgs DispenceButtonTypeEventArgs { get; } = new ButtonTypeEventArgs(ButtonType.DispenseButton);

            protected ButtonTypeEventArgs(ButtonType buttonType) {
                ButtonType = buttonType;
            }

            public ButtonTypeEventArgs(TreatmentExceptionInfo skipAllException)
            {
                ButtonType = ButtonType.DispenseButton;
                SkipAllException = skipAllException;
            }

            public ButtonType ButtonType { get; }
            public TreatmentExceptionInfo SkipAllException { get; }

        }

        /// <summary>
        /// Pages are switched only in code: by SetUpStartPage, the Agreed button and the keyboard
        /// block below. DisplayRectangle returns the base rectangle only in the designer, so pages
        /// can still be edited there.
        /// </summary>
        private class TabControlWithoutTabs : System.Windows.Forms.TabControl
        {
            // Mono's TabControl sends no TCM_ADJUSTRECT (0x1328, answered below): its pages take the whole control here, over the tabs.
            public override System.Drawing.Rectangle DisplayRectangle => DesignMode ? base.DisplayRectangle : ClientRectangle;

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                if (m.Msg == 0x1328 && !DesignMode)
                {
                    m.Result = (IntPtr)1;
                    return;
                }
                base.WndProc(ref m);
            }

            /// <summary>
            /// Ctrl+Tab, Ctrl+PageUp and Ctrl+PageDown are swallowed, so the keyboard cannot skip
            /// the review page.
            /// </summary>
            protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs ke)
            {
                if (ke.Control && (ke.KeyCode == System.Windows.Forms.Keys.Tab || ke.KeyCode == System.Windows.Forms.Keys.PageUp || ke.KeyCode == System.Windows.Forms.Keys.PageDown))
                {
                    return;
                }
                base.OnKeyDown(ke);
            }
        }

        /// <summary>
        /// Raised for Back, for Next and for each Skip All choice. Listeners read ButtonType and
        /// SkipAllException to tell them apart.
        /// </summary>
        public event EventHandler<ButtonTypeEventArgs> ButtonClicked;

        /// <summary>
        /// The resident was already recorded in _patientWithAcknowledgment when the page was shown,
        /// so this only switches tabs.
        /// </summary>
        private void btnNextOnReviewPage_Click(object sender, EventArgs e)
        {
            tabCtrlForReviewing.SelectedTab = tabMedPassesPage;
        }

        private void OnDispenseButtonClicked() {
            if (ButtonClicked != null) {
                ButtonClicked(this, ButtonTypeEventArgs.DispenceButtonTypeEventArgs);
            }
        }

        private void DispenseButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                OnDispenseButtonClicked();
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the report that matches the pass type. The TAR report uses the treatment cart and
        /// falls back to the main cart for SetCart. The ADL report uses the ADL cart when the
        /// facility enables ADL carts and the resident has one, and otherwise the main cart. A
        /// missing ADL report shows an error.
        /// </summary>
        private void MARButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (IsTreatPass)
                {
                    TARReportViewer tarReport =
                        new TARReportViewer(
                            ControlsCommon.GetStandardReportParams(
                                DataCache.GetReportByName(ReportList.ReportScope.Facility, "TAR"), _patient.TreatmentCartGuid), EnvironmentInfo.ReportSettings);
                    tarReport.SetCart(_patient.TreatmentCartGuid ?? _patient.CartGuid);
                    tarReport.SetPatient(_patient.PatientGUID);
                    tarReport.Show();
                }
                else if (IsADLPass)
                {
                    Objects.ReadOnly.ReportInfo reportInfo = DataCache.GetReportByName(ReportList.ReportScope.Facility, "ADL");
                    if (reportInfo != null)
                    {
                        Guid useCart = _patient.CartGuid;

                        if (EnvironmentInfo.CurrentFacility.ADLCartsEnabled) {
                            if (_patient.AdlCartGuid != null) {
                                useCart = _patient.AdlCartGuid.Value;
                            }
                        }

                        Dictionary<string, string> adlLogParams = ControlsCommon.GetStandardReportParams(
                                reportInfo, useCart);
                        BaseARReportViewer adlViewer = new BaseARReportViewer(reportInfo.Path, reportInfo.Title, adlLogParams, EnvironmentInfo.ReportSettings, reportInfo.InInstanceFolder) {};
                        adlViewer.SetCart(useCart);
                        adlViewer.SetPatient(_patient.PatientGUID);
                        adlViewer.Show(ParentForm);
                    }
                    else
                    {
                        MessageBoxOK.ShowMessageBox("Not Found", "ADL Report not found.", ParentForm, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MARReportViewer marReport =
                        new MARReportViewer(
                            ControlsCommon.GetStandardReportParams(
                                DataCache.GetReportByName(ReportList.ReportScope.Facility, "MAR"), Patient.CartGuid), EnvironmentInfo.ReportSettings);
                    marReport.SetCart(_patient.CartGuid);
                    marReport.SetPatient(_patient.PatientGUID);
                    marReport.Show();
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Also called by the treatments, behaviors and ADL toggles with their own sender and args,
        /// which may be null. Every toggle therefore refreshes the PRN caption and reloads while
        /// keeping the current picks.
        /// </summary>
        private void PRNToggleButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                PRNToggleButton.Text = PRNToggleButton.IsChecked ? "Hide PRN" : "Show PRN";
                InitPickList(true);
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Stock items and the behavior report need a connection. The MAR button and the charting
        /// menu re-check their own state.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);
            btnAddStockItems.Enabled = !offline;
            btnViewBehaviorRpt.Enabled = !offline;
            InitializeButtonsView();
            mnuCharting.SetOfflineState(offline);
        }

        /// <summary>
        /// Drops the time filter (-1) and asks for the actual pass date. Cancelling leaves the
        /// current slot unchanged. Otherwise the date is stamped on the slot before assigning it,
        /// which reloads the list.
        /// </summary>
        private void MedPassMenuClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                RadMenuItem menuItem = (RadMenuItem)sender;

                SelectedTimeFilterKey = -1;

                pickListFilterDropDown1.Clear();
                MedPassTimeSlot slot = menuItem.Tag as MedPassTimeSlot;
                var dt = GetActualDateForMedPass(slot);
                if (dt == null)
                {
                    return;
                }
                slot.PassDate = dt.Value;

                SelectedTimeSlot = slot;
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// A new filter key reloads without keeping picks.
        /// </summary>
        private void pickListFilterDropDown1_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                _selectedTimeFilterKey = pickListFilterDropDown1.SelectedTimeFilterKey;

                InitPickList(false);
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void pickListFilterDropDown1_InitializeList(object sender, EventArgs e)
        {
            // With no filter, the current list covers the whole slot. With a filter, the current
            // list holds only the narrowed window, so the full slot is fetched again for the
            // dropdown.
            if (_selectedTimeFilterKey == -1)
            {
                pickListFilterDropDown1.LoadItems(_selectedSlot, PickList);
            }
            else
            {
                pickListFilterDropDown1.LoadItems(_selectedSlot,
                                                  PickList.GetForPatient(Patient.PatientGUID, SelectedTimeSlot.GUID,
                                                                         _alc.EnableAltMedCart,
                                                                         SelectedTimeSlot.TodayStartTime,
                                                                         SelectedTimeSlot.TodayEndTime, _alc.ShowDCdFlagDays,
                                                                         PickListTypeFilter));
            }
        }
        
        /// <summary>
        /// The dialog is modal and gets the resident's local patient record.
        /// </summary>
        private void CreateTaskButtonClick(object sender, EventArgs e)
        {
            using (CreateNewTaskFrm createTask = new CreateNewTaskFrm(_patient.LocalPatient))
            {
                createTask.ShowDialog();
            }
        }

        /// <summary>
        /// Toggle between show or hide Treatments
        /// </summary>
        private void btnTreatments_Click(object sender, EventArgs e)
        {
            // The field is flipped first because PickListTypeFilter reads it during the reload
            // below.
            _showTreatments = !_showTreatments;
            ChangeToggleButtonText(btnTreatments, "Treatments", _showTreatments);
            PRNToggleButton_ToggleStateChanged(sender, null);
        }

        private void ChangeToggleButtonText(Control buttonToChange, string controlText, bool isShown)
        {
            buttonToChange.Text = isShown
                                      ? "Hide " + controlText
                                      : "Show " + controlText;
        }

        /// <summary>
        /// Toggle between show or hide Behaviors
        /// </summary>
        private void btnBehaviors_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            ChangeToggleButtonText(btnBehaviors, "Behaviors", btnBehaviors.IsChecked);
            PRNToggleButton_ToggleStateChanged(sender, args);
        }

        private void btnShowAdl_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            ChangeToggleButtonText(btnShowAdl, "ADLs", btnShowAdl.IsChecked);
            PRNToggleButton_ToggleStateChanged(sender, args);
        }

        /// <summary>
        /// Setting this does not reload the list. In a behavior pass it hides the slot menu, the
        /// filter, Skip All and the MAR button and shows the behavior report button, then refreshes
        /// the MAR caption and rights.
        /// </summary>
        public PickList.TypeFilter TypeFilter
        {
            get { return _typeFilter; }
            set
            {
                _typeFilter = value;

                btnMedPass.Visible = pickListFilterDropDown1.Visible = !IsBehaviorPass;
                btnSkipMedPass.Visible = MARButton.Visible = !IsBehaviorPass;
                btnViewBehaviorRpt.Visible = IsBehaviorPass;

                InitializeButtonsView();
            }
        }

        /// <summary>
        /// Loads the stored selection when one exists and is unexpired. If another user made it and
        /// the same-user rule is on, the user must confirm before it is expired and a new one is
        /// created. The picks are then merged: for example, stored A and B with picks B and C keep
        /// B, remove A and add C. An empty result expires the selection and clears the resident's
        /// flag. The method ends by raising Back.
        /// </summary>
        private void btnSaveSelections_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                bool addingNewSelection = false;
                MedPassSelection medPassSel = null;
                if (_pickList.MedPassSelection != null && _pickList.MedPassSelection.SelectionGUID != Guid.Empty && !_pickList.MedPassSelection.IsExpired)
                {
                    medPassSel = MedPassSelection.Get(_pickList.MedPassSelection.SelectionGUID);
                    if ((medPassSel.ContactGUID != UserIdentity.LoggedInUser.ContactGUID) && _alc.PreSelectSameUser)
                    {
                        if (MessageBoxOKCancel.ShowMessageBox("Confirm Pre-selection", "This will overwrite the pre-selection already performed by " + _pickList.MedPassSelection.EnteredBy + ".", ParentForm, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            return;
                        }
                        medPassSel.Status = MedPassSelection.SelectionStatus.Expired;
                        medPassSel.Save();
                        medPassSel = MedPassSelection.Create(_patient.PatientGUID, SelectedTimeSlot.GUID, SelectedTimeSlot.TodayStartTime);
                        addingNewSelection = true;
                    }
                }
                else
                {
                    medPassSel = MedPassSelection.Create(_patient.PatientGUID, SelectedTimeSlot.GUID, SelectedTimeSlot.TodayStartTime);

                    addingNewSelection = true;
                }
                List<Guid> selectionsThatStay = new List<Guid>();
                List<PickListItem> selectionsToAdd = new List<PickListItem>();
                foreach (var btn in _buttons)
                {
                    if (btn.PickListItem.Picked)
                    {
                        bool found = false;
                        // Each picked tile is checked against the stored entries. The ones that
                        // match are kept by GUID, and the rest become new entries.
                        foreach (MedPassSelectedItem item in medPassSel.Items)
                        {
                            if (item.Matches(btn.PickListItem))
                            {
                                found = true;
                                selectionsThatStay.Add(item.GUID);
                                break;
                            }
                        }
                        if (!found)
                        {
                            selectionsToAdd.Add(btn.PickListItem);
                        }
                    }
                }
                //delete the old ones that are not getting selected
                foreach (MedPassSelectedItem item in new List<MedPassSelectedItem>(medPassSel.Items))
                {
                    if (!selectionsThatStay.Contains(item.GUID))
                    {
                        medPassSel.Items.Remove(item);
                    }
                }
                //add new ones
                foreach (PickListItem p in selectionsToAdd)
                {
                    medPassSel.Items.Add(p);
                }
                if (medPassSel.Items.Count == 0)
                {
                    medPassSel.Status = MedPassSelection.SelectionStatus.Expired;
                    _patient.ClearPreSelectFlag();
                }
                else
                {
                    _patient.SetPreselectFlag(UserIdentity.LoggedInUser.FullName);
                }
                medPassSel.Save();

                // A newly created selection is fetched again and cached on the patient, so the
                // resident list can show it without another load.
                if (addingNewSelection) {
                    var currentSel = MedPassSelectedItemList.GetCurrentForPatient(_patient.PatientGUID, SelectedTimeSlot.GUID, SelectedTimeSlot.TodayStartTime,
                                _alc.PreSelectTimeout, _alc.PreSelectSameUser, UserIdentity.LoggedInUser.ContactGUID, false);
                    
                    if (currentSel != null && currentSel.Count > 0) {
                        _patient.SetMedPassSelection(currentSel[0]);
                    }
                }

                OnBackButtonClicked();
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Passes the facility, cart and resident to the behavior report. Exceptions are not caught
        /// here and reach the caller after the cursor is reset.
        /// </summary>
        private void btnViewBehaviorRpt_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                Dictionary<string, string> behaviorTrackingParams = new Dictionary<string, string>();
                behaviorTrackingParams.Add("ALCID", EnvironmentInfo.CurrentFacility.OrganizationId.ToString());
                behaviorTrackingParams.Add("CARTGUID", Patient.CartGuid.ToString());
                behaviorTrackingParams.Add("PATIENTGUID", Patient.PatientGUID.ToString());

                ReportViewer behaviorTracking = new ReportViewer(ControlsCommon.BehaviorReportPath,
                                                                 "Behavior Report",
                                                                 behaviorTrackingParams,
                                                                 EnvironmentInfo.ReportSettings,
                                                                 ControlsCommon.BehaviorReportInInstanceFolder);
                behaviorTracking.Show(ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Both indicators are hidden first. An ambiguous slot that spans midnight shows the
        /// banner. An ambiguous slot dated other than today shows the picture: the tomorrow image
        /// for +1 day, the yesterday image for -1 day, and the image already set for any other
        /// date.
        /// </summary>
        public void SetWarningOfLateMedPass(MedPassTimeSlot timeSlot) {
            picWarning.Visible = false;
            pnlTimeSlotWarnBanner.Visible = false;

            var ambiguous = timeSlot.IsAmbiguous();

            if (ambiguous && timeSlot.IsSpanningMidnightSlot) {
                pnlTimeSlotWarnBanner.TimeSlot = timeSlot;
                pnlTimeSlotWarnBanner.Visible = true;
            } else if (ambiguous && timeSlot.PassDate != DateTime.Today) {
                if (timeSlot.PassDate == DateTime.Today.AddDays(1)) {
                    picWarning.Image = Resources.tomorrows;
                } else if (timeSlot.PassDate == DateTime.Today.AddDays(-1)) {
                    picWarning.Image = Resources.yesterdays;
                }
                picWarning.Visible = true;
            }
        }

        private void btnAddStockItems_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (OfflineMonitor.CurrentlyOffline)
                {
                    MessageBoxOK.ShowMessageBox("Invalid while Offline", "Cannot add $(Stock Items) while offline.", ParentForm);
                    return;
                }

                using (AddStockItemDialog dlg = new AddStockItemDialog())
                {
                    PickListItem[] stockItems = _pickList.GetStockItems(_alc.OrganizationGUID, PickListTypeFilter);
                    if (dlg.ShowDialog(ParentForm, _patient.PatientFullName, stockItems, _stockItems) == DialogResult.OK)
                    {
                        var newStockItems = dlg.SelectedItems.ToList();
                        foreach (PickListItem item in newStockItems)
                        {
                            item.UnPick();
                            PickListInteractionHelper.PickWithCheckingExtraConditions(item, false);
                        }
                        _stockItems.AddRange(newStockItems);
                        InitPickList(true);
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The caption is set here directly, to match the new checked state.
        /// </summary>
        public void SetUsingOfPRNsByDefault(bool alwaysShowPrn)
        {
            PRNToggleButton.IsChecked = alwaysShowPrn;
            PRNToggleButton.Text = PRNToggleButton.IsChecked ? "Hide PRN" : "Show PRN";
        }

        /// <summary>
        /// The overlay is repositioned, and the tiles are laid out again for the new width with
        /// AutoScroll turned off, then turned back on.
        /// </summary>
        private void PickListButtonsPanel_Resize(object sender, EventArgs e)
        {
            PositionBarcodeScanError();
            PickListButtonsPanel.AutoScroll = false;
            RenderPickListButtons();
            PickListButtonsPanel.AutoScroll = true;
        }

        /// <summary>
        /// Moves the error panel so its top-left lands at point (4, 4) of TimeSlotPanel, using
        /// screen coordinates so parent nesting does not matter. Example: target at screen (504,
        /// 204), panel at screen (300, 100) with Left 140 moves Left to 344. It waits for this
        /// control's window: under Mono the panel's window made before it stayed out of sight.
        /// </summary>
        private void PositionBarcodeScanError()
        {
            if (!IsHandleCreated) return;
            Point screenPos = TimeSlotPanel.PointToScreen(new Point(4, 4));
            Point positionCtl = barcodeScanError1.PointToScreen(new Point(0, 0));

            barcodeScanError1.Location = new Point(barcodeScanError1.Left + (screenPos.X - positionCtl.X), barcodeScanError1.Top + (screenPos.Y - positionCtl.Y));
            barcodeScanError1.MaximizedWidth = TimeSlotPanel.Width - 24;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private BarcodeScanError barcodeScanError1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlPatientDetails;
        private InfoOrderList _infoOrderList1;
        private System.Windows.Forms.Panel pnlAllergiesContainer;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip1;
        private Telerik.WinControls.UI.RadLabelElement radLabelElement1;
        private System.Windows.Forms.Label lblAllergies;
        private System.Windows.Forms.Panel pnlBirthdateAndAge;
        private System.Windows.Forms.Panel pnlDiagnosisContainer;
        private Telerik.WinControls.UI.RadStatusStrip titleBar;
        private Telerik.WinControls.UI.RadLabelElement lblTitle;
        private System.Windows.Forms.Label lblBirthdateAndAge;
        private System.Windows.Forms.Label lblDiagnosis;
        private PatientButton patientButton1;
        private PickListItemButtonList.TabControlWithoutTabs tabCtrlForReviewing;
        private System.Windows.Forms.TabPage tabReviewPage;
        private System.Windows.Forms.TabPage tabMedPassesPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private System.Windows.Forms.Panel PickListAreaPanel;
        private System.Windows.Forms.Label lblNoMedsFound;
        private System.Windows.Forms.Panel PickListButtonsPanel;
        private System.Windows.Forms.FlowLayoutPanel TimeSlotPanel;
        private System.Windows.Forms.PictureBox picWarning;
        private Telerik.WinControls.UI.RadToggleButton btnBehaviors;
        private Telerik.WinControls.UI.RadToggleButton btnTreatments;
        private Telerik.WinControls.UI.RadDropDownButton btnMedPass;
        private PickListFilterDropDown pickListFilterDropDown1;
        private Telerik.WinControls.UI.RadToggleButton PRNToggleButton;
        private System.Windows.Forms.TableLayoutPanel flpButtons;
        private Telerik.WinControls.UI.RadButton btnAddStockItems;
        private Telerik.WinControls.UI.RadDropDownButton btnCharting;
        private Telerik.WinControls.UI.RadDropDownButton btnSkipMedPass;
        private Telerik.WinControls.UI.RadButton MARButton;
        private Telerik.WinControls.UI.RadButton btnSaveSelections;
        private Telerik.WinControls.UI.RadButton DispenseButton;
        private Telerik.WinControls.UI.RadButton btnBack;
        private Telerik.WinControls.UI.RadButton btnViewBehaviorRpt;
        private System.Windows.Forms.Panel pnlAlertBanner;
        private System.Windows.Forms.PictureBox picInfoIcon;
        private System.Windows.Forms.Label lblAlert;
        private System.Windows.Forms.TableLayoutPanel tlInformationalOrdersReview;
        private System.Windows.Forms.Panel panel3;
        private Telerik.WinControls.UI.RadButton btnNextOnReviewPage;
        private Telerik.WinControls.UI.RadButton btnBackOnReviewPage;
        private System.Windows.Forms.Label lblReviewPatientInformationalOrders;
        private System.Windows.Forms.Label lblAgreed;
        private System.Windows.Forms.Panel pnlInformationalOrders;
        private MedPassTimeSlotWarningBanner pnlTimeSlotWarnBanner;
        private System.Windows.Forms.TableLayoutPanel tlpAppointmentBanners;
        private Telerik.WinControls.UI.RadToggleButton btnShowAdl;

        /// <summary>
        /// Disposes only the designer's component container before the base control. Tiles held by
        /// the static cache are not released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires both Back buttons to radButton1_Click and connects the filter
        /// dropdown's Click and InitializeList events and the toggles' state events. It gives
        /// tableLayoutMain's alert row (index 3) an absolute height that DisplayBannerMessage and
        /// HideBannerMessage change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickListItemButtonList));
            this.barcodeScanError1 = new DortaRex.GalsaNex.Controls.MedPass.BarcodeScanError();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlPatientDetails = new System.Windows.Forms.Panel();
            this._infoOrderList1 = new DortaRex.GalsaNex.Controls.MedPass.InfoOrderList();
            this.pnlAllergiesContainer = new System.Windows.Forms.Panel();
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.radLabelElement1 = new Telerik.WinControls.UI.RadLabelElement();
            this.lblAllergies = new System.Windows.Forms.Label();
            this.pnlBirthdateAndAge = new System.Windows.Forms.Panel();
            this.pnlDiagnosisContainer = new System.Windows.Forms.Panel();
            this.titleBar = new Telerik.WinControls.UI.RadStatusStrip();
            this.lblTitle = new Telerik.WinControls.UI.RadLabelElement();
            this.lblBirthdateAndAge = new System.Windows.Forms.Label();
            this.lblDiagnosis = new System.Windows.Forms.Label();
            this.patientButton1 = new DortaRex.GalsaNex.Controls.PatientButton();
            this.tabCtrlForReviewing = new PickListItemButtonList.TabControlWithoutTabs();
            this.tabReviewPage = new System.Windows.Forms.TabPage();
            this.tlInformationalOrdersReview = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblAgreed = new System.Windows.Forms.Label();
            this.btnNextOnReviewPage = new Telerik.WinControls.UI.RadButton();
            this.btnBackOnReviewPage = new Telerik.WinControls.UI.RadButton();
            this.lblReviewPatientInformationalOrders = new System.Windows.Forms.Label();
            this.pnlInformationalOrders = new System.Windows.Forms.Panel();
            this.tabMedPassesPage = new System.Windows.Forms.TabPage();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.PickListAreaPanel = new System.Windows.Forms.Panel();
            this.lblNoMedsFound = new System.Windows.Forms.Label();
            this.PickListButtonsPanel = new System.Windows.Forms.Panel();
            this.TimeSlotPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.picWarning = new System.Windows.Forms.PictureBox();
            this.btnBehaviors = new Telerik.WinControls.UI.RadToggleButton();
            this.btnTreatments = new Telerik.WinControls.UI.RadToggleButton();
            this.btnMedPass = new Telerik.WinControls.UI.RadDropDownButton();
            this.pickListFilterDropDown1 = new DortaRex.GalsaNex.Controls.MedPass.PickListFilterDropDown();
            this.PRNToggleButton = new Telerik.WinControls.UI.RadToggleButton();
            this.flpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnAddStockItems = new Telerik.WinControls.UI.RadButton();
            this.btnCharting = new Telerik.WinControls.UI.RadDropDownButton();
            this.btnSkipMedPass = new Telerik.WinControls.UI.RadDropDownButton();
            this.MARButton = new Telerik.WinControls.UI.RadButton();
            this.btnSaveSelections = new Telerik.WinControls.UI.RadButton();
            this.DispenseButton = new Telerik.WinControls.UI.RadButton();
            this.btnBack = new Telerik.WinControls.UI.RadButton();
            this.btnViewBehaviorRpt = new Telerik.WinControls.UI.RadButton();
            this.pnlAlertBanner = new System.Windows.Forms.Panel();
            this.picInfoIcon = new System.Windows.Forms.PictureBox();
            this.lblAlert = new System.Windows.Forms.Label();
            this.pnlTimeSlotWarnBanner = new DortaRex.GalsaNex.Controls.MedPass.MedPassTimeSlotWarningBanner();
            this.tlpAppointmentBanners = new System.Windows.Forms.TableLayoutPanel();
            this.btnShowAdl = new Telerik.WinControls.UI.RadToggleButton();
            this.panel2.SuspendLayout();
            this.pnlPatientDetails.SuspendLayout();
            this.pnlAllergiesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
            this.pnlBirthdateAndAge.SuspendLayout();
            this.pnlDiagnosisContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleBar)).BeginInit();
            this.tabCtrlForReviewing.SuspendLayout();
            this.tabReviewPage.SuspendLayout();
            this.tlInformationalOrdersReview.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextOnReviewPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackOnReviewPage)).BeginInit();
            this.tabMedPassesPage.SuspendLayout();
            this.tableLayoutMain.SuspendLayout();
            this.PickListAreaPanel.SuspendLayout();
            this.TimeSlotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBehaviors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTreatments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMedPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRNToggleButton)).BeginInit();
            this.flpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddStockItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCharting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkipMedPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MARButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveSelections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DispenseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewBehaviorRpt)).BeginInit();
            this.pnlAlertBanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoIcon)).BeginInit();
            this.pnlTimeSlotWarnBanner.SuspendLayout();
            this.tlpAppointmentBanners.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowAdl)).BeginInit();
            this.SuspendLayout();
            // 
            // barcodeScanError1
            // 
            this.barcodeScanError1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.barcodeScanError1.Location = new System.Drawing.Point(166, 82);
            this.barcodeScanError1.MaximizedWidth = 400;
            this.barcodeScanError1.Minimized = false;
            this.barcodeScanError1.Name = "barcodeScanError1";
            this.barcodeScanError1.Size = new System.Drawing.Size(601, 150);
            this.barcodeScanError1.TabIndex = 0;
            this.barcodeScanError1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlPatientDetails);
            this.panel2.Controls.Add(this.patientButton1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(160, 494);
            this.panel2.TabIndex = 6;
            // 
            // pnlPatientDetails
            // 
            this.pnlPatientDetails.Controls.Add(this._infoOrderList1);
            this.pnlPatientDetails.Controls.Add(this.pnlAllergiesContainer);
            this.pnlPatientDetails.Controls.Add(this.pnlDiagnosisContainer);
            this.pnlPatientDetails.Controls.Add(this.pnlBirthdateAndAge);
            this.pnlPatientDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPatientDetails.Location = new System.Drawing.Point(0, 188);
            this.pnlPatientDetails.Name = "pnlPatientDetails";
            this.pnlPatientDetails.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.pnlPatientDetails.Size = new System.Drawing.Size(160, 306);
            this.pnlPatientDetails.TabIndex = 0;
            // 
            // _infoOrderList1
            // 
            this._infoOrderList1.AutoScroll = true;
            this._infoOrderList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._infoOrderList1.Location = new System.Drawing.Point(0, 144);
            this._infoOrderList1.Name = "_infoOrderList1";
            this._infoOrderList1.RaiseDataChangedEvents = false;
            this._infoOrderList1.Size = new System.Drawing.Size(160, 160);
            this._infoOrderList1.TabIndex = 0;
            // 
            // pnlAllergiesContainer
            // 
            this.pnlAllergiesContainer.Controls.Add(this.radStatusStrip1);
            this.pnlAllergiesContainer.Controls.Add(this.lblAllergies);
            this.pnlAllergiesContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAllergiesContainer.Location = new System.Drawing.Point(0, 73);
            this.pnlAllergiesContainer.Name = "pnlAllergiesContainer";
            this.pnlAllergiesContainer.Size = new System.Drawing.Size(160, 71);
            this.pnlAllergiesContainer.TabIndex = 3;
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radStatusStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radLabelElement1});
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 0);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.SizingGrip = false;
            this.radStatusStrip1.Size = new System.Drawing.Size(160, 29);
            this.radStatusStrip1.TabIndex = 38;
            this.radStatusStrip1.Text = "radStatusStrip1";
            this.radStatusStrip1.ThemeName = "GalsaNex_Theme";
            // 
            // radLabelElement1
            // 
            this.radLabelElement1.AccessibleDescription = "Title";
            this.radLabelElement1.AccessibleName = "Title";
            this.radLabelElement1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabelElement1.Margin = new System.Windows.Forms.Padding(1);
            this.radLabelElement1.Name = "radLabelElement1";
            this.radStatusStrip1.SetSpring(this.radLabelElement1, false);
            this.radLabelElement1.Text = "Allergies";
            this.radLabelElement1.TextWrap = true;
            this.radLabelElement1.UseMnemonic = false;
            // 
            // lblAllergies
            // 
            this.lblAllergies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAllergies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAllergies.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllergies.Location = new System.Drawing.Point(3, 22);
            this.lblAllergies.Name = "lblAllergies";
            this.lblAllergies.Padding = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.lblAllergies.Size = new System.Drawing.Size(152, 49);
            this.lblAllergies.TabIndex = 0;
            this.lblAllergies.Text = "lblAllergies";
            this.lblAllergies.UseMnemonic = false;
            // 
            // pnlBirthdateAndAge
            // 
            this.pnlBirthdateAndAge.Controls.Add(this.lblBirthdateAndAge);
            this.pnlBirthdateAndAge.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBirthdateAndAge.Location = new System.Drawing.Point(0, 2);
            this.pnlBirthdateAndAge.Name = "pnlBirthdateAndAge";
            this.pnlBirthdateAndAge.Size = new System.Drawing.Size(160, 20);
            this.pnlBirthdateAndAge.TabIndex = 1;
            // 
            // pnlDiagnosisContainer
            // 
            this.pnlDiagnosisContainer.Controls.Add(this.titleBar);
            this.pnlDiagnosisContainer.Controls.Add(this.lblDiagnosis);
            this.pnlDiagnosisContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDiagnosisContainer.Location = new System.Drawing.Point(0, 2);
            this.pnlDiagnosisContainer.Name = "pnlDiagnosisContainer";
            this.pnlDiagnosisContainer.Size = new System.Drawing.Size(160, 71);
            this.pnlDiagnosisContainer.TabIndex = 2;
            // 
            // titleBar
            // 
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleBar.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.lblTitle});
            this.titleBar.Location = new System.Drawing.Point(0, 0);
            this.titleBar.Name = "titleBar";
            this.titleBar.SizingGrip = false;
            this.titleBar.Size = new System.Drawing.Size(160, 29);
            this.titleBar.TabIndex = 37;
            this.titleBar.Text = "radStatusStrip1";
            this.titleBar.ThemeName = "GalsaNex_Theme";
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = "Title";
            this.lblTitle.AccessibleName = "Title";
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Margin = new System.Windows.Forms.Padding(1);
            this.lblTitle.Name = "lblTitle";
            this.titleBar.SetSpring(this.lblTitle, false);
            this.lblTitle.Text = "Diagnoses";
            this.lblTitle.TextWrap = true;
            this.lblTitle.UseMnemonic = false;
            // 
            // lblBirthdateAndAge
            // 
            this.lblBirthdateAndAge.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBirthdateAndAge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBirthdateAndAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBirthdateAndAge.Location = new System.Drawing.Point(3, -2);
            this.lblBirthdateAndAge.Name = "lblBirthdateAndAge";
            this.lblBirthdateAndAge.Padding = new System.Windows.Forms.Padding(2);
            this.lblBirthdateAndAge.Size = new System.Drawing.Size(152, 20);
            this.lblBirthdateAndAge.TabIndex = 0;
            this.lblBirthdateAndAge.Text = "lblBirthdateAndAge";
            this.lblBirthdateAndAge.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblBirthdateAndAge.UseMnemonic = false;
            // 
            // lblDiagnosis
            // 
            this.lblDiagnosis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiagnosis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDiagnosis.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiagnosis.Location = new System.Drawing.Point(3, 22);
            this.lblDiagnosis.Name = "lblDiagnosis";
            this.lblDiagnosis.Padding = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.lblDiagnosis.Size = new System.Drawing.Size(152, 49);
            this.lblDiagnosis.TabIndex = 0;
            this.lblDiagnosis.Text = "lblDiagnosis";
            this.lblDiagnosis.UseMnemonic = false;
            // 
            // patientButton1
            // 
            this.patientButton1.AutoScroll = true;
            this.patientButton1.BackColor = System.Drawing.Color.Transparent;
            this.patientButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("patientButton1.BackgroundImage")));
            this.patientButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.patientButton1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.patientButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.patientButton1.Location = new System.Drawing.Point(0, 0);
            this.patientButton1.Name = "patientButton1";
            this.patientButton1.PatientInfo = null;
            this.patientButton1.RaiseDataChangedEvents = false;
            this.patientButton1.Size = new System.Drawing.Size(160, 188);
            this.patientButton1.TabIndex = 0;
            // 
            // tabCtrlForReviewing
            // 
            this.tabCtrlForReviewing.Controls.Add(this.tabReviewPage);
            this.tabCtrlForReviewing.Controls.Add(this.tabMedPassesPage);
            this.tabCtrlForReviewing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlForReviewing.Location = new System.Drawing.Point(160, 0);
            this.tabCtrlForReviewing.Name = "tabCtrlForReviewing";
            this.tabCtrlForReviewing.SelectedIndex = 0;
            this.tabCtrlForReviewing.Size = new System.Drawing.Size(876, 494);
            this.tabCtrlForReviewing.TabIndex = 7;
            // 
            // tabReviewPage
            // 
            this.tabReviewPage.BackColor = System.Drawing.Color.White;
            this.tabReviewPage.Controls.Add(this.tlInformationalOrdersReview);
            this.tabReviewPage.Location = new System.Drawing.Point(4, 22);
            this.tabReviewPage.Name = "tabReviewPage";
            this.tabReviewPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabReviewPage.Size = new System.Drawing.Size(868, 468);
            this.tabReviewPage.TabIndex = 0;
            this.tabReviewPage.Text = "ReviewPage";
            // 
            // tlInformationalOrdersReview
            // 
            this.tlInformationalOrdersReview.ColumnCount = 1;
            this.tlInformationalOrdersReview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlInformationalOrdersReview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlInformationalOrdersReview.Controls.Add(this.panel3, 0, 2);
            this.tlInformationalOrdersReview.Controls.Add(this.lblReviewPatientInformationalOrders, 0, 0);
            this.tlInformationalOrdersReview.Controls.Add(this.pnlInformationalOrders, 0, 1);
            this.tlInformationalOrdersReview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlInformationalOrdersReview.Location = new System.Drawing.Point(3, 3);
            this.tlInformationalOrdersReview.Name = "tlInformationalOrdersReview";
            this.tlInformationalOrdersReview.RowCount = 3;
            this.tlInformationalOrdersReview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlInformationalOrdersReview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlInformationalOrdersReview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tlInformationalOrdersReview.Size = new System.Drawing.Size(862, 462);
            this.tlInformationalOrdersReview.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblAgreed);
            this.panel3.Controls.Add(this.btnNextOnReviewPage);
            this.panel3.Controls.Add(this.btnBackOnReviewPage);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 419);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(4);
            this.panel3.Size = new System.Drawing.Size(856, 40);
            this.panel3.TabIndex = 8;
            // 
            // lblAgreed
            // 
            this.lblAgreed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAgreed.AutoSize = true;
            this.lblAgreed.Location = new System.Drawing.Point(512, 10);
            this.lblAgreed.Name = "lblAgreed";
            this.lblAgreed.Size = new System.Drawing.Size(211, 13);
            this.lblAgreed.TabIndex = 6;
            this.lblAgreed.Text = "I have read and understood this information";
            // 
            // btnNextOnReviewPage
            // 
            this.btnNextOnReviewPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextOnReviewPage.Location = new System.Drawing.Point(760, 5);
            this.btnNextOnReviewPage.Name = "btnNextOnReviewPage";
            this.btnNextOnReviewPage.Size = new System.Drawing.Size(75, 28);
            this.btnNextOnReviewPage.TabIndex = 5;
            this.btnNextOnReviewPage.Text = "Agreed  >";
            this.btnNextOnReviewPage.Click += new System.EventHandler(this.btnNextOnReviewPage_Click);
            // 
            // btnBackOnReviewPage
            // 
            this.btnBackOnReviewPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBackOnReviewPage.Location = new System.Drawing.Point(7, 5);
            this.btnBackOnReviewPage.Name = "btnBackOnReviewPage";
            this.btnBackOnReviewPage.Size = new System.Drawing.Size(75, 28);
            this.btnBackOnReviewPage.TabIndex = 0;
            this.btnBackOnReviewPage.Text = "Back";
            this.btnBackOnReviewPage.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // lblReviewPatientInformationalOrders
            // 
            this.lblReviewPatientInformationalOrders.AutoSize = true;
            this.lblReviewPatientInformationalOrders.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblReviewPatientInformationalOrders.Location = new System.Drawing.Point(3, 0);
            this.lblReviewPatientInformationalOrders.Name = "lblReviewPatientInformationalOrders";
            this.lblReviewPatientInformationalOrders.Size = new System.Drawing.Size(342, 24);
            this.lblReviewPatientInformationalOrders.TabIndex = 9;
            this.lblReviewPatientInformationalOrders.Text = "Review Patient Informational Orders";
            // 
            // pnlInformationalOrders
            // 
            this.pnlInformationalOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInformationalOrders.Location = new System.Drawing.Point(3, 43);
            this.pnlInformationalOrders.Name = "pnlInformationalOrders";
            this.pnlInformationalOrders.Size = new System.Drawing.Size(856, 370);
            this.pnlInformationalOrders.TabIndex = 10;
            // 
            // tabMedPassesPage
            // 
            this.tabMedPassesPage.BackColor = System.Drawing.Color.White;
            this.tabMedPassesPage.Controls.Add(this.tableLayoutMain);
            this.tabMedPassesPage.Location = new System.Drawing.Point(4, 22);
            this.tabMedPassesPage.Name = "tabMedPassesPage";
            this.tabMedPassesPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabMedPassesPage.Size = new System.Drawing.Size(868, 468);
            this.tabMedPassesPage.TabIndex = 1;
            this.tabMedPassesPage.Text = "MedPassesPage";
            // 
            // tableLayoutMain
            // 
            this.tableLayoutMain.ColumnCount = 1;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutMain.Controls.Add(this.tlpAppointmentBanners, 0, 0);
            this.tableLayoutMain.Controls.Add(this.pnlTimeSlotWarnBanner, 0, 1);
            this.tableLayoutMain.Controls.Add(this.PickListAreaPanel, 0, 4);
            this.tableLayoutMain.Controls.Add(this.TimeSlotPanel, 0, 2);
            this.tableLayoutMain.Controls.Add(this.flpButtons, 0, 5);
            this.tableLayoutMain.Controls.Add(this.pnlAlertBanner, 0, 3);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 6;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutMain.Size = new System.Drawing.Size(862, 462);
            this.tableLayoutMain.TabIndex = 1;
            // 
            // PickListAreaPanel
            // 
            this.PickListAreaPanel.AutoScroll = true;
            this.PickListAreaPanel.Controls.Add(this.lblNoMedsFound);
            this.PickListAreaPanel.Controls.Add(this.PickListButtonsPanel);
            this.PickListAreaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PickListAreaPanel.Location = new System.Drawing.Point(3, 73);
            this.PickListAreaPanel.Name = "PickListAreaPanel";
            this.PickListAreaPanel.Size = new System.Drawing.Size(856, 340);
            this.PickListAreaPanel.TabIndex = 2;
            // 
            // lblNoMedsFound
            // 
            this.lblNoMedsFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoMedsFound.Location = new System.Drawing.Point(3, 170);
            this.lblNoMedsFound.Name = "lblNoMedsFound";
            this.lblNoMedsFound.Size = new System.Drawing.Size(518, 62);
            this.lblNoMedsFound.TabIndex = 0;
            this.lblNoMedsFound.Text = "No Items Found for selected $(Med Pass)";
            this.lblNoMedsFound.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNoMedsFound.Visible = false;
            // 
            // PickListButtonsPanel
            // 
            this.PickListButtonsPanel.AutoScroll = true;
            this.PickListButtonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PickListButtonsPanel.Location = new System.Drawing.Point(0, 0);
            this.PickListButtonsPanel.Name = "PickListButtonsPanel";
            this.PickListButtonsPanel.Size = new System.Drawing.Size(856, 340);
            this.PickListButtonsPanel.TabIndex = 6;
            this.PickListButtonsPanel.Resize += new System.EventHandler(this.PickListButtonsPanel_Resize);
            // 
            // TimeSlotPanel
            // 
            this.TimeSlotPanel.Controls.Add(this.picWarning);
            this.TimeSlotPanel.Controls.Add(this.btnMedPass);
            this.TimeSlotPanel.Controls.Add(this.pickListFilterDropDown1);
            this.TimeSlotPanel.Controls.Add(this.PRNToggleButton);
            this.TimeSlotPanel.Controls.Add(this.btnTreatments);
            this.TimeSlotPanel.Controls.Add(this.btnBehaviors);
            this.TimeSlotPanel.Controls.Add(this.btnShowAdl);
            this.TimeSlotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TimeSlotPanel.Location = new System.Drawing.Point(3, 3);
            this.TimeSlotPanel.Name = "TimeSlotPanel";
            this.TimeSlotPanel.Size = new System.Drawing.Size(856, 34);
            this.TimeSlotPanel.TabIndex = 3;
            // 
            // picWarning
            // 
            this.picWarning.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.yesterdays;
            this.picWarning.InitialImage = null;
            this.picWarning.Location = new System.Drawing.Point(2, 12);
            this.picWarning.Name = "picWarning";
            this.picWarning.Size = new System.Drawing.Size(85, 13);
            this.picWarning.TabIndex = 5;
            this.picWarning.TabStop = false;
            this.picWarning.Visible = false;
            // 
            // btnBehaviors
            // 
            this.btnBehaviors.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnBehaviors.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_balance_scale_24;
            this.btnBehaviors.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBehaviors.Location = new System.Drawing.Point(615, 6);
            this.btnBehaviors.Name = "btnBehaviors";
            this.btnBehaviors.Size = new System.Drawing.Size(111, 25);
            this.btnBehaviors.TabIndex = 4;
            this.btnBehaviors.Text = "Show Behaviors";
            this.btnBehaviors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBehaviors.Visible = false;
            this.btnBehaviors.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnBehaviors_ToggleStateChanged);
            // 
            // btnTreatments
            // 
            this.btnTreatments.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnTreatments.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_balance_scale_24;
            this.btnTreatments.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTreatments.Location = new System.Drawing.Point(488, 6);
            this.btnTreatments.Name = "btnTreatments";
            this.btnTreatments.Size = new System.Drawing.Size(111, 25);
            this.btnTreatments.TabIndex = 3;
            this.btnTreatments.Text = "Show Treatments";
            this.btnTreatments.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTreatments.Visible = false;
            this.btnTreatments.Click += new System.EventHandler(this.btnTreatments_Click);
            // 
            // btnMedPass
            // 
            this.btnMedPass.Location = new System.Drawing.Point(93, 6);
            this.btnMedPass.Name = "btnMedPass";
            this.btnMedPass.Size = new System.Drawing.Size(111, 25);
            this.btnMedPass.TabIndex = 0;
            // 
            // pickListFilterDropDown1
            // 
            this.pickListFilterDropDown1.AutoScroll = true;
            this.pickListFilterDropDown1.Location = new System.Drawing.Point(220, 6);
            this.pickListFilterDropDown1.Name = "pickListFilterDropDown1";
            this.pickListFilterDropDown1.RaiseDataChangedEvents = false;
            this.pickListFilterDropDown1.SelectedTimeFilterKey = 0;
            this.pickListFilterDropDown1.ShowPatientCount = false;
            this.pickListFilterDropDown1.Size = new System.Drawing.Size(125, 25);
            this.pickListFilterDropDown1.TabIndex = 1;
            this.pickListFilterDropDown1.Click += new System.EventHandler(this.pickListFilterDropDown1_Click);
            this.pickListFilterDropDown1.InitializeList += new System.EventHandler(this.pickListFilterDropDown1_InitializeList);
            // 
            // PRNToggleButton
            // 
            this.PRNToggleButton.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_balance_scale_24;
            this.PRNToggleButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.PRNToggleButton.Location = new System.Drawing.Point(362, 6);
            this.PRNToggleButton.Name = "PRNToggleButton";
            this.PRNToggleButton.Size = new System.Drawing.Size(111, 25);
            this.PRNToggleButton.TabIndex = 2;
            this.PRNToggleButton.Text = "Show PRN";
            this.PRNToggleButton.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.PRNToggleButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.PRNToggleButton.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.PRNToggleButton_ToggleStateChanged);
            // 
            // flpButtons
            // 
            this.flpButtons.ColumnCount = 9;
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.flpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.flpButtons.Controls.Add(this.btnBack, 0, 0);
            this.flpButtons.Controls.Add(this.btnSkipMedPass, 1, 0);
            this.flpButtons.Controls.Add(this.MARButton, 2, 0);
            this.flpButtons.Controls.Add(this.btnSaveSelections, 3, 0);
            this.flpButtons.Controls.Add(this.btnViewBehaviorRpt, 4, 0);
            this.flpButtons.Controls.Add(this.btnCharting, 5, 0);
            this.flpButtons.Controls.Add(this.btnAddStockItems, 6, 0);
            this.flpButtons.Controls.Add(this.DispenseButton, 8, 0);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.Location = new System.Drawing.Point(0, 518);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(4);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.RowCount = 1;
            this.flpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.flpButtons.Size = new System.Drawing.Size(1144, 49);
            this.flpButtons.TabIndex = 7;
            // 
            // btnAddStockItems
            // 
            this.btnAddStockItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddStockItems.Location = new System.Drawing.Point(536, 5);
            this.btnAddStockItems.Name = "btnAddStockItems";
            this.btnAddStockItems.Size = new System.Drawing.Size(104, 28);
            this.btnAddStockItems.TabIndex = 4;
            this.btnAddStockItems.Text = "Add Other Items...";
            this.btnAddStockItems.Click += new System.EventHandler(this.btnAddStockItems_Click);
            // 
            // btnCharting
            // 
            this.btnCharting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCharting.Location = new System.Drawing.Point(426, 5);
            this.btnCharting.Name = "btnCharting";
            this.btnCharting.ShowArrow = false;
            this.btnCharting.Size = new System.Drawing.Size(104, 28);
            this.btnCharting.TabIndex = 2;
            this.btnCharting.Text = "Charting";
            this.btnCharting.DropDownDirection = Telerik.WinControls.UI.RadDirection.Up;
            // 
            // btnSkipMedPass
            // 
            this.btnSkipMedPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSkipMedPass.Location = new System.Drawing.Point(88, 5);
            this.btnSkipMedPass.Name = "SkipMedPassButton";
            this.btnSkipMedPass.ShowArrow = false;
            this.btnSkipMedPass.Size = new System.Drawing.Size(111, 28);
            this.btnSkipMedPass.TabIndex = 1;
            this.btnSkipMedPass.Text = "Skip All";
            this.btnSkipMedPass.DropDownDirection = Telerik.WinControls.UI.RadDirection.Up;
            // 
            // MARButton
            // 
            this.MARButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MARButton.Location = new System.Drawing.Point(205, 5);
            this.MARButton.Name = "MARButton";
            this.MARButton.Size = new System.Drawing.Size(105, 28);
            this.MARButton.TabIndex = 2;
            this.MARButton.Text = "View MAR";
            this.MARButton.Click += new System.EventHandler(this.MARButton_Click);
            // 
            // btnSaveSelections
            // 
            this.btnSaveSelections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveSelections.Location = new System.Drawing.Point(316, 5);
            this.btnSaveSelections.Name = "btnSaveSelections";
            this.btnSaveSelections.Size = new System.Drawing.Size(104, 28);
            this.btnSaveSelections.TabIndex = 3;
            this.btnSaveSelections.Text = "Save Selections";
            this.btnSaveSelections.Visible = false;
            this.btnSaveSelections.Click += new System.EventHandler(this.btnSaveSelections_Click);
            // 
            // DispenseButton
            // 
            this.DispenseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DispenseButton.Location = new System.Drawing.Point(760, 5);
            this.DispenseButton.Name = "DispenseButton";
            this.DispenseButton.Size = new System.Drawing.Size(75, 28);
            this.DispenseButton.TabIndex = 5;
            this.DispenseButton.Text = "Next  >";
            this.DispenseButton.Click += new System.EventHandler(this.DispenseButton_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.Location = new System.Drawing.Point(7, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 28);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // btnViewBehaviorRpt
            // 
            this.btnViewBehaviorRpt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewBehaviorRpt.Location = new System.Drawing.Point(118, 5);
            this.btnViewBehaviorRpt.Name = "btnViewBehaviorRpt";
            this.btnViewBehaviorRpt.Size = new System.Drawing.Size(192, 28);
            this.btnViewBehaviorRpt.TabIndex = 4;
            this.btnViewBehaviorRpt.Text = "View Behavior Report";
            this.btnViewBehaviorRpt.Click += new System.EventHandler(this.btnViewBehaviorRpt_Click);
            // 
            // pnlAlertBanner
            // 
            this.pnlAlertBanner.BackColor = System.Drawing.SystemColors.Info;
            this.pnlAlertBanner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAlertBanner.Controls.Add(this.picInfoIcon);
            this.pnlAlertBanner.Controls.Add(this.lblAlert);
            this.pnlAlertBanner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAlertBanner.Location = new System.Drawing.Point(3, 43);
            this.pnlAlertBanner.Name = "pnlAlertBanner";
            this.pnlAlertBanner.Size = new System.Drawing.Size(856, 24);
            this.pnlAlertBanner.TabIndex = 5;
            // 
            // picInfoIcon
            // 
            this.picInfoIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.info_small;
            this.picInfoIcon.Location = new System.Drawing.Point(0, 0);
            this.picInfoIcon.Name = "picInfoIcon";
            this.picInfoIcon.Size = new System.Drawing.Size(23, 23);
            this.picInfoIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picInfoIcon.TabIndex = 1;
            this.picInfoIcon.TabStop = false;
            // 
            // lblAlert
            // 
            this.lblAlert.AutoSize = true;
            this.lblAlert.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblAlert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAlert.Location = new System.Drawing.Point(26, 5);
            this.lblAlert.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Size = new System.Drawing.Size(38, 13);
            this.lblAlert.TabIndex = 0;
            this.lblAlert.Text = "lblAlert";
            this.lblAlert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTimeSlotWarnBanner
            // 
            this.pnlTimeSlotWarnBanner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTimeSlotWarnBanner.Location = new System.Drawing.Point(0, 0);
            this.pnlTimeSlotWarnBanner.Name = "pnlTimeSlotAlertBanner";
            this.pnlTimeSlotWarnBanner.Size = new System.Drawing.Size(856, 24);
            this.pnlTimeSlotWarnBanner.TabIndex = 0;
            this.pnlTimeSlotWarnBanner.Visible = false;
            // 
            // tlpAppointmentBanners
            // 
            this.tlpAppointmentBanners.AutoSize = true;
            this.tlpAppointmentBanners.ColumnCount = 1;
            this.tlpAppointmentBanners.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpAppointmentBanners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAppointmentBanners.Location = new System.Drawing.Point(4, 4);
            this.tlpAppointmentBanners.Margin = new System.Windows.Forms.Padding(4);
            this.tlpAppointmentBanners.Name = "tlpAppointmentBanners";
            this.tlpAppointmentBanners.Size = new System.Drawing.Size(1144, 30);
            this.tlpAppointmentBanners.TabIndex = 0;
            // 
            // btnShowAdl
            // 
            this.btnShowAdl.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnShowAdl.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_balance_scale_24;
            this.btnShowAdl.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShowAdl.Location = new System.Drawing.Point(742, 6);
            this.btnShowAdl.Name = "btnShowAdl";
            this.btnShowAdl.Size = new System.Drawing.Size(111, 25);
            this.btnShowAdl.TabIndex = 6;
            this.btnShowAdl.Text = "Show ADLs";
            this.btnShowAdl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnShowAdl.Visible = false;
            this.btnShowAdl.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnShowAdl_ToggleStateChanged);
            // 
            // PickListItemButtonList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.barcodeScanError1);
            this.Controls.Add(this.tabCtrlForReviewing);
            this.Controls.Add(this.panel2);
            this.Name = "PickListItemButtonList";
            this.Size = new System.Drawing.Size(1036, 494);
            this.panel2.ResumeLayout(false);
            this.pnlPatientDetails.ResumeLayout(false);
            this.pnlAllergiesContainer.ResumeLayout(false);
            this.pnlAllergiesContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
            this.pnlBirthdateAndAge.ResumeLayout(false);
            this.pnlBirthdateAndAge.PerformLayout();
            this.pnlDiagnosisContainer.ResumeLayout(false);
            this.pnlDiagnosisContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.titleBar)).EndInit();
            this.tabCtrlForReviewing.ResumeLayout(false);
            this.tabReviewPage.ResumeLayout(false);
            this.tlInformationalOrdersReview.ResumeLayout(false);
            this.tlInformationalOrdersReview.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextOnReviewPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackOnReviewPage)).EndInit();
            this.tabMedPassesPage.ResumeLayout(false);
            this.tableLayoutMain.ResumeLayout(false);
            this.PickListAreaPanel.ResumeLayout(false);
            this.TimeSlotPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBehaviors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTreatments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMedPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRNToggleButton)).EndInit();
            this.flpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddStockItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCharting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkipMedPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MARButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveSelections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DispenseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewBehaviorRpt)).EndInit();
            this.pnlAlertBanner.ResumeLayout(false);
            this.pnlAlertBanner.PerformLayout();
            this.pnlTimeSlotWarnBanner.ResumeLayout(false);
            this.pnlTimeSlotWarnBanner.PerformLayout();
            this.tlpAppointmentBanners.ResumeLayout(false);
            this.tlpAppointmentBanners.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfoIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowAdl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
