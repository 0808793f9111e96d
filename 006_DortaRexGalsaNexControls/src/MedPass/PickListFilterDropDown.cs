/*
 * Groups pick-list items into half-hour time buckets within a med-pass slot and shows them as a
 * drop-down filter with an "All Times" entry. LoadItems clears the control and stores the slot and
 * items, and UpdateStats swaps in new items; both then call UpdateMenu, which takes sorted
 * PickListTimeStats from GetStats and creates or restyles one menu entry per time key. Choosing an
 * entry stores the selected stats and raises Click, and callers then test each item with
 * ItemMatchesCurrentFilter, which delegates to PickListTimeStats.ItemInTimeRange. Opening the
 * drop-down while it is empty and not initialized raises InitializeList so the host can load items
 * on demand. Keys are minutes from the slot start's midnight, and times on the following day sit
 * past 1440.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public class PickListFilterDropDown : BaseControls.Base
    {
        /// <summary>
        /// Maps a time key to its menu entry. It holds only the time entries, not the separator or
        /// "All Times", so its count is also the insert index that keeps new time entries above
        /// those two.
        /// </summary>
        private readonly Dictionary<int, RadMenuItem> _menuList = new Dictionary<int, RadMenuItem>();
        private MedPassTimeSlot _timeSlot;
        private IEnumerable<PickListItem> _pickList;
        private PickListTimeStats _selectedFilter;
        private bool _showPatientCount;
        /// <summary>
        /// Set to false while the menu is being rebuilt and after Clear.
        /// BtnTimeSelectDropDownOpening reads it to decide whether to ask the host for data.
        /// </summary>
        private bool _menuInitialized;
        private System.ComponentModel.IContainer components;
        private RadDropDownButton btnTimeSelect;
        private RadMenuItem mnuAllTimes;
        private RadMenuSeparatorItem mnuSeperator1;

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check.
        /// </summary>
        public event EventHandler Click = new EventHandler(delegate { });
        public event EventHandler InitializeList = new EventHandler(delegate { });


        public PickListFilterDropDown()
        {
            InitializeComponent();
        }
        public void LoadItems(MedPassTimeSlot slot, IEnumerable<PickListItem> items)
        {
            // Clear runs first, so a new slot rebuilds every menu entry and resets the selection.
            // UpdateStats, by contrast, keeps existing entries and the current selection.
            Clear();
            _timeSlot = slot;
            _pickList = items;
            UpdateMenu();
        }

        public bool ShowPatientCount
        {
            get { return _showPatientCount; }
            set { _showPatientCount = value; }
        }
        internal void UpdateStats(IEnumerable<PickListItem> valueCollection)
        {
            // GetStats reads _timeSlot, so LoadItems has to set the slot before this is called.
            _pickList = valueCollection;
            UpdateMenu();
        }

        /// <summary>
        /// A chosen time shows its clock text in bold. With no filter, useDefaultText picks "Pick a
        /// Time" after Clear or the key setter, and the "All Times" caption after a menu click.
        /// </summary>
        private void SetSelectedFilter(PickListTimeStats filter, bool useDefaultText)
        {
            if (filter != null)
            {
                btnTimeSelect.Text = filter.TimeOfDay.ToShortTimeString();
                btnTimeSelect.Font = new System.Drawing.Font(btnTimeSelect.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                btnTimeSelect.Text = useDefaultText ? "Pick a Time" : mnuAllTimes.Text;
                btnTimeSelect.Font = new System.Drawing.Font(btnTimeSelect.Font, System.Drawing.FontStyle.Regular);
            }
            _selectedFilter = filter;
        }
        private void UpdateMenu()
        {
            try
            {
                // The finally block sets the flag back to true even if building the stats throws.
                // This stops a half-built menu from triggering InitializeList again.
                _menuInitialized = false;
                foreach (PickListTimeStats stats in GetStats(_pickList))
                {
                    RadMenuItem menuItem;
                    if (!_menuList.TryGetValue(stats.Key, out menuItem))
                    {
                        menuItem = new RadMenuItem(stats.TimeOfDay.ToShortTimeString());
                        // New entries go in at the current entry count, which places them after
                        // earlier time entries and before the separator and "All Times".
                        btnTimeSelect.Items.Insert(_menuList.Count, menuItem);
                        _menuList.Add(stats.Key, menuItem);
                        menuItem.Click += ThisMenuClick;
                    }
                    menuItem.Tag = stats;

                    // A bucket with no remaining items is shown as done, in gray with a check
                    // image. One with remaining items is shown in bold black with no image.
                    if (stats.Completed)
                    {
                        menuItem.Font = new System.Drawing.Font(menuItem.Font, System.Drawing.FontStyle.Regular);
                        menuItem.ForeColor = System.Drawing.Color.Gray;
                        menuItem.Image = Properties.Resources.small_check;
                        menuItem.Text = stats.TimeOfDay.ToShortTimeString();
                    }
                    else
                    {
                        menuItem.Font = new System.Drawing.Font(menuItem.Font, System.Drawing.FontStyle.Bold); ;
                        menuItem.ForeColor = System.Drawing.Color.Black;
                        menuItem.Text = stats.TimeOfDay.ToShortTimeString(); ;
                        menuItem.Image = null;
                    }

                    // Refreshes the button caption when the selected bucket is rebuilt. The font
                    // is left unchanged here.
                    if (_selectedFilter != null && _selectedFilter.Key == stats.Key)
                    {
                        btnTimeSelect.Text = _selectedFilter.TimeOfDay.ToShortTimeString();
                    }
                }
            }
            finally
            {
                _menuInitialized = true;
            }
        }


        private void ThisMenuClick(object sender, EventArgs e)
        {
            RadMenuItem menuItem = (RadMenuItem)sender;
            // Only time entries carry a PickListTimeStats tag. The "All Times" entry has none, so
            // clicking it clears the filter.
            if (menuItem.Tag is PickListTimeStats)
            {
                SetSelectedFilter((PickListTimeStats)menuItem.Tag, false);
            }
            else
            {
                SetSelectedFilter(null, false);
            }
            Click(this, new EventArgs());
        }

        private IEnumerable<PickListTimeStats> GetStats(IEnumerable<PickListItem> list)
        {
            SortedList<int, PickListTimeStats> stats = new SortedList<int, PickListTimeStats>();
            List<string> patientCounter = new List<string>();

            foreach (PickListItem item in list)
            {
                // Items that can neither be picked nor are completed are ignored, so they count
                // toward no bucket.
                if (item.CanBePicked || item.Completed)
                {
                    int time = PickListTimeStats.GetTimeKey(item.ScheduledDateTime, _timeSlot.TodayStartTime, _timeSlot.TodayEndTime);
                    // Items scheduled before the slot begins are put in the slot-start bucket. For
                    // a slot starting at 7:00, an item due at 5:00 is counted at key 420.
                    if (item.ScheduledDateTime < _timeSlot.TodayStartTime)
                    {
                        time = PickListTimeStats.GetTimeKey(_timeSlot.TodayStartTime, _timeSlot.TodayStartTime, _timeSlot.TodayEndTime);
                    }

                    bool containsRange = false;
                    // For an item with a time range, the bucket comes from its end time, capped at
                    // the slot end. If that end falls on a later date than the slot start, the key
                    // is moved into the next-day range.
                    if (item.ScheduledDateTimeEnd > item.ScheduledDateTime)
                    {
                        DateTime prnTime = item.ScheduledDateTimeEnd > _timeSlot.TodayEndTime ? _timeSlot.TodayEndTime : item.ScheduledDateTimeEnd;
                        time = PickListTimeStats.GetTimeKey(prnTime, _timeSlot.TodayStartTime, _timeSlot.TodayEndTime);
                        if (prnTime.Date > _timeSlot.TodayStartTime.Date)
                        {
                            containsRange = true;
                        }
                    }
                    else if (_timeSlot.IsSpanningMidnightSlot)
                    {
                        if (item.ScheduledDateTime.Date > _timeSlot.TodayStartTime.Date)
                        {
                            containsRange = true;
                        }
                    }
                    if (containsRange)
                    {
                        time = time + (60 * 24);
                    }

                    PickListTimeStats data;
                    if (!stats.TryGetValue(time, out data))
                    {
                        data = new PickListTimeStats(time, _timeSlot.TodayStartTime, _timeSlot.TodayEndTime);
                        stats.Add(time, data);
                    }
                    // When patient counts are shown, each patient is counted once per bucket in
                    // the total and once per bucket in the remaining count, using the "R" suffix.
                    // Otherwise every item is counted.
                    string key = item.PatientGUID.ToString() + data.Key.ToString();
                    if (!_showPatientCount || !patientCounter.Contains(key))
                    {
                        data.TotalItemCount++;
                        patientCounter.Add(key);
                    }
                    if (item.ShouldBePicked && (!_showPatientCount || !patientCounter.Contains(key + "R")))
                    {
                        data.RemaingItemCount++;
                        patientCounter.Add(key + "R");
                    }
                }
            }
            //Add time stats not already in the list
            foreach (RadMenuItem menutItem in _menuList.Values)
            {
                PickListTimeStats timeStats = (PickListTimeStats)menutItem.Tag;
                if (!stats.ContainsKey(timeStats.Key))
                {
                    stats.Add(timeStats.Key, new PickListTimeStats(timeStats.Key, _timeSlot.TodayStartTime, _timeSlot.TodayEndTime));
                }
            }
            return stats.Values;
        }

        public int SelectedTimeFilterKey
        {
            get
            {
                // -1 means that no time filter is selected.
                return _selectedFilter == null ? -1 : _selectedFilter.Key;

            }
            set
            {
                // -1 means no filter. Any other key gets stats bounded by today's midnight to
                // the midnight after the key's day, not by the loaded slot.
                SetSelectedFilter(value == -1 ? null : new PickListTimeStats(value, DateTime.Today, DateTime.Today.AddDays(1 + value / 1440)), true);
            }
        }

        public void Clear()
        {
            foreach (RadMenuItem item in _menuList.Values)
            {
                // Only the time entries are detached from the drop-down. The separator and "All
                // Times" stay in place.
                if (item.Parent != null)
                {
                    item.Parent.Children.Remove(item);
                }
            }
            _menuList.Clear();
            SetSelectedFilter(null, true);
            _menuInitialized = false;
        }

        public bool ItemMatchesCurrentFilter(PickListItem item)
        {
            if (_selectedFilter == null) return true;
            return _selectedFilter.ItemInTimeRange(item);
        }

        private void BtnTimeSelectDropDownOpening(object sender, EventArgs e)
        {
            // The host is asked to load items only when the menu has no time entries and no build
            // is complete. Once items exist, opening the drop-down does nothing.
            if ((!_menuInitialized) && (_menuList.Count == 0))
            {
                InitializeList(this, EventArgs.Empty);
            }
        }

        #region "Component Designer generated code"
        /// <summary>
        /// Clean up any resources being used.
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
        /// Builds the button with just the separator and "All Times". The "All Times" entry shares
        /// ThisMenuClick with the time entries, and the DropDownOpening handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {

            btnTimeSelect = new Telerik.WinControls.UI.RadDropDownButton();
            mnuSeperator1 = new RadMenuSeparatorItem();
            mnuAllTimes = new RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeSelect)).BeginInit();
            SuspendLayout();
            //
            //btnTimeSelect
            //
            this.btnTimeSelect.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnTimeSelect.Dock = DockStyle.Fill;
            this.btnTimeSelect.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.btnTimeSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTimeSelect.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTimeSelect.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuSeperator1,
            this.mnuAllTimes});
            this.btnTimeSelect.Location = new System.Drawing.Point(0, 0);
            this.btnTimeSelect.Name = "btnTimeSelect";
            this.btnTimeSelect.Size = new System.Drawing.Size(135, 25);
            this.btnTimeSelect.TabIndex = 0;
            this.btnTimeSelect.Text = "Pick a Time";
            this.btnTimeSelect.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTimeSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnTimeSelect.DropDownOpening += BtnTimeSelectDropDownOpening;
            //
            //mnuSeperator1
            //
            this.mnuSeperator1.AutoSize = false;
            this.mnuSeperator1.Bounds = new System.Drawing.Rectangle(0, 22, 85, 1);
            this.mnuSeperator1.Class = "RadMenuItem";
            this.mnuSeperator1.IsMainMenuItem = false;
            this.mnuSeperator1.PositionOffset = new System.Drawing.SizeF(26.0f, 0f);
            this.mnuSeperator1.SweepAngle = 0;
            this.mnuSeperator1.Text = "New item";
            //
            //mnuAllTimes
            //
            this.mnuAllTimes.Class = "RadMenuItem";
            this.mnuAllTimes.DescriptionText = "";
            this.mnuAllTimes.FitToSizeMode = Telerik.WinControls.RadFitToSizeMode.FitToParentPadding;
            this.mnuAllTimes.IsMainMenuItem = false;
            this.mnuAllTimes.Text = "<   All Times   >";
            this.mnuAllTimes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuAllTimes.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.mnuAllTimes.ToolTipText = null;
            this.mnuAllTimes.Click += ThisMenuClick;
            //
            //PickListFilterDropDown
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTimeSelect);
            this.Name = "PickListFilterDropDown";
            this.Size = new System.Drawing.Size(135, 25);
            ((System.ComponentModel.ISupportInitialize)(this.btnTimeSelect)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }

    /// <summary>
    /// Holds the counts for one time bucket and the window of scheduled times that the bucket
    /// matches when it is used as a filter.
    /// </summary>
    class PickListTimeStats
    {
        private readonly int _timeKey;
        private int _remainingItems;
        private int _totalItems;
        private DateTime _todayStart;
        private DateTime _todayEnd;

        internal PickListTimeStats(int timeKey, DateTime todayStart, DateTime todayEnd)
        {
            _timeKey = timeKey;
            _todayStart = todayStart;
            _todayEnd = todayEnd;
            _remainingItems = 0;
        }
        public int RemaingItemCount
        {
            get { return _remainingItems; }
            set { _remainingItems = value; }
        }
        public int TotalItemCount
        {
            get { return _totalItems; }
            set { _totalItems = value; }
        }
        public int Key
        {
            get { return _timeKey; }
        }
        public DateTime TimeOfDay
        {
            // Keys of 1440 or more fall on the day after the slot start.
            get { return _todayStart.Date.AddMinutes(Key); }
        }
        public bool Completed
        {
            // A new instance has zero remaining items, so it reports Completed until an item is
            // counted as remaining.
            get { return _remainingItems <= 0; }
        }

        /// <summary>
        /// Returns minutes from midnight of the time's day to the rounded time. A rounded time that falls outside
        /// the slot is moved 30 minutes back toward it. For example, 14:05 gives 840.
        /// </summary>
        public static int GetTimeKey(DateTime time, DateTime todayStart, DateTime todayEnd)
        {
            DateTime roundedTime = GetRoundedTime(time);
            if (roundedTime < todayStart)
            {
                roundedTime = roundedTime.AddMinutes(30);
            }
            else if (roundedTime > todayEnd)
            {
                roundedTime = roundedTime.AddMinutes(-30);
            }
            // The subtraction is from the input time's own date. So 23:50 rounds to next-day 0:00
            // and gives 1440, unless the slot-end shift pulls it back to 1410.
            return (int)roundedTime.Subtract(time.Date).TotalMinutes;
        }
        /// <summary>
        /// Rounds to the half hour. 1:10 and exactly 1:15:00 give 1:00, 1:15:30 gives 1:30, 1:50
        /// gives 2:00, and 23:50 gives 0:00 of the next day.
        /// </summary>
        public static DateTime GetRoundedTime(DateTime time)
        {
            //1:00 PM
            //1:15 PM
            //1:30 PM
            //1:45 PM
            //2:00 PM

            if (time.Minute < 15 || (time.Minute == 15 && time.Second == 0))
            {
                return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0);
            }
            else if (time.Minute > 45)
            {
                // Adding an hour keeps the constructor's hour at 23 or below, because an hour of
                // 24 would throw in the DateTime constructor.
                return new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0).AddHours(1);

            }
            else
            {
                return new DateTime(time.Year, time.Month, time.Day, time.Hour, 30, 0);
            }
        }
        public DateTime FilterStartTime
        {
            get
            {
                // The window runs from 15 minutes before the key plus one second, up to 15 minutes
                // after it. For key 780 that is 12:45:01 to 13:15:00.
                DateTime start = (_todayStart.Date.AddMinutes(_timeKey)).AddMinutes(-15).AddSeconds(1);
                // If the start would land less than 15 minutes after the slot start, including
                // before it, it snaps to the slot start. With a 7:00 start, key 420 gives 7:00 and
                // key 450 gives 7:15:01.
                if (start.Subtract(_todayStart).TotalMinutes < 15)
                {
                    return _todayStart;
                }
                return start;
            }
        }
        public DateTime FilterEndTime
        {
            get
            {
                DateTime end = _todayStart.Date.AddMinutes(_timeKey).AddMinutes(15);
                // If the end would land less than 15 minutes before the slot end, including after
                // it, it snaps to the slot end. With a 15:00 end, key 870 gives 14:45 and key 900
                // gives 15:00.
                if (_todayEnd.Subtract(end).TotalMinutes < 15)
                {
                    return _todayEnd;
                }
                return end;
            }
        }
        internal bool ItemInTimeRange(PickListItem item)
        {
            if ((item.ScheduledDateTime >= FilterStartTime && item.ScheduledDateTime <= FilterEndTime))
            {
                return true;
            }
            else if (item.IsTask)
            {
                if (item.ScheduledDateTime.Date != _todayStart.Date && item.ScheduledDateTime <= FilterEndTime)
                {
                    return true;
                }
            }

            // An item whose scheduled span overlaps the window also matches, even if its start
            // time lies outside the window.
            if (item.ScheduledDateTimeEnd >= FilterStartTime && item.ScheduledDateTime <= FilterEndTime)
            {
                return true;
            }
            return false;
        }
    }

}
