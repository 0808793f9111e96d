/*
 * Dashboard panel listing treatment requests for the organization over a short recent period,
 * chosen from Today through Last7Days. A period change stores the interval in selectedInverval and
 * reloads. GetData maps the interval to dates and calls TreatmentRequestList.Get, and
 * ReloadData(object) binds that list to orlControl and updates the measure.
 */
using System.Data;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    public partial class OrderRequestsControl : BaseDashboardControl
    {
        /// <summary>
        /// Set only by BindExceptionData; GetData and the SelectedInverval override read it.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval selectedInverval;

        public OrderRequestsControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get { return this.orlControl.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            return new PeriodComdoBoxData(new System.Collections.Generic.List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
            });
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override object GetDataMeasure()
        {
            // Zero until a list is bound.
            return orlControl.DataSource?.Count ?? 0;
        }

        public override void ReloadData()
        {
            ReloadData(this.GetData());
        }

        public override void ReloadData(object newData)
        {
            orlControl.DataSource = (TreatmentRequestList)newData;
            // The cast requires newData to be a TreatmentRequestList; a null passes the cast and
            // leaves DataSource null, so GetDataMeasure returns zero.
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            PeriodComboBoxItem.GetDatesForPeriod(selectedInverval, out var startDate, out var endDate);            
            // The end date is the fourth argument; the third is passed as null.
            return TreatmentRequestList.Get(this.Organization.OrganizationGUID, startDate, null, endDate);
        }

        protected override PeriodComboBoxItem.PeriodInterval? SelectedInverval
        {
            get { return selectedInverval; }
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            var selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selectedInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // The field must be updated before ReloadData, because GetData derives the dates from
            // it.
            this.selectedInverval = selectedInterval;
            this.ReloadData();
        }
    }
}
