/*
 * Fetches a ResidentStatusChangesList for the chosen period and filter checkboxes, then binds it
 * to the embedded list control's grid. A period change stores the new interval and reloads. A
 * checkbox toggle reloads under a wait cursor. Each reload runs GetData, which turns the stored
 * interval into start and end dates. Its result goes to ReloadData(object), which sets the data
 * source and refreshes the count from GetDataMeasure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy {
    public partial class ResidentStatusChangesControl : BaseDashboardControl {
        /// <summary>
        /// Starts as Today to match GetDefaultPeriodValue; only BindExceptionData changes it
        /// afterwards.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval = PeriodComboBoxItem.PeriodInterval.Today;

	    public ResidentStatusChangesControl() {
            InitializeComponent();
        }

        public override object Grid => rscControl.Grid;

        protected override IComboBoxData GetPeriodData() {
            return new PeriodComdoBoxData(new List<IComboBoxItem> {
				new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days)
            });
        }

        /// <summary>
        /// Returns the row count, or 0 while DataSource is null (as the designer sets it) or holds
        /// some other type.
        /// </summary>
        public override object GetDataMeasure() {
            var data = rscControl.DataSource as ResidentStatusChangesList;
            return (data != null) ? data.Count : 0;
        }

        protected override object GetDefaultPeriodValue() {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override void ReloadData() {
            ReloadData(GetData());
	    }

        public override object GetData() {
            // Dates are recomputed on every call, so a relative interval such as Today is resolved
            // at fetch time.
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out var startDate, out var endDate);

            return GetMultServerData<ResidentStatusChangesList, ResidentStatusChangeInfo>(
                () => {
                    // Each checkbox state is passed negated. With the designer defaults (New and
                    // Noted on, manual residents off), the last three arguments are false, false
                    // and true.
                    return ResidentStatusChangesList.Get(
                        Organization.OrganizationId,
                        CartGuid,
                        startDate,
                        endDate,
                        !chkShowManualResidents.IsChecked,
                        !chkShowNoted.IsChecked,
                        !chkShowNew.IsChecked);
                }
            );
        }

        public override void ReloadData(object newData) {
            // A null newData clears the grid; an object of any other type throws
            // InvalidCastException here.
            rscControl.DataSource = (ResidentStatusChangesList)newData;
            UpdateDataMeasure();
        }

        #region Filters
       

        private void PeriodItemChanged(object selectedItemTag) {
            PeriodComboBoxItem.PeriodInterval selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selectedInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval) {
            _selectedInverval = selectedInterval;
            ReloadData();
        }

        private void OnFilterCheckboxChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args) {
            try {
                // A reload failure is shown in a dialog owned by the parent form instead of
                // escaping the event handler, and the cursor is reset either way.
                Cursor = Cursors.WaitCursor;
                ReloadData();
            } catch (Exception ex) {
                ExceptionDialog.DisplayException(ex, ParentForm);
            } finally {
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
