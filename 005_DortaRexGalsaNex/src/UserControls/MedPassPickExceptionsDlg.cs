/*
 * Builds one MedPassPickExceptionsDlgItem row for each scheduled pick list item left incomplete.
 * Every row gets the full exception list and also the exceptions common to all those items. Rows
 * report exception and validation changes, and each report recomputes whether OK is enabled. A
 * row's Apply To All copies its exception to every other row whose item accepts it. _rows is the
 * only state the handlers share. Closing the dialog any way other than OK sets every row's
 * exception back to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Asked when a med pass ends with scheduled items neither given nor skipped: one row per such
    /// item (the same items PickList.IncompletedPickedTreatments counts), each taking the exception
    /// (reason) it was not given for. Apply To All gives the row's exception to every row it fits.
    /// OK is allowed once every row has a real exception and a valid amount; Cancel takes the
    /// exceptions chosen here back off the items.
    /// </summary>
    public class MedPassPickExceptionsDlg : SkinnedFormBase
    {
        /// <summary>
        /// Holds every row built by the constructor, in display order; OnApplyToAll, UpdateOk and
        /// OnFormClosed all walk it.
        /// </summary>
        private readonly List<MedPassPickExceptionsDlgItem> _rows = new List<MedPassPickExceptionsDlgItem>();
        private readonly Button btnOk;

        public MedPassPickExceptionsDlg(PickList pickList, TreatmentExceptionList exceptionList)
        {
            Caption = "Items Not Given";
            ClientSize = new Size(640, 420);
            var lblInfo = new Label
            {
                Dock = DockStyle.Top,
                Height = 40,
                Padding = new Padding(8, 6, 8, 0),
                Text = "The items below were not given. Choose the reason for each one, or Cancel to go back and select them."
            };
            var pnlRows = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            var pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            // OK starts disabled; the UpdateOk call at the end of the constructor sets its first
            // real state.
            btnOk = new Button { Text = "OK", Size = new Size(90, 30), Location = new Point(440, 7), DialogResult = DialogResult.OK, Enabled = false };
            var btnCancel = new Button { Text = "Cancel", Size = new Size(90, 30), Location = new Point(536, 7), DialogResult = DialogResult.Cancel };
            pnlButtons.Controls.Add(btnOk);
            pnlButtons.Controls.Add(btnCancel);
            contentPanel.Controls.Add(pnlRows);
            contentPanel.Controls.Add(pnlButtons);
            contentPanel.Controls.Add(lblInfo);
            CancelButton = btnCancel;
            AcceptButton = btnOk;

            // Only scheduled items left incomplete get through. PRNs, pending discontinuations,
            // items that can still be postponed, tasks and items not meant to be picked are left
            // out.
            var items = pickList.Cast<PickListItem>()
                .Where(item => !item.IsPRN && item.IncompletedPickedTreatment && !item.IsPendingDC
                               && !item.CanBePostponed && item.ShouldBePicked && !item.IsTask)
                .ToList();
            var exceptions = exceptionList.Cast<TreatmentExceptionInfo>().ToList();
            // Worked out once over all the items, so every row is offered the same common list.
            var commonExceptions = items.GetCommonExceptions(exceptions).ToList();

            foreach (var item in items)
            {
                // The width is fixed because the FlowLayoutPanel does not stretch its children to
                // fill it.
                var row = new MedPassPickExceptionsDlgItem(exceptions, commonExceptions) { Width = 600 };
                row.Item = item;
                row.ApplyToAllClicked += OnApplyToAll;
                // Both events go through UpdateOk, so OK always reflects every row, not only the
                // row that changed.
                row.ExceptionChanged += (s, e) => UpdateOk();
                row.ValidationChanged += (s, e) => UpdateOk();
                _rows.Add(row);
                pnlRows.Controls.Add(row);
            }
            // With no rows, All over an empty list is true, so OK starts enabled and the dialog
            // can be accepted at once.
            UpdateOk();
        }

        private void OnApplyToAll(object sender, EventArgs e)
        {
            // A row without an exception has nothing to spread.
            var exception = ((MedPassPickExceptionsDlgItem)sender).TreatmentException;
            if (exception == null)
                return;
            // Each other row tests the exception against its own item with
            // GetCompatibleExceptions, and rows it does not fit keep what they had. The sender is
            // skipped because it already holds the exception.
            foreach (var row in _rows.Where(r => r != sender && r.Item.GetCompatibleExceptions(new[] { exception }, false).Any()))
                row.TreatmentException = exception;
            // Recomputed once, after all rows have been changed.
            UpdateOk();
        }

        private void UpdateOk()
        {
            // A row counts only when it is valid and holds an exception that is not the dummy
            // entry; a null exception becomes true through ?? and so counts as not chosen.
            // Example: with three rows and one left on the dummy item, OK stays disabled.
            btnOk.Enabled = _rows.All(r => r.IsValid && !(r.TreatmentException?.IsDummyItem ?? true));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cancel, Escape and the title bar close all land here, and each clears every row's
            // exception before the base handling runs.
            if (DialogResult != DialogResult.OK)
            {
                foreach (var row in _rows)
                    row.TreatmentException = null;
            }
            base.OnFormClosed(e);
        }
    }
}
