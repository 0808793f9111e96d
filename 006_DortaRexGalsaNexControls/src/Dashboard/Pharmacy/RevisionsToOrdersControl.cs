/*
 * Fetches a RevisionToOrdersList for the chosen period, two checkbox filters and a set of
 * change-type flags, then binds it to the embedded list control's grid. A period change, a
 * checkbox toggle or an accepted filter dialog each update their state and call ReloadData(). That
 * method runs GetData and hands the result to ReloadData(object), which replaces the data source
 * and refreshes the count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Dialogs;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy {
    public partial class RevisionsToOrdersControl : BaseDashboardControl {
        private PeriodComboBoxItem.PeriodInterval _selectedInverval = PeriodComboBoxItem.PeriodInterval.Today;

        /// <summary>
        /// All three change-type flags are set at start; only an OK from the filter dialog replaces
        /// this value.
        /// </summary>
        private OrderChangesFilter _filter = OrderChangesFilter.OrderChange | OrderChangesFilter.ScheduleChange | OrderChangesFilter.AllOtherChanges;
        
        public RevisionsToOrdersControl() {
            InitializeComponent();
        }

        public override object Grid => rtoControl.Grid;

        protected override IComboBoxData GetPeriodData() {
            return new PeriodComdoBoxData(new List<IComboBoxItem> {
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days)
            });
        }

        public override object GetDataMeasure() {
            // Count of the bound list, or 0 when DataSource is null or of another type.
            var data = rtoControl.DataSource as RevisionToOrdersList;
            return (data != null) ? data.Count : 0;
        }

        protected override object GetDefaultPeriodValue() {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override void ReloadData() {
            ReloadData(GetData());
        }

        public override void ReloadData(object newData) {
            var data = (RevisionToOrdersList)newData;
            rtoControl.DataSource = data;
            UpdateDataMeasure();
        }

        public override object GetData() {
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out var startDate, out var endDate);

            return GetMultServerData<RevisionToOrdersList, RevisionToOrderInfo>(
                () => {
                    // New and Noted are passed negated, so with the designer defaults (New on,
                    // Noted off) these arguments are false and true. The checkbox states and
                    // _filter are read when the delegate runs.
                    return RevisionToOrdersList.Get(
                        Organization.OrganizationId,
                        CartGuid,
                        startDate,
                        endDate,
                        !chkShowNew.IsChecked,
                        !chkShowNoted.IsChecked,
                        _filter);
                }
            );
        }

        #region Filters
       

        private void PeriodItemChanged(object selectedItemTag) {
            // The tag must be a boxed PeriodInterval, or this cast throws.
            PeriodComboBoxItem.PeriodInterval selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selectedInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval) {
            _selectedInverval = selectedInterval;
            ReloadData();
        }

        private void OnFilterListButtonClick(object sender, EventArgs e) {
            // The dialog starts from the current flags, and the using block disposes it whether or
            // not it was accepted.
            using (ChooseOrderChangesFilter frm = new ChooseOrderChangesFilter() {
                Filter = _filter
            }) {
                // Cancelling leaves _filter unchanged and skips the reload.
                if (frm.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK) {
                    _filter = frm.Filter;
                    ReloadData();
                }
            }
        }

        private void OnFilterCheckboxChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args) {
            try {
                Cursor = Cursors.WaitCursor;
                // The finally restores the default cursor even when the reload throws; the
                // exception is not caught here and leaves the handler.
                ReloadData();
            } finally {
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
