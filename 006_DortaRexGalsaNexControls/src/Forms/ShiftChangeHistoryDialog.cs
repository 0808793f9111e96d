/*
 * Shows a grid of shift change attempts for a chosen med cart over roughly the last 30 days, with
 * print, CSV export and per-attempt drill-down. ShowDialog fills the cart combo through
 * PrepareCarts, selects the requested cart and makes sure DisplayData runs once before the form
 * opens. After that, every combo change reloads the grid through cbCards_SelectedValueChanged. The
 * _cartsPrepared flag blocks reloads while the combo's binding source is being replaced.
 * Double-clicking a row opens either failed-item details or reconciliation details, depending on
 * the attempt's failed count.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Telerik.WinControls.UI;

using DortaRex.GalsaNex.Controls.BaseForms;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Facility;

using DortaRex.GalsaNex.Controls.Util;

using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Core.Util;
using static DortaRex.GalsaNex.Objects.Business.AssistedLivingCenter;

using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class ShiftChangeHistoryDialog : SkinnedFormBase
    {
        /// <summary>
        /// Set by ShowDialog and then from the combo's SelectedValue on each change; null when that
        /// value is not a Guid.
        /// </summary>
        private Guid? _cartGUID;
        /// <summary>
        /// Null until DisplayData has run once; the double-click handler relies on this to ignore
        /// clicks before data exists.
        /// </summary>
        private ShiftChangeAttemptList _attempts;

        /// <summary>
        /// Stays false while bsMedsCart is rebound, so selection events raised by that rebinding do
        /// not query data.
        /// </summary>
        private bool _cartsPrepared;
        private IEnumerable<CartInfoView> _carts;

        public ShiftChangeHistoryDialog()
        {
            InitializeComponent();

            // Checked only once, at construction, and only when a monitor exists and its pending
            // count is above zero.
            if (OfflineMonitor.CurrentMonitor != null && OfflineMonitor.CurrentMonitor.PendingUpdatesCount > 0)
            {
                _lblTitle.Text += ". The pending un-sync'd results are not shown here.";
            }
        }

        public DialogResult ShowDialog(Form parentForm, Guid cartGUID)
        {
            _cartGUID = cartGUID;

            PrepareCarts();

            // A matching selection raises SelectedValueChanged, which loads the grid. When the
            // selection does not change, the grid is loaded here instead.
            object previousItem = this.cbCards.SelectedItem;
            // If the requested cart is already selected, or is not in the list, no change event
            // fires, so the handler is called directly. In the not-found case the handler then
            // replaces _cartGUID with the combo's current value.
            SelectCart( cartGUID );
            if (object.Equals(previousItem, this.cbCards.SelectedItem))
            {
                cbCards_SelectedValueChanged(this.cbCards, EventArgs.Empty);
            }

            return this.ShowDialog(parentForm);
        }

        private void PrepareCarts()
        {
            this._cartsPrepared = false;
            // Rebuilds the list for the current facility's Med cart group, passing the converter a
            // true flag and the "All Trolleys" label.
            this._carts = CartInfoView.ConvertFromModel2View(Util.DataCache.GetCartList(EnvironmentInfo.CurrentFacility, CartGroup.Med), true, "All Trolleys");
            this.bsMedsCart.DataSource = this._carts;
            this._cartsPrepared = true;
        }

        private void SelectCart(Guid cartGUID)
        {
            if (this._carts.IsNullOrEmpty())
            {
                return;
            }
            // The first cart with a matching Guid is selected; with no match the selection is left
            // as it was.
            foreach (CartInfoView cartInfo in this._carts)
            {
                if (cartInfo.CartGuid == cartGUID)
                {
                    this.cbCards.SelectedItem = cartInfo;
                    return;
                }
            }
        }

        private void DisplayData()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The window runs from 30 days before now to 3 hours after now. For example, at
                // 10:00 it covers 10:00 thirty days ago through 13:00 today.
                this._attempts = ShiftChangeAttemptList.Get(EnvironmentInfo.CurrentFacility.OrganizationGUID, _cartGUID, DateTime.Now.AddDays(-30), DateTime.Now.AddHours(3));

                BindToGrid(_attempts);
            }
            finally
            {
                // Restores the cursor even when loading or binding throws.
                this.Cursor = Cursors.Default;
            }
        }

        private void BindToGrid(ShiftChangeAttemptList attempts)
        {
            // Columns are rebuilt on every load, so the advanced-mode columns follow the
            // facility's current mode and are never added twice.
            this.radGridView1.MasterTemplate.Columns.Clear();

            RadGridViewHelper.AddGridTextColumn(this.radGridView1, typeof(DateTime), "EntryDateTime", "Date/Time", 140, true, "{0:d-MMM-yyyy h:mm tt}");
            RadGridViewHelper.AddGridTextColumn(this.radGridView1, typeof(String), "ResultDisplay", "Result", 60, true);
            RadGridViewHelper.AddGridTextColumn(this.radGridView1, typeof(String), "FailedCountDisplay", "# Failed Items", 100, true);
            if (EnvironmentInfo.CurrentFacility.ShiftChangeMode == ShiftChangeModeEnum.ShiftChangeAdvanced)
            {
                RadGridViewHelper.AddGridTextColumn(this.radGridView1, typeof(String), "MedFilter", "Med Filter", 60, true);
                RadGridViewHelper.AddGridTextColumn(this.radGridView1, typeof(String), "PatientFilter", "Resident Filter", 90, true);
            }

            RadGridViewHelper.AddGridTextColumn(this.radGridView1, typeof(String), "PrimaryUser", "User", 130, true);
            RadGridViewHelper.AddGridTextColumn(this.radGridView1, typeof(String), "WitnessUser", "Witness", 130, true);

            this.radGridView1.MasterTemplate.ShowColumnHeaders = true;

            // The grid does not auto-generate columns, so only the columns added above are shown.
            this.radGridView1.DataSource = attempts;
        }

        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation((() =>
            {
                RadGridViewHelper.PrintGrid(this.ParentForm, this.radGridView1, Glossary.ApplyGlossary("$(Shift Change) History Log"), ReportPrinter.TitleAlign.Center);
            }));
        }

        private void btnPrint_ExportCSVClick(object sender, EventArgs e)
        {
            // The glossary title is resolved before the long operation starts and captured by the
            // lambda.
            String title = Glossary.ApplyGlossary("$(Shift Change) History Log");
            this.ExecuteLongOperation((() =>
            {
                RadGridViewHelper.ExportToCSV(this.radGridView1, title);
            }));
        }

        private void cbCards_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!_cartsPrepared)
            {
                return;
            }

            // Becomes null when SelectedValue is null or is not a Guid.
            _cartGUID = cbCards.SelectedValue as Guid?;
            DisplayData();
        }

        private void RadGridView1_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Ignores header rows (negative index), clicks before any load, and rows not bound to
            // an attempt.
            if (this._attempts == null || e.RowIndex < 0 || e.Row == null || !(e.Row.DataBoundItem is ShiftChangeAttemptInfo))
            {
                return;
            }
            ShiftChangeAttemptInfo attempt = (ShiftChangeAttemptInfo)e.Row.DataBoundItem;
            // Any failed item opens the failed-details view; a count of zero opens reconciliation
            // details with the user and witness.
            if (attempt.FailedCount > 0)
            {
                this.ShowFailedDetails(attempt.Guid, attempt.EntryDateTime);
            }
            else
            {
                this.ShowReconcilationDetails(attempt.Guid, attempt.EntryDateTime, attempt.PrimaryUser, attempt.WitnessUser);
            }
        }

        private void ShowFailedDetails(Guid attemptGuid, DateTime attemptDate)
        {
            // The child dialog is disposed as soon as it closes.
            using (ShiftChangeFailedDetailsDialog dlg = new ShiftChangeFailedDetailsDialog())
            {
                dlg.ShowDialog(this, attemptGuid, attemptDate);
            }
        }

        private void ShowReconcilationDetails(Guid attemptGuid, DateTime attemptDate, String user, String witness)
        {
            using (ShiftChangeReconcilationDetailsDialog dlg = new ShiftChangeReconcilationDetailsDialog())
            {
                dlg.ShowDialog(this, attemptGuid, attemptDate, user, witness);
            }
        }
    }
}
