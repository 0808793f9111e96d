/*
 * A text box that, as the user types, pops up a grouped list of menu items whose text contains the
 * typed string. Callers register groups of RadMenuItem with AddSearchGroup. Each text change
 * rebuilds the list from those groups and shows it in a ToolStripDropDown that hosts the list's
 * panel. _dropDownState records whether the popup is shown and is cleared by the popup's Closed
 * handler, which every HideDropDown call reaches through Close. Enter runs the selected item's
 * PerformClick, a mouse click raises ItemClicked, and Escape, leaving the box or moving it closes
 * the popup.
 */
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class SearchDropDownTextBox : SearchTextBox
    {
        /// <summary>
        /// Each group maps to a deferred LINQ projection, so every search re-enumerates the source
        /// menu items and builds fresh list items from their current text.
        /// </summary>
        private readonly IDictionary<ListViewDataItemGroup, IEnumerable<ListViewDataItem>> _lookupDict =
            new Dictionary<ListViewDataItemGroup, IEnumerable<ListViewDataItem>>();

        /// <summary>
        /// Shown alone when nothing matches. It has no Tag, so clicking it or pressing Enter on it
        /// only closes the popup.
        /// </summary>
        private readonly ListViewDataItem _noResultsItem = new ListViewDataItem("No results found");

        private readonly PopupWindow _popup;

        private bool _dropDownState;

        private System.ComponentModel.IContainer components;
        private Panel pnlDropDown;
        private RadListView lstItems;

        public SearchDropDownTextBox()
        {
            InitializeComponent();

            _popup = new PopupWindow(pnlDropDown);
            _popup.PerformLayout();
            _popup.Closed += _popup_Closed;
        }

        #region Lookup methods/properties

        /// <summary>
        ///     Removes all stored keys/mappings.
        /// </summary>
        public void Reset()
        {
            _lookupDict.Clear();
        }

        /// <summary>
        ///     Creates a new search group with the specified name from the given menu items.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="source"></param>
        public void AddSearchGroup(string name, IEnumerable<RadMenuItem> source)
        {
            var lookupGroup = new ListViewDataItemGroup(name);
            _lookupDict.Add(
                lookupGroup,
                source.Select(i => new ListViewDataItem { Text = i.Text, Tag = i })
            );
        }

        #endregion

        #region Behavior MixIns

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The popup content follows the list's width. _popup is null when this runs from
            // InitializeComponent's size change, before the constructor creates it.
            pnlDropDown.MinimumSize = new Size(lstItems.Width, 0);
            pnlDropDown.Width = lstItems.Width;
            if (_popup != null)
            {
                _popup.Width = lstItems.Width;
                _popup.Height = lstItems.Height;

                ToggleDropdown(_dropDownState);
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            HideDropDown();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            HideDropDown();
        }

        #endregion

        #region Affected my methods

        protected void DisplayList(string searchString)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                lstItems.BeginUpdate();
                lstItems.Items.Clear();
                lstItems.Groups.Clear();
                try
                {
                    foreach (var lookupKey in _lookupDict.Keys)
                    {
                        var isEmpty = true;
                        foreach (var item in _lookupDict[lookupKey])
                        {
                            // Case-insensitive substring match: typing "med" keeps both
                            // "Medication" and "Remedy".
                            if (item.Text.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) != -1)
                            {
                                lstItems.Items.Add(item);
                                item.Group = lookupKey;
                                isEmpty = false;
                            }
                        }
                        // Groups with no matches are left out, so no empty headers appear.
                        if (!isEmpty)
                        {
                            lstItems.Groups.Add(lookupKey);
                        }
                    }

                    // Selecting the first match lets Enter run it without using the arrow keys.
                    if (lstItems.Items.Count == 0)
                    {
                        lstItems.Items.Add(_noResultsItem);
                    }
                    else
                    {
                        lstItems.SelectedItem = lstItems.Items[0];
                    }
                }
                finally
                {
                    lstItems.EndUpdate();
                }

                ToggleDropdown(true);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ShowDropDown()
        {
            if (!_dropDownState)
            {
                _popup.Height = lstItems.Height;
                // Placed in the parent's coordinates just below the box, with the popup's right
                // edge five pixels past the box's right edge.
                _popup.Show(Parent, new Point(Right - _popup.Width + 5, Bottom));
                // Mono's drop-down, once shown, takes every key (.NET's leaves them to the box): they go back to the box.
                typeof(Application).GetProperty("KeyboardCapture", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, null);
            }

            _dropDownState = true;
        }

        private void HideDropDown()
        {
            if (_popup?.Visible ?? false)
            {
                _popup.Close();
            }
        }

        private void _popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ToggleDropdown(false);
            // Clearing the state lets the next ShowDropDown open the popup again. Clearing the
            // selection is why Enter reads the selected item before hiding.
            _dropDownState = false;
            lstItems.SelectedItem = null;
        }

        protected virtual void ToggleDropdown(bool show)
        {
            if (show)
                ShowDropDown();
            else
                HideDropDown();
        }

        #endregion

        #region Event handlers

        private void lstItems_MouseClick(object sender, ListViewItemEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }

            // A click on a group header toggles it instead of closing the popup.
            if (e.Item is ListViewDataItemGroup)
            {
                var group = (ListViewDataItemGroup)e.Item;
                group.Expanded = !group.Expanded;
                return; // Don't allow them to search for the group name
            }

            if (e.Item != null)
            {
                ToggleDropdown(false);
                // The handler receives the list item, whose Tag is the RadMenuItem it was built
                // from.
                if (e.Item.Tag != null)
                {
                    ItemClicked?.Invoke(this, e.Item);
                }
            }
        }

        private void txtEntry_TextChanged(object sender, EventArgs e)
        {
            // Blank or whitespace-only text hides the popup instead of matching every item.
            if (string.IsNullOrWhiteSpace(Text))
            {
                HideDropDown();
                return;
            }
            DisplayList(Text);
        }

        public delegate void ItemClickedHandler(object sender, ListViewDataItem info);

        public event ItemClickedHandler ItemClicked;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
            {
                HideDropDown();
                return;
            }

            // Perform the button's function
            if (e.KeyCode == Keys.Return)
            {
                // Read before HideDropDown, because closing the popup clears the list selection.
                var menuItem = (RadMenuItem)lstItems?.SelectedItem?.Tag;

                HideDropDown();

                if (menuItem == null)
                {
                    return;
                }

                menuItem.PerformClick();
                return;
            }

            // Setup the drop down details
            if (lstItems.Items.Count == 0)
            {
                return;
            }

            // Arrow keys move the selection and clamp at both ends. With three items, Down at
            // index 2 stays at 2, and Down with nothing selected (index -1) goes to 0.
            if (e.KeyCode == Keys.Down)
            {
                lstItems.SelectedItem = lstItems.Items[Math.Min(lstItems.SelectedIndex + 1, lstItems.Items.Count - 1)];
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                lstItems.SelectedItem = lstItems.Items[Math.Max(0, lstItems.SelectedIndex - 1)];
                e.Handled = true;
            }
        }

        private void lstItems_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // The no-results placeholder has no Tag, so it gets no tooltip.
            var menuItem = ((RadMenuItem)((sender as SimpleListViewVisualItem)?.Data)?.Tag);
            e.ToolTipText = menuItem?.ToolTipText;
        }

        #endregion

        #region Initialization

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The popup is not in components, so it is disposed here explicitly.
                _popup?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list is unfocusable and out of the tab order, so keystrokes stay with the text box,
        /// whose OnKeyDown drives the selection.
        /// </summary>
        private void InitializeComponent()
        {
            pnlDropDown = new Panel();
            lstItems = new RadListView();
            pnlDropDown.SuspendLayout();
            SuspendLayout();
            // 
            // pnlDropDown
            // 
            pnlDropDown.Controls.Add(lstItems);
            pnlDropDown.Location = new Point(0, 96);
            pnlDropDown.Margin = new Padding(0);
            pnlDropDown.Name = "pnlDropDown";
            pnlDropDown.Padding = new Padding(0, 0, 0, 0);
            pnlDropDown.Size = new Size(255, 391);
            pnlDropDown.TabIndex = 4;
            // 
            // lstItems
            // 
            lstItems.Dock = DockStyle.Top;
            lstItems.AllowEdit = false;
            lstItems.Focusable = false;
            lstItems.Location = new Point(0, 20);
            lstItems.Name = "lstItems";
            lstItems.Size = new Size(255, 391);
            lstItems.TabIndex = 5;
            lstItems.TabStop = false;
            lstItems.EnableCustomGrouping = true;
            lstItems.EnableGrouping = true;
            lstItems.ShowGroups = true;
            lstItems.MultiSelect = false;
            lstItems.ItemMouseClick += lstItems_MouseClick;
            lstItems.ShowItemToolTips = true;
            lstItems.ToolTipTextNeeded += lstItems_ToolTipTextNeeded;
            // 
            // SearchDropDownTextBox
            // 
            Controls.Add(pnlDropDown);
            Name = "StartMenuLookupBox";
            Size = new Size(325, 225);
            TextChanged += txtEntry_TextChanged;
            pnlDropDown.ResumeLayout(false);
            pnlDropDown.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Hosts the drop-down panel as a single tool strip item. AutoClose is off, so the popup
        /// does not close by itself on outside clicks or focus loss; it is closed through
        /// HideDropDown.
        /// </summary>
        private class PopupWindow : ToolStripDropDown
        {
            public ToolStripControlHost _host;

            public PopupWindow(Control content)
            {
                AutoSize = false;
                DoubleBuffered = true;
                ResizeRedraw = true;
                _host = new ToolStripControlHost(content);
                AutoClose = false;

                // Sized to the content, with zero padding and the content at the origin, so the
                // panel fills the popup exactly.
                Size = content.Size;
                content.Location = Point.Empty;
                Padding = new Padding(0);
                Items.Add(_host);
            }
        }

        #endregion Initialization
    }
}
