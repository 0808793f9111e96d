/*
 * A text box with a suggestion list in a pop-up. Typing in either box calls DisplayList, which
 * opens the pop-up and fills or narrows lstItems from an id-to-name dictionary that subclasses
 * supply, along with the info for an id and the rule for adding matches. While the pop-up is open,
 * typing goes into txtEntryForDrop. Closing the pop-up raises Closed, which runs
 * SelectCurrentItem: a selected entry becomes ItemId and raises ItemSelected, while typed text
 * with no selection raises NewItemEntered. _isUpdating keeps Text's own writes from starting a
 * search, and _alreadySelected makes selection run once per opening.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// Combination text box and drop-down list that provides a Type Ahead and/or Suggest
    /// capability.  The supplied text box is somewhat limited and was primarily added
    /// to show the ability to add standard text boxes onto the Entry Area.
    /// Class is "Generic" to be able to work with different objects
    /// </summary>
    /// <typeparam name="TId">id of the item's type</typeparam>
    /// <typeparam name="TInfo">info about this item</typeparam>
    public class TextLookupBox<TId, TInfo> : UserControl where TId : struct
    {
        public delegate void ItemSelectedHandler(object sender, TInfo info);
        public delegate void NewItemEnteredHandler(object sender, string name);

        private PopupWindow _popup;
        /// <summary>
        /// Null means not loaded. DisplayList loads it lazily, and ResetSuggestions and the Text
        /// setter can clear it.
        /// </summary>
        protected Dictionary<TId, string> _lookupList;
        private string _lastSearchStr;
        private Nullable<TId> _selectedId;
        /// <summary>
        /// True while the pop-up is shown. ShowDropDown sets it and _popup_Closed clears it; it
        /// also decides which box Text reads.
        /// </summary>
        private bool _dropDownState;
        private bool _isUpdating;
        /// <summary>
        /// Reset when the pop-up opens. It stops SelectCurrentItem from running twice, because a
        /// list click selects and then closes, which raises Closed again.
        /// </summary>
        private bool _alreadySelected;
        /// <summary>
        /// When a subclass has set this false, the next Text write sets it back to true and drops
        /// the loaded list so it reloads.
        /// </summary>
        protected bool _commonOnly = true;
        /// <summary>
        /// Set by SetTextBoxEnabled. When false, text changes and keys in the drop-down box are
        /// ignored.
        /// </summary>
        private bool _isEnabled = true;

        private System.ComponentModel.IContainer components;
        private TextBox txtEntry;
        protected Panel pnlDropDown;
        protected ListBox lstItems;
        protected TextBox txtEntryForDrop;

        #region Properties

        public bool DropdownEnabled { get; set; } // disable if need just book-a-head not suggest

        public Guid? PharmacyGuid { get; set; } // check drug existance and get its id

        public Nullable<TId> ItemId
        {
            get { return _selectedId; }
            // A value looks up its info, shows that info's ToString as Text and raises
            // ItemSelected. Null only clears the id and leaves the text.
            set
            {
                _selectedId = value;

                if (_selectedId.HasValue)
                {
                    TInfo object_to_find = GetItemInfo(_selectedId.Value);
                    Text = object_to_find.ToString();

                    if (ItemSelected != null)
                    {
                        ItemSelected(this, object_to_find);
                    }
                }
            }
        }

        public void ResetSuggestions()
        {
            // Clears the cached data for TInfo as well, so the next DisplayList reloads through
            // GetLookupList.
            _lookupList = null;

            DataCache.ClearType<TInfo>();
        }

        #endregion Properties

        #region Event handlers

        public event ItemSelectedHandler ItemSelected;

        public event NewItemEnteredHandler NewItemEntered;


        #endregion Event Handlers

        #region Public Methods

        public TextLookupBox()
        {
            InitializeComponent();

            Height = txtEntry.Bottom; //solve problem with additional space in design-time when pnlDropDown is invisible

            DropdownEnabled = true;
        }

        #endregion Public Methods

        #region Methods to be overridden

        /// <summary>
        /// An empty dictionary here means nothing can ever match.
        /// </summary>
        protected virtual Dictionary<TId, string> GetLookupList()
        {
            return new Dictionary<TId, string>();
        }

        protected virtual TInfo GetItemInfo(TId value)
        {
            return default(TInfo);
        }

        /// <summary>
        /// Called once per lookup entry with the trimmed typed text; an override adds strings to
        /// lstItems. SelectCurrentItem matches those strings back to dictionary values after
        /// trimming trailing '*' and spaces, so each string must equal a value, optionally followed
        /// by a star.
        /// </summary>
        protected virtual void AddMatchedItemForExpandList(string currentStr,
            KeyValuePair<TId, string> item)
        {
        }

        #endregion Methods to be overridden

        #region Private Methods

        protected void LookupItems()
        {
            this._lookupList = this.GetLookupList();
        }

        #region Properties

        [Bindable(true)]
        public override string Text
        {
            // While the drop-down is open the typing is in its box (a binding reads it as a click moves the focus).
            get { return _dropDownState ? txtEntryForDrop.Text : txtEntry.Text; }

            set
            {
                // The flag makes txtEntry_TextChanged return early for both writes, so setting
                // Text never opens the pop-up. OnTextChanged is then raised once.
                _isUpdating = true;

                txtEntry.Text = value;
                txtEntryForDrop.Text = value;

                _isUpdating = false;

                OnTextChanged(new EventArgs());

                if (!_commonOnly)
                {
                    _commonOnly = true;
                    _lookupList = null; //refresh
                }
            }
        }

        #endregion Properties

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The text box, panel and pop-up are kept the same width as the control.
            txtEntry.Width = Width;
            pnlDropDown.MinimumSize = new Size(Width, 0);
            pnlDropDown.Width = Width;

            if (_popup != null)
                _popup.Width = Width;

            // Re-shows an open pop-up at the new width; otherwise it only makes sure the pop-up is
            // closed.
            ToggleDropdown(_dropDownState);
        }

        internal void SetTextBoxEnabled(bool enable)
        {
            this._isEnabled = enable;
            // Only txtEntry becomes read-only. The drop-down box is blocked through _isEnabled
            // instead.
            this.txtEntry.ReadOnly = !enable;
            if (!enable)
            {
                this.txtEntry.ForeColor = Color.Black;
                this.txtEntry.BackColor = Color.GhostWhite;
            }
            else
            {
                this.txtEntry.ForeColor = Color.Black;
                this.txtEntry.BackColor = Color.White;
            }
        }

        private void SelectCurrentItem()
        {
            if (_alreadySelected)
            {
                return;
            }

            string selectedStr;
            if (lstItems.SelectedIndex >= 0)
            {
                selectedStr = (string)lstItems.SelectedItem;
                // The list strings may carry a trailing star. It is trimmed so they compare equal
                // to the dictionary values.
                if (selectedStr.EndsWith("*"))
                {
                    //If expanded List, omit\remove trailing Star(*) char
                    selectedStr = selectedStr.TrimEnd(new[] { '*', ' ' });
                }

                // The first dictionary value equal to the item wins. If none matches, the id and
                // text stay as they were.
                foreach (KeyValuePair<TId, string> pair in _lookupList)
                {
                    if (pair.Value == selectedStr)
                    {
                        _selectedId = pair.Key;
                        // Goes through the Text setter, so both boxes are updated without starting
                        // a new search.
                        Text = pair.Value;

                        if (ItemSelected != null)
                        {
                            TInfo item = GetItemInfo(ItemId.Value);
                            ItemSelected(this, item);
                        }

                        break;
                    }
                }

                lstItems.SelectedIndex = -1;
            }
            else
            {
                // With nothing selected, the typed text becomes Text with no id. Setting ItemId to
                // null raises no ItemSelected.
                ItemId = null;
                Text = txtEntryForDrop.Text;

                if (NewItemEntered != null)
                {
                    NewItemEntered(this, Text);
                }
            }

            _alreadySelected = true;

            ToggleDropdown(false);
        }

        /// <summary>
        /// Loads the list if needed, opens the pop-up, then rebuilds the items or narrows them. A
        /// non-empty string rebuilds when there is no previous search or the string does not extend
        /// it; otherwise it filters the current items. An empty string opens the pop-up but leaves
        /// the items as they are.
        /// </summary>
        protected void DisplayList(string currentStr)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (DropdownEnabled)
                {
                    // The text is copied only before opening, so typing in the drop-down box is
                    // not overwritten. This write raises that box's TextChanged, which runs
                    // DisplayList again with the same string.
                    if (txtEntryForDrop.Text != currentStr && !_dropDownState)
                    {
                        txtEntryForDrop.Text = currentStr;
                    }

                    if (_lookupList == null)
                        LookupItems();

                    if (!_dropDownState)
                        ToggleDropdown(true);

                    bool refetch = string.IsNullOrEmpty(_lastSearchStr)
                        || !currentStr.StartsWith(_lastSearchStr);
                    if (!string.IsNullOrEmpty(currentStr))
                    {
                        if (refetch)
                        {
                            lstItems.Items.Clear();

                            try
                            {
                                lstItems.BeginUpdate();

                                foreach (KeyValuePair<TId, string> pair in _lookupList)
                                {
                                    AddMatchedItemForExpandList(currentStr.Trim(),
                                        pair);
                                }

                                // Pre-selects the first match, so Enter or closing picks it.
                                if (lstItems.Items.Count > 0)
                                    lstItems.SelectedIndex = 0;
                            }
                            finally
                            {
                                lstItems.EndUpdate();
                            }
                        }
                        else
                        {
                            try
                            {
                                lstItems.BeginUpdate();

                                List<string> removeList = new List<string>();
                                foreach (string item in lstItems.Items)
                                {
                                    bool shouldStay;
                                    // Under three characters, the filter keeps items that start
                                    // with the text, ignoring case: "ab" keeps "Abc" but not
                                    // "Cab". From three characters up, containment is enough:
                                    // "abc" keeps "Xabcd".
                                    if (currentStr.Length < 3)
                                    {
                                        shouldStay =
                                            item.StartsWith(currentStr, StringComparison.InvariantCultureIgnoreCase);
                                    }
                                    else
                                    {
                                        // For 'char' searches, since these are only words sharing most characters, we can
                                        // loosen restriction for starting occurrences
                                        shouldStay = item.ToUpper().Contains(currentStr.ToUpper());
                                    }

                                    if (!shouldStay)
                                        removeList.Add(item);
                                }

                                // Removals are collected first and done in a second loop, because
                                // changing Items while enumerating it throws.
                                foreach (string item in removeList)
                                {
                                    lstItems.Items.Remove(item);
                                }

                                if (lstItems.Items.Count > 0)
                                    lstItems.SelectedIndex = 0;
                            }
                            finally
                            {
                                lstItems.EndUpdate();
                            }
                        }
                    }
                }
            }
            finally
            {
                // The cursor is restored even if loading or filtering throws.
                Cursor = Cursors.Default;
            }
        }

        private void txtEntryForDrop_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_isEnabled)
            {
                return;
            }

            if (e.KeyCode == Keys.Up)
            {
                // Up and Down stay within the list bounds, and Handled stops the caret from moving
                // in the box.
                if (lstItems.SelectedIndex > 0)
                    --lstItems.SelectedIndex;

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (lstItems.SelectedIndex < lstItems.Items.Count - 1)
                    ++lstItems.SelectedIndex;

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                if (lstItems.SelectedIndex != -1)
                {//On Enter, copy text and drop down text over
                    txtEntry.Text = (string)lstItems.SelectedItem;
                    txtEntryForDrop.Text = (string)lstItems.SelectedItem;
                }
                else
                    // A new name too: the binding reads txtEntry as the focus moves, and Mono's
                    // writes it back into both boxes.
                    txtEntry.Text = txtEntryForDrop.Text;
                // Hiding the popup first raises Closed, which runs SelectCurrentItem while the list
                // is still set (moving the focus sets Text through the binding, dropping a Show All list).
                HideDropDown();
                // Mono moves the focus to the next control only from within the form.
                txtEntry.Focus();

                // Moves the focus forward from the parent's active control, so Enter acts like
                // Tab.
                Parent.SelectNextControl(ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// Raised by the pop-up's key handling. It copies the text like Enter does, but moves the
        /// focus on from this control.
        /// </summary>
        private void _popup_TabWasPressed(object sender, EventArgs e)
        {
            if (lstItems.SelectedIndex != -1)
            {
                txtEntry.Text = (string)lstItems.SelectedItem;
                txtEntryForDrop.Text = (string)lstItems.SelectedItem;
            }
            else
                txtEntry.Text = txtEntryForDrop.Text;
            HideDropDown();
            txtEntry.Focus();
            Parent.SelectNextControl(this, true, true, true, true);
        }

        private void _popup_EscapeWasPressed(object sender, EventArgs e)
        {
            //nned to do these lines to resolve an issue with the Esc key, where it's already 
            //selecting the last item in the list and we're blow away the text.
            string dropDownText = txtEntryForDrop.Text.Trim();
            string lstItemText = (string)lstItems.SelectedItem;
            // A case-insensitive mismatch, or no selected item at all, clears the selection, so
            // Closed takes the typed text as a new entry.
            if (string.Compare(dropDownText, lstItemText, true) != 0)
            {
                lstItems.SelectedIndex = -1;
                // As Tab does: the binding reads txtEntry as the focus moves, and Mono's writes it back into both boxes.
                txtEntry.Text = txtEntryForDrop.Text;
            }
            Parent.SelectNextControl(this, true, true, true, true);
        }

        private void txtEntry_TextChanged(object sender, EventArgs e)
        {
            // Both boxes share this handler, and the sender tells which box's text to search.
            var textBox = sender as TextBox;
            if (!_isEnabled || _isUpdating || textBox == null)
                return;

            DisplayList(textBox.Text);

            // With the drop-down disabled, every change reports the current Text as a new entry.
            if (!DropdownEnabled && NewItemEntered != null)
            {
                NewItemEntered(this, Text);
            }
        }

        #endregion Event handlers

        #region Private Methods

        private void ShowDropDown()
        {
            // The pop-up and its handlers are created once, so the handlers are never attached
            // twice.
            if (_popup == null)
            {
                _popup = new PopupWindow(pnlDropDown);
                _popup.Closed += _popup_Closed;
                _popup.EscapeWasPressed += _popup_EscapeWasPressed;
                _popup.TabWasPressed += _popup_TabWasPressed;
                // Mono closes a drop-down on a click outside it only while it holds the keyboard, which is
                // given back below: a click that moves the focus out of the drop-down closes it here.
                txtEntryForDrop.LostFocus += (s, e) => BeginInvoke((Action)(() => { if (_dropDownState && !pnlDropDown.ContainsFocus) HideDropDown(); }));
                // A click on a control that takes no focus while the drop-down holds it (Mono's ComboBox) only makes that
                // control the form's active one, and the box is left with no focus lost: leaving the box closes it too.
                Leave += (s, e) => BeginInvoke((Action)(() => { if (_dropDownState) HideDropDown(); }));
            }

            if (!_dropDownState)
            {
                // Location is in the parent's coordinates, so the pop-up opens over the control's
                // own spot.
                _popup.Show(Parent, Location);
                // Mono's drop-down, once shown, takes every key (.NET's leaves them to the box), even
                // once closed: they go back to the box.
                typeof(Application).GetProperty("KeyboardCapture", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.SetValue(null, null);

                txtEntryForDrop.Focus();
                // The caret and selection carry over into the box that now receives the typing.
                txtEntryForDrop.SelectionStart = txtEntry.SelectionStart;
                txtEntryForDrop.SelectionLength = txtEntry.SelectionLength;

                _alreadySelected = false;
            }

            _dropDownState = true;
        }

        /// <summary>
        /// Only closes the pop-up. Selection and syncing happen in _popup_Closed.
        /// </summary>
        private void HideDropDown()
        {
            if (_popup != null)
                _popup.Close();
        }

        private void _popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Runs while _dropDownState is still true, so Text still reads the drop-down box. The
            // state is cleared last, after txtEntry has been synced.
            SelectCurrentItem();

            if (_dropDownState && txtEntry.Text != txtEntryForDrop.Text)
                txtEntry.Text = txtEntryForDrop.Text;

            _dropDownState = false;
        }

        /// <summary>
        /// Virtual, so subclasses can change how the drop-down is shown or hidden.
        /// </summary>
        protected virtual void ToggleDropdown(bool show)
        {
            if (show)
                ShowDropDown();
            else
                HideDropDown();
        }

        private void lstItems_MouseClick(object sender, MouseEventArgs e)
        {
            SelectCurrentItem();
        }

        #endregion Private methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The pop-up is disposed on its own because it is not part of components.
            if (disposing && (_popup != null))
            {
                _popup.Dispose();
                _popup = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtEntry = new System.Windows.Forms.TextBox();
            this.pnlDropDown = new System.Windows.Forms.Panel();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.txtEntryForDrop = new System.Windows.Forms.TextBox();
            this.pnlDropDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtEntry
            // 
            this.txtEntry.AcceptsTab = true;
            this.txtEntry.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtEntry.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEntry.Location = new System.Drawing.Point(0, 0);
            this.txtEntry.Name = "txtEntry";
            this.txtEntry.Size = new System.Drawing.Size(325, 20);
            this.txtEntry.TabIndex = 1;
            this.txtEntry.TextChanged += new System.EventHandler(this.txtEntry_TextChanged);
            // 
            // pnlDropDown
            // 
            this.pnlDropDown.Controls.Add(this.lstItems);
            this.pnlDropDown.Controls.Add(this.txtEntryForDrop);
            this.pnlDropDown.Location = new System.Drawing.Point(0, 96);
            this.pnlDropDown.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDropDown.Name = "pnlDropDown";
            this.pnlDropDown.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.pnlDropDown.Size = new System.Drawing.Size(325, 91);
            this.pnlDropDown.TabIndex = 4;
            // 
            // lstItems
            // 
            this.lstItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstItems.FormattingEnabled = true;
            this.lstItems.Location = new System.Drawing.Point(0, 20);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(324, 69);
            this.lstItems.TabIndex = 5;
            this.lstItems.TabStop = false;
            this.lstItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstItems_MouseClick);
            // 
            // txtEntryForDrop
            // 
            this.txtEntryForDrop.AcceptsTab = true;
            this.txtEntryForDrop.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtEntryForDrop.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtEntryForDrop.Location = new System.Drawing.Point(0, 0);
            this.txtEntryForDrop.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.txtEntryForDrop.Name = "txtEntryForDrop";
            this.txtEntryForDrop.Size = new System.Drawing.Size(324, 20);
            this.txtEntryForDrop.TabIndex = 4;
            this.txtEntryForDrop.TextChanged += new System.EventHandler(this.txtEntry_TextChanged);
            this.txtEntryForDrop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEntryForDrop_KeyDown);
            // 
            // TextLookupBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDropDown);
            this.Controls.Add(this.txtEntry);
            this.Name = "TextLookupBox";
            this.Size = new System.Drawing.Size(325, 225);
            this.pnlDropDown.ResumeLayout(false);
            this.pnlDropDown.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private struct

        /// <summary>
        /// A tool-strip drop-down that hosts the panel. It takes its size from the content and
        /// raises the Escape and Tab events before the normal key handling.
        /// </summary>
        class PopupWindow : ToolStripDropDown
        {
            private readonly Control _content;
            private readonly ToolStripControlHost _host;

            public event EventHandler EscapeWasPressed;
            public event EventHandler TabWasPressed;

            public PopupWindow(Control content)
            {
                AutoSize = false;

                DoubleBuffered = true;
                ResizeRedraw = true;

                _content = content;

                _host = new ToolStripControlHost(content);

                // The size is taken from the content once, here. Later width changes come from
                // OnResize.
                Size = content.Size;
                content.Location = Point.Empty;
                Padding = new Padding(0);

                Items.Add(_host);
            }

            protected override bool ProcessDialogKey(Keys keyData)
            {
                if (keyData == Keys.Escape)
                {
                    if (EscapeWasPressed != null)
                        EscapeWasPressed(this, new EventArgs());
                }
                else if (keyData == Keys.Tab)
                {
                    if (TabWasPressed != null)
                        TabWasPressed(this, new EventArgs());
                }
                // The base handling still runs after the events are raised, so the key is not
                // swallowed here.
                return base.ProcessDialogKey(keyData);
            }
        }

        #endregion
    }
}
