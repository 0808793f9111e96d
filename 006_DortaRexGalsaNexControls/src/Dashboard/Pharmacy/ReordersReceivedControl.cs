/*
 * Shows reorder requests for a chosen period in a grid and lets the user change the status of the
 * checked rows. The period combo and the status filter popup both end in ReloadData(), which
 * fetches through GetData() and then drops rows whose status is not ticked in the filter.
 * GetData() reads _selectedInverval, so the interval must be stored before reloading. A status
 * change prompts for a note when needed, applies it to each checked reorder on its own source
 * server, and then reloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    public partial class ReordersReceivedControl : BaseDashboardControl
    {
        /// <summary>
        /// Read by GetData() to compute the date range and written only by BindReorderData().
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval;

        public ReordersReceivedControl()
        {
            InitializeComponent();

            // Right-aligns the button inside its parent with a 6 px gap.
            btnChangeStatus.Left = btnChangeStatus.Parent.Width - btnChangeStatus.Width - 6;

            btnChangeStatus.AddItem(ReorderStatus.Requested, "Requested", null);
            btnChangeStatus.AddItem(ReorderStatus.SentToPharmacy, "Sent to pharmacy", null);
            btnChangeStatus.AddItem(ReorderStatus.ReceivedByPharmacy, "Received by pharmacy", null);
            btnChangeStatus.AddItem(ReorderStatus.InWork, "In Work", null);
            btnChangeStatus.AddItem(ReorderStatus.Filled, "Filled", null);
            btnChangeStatus.AddItem(ReorderStatus.FilledByOtherPharm, "Filled by Other Pharmacy", null);
            btnChangeStatus.AddItem(ReorderStatus.Rejected, "Rejected", null);
            btnChangeStatus.AddItem(ReorderStatus.RefillTooSoon, "Refill Too Soon", null);
            btnChangeStatus.AddItem(ReorderStatus.NoRefillsRemaining, "No Refills Remaining", null);
            btnChangeStatus.AddItem(ReorderStatus.NewRxRequired, "New Prescription Required", null);

            // fill the lit with the statuses;
            var options = new List<string>() { "Select All", "Clear All" , "New item"};
            // Builds the filter list from the status button's entries, skipping entries whose text
            // is one of the command texts above.
            foreach (RadItem item in btnChangeStatus.Items)
            {
                if (!options.Contains(item.Text))
                {
                    // The match is exact, so "Filled by Other Pharmacy" starts selected while
                    // "Filled" and "Rejected" start cleared.
                    bool isSelected = !item.Text.Equals("Rejected") && !item.Text.Equals("Filled");
                    cbFilterStatus.Items.Add(new CustomListDataItem() { Text = item.Text, Selected = isSelected });
                }
            }
        }
        /// <summary>
        /// Exposes the inner list control's grid to the base dashboard control.
        /// </summary>
        public override object Grid { get { return rrControl.Grid; } }

        protected override IComboBoxData GetPeriodData()
        {
            // Offers five periods, from Today up to the last 30 days.
            return new PeriodComdoBoxData(new List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days),
            });
        }

        /// <summary>
        /// Reports the number of rows currently bound, or 0 when nothing is bound.
        /// </summary>
        public override object GetDataMeasure()
        {
            ReordersReceivedList reordersReceivedList = this.rrControl.DataSource;
            if (reordersReceivedList != null)
            {
                return reordersReceivedList.Count;
            }
            return 0;
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override void ReloadData()
        {
            // Fetches fresh data and then applies the status filter to it.
            this.ReloadData(this.GetData());
        }

        public override object GetData()
        {
            DateTime startDate;
            DateTime endDate;

            List<string> keys = new List<string>() { "Filled", "Rejected" };
            PeriodComboBoxItem.GetDatesForPeriod(this._selectedInverval, out startDate, out endDate);
            // True as soon as either "Filled" or "Rejected" is ticked in the filter, which flips
            // the final argument passed to the server query.
            bool isFilledOrRejected = cbFilterStatus.Items.Any(s => s.Selected && keys.Contains(s.Text)) ;

            // The query runs through GetMultServerData with the organization, the cart and the
            // computed start and end dates.
            return this.GetMultServerData<ReordersReceivedList, ReordersReceivedInfo>(() => ReordersReceivedList.Get(Organization.OrganizationId, base.CartGuid, startDate, endDate, !isFilledOrRejected));
        }

        public override void ReloadData(object newData)
        {
            // The selected filter texts are compared directly with each reorder's OrderStatusCode.
            List<string> activeFilters = cbFilterStatus.Items.Where(f => f.Selected).Select(ff => ff.Text).ToList();
            ReordersReceivedList reorders = (ReordersReceivedList)newData;

            // remove all the reorders whose status is filtered out
            if (reorders != null && reorders.Count > 0)
            {
                // Walks backwards so RemoveAt does not shift rows that are still to be checked.
                // With filters {"Requested"} and codes [Requested, Filled, Requested], index 1 is
                // removed and two rows stay. The list passed in is changed in place.
                for (int i=reorders.Count-1;i>-1;i--)
                {
                    if (!activeFilters.Contains(reorders[i].OrderStatusCode))
                    {
                        reorders.RemoveAt(i);
                    }
                }
            }
            // A null list is bound as is, and UpdateDataMeasure then reads 0 through
            // GetDataMeasure().
            this.rrControl.DataSource = reorders;
            base.UpdateDataMeasure();
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The combo tag must be a PeriodInterval, or this cast throws. The finally block
                // still restores the cursor when it does.
                PeriodComboBoxItem.PeriodInterval selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
                this.BindReorderData(selectedInterval);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void BindReorderData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // Must be stored before ReloadData(), because GetData() builds its date range from
            // this field.
            this._selectedInverval = selectedInterval;
            this.ReloadData();
        }

        /// <summary>
        /// Collects the rows whose IsChecked flag is set. The result is an empty list when nothing
        /// is bound.
        /// </summary>
        private IList<ReordersReceivedInfo> GetSelectedOrders()
        {
            List<ReordersReceivedInfo> list = new List<ReordersReceivedInfo>();
            if (this.rrControl.DataSource != null)
            {
                foreach (ReordersReceivedInfo reordersReceivedInfo in this.rrControl.DataSource)
                {
                    if (reordersReceivedInfo.IsChecked)
                    {
                        list.Add(reordersReceivedInfo);
                    }
                }
            }
            return list;
        }

        private void btnChangeStatus_ClearAllClicked(object sender, EventArgs e)
        {
            if (this.rrControl.DataSource == null)
            {
                return;
            }

            foreach (var drug in this.rrControl.DataSource)
            {
                drug.IsChecked = false;
            }

            // Reassigns the same list so the list control's DataSource setter runs again and picks
            // up the cleared flags.
            this.rrControl.DataSource = this.rrControl.DataSource; 
        }

        private void btnChangeStatus_SelectAllClicked(object sender, EventArgs e)
        {
            if (this.rrControl.DataSource == null)
            {
                return;
            }

            foreach (var drug in this.rrControl.DataSource)
            {
                drug.IsChecked = true;
            }

            // Same reassignment as in ClearAll, here showing every row as checked.
            this.rrControl.DataSource = this.rrControl.DataSource;
        }

        private void btnChangeStatus_StatusSelected(ChangeStatusButton sender, object enumValue, string displayName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                IList<ReordersReceivedInfo> selOrders = this.GetSelectedOrders();
                // Returning here still runs the finally block, so the cursor is restored.
                if (selOrders.Count == 0)
                {
                    return;
                }

                ReorderStatus selStatus = (ReorderStatus)enumValue;
                string rejectionReason = null;

                // A text is required for a rejection, and for every status when the notes checkbox
                // is ticked.
                if (selStatus == ReorderStatus.Rejected || this.chkAllowNotesAlways.Checked)
                {
                    string dialogTitle = selStatus == ReorderStatus.Rejected ? "Reject Reorder Request" : "Enter Reorder Note";
                    string dialogPrompt = selStatus == ReorderStatus.Rejected
                        ? "Please enter a rejection reason for the reorder request"
                        : "Enter note to be applied to reorder request(s)";

                    // prompt for rejection reason
                    if (GetInputDialog.ShowMessageBox(dialogTitle, dialogPrompt, this.ParentForm, ref rejectionReason)
                        != DialogResult.OK || string.IsNullOrEmpty(rejectionReason))
                    {
                        return;
                    }
                }

                foreach (var orderInfo in selOrders)
                {
                    // Each order is updated on the server it came from, with the entered text
                    // passed as the reason. If one update throws, the remaining orders are skipped
                    // and no reload happens.
                    Objects.Utils.MultiServerUtils.ExecuteOnServer(orderInfo.SourceServer, () =>
                    {
                        orderInfo.SetNewStatus(selStatus, rejectionReason);
                    });
                }

                // Reloads so the grid shows the new statuses and the filter is applied to them
                // again.
                this.ReloadData();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void chkShowFilled_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Reloads with the wait cursor shown, restoring it even on failure.
                this.ReloadData();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void cbFilterStatus_PopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Reloads once when the popup closes, picking up every checkbox change made in it.
                this.ReloadData();
            }
            catch
            {
                // Resets the cursor before rethrowing; the finally block resets it again as well.
                this.Cursor = Cursors.Default;
                throw;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
