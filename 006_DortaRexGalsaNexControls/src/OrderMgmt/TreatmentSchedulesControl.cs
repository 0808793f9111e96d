/*
 * Shows a treatment's schedule entries as reusable row controls stacked in a scrolling panel, and
 * lets the user add entries from the Add button or its drop-down menu. SetTreatmentSchedules
 * stores the treatment and its TreatmentSchedules collection, works out edit permission and builds
 * the rows through CreateItems. CreateItems asks GetOrCreateControls for exactly one row per
 * entry, reusing rows kept in _controlCache before making new ones, then binds each row to an
 * entry in sorted order. Each add or remove changes the shared collection, raises
 * TreatmentsChanged with an EventType and usually rebuilds the rows. Display options live in
 * fields because reused rows must get them again on every rebuild.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class TreatmentSchedulesControl : Base
    {
        /// <summary>
        /// Every row control ever created; rows taken out of the panel stay here so
        /// GetOrCreateControls can reuse them, and Dispose unhooks their events and disposes them.
        /// </summary>
        private List<TreatmentScheduleControl> _controlCache = new List<TreatmentScheduleControl>();
        /// <summary>
        /// Set together with _treatment in SetTreatmentSchedules and false when there is no
        /// treatment; CanCreate reads it only when a treatment is present.
        /// </summary>
        private bool? _securityCheck;
        private Treatment _treatment;
        private TreatmentSchedules _treatmentSchedules;

        /// <summary>
        /// Only the date part is used: the Add button puts a new entry at 08:00 on this date.
        /// </summary>
        private DateTime _treatmentStart;
        /// <summary>
        /// Set once by HideDosageTotally and never cleared; it overrides ShowPRNMessage for the
        /// Quantity header and is applied to new and reused rows.
        /// </summary>
        private bool _hideDosageTotally;
        private bool _showDosage = true;
        /// <summary>
        /// In this mode the Add button stops at 3 entries and the shift menu items take their times
        /// from the facility's shift slots.
        /// </summary>
        private bool _showShiftsOnly;
        /// <summary>
        /// Null means SelectedALC falls back to the current facility.
        /// </summary>
        private AssistedLivingCenter _selALC;
        /// <summary>
        /// When true, CreateScheduleItems calls LimitFunctionality on each bound row.
        /// </summary>
        private bool _limitFunctionality;
        /// <summary>
        /// Is PtCentredCare enabled for selected ALC?
        /// </summary>
        private bool _usePtCentredCare;
        /// <summary>
        /// Starts true, so the Designer positions count as the shifted state;
        /// SetTimeAndDosageLabelPosition moves the headers only when the wanted state differs from
        /// this.
        /// </summary>
        private bool _isDiscreetTimeToHOAShown = true;
        /// <summary>
        /// Offset difference between HOA text that is shown and discreet text (i.e. 'To (optional)')  (i.e. discreet lefter than HOA)
        /// </summary>
        private int _labelsOffset;
        private string _treatType;
        /// <summary>
        /// Last unit text given to UpdateUnits; compared there so a repeated unit changes nothing,
        /// and passed to new and rebound rows.
        /// </summary>
        private string _unitText;
        /// <summary>
        /// Records which of the PRN label and the schedule panel was last laid out, so
        /// ShowPRNMessage swaps bounds only on a real change.
        /// </summary>
        private bool _prnShown;

        /// <summary>
        /// Sender is always the whole collection; the args carry the affected entry, or null for
        /// batch and PRN adds.
        /// </summary>
        public event TreatmentScheduleChangedEventHandler TreatmentsChanged;

        public delegate void TreatmentScheduleChangedEventHandler(TreatmentSchedules sender, ScheduleChangedEventArgs args);

        /// <summary>
        /// Added, Removed and Changed come from single adds, row removal and row edits; AddedManual
        /// from shift entries and AutoCreateSchedule batches; AddedPRN when a PRN common text is
        /// picked.
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Administration Time (i.e. scheduled)
            /// </summary>
            Added = 0,
            /// <summary>
            /// Administration Time (i.e. scheduled)
            /// </summary>
            Removed = 1,
            /// <summary>
            /// Administration Time (i.e. scheduled)
            /// </summary>
            Changed = 2,

            /// <summary>
            /// Order Administration Time (does not include shifts)
            /// </summary>
            AddedManual = 3,

            /// <summary>
            /// PRN Admin Time
            /// </summary>
            AddedPRN = 4
        }

        /// <summary>
        /// Immutable payload for TreatmentsChanged; ChangedSchedule is null for AutoCreateSchedule
        /// batches and for AddedPRN.
        /// </summary>
        public class ScheduleChangedEventArgs : EventArgs
        {
            private TreatmentSchedule _schedule;
            private EventType _action;

            public ScheduleChangedEventArgs(TreatmentSchedule schedule, EventType action)
            {
                _schedule = schedule;
                _action = action;
            }

            public TreatmentSchedule ChangedSchedule { get { return _schedule; } }

            public EventType ActionWithSchedule { get { return _action; } }
        }

        public TreatmentSchedulesControl()
        {
            InitializeComponent();

            // Gap from the Quantity header's right edge to the Details header, plus 14 pixels;
            // with the Designer sizes 260 - (191 + 46) + 14 = 37. HideDosageTotally and
            // UpdateUnits place the Details header with it.
            _labelsOffset = _lblSchedule.Left - _lblDosage.Right + 14;

            // _selALC is still null here, so this reads the setting of
            // EnvironmentInfo.CurrentFacility; UsePtCentredCare can overwrite it later.
            if(SelectedALC != null)
            {
                _usePtCentredCare = SelectedALC.EnablePtCenteredCare;
            }

            // The PRN label covers the panel exactly and shares its anchors, so both resize alike
            // and ShowPRNMessage can swap one for the other.
            lblPRN.Location = scheduleBox.Location;
            lblPRN.Size = scheduleBox.Size;
            lblPRN.Anchor = scheduleBox.Anchor;
        }

        public AssistedLivingCenter SelectedALC 
        {
            get { return _selALC ?? EnvironmentInfo.CurrentFacility; }
            set { _selALC = value; }
        }

        public DateTime TreatmentStart
        {
            get { return _treatmentStart; }
            set { _treatmentStart = value; }
        }

        public bool ShowDosage
        {
            get { return _showDosage; }
            set { _showDosage = value; }
        }

        /// <summary>
        /// Moves the Details header to where Quantity started plus the offset, e.g. 191 + 37 = 228;
        /// existing rows are told here, later rows in GetOrCreateControls and CreateScheduleItems.
        /// </summary>
        public void HideDosageTotally()
        {
            _hideDosageTotally = true;
            _lblDosage.Visible = false;
            _lblSchedule.Left = _lblDosage.Left + _labelsOffset;

            foreach (TreatmentScheduleControl ctl in GetExistingScheduleControls())
            {
                ctl.HideDosageTotally();
            }
        }

        public bool ShowShiftsOnly
        {
            get { return _showShiftsOnly; }
            set { _showShiftsOnly = value; }
        }

        public string treatType
        {
            get { return _treatType; }
            set { _treatType = value; }
        }

        public bool ShowPRNMessage
        {
            get { return lblPRN.Visible; }
            set
            {
                // Mono lays out no hidden child, and its scrolling then anchors the hidden ones where they stood: the
                // side coming into view is first put where the side shown was laid out (the PRN label lies over the
                // schedule panel; Add and its drop-down are anchored right, as the panel is).
                if (value != _prnShown)
                {
                    // How far the label's right edge sits from the panel's; e.g. label right 671
                    // and panel right 651 give dx = 20, so when the panel comes back it takes the
                    // label's bounds and the right-anchored Add button and drop-down move 20
                    // pixels right with it.
                    int dx = lblPRN.Right - scheduleBox.Right;
                    if (value) lblPRN.Bounds = scheduleBox.Bounds;
                    else { scheduleBox.Bounds = lblPRN.Bounds; addTreatmentSchedule.Left += dx; btnAddDropdown.Left += dx; }
                    _prnShown = value;
                }
                // Every other child, headers and buttons included, takes the opposite visibility
                // of the PRN label.
                foreach (Control c in this.Controls)
                {
                    if (c == this.lblPRN) c.Visible = value;
                    else
                    {
                        c.Visible = !value;

                        //but in case _hideDosageTotally used. It has preference.
                        if (c == this._lblDosage && _hideDosageTotally)
                        { 
                            c.Visible = false;
                        }
                    }
                }
                lblPRN.Visible = value;
            }
        }

        /// <summary>
        /// True when no treatment is set; otherwise the treatment must be unlocked and the user
        /// must hold its edit right.
        /// </summary>
        protected bool CanCreate
        {
            get
            {
                // Allowed to create items if no treatment was set or the treatment is not locked down and the user security allows editing
                return _treatment == null ||
                       (!_treatment.IsLocked && (_securityCheck.GetValueOrDefault()));
            }
        }

        /// <summary>
        /// Write-only; it takes effect at the next SetTreatmentSchedules (header shift) and the
        /// next rebuild (alias display).
        /// </summary>
        public bool UsePtCentredCare
        {
            set { _usePtCentredCare = value; }
        }

        /// <summary>
        /// Pushes the unit text to every row, then widens the gap before Details by the measured
        /// unit text; e.g. Quantity right 237, unit width 20 and offset 37 put Details at 294.
        /// </summary>
        public void UpdateUnits(string unit)
        {
            if (_unitText == unit) return;

            _unitText = unit;

            foreach (TreatmentScheduleControl ctl in GetExistingScheduleControls())
            {
                ctl.UpdateUnits(unit);
            }

            //update 'Details ' label position:
            _lblSchedule.Left = _lblDosage.Right + TextRenderer.MeasureText(_unitText, _lblDosage.Font).Width + _labelsOffset;
        }
        
        
        #region Properties

        /// <summary>
        /// Null until SetTreatmentSchedules receives a non-null collection.
        /// </summary>
        public TreatmentSchedules TreatmentSchedules
        {
            get { return _treatmentSchedules; }
        }

        #endregion

        /// <summary>
        /// With null schedules the earlier collection, rows and button states stay as they were;
        /// only the treatment, permission, header positions and menu visibility change. The
        /// treatment is stored first because the header placement and CanCreate read it.
        /// </summary>
        public void SetTreatmentSchedules(Treatment treatment, TreatmentSchedules schedules)
        {
            _treatment = treatment;
            
            // Checked against the logged-in user's rights for this treatment; with no treatment
            // CanCreate allows creation anyway.
            _securityCheck = treatment != null
                && UserIdentity.LoggedInUser.IsAllowed(treatment.GetEditRight());

            SetTimeAndDosageLabelPosition();

            this.scheduleBox.SuspendLayout();

            if (schedules != null)
            {
                _treatmentSchedules = schedules;
                CreateItems();
                ApplyAuthorizationRules();
            }

            // Behavior treatments show the Designer shift items; other treatments collapse them
            // and show any items added by RebuilTreatmentMenu.
            SetScheduleVisibility(_treatment is Behavior);

            this.scheduleBox.ResumeLayout();
        }

        private void SetTimeAndDosageLabelPosition()
        {
            // The To header and Quantity header are shifted right only when patient-centred care
            // is on and the treatment is absent or unlocked.
            bool showTimeToHOA
                = _usePtCentredCare && (_treatment == null || !_treatment.IsLocked);

            // Keeps repeated calls from moving the headers again; each state change moves them by
            // exactly 15 pixels.
            if (_isDiscreetTimeToHOAShown == showTimeToHOA) return;

            //'HOA (optional)' 
            _lblToTime.Left += showTimeToHOA ? 15 : -15; // [TXT width of " (Optional)" + padding]
            _lblDosage.Left += showTimeToHOA ? 15 : -15;

            _isDiscreetTimeToHOAShown = showTimeToHOA;
        }

        private void ApplyAuthorizationRules()
        {
            // _offline is the offline state held by Base; both buttons need it off as well as
            // CanCreate.
            this.addTreatmentSchedule.Enabled = CanCreate && !_offline;
            this.btnAddDropdown.Enabled = CanCreate && !_offline;
        }

        /// <summary>
        /// Items listed in the array get the given visibility and every other item gets the
        /// opposite one.
        /// </summary>
        public void SetScheduleVisibility(bool showShifts)
        {
            RadMenuItemBase[] actionsToHideOnShow = new RadMenuItemBase[] { this.mnuEveryShift, this.mnuSepItem1, this.mnuShift1, this.mnuShift2, this.mnuShift3 };

            foreach (RadItem itm in this.btnAddDropdown.Items)
            {
                RadMenuItemBase itmBase = (RadMenuItemBase)itm;
                if (Array.IndexOf(actionsToHideOnShow, itmBase) >= 0)
                {
                    itmBase.Visibility = showShifts ? Telerik.WinControls.ElementVisibility.Visible : Telerik.WinControls.ElementVisibility.Collapsed;
                }
                else
                {
                    itmBase.Visibility = showShifts ? Telerik.WinControls.ElementVisibility.Collapsed : Telerik.WinControls.ElementVisibility.Visible;
                }
            }
        }

        /// <summary>
        /// Does nothing when no facility is available. New items are appended after those already
        /// in the drop-down; nothing here removes earlier additions.
        /// </summary>
        public void RebuilTreatmentMenu(bool showSchedule, bool showTimes)
        {
            if (SelectedALC != null)
            {
                CommonTimes times = DortaRex.GalsaNex.Controls.Util.DataCache.GetCommonTimes(SelectedALC);
                CommonTexts texts = DortaRex.GalsaNex.Controls.Util.DataCache.GetCommonTexts(SelectedALC, true);

                // Fixed true, so the Designer shift items are always collapsed here and the
                // leading separator below is never added.
                bool showShifts = true;
                bool showTexts = texts.Count > 0 && showSchedule;
                bool showCommonTimes = times.Count > 0 && showTimes;

                if (showShifts)
                {
                    this.mnuEveryShift.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    this.mnuEveryShift.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    this.mnuSepItem1.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    this.mnuShift1.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    this.mnuShift2.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    this.mnuShift3.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                }

                if (!showShifts && (showTexts || showCommonTimes))
                {
                    RadMenuSeparatorItem sepItem = new RadMenuSeparatorItem();
                    this.btnAddDropdown.Items.Add(sepItem);
                }
                if (showTexts)
                {
                    foreach (CommonText item in texts)
                    {
                        if (item.ShowInDropdown)
                        {
                            RadMenuItem menuItem = new RadMenuItem();
                            // Falls back to the code when the text is null or blank.
                            string text = !string.IsNullOrWhiteSpace(item.Text) ? item.Text : item.Code;
                            menuItem.Text = text;
                            // The Tag carries the CommonText back to ScheduleItemAdd_Click.
                            menuItem.Tag = item;
                            menuItem.Click += new EventHandler(this.ScheduleItemAdd_Click);
                            this.btnAddDropdown.Items.Add(menuItem);
                        }
                    }
                }
                // A separator goes in only when both groups are present, between them.
                if (showCommonTimes && showTexts)
                {
                    RadMenuSeparatorItem sepItem = new RadMenuSeparatorItem();
                    this.btnAddDropdown.Items.Add(sepItem);
                }
                if (showCommonTimes)
                {
                    foreach (CommonTime item in times)
                    {
                        if (item.ShowInDropdown)
                        {
                            RadMenuItem menuItem = new RadMenuItem();
                            menuItem.Text = item.GetCustomAlias(true);
                            // The Tag carries the CommonTime back to TimeItemAdd_Click.
                            menuItem.Tag = item;
                            menuItem.Click += new EventHandler(this.TimeItemAdd_Click);
                            this.btnAddDropdown.Items.Add(menuItem);
                        }
                    }
                }
            }
        }

        public bool LimitFunctionality
        {
            // Both handlers are removed first so exactly one is attached whatever the value;
            // removing a handler that is not attached does nothing.
            set
            {
                _limitFunctionality = value;
                this._lblDosage.Visible = !value;
                this.addTreatmentSchedule.Click -= new EventHandler(this.addTreatmentSchedule_Click);
                this.addTreatmentSchedule.Click -= new EventHandler(this.addLimitedTreatmentSchedule_Click);
                if (value)
                {
                    this.addTreatmentSchedule.Click += new EventHandler(this.addLimitedTreatmentSchedule_Click);
                }
                else
                {
                    this.addTreatmentSchedule.Click += new EventHandler(this.addTreatmentSchedule_Click);
                }
            }
        }

        /// <summary>
        /// A PRN text only raises AddedPRN with no entry and leaves the collection and rows alone.
        /// Otherwise one entry is added per common schedule, with the text's dosage or 1, each
        /// raising Added, and the rows are rebuilt once. On an exception the dialog is shown and
        /// entries already added remain.
        /// </summary>
        private void ScheduleItemAdd_Click(object sender, EventArgs e)
        {
            RadMenuItem item = sender as RadMenuItem;
            CommonText currentCommonText = item?.Tag as CommonText;
            if (currentCommonText == null) return;

            //if PRN
            if (currentCommonText.IsPRN)
            {
                this.OnSchedulesChange(_treatmentSchedules, new ScheduleChangedEventArgs(null, EventType.AddedPRN));
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                foreach (CommonSchedule schedule in currentCommonText.Schedules)
                {
                    TreatmentSchedule t = _treatmentSchedules.Add(schedule);
                    t.Dosage = currentCommonText.Dosage ?? 1.0M;
                    OnSchedulesChange(_treatmentSchedules, new ScheduleChangedEventArgs(t, EventType.Added));
                }
                CreateItems();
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

        private void TimeItemAdd_Click(object sender, EventArgs e)
        {
            RadMenuItem item = sender as RadMenuItem;
            CommonTime currentCommonTime = item?.Tag as CommonTime;
            // Deleted common times are ignored.
            if (currentCommonTime == null || currentCommonTime.IsDeleted) return;
            AddTimeItem(currentCommonTime);
        }

        private void AddTimeItem(CommonTime time)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                TreatmentSchedule t = _treatmentSchedules.Add();

                t.Time = time.Time;
                t.TimeEnd = time.TimeEnd;
                t.CommonTimeAlias = time.Alias;
                t.CommonTimeGUID = time.GUID;
                t.IsItStubForAutogeneratedTime = time.IsAutoGenerated;
                // default dosage for now.
                t.Dosage = 1.0M;
                OnSchedulesChange(_treatmentSchedules, new ScheduleChangedEventArgs(t, EventType.Added));
                CreateItems();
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
        /// Returns list that must be same size as ctlCount
        /// </summary>
        /// <param name="ctlCount"></param>
        /// <returns></returns>
        private List<TreatmentScheduleControl> GetOrCreateControls(int ctlCount)
        {
            //unused controls 1st - hide then remove
            if (ctlCount < scheduleBox.Controls.Count)
            {
                while (ctlCount < scheduleBox.Controls.Count)
                {
                    //not really clear why but at this point ocntrols at index=0 is what we need, not at index=scheduleBox.Controls.Count-1
                    Control c = this.scheduleBox.Controls[0];
                    c.Visible = false;
                    this.scheduleBox.Controls.Remove(c);
                }

                //force scrollbar to refresh - sometimes shows space without scrollbar
                this.UpdateScrollProperties(scheduleBox.VerticalScroll);
                
                // Reversing child-index order gives top-to-bottom order.
                TreatmentScheduleControl[] arr
                   = new TreatmentScheduleControl[ctlCount];
                scheduleBox.Controls.CopyTo(arr, 0);
                Array.Reverse(arr);
                return new List<TreatmentScheduleControl>(arr);
            }

            // adding more controls if needed
            TreatmentScheduleControl[] arrStart
                = new TreatmentScheduleControl[scheduleBox.Controls.Count];
            scheduleBox.Controls.CopyTo(arrStart, 0);
            List<TreatmentScheduleControl> allCtls = new List<TreatmentScheduleControl>(arrStart);
            while (ctlCount > allCtls.Count)
            {
                TreatmentScheduleControl ctl = null;

                // Reuse a cached row that is not already in the list and not disposed.
                for (int i = 0; i < _controlCache.Count; i++)
                {
                    if (!allCtls.Contains(_controlCache[i]) && !_controlCache[i].IsDisposed)
                    {
                        ctl = _controlCache[i];
                        break;
                    }
                }

                if (ctl == null)
                {
                    // Assumes 3 shifts when no facility is available.
                    int shiftNumber = SelectedALC == null ? 3 : SelectedALC.ShiftsCount;
                    // Built with no treatment or entry; CreateScheduleItems binds it through
                    // InitControl. Its events are wired only here, once per row.
                    ctl = new TreatmentScheduleControl(null, null, ShowDosage, treatType, shiftNumber, _unitText);

                    ctl.Removed += OnRemoveTreatmentSchedule_Click;
                    ctl.Changed += OnTreatmentScheduleChange;

                    ctl.Dock = DockStyle.Top;
                    if (_hideDosageTotally)
                    {
                        ctl.HideDosageTotally();
                    }
                    // Only newly built rows are cached, so no row is cached twice.
                    _controlCache.Add(ctl);
                }
                allCtls.Add(ctl);
                this.scheduleBox.Controls.Add(ctl);
            }

            //put in order as in docs list
            for (int i = 0; i < allCtls.Count; i++)
            {
                // Putting each row at index 0 in list order leaves the first list item at the
                // highest index, which is the top.
                this.scheduleBox.Controls.SetChildIndex(allCtls[i], 0);
            }

            return allCtls;
        }

        /// <summary>
        /// Moves the scroll value by one to force a refresh: even values go up, odd ones down, e.g.
        /// 4 becomes 5 and 5 becomes 4.
        /// </summary>
        private void UpdateScrollProperties(System.Windows.Forms.ScrollProperties scrollProperties)
        {
            //since panel scrollbar has a known bug
            scrollProperties.Value += scrollProperties.Value % 2 == 0 ? +1 : -1;
        }

        /// <summary>
        /// Row i is bound to the i-th entry of the sorted list, so the sorted list must have the
        /// collection's count. Every option is set again because reused rows may hold settings from
        /// earlier bindings.
        /// </summary>
        private void CreateScheduleItems(string treatType)
        {
            //allList list
            int i = 0;
            List<TreatmentScheduleControl> allCtls = GetOrCreateControls(_treatmentSchedules.Count);
            //use _treatmentSchedules.GetSortedList() instead of _treatmentSchedules to have correct sorting
            foreach (TreatmentSchedule schedule in _treatmentSchedules.GetSortedList())
            {
                TreatmentScheduleControl _treatmentScheduleControl = allCtls[i];
                _treatmentScheduleControl.InitControl(_treatment, schedule);
                _treatmentScheduleControl.TreatType = treatType;
                _treatmentScheduleControl.ShowDosage = ShowDosage;
                if (_hideDosageTotally)
                {
                    _treatmentScheduleControl.HideDosageTotally();
                }

                _treatmentScheduleControl.DisplayShiftsOnly = ShowShiftsOnly;
                _treatmentScheduleControl.DisplayAliasIfHaveOne(_usePtCentredCare);
                _treatmentScheduleControl.UpdateUnits(_unitText);
                if (_limitFunctionality)
                {
                    _treatmentScheduleControl.LimitFunctionality(schedule);
                }

                _treatmentScheduleControl.Visible = true;
                i++;
            }
        }

        private void CreateItems()
        {
            // The finally keeps the panel's layout suspend and resume paired even when binding
            // throws.
            try
            {
                this.scheduleBox.SuspendLayout();
                CreateScheduleItems(treatType);
            }
            finally
            {
                this.scheduleBox.ResumeLayout();
            }
        }


        /// <summary>
        /// "to avoid" modification while iterating error
        /// </summary>
        /// <returns></returns>
        private List<TreatmentScheduleControl> GetExistingScheduleControls()
        {
            List<TreatmentScheduleControl> list = new List<TreatmentScheduleControl>();
            foreach (Control c in this.scheduleBox.Controls)
            {
                if (c is TreatmentScheduleControl)
                {
                    list.Add((TreatmentScheduleControl)c);
                }
            }

            return list;
        }
        private void PositionItems()
        {
            PostitionScheduledItems();
        }

        /// <summary>
        /// Checks that every child is docked Top and sits at the index it is enumerated at; if any
        /// is not, docks all row controls Top.
        /// </summary>
        private void PostitionScheduledItems()
        {
            this.SuspendLayout();

            bool alreadyProperlyLayedOut = true;
            int i = 0;
            foreach (Control control in scheduleBox.Controls)
            {
                alreadyProperlyLayedOut = alreadyProperlyLayedOut
                    && control.Dock == DockStyle.Top && scheduleBox.Controls.GetChildIndex(control) == i;
                i++;
            }

            if (!alreadyProperlyLayedOut)
            {
                foreach (Control control in scheduleBox.Controls)
                {
                    if (control is TreatmentScheduleControl)
                    {
                        control.Dock = DockStyle.Top;
                    }
                }
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// The sender is the removed entry, not the row; after removal the rebuild drops the
        /// now-extra bottom row.
        /// </summary>
        private void OnRemoveTreatmentSchedule_Click(Object sender, EventArgs e)
        {
            TreatmentSchedule schedule = (TreatmentSchedule)sender;
            _treatmentSchedules.Remove(schedule);
            OnSchedulesChange(_treatmentSchedules, new ScheduleChangedEventArgs(schedule, EventType.Removed));
            CreateItems();
        }

        /// <summary>
        /// In shifts-only mode at most 3 entries are allowed. The new entry gets dosage 1 and 08:00
        /// on the TreatmentStart date; its time of day is ignored.
        /// </summary>
        private void addTreatmentSchedule_Click(object sender, EventArgs e)
        {
            if(_showShiftsOnly && _treatmentSchedules.Count >= 3)
            {
                MessageBoxOK.ShowMessageBox("Cannot Add", "Only 3 scheduled shifts are supported.", this.ParentForm, MessageBoxIcon.Asterisk);
                return;
            }
            
            TreatmentSchedule t = _treatmentSchedules.Add();
            t.Dosage = 1.0M;
            t.Time = _treatmentStart.Date.AddHours(8);
            OnSchedulesChange(_treatmentSchedules, new ScheduleChangedEventArgs(t, EventType.Added));
            CreateItems();
        }

        /// <summary>
        /// CreateAutogeneratedCommonTime may return null, and then nothing is added.
        /// </summary>
        private void addLimitedTreatmentSchedule_Click(object sender, EventArgs e)
        {
            CommonTime autogeneratedCommonTime = CommonTime.CreateAutogeneratedCommonTime();

            if (autogeneratedCommonTime != null)
            {
                AddTimeItem(autogeneratedCommonTime);
            }
        }

        /// <summary>
        /// The sender argument is not forwarded; listeners always receive the collection field.
        /// </summary>
        private void OnSchedulesChange(Object sender, ScheduleChangedEventArgs e)
        {
            if (TreatmentsChanged != null)
            {
                TreatmentsChanged(_treatmentSchedules, e);
            }
        }

        /// <summary>
        /// Row edits are reported only when the entry is dirty; the sender is the entry, and no
        /// rebuild follows.
        /// </summary>
        private void OnTreatmentScheduleChange(Object sender, EventArgs e)
        {
            TreatmentSchedule schedule = (TreatmentSchedule)sender;
            if (schedule.IsDirty && TreatmentsChanged != null)
            {
                TreatmentsChanged(_treatmentSchedules, new ScheduleChangedEventArgs(schedule, EventType.Changed));
            }
        }

        /// <summary>
        /// Sets the Add button from the offline flag and CanCreate before handing the state to
        /// Base.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            this.addTreatmentSchedule.Enabled = !offline && CanCreate;
            base.SetOfflineState(offline);
        }

        /// <summary>
        /// Adds 08:00 and 17:00 entries with no end times.
        /// </summary>
        private void mnuBID_Click(object sender, EventArgs e)
        {
            AutoCreateSchedule(
                new string[] { "08:00", "17:00" },
                new string[] { } );
        }

        /// <summary>
        /// In shifts-only mode each shift call checks the limit itself: with one entry present, AM
        /// and PM are added and NOC shows the message. Otherwise three fixed windows are added:
        /// 00:00 to 06:59, 07:00 to 14:59 and 15:00 to 22:59.
        /// </summary>
        private void mnuEveryShift_Click(object sender, EventArgs e)
        {
            // Create a schedule for each shift
            if (this.ShowShiftsOnly)
            {
                CreateShiftSchedule(TimeSlotType.SHIFT_AM);
                CreateShiftSchedule(TimeSlotType.SHIFT_PM);
                CreateShiftSchedule(TimeSlotType.SHIFT_NOC);
            }
            else
            {
                AutoCreateSchedule(
                    new string[] { "00:00", "07:00", "15:00" },
                    new string[] { "06:59", "14:59", "22:59" });
            }
        }

        private void mnuQID_Click(object sender, EventArgs e)
        {
            AutoCreateSchedule(
                new string[] { "08:00", "11:00", "15:00", "20:00" },
                new string[] { } );
        }

        private void mnuTID_Click(object sender, EventArgs e)
        {
            AutoCreateSchedule(
                new string[] { "08:00", "12:00", "17:00" },
                new string[] { });
        }

        /// <summary>
        /// Takes start, end and GUID from the facility's shift slot; the slot is looked up before
        /// the 3-entry limit is checked. No dosage is set, and the event carries the entry as
        /// AddedManual.
        /// </summary>
        private void CreateShiftSchedule(TimeSlotType shift)
        {
            MedPassTimeSlot timeSlot = MedPassTimeSlots.GetShifts(this.SelectedALC.GetALCGuid(), false).GetSlot(shift);

            //max 3 shifts
            if (_treatmentSchedules.Count >= 3)
            {
                MessageBoxOK.ShowMessageBox("Cannot Add", "Only 3 scheduled shifts are supported.", this.ParentForm, MessageBoxIcon.Asterisk);
                return;
            }

            TreatmentSchedule t = _treatmentSchedules.Add();
            t.ShiftGuid = timeSlot.GUID;
            t.Time = timeSlot.StartTime;
            t.TimeEnd = timeSlot.EndTime;

            OnSchedulesChange(_treatmentSchedules, new ScheduleChangedEventArgs(t, EventType.AddedManual));
            CreateItems();
        }

        /// <summary>
        /// DateTime.Parse on a time-only string gives that time on the current date. An end time is
        /// set only when one exists at the same index and differs from the start, e.g. starts
        /// {08:00, 17:00} with no ends give two open entries. One AddedManual event with no entry
        /// follows the whole batch; on a parse failure entries already added remain.
        /// </summary>
        private void AutoCreateSchedule(string[] startTimes, string[] endTimes)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                for (int i = 0; i < startTimes.Length; i++)
                {
                    TreatmentSchedule t = _treatmentSchedules.Add();
                    t.Time = DateTime.Parse(startTimes[i]);
                    if (endTimes.Length > i && endTimes[i] != startTimes[i])
                    {
                        t.TimeEnd = DateTime.Parse(endTimes[i]);
                    }
                    t.Dosage = 1.0M;
                }

                OnSchedulesChange(_treatmentSchedules, new ScheduleChangedEventArgs(null, EventType.AddedManual));
                CreateItems();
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

        private void mnuShift1_Click(object sender, EventArgs e)
        {
            if (this.ShowShiftsOnly)
            {
                CreateShiftSchedule(TimeSlotType.SHIFT_AM);
            }
            else
            {
                AutoCreateSchedule(
            new string[] { "07:00" },
            new string[] { "14:59" });
            }
        }

        private void mnuShift2_Click(object sender, EventArgs e)
        {
            if (this.ShowShiftsOnly)
            {
                CreateShiftSchedule(TimeSlotType.SHIFT_PM);
            }
            else
            {
                AutoCreateSchedule(
                    new string[] { "15:00" },
                    new string[] { "22:59" });
            }
        }

        private void mnuShift3_Click(object sender, EventArgs e)
        {
            if (this.ShowShiftsOnly)
            {
                CreateShiftSchedule(TimeSlotType.SHIFT_NOC);
            }
            else
            {
                AutoCreateSchedule(
                    new string[] { "00:00" },
                    new string[] { "6:59" });
            }
        }

        private void addTreatmentSchedule_EnabledChanged(object sender, EventArgs e)
        {
            // A disabled button gets a greyed copy of the same icon.
            this.addTreatmentSchedule.Image = this.addTreatmentSchedule.Enabled ? Properties.Resources.new2 : ControlsCommon.ConvertIconToDisabled(Properties.Resources.new2);
        }
    }
}
