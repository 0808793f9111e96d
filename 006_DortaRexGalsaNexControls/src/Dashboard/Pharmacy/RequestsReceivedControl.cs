/*
 * A dashboard panel that lists received order requests for a chosen period. A check box adds
 * filled and rejected items, and a menu changes the status of the checked rows. Choosing a period
 * stores it in _selectedInverval and reloads. GetData turns that period into a date range and
 * fetches the list through GetMultServerData, and ReloadData(object) binds the result to the grid
 * and refreshes the data measure. Status changes are sent row by row to each row's source server,
 * then the whole list is reloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    public partial class RequestsReceivedControl : BaseDashboardControl
    {

        #region construction
        public RequestsReceivedControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent so Parent, the top filter panel, is set; it pins
            // the button 6 pixels from that panel's right edge.
            btnChangeStatus.Left = btnChangeStatus.Parent.Width - btnChangeStatus.Width - 6;

            // The order of AddItem calls is the menu order.
            btnChangeStatus.AddItem(RequestStatus.ReceivedByPharmacy, "Received", null);
            btnChangeStatus.AddItem(RequestStatus.InWork, "In Work", null);
            btnChangeStatus.AddItem(RequestStatus.Filled, "Filled", null);
            btnChangeStatus.AddItem(RequestStatus.Rejected, "Rejected", null);
        }
        #endregion construction
        #region public members
        /// <summary>
        /// Passes the list control's inner grid to the base class.
        /// </summary>
        public override object Grid
        {
            get
            {
                return rrControl.Grid;
            }
        }

        #endregion public members
        #region protected members
        /// <summary>
        /// Builds a new five-entry list on each call.
        /// </summary>
        protected override IComboBoxData GetPeriodData()
        {
            return new PeriodComdoBoxData(
                new List<IComboBoxItem>
                {
                    new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today) // default item
                    , new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday)
                    , new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days)
                    , new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days)
                    , new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days)
                });
        }
        /// <summary>
        /// Row count of the bound list, or 0 while nothing is bound.
        /// </summary>
        public override object GetDataMeasure()
        {
            var ds = rrControl.DataSource;
            return ds == null ? 0 : ds.Count;
        }
        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Last7Days;
        }
        #endregion protected members
        #region public methods
        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        public override object GetData()
        {
            DateTime startDate;
            DateTime endDate;
            // Until a period is picked, _selectedInverval holds the box's default, Last 7 days.
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out startDate, out endDate);
            // The lambda uses the dates worked out just above. Its last argument is the inverse of
            // the Filled/Rejected check box.
            return
                GetMultServerData<RequestsReceivedList, RequestsReceivedInfo>(() => RequestsReceivedList.Get(Organization.OrganizationId, CartGuid, startDate, endDate, !chkShowFilled.IsChecked));
        }

        public override void ReloadData(object newData)
        {
            // Any other type makes the cast throw. A null passes the cast and leaves the grid
            // without data, which GetDataMeasure counts as 0.
            rrControl.DataSource= (RequestsReceivedList)newData;
            UpdateDataMeasure();
        }
        #endregion public methods

        #region private methods
        private void PeriodItemChanged(object selectedItemTag)
        {
            try
            {
                // The finally block restores the cursor even if the reload throws.
                Cursor = Cursors.WaitCursor;
                BindReorderData((PeriodComboBoxItem.PeriodInterval)selectedItemTag);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Period read by GetData. It starts at Last7Days, the same value GetDefaultPeriodValue
        /// returns, and changes only through BindReorderData.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval = PeriodComboBoxItem.PeriodInterval.Last7Days;

        private void BindReorderData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // Must be stored before ReloadData, because GetData reads the field.
            _selectedInverval = selectedInterval;
            ReloadData();
        }

        private IList<RequestsReceivedInfo> GetSelectedOrders()
        {
            var selOrders = new List<RequestsReceivedInfo>();
            // Returns an empty list when nothing is bound, so callers can rely on Count.
            if (rrControl.DataSource != null)
            {
                foreach (var orderInfo in rrControl.DataSource)
                {
                    if (orderInfo.IsChecked)
                    {
                        selOrders.Add(orderInfo);
                    }
                }
            }
            return selOrders;
        }

        #endregion private methods

        private void btnChangeStatus_ClearAllClicked(object sender, EventArgs e)
        {
            if (rrControl.DataSource == null)
            {
                return;
            }
            foreach (var reorderInfo in rrControl.DataSource)
            {
                reorderInfo.IsChecked = false;
            }
            // Assigning the same list again rebinds the grid, so it shows the cleared check marks.
            rrControl.DataSource = rrControl.DataSource;
        }

        private void btnChangeStatus_SelectAllClicked(object sender, EventArgs e)
        {
            if (rrControl.DataSource == null)
            {
                return;
            }
            foreach (var reorderInfo in rrControl.DataSource)
            {
                reorderInfo.IsChecked = true;
            }
            // Same rebind as in ClearAll, to show the new check marks.
            rrControl.DataSource = rrControl.DataSource;
        }
        private void btnChangeStatus_StatusSelected(ChangeStatusButton sender, object enumValue, string displayName)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var selOrders = GetSelectedOrders();
                // With no checked rows, nothing is sent and no reload happens.
                if (selOrders.Count > 0)
                {
                    var selStatus = (RequestStatus)enumValue;
                    foreach(var orderInfo in selOrders)
                    {
                        // One server call per row, made on the server the row came from. If a call
                        // throws, the remaining rows and the reload are skipped, and the exception
                        // leaves after the cursor is reset.
                        Objects.Utils.MultiServerUtils.ExecuteOnServer(orderInfo.SourceServer, () =>
                        {
                            orderInfo.SetNewStatus(selStatus);
                        });
                    }
                   
                    // Reloads so the grid shows the statuses as the servers now hold them.
                    ReloadData();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void chkShowFilled_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // GetData reads the check box itself, so a toggle only needs a reload.
                ReloadData();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


    }
}
