/*
 * A dashboard base control that lays out a caption bar, optional period, filter, sort and group
 * selectors, print/export and refresh buttons, and a content area, with derived classes supplying
 * the data. Derived classes override the virtual hooks (GetPeriodData, SupportedSortings, GetData,
 * ReloadData, Grid and the others); BindData fills the selectors and then triggers a reload.
 * Reloads run either synchronously through ReloadData() or on a worker thread that calls GetData
 * and marshals the result to ReloadData(object) on the UI thread. The _loadQueued flag is shared
 * by BindData, SetCartGuid, OnVisibleChanged and ReloadDataInternal so that a hidden control with
 * DelayedLoad defers its load until it is next shown.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.UI;
using System.Linq;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls
{
    public partial class BaseDashboardControl : UserControl
    {
        private bool _isSimpleCaption;
        private bool _isFilterable;
        private bool _isSortable;
        private bool _isGroupable;
        private bool _isPrintable;
        private bool _isReloadable;
        private int _topFilterPanelHeight;
        private int _bottomPanelHeight;
        private string _reportName;
        private string _caption = "Caption";
        /// <summary>
        /// True only while BindPeriodData is assigning the date combo's data source and default, so
        /// OnSelectedComboBoxItemChanged ignores those programmatic changes and does not raise
        /// OnPeriodItemChanged.
        /// </summary>
        private bool _loadDataPeriod;
        /// <summary>
        /// Set when a load was deferred because the control was hidden with DelayedLoad on;
        /// OnVisibleChanged runs the load and clears it.
        /// </summary>
        private bool _loadQueued;
        private Guid _selectedCartGuid = Guid.Empty;

        /// <summary>
        /// Base delay in milliseconds for the asynchronous path; the worker thread sleeps a random
        /// time in [delay, 2 * delay) before calling GetData.
        /// </summary>
        private int _asyncDelay = 1000;

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nothing has subscribed.
        /// </summary>
        public event EventHandler NeedToUpdateDataMeasure = (a, b) => { };
        public event PrintReportDelegate OnPrintReport = (a) => { };
        public event ComboBoxItemSelected OnPeriodItemChanged = a => { };

        /// <summary>
        /// Fixed height of the caption row; RefreshPanelsHeight adds the top filter height to it
        /// for pnlTop.
        /// </summary>
        private const int captionsPanelHeight = 30;

        public string Caption
        {
            get { return _caption; }
            // Writes the same text to both caption labels, so switching IsSimpleCaption later
            // shows the current caption either way.
            set { lblCaptionSimple.Text = _caption = lblCaption.Text = value; }
        }

        public string CaptionToolTip
        {
            get { return toolTip.GetToolTip(picInfo); }
            // The info icon is shown only when a non-empty tooltip is set; null or empty hides it.
            set { toolTip.SetToolTip(picInfo, value); picInfo.Visible = !string.IsNullOrEmpty(value); }
        }

        public bool DelayedLoad { get; set; }

        public bool LoadAsync { get; set; }

        public int LoadAsyncDelay
        {
            get { return _asyncDelay; }
            set { _asyncDelay = value; }
        }

        public string[] SourceServers { get; set; }

        protected TreatmentFilter Filter => SelectedFilter;

        /// <summary>
        /// Falls back to DefaultSorting when the sort combo has no selected value, such as when
        /// SupportedSortings is empty.
        /// </summary>
        protected Sorting SelectedSorting => (Sorting?)cbSortBy.SelectedValue ?? DefaultSorting;

        protected Grouping SelectedGrouping => (Grouping?)cbGroupBy.SelectedValue ?? DefaultGrouping;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (!IsSimpleCaption)
            {
                // Width of the caption text plus the date combo, measured on one line, i.e. the
                // block that is centred.
                int smallMonthsWidth = cbDate.Width + TextRenderer.MeasureText(lblCaption.Text, lblCaption.Font,
                    lblCaption.Size, TextFormatFlags.SingleLine).Width;
                if (pnCaptions.Width > 150)
                {
                    // Places the splitter so the right-aligned caption and the date combo meet
                    // around the middle. Example: panel 646 wide, combo 130, text 80 gives 210 for
                    // the block; 323 + 105 - 130 = 298, so the caption ends at 298 and the combo
                    // spans 299 to 429. The result is never below 100, and panels 150 wide or less
                    // are left alone.
                    pnCaptions.SplitterDistance = Math.Max(100, pnCaptions.Width / 2 + smallMonthsWidth / 2 - cbDate.Width);
                }
            }
        }

        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }

        public bool IsSimpleCaption
        {
            get { return _isSimpleCaption; }
            set
            {
                _isSimpleCaption = value;
                this.RefreshCaptionControls();
            }
        }

        public bool IsPrintable
        {
            get { return _isPrintable; }
            set { _isPrintable = value; this.RefreshPrintControls(); }
        }

        public bool IsFilterable
        {
            get { return _isFilterable; }
            set { _isFilterable = value; this.RefreshFiltrationControls(); }
        }

        public bool IsSortable
        {
            get { return _isSortable; }
            set { _isSortable = value; this.RefreshFiltrationControls(); }
        }

        public bool IsGroupable
        {
            get { return _isGroupable; }
            set { _isGroupable = value; this.RefreshFiltrationControls(); }
        }

        public bool IsReloadable
        {
            get { return _isReloadable; }
            set { _isReloadable = value; this.RefreshReloadControls(); }
        }

        public int TopFilterPanelHeight
        {
            get { return _topFilterPanelHeight; }
            // Negative heights are rejected before any layout change; the value feeds pnlTop's
            // height together with the caption row.
            set { if (value < 0) throw new ArgumentOutOfRangeException("value"); _topFilterPanelHeight = value; this.RefreshPanelsHeight(); }
        }

        public int BottomPanelHeight
        {
            get { return _bottomPanelHeight; }
            set { if (value < 0) throw new ArgumentOutOfRangeException("value"); _bottomPanelHeight = value; this.RefreshPanelsHeight(); }
        }

        protected Guid CartGuid
        {
            get { return _selectedCartGuid; }
        }

        public OrganizationBase Organization
        {
            get
            {
                // Reads the GuidAttribute of the entry assembly and compares it with two fixed
                // values to choose which EnvironmentInfo entry to return, falling back to
                // CurrentOrganization for any other value.
                var attribute = (GuidAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false)[0];
                var entryAssemblyGuid = attribute.Value;
                if (entryAssemblyGuid.Equals("fc1f363a-b07d-4ef0-be98-93f823678b6a")) return EnvironmentInfo.CurrentFacility as OrganizationBase;
                if (entryAssemblyGuid.Equals("95612cd2-580b-4ea8-9145-25fe9a734345")) return EnvironmentInfo.CurrentPharmacy as OrganizationBase;
                return EnvironmentInfo.CurrentOrganization as OrganizationBase;
            }
        }

        /// <summary>
        /// Empty by default, which leaves the sort combo with no items; derived classes return the
        /// sortings to offer.
        /// </summary>
        protected virtual IList<Sorting> SupportedSortings => new List<Sorting>();

        protected virtual IList<Grouping> SupportedGroupings => new List<Grouping>();

        protected virtual Sorting DefaultSorting => Sorting.TreatmentName;

        protected virtual Grouping DefaultGrouping => Grouping.None;

        /// <summary>
        /// The Refresh calls apply the default false flags and zero heights to the designer layout,
        /// hiding the optional panels until the properties are set.
        /// </summary>
        public BaseDashboardControl()
        {
            InitializeComponent();
            RefreshCaptionControls();
            RefreshPrintControls();
            RefreshReloadControls();
            RefreshFiltrationControls();
            RefreshPanelsHeight();
        }

        #region Data Requests

        /// <summary>
        /// Always reloads, because forceRefresh is true.
        /// </summary>
        public void BindData()
        {
            BindData(true);
        }

        /// <summary>
        /// The load is deferred only when forceRefresh is false, DelayedLoad is set and the control is hidden.
        /// OnVisibleChanged then runs the queued load.
        /// </summary>
        public void BindData(bool forceRefresh)
        {
            // Load the period data
            this.BindPeriodData(GetPeriodData());

            //// Load the filter data
            this.BindFiltrationData();

            //// Load the sorting data
            this.BindSortingData();

            //// Load the grouping data
            this.BindGroupingData();

            //// Do a reload
            if (forceRefresh || !DelayedLoad || this.Visible)
            {
                // ReloadDataInternal already clears _loadQueued; the assignment here keeps the
                // flag consistent on this path too.
                ReloadDataInternal(false);
                _loadQueued = false;
            }
            else {
                _loadQueued = true;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Runs a load deferred by BindData or SetCartGuid the first time the control becomes
            // visible again.
            if (this.Visible && _loadQueued)
            {
                ReloadDataInternal(false);
                _loadQueued = false;
            }

            base.OnVisibleChanged(e);
        }

        public virtual object GetDataMeasure()
        {
            return null;
        }

        /// <summary>
        /// Returning null, as the base does, makes BindPeriodData skip the date combo entirely.
        /// </summary>
        protected virtual IComboBoxData GetPeriodData()
        {
            return null;
        }

        protected virtual object GetDefaultPeriodValue()
        {
            return null;
        }

        /// <summary>
        /// Raises NeedToUpdateDataMeasure so subscribers can call GetDataMeasure again.
        /// </summary>
        protected void UpdateDataMeasure()
        {
            NeedToUpdateDataMeasure.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region SwitcherDelegator

        /// <summary>
        /// Stores the cart and reloads unless the control is hidden with DelayedLoad on, in which
        /// case the load waits for OnVisibleChanged; unlike BindData there is no force option.
        /// </summary>
        public void SetCartGuid(Guid selectedCartGuid)
        {
            _selectedCartGuid = selectedCartGuid;
            if (DelayedLoad == false || this.Visible == true)
            {
                ReloadDataInternal(false);
                _loadQueued = false;
            }
            else
            {
                _loadQueued = true;
            }
        }

        #endregion

        protected virtual PeriodComboBoxItem.PeriodInterval? SelectedInverval => null;

        #region Initialization

        /// <summary>
        /// The try/finally keeps _loadDataPeriod from staying true if binding throws, which would
        /// otherwise silence every later period change.
        /// </summary>
        private void BindPeriodData(IComboBoxData data)
        {
            if (data == null) return;
            try
            {
                _loadDataPeriod = true;
                cbDate.DisplayMember = data.DisplayMember;
                cbDate.ValueMember = data.ValueMember;
                // DisplayMember and ValueMember are set before DataSource so the items are created
                // with the right text and values.
                cbDate.DataSource = data.Data;
                SetDefaultPeriodValue();
            }
            finally
            {
                _loadDataPeriod = false;
            }
        }

        /// <summary>
        /// Rebuilds the filter list each time, starting with every entry selected, so
        /// SelectedFilter initially combines all offered filters. ADLs and Behaviors appear only
        /// when the current facility exists and has the matching setting on; the other three always
        /// appear.
        /// </summary>
        private void BindFiltrationData()
        {
            cbFilter.Items.Clear();
            if (EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.TrackADL)
            {
                cbFilter.Items.Add(new CustomListDataItem
                {
                    Text = "ADLs",
                    Value = TreatmentFilter.ADL,
                    Selected = true,
                    Checked = true
                });
            }

            if (EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.BehaviorEnabled)
            {
                cbFilter.Items.Add(new CustomListDataItem
                {
                    Text = "Behaviors",
                    Value = TreatmentFilter.Behavior,
                    Selected = true,
                    Checked = true
                });
            }

            cbFilter.Items.Add(new CustomListDataItem
            {
                Text = "Meds",
                Value = TreatmentFilter.Medications,
                Selected = true,
                Checked = true
            });

            cbFilter.Items.Add(new CustomListDataItem
            {
                Text = "Treatments",
                Value = TreatmentFilter.PhysicalTreatments,
                Selected = true,
                Checked = true
            });

            cbFilter.Items.Add(new CustomListDataItem
            {
                Text = "Vitals",
                Value = TreatmentFilter.Vitals,
                Selected = true,
                Checked = true
            });

            // When the popup form exists, the editor's text is resynchronized with the rebuilt
            // item list.
            DropDownPopupForm popupForm = cbFilter.Popup.ElementTree.Control as DropDownPopupForm;
            if (popupForm != null)
            {
                (popupForm.OwnerDropDownListElement as CustomEditorElement).SynchronizeText();
            }
        }

        private void BindSortingData()
        {
            cbSortBy.Items.Clear();
            foreach (var sorting in SupportedSortings)
            {
                cbSortBy.Items.Add(new RadListDataItem(sorting.AsString(), sorting));
            }

            // Selecting the default after rebuilding means SortData runs through the
            // designer-wired handler whenever this changes the selected value.
            cbSortBy.SelectedValue = DefaultSorting;
        }

        private void BindGroupingData()
        {
            cbGroupBy.Items.Clear();
            foreach (var grouping in SupportedGroupings)
            {
                cbGroupBy.Items.Add(new RadListDataItem(grouping.AsString(), grouping));
            }

            // Same as for sorting: the default grouping is selected after the items are rebuilt.
            cbGroupBy.SelectedValue = DefaultGrouping;
        }

        private void SetDefaultPeriodValue()
        {
            object defaultPeriod = GetDefaultPeriodValue();
            if (defaultPeriod != null)
            {
                cbDate.SelectedValue = defaultPeriod;
            }
        }

        #endregion

        #region Data Reloading

        public virtual void ReloadData() { }

        /// <summary>
        /// forceSynchronous is true for the refresh button and filter changes, so those reload
        /// immediately even when LoadAsync is set.
        /// </summary>
        private void ReloadDataInternal(bool forceSynchronous)
        {
            _loadQueued = false;
            if (forceSynchronous || !LoadAsync)
            {
                // Synchronous path: derived classes refresh from their own data source in the
                // parameterless overload.
                this.ReloadData();
                // Setting and restoring pnlContent's Padding makes the panel run its layout again
                // after the grid has been refilled.
                if(Grid != null) {
                    Padding originalPadding = pnlContent.Padding;
                    pnlContent.Padding = new Padding(originalPadding.Left, originalPadding.Top, originalPadding.Right + 1, originalPadding.Bottom);
                    pnlContent.Padding = originalPadding;
                }
            }
            else
            {
                // This ensures that the control handle is actually created.
                // BeginInvoke will be called in another thread. 
                // If we don't explicitly create a handle, it won't be and the call will throw a particular exception.
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }

                // Asynchronous path: a new thread is started on each call, and its result is
                // delivered through BeginInvoke in GetDataThreadStart.
                Thread thread = new Thread(new ThreadStart(GetDataThreadStart));
                thread.Start();
            }
        }

        protected virtual void SortData(Sorting sorting)
        {
        }

        protected virtual void GroupData(Grouping grouping)
        {
        }

        /// <summary>
        /// Runs on the worker thread: waits, fetches data through GetData, then hands it to
        /// ReloadData(object) on the UI thread. If the handle no longer exists the fetched data is
        /// dropped, and any exception is shown in an ExceptionDialog on the UI thread.
        /// </summary>
        private void GetDataThreadStart()
        {
            try
            {
                // With the default 1000 this sleeps between 1000 and 1999 ms, since Random.Next
                // excludes its upper bound.
                Thread.Sleep(new Random(DateTime.Now.Millisecond).Next(_asyncDelay, _asyncDelay * 2));
                object newData = this.GetData();
                if (IsHandleCreated)
                {
                    if (InvokeRequired)
                    {
                        // ReloadData here binds to the ReloadData(object) overload through the
                        // delegate's signature.
                        BeginInvoke(new ReloadDataDelegate(this.ReloadData), newData);
                    }
                    else
                    {
                        ReloadData(newData);
                    }
                }
            }
            catch (Exception ex)
            {
                if (InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)(() => { ExceptionDialog.DisplayException(ex, ParentForm); }));
                }
                else
                {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Required whenever LoadAsync is on; the base throws NotImplementedException, which the
        /// worker thread catches and shows as an error.
        /// </summary>
        public virtual object GetData()
        {
            throw new NotImplementedException("GetData not implemented in derived class.");
        }

        /// <summary>
        /// Fetches a read-only list from each server in SourceServers through the given delegate,
        /// via MultiServerUtils.
        /// </summary>
        public object GetMultServerData<T, TC>(GetDataDelegate<T> deleg) where T : ReadOnlyListBase<T, TC> where TC : MultiServerItem<TC>
        {
            return Objects.Utils.MultiServerUtils.GetMultiServerDataReadOnly<T, TC>(deleg, SourceServers);
        }

        public virtual void ReloadData(object newData) { }

        /// <summary>
        /// Printing, CSV export and the post-reload padding nudge act only when a derived class
        /// returns a RadGridView or DataGridView here.
        /// </summary>
        public virtual object Grid => null;

        private delegate void ReloadDataDelegate(object data);

        #endregion

        #region Controls Managment

        private void RefreshCaptionControls()
        {
            lblCaptionSimple.Visible = _isSimpleCaption;
            pnCaptions.Visible = !_isSimpleCaption;
        }

        private void RefreshPrintControls()
        {
            pnlPrintAreaRight.Visible = _isPrintable;
        }

        private void RefreshFiltrationControls()
        {
            pnlFiltrationLeft.Visible = _isFilterable;
            pnlGroupBy.Visible = _isGroupable;
            pnlSortBy.Visible = _isSortable;
            // The whole filtration row is hidden unless at least one of filtering, sorting or
            // grouping is enabled.
            pnlFiltration.Visible = _isGroupable || _isSortable || _isFilterable;
        }

        private void RefreshReloadControls()
        {
            pnlReloadable.Visible = _isReloadable;
        }

        private void RefreshPanelsHeight()
        {
            // Example: with TopFilterPanelHeight 40, pnlTop becomes 70 high, the caption split
            // stays 30 and the 40-high top filter panel docks below it.
            pnlTop.Height = captionsPanelHeight + _topFilterPanelHeight;
            pnCaptions.Height = captionsPanelHeight;
            pnlTopFilters.Height = _topFilterPanelHeight;
            pnlBottom.Height = _bottomPanelHeight;            
        }

        #endregion

        #region Data Displaying

        /// <summary>
        /// Print and export share the same name and dispatch on the grid's runtime type; any other
        /// grid type, or none, does nothing.
        /// </summary>
        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            if (Grid != null)
            {
                var reportName = GenerateReportName();
                if(Grid is RadGridView) {
                    RadGridViewHelper.PrintGrid(ParentForm, (RadGridView)Grid, reportName);
                } else if (Grid is DataGridView) {
                    DataGridViewHelper.PrintGrid(ParentForm, (DataGridView)Grid, reportName);
                }
            }
        }

        private void OnExportCSVClick(object sender, EventArgs e)
        {
            if (Grid != null)
            {
                var reportName = GenerateReportName();
                if(Grid is RadGridView) {
                    RadGridViewHelper.ExportToCSV((RadGridView)Grid, reportName);
                } else if (Grid is DataGridView) {
                    DataGridViewHelper.ExportToCSV((DataGridView)Grid, reportName);
                }
            }
        }

        /// <summary>
        /// Produces "name - interval" or just "name", then a line break and the current facility
        /// name. ReportName passes through Glossary first; with no current facility the second line
        /// is empty, since string.Format writes null as empty text.
        /// </summary>
        private string GenerateReportName()
        {
            string reportName = Glossary.ApplyGlossary(_reportName);
            string facilityName = EnvironmentInfo.CurrentFacility?.Name;
            var selectedInterval = SelectedInverval;
            if (selectedInterval != null)
            {
                reportName = string.Format("{0} - {1}\r\n{2}", reportName, selectedInterval.Value.AsString(), facilityName);
            }
            else
            {
                reportName = string.Format("{0}\r\n{1}", reportName, facilityName);
            }

            return reportName;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// The wait cursor is reset in finally, so a throwing OnPeriodItemChanged handler does not
        /// leave it stuck.
        /// </summary>
        private void OnSelectedComboBoxItemChanged(object sender, EventArgs e)
        {
            try
            {
                if (_loadDataPeriod) return;
                Cursor = Cursors.WaitCursor;
                OnPeriodItemChanged(cbDate.SelectedValue);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnButtonRefreshclick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                ReloadDataInternal(true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Any change in the checked filters forces a synchronous reload so the content matches
        /// SelectedFilter right away.
        /// </summary>
        private void OnFilterSelectedItemsChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                ReloadDataInternal(true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sorting and grouping only call the hooks on already loaded data; they do not reload.
        /// </summary>
        private void OnSortBySelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                SortData(SelectedSorting);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnGroupBySelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                GroupData(SelectedGrouping);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Filter Controls

        /// <summary>
        /// Combines every selected filter value into one flag set; for example, selecting Meds and
        /// Vitals gives Medications | Vitals, and selecting nothing gives None.
        /// </summary>
        protected TreatmentFilter SelectedFilter
        {
            get
            {
                return cbFilter.Items.Where(item => item.Selected)
                                     .Select(item => (TreatmentFilter)item.Value).ToList()
                                     .Aggregate(TreatmentFilter.None, (current, filter) => current | filter);
            }
        }

        #endregion

    }
}
