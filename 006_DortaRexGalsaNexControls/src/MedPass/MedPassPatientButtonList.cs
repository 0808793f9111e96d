/*
 * Shows one button per resident for the current med pass, or for PRN when the pass has no time
 * slot, and marks which residents still have items due or overdue. Setting PassInfo builds the
 * cart menu once; setting CartGuid, directly or from a menu click, reloads. The reload fetches
 * pick list items and residents, rebuilds the pending item store, recreates the buttons, then
 * orders them by the chosen sort. Handlers for the static PickList.Saved and Task.Saved events
 * keep the pending store current after it is first filled and refresh button states without
 * reloading. PassInfo and TypeFilter should be set before CartGuid, because the reload reads both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Task = DortaRex.GalsaNex.Objects.Business.Task;


namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class MedPassPatientButtonList : Base
    {
        /// <summary>
        /// Buttons keyed by PatientGUID, rebuilt on every CreatePatientButtons call; residents
        /// hidden by the view right check have no entry here.
        /// </summary>
        private readonly Dictionary<Guid, MedPassPatientButton> _buttons = new Dictionary<Guid, MedPassPatientButton>();
        /// <summary>
        /// Maps each cart menu item to its cart GUID; the "All" item maps to Guid.Empty. Filled
        /// once by InitCartList.
        /// </summary>
        private readonly Dictionary<RadMenuItem, Guid> _cartLinkList = new Dictionary<RadMenuItem, Guid>();

        /// <summary>
        /// One pending item per ScheduleGUID for timed passes. It stays null until the first
        /// non-PRN load, and both Saved handlers do nothing while it is null.
        /// </summary>
        private Dictionary<Guid, PickListItem> _pendingPickListItems;
        /// <summary>
        /// Filter-matching items for PRN passes; unlike the pending store, duplicates are kept.
        /// </summary>
        private IList<PickListItem> _prnListItems;

        private MedPassContext _passInfo;
        /// <summary>
        /// The button clicked last, kept so ScrollPatientButtonIntoView can bring it back into
        /// view.
        /// </summary>
        private Control _currentPatientButton;

        /// <summary>
        /// Text of the menu item whose GUID matches _cartGuid, or empty if none matches; shown in
        /// the empty-cart notice.
        /// </summary>
        private string _cartName;
        private Guid _cartGuid = Guid.Empty;
        private bool _cartSelection = false;

        private PickList.TypeFilter _typeFilter = PickList.TypeFilter.ALL;

        private List<PatientInfo> _patientList;

        /// <summary>
        /// Static, so every new instance starts with the sort order and the "items due on top"
        /// state the user picked last in any instance.
        /// </summary>
        private static string _lastSortOrder;
        private static ToggleState _lastSortIncomplete = ToggleState.On;
        private const string SORT_ROOM_NUMBER = "Room Number";
        private const string SORT_LAST_NAME = "Last Name";
        private const string SORT_NICKNAME = "Nickname";

        public event EventHandler ButtonClicked;
        public event EventHandler AfterButtonsDisplayed;
        public event EventHandler BeforeButtonsDisplayed;

        #region UI Events

        /// <summary>
        /// The designer already sets up the controls. Outside design mode this fills the sort
        /// choices, restores the last static choices and subscribes to the save events.
        /// </summary>
        public MedPassPatientButtonList()
        {
            InitializeComponent();

            if (!InDesignMode(this))
            {
                cboSort2.Items.Clear();
                cboSort2.Items.AddRange(new object[] { SORT_ROOM_NUMBER, SORT_LAST_NAME, SORT_NICKNAME });

                // The CurrentSortOrder setter ignores any value not among the three items, so a
                // stale value leaves the combo unselected until the fallback below.
                if (_lastSortOrder != null)
                {
                    CurrentSortOrder = _lastSortOrder;
                }
                // Setting SelectedItem raises CboSort2SelectedIndexChanged. PassInfo is still null
                // here, so the handler only records _lastSortOrder.
                if (cboSort2.SelectedItem == null)
                {
                    cboSort2.SelectedItem = SORT_ROOM_NUMBER;
                }

                // If this changes the state, the toggle handler runs; with _pendingPickListItems
                // still null it only stores the state.
                chkDisplayIncompleteFirst.ToggleState = _lastSortIncomplete;

                // Static events, so every live instance gets every save. Dispose removes these
                // handlers.
                PickList.Saved += PickListSaved;
                Task.Saved += TaskSaved;
            }
        }

        /// <summary>
        /// Resets the banner, warning image and title font, then picks one of two warnings. An
        /// ambiguous slot that spans midnight shows the banner and returns. Otherwise an ambiguous
        /// slot whose PassDate is not today shows the image. For example, PassDate of today plus
        /// one day uses the tomorrow image, and minus one day uses the yesterday image. Any other
        /// date keeps whatever image was set last.
        /// </summary>
        public void SetWarningOfLateMedPass(MedPassTimeSlot timeSlot)
        {
            this.pnlTimeSlotWarnBanner.TimeSlot = null;
            this.pnlTimeSlotWarnBanner.Visible = false;
            this.picWarning.Visible = false;
            lblTitle.AutoSize = false;
            lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            if (timeSlot != null)
            {
                if (timeSlot.IsAmbiguous() && timeSlot.IsSpanningMidnightSlot)
                {
                    this.pnlTimeSlotWarnBanner.TimeSlot = timeSlot;
                    this.pnlTimeSlotWarnBanner.Visible = true;
                    return;
                }
            }
            if (timeSlot != null)
            {
                if (timeSlot.IsAmbiguous() && timeSlot.PassDate != DateTime.Today)
                {
                    if (timeSlot.PassDate == DateTime.Today.AddDays(1))
                    {
                        this.picWarning.Image = Properties.Resources.tomorrows;
                    }
                    else if (timeSlot.PassDate == DateTime.Today.AddDays(-1))
                    {
                        this.picWarning.Image = Properties.Resources.yesterdays;
                    }
                    this.picWarning.Visible = true;
                    lblTitle.AutoSize = true;
                    lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                }
            }
        }

        private void TaskSaved(Task sender, Guid patientGuid)
        {
            // Save events may come from another thread. Invoke runs this same method again on the
            // UI thread and blocks the caller until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new Task.SavedEventHandler(TaskSaved), sender, patientGuid);
            }
            else
            {
                try
                {
                    // Acts only after timed items are loaded, for a task not yet completed
                    // (CompletedTime at or before 1900-01-01) and tied to a patient.
                    if (this._pendingPickListItems != null && sender.CompletedTime <= DateTime.Parse("1900-01-01") && patientGuid != Guid.Empty)
                    {
                        MedPassTimeSlot slot = this._passInfo.Slot;

                        // Re-reads only this patient's items for the current slot window, using
                        // the same type filter as the loaded list.
                        PickList patientPickList = PickList.GetForPatient(patientGuid, slot.GUID, EnvironmentInfo.CurrentFacility.EnableAltMedCart, slot.TodayStartTime, slot.TodayEndTime, 0, this.TypeFilter);
                        bool newItemsAdded = false;
                        foreach (PickListItem item in patientPickList)
                        {
                            // Adds only open, pickable items whose ScheduleGUID is new; items
                            // already pending are not replaced.
                            if (!item.Completed && item.CanBePicked && !this._pendingPickListItems.ContainsKey(item.ScheduleGUID))
                            {
                                _pendingPickListItems.Add(item.ScheduleGUID, item);
                                newItemsAdded = true;
                            }
                        }
                        if (newItemsAdded)
                        {
                            this.pickListFilterDropDown1.UpdateStats(_pendingPickListItems.Values);
                            // Counts are rebuilt over the whole store under the current drop-down
                            // filter. Buttons are re-shaded but not re-sorted.
                            this.UpdatePatientDisplayItems(GetPendingPatientCount(true, _pendingPickListItems.Values), GetOverduePatientCount(true, _pendingPickListItems.Values));
                        }
                    }

                }
                catch (Exception ex)
                {
                    ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
                }
            }
        }

        /// <summary>
        /// Runs when a pick list is saved. It clears the patient's pre-selection if the saved list
        /// was picked from a med pass selection. It then drops from the pending store every item
        /// that is now done, then refreshes the drop-down stats and button states.
        /// </summary>
        private void PickListSaved(PickList sender, Guid patientGuid, Guid cartGuid)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new PickList.SavedEventHandler(PickListSaved), sender, patientGuid, cartGuid);
            }
            else
            {
                try
                {
                    if (sender.MedPassSelectedItemsPicked)
                    {
                        ClearPreSelection(patientGuid);
                    }
                    if (this._pendingPickListItems != null)
                    {
                        bool removedSomeItem = false;
                        foreach (PickListItem item in sender)
                        {
                            // An item counts as done when it was administered, when it is a task
                            // that was picked, or when its loaded result carries a non-empty
                            // exception text.
                            if (item.Administered || ((item.IsTask && item.Picked) || (item.ResultLoaded && !String.IsNullOrEmpty(item.Result.Exception))))
                            {
                                if (_pendingPickListItems.ContainsKey(item.ScheduleGUID))
                                {
                                    _pendingPickListItems.Remove(item.ScheduleGUID);
                                    removedSomeItem = true;
                                }
                            }
                        }
                        if (removedSomeItem)
                        {
                            pickListFilterDropDown1.UpdateStats(_pendingPickListItems.Values);
                            this.UpdatePatientDisplayItems(GetPendingPatientCount(true, _pendingPickListItems.Values), GetOverduePatientCount(true, _pendingPickListItems.Values));
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread, false);
                }
            }
        }

        /// <summary>
        /// Checks every button rather than looking up by key, clearing the pre-select flag on each
        /// one whose patient matches.
        /// </summary>
        private void ClearPreSelection(Guid patientGuid)
        {
            foreach (MedPassPatientButton button in _buttons.Values)
            {
                if (button.PatientInfo.PatientGUID == patientGuid)
                {
                    button.PatientInfo.ClearPreSelectFlag();
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The de-duplicated residents from the last load; null before any load.
        /// </summary>
        public List<PatientInfo> PatientList
        {
            get { return _patientList; }
        }

        public int CurrentTimeFilterKey
        {
            get { return this.pickListFilterDropDown1.SelectedTimeFilterKey; }
        }

        #endregion

        #region Load Patients

        /// <summary>
        /// Loads one cart, or every cart when cartGUID is Guid.Empty, for the slot's today window.
        /// A null slot means PRN items. It gathers residents and, for a single timed cart with
        /// pre-selection enabled, applies saved selections. It then hands everything to the private
        /// overload.
        /// </summary>
        public void LoadPatients(Guid cartGUID, MedPassTimeSlot slot, PickList.TypeFilter typeFilter)
        {
            AssistedLivingCenter ALC = EnvironmentInfo.CurrentFacility;

            IList<PickListItem> pickList;

            if (slot != null)
                pickList = PickList.GetForCart(
                    ALC.GetALCGuid(),
                    cartGUID,
                    PassInfo.CartGroup,
                    ALC.EnableAltMedCart,
                    slot.TodayStartTime,
                    slot.TodayEndTime,
                    typeFilter
                    );
            else
                pickList = PRNPickList.GetForCart(ALC.GetALCGuid(), cartGUID, PassInfo.CartGroup, EnvironmentInfo.CurrentFacility.ShowDCdFlagDays);

            List<PatientInfo> patients = new List<PatientInfo>();

            //At user request, always display patients for multiple carts for first page on screen
            List<MedPassSelectedItemList> preSelectSlots = null;
            // For "All", each real cart in the menu is queried and its items are appended to the
            // list fetched for Guid.Empty. The Guid.Empty menu entry is skipped. A resident on
            // several carts is added once per cart and de-duplicated later.
            if (cartGUID == Guid.Empty)
            {
                foreach (KeyValuePair<RadMenuItem, Guid> kvp in _cartLinkList)
                {
                    if (kvp.Value != Guid.Empty)
                    {
                        IList<PickListItem> additionalPickList;

                        if (slot != null)
                            additionalPickList = PickList.GetForCart(
                                ALC.GetALCGuid(),
                                kvp.Value,
                                PassInfo.CartGroup,
                                ALC.EnableAltMedCart,
                                slot.TodayStartTime,
                                slot.TodayEndTime,
                                typeFilter
                                );
                        else
                            additionalPickList = PRNPickList.GetForCart(ALC.GetALCGuid(), kvp.Value, PassInfo.CartGroup, EnvironmentInfo.CurrentFacility.ShowDCdFlagDays);

                        foreach (PickListItem item in additionalPickList)
                        {
                            pickList.Add(item);
                        }
                        if (slot != null)
                        {
                            patients.AddRange(ALC.GetCartPatientList(kvp.Value, Objects.ReadOnly.PatientList.Filter.Active, slot, additionalPickList, true));
                        }
                        else
                        {
                            patients.AddRange(ALC.GetCartPatientList(kvp.Value, Objects.ReadOnly.PatientList.Filter.Active, true, true));
                        }
                    }
                }
            }
            else
            {
                if (slot != null)
                {
                    patients.AddRange(ALC.GetCartPatientList(cartGUID, Objects.ReadOnly.PatientList.Filter.Active, slot, pickList, true));
                }
                else
                {
                    patients.AddRange(ALC.GetCartPatientList(cartGUID, Objects.ReadOnly.PatientList.Filter.Active, true, true));
                }
                if (ALC.PreSelectEnabled && slot != null)
                {
                    // Queries with the _cartGuid field rather than the parameter; these are equal
                    // when the CartGuid setter triggers the load.
                    preSelectSlots = MedPassSelectedItemList.GetCurrentForCart(_cartGuid, slot.GUID, slot.TodayStartTime, ALC.PreSelectTimeout, ALC.PreSelectSameUser, UserIdentity.LoggedInUser.ContactGUID);
                    if (preSelectSlots != null)
                    {
                        foreach (MedPassSelectedItemList regSlots in preSelectSlots)
                        {
                            foreach (PatientInfo pat in patients)
                            {
                                // Only a selection list with at least one entry is applied, and
                                // only its first entry is used.
                                if (pat.PatientGUID == regSlots.PatientGUID && regSlots.Count > 0)
                                {
                                    pat.SetMedPassSelection(regSlots[0]);
                                }
                            }
                        }
                    }
                }
            }

            this.LoadPatients(patients, slot, pickList, preSelectSlots);
        }

        /// <summary>
        /// Keeps the first PatientInfo for each PatientGUID and drops residents whose presence code
        /// is planned. The title is built from PassInfo.Slot and TypeFilter, for example "PRN
        /// Treatments" when there is no slot and only treatments are shown.
        /// </summary>
        private void LoadPatients(List<PatientInfo> patients, MedPassTimeSlot timeSlot, IEnumerable<PickListItem> medPassItems, List<MedPassSelectedItemList> selItems)
        {
            _patientList = patients.GroupBy(p => p.PatientGUID).Select(g => g.First()).Where(x => !x.PresenceCode.IsPlanned()).ToList();

            String slotName = PassInfo.Slot != null ? PassInfo.Slot.DisplayName : "PRN";

            if (TypeFilter == PickList.TypeFilter.ONLY_ADLS)
                lblTitle.Text = slotName + " ADLs";
            else if (TypeFilter == PickList.TypeFilter.ONLY_TREATMENTS)
                lblTitle.Text = slotName + " Treatments";
            else if (TypeFilter == PickList.TypeFilter.ONLY_BEHAVIORS)
                lblTitle.Text = slotName + " Behaviors";
            else
                lblTitle.Text = slotName + " $(Med Pass)";

            // Must run before CreatePatientButtons, which reads the pending store or the PRN list
            // that this fills.
            LoadPickListItems(medPassItems);

            DateTime loadStart = DateTime.Now; //for testing performance

            CreatePatientButtons();

            if (timeSlot != null)
            {
                pickListFilterDropDown1.LoadItems(timeSlot, medPassItems);
            }
            else
            {
                // PRN passes have no time filter or due ordering, so both controls are hidden.
                pickListFilterDropDown1.Visible = false;
                chkDisplayIncompleteFirst.Visible = false;
            }

            // move the title back away from the control if they are overlapping
            if (lblTitle.Right > pickListFilterDropDown1.Left)
                pickListFilterDropDown1.Left = lblTitle.Right + 10;

            // Tests the list as passed in, before de-duplication and the planned-presence filter.
            if (patients.Count == 0)
            {
                DisplayEmtyCardNotification();
            }

            TimeSpan loadTime = DateTime.Now.Subtract(loadStart); //for testing performance
        }

        /// <summary>
        /// Added to flowPanel after the buttons were rebuilt, so it shows in place of buttons; the
        /// text includes the selected cart name.
        /// </summary>
        private void DisplayEmtyCardNotification()
        {
            Label lblEmptyCartNotification = new Label();
            lblEmptyCartNotification.Text = string.Format("No residents found for currently selected cart ({0})", _cartName);
            lblEmptyCartNotification.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            lblEmptyCartNotification.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            lblEmptyCartNotification.AutoSize = true;

            flowPanel.Controls.Add(lblEmptyCartNotification);
            lblEmptyCartNotification.BringToFront();
        }

        /// <summary>
        /// Looks for a button whose PhysicalID equals the scanned value exactly. A match is clicked
        /// through BtnClick, which raises ButtonClicked, and the method returns true. It returns
        /// false when no button matches, including residents hidden by the view right.
        /// </summary>
        public bool ClickPatientByPhysicalId(string scannedValue)
        {
            var patientButton = _buttons.Values.FirstOrDefault(x => x.PatientInfo.PhysicalID == scannedValue);
            if (patientButton != null)
            {
                BtnClick(patientButton, new EventArgs());
                return true;
            }

            return false;
        }

        #endregion

        #region Load PickList Items

        /// <summary>
        /// For timed passes, keeps items that should be picked and match TypeFilter, one per
        /// ScheduleGUID, choosing the earliest ScheduledDateTime. For example, yesterday 20:00
        /// beats today 08:00 for the same schedule. For PRN, every filter-matching item is kept.
        /// </summary>
        private void LoadPickListItems(IEnumerable<PickListItem> medPassItems)
        {
            if (!PassInfo.isPRN())
            {
                _pendingPickListItems = new Dictionary<Guid, PickListItem>();

                foreach (PickListItem item in medPassItems)
                {
                    if (item.ShouldBePicked && item.MatchesFilter(TypeFilter))
                    {
                        if (_pendingPickListItems.ContainsKey(item.ScheduleGUID))
                        {
                            //for scheduled events that haven't already been administered, get the date time 
                            //closest to the 00:00:00.000 of today
                            PickListItem current = _pendingPickListItems[item.ScheduleGUID];
                            if (item.ScheduledDateTime < current.ScheduledDateTime)
                                _pendingPickListItems[item.ScheduleGUID] = item;
                        }
                        else
                        {
                            _pendingPickListItems.Add(item.ScheduleGUID, item);
                        }
                    }
                }
            }
            else
            {
                _prnListItems = new List<PickListItem>();

                foreach (PickListItem item in medPassItems)
                {
                    if (item.MatchesFilter(TypeFilter))
                    {
                        _prnListItems.Add(item);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Counts items per PatientGUID, and with useFilter only items passing the drop-down's
        /// current filter. Patients with no counted item are absent, not zero. Example: two items
        /// for A and one for B give {A:2, B:1}.
        /// </summary>
        private Dictionary<Guid, int> GetPendingPatientCount(bool useFilter, IEnumerable<PickListItem> pendingList)
        {
            Dictionary<Guid, int> patPending = new Dictionary<Guid, int>();

            foreach (PickListItem item in pendingList)
            {
                if ((!useFilter) || pickListFilterDropDown1.ItemMatchesCurrentFilter(item))
                {
                    int patCount;
                    if (patPending.TryGetValue(item.PatientGUID, out patCount))
                        patPending[item.PatientGUID]++;
                    else
                        patPending.Add(item.PatientGUID, 1);
                }
            }

            return patPending;
        }

        /// <summary>
        /// Counts per patient only non-PRN items whose ReminderTime has already passed. Example:
        /// reminder 09:00 and now 09:05 counts the item; at 08:59 it does not. The result is
        /// recomputed each call against the current clock.
        /// </summary>
        private Dictionary<Guid, int> GetOverduePatientCount(bool useFilter, IEnumerable<PickListItem> pendingList)
        {
            Dictionary<Guid, int> patOverdue = new Dictionary<Guid, int>();

            foreach (PickListItem item in pendingList)
            {
                if ((!useFilter) || pickListFilterDropDown1.ItemMatchesCurrentFilter(item))
                {
                    if (!item.IsPRN && DateTime.Now > item.ReminderTime)
                    {
                        int patCount;
                        if (patOverdue.TryGetValue(item.PatientGUID, out patCount))
                            patOverdue[item.PatientGUID]++;
                        else
                            patOverdue.Add(item.PatientGUID, 1);
                    }
                }
            }

            return patOverdue;
        }

        /// <summary>
        /// Setting this builds the cart menu on the first assignment only; it does not load
        /// residents.
        /// </summary>
        public MedPassContext PassInfo
        {
            get { return _passInfo; }
            set
            {
                _passInfo = value;
                this.InitCartList();
            }
        }

        public string CurrentSortOrder
        {
            get
            {
                if (cboSort2.SelectedItem == null)
                    return null;
                return (string)cboSort2.SelectedItem;
            }
            set
            {
                if (value != null && cboSort2.Items.Contains(value))
                {
                    cboSort2.SelectedItem = value;
                }
            }
        }

        public bool DisplayIncompletePatientsOnTop
        {
            get
            {
                return chkDisplayIncompleteFirst.IsChecked;
            }
            set
            {
                chkDisplayIncompleteFirst.IsChecked = value;
            }
        }

        /// <summary>
        /// Rebuilds all buttons from _patientList. The panel is hidden and layout suspended
        /// meanwhile, and the finally block restores both even if a step throws. Before-and-after
        /// events bracket the rebuild.
        /// </summary>
        private void CreatePatientButtons()
        {
            try
            {
                flowPanel.Visible = false;
                flowPanel.SuspendLayout();

                if (BeforeButtonsDisplayed != null)
                {
                    BeforeButtonsDisplayed(this, new EventArgs());
                }

                if (_patientList != null)
                {
                    ClearChildControls(flowPanel);

                    // Picks the pending store for timed passes or the PRN list; the matching
                    // loader must already have run.
                    IEnumerable<PickListItem> pendingList = (!PassInfo.isPRN()) ? (IEnumerable<PickListItem>)_pendingPickListItems.Values : _prnListItems;
                    Dictionary<Guid, int> patPending = GetPendingPatientCount(true, pendingList);

                    pendingList = (!PassInfo.isPRN()) ? (IEnumerable<PickListItem>)_pendingPickListItems.Values : _prnListItems;
                    Dictionary<Guid, int> patOverdue = GetOverduePatientCount(true, pendingList);

                    _buttons.Clear();
                    foreach (PatientInfo pat in _patientList)
                    {
                        // Residents failing the view right get no button but stay in _patientList;
                        // sorting skips them.
                        if (IsAllowed(PassInfo.ViewRight, pat))
                        {
                            MedPassPatientButton btnForPat = new MedPassPatientButton { PatientInfo = pat };
                            btnForPat.Click += BtnClick;
                            btnForPat.Cursor = Cursors.Hand;

                            // Dictionary.Add throws on a repeated GUID; the de-duplication in
                            // LoadPatients prevents that.
                            _buttons.Add(pat.PatientGUID, btnForPat);

                            flowPanel.Controls.Add(btnForPat);
                        }
                    }

                    SortAndRedisplayPatients(patPending, patOverdue);
                }
            }
            finally
            {
                flowPanel.Visible = true;
                flowPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Orders existing buttons without recreating them. Each visible resident in sorted order
        /// gets child index i and TabIndex 100+i, so the third shown button gets index 2 and
        /// TabIndex 102. Display states are then refreshed and AfterButtonsDisplayed is raised.
        /// </summary>
        private void SortAndRedisplayPatients(Dictionary<Guid, int> patPending, Dictionary<Guid, int> patOverdue)
        {
            try
            {
                if (_patientList != null)
                {
                    flowPanel.SuspendLayout();

                    int i = 0;
                    foreach (PatientInfo pat in SortPatients(_patientList, patPending).Values)
                    {
                        if (_buttons.ContainsKey(pat.PatientGUID))
                        {
                            MedPassPatientButton btn = _buttons[pat.PatientGUID];
                            flowPanel.Controls.SetChildIndex(btn, i);
                            btn.TabIndex = 100 + i;
                            i++;
                        }
                    }
                }

                UpdatePatientDisplayItems(patPending, patOverdue);

                if (AfterButtonsDisplayed != null)
                {
                    AfterButtonsDisplayed(this, new EventArgs());
                }
            }
            finally
            {
                flowPanel.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Updates grayed out state and overdue light for  buttons in current panel
        /// </summary>        
        private void UpdatePatientDisplayItems(Dictionary<Guid, int> patPending, Dictionary<Guid, int> patOverdue)
        {
            // A button counts as having items when its patient has any pending entry; its overdue
            // count is 0 when absent.
            if (this._buttons != null)
            {
                foreach (Guid patGuid in this._buttons.Keys)
                {
                    bool pending = patPending.ContainsKey(patGuid);
                    int overdue = patOverdue.ContainsKey(patGuid) ? patOverdue[patGuid] : 0;

                    this._buttons[patGuid].HasMedPassItems = pending;
                    this._buttons[patGuid].OverdueCount = overdue;

                    this._buttons[patGuid].UpdateGrayedState();
                }
            }
        }

        /// <summary>
        /// Re-evaluates the date warning each time the control is shown, since it compares the pass
        /// date with today's date.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible && this._passInfo != null && this._passInfo.Slot != null)
            {
                this.SetWarningOfLateMedPass(this._passInfo.Slot);
            }
        }

        /// <summary>
        /// Builds a string key per resident for SortedList, which orders by the default string
        /// comparer. With a slot and the toggle on, the prefix is "0" for residents with pending
        /// items who are not out of facility, else "1". Then comes the sort field, then the hash
        /// code, so equal fields still give distinct keys and Add does not throw. Example: "0" +
        /// room sort string + hash.
        /// </summary>
        private SortedList<string, PatientInfo> SortPatients(IEnumerable<PatientInfo> patients, Dictionary<Guid, int> patPending)
        {
            SortedList<string, PatientInfo> sortedpats = new SortedList<string, PatientInfo>();

            foreach (PatientInfo pat in patients)
            {
                string sortKey = "";

                if ((PassInfo.Slot != null && this.chkDisplayIncompleteFirst.ToggleState == ToggleState.On))
                {
                    if (patPending.ContainsKey(pat.PatientGUID) && patPending[pat.PatientGUID] > 0 && !pat.IsOutOfFacility)
                    {
                        sortKey = "0";
                    }
                    else
                    {
                        sortKey = "1";
                    }
                }

                // Assumes a selected item, which the constructor guarantees by falling back to
                // room number.
                switch (cboSort2.SelectedItem.ToString())
                {
                    case SORT_ROOM_NUMBER:
                        // Residents without a room get five spaces in place of the room sort
                        // string.
                        sortKey += (pat.RoomNumber != null) ? Patient.GetRoomSortString(pat.RoomNumber) : "     ";
                        break;

                    case SORT_NICKNAME:
                        sortKey += pat.NickName;
                        break;

                    case SORT_LAST_NAME:
                        // Concatenating a null name in C# adds an empty string rather than
                        // throwing.
                        sortKey += pat.LastName + " " + pat.FirstName;
                        break;
                }

                sortKey += pat.GetHashCode().ToString();

                sortedpats.Add(sortKey, pat);
            }

            return sortedpats;
        }

        public void ScrollPatientButtonIntoView()
        {
            if (_currentPatientButton != null)
            {
                flowPanel.ScrollControlIntoView(_currentPatientButton);
            }
        }

        #region event handlers

        /// <summary>
        /// The clicked button is passed on as sender, so listeners can read its PatientInfo.
        /// </summary>
        private void BtnClick(object sender, EventArgs e)
        {
            _currentPatientButton = (Control)sender;

            if (ButtonClicked != null)
            {
                ButtonClicked(sender, e);
            }
        }

        /// <summary>
        /// Re-sorts only when timed items are loaded, since PRN passes ignore the toggle, and
        /// always stores the new state for later instances.
        /// </summary>
        private void ChkDisplayIncompleteFirstToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (_pendingPickListItems != null)
                {
                    SortAndRedisplayPatients(GetPendingPatientCount(true, _pendingPickListItems.Values), GetOverduePatientCount(true, _pendingPickListItems.Values));
                }
                _lastSortIncomplete = chkDisplayIncompleteFirst.ToggleState;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void CboSort2SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (PassInfo != null)
                {
                    // Null-safe because this also fires from the constructor and before any load.
                    // PRN passes use _prnListItems; timed passes use the pending store, or an
                    // empty list if it is not filled yet.
                    IEnumerable<PickListItem> pendingList = _prnListItems ?? new List<PickListItem>();
                    pendingList = (!PassInfo.isPRN()) ? _pendingPickListItems?.Values : pendingList;
                    pendingList = pendingList ?? new List<PickListItem>();
                    Dictionary<Guid, int> patPending = GetPendingPatientCount(true, pendingList);

                    pendingList = (!PassInfo.isPRN()) ? (IEnumerable<PickListItem>)_pendingPickListItems?.Values : _prnListItems;
                    pendingList = pendingList ?? new List<PickListItem>();
                    Dictionary<Guid, int> patOverdue = GetOverduePatientCount(true, pendingList);
                    SortAndRedisplayPatients(patPending, patOverdue);
                }

                if (cboSort2.SelectedItem != null)
                {
                    _lastSortOrder = (string)cboSort2.SelectedItem;
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A new time filter changes which items count, so counts are rebuilt under it and buttons
        /// re-sorted; PRN passes are left alone.
        /// </summary>
        private void PickListFilterDropDown1Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (_pendingPickListItems != null)
                {
                    SortAndRedisplayPatients(GetPendingPatientCount(true, _pendingPickListItems.Values), GetOverduePatientCount(true, _pendingPickListItems.Values));
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Runs once per instance, since a filled map returns early. "All" maps to Guid.Empty and
        /// is added first, followed by one menu item per cart from the cached list for the pass's
        /// cart group. The drop-down text is set to the entry matching the current _cartGuid.
        /// </summary>
        private void InitCartList()
        {
            if (_cartLinkList.Count > 0)
                return;
            CartList cartInfo = DataCache.GetCartList(EnvironmentInfo.CurrentFacility, _passInfo.CartGroup);
            _cartLinkList.Add(mnuAllCarts, Guid.Empty);

            foreach (CartInfo ci in cartInfo)
            {
                RadMenuItem mi = new RadMenuItem();
                mi.Name = mi.Text = ci.CartName;
                mi.Click += CartLListClick;
                _cartLinkList.Add(mi, ci.CartGuid);
            }

            foreach (var cm in _cartLinkList)
            {
                cartList.Items.Add(cm.Key);
                if (cm.Value.Equals(_cartGuid))
                {
                    setCartText(cm.Key.Text);
                }
            }
        }

        /// <summary>
        /// Finds the clicked item in the map and assigns its GUID to CartGuid, which reloads
        /// residents. A name over 12 characters is left-aligned.
        /// </summary>
        private void CartLListClick(object sender, EventArgs args)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                foreach (var lnk in _cartLinkList)
                {
                    if (lnk.Key == sender)
                    {                            
                        this.CartGuid = lnk.Value;
                        this.cartList.TextAlignment = (lnk.Key.Text.Length > 12) ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        public bool CartSelection
        {
            get { return _cartSelection; }
            set
            {
                _cartSelection = value;
                cartList.Visible = _cartSelection;
            }
        }

        /// <summary>
        /// Every assignment reloads when PassInfo is set, even for the same GUID. A GUID missing
        /// from the menu leaves _cartName empty and the drop-down text unchanged.
        /// </summary>
        public Guid CartGuid
        {
            get { return _cartGuid; }
            set
            {
                _cartGuid = value;
                _cartName = "";
                foreach (var lnk in _cartLinkList)
                {
                    if (_cartGuid == lnk.Value)
                    {
                        _cartName = lnk.Key.Text;
                        setCartText(_cartName);
                        break;
                    }
                }
                if (this.PassInfo != null)
                {
                    LoadPatients(_cartGuid, PassInfo.Slot, TypeFilter);
                }
            }
        }

        /// <summary>
        /// Example: a 17-character cart name exceeds 12, so it is left-aligned; "Cart A" stays
        /// centered.
        /// </summary>
        private void setCartText(String text)
        {
            cartList.Text = text;
            this.cartList.TextAlignment = (cartList.Text.Length > 12) ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
        }


        /// <summary>
        /// Only hides the time filter drop-down for behaviors; it does not reload, so set it before
        /// CartGuid. A PRN load hides the drop-down regardless.
        /// </summary>
        public PickList.TypeFilter TypeFilter
        {
            get { return _typeFilter; }
            set
            {
                _typeFilter = value;
                pickListFilterDropDown1.Visible = (_typeFilter != PickList.TypeFilter.ONLY_BEHAVIORS);
            }
        }
    }
}
