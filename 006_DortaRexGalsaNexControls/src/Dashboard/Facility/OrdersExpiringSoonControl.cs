/*
 * Dashboard panel listing orders that expire within a chosen upcoming window, from Today to
 * Next30Days. Changing the period stores the interval and reloads. GetData converts the interval
 * to dates and hands the OrdersExpiringSoonList query to GetMultServerData as a delegate.
 * ReloadData(object) binds the result to oesControl.
 */
using System.Data;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    public partial class OrdersExpiringSoonControl : BaseDashboardControl
    {
        /// <summary>
        /// Starts at Next7Days, matching GetDefaultPeriodValue; unlike the other panels, this class
        /// does not override SelectedInverval.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval = PeriodComboBoxItem.PeriodInterval.Next7Days;

        public OrdersExpiringSoonControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get { return this.oesControl.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            return new PeriodComdoBoxData(new System.Collections.Generic.List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next30Days),
            });
        }

        public override object GetDataMeasure()
        {
            // Zero when nothing is bound, otherwise the count of bound orders.
            return this.oesControl.DataSource?.Count ?? 0;
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Next7Days;
        }

        public override void ReloadData()
        {
            ReloadData(this.GetData());
        }

        public override void ReloadData(object newData)
        {
            // ReloadData() feeds this GetData's result; a value of any other non-null type makes
            // the cast throw.
            this.oesControl.DataSource = (OrdersExpiringSoonList)newData;
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out var startDate, out var endDate);
            // The query is passed as a lambda, so it runs inside GetMultServerData rather than
            // here; startDate and endDate are captured from this call.
            return GetMultServerData<OrdersExpiringSoonList, OrderExpiringSoonInfo>(() => OrdersExpiringSoonList.Get(
                this.Organization.OrganizationId,
                Organization.OrganizationGUID,
                CartGuid,
                startDate,
                endDate));
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            var selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selectedInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // Stored before reloading because GetData reads the interval, not the combo.
            _selectedInverval = selectedInterval;
            this.ReloadData();
        }
    }
}
