// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): the list view, with its
// items, groups and columns, shown on a WinForms ListView that is made again from them after
// each change (filtered, sorted, grouped and passed through the formatting events).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public enum ListViewType { ListView, IconsView, DetailsView }
    public enum ListViewBestFitColumnMode { None, HeaderCells, DataCells, AllCells, AllCellsExceptHeader }

    public class ListViewDataItem : RadObject
    {
        readonly Dictionary<string, object> cells = new Dictionary<string, object>();

        public ListViewDataItem() { }
        public ListViewDataItem(object value) { Value = value; }
        public ListViewDataItem(string text) { Text = text; }
        public ListViewDataItem(string text, string[] values) { Text = text; SubItems.AddRange(values); }

        public virtual string Text { get => Get<string>() ?? Convert.ToString(Value) ?? ""; set => Set(value); }
        public object Value { get => Get<object>(); set => Set(value); }
        public object Tag { get => Get<object>(); set => Set(value); }
        public object DataBoundItem => Value;
        public ListViewDataItemGroup Group
        {
            get => Get<ListViewDataItemGroup>();
            set { Get<ListViewDataItemGroup>()?.Members.Remove(this); value?.Members.Add(this); Set(value); }
        }
        /// <summary>
        /// The WinForms list view shows only two states, so an item set to Indeterminate is drawn
        /// unticked, and ticking it in the view only ever gives On or Off. Telerik's list view can
        /// show the third state.
        /// </summary>
        public virtual ToggleState CheckState { get => Get(ToggleState.Off); set => Set(value); }
        public bool Checked { get => CheckState == ToggleState.On; set => CheckState = value ? ToggleState.On : ToggleState.Off; }
        public Font Font { get => Get<Font>(); set => Set(value); }
        public Color ForeColor { get => Get(Color.Empty); set => Set(value); }
        public Color BackColor { get => Get(Color.Empty); set => Set(value); }
        public Image Image { get => Get<Image>(); set => Set(value); }
        public int ImageIndex { get => Get(-1); set => Set(value); }
        public bool Enabled { get => Get(true); set => Set(value); }
        public bool Visible { get => Get(true); set => Set(value); }
        /// <summary>Values shown in the detail columns by position, where a column has no value of its own.</summary>
        public List<object> SubItems { get; } = new List<object>();
        public RadListView Owner { get; internal set; }
        public RadListViewElement ListView => Owner?.ListViewElement;
        public bool Selected { get => Owner?.SelectedItems.Contains(this) ?? false; set { if (value && Owner != null) Owner.SelectedItem = this; } }
        public bool Current => Owner?.CurrentItem == this;

        public object this[string columnName]
        {
            get => cells.TryGetValue(columnName, out var v) ? v : null;
            set { cells[columnName] = value; OnPropertyChanged("Item[]"); }
        }

        public object this[ListViewDetailColumn column] { get => this[column.Name]; set => this[column.Name] = value; }

        public object this[int index]
        {
            get => Owner != null && index < Owner.Columns.Count ? this[Owner.Columns[index].Name] : null;
            set { if (Owner != null && index < Owner.Columns.Count) this[Owner.Columns[index].Name] = value; }
        }

        protected override void OnPropertyChanged(string propertyName) => OnNotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
        protected virtual void OnNotifyPropertyChanged(PropertyChangedEventArgs args) => base.OnPropertyChanged(args.PropertyName);

        public override string ToString() => Text;
    }

    public class ListViewDataItemGroup : ListViewDataItem
    {
        public ListViewDataItemGroup() { }
        public ListViewDataItemGroup(string text) : base(text) { }
        internal List<ListViewDataItem> Members { get; } = new List<ListViewDataItem>();
        public IReadOnlyList<ListViewDataItem> Items => Members.Where(i => i.Owner != null && i.Owner.Items.Contains(i) && i.Owner.Passes(i)).ToList();
        public bool Expanded { get => Get(true); set => Set(value); }
    }

    public class ListViewDetailColumn : RadObject
    {
        public ListViewDetailColumn() { }
        public ListViewDetailColumn(string name) { Name = name; HeaderText = name; }
        public ListViewDetailColumn(string name, string headerText) { Name = name; HeaderText = headerText; }

        public string Name { get => Get(""); set => Set(value); }
        public string HeaderText { get => Get(""); set => Set(value); }
        public string FieldName { get => Get<string>(); set => Set(value); }
        public float Width { get => Get(200f); set => Set(value); }
        public float MinWidth { get => Get(20f); set => Set(value); }
        public float MaxWidth { get => Get(0f); set => Set(value); }
        public bool Visible { get => Get(true); set => Set(value); }
        public ListViewBestFitColumnMode AutoSizeMode { get => Get(ListViewBestFitColumnMode.None); set => Set(value); }
        public bool Current { get; set; }
        public RadListViewElement Owner { get; internal set; }
        public void BestFit() => AutoSizeMode = ListViewBestFitColumnMode.AllCells;
    }

    /// <summary>A collection that tells its list view when it changes and accepts several items at once.</summary>
    public class ListViewCollection<T> : ObservableCollection<T>
    {
        public void AddRange(IEnumerable<T> items) { foreach (var item in items.ToList()) Add(item); }
        public void AddRange(params T[] items) => AddRange((IEnumerable<T>)items);
    }

    public class ListViewDataItemCollection : ListViewCollection<ListViewDataItem>
    {
        public ListViewDataItem Add(string text) { var item = new ListViewDataItem(text); Add(item); return item; }
        public ListViewDataItem Add(string text, object value) { var item = new ListViewDataItem(text) { Value = value }; Add(item); return item; }
    }

    public class ListViewDataItemGroupCollection : ListViewCollection<ListViewDataItemGroup>
    {
        public void ForEach(Action<ListViewDataItemGroup> action) { foreach (var group in this.ToList()) action(group); }
    }

    public class ListViewColumnCollection : ListViewCollection<ListViewDetailColumn>
    {
        public ListViewDetailColumn this[string name] => this.FirstOrDefault(c => c.Name == name);
        public ListViewDetailColumn Add(string name) { var c = new ListViewDetailColumn(name); Add(c); return c; }
        public ListViewDetailColumn Add(string name, string headerText) { var c = new ListViewDetailColumn(name, headerText); Add(c); return c; }
        public bool Contains(string name) => this[name] != null;
    }

    public class ListViewDataView
    {
        internal ListViewDataView(RadListView owner) { this.owner = owner; }
        readonly RadListView owner;
        IComparer<ListViewDataItem> comparer;
        public IComparer<ListViewDataItem> Comparer { get => comparer; set { comparer = value; owner.Rebuild(); } }
    }

    public class RadListViewElement : LightVisualElement
    {
        readonly RadListView owner;
        internal RadListViewElement(RadListView owner) { this.owner = owner; DataView = new ListViewDataView(owner); }
        public ListViewDataView DataView { get; }
        public SortDescriptorCollection SortDescriptors => owner.SortDescriptors;
        public ListViewDataItemCollection Items => owner.Items;
        public ListViewColumnCollection Columns => owner.Columns;
        public void EnsureItemVisible(ListViewDataItem item) => owner.EnsureVisible(item);
        public void BeginUpdate() => owner.BeginUpdate();
        public void EndUpdate() => owner.EndUpdate();
    }

    public class BaseListViewVisualItem : LightVisualElement
    {
        public ListViewDataItem Data { get; private set; }
        internal void Attach(ListViewDataItem data) { Data = data; SynchronizeProperties(); }

        /// <summary>Takes the data item's text, colours, font and image.</summary>
        protected virtual void SynchronizeProperties()
        {
            Text = Data.Text; ForeColor = Data.ForeColor; BackColor = Data.BackColor; Font = Data.Font;
            Image = Data.Image ?? (Data.ImageIndex >= 0 && Data.Owner?.ImageList != null && Data.ImageIndex < Data.Owner.ImageList.Images.Count ? Data.Owner.ImageList.Images[Data.ImageIndex] : null);
        }
    }

    public class SimpleListViewVisualItem : BaseListViewVisualItem { }
    public class DetailListViewVisualItem : BaseListViewVisualItem { }
    public class DetailListViewGroupVisualItem : BaseListViewVisualItem { }

    public class ListViewItemCheckbox : RadCheckBoxElement
    {
        public bool IsThreeState { get => Get(false); set => Set(value); }
        public event StateChangedEventHandler ToggleStateChanged;

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(ToggleState)) ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
        }
    }

    public class DetailListViewCellElement : LightVisualElement
    {
        public DetailListViewCellElement(ListViewDataItem row, ListViewDetailColumn column) { Row = row; Data = column; }
        public ListViewDetailColumn Data { get; }
        public ListViewDataItem Row { get; }
    }

    public class DetailListViewDataCellElement : DetailListViewCellElement
    {
        public DetailListViewDataCellElement(ListViewDataItem row, ListViewDetailColumn column) : base(row, column) { }
    }

    public class ListViewItemEventArgs : EventArgs
    {
        public ListViewItemEventArgs(ListViewDataItem item) { Item = item; }
        public ListViewDataItem Item { get; }
    }

    public delegate void ListViewItemEventHandler(object sender, ListViewItemEventArgs e);

    public class ListViewItemMouseEventArgs : ListViewItemEventArgs
    {
        public ListViewItemMouseEventArgs(ListViewDataItem item, MouseEventArgs originalEventArgs) : base(item) { OriginalEventArgs = originalEventArgs; }
        public MouseEventArgs OriginalEventArgs { get; }
    }

    public delegate void ListViewItemMouseEventHandler(object sender, ListViewItemMouseEventArgs e);

    public class ListViewVisualItemEventArgs : EventArgs
    {
        public ListViewVisualItemEventArgs(BaseListViewVisualItem visualItem) { VisualItem = visualItem; }
        public BaseListViewVisualItem VisualItem { get; }
    }

    public delegate void ListViewVisualItemEventHandler(object sender, ListViewVisualItemEventArgs e);

    public class ListViewCellFormattingEventArgs : EventArgs
    {
        public ListViewCellFormattingEventArgs(DetailListViewCellElement cellElement) { CellElement = cellElement; }
        public DetailListViewCellElement CellElement { get; }
    }

    public delegate void ListViewCellFormattingEventHandler(object sender, ListViewCellFormattingEventArgs e);

    /// <summary>
    /// Items, groups and columns are kept here; the WinForms list view shows the items that pass
    /// FilterPredicate, in SortDescriptors order (or the data view's comparer), in their groups.
    /// </summary>
    public class RadListView : RadControl
    {
        readonly ListView view = new ListView { Dock = DockStyle.Fill, HideSelection = false, View = View.Details, FullRowSelect = true };
        readonly List<ListViewDataItem> shown = new List<ListViewDataItem>();
        int updateLevel;
        bool rebuilding;
        ListViewDataItem selected;
        ListViewType viewType = ListViewType.ListView;
        readonly ToolTip toolTip = new ToolTip();

        public RadListView()
        {
            ListViewElement = new RadListViewElement(this);
            RootElement.Children.Add(ListViewElement);
            Controls.Add(view);
            Items.CollectionChanged += OnItemsChanged;
            Groups.CollectionChanged += OnGroupsChanged;
            Columns.CollectionChanged += (s, e) => { foreach (var c in Columns) c.Owner = ListViewElement; Rebuild(); };
            SortDescriptors.CollectionChanged += (s, e) => Rebuild();
            view.SelectedIndexChanged += (s, e) => { if (!rebuilding) OnSelectionChanged(); };
            view.ItemChecked += OnViewItemChecked;
            view.ColumnClick += OnColumnClick;
            view.MouseDoubleClick += (s, e) => { var item = ItemAt(e.Location); if (item != null) ItemMouseDoubleClick?.Invoke(this, new ListViewItemEventArgs(item)); };
            view.MouseClick += (s, e) =>
            {
                var item = ItemAt(e.Location);
                if (item is ListViewDataItemGroup group && (!view.CheckBoxes || e.X > 16)) group.Expanded = !group.Expanded;
                if (item != null) ItemMouseClick?.Invoke(this, new ListViewItemEventArgs(item));
            };
            view.MouseDown += (s, e) => { var item = ItemAt(e.Location); if (item != null) ItemMouseDown?.Invoke(this, new ListViewItemMouseEventArgs(item, e)); OnMouseDown(e); };
            view.MouseMove += OnViewMouseMove;
            view.Click += (s, e) => OnClick(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.Resize += (s, e) => FitSingleColumn();
        }

        public ListViewDataItemCollection Items { get; } = new ListViewDataItemCollection();
        public ListViewDataItemGroupCollection Groups { get; } = new ListViewDataItemGroupCollection();
        public ListViewColumnCollection Columns { get; } = new ListViewColumnCollection();
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public RadListViewElement ListViewElement { get; }
        public Predicate<ListViewDataItem> FilterPredicate { get => filter; set { filter = value; Rebuild(); } }
        Predicate<ListViewDataItem> filter;
        public bool EnableFiltering { get => enableFiltering; set { enableFiltering = value; Rebuild(); } }
        bool enableFiltering;
        public bool EnableSorting { get => enableSorting; set { enableSorting = value; Rebuild(); } }
        bool enableSorting;
        public bool EnableColumnSort { get; set; }
        /// <summary>
        /// Neither EnableGrouping nor EnableCustomGrouping is read here. ShowGroups alone decides
        /// whether items are laid out under their Group. Telerik's list view groups by each item's
        /// Group only when custom grouping is enabled.
        /// </summary>
        public bool EnableGrouping { get; set; }
        public bool EnableCustomGrouping { get; set; }
        public bool ShowGroups { get => showGroups; set { showGroups = value; Rebuild(); } }
        bool showGroups;
        public bool ShowCheckBoxes { get => view.CheckBoxes; set { view.CheckBoxes = value; Rebuild(); } }
        public bool ShowColumnHeaders { get => showHeaders; set { showHeaders = value; Rebuild(); } }
        bool showHeaders = true;
        public bool ShowGridLines { get => view.GridLines; set => view.GridLines = value; }
        public bool FullRowSelect { get => view.FullRowSelect; set => view.FullRowSelect = value; }
        public bool MultiSelect { get => view.MultiSelect; set => view.MultiSelect = value; }
        /// <summary>
        /// HotTracking, AllowEdit, AllowRemove and AllowDragDrop are only stored, and nothing in
        /// this stub reads them. Items therefore can't be edited in place, removed with a key or
        /// dragged, as Telerik's list view allows when these are on.
        /// </summary>
        public bool HotTracking { get; set; }
        public bool AllowEdit { get; set; }
        public bool AllowRemove { get; set; }
        public bool AllowColumnReorder { get => view.AllowColumnReorder; set => view.AllowColumnReorder = value; }
        public bool AllowDragDrop { get; set; }
        public bool ShowItemToolTips { get; set; }
        public bool SelectLastAddedItem { get; set; } = true;
        public bool Focusable { get => TabStop; set => TabStop = value; }
        /// <summary>
        /// ItemSpacing and HeaderHeight never reach the WinForms list view, so rows and the header
        /// keep its default spacing and height, unlike Telerik's control, which applies them.
        /// </summary>
        public int ItemSpacing { get; set; }
        public float HeaderHeight { get; set; } = 20;
        public Size ImageScalingSize { get; set; } = new Size(16, 16);
        public ImageList ImageList { get; set; }
        public RadElement FocusedElement => ListViewElement;
        public ListViewType ViewType { get => viewType; set { viewType = value; Rebuild(); } }

        public event EventHandler SelectedItemChanged;
        public event EventHandler SelectedIndexChanged;
        public event ListViewItemEventHandler ItemCheckedChanged;
        public event ListViewItemEventHandler ItemMouseDoubleClick;
        public event ListViewItemEventHandler ItemMouseClick;
        public event ListViewItemMouseEventHandler ItemMouseDown;
        public event ListViewVisualItemEventHandler VisualItemFormatting;
        public event ListViewCellFormattingEventHandler CellFormatting;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;

        public void BeginUpdate() => updateLevel++;
        public void EndUpdate() { if (--updateLevel <= 0) { updateLevel = 0; Rebuild(); } }
        public void ExpandAll() { foreach (var g in Groups) g.Expanded = true; }
        public void CollapseAll() { foreach (var g in Groups) g.Expanded = false; }

        public ListViewDataItem SelectedItem
        {
            get => selected;
            set
            {
                int index = shown.IndexOf(value);
                rebuilding = true;
                view.SelectedIndices.Clear();
                if (index >= 0) { view.Items[index].Selected = true; view.Items[index].Focused = true; view.Items[index].EnsureVisible(); }
                rebuilding = false;
                OnSelectionChanged(value);
            }
        }

        public int SelectedIndex => Items.IndexOf(selected);
        public IReadOnlyList<ListViewDataItem> SelectedItems => view.SelectedIndices.Cast<int>().Where(i => i < shown.Count).Select(i => shown[i]).ToList();
        public ListViewDataItem CurrentItem { get => view.FocusedItem?.Tag as ListViewDataItem ?? selected; set => SelectedItem = value; }
        public IReadOnlyList<ListViewDataItem> CheckedItems => Items.Where(i => i.CheckState == ToggleState.On).ToList();

        internal void EnsureVisible(ListViewDataItem item)
        {
            int index = shown.IndexOf(item);
            if (index >= 0) view.EnsureVisible(index);
        }

        ListViewDataItem ItemAt(Point location) => view.GetItemAt(location.X, location.Y)?.Tag as ListViewDataItem;

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (ListViewDataItem item in e.OldItems ?? new ListViewDataItem[0]) { item.PropertyChanged -= OnItemChanged; item.Owner = null; }
            foreach (ListViewDataItem item in e.NewItems ?? new ListViewDataItem[0]) { item.PropertyChanged += OnItemChanged; item.Owner = this; }
            if (e.Action == NotifyCollectionChangedAction.Reset)
                foreach (var item in shown) if (!Items.Contains(item)) { item.PropertyChanged -= OnItemChanged; item.Owner = null; }
            Rebuild();
            if (e.Action == NotifyCollectionChangedAction.Add && SelectLastAddedItem && e.NewItems?.Count > 0 && updateLevel == 0)
                SelectedItem = (ListViewDataItem)e.NewItems[e.NewItems.Count - 1];
        }

        void OnItemChanged(object sender, PropertyChangedEventArgs e) => Rebuild();

        /// <summary>Groups tell the list view when they open, close or change.</summary>
        void OnGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (ListViewDataItemGroup group in e.OldItems ?? new ListViewDataItemGroup[0]) group.PropertyChanged -= OnItemChanged;
            foreach (ListViewDataItemGroup group in e.NewItems ?? new ListViewDataItemGroup[0]) { group.PropertyChanged += OnItemChanged; group.Owner = this; }
            Rebuild();
        }

        void OnSelectionChanged(ListViewDataItem item = null)
        {
            item = item ?? SelectedItems.FirstOrDefault();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            if (item == selected) return;
            selected = item;
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (rebuilding || !(e.Item.Tag is ListViewDataItem item)) return;
            if (item is ListViewDataItemGroup) { e.Item.Checked = false; return; } // a group's header has no check box to tick
            var state = e.Item.Checked ? ToggleState.On : ToggleState.Off;
            if (item.CheckState == state) return;
            updateLevel++;
            item.CheckState = state;
            updateLevel--;
            ItemCheckedChanged?.Invoke(this, new ListViewItemEventArgs(item));
            Rebuild();
        }

        void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (!EnableColumnSort || !(view.Columns[e.Column].Tag is ListViewDetailColumn column)) return;
            var old = SortDescriptors[column.Name];
            var direction = old != null && old.Direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            updateLevel++;
            SortDescriptors.Clear();
            SortDescriptors.Add(column.Name, direction);
            enableSorting = true;
            EndUpdate();
        }

        void OnViewMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
            if (!ShowItemToolTips) return;
            var item = ItemAt(e.Location);
            var args = new ToolTipTextNeededEventArgs(toolTip, item?.Tag is RadItem radItem ? radItem.ToolTipText : null);
            var visual = new SimpleListViewVisualItem();
            if (item != null) { visual.Attach(item); ToolTipTextNeeded?.Invoke(visual, args); }
            if (toolTip.GetToolTip(view) != (args.ToolTipText ?? "")) toolTip.SetToolTip(view, args.ToolTipText ?? "");
        }

        object CellValue(ListViewDataItem item, ListViewDetailColumn column)
            => item[column.Name] ?? (column.FieldName != null ? ListBinding.Read(item.Value, column.FieldName) : null)
               ?? (Columns.IndexOf(column) is int i && i >= 0 && i < item.SubItems.Count ? item.SubItems[i] : null);

        internal bool Passes(ListViewDataItem item) => !enableFiltering || filter == null || filter(item);

        IEnumerable<ListViewDataItem> Ordered()
        {
            IEnumerable<ListViewDataItem> items = Items.Where(i => i.Visible);
            items = items.Where(Passes);
            var list = items.ToList();
            var comparer = ListViewElement.DataView.Comparer;
            if (comparer != null) return list.OrderBy(i => i, comparer);
            if (!enableSorting || SortDescriptors.Count == 0) return list;
            IOrderedEnumerable<ListViewDataItem> ordered = null;
            foreach (var sort in SortDescriptors)
            {
                var column = Columns[sort.PropertyName];
                Func<ListViewDataItem, object> key = i => column != null ? CellValue(i, column) : sort.PropertyName == "Text" ? i.Text : ListBinding.Read(i.Value, sort.PropertyName);
                var comparerOf = Comparer<object>.Create(GridViewTemplate.CompareValues);
                ordered = ordered == null
                    ? (sort.Direction == ListSortDirection.Ascending ? list.OrderBy(key, comparerOf) : list.OrderByDescending(key, comparerOf))
                    : (sort.Direction == ListSortDirection.Ascending ? ordered.ThenBy(key, comparerOf) : ordered.ThenByDescending(key, comparerOf));
            }
            return ordered;
        }

        /// <summary>Makes the WinForms list view again from the items.</summary>
        internal void Rebuild()
        {
            if (updateLevel > 0 || rebuilding) return;
            rebuilding = true;
            try
            {
                var keep = selected;
                view.BeginUpdate();
                view.Items.Clear();
                view.Groups.Clear();
                view.Columns.Clear();
                shown.Clear();
                bool details = viewType == ListViewType.DetailsView && Columns.Any(c => c.Visible);
                view.View = viewType == ListViewType.IconsView ? View.LargeIcon : View.Details;
                view.HeaderStyle = details && showHeaders ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None;
                var columns = details ? Columns.Where(c => c.Visible).ToList() : new List<ListViewDetailColumn>();
                foreach (var column in columns)
                    view.Columns.Add(new ColumnHeader { Text = column.HeaderText, Width = (int)Math.Max(column.Width, column.MinWidth), Tag = column });
                if (!details) view.Columns.Add(new ColumnHeader { Width = Math.Max(20, view.ClientSize.Width - 4) });
                var images = new ImageList { ImageSize = ImageScalingSize, ColorDepth = ColorDepth.Depth32Bit };
                void AddRow(ListViewDataItem item)
                {
                    BaseListViewVisualItem visual = item is ListViewDataItemGroup ? new DetailListViewGroupVisualItem()
                        : columns.Count > 0 ? new DetailListViewVisualItem() : (BaseListViewVisualItem)new SimpleListViewVisualItem();
                    visual.Attach(item);
                    VisualItemFormatting?.Invoke(this, new ListViewVisualItemEventArgs(visual));
                    var texts = columns.Count == 0 || item is ListViewDataItemGroup ? new[] { visual.Text } : columns.Select(c => Convert.ToString(CellValue(item, c)) ?? "").ToArray();
                    var row = new ListViewItem(texts) { Tag = item, Checked = item.CheckState == ToggleState.On, UseItemStyleForSubItems = item is ListViewDataItemGroup };
                    if (item is ListViewDataItemGroup)
                    {
                        row.Font = new Font(visual.HasLocal(nameof(VisualElement.Font)) ? visual.Font : Font, FontStyle.Bold);
                        row.BackColor = SystemColors.ControlLight;
                        row.Text = (((ListViewDataItemGroup)item).Expanded ? "- " : "+ ") + visual.Text;
                    }
                    else
                    {
                        if (!visual.ForeColor.IsEmpty) row.ForeColor = visual.ForeColor;
                        if (!visual.BackColor.IsEmpty) row.BackColor = visual.BackColor;
                        if (visual.HasLocal(nameof(VisualElement.Font))) row.Font = visual.Font;
                        if (!item.Enabled) row.ForeColor = SystemColors.GrayText;
                        for (int c = 0; c < columns.Count; c++)
                        {
                            var cell = new DetailListViewDataCellElement(item, columns[c]) { Text = texts[c] };
                            CellFormatting?.Invoke(this, new ListViewCellFormattingEventArgs(cell));
                            var sub = row.SubItems[c];
                            sub.Text = cell.Text;
                            if (!cell.ForeColor.IsEmpty || !visual.ForeColor.IsEmpty) sub.ForeColor = !cell.ForeColor.IsEmpty ? cell.ForeColor : visual.ForeColor;
                            if (!cell.BackColor.IsEmpty || !visual.BackColor.IsEmpty) sub.BackColor = !cell.BackColor.IsEmpty ? cell.BackColor : visual.BackColor;
                            if (cell.HasLocal(nameof(VisualElement.Font)) || visual.HasLocal(nameof(VisualElement.Font)))
                                sub.Font = cell.HasLocal(nameof(VisualElement.Font)) ? cell.Font : visual.Font;
                            if (c == 0 && cell.Image != null) visual.Image = cell.Image;
                        }
                    }
                    if (visual.Image != null) { images.Images.Add(visual.Image); row.ImageIndex = images.Images.Count - 1; }
                    view.Items.Add(row);
                    shown.Add(item);
                }

                // With groups shown, each group is a header row (a click on it opens or closes it) followed by its items.
                var ordered = Ordered().ToList();
                if (showGroups)
                {
                    foreach (var group in Groups.Concat(ordered.Select(i => i.Group)).Where(g => g != null && g.Visible).Distinct().ToList())
                    {
                        group.Owner = this;
                        AddRow(group);
                        if (group.Expanded) foreach (var item in ordered.Where(i => i.Group == group)) AddRow(item);
                    }
                    foreach (var item in ordered.Where(i => i.Group == null || !i.Group.Visible)) AddRow(item);
                }
                else foreach (var item in ordered) AddRow(item);
                view.SmallImageList = images.Images.Count > 0 ? images : ImageList;
                view.LargeImageList = view.SmallImageList;
                for (int c = 0; c < columns.Count; c++)
                    if (columns[c].AutoSizeMode != ListViewBestFitColumnMode.None)
                        view.AutoResizeColumn(c, columns[c].AutoSizeMode == ListViewBestFitColumnMode.HeaderCells ? ColumnHeaderAutoResizeStyle.HeaderSize : ColumnHeaderAutoResizeStyle.ColumnContent);
                int index = shown.IndexOf(keep);
                if (index >= 0) view.Items[index].Selected = true;
                view.EndUpdate();
                if (index < 0 && keep != null) { selected = null; SelectedItemChanged?.Invoke(this, EventArgs.Empty); }
            }
            finally { rebuilding = false; }
        }

        void FitSingleColumn()
        {
            if (view.Columns.Count == 1 && view.Columns[0].Tag == null) view.Columns[0].Width = Math.Max(20, view.ClientSize.Width - 4);
        }
    }
}
