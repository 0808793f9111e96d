/*
 * Drop-down button that offers three fixed cycle filters, each shown with a calendar image.
 * Picking a menu item puts its text on the button, records it as the selected item and raises
 * MenuClicked with the previous and the new text. The constructor selects All Cycles through
 * Select, which raises no event.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.Simple {

     class TreatmentsCycleFilterComboBox : RadDropDownButton {
      private RadMenuItem selectedItem = null;
      public event EventHandler<ChangedItemEventArgs> MenuClicked;

      public class ChangedItemEventArgs : EventArgs {
        private readonly String _oldItem;
        private readonly String _newItem;

        public ChangedItemEventArgs(String oldItem, String newItem) {
          this._oldItem = oldItem;
          this._newItem = newItem;
        }

        public String OldItem => this._oldItem;

        public String NewItem => this._newItem;
      }

      /// <summary>
      /// Select and IsSelected match against these texts exactly and case-sensitively.
      /// </summary>
      private RadMenuItem[] _values = new RadMenuItem[] {
          new RadMenuItem("Current Cycle"),
          new RadMenuItem("Next Cycle"),
          new RadMenuItem("All Cycles")
        };

      public TreatmentsCycleFilterComboBox() : base() {
        Array.ForEach(_values, item => { item.Click += mnu_Click; });
        Array.ForEach(_values, item => { item.Image = Resources.fa_calendar; });
        Items.Clear();
        Items.AddRange(_values);
        Select("All Cycles");
      }

      public bool IsSelected(String select) {
        return (selectedItem != null && selectedItem.Text.Equals(select));
      }

      /// <summary>
      /// Text that matches no item is ignored, and the button and selection stay as they were.
      /// </summary>
      public void Select(String select) {
        RadMenuItem item = _values.FirstOrDefault(x => x.Text.Equals(select));
        if (item != null) {
          this.Text = select;
          this.Image = Resources.fa_calendar;
          selectedItem = item;
        }
      }

      void mnu_Click(object sender, EventArgs e) {
        try {
          Cursor = Cursors.WaitCursor;
          // The old text is read before Select overwrites it. MenuClicked fires even when the same
          // item is picked again, and its sender is the menu item rather than this button.
          String oldItem = this.Text;
          RadMenuItem item = (RadMenuItem)sender;
          this.Select(item.Text);
          this.MenuClicked?.Invoke(sender, new ChangedItemEventArgs(oldItem, item.Text));
        } finally {
          // The wait cursor is reset even if a MenuClicked handler throws.
          Cursor = Cursors.Default;
        }
      }
    }
}
