/*
 * Lists PRN medications given during a chosen recent period. Picking a period stores the interval
 * and reloads. GetData converts the interval to a date range, fetches the list for the
 * organization and cart, and applies the current filter before ReloadData binds it to the grid.
 * The count shown is the number of bound rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    /// <summary>
    /// Dashboard PRNs Given control
    /// </summary>
    public partial class PRNsGivenControl : BaseDashboardControl
    {
        public PRNsGivenControl()
        {
            InitializeComponent();
            // Filtering is switched on here in code, because the designer settings for this
            // control set only printing and reloading.
            IsFilterable = true;
        }

        public override object Grid
        {
            get
            {
                return prnsglControl.Grid;
            }
        }

        #region Default Overrides
        /// <summary>
        /// Retrieves list of Period data items for Period combobox
        /// </summary>
        /// <returns></returns>
        protected override IComboBoxData GetPeriodData()
        {
            // Four periods are offered, from today back to the last seven days, a shorter range
            // than the missed meds control.
            PeriodComdoBoxData data = new PeriodComdoBoxData(new List<IComboBoxItem>()
			{
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
			});
            return data;
        }
        #endregion

        #region Overrides
        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override object GetDataMeasure()
        {
            PRNsGivenList prnsGlist = prnsglControl.DataSource;
            
            // Returns 0 when no list has been bound yet.
            return prnsGlist != null ? prnsGlist.Count : 0;
        }

		public override void ReloadData()
		{
			ReloadData(GetData());
		}

		public override void ReloadData(object newData)
		{
            // newData must be a PRNsGivenList or null, because the cast throws otherwise.
            prnsglControl.DataSource = (PRNsGivenList)newData;
            UpdateDataMeasure();
		}

		public override object GetData()
		{
            DateTime fromDate, toDate;
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out fromDate, out toDate);
            // The filter is applied through GetFilteredList to the list already fetched, rather
            // than passed to the query.
            return PRNsGivenList.Get(Organization.OrganizationId, Organization.OrganizationGUID, CartGuid, fromDate, toDate).GetFilteredList(Filter);
		}
        #endregion

        /// <summary>
        /// Holds the interval from the last period pick, and GetData reads it.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval;
        protected override PeriodComboBoxItem.PeriodInterval? SelectedInverval
        {
            get { return _selectedInverval; }
        }

        /// <summary>
        /// Wired to OnPeriodItemChanged in the designer. The tag must be a PeriodInterval, or the
        /// cast throws.
        /// </summary>
        void PeriodItemChanged(object selectedItemTag)
        {
            PeriodComboBoxItem.PeriodInterval selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selectedInterval);
        }

        void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // The interval is stored first because the reload reads it through GetData.
            _selectedInverval = selectedInterval;
            ReloadData();
        }
    }
}
