/*
 * Shows manual orders for a chosen past period in a grid, filtered by the status check boxes, a
 * manually-entered-residents option and a treatment-type flag set. Changing the period stores it
 * in _selectedInverval and calls ReloadData(). Toggling a check box or accepting the filter dialog
 * also calls ReloadData(). ReloadData() runs GetData, which turns the stored interval and the
 * current filters into a ManualOrdersList query, and then passes the result to ReloadData(object),
 * which binds it and refreshes the measure. The status button handlers act on rows whose IsChecked
 * is set, either changing their status and reloading, or toggling every row's check mark.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Controls.Dashboard.Dialogs;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    /// <summary>
    /// Dashboard control providing a list of new manual orders
    /// for the pharmacy manager.
    /// </summary>
    public partial class ManualOrdersControl : BaseDashboardControl
    {
        #region Private Variables

        /// <summary>
        /// Read by GetData. It holds the enum's default value until PeriodItemChanged first fires.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval;
        /// <summary>
        /// Starts with four flags combined. It is replaced only when the treatment-type dialog
        /// returns OK.
        /// </summary>
        private TreatmentTypesFilter _filter = TreatmentTypesFilter.MedicationTreatments | TreatmentTypesFilter.Vitals | TreatmentTypesFilter.PhysicalTreatments | TreatmentTypesFilter.StandingOrder;

        #endregion

        #region Public Members

        public ManualOrdersControl()
        {
            this.InitializeComponent();
            // Keeps a 6-pixel gap from the parent's right edge. With the 826-wide filter panel and
            // the 99-wide button, Left = 826 - 99 - 6 = 721. This must follow InitializeComponent,
            // which sets Parent.
            this.btnChangeStatus.Left = this.btnChangeStatus.Parent.Width - this.btnChangeStatus.Width - 6;
            // Each item pairs a WorkflowStatus with a label. StatusSelected hands that value back
            // as enumValue, and btnChangeStatus_StatusSelected casts it to WorkflowStatus.
            this.btnChangeStatus.AddItem(WorkflowStatus.New, "New",null);
            this.btnChangeStatus.AddItem(WorkflowStatus.InWork, "In Work",null);
            this.btnChangeStatus.AddItem(WorkflowStatus.Completed, "Completed",null);
        }

        #endregion

        #region BaseDashboardControl Overrides

        public override object Grid
        {
            get { return this.nmolControl.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            // Only today and backward-looking periods are offered, so GetDatesForPeriod receives
            // only these five intervals.
            return new PeriodComdoBoxData(new List<IComboBoxItem>
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days)
            });
        }

        public override object GetDataMeasure()
        {
            ManualOrdersList mol = this.nmolControl.DataSource;
            // Counts the rows bound to the grid, or 0 before any data has been loaded.
            return (mol != null ? mol.Count : 0);
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        /// <summary>		
        /// Specific code to refresh the control with the current data.
        /// No Parameters are passed to this method.This method is meant to be called from outside,
        /// e.g.if the data needs to be reoloaded without changing the date selection.We still need 
        ///a public method to reload data without having to reload the data.		
        /// </summary>		
        public override void ReloadData()
        {
            // Runs the query synchronously with the current period and filters, then binds the
            // result.
            this.ReloadData(this.GetData());
        }

        public override object GetData()
        {
            DateTime startDate;
            DateTime endDate;
            // Converts the stored interval into the start and end dates of the query.
            PeriodComboBoxItem.GetDatesForPeriod(this._selectedInverval, out startDate, out endDate);
            return GetMultServerData<ManualOrdersList, ManualOrderInfo>(() =>
            {
                // Every check box is negated before it is passed. In the default state (Manual and
                // Completed off, New and In Work on), the four arguments become true, true, false,
                // false in that order.
                return ManualOrdersList.Get(base.Organization.OrganizationId, base.CartGuid, startDate
                    , endDate,!this.chkManualPatients.IsChecked,!this.chkShowCompleted.IsChecked, !this.chkShowNew.IsChecked, !this.chkShowInWork.IsChecked,this._filter);
            });
        }

        /// <summary>		
        /// Specific code to refresh the control with new data passed in as a parameter.		
        /// </summary>		
        /// <param name="newData">The new data.</param>		
        public override void ReloadData(object newData)
        {
            // The cast throws if newData is any other type, while null is accepted and empties the
            // grid. UpdateDataMeasure runs after the assignment so that it counts the new rows.
            this.nmolControl.DataSource = (ManualOrdersList)newData;
            UpdateDataMeasure();

            // Redraws the grid after its data source has been swapped.
            this.nmolControl.Grid.Update();
        }
        #endregion
        #region Event Handlers

        private void PeriodItemChanged(object selectedItemTag)
        {
            // The tag must be a boxed PeriodInterval, or this cast throws.
            PeriodComboBoxItem.PeriodInterval periodInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(periodInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            this._selectedInverval = selectedInterval;
            this.ReloadData();
        }

        private void OnFilterCheckBoxChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            try
            {
                // The finally block restores the cursor even if the reload throws. The exception
                // still propagates, because this handler has no catch.
                Cursor = Cursors.WaitCursor;
                this.ReloadData();

            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void OnFilterListButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // The dialog starts from the current flags. Cancelling leaves both _filter and the
                // list unchanged.
                using (ChooseTreatmentTypesFilter dlg = new ChooseTreatmentTypesFilter())
                {
                    dlg.Filter = this._filter;
                    if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        this._filter = dlg.Filter;
                        ReloadData();
                    }
                }

            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }



        #endregion

        private void OnChangeStatusClick(object sender, EventArgs e)
        {
            // Returns before opening the dialog when no row is checked. Otherwise every checked
            // order gets the converted status, followed by a single reload.
            IList<ManualOrderInfo> orders = GetSelectedOrders();
            if (orders.Count == 0)
                return;
            using (var dlg = new ChangeStatusDialog(WorkflowStatusHelper.GetMapEnum2String()))
            {
                dlg.Status = WorkflowStatusHelper.GetDefaultStatus();
                if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    WorkflowStatus status = WorkflowStatusHelper.ConvertBack(dlg.Status);
                    foreach (var order in orders)
                    {
                        order.SetNewStatus(status);
                    }
                    this.ReloadData();
                }
            }
        }


        /// <summary>
        /// Scans the whole data source in order. It returns an empty list, never null, when nothing
        /// is bound or nothing is checked.
        /// </summary>
        private IList<ManualOrderInfo> GetSelectedOrders()
        {
            List<ManualOrderInfo> result = new List<ManualOrderInfo>();
            if (this.nmolControl.DataSource != null)
            {
                foreach (ManualOrderInfo row in this.nmolControl.DataSource)
                {
                    if (row.IsChecked)
                    {
                        result.Add(row);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the check box handler, this one catches failures and shows them in a dialog. If
        /// SetNewStatus throws partway, orders already updated keep their new status and the reload
        /// is skipped.
        /// </summary>
        private void btnChangeStatus_StatusSelected(Simple.ChangeStatusButton sender, object enumValue, string displayName)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                WorkflowStatus selectedStatus = (WorkflowStatus) enumValue;

                foreach (var order in this.GetSelectedOrders())
                {
                    order.SetNewStatus(selectedStatus);
                }
                this.ReloadData();
            }
            catch (Exception ex)
            {
                DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unchecks every bound row locally without querying the server. Reassigning DataSource is
        /// what makes the grid show the changed check marks.
        /// </summary>
        private void btnChangeStatus_ClearAllClicked(object sender, EventArgs e)
        {
            if (this.nmolControl.DataSource == null)
                return;
            foreach (var order in this.nmolControl.DataSource)
            {
                order.IsChecked = false;
            }
            //we need to retrigger the grid
            this.nmolControl.DataSource = this.nmolControl.DataSource;
        }

        /// <summary>
        /// Mirrors the clear handler but sets IsChecked on every row, so that the next status
        /// change applies to all loaded orders.
        /// </summary>
        private void btnChangeStatus_SelectAllClicked(object sender, EventArgs e)
        {
            if (this.nmolControl.DataSource == null)
                return;
            foreach (var order in this.nmolControl.DataSource)
            {
                order.IsChecked = true;
            }
            //we need to retrigger the grid
            this.nmolControl.DataSource = this.nmolControl.DataSource;
        }


    }
}
