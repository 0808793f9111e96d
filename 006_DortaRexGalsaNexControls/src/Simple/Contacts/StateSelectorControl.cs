/*
 * A drop-down editor that lets the user pick one US state or Canadian province from a grouped,
 * searchable list shown in a popup, and exposes the choice as a code and a country. The
 * constructor builds the list once from two static tables and wires the handlers. Opening the
 * popup resets the search, reselects the current state and scrolls to it, while typing in the
 * search box swaps the list's filter predicate. A click, the Enter key, or a selection change
 * while _needClosePopup is set commits the row through SetSelectedState, which updates the text
 * and raises StateChanged before the popup closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    public class StateSelectorControl : RadPopupEditor
    {
        private ListViewDataItemGroup _grUsa = new ListViewDataItemGroup("United States");
        private ListViewDataItemGroup _grCanada = new ListViewDataItemGroup("Canada");
        private ListViewDetailColumn _colName = new ListViewDetailColumn("Name");
        /// <summary>
        /// When true, any selection change in the list commits that row and closes the popup. It is
        /// cleared each time the popup opens for editing and set by a row click or a read-only
        /// open.
        /// </summary>
        private bool _needClosePopup;
        /// <summary>
        /// The current choice, or null when none is set; StateCode, Country and the editor text all
        /// derive from it.
        /// </summary>
        private State _selectedState;

        private IContainer components;
        private RadPopupContainer popContainer;
        private SearchTextBox txtSearch;
        private RadPanel pnlSearch;
        private RadListView lvItems;

        public StateSelectorControl()
        {
            InitializeComponent();

            // The groups must be in the list before FillListView assigns items to them.
            lvItems.Groups.Add(_grUsa);
            lvItems.Groups.Add(_grCanada);
            lvItems.Columns.Add(_colName);
            // listView_Resize uses MinWidth as each column's weight when sharing out the list
            // width.
            _colName.MinWidth = 120f;

            FillListView();

            // The text can only change through a selection; a key press in the box instead opens
            // the popup, unless ReadOnly is set.
            PopupEditorElement.TextBoxElement.TextBoxItem.ReadOnly = true;
            PopupEditorElement.TextBoxElement.TextBoxItem.KeyPress += (s, e) =>
            {
                if (ReadOnly) { return; }

                PopupEditorElement.ShowPopup();
            };
            PopupEditorElement.TextBoxElement.ShowClearButton = false;
            PopupEditorElement.TextBoxElement.ClearButton.Enabled = false;

            this.PopupOpened += this.OnPopupOpened;
            this.lvItems.SelectedItemChanged += this.LvItems_SelectedItemChanged;
        }

        public bool ReadOnly { get; set; }
        public event EventHandler StateChanged;

        private void LvItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the highlighted row and closes the popup, whatever the state of
            // _needClosePopup.
            if (e.KeyCode == Keys.Return && this.lvItems.SelectedItem != null)
            {
                SetSelectedState(this.lvItems.SelectedItem?.Value as State);
                PopupEditorElement.ClosePopup();
            }
        }

        /// <summary>
        /// Raised for both user and programmatic selection changes, so the flag decides whether a
        /// change counts as a choice.
        /// </summary>
        private void LvItems_SelectedItemChanged(object sender, EventArgs e)
        {
            if (this.lvItems.SelectedItem != null && _needClosePopup)
            {
                SetSelectedState(this.lvItems.SelectedItem?.Value as State);
                PopupEditorElement.ClosePopup();
            }
        }

        /// <summary>
        /// Reading gives the code of the selected state, or null when none. Setting looks the code
        /// up case-insensitively, so "on" selects Ontario; a null or unknown code clears the
        /// selection and still raises StateChanged.
        /// </summary>
        public string StateCode
        {
            get => _selectedState?.Value;
            set => SetSelectedState(value);
        }

        public string Country { get => _selectedState?.Country; }

        private void SetSelectedState(string stateCode)
        {
            // The US table is searched first. No code appears in both tables, so this order never
            // changes which state is found.
            State state = usStates.FirstOrDefault(s => { return s.Value.Equals(stateCode, StringComparison.OrdinalIgnoreCase); });
            if (state == null)
            {
                state = canadaProvinces.FirstOrDefault(s => { return s.Value.Equals(stateCode, StringComparison.OrdinalIgnoreCase); });
            }

            SetSelectedState(state);
        }

        /// <summary>
        /// Raises StateChanged on every call, even when the same state is set again or the
        /// selection is cleared.
        /// </summary>
        private void SetSelectedState(State state)
        {
            _selectedState = state;
            this.Text = state?.Name ?? string.Empty;
            StateChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// In read-only mode the popup is closed as soon as it opens, so the list can't be used to
        /// change the value.
        /// </summary>
        private void OnPopupOpened(object sender, EventArgs eventArgs)
        {
            if (this.ReadOnly)
            {
                _needClosePopup = true;
                PopupEditorElement.ClosePopup();
                return;
            }

            // Cleared before the current state is reselected below, so that selection change does
            // not count as a new choice and close the popup.
            _needClosePopup = false;
            // If the box held text, clearing it fires TextChanged, which resets the filter so
            // every row shows again.
            txtSearch.Clear();
            txtSearch.Focus();
            this.lvItems.ExpandAll();
            // Items hold the same State objects as the static tables, so a reference match finds
            // the current row; with no state selected nothing matches and the selection becomes
            // null.
            this.lvItems.SelectedItem = this.lvItems.Items.FirstOrDefault(lv => lv.Value == _selectedState);
            this.lvItems.ListViewElement.EnsureItemVisible(this.lvItems.SelectedItem);

        }

        private void OnSearchStringChanged(object sender, EventArgs eventArgs)
        {
            this.FilterItems(txtSearch.Text);
        }

        /// <summary>
        /// Static, so every instance shares these objects; the list items wrap them directly rather
        /// than copies.
        /// </summary>
        private static State[] usStates = new State[]
        {
            new State{ Name="Alabama", Value="AL", Country="United States" },
            new State{ Name="Alaska", Value="AK", Country="United States" },
            new State{ Name="Arizona", Value="AZ", Country="United States" },
            new State{ Name="Arkansas", Value="AR", Country="United States" },
            new State{ Name="California", Value="CA", Country="United States" },
            new State{ Name="Colorado", Value="CO", Country="United States" },
            new State{ Name="Connecticut", Value="CT", Country="United States" },
            new State{ Name="Delaware", Value="DE", Country="United States" },
            new State{ Name="District Of Columbia", Value="DC", Country="United States" },
            new State{ Name="Florida", Value="FL", Country="United States" },
            new State{ Name="Georgia", Value="GA", Country="United States" },
            new State{ Name="Hawaii", Value="HI", Country="United States" },
            new State{ Name="Idaho", Value="ID", Country="United States" },
            new State{ Name="Illinois", Value="IL", Country="United States" },
            new State{ Name="Indiana", Value="IN", Country="United States" },
            new State{ Name="Iowa", Value="IA", Country="United States" },
            new State{ Name="Kansas", Value="KS", Country="United States" },
            new State{ Name="Kentucky", Value="KY", Country="United States" },
            new State{ Name="Louisiana", Value="LA", Country="United States" },
            new State{ Name="Maine", Value="ME", Country="United States" },
            new State{ Name="Maryland", Value="MD", Country="United States" },
            new State{ Name="Massachusetts", Value="MA", Country="United States" },
            new State{ Name="Michigan", Value="MI", Country="United States" },
            new State{ Name="Minnesota", Value="MN", Country="United States" },
            new State{ Name="Mississippi", Value="MS", Country="United States" },
            new State{ Name="Missouri", Value="MO", Country="United States" },
            new State{ Name="Montana", Value="MT", Country="United States" },
            new State{ Name="Nebraska", Value="NE", Country="United States" },
            new State{ Name="Nevada", Value="NV", Country="United States" },
            new State{ Name="New Hampshire", Value="NH", Country="United States" },
            new State{ Name="New Jersey", Value="NJ", Country="United States" },
            new State{ Name="New Mexico", Value="NM", Country="United States" },
            new State{ Name="New York", Value="NY", Country="United States" },
            new State{ Name="North Carolina", Value="NC", Country="United States" },
            new State{ Name="North Dakota", Value="ND", Country="United States" },
            new State{ Name="Ohio", Value="OH", Country="United States" },
            new State{ Name="Oklahoma", Value="OK", Country="United States" },
            new State{ Name="Oregon", Value="OR", Country="United States" },
            new State{ Name="Pennsylvania", Value="PA", Country="United States" },
            new State{ Name="Rhode Island", Value="RI", Country="United States" },
            new State{ Name="South Carolina", Value="SC", Country="United States" },
            new State{ Name="South Dakota", Value="SD", Country="United States" },
            new State{ Name="Tennessee", Value="TN", Country="United States" },
            new State{ Name="Texas", Value="TX", Country="United States" },
            new State{ Name="Utah", Value="UT", Country="United States" },
            new State{ Name="Vermont", Value="VT", Country="United States" },
            new State{ Name="Virginia", Value="VA", Country="United States" },
            new State{ Name="Washington", Value="WA", Country="United States" },
            new State{ Name="West Virginia", Value="WV", Country="United States" },
            new State{ Name="Wisconsin", Value="WI", Country="United States" },
            new State{ Name="Wyoming", Value="WY", Country="United States" }
        };
        private static State[] canadaProvinces = new State[]
        {
            new State{ Name="Alberta", Value="AB", Country="Canada" },
            new State{ Name="British Columbia", Value="BC", Country="Canada" },
            new State{ Name="Labrador", Value="LB", Country="Canada" },
            new State{ Name="Manitoba", Value="MB", Country="Canada" },
            new State{ Name="New Brunswick", Value="NB", Country="Canada" },
            new State{ Name="Newfoundland", Value="NF", Country="Canada" },
            new State{ Name="North West Terr.", Value="NW", Country="Canada" },
            new State{ Name="Nova Scotia", Value="NS", Country="Canada" },
            new State{ Name="Nunavut", Value="NU", Country="Canada" },
            new State{ Name="Ontario", Value="ON", Country="Canada" },
            new State{ Name="Prince Edward Is.", Value="PE", Country="Canada" },
            new State{ Name="Quebec", Value="QC", Country="Canada" },
            new State{ Name="Saskatchewen", Value="SK", Country="Canada" },
            new State{ Name="Yukon", Value="YU", Country="Canada" }
        };

        /// <summary>
        /// Builds one list item per table entry, assigning each to the group of its country. Each
        /// item's Value is the State object and its sub-item is the name shown in the Name column.
        /// </summary>
        private void FillListView()
        {
            try
            {
                this.lvItems.BeginUpdate();
                this.lvItems.Items.Clear();

                this.lvItems.Items.AddRange(usStates.Select(s =>
                {
                    ListViewDataItem item = new ListViewDataItem(s) { Group = _grUsa };
                    item.SubItems.Add(s.Name);
                    return item;
                }).ToArray());
                this.lvItems.Items.AddRange(canadaProvinces.Select(p =>
                {
                    ListViewDataItem item = new ListViewDataItem(p) { Group = _grCanada };
                    item.SubItems.Add(p.Name);
                    return item;
                }).ToArray());

            }
            finally
            {
                // Runs even if building the items throws, so the list always leaves update mode;
                // the groups are then shown expanded.
                this.lvItems.EndUpdate();
                this.lvItems.ExpandAll();
            }
        }

        /// <summary>
        /// Replaces the list's filter with one that keeps a row when the search text occurs in its
        /// name or its code, ignoring case. For example, "bc" matches no name but matches the code
        /// BC, so British Columbia alone stays visible.
        /// </summary>
        private void FilterItems(string search)
        {
            try
            {
                this.lvItems.BeginUpdate();
                this.lvItems.FilterPredicate = (item) =>
                {
                    State st = item.Value as State;
                    // Rows that don't wrap a State are always hidden.
                    if (st == null) { return false; }
                    // An empty or whitespace search shows every row.
                    if (string.IsNullOrWhiteSpace(search)) { return true; }

                    bool found = false;
                    if (!string.IsNullOrWhiteSpace(st.Name))
                    {
                        found = st.Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
                        if (found) { return true; }
                    }

                    if (!string.IsNullOrWhiteSpace(st.Value))
                    {
                        found = st.Value.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
                    }
                    return found;
                };
            }
            finally
            {
                this.lvItems.EndUpdate();
                this.lvItems.ExpandAll();
            }
        }

        private void listView_Click(object sender, EventArgs e)
        {
            // Clicks that land on anything other than a detail row are ignored.
            if (!(this.lvItems.FocusedElement is DetailListViewVisualItem)) { return; }

            // The row is already selected on mouse down, so the clicked row is committed here
            // before closing.
            _needClosePopup = true;
            SetSelectedState(this.lvItems.SelectedItem?.Value as State);
            PopupEditorElement.ClosePopup();

        }

        /// <summary>
        /// Shares the list width, less 20 pixels, among the columns in proportion to their
        /// MinWidth. With the single Name column at MinWidth 120 and a list 300 wide, it gets 280 *
        /// 120 / 120 = 280.
        /// </summary>
        private void listView_Resize(object sender, EventArgs e)
        {
            int CalculateMinWidth(RadListView lw)
            {
                int width = (int)lw.Columns.Select(g => g.MinWidth).Sum();
                return width;
            }
            RadListView lv = sender as RadListView;
            // With no columns there is nothing to size.
            if (lv.Columns.Count == 0) { return; }


            int minWidth = CalculateMinWidth(lv);

            int formWidth = lv.Width - 20;

            foreach (ListViewDetailColumn c in lv.Columns)
            {
                c.Width = formWidth * c.MinWidth / minWidth;
            }

        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base editor
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the popup content: a search box in a panel docked at the top, with the list
        /// filling the rest of a 200-pixel-high container. That container becomes the editor's
        /// AssociatedControl, so it is what the popup shows. The search, key, click and resize
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvItems = new RadListView();
            this.popContainer = new RadPopupContainer();
            this.txtSearch = new SearchTextBox();
            this.pnlSearch = new RadPanel();
            ((ISupportInitialize)this.txtSearch).BeginInit();
            this.popContainer.SuspendLayout();
            this.lvItems.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TabStop = true;
            this.txtSearch.Margin = new Padding(4);
            this.txtSearch.NullText = "Search";
            this.txtSearch.AcceptsTab = true;
            this.txtSearch.TextChanged += this.OnSearchStringChanged;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Size = new Size(150, 30);
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Name = "pnlSearch";
            // 
            // lvItems
            // 
            this.lvItems.AutoScroll = true;
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.Cursor = Cursors.Hand;
            this.lvItems.MultiSelect = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.ViewType = ListViewType.DetailsView;
            this.lvItems.ShowCheckBoxes = false;
            this.lvItems.Focusable = false;
            this.lvItems.ShowGridLines = false;
            this.lvItems.EnableSorting = true;
            this.lvItems.EnableColumnSort = true;
            this.lvItems.EnableCustomGrouping = true;
            this.lvItems.EnableFiltering = true;
            this.lvItems.UseCompatibleTextRendering = true;
            this.lvItems.HeaderHeight = 24f;
            this.lvItems.AllowEdit = false;
            this.lvItems.AllowColumnReorder = false;
            this.lvItems.AllowDragDrop = false;
            this.lvItems.AllowRemove = false;
            this.lvItems.KeyDown += this.LvItems_KeyDown;
            this.lvItems.Click += this.listView_Click;
            this.lvItems.Resize += this.listView_Resize;
            this.lvItems.ShowColumnHeaders = false;
            this.lvItems.ShowGroups = true;
            // 
            // popContainer
            // 
            this.popContainer.Controls.Add(this.lvItems);
            this.popContainer.Controls.Add(this.pnlSearch);
            this.popContainer.Height = 200;
            // 
            // StateSelectorControl
            // 
            this.AssociatedControl = this.popContainer;
            ((ISupportInitialize)this.txtSearch).EndInit();
            this.popContainer.ResumeLayout(false);
            this.popContainer.PerformLayout();
            this.lvItems.ResumeLayout(false);
            this.lvItems.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One selectable entry: Name is the text shown, Value is the code read and written through
        /// StateCode, and Country is the label returned by the Country property.
        /// </summary>
        class State
        {
            public string Name { get;set; }
            public string Value { get; set; }
            public string Country { get; set; }
        }
    }
}
