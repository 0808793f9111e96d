using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// A drop-down list in which several items can be selected (the filters of the dashboards and
    /// record lists): picking an item in the list selects or unselects it, shown by its check box.
    /// The box shows the selected items, or AllSelectionText when every item is selected.
    /// </summary>
    public class CustomDropDownList : RadDropDownList
    {
        private bool _toggling;
        private string _text = string.Empty;

        public CustomDropDownList()
        {
            DropDownStyle = RadDropDownStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Shown when every item is selected; when null the selected items are listed.
        /// </summary>
        public string AllSelectionText { get; set; }

        /// <summary>
        /// Raised after the user selects or unselects an item, and after SelectAll.
        /// </summary>
        public event EventHandler SelectedItemsChanged;

        /// <summary>
        /// The selection shown is drawn, not read back: Mono's box, opening or closing its list with no item current, picks
        /// the item its text begins with (the first one shown), which unticked it.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                _text = value ?? string.Empty;
                Invalidate();
            }
        }

        protected override RadDropDownListElement CreateDropDownListElement()
        {
            return new CustomEditorElement(this);
        }

        public void SelectAll()
        {
            foreach (var item in Items)
            {
                SetSelected(item, true);
            }
            SynchronizeText();
            SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the selection in the box; callers that change Selected themselves call this.
        /// </summary>
        public void SynchronizeText()
        {
            var selected = Items.Where(i => i.Selected).ToList();
            Text = AllSelectionText != null && Items.Count > 0 && selected.Count == Items.Count
                ? AllSelectionText
                : string.Join(", ", selected.Select(i => i.Text));
        }

        private static void SetSelected(RadListDataItem item, bool selected)
        {
            item.Selected = selected;
            var customItem = item as CustomListDataItem;
            if (customItem != null)
            {
                customItem.Checked = selected;
            }
        }

        /// <summary>
        /// Picking an item toggles it and leaves no current item, so the same item can be picked
        /// again.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_toggling)
            {
                return;
            }

            var item = SelectedItem;
            if (item != null)
            {
                SetSelected(item, !item.Selected);
                _toggling = true;
                try
                {
                    base.SelectedIndex = -1;
                }
                finally
                {
                    _toggling = false;
                }
                SynchronizeText();
                SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
            }
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            var edit = (e.State & DrawItemState.ComboBoxEdit) != 0 || e.Index < 0;
            var bounds = e.Bounds;
            string text;
            if (edit)
            {
                text = _text;
            }
            else
            {
                var item = Items[e.Index];
                text = item.Text;
                ControlPaint.DrawCheckBox(e.Graphics, new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Height - 2, bounds.Height - 2),
                    item.Selected ? ButtonState.Checked : ButtonState.Normal);
                bounds = new Rectangle(bounds.X + bounds.Height + 2, bounds.Y, bounds.Width - bounds.Height - 2, bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, text, Font, bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
