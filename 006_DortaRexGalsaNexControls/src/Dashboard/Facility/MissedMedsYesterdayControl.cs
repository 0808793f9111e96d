/*
 * Shows missed medications for a chosen past period in a grid and lets a user record results for
 * the rows they check. A period pick from the combo box sets the stored interval and reloads.
 * GetData turns that interval into a date range, trims it to the center's go-live time and fetches
 * the list, which ReloadData binds to the grid. The Insert button passes the checked rows to a
 * history updater form, and when that form closes, the rows whose treatments it reports are
 * removed from the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    /// <summary>
    /// Dashboard missed meds control
    /// </summary>
    public partial class MissedMedsYesterdayControl : BaseDashboardControl
    {
        public MissedMedsYesterdayControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get
            {
                return mmlControl.Grid;
            }
        }

        /// <summary>
        /// Starts at Yesterday, the same value GetDefaultPeriodValue returns, so the first GetData
        /// call covers one day until the user picks another period.
        /// </summary>
        PeriodComboBoxItem.PeriodInterval _selectedInverval = PeriodComboBoxItem.PeriodInterval.Yesterday;
        protected override PeriodComboBoxItem.PeriodInterval? SelectedInverval
        {
            get { return _selectedInverval; }
        }

        #region Default Overrides
        /// <summary>
        /// Retrieves list of Period data items for Period combobox
        /// </summary>
        /// <returns></returns>
        protected override IComboBoxData GetPeriodData()
        {
            // The six choices here are all the periods this control offers, and each one looks
            // back from today.
            PeriodComdoBoxData data = new PeriodComdoBoxData(new List<IComboBoxItem>()
			{
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Previous3Days),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Previous7Days),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Previous14Days),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Previous21Days),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Previous30Days),
			});
            return data;
        }

        /// <summary>
        /// Specifies Sortings of data items supported by the control
        /// </summary>
        protected override IList<Sorting> SupportedSortings
        {
            get
            {
                return new List<Sorting>() { Sorting.ScheduledDateTime, Sorting.TreatmentName };
            }
        }

        /// <summary>
        /// Specifies Grouping of data items supported by the control
        /// </summary>
        protected override IList<Grouping> SupportedGroupings
        {
            get
            {
                return new List<Grouping>() { Grouping.ResidentName, Grouping.None };
            }
        }

        /// <summary>
        /// Sets Time as the default sorting
        /// </summary>
        protected override Sorting DefaultSorting
        {
            get
            {
                return Sorting.ScheduledDateTime;
            }
        }

        /// <summary>
        /// Sets resident as a default grouping
        /// </summary>
        protected override Grouping DefaultGrouping
        {
            get
            {
                return Grouping.ResidentName;
            }
        }

        /// <summary>
        /// Sorts data
        /// </summary>
        /// <param name="sorting"></param>
        protected override void SortData(Sorting sorting)
        {
            // Sorting and grouping are delegated to the list control, which owns the grid and its
            // bound rows.
            mmlControl.Sort(sorting);
        }

        /// <summary>
        /// Groups data
        /// </summary>
        /// <param name="grouping"></param>
        protected override void GroupData(Grouping grouping)
        {
            mmlControl.Group(grouping);
        }
        #endregion

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Yesterday;
        }

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        public override void ReloadData(object newData)
        {
            // newData must be a MissedMedList or null, because the cast throws on any other type.
            mmlControl.DataSource = (MissedMedList)newData;
            UpdateDataMeasure();

            // The Insert button is enabled again on every reload, so it follows the logged-in
            // user's EditResults right each time the data is refreshed.
            btnInsert.Enabled = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditResults);
        }

        public override object GetData()
        {
            DateTime fromDate, toDate;
            // The two dates come from the interval last stored by BindMissedMedsData, or Yesterday
            // before any pick.
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out fromDate, out toDate);
            AssistedLivingCenter center = Organization as AssistedLivingCenter;
			if (center != null)
			{
                // With no go-live time set, GetValueOrDefault returns fromDate, so neither branch
                // below changes the range. For example, with a range of day 10 to day 12, a
                // go-live on day 11 moves fromDate to day 11. A go-live on day 13 returns an empty
                // list without querying.
                DateTime goLiveDateTime = ((AssistedLivingCenter)Organization).GoLiveDateTime.GetValueOrDefault(fromDate);
				if (goLiveDateTime > toDate)
				{
                    return new MissedMedList();
				}
				else if (goLiveDateTime > fromDate)
				{
                    fromDate = goLiveDateTime;
				}
			}
            // Only an AssistedLivingCenter supplies EnableAltMedCart. For any other organization
            // false is passed, and the go-live trimming above is skipped.
            return MissedMedList.Get(Organization.OrganizationId, Organization.OrganizationGUID, CartGuid, center != null ? center.EnableAltMedCart : false, fromDate, toDate, Filter);
        }

        public override object GetDataMeasure()
        {
            MissedMedList missedMedList = mmlControl.DataSource;
            // The measure is the row count of the bound list, or 0 when nothing is bound.
            return missedMedList != null ? missedMedList.Count : 0;
        }

        /// <summary>
        /// Wired to OnPeriodItemChanged in the designer. The item tag must hold a PeriodInterval,
        /// or the cast throws.
        /// </summary>
        void PeriodItemChanged(object selectedItemTag)
        {
            PeriodComboBoxItem.PeriodInterval selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindMissedMedsData(selectedInterval);
        }

        void BindMissedMedsData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // The interval is stored before the reload because GetData reads it from this field.
            _selectedInverval = selectedInterval;
            ReloadData();
        }

        /// <summary>
        /// Runs when the history updater form raises OnClose. Only checked rows whose Treatment is
        /// in the reported list are removed, and Contains relies on Treatment equality. The cursor
        /// is restored in finally even if removal throws.
        /// </summary>
        private void OnCloseMedPassResult(IList<Treatment> treatments, bool notSaved)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (treatments != null && treatments.Count > 0)
                {
                    IList<MissedMedInfo> orders = GetSelectedOrders();
                    List<MissedMedInfo> ordersForClosing = new List<MissedMedInfo>();

                    foreach (MissedMedInfo order in orders)
                    {
                        if (treatments.Contains(order.Treatment))
                        {
                            ordersForClosing.Add(order);
                        }
                    }

                    // The count shown for the control is refreshed only when the list control
                    // reports that it removed rows.
                    if (mmlControl.ExcludeFromOrdersList(ordersForClosing))
                    {
                        UpdateDataMeasure();
                    }
                }

            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Collects the rows whose checkbox is set, in list order. Returns an empty list when no
        /// data is bound.
        /// </summary>
        private IList<MissedMedInfo> GetSelectedOrders()
        {
            List<MissedMedInfo> orders = new List<MissedMedInfo>();

            if (mmlControl.DataSource != null)
            {
                foreach (MissedMedInfo mmi in mmlControl.DataSource)
                {
                    if (mmi.IsChecked)
                    {
                        orders.Add(mmi);
                    }
                }
            }

            return orders;
        }

        private void OnInsertButtonClick(object sender, EventArgs e)
        {
            // With no rows checked the click does nothing.
            IList<MissedMedInfo> ordersForClosing = GetSelectedOrders();

            if (ordersForClosing.Count > 0)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The form shows a single order or multiple orders depending on how many rows
                    // are checked. The OnClose subscription is made before Show so the close
                    // callback is always received.
                    HistoryUpdaterFrm historyUpdater = new HistoryUpdaterFrm();
                    historyUpdater.MedInfo.DrugName = Glossary.ApplyGlossary("missed $(Med Pass)");
                    historyUpdater.MedInfo.Mode = MedPassResultInfoControl.UpdaterMode.InsertEx;
                    historyUpdater.MedInfo.DisplayType = ordersForClosing.Count == 1 ? HistoryGrid.HistoryDisplayType.SingleOrder : HistoryGrid.HistoryDisplayType.MultipleOrders;
                    historyUpdater.MedInfo.MissedMeds = ordersForClosing;
                    historyUpdater.MedInfo.OnClose += OnCloseMedPassResult;
                    // Show is non-modal and owned by the parent form, so the wait cursor is
                    // cleared as soon as the form appears, not when it closes.
                    historyUpdater.Show(this.ParentForm);
                    historyUpdater.Activate();
                }
                catch (Exception ex)
                {
                    // Exceptions raised while setting up or showing the form are reported in a
                    // dialog instead of escaping the click handler.
                    ExceptionDialog.DisplayException(ex, this.ParentForm);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
    }
}
