/*
 * Works as a single-choice list built on a drop-down button. AddItem puts menu items into the
 * button's menu, each carrying its value in Tag. A click, or an assignment to SelectedValue,
 * copies the chosen item's Tag into _selectedValue and its text onto the button. Only clicks raise
 * SelectedItemChanged; setting SelectedValue in code does not.
 */
using System;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Core;

using System.Windows.Forms;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class DropDownList : UserControl
    {
        object _selectedValue;

        public event EventHandler SelectedItemChanged;

        public DropDownList()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            // Handlers are detached before the items are removed, so removed items keep no link to
            // this control. The selected value and the button text stay as they were.
            foreach (var item in btnMenu.Items)
            {
                ((RadMenuItem)item).Click -= new EventHandler(menuItem_Click);
            }
            btnMenu.Items.Clear();
        }
        void menuItem_Click(object sender, EventArgs e)
        {
            SetSelected((RadMenuItem)sender);
            if (SelectedItemChanged != null)
                SelectedItemChanged(this, new EventArgs());
        }

        public object SelectedValue { 
            get {
                return _selectedValue;
            }
            set
            {
                SetSelected(value);
            }
        }

        void SetSelected(RadMenuItem menu)
        {
            _selectedValue = menu.Tag;
            btnMenu.Text = menu.Text;
        }
        void SetSelected(object newValue)
        {
            // Each menu entry is cast to RadMenuItem. A null value picks the first item whose Tag
            // is null.
            foreach (RadMenuItem rm in btnMenu.Items)
            {
                // Matches by reference or by Equals. A value with
                // no match leaves the current selection unchanged.
                if (rm.Tag == newValue || (rm.Tag != null && newValue != null && rm.Tag.Equals(newValue)))
                {
                    SetSelected(rm);
                    break;
                }
            }
        }

        public void AddItem(object item, string displayText)
        {
            var menu = new RadMenuItem(displayText, item);

            btnMenu.Items.Add(menu);
            menu.AutoSize = true;
            // The width is taken from the control at the moment the item is added, so later
            // resizing leaves existing items at their old width.
            menu.Size = new Size(this.Width, 22);
            menu.TextAlignment = ContentAlignment.MiddleLeft;
            menu.Click += new EventHandler(menuItem_Click);
        }
    }
}
