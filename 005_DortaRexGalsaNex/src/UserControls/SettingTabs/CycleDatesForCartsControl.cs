/*
 * LoadData fetches the carts of one assisted living center and lists each with its own cycle start
 * date or the facility date it is given. Selecting a cart enables the date picker and shows its
 * date, and changing the date writes it onto the cart and its row. SaveData saves only when the
 * list is dirty and keeps the object that Save returns. Before LoadData runs, the list is empty
 * and SaveData does nothing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Facility;

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
    /// <summary>
    /// The cycle start date of each cart, for facilities whose carts run on different cycles: a
    /// cart without a date of its own starts on the facility's date. SaveData stores the dates.
    /// </summary>
    public class CycleDatesForCartsControl : UserControl
    {
        private readonly ListView lvCarts;
        private readonly DateTimePicker dtpCycleStart;
        /// <summary>
        /// Replaced by LoadData, and by the result of Save in SaveData.
        /// </summary>
        private CartAndCycleList _carts;
        /// <summary>
        /// The date shown for carts without a date of their own.
        /// </summary>
        private DateTime _defaultDate;

        public CycleDatesForCartsControl()
        {
            lvCarts = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            lvCarts.Columns.Add("$(Cart)", 130);
            lvCarts.Columns.Add("Cycle Start", 100);
            // Disabled until a cart is selected, so no date can be set without a cart.
            dtpCycleStart = new DateTimePicker { Dock = DockStyle.Bottom, Format = DateTimePickerFormat.Short, Enabled = false };
            lvCarts.SelectedIndexChanged += (s, e) =>
            {
                var cart = SelectedCart;
                dtpCycleStart.Enabled = cart != null;
                // Setting Value fires ValueChanged. The check there returns when the date is
                // unchanged, so merely selecting a cart that uses the facility date does not give
                // it a date of its own: CycleStartDate stays null.
                if (cart != null)
                    dtpCycleStart.Value = cart.CycleStartDate ?? _defaultDate;
            };
            dtpCycleStart.ValueChanged += (s, e) =>
            {
                var cart = SelectedCart;
                // Only the date part is compared, so the time of day never counts as a change.
                if (cart == null || dtpCycleStart.Value.Date == (cart.CycleStartDate ?? _defaultDate).Date)
                    return;
                cart.CycleStartDate = dtpCycleStart.Value.Date;
                // Updates the visible row, which is not rebuilt from the cart.
                lvCarts.SelectedItems[0].SubItems[1].Text = cart.CycleStartDate.Value.ToShortDateString();
            };
            Controls.Add(lvCarts);
            Controls.Add(dtpCycleStart);
        }

        /// <summary>
        /// Null when no row is selected.
        /// </summary>
        private CartAndCycle SelectedCart => lvCarts.SelectedItems.Count > 0 ? (CartAndCycle)lvCarts.SelectedItems[0].Tag : null;

        public void LoadData(Guid assistedLivingCenterGuid, DateTime facilityCycleStartDate)
        {
            _defaultDate = facilityCycleStartDate;
            // Fetched fresh, so any unsaved edits to the previous list are dropped.
            _carts = CartAndCycleList.Get(assistedLivingCenterGuid);
            lvCarts.Items.Clear();
            foreach (var cart in _carts.OrderBy(c => c.CartName))
                lvCarts.Items.Add(new ListViewItem(new[] { cart.CartName, (cart.CycleStartDate ?? _defaultDate).ToShortDateString() }) { Tag = cart });
        }

        public void SaveData()
        {
            // Nothing loaded or nothing changed means no save.
            if (_carts == null || !_carts.IsDirty)
                return;
            _carts.ApplyEdit();
            // The saved list that Save returns replaces _carts.
            _carts = _carts.Save();
        }
    }
}
