/*
 * Lists received deliveries with a checkbox each and pre-ticks those whose GUID is in the caller's
 * SortedList. The list is passed by ref, so a null one is replaced with a new list that the caller
 * then holds. The dialog keeps that same instance and changes it only when closed with OK, adding
 * ticked deliveries and removing unticked ones. Ticks therefore carry over between openings, and
 * Cancel leaves the list as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Picks received deliveries (of the cart given or of no cart, as Receive Meds' are, or of all
    /// carts) whose medications the cycle fill takes over. The ticks are kept in the selection list
    /// handed in, so the next opening shows them again; OK gives the ticked deliveries.
    /// </summary>
    public class RetrieveMedCheckDeliveryDialog : SkinnedFormBase
    {
        /// <summary>
        /// The caller's own instance, used as a set: key and value are both the delivery's GUID.
        /// </summary>
        private readonly SortedList<Guid, Guid> _selected;
        private readonly List<MedCheckDelivery> _deliveries;
        private readonly ListView lvDeliveries;

        public RetrieveMedCheckDeliveryDialog(ref SortedList<Guid, Guid> selectedGuids, Guid? cartGuid)
        {
            // Because of ref, the new list also reaches the caller.
            if (selectedGuids == null)
                selectedGuids = new SortedList<Guid, Guid>();
            _selected = selectedGuids;

            Caption = "Add Deliveries";
            ClientSize = new Size(600, 360 + TitleBar.Height + Padding.Vertical);
            lvDeliveries = new ListView { Location = new Point(12, 12), Size = new Size(573, 290), View = View.Details, CheckBoxes = true, FullRowSelect = true };
            lvDeliveries.Columns.Add("Received", 160);
            lvDeliveries.Columns.Add("Supplier", 170);
            lvDeliveries.Columns.Add("Received By", 150);
            lvDeliveries.Columns.Add("Meds", 60);
            var btnOk = new Button { Text = "Add", Location = new Point(399, 312), Size = new Size(90, 30), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(495, 312), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            contentPanel.Controls.AddRange(new Control[] { lvDeliveries, btnOk, btnCancel });
            CancelButton = btnCancel;
            AcceptButton = btnOk;

            // With cartGuid null, every delivery is shown; otherwise that cart's deliveries and
            // those with no cart. For cart A, A's deliveries and cartless ones are listed, but
            // cart B's are not.
            _deliveries = MedCheckDeliveries.GetOrdered(null, false).Where(d => cartGuid == null || d.CartGuid == null || d.CartGuid == cartGuid).ToList();
            foreach (var delivery in _deliveries)
            {
                // MedCheckDeliveryInfo supplies the display texts of the row.
                var info = new MedCheckDeliveryInfo(delivery);
                lvDeliveries.Items.Add(new ListViewItem(new[] { info.Date, info.Source, info.Owner, info.MedCount.ToString() })
                {
                    // The Tag keeps the delivery for Deliveries and for OnFormClosed.
                    Tag = delivery,
                    Checked = _selected.ContainsKey(delivery.GUID)
                });
            }
        }

        /// <summary>
        /// The ticked deliveries (read after OK).
        /// </summary>
        public IList<MedCheckDelivery> Deliveries =>
            lvDeliveries.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => (MedCheckDelivery)i.Tag).ToList();

        /// <summary>
        /// Syncs the ticks into the caller's list only on OK. GUIDs of deliveries not listed here
        /// are left untouched.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                foreach (ListViewItem item in lvDeliveries.Items)
                {
                    var guid = ((MedCheckDelivery)item.Tag).GUID;
                    // Assigning through the indexer does not throw when the GUID is already there,
                    // as SortedList.Add would, and Remove of an absent key does nothing.
                    if (item.Checked)
                        _selected[guid] = guid;
                    else
                        _selected.Remove(guid);
                }
            }
            base.OnFormClosed(e);
        }
    }
}
