// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI, .Data): the grid's data
// model - template, columns, rows, cells, sort/group/filter descriptors - which RadGridView
// shows on a WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.Data
{
    public class SortDescriptor
    {
        public SortDescriptor() { }
        public SortDescriptor(string propertyName, ListSortDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    public class GroupDescriptor
    {
        public GroupDescriptor() { }
        public GroupDescriptor(string propertyName, string format) : this(propertyName) { Format = format; }
        public List<string> Aggregates { get; } = new List<string>();
        public GroupDescriptor(string propertyName) { GroupNames.Add(new SortDescriptor(propertyName, ListSortDirection.Ascending)); }
        public GroupDescriptor(params SortDescriptor[] groupNames) { GroupNames.AddRange(groupNames); }
        public SortDescriptorCollection GroupNames { get; } = new SortDescriptorCollection();
        /// <summary>Group header text: {0} is the grouped column's header, {1} the group's value, {2} on the values of its Aggregates.</summary>
        public string Format { get; set; } = "{0}: {1}";
    }

    public enum FilterOperator { None, IsLike, IsNotLike, IsLessThan, IsLessThanOrEqualTo, IsEqualTo, IsNotEqualTo, IsGreaterThanOrEqualTo, IsGreaterThan, StartsWith, EndsWith, Contains, NotContains, IsNull, IsNotNull, IsContainedIn, IsNotContainedIn }

    public class FilterDescriptor
    {
        public FilterDescriptor() { }
        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value) { PropertyName = propertyName; Operator = filterOperator; Value = value; }
        public string PropertyName { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        public bool IsFilterEditor { get; set; }

        internal bool Matches(object cellValue)
        {
            string a = Convert.ToString(cellValue) ?? "", b = Convert.ToString(Value) ?? "";
            int compare = cellValue is IComparable c && Value != null && cellValue.GetType() == Value.GetType() ? c.CompareTo(Value)
                : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            switch (Operator)
            {
                case FilterOperator.IsEqualTo: return compare == 0;
                case FilterOperator.IsNotEqualTo: return compare != 0;
                case FilterOperator.IsLessThan: return compare < 0;
                case FilterOperator.IsLessThanOrEqualTo: return compare <= 0;
                case FilterOperator.IsGreaterThan: return compare > 0;
                case FilterOperator.IsGreaterThanOrEqualTo: return compare >= 0;
                case FilterOperator.StartsWith: return a.StartsWith(b, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.EndsWith: return a.EndsWith(b, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.Contains: case FilterOperator.IsLike: return a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.NotContains: case FilterOperator.IsNotLike: return a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.IsNull: return cellValue == null || cellValue == DBNull.Value;
                case FilterOperator.IsNotNull: return cellValue != null && cellValue != DBNull.Value;
                default: return true;
            }
        }
    }

    /// <summary>A descriptor collection that tells its owner when it changes.</summary>
    public class DescriptorCollection<T> : ObservableCollection<T>
    {
        public void AddRange(IEnumerable<T> items) { foreach (var item in items.ToList()) Add(item); }
        public void AddRange(params T[] items) => AddRange((IEnumerable<T>)items);
    }

    public class SortDescriptorCollection : DescriptorCollection<SortDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction) => Add(new SortDescriptor(propertyName, direction));
        public bool Contains(string propertyName) => this.Any(s => s.PropertyName == propertyName);
        public void Remove(string propertyName) { foreach (var s in this.Where(s => s.PropertyName == propertyName).ToList()) Remove(s); }
        public SortDescriptor this[string propertyName] => this.FirstOrDefault(s => s.PropertyName == propertyName);
    }

    public class GroupDescriptorCollection : DescriptorCollection<GroupDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction) => Add(new GroupDescriptor(new SortDescriptor(propertyName, direction)));
    }

    public class FilterDescriptorCollection : DescriptorCollection<FilterDescriptor>
    {
        public void Add(string propertyName, FilterOperator filterOperator, object value) => Add(new FilterDescriptor(propertyName, filterOperator, value));
        public void Remove(string propertyName) { foreach (var f in this.Where(f => f.PropertyName == propertyName).ToList()) Remove(f); }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// The grid's rows and columns. Given a data source it makes one data row per item and reads
    /// each cell from the item's member named by the column's FieldName; rows added by hand keep
    /// their values. ChildRows are the rows after filtering, sorting and grouping.
    /// </summary>
    public class GridViewTemplate : ISupportInitialize
    {
        object dataSource;
        string dataMember = "";
        IBindingList boundList;
        System.Collections.Specialized.INotifyCollectionChanged observedList;
        List<GridViewRowInfo> childRows;
        int updateLevel;

        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            SortDescriptors.CollectionChanged += (s, e) => Refresh();
            GroupDescriptors.CollectionChanged += (s, e) => { Owner?.OnColumnsChanged(); Refresh(); };
            FilterDescriptors.CollectionChanged += (s, e) => Refresh();
            TableHeaderRow = new GridViewTableHeaderRowInfo(this);
        }

        internal RadGridView Owner { get; set; }
        public RadGridView Grid => Owner;
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public GridViewTableHeaderRowInfo TableHeaderRow { get; }
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public Predicate<GridViewRowInfo> FilterPredicate { get => filterPredicate; set { filterPredicate = value; Refresh(); } }
        Predicate<GridViewRowInfo> filterPredicate;
        public IComparer<GridViewRowInfo> SortComparer { get; set; }
        public ViewDefinitionBase ViewDefinition { get; set; } = new TableViewDefinition();
        public List<GridViewTemplate> Templates { get; } = new List<GridViewTemplate>();

        public bool AutoGenerateColumns { get; set; } = true;
        public bool AllowAddNewRow { get => Get(true); set => Set(value); }
        public bool AllowDeleteRow { get; set; } = true;
        public bool AllowEditRow { get => Get(true); set => Set(value); }
        public bool AllowAutoSizeColumns { get; set; }
        public bool AllowCellContextMenu { get; set; } = true;
        public bool AllowColumnChooser { get; set; } = true;
        public bool AllowColumnHeaderContextMenu { get; set; } = true;
        public bool AllowColumnReorder { get => Get(true); set => Set(value); }
        public bool AllowColumnResize { get => Get(true); set => Set(value); }
        public bool AllowDragToGroup { get; set; } = true;
        public bool AllowMultiColumnSorting { get; set; }
        public bool AllowRowHeaderContextMenu { get; set; } = true;
        public bool AllowRowResize { get => Get(true); set => Set(value); }
        public bool AutoExpandGroups { get; set; }
        public bool EnableAlternatingRowColor { get => Get(false); set => Set(value); }
        public bool EnableCustomSorting { get; set; }
        public bool EnableCustomFiltering { get => enableCustomFiltering; set { enableCustomFiltering = value; Refresh(); } }
        public bool EnableFiltering { get => enableFiltering; set { enableFiltering = value; Refresh(); } }
        bool enableCustomFiltering, enableFiltering;
        public bool EnableGrouping { get; set; } = true;
        public bool EnableSorting { get; set; } = true;
        public bool MultiSelect { get => Get(false); set => Set(value); }
        public bool ReadOnly { get => Get(false); set => Set(value); }
        public bool SelectLastAddedRow { get; set; } = true;
        public bool ShowColumnHeaders { get => Get(true); set => Set(value); }
        public bool ShowFilteringRow { get; set; }
        public bool ShowRowHeaderColumn { get => Get(true); set => Set(value); }
        public bool ShowGroupedColumns { get; set; }
        public GridViewSelectionMode SelectionMode { get => Get(GridViewSelectionMode.FullRowSelect); set => Set(value); }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get => Get(GridViewAutoSizeColumnsMode.None); set => Set(value); }
        public ScrollState HorizontalScrollState { get => Get(ScrollState.AutoHide); set => Set(value); }
        public ScrollState VerticalScrollState { get => Get(ScrollState.AutoHide); set => Set(value); }
        public GridViewClipboardCopyMode ClipboardCopyMode { get; set; }
        public GridViewClipboardCutMode ClipboardCutMode { get; set; }
        public GridViewClipboardPasteMode ClipboardPasteMode { get; set; }

        readonly Dictionary<string, object> settings = new Dictionary<string, object>();
        T Get<T>(T defaultValue, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
            => settings.TryGetValue(name, out var v) ? (T)v : defaultValue;
        void Set<T>(T value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            settings[name] = value;
            Owner?.OnTemplateChanged();
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Bind(); }
        }

        public string DataMember { get => dataMember; set { dataMember = value ?? ""; Bind(); } }

        internal bool IsBound => dataSource != null;

        void Bind()
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            if (observedList != null) observedList.CollectionChanged -= OnCollectionChanged;
            var list = ListBinding.List(dataSource, dataMember);
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            // A list that tells its changes otherwise (an ObservableCollection) is followed too.
            observedList = boundList == null ? list as System.Collections.Specialized.INotifyCollectionChanged : null;
            if (observedList != null) observedList.CollectionChanged += OnCollectionChanged;
            if (list != null && AutoGenerateColumns && Columns.Count == 0) GenerateColumns(list);
            LoadRows(list);
            Owner?.OnDataBindingComplete();
        }

        void GenerateColumns(IList list)
        {
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(list))
            {
                if (!property.IsBrowsable) continue;
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                GridViewDataColumn column = type == typeof(bool) ? new GridViewCheckBoxColumn()
                    : type == typeof(DateTime) ? new GridViewDateTimeColumn()
                    : type == typeof(decimal) || type == typeof(double) || type == typeof(float) ? (GridViewDataColumn)new GridViewDecimalColumn()
                    : typeof(Image).IsAssignableFrom(type) ? new GridViewImageColumn()
                    : new GridViewTextBoxColumn();
                column.Name = column.FieldName = property.Name;
                column.HeaderText = property.DisplayName;
                column.DataType = property.PropertyType;
                column.ReadOnly = property.IsReadOnly;
                Columns.Add(column);
            }
        }

        /// <summary>One row per item; a row already made for an item is kept, with its state.</summary>
        void LoadRows(IList list)
        {
            var old = new Dictionary<object, GridViewRowInfo>();
            foreach (var row in Rows) if (row.DataBoundItem != null && !old.ContainsKey(row.DataBoundItem)) old[row.DataBoundItem] = row;
            Rows.ClearRows();
            if (list != null)
                foreach (var item in list)
                    // A kept row shows the item the list holds now: an equal item (the same ID) may be a newer copy.
                    Rows.AddRow(item != null && old.TryGetValue(item, out var row) && old.Remove(item) ? Rebound(row, item) : new GridViewDataRowInfo(this) { DataBoundItem = item });
            Refresh();
        }

        static GridViewRowInfo Rebound(GridViewRowInfo row, object item) { row.DataBoundItem = item; return row; }

        void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => LoadRows(ListBinding.List(dataSource, dataMember));

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) Owner?.OnRowsChanged(false);
            else if (e.ListChangedType != ListChangedType.PropertyDescriptorAdded && e.ListChangedType != ListChangedType.PropertyDescriptorChanged
                && e.ListChangedType != ListChangedType.PropertyDescriptorDeleted) LoadRows(ListBinding.List(dataSource, dataMember));
            // The row of an item added to the list becomes current, as SelectLastAddedRow says.
            if (e.ListChangedType == ListChangedType.ItemAdded && SelectLastAddedRow && Owner != null && e.NewIndex >= 0 && e.NewIndex < Rows.Count)
                Owner.CurrentRow = Rows[e.NewIndex];
        }

        public void BeginUpdate() => updateLevel++;
        public void EndUpdate() { if (--updateLevel <= 0) { updateLevel = 0; Refresh(); } }
        public void EndUpdate(bool notify) => EndUpdate();

        /// <summary>Filters, sorts and groups the rows again and shows them.</summary>
        public void Refresh()
        {
            childRows = null;
            if (updateLevel == 0) Owner?.OnRowsChanged(true);
        }

        /// <summary>Repaints the cells of the given columns (their values are read again).</summary>
        public void Refresh(params GridViewColumn[] columns) => Owner?.OnColumnsRepaint(columns);

        internal IList<GridViewRowInfo> ChildRowList => childRows ?? (childRows = BuildChildRows());

        public GridViewChildRowCollection ChildRows => new GridViewChildRowCollection(ChildRowList);

        List<GridViewRowInfo> BuildChildRows()
        {
            IEnumerable<GridViewRowInfo> rows = Rows.Where(r => r.IsVisible);
            if (filterPredicate != null) rows = rows.Where(r => filterPredicate(r));
            foreach (var filter in FilterDescriptors) rows = rows.Where(r => filter.Matches(r.ValueOf(filter.PropertyName)));
            if (EnableFiltering && EnableCustomFiltering && Owner != null) rows = rows.Where(r => Owner.CustomFilter(r) != false);
            var list = rows.ToList();
            if (SortComparer != null) list.Sort(SortComparer);
            var sorts = GroupDescriptors.SelectMany(g => g.GroupNames).Concat(SortDescriptors).ToList();
            if (sorts.Count > 0 || (EnableCustomSorting && Owner != null))
            {
                var order = list.Select((r, i) => (r, i)).ToList();
                order.Sort((a, b) =>
                {
                    var custom = EnableCustomSorting ? Owner?.CustomCompare(a.r, b.r) : null;
                    if (custom.HasValue && custom.Value != 0) return custom.Value;
                    foreach (var s in sorts)
                    {
                        int c = CompareValues(a.r.ValueOf(s.PropertyName), b.r.ValueOf(s.PropertyName));
                        if (c != 0) return s.Direction == ListSortDirection.Descending ? -c : c;
                    }
                    return a.i.CompareTo(b.i);
                });
                list = order.Select(o => o.r).ToList();
            }
            return GroupDescriptors.Count == 0 ? list : Group(list, 0, null);
        }

        List<GridViewRowInfo> Group(List<GridViewRowInfo> rows, int level, GridViewGroupRowInfo parent)
        {
            if (level >= GroupDescriptors.Count) return rows;
            var descriptor = GroupDescriptors[level];
            var first = descriptor.GroupNames.FirstOrDefault()?.PropertyName ?? "";
            var groups = rows.GroupBy(r => new GroupKey(descriptor.GroupNames.Select(s => r.ValueOf(s.PropertyName)).ToArray()))
                .Select(g => new DataGroup(g.Key.Values.Length == 1 ? g.Key.Values[0] : g.Key, descriptor, g.ToList()) { Level = level })
                .OrderBy(g => g, GroupComparer ?? new GroupComparer()).ToList();
            var result = new List<GridViewRowInfo>();
            foreach (var group in groups)
            {
                // The header's arguments: {0} the grouped column's header, {1} the group's value, then the descriptor's aggregates.
                var arguments = new[] { Columns[first]?.HeaderText ?? first, group.Key is GroupKey key ? string.Join(", ", key.Values.Select(v => Convert.ToString(v))) : group.Key }
                    .Concat(descriptor.Aggregates.Select(a => Aggregate(a, group.Items))).ToArray();
                group.Header = string.Format(descriptor.Format ?? "{0}: {1}", arguments);
                var groupRow = new GridViewGroupRowInfo(this, group.Header, group.Key) { Parent = parent, Group = group };
                group.GroupRow = groupRow;
                var args = new GroupSummaryEvaluationEventArgs(arguments[1], group, descriptor.Format ?? "{0}: {1}", this);
                Owner?.OnGroupSummaryEvaluate(args);
                arguments[1] = args.Value;
                group.Header = groupRow.HeaderText = string.Format(args.FormatString ?? "{1}", arguments);
                groupRow.SetChildren(Group(group.Items.ToList(), level + 1, groupRow));
                foreach (var child in groupRow.ChildRowList) child.Parent = groupRow;
                result.Add(groupRow);
            }
            return result;
        }

        /// <summary>An aggregate of a group's rows, as "Max(Field)" (the one function the callers use).</summary>
        static object Aggregate(string expression, IEnumerable<GridViewRowInfo> rows)
        {
            var parts = expression.TrimEnd(')', ' ').Split('(');
            // Only Max is handled here. Any other function, such as Count or Sum, throws
            // NotSupportedException in this stub, unlike Telerik, which computes those aggregates
            // for group headers.
            if (!parts[0].Trim().Equals("Max", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException("Aggregate " + expression);
            return rows.Select(r => r.ValueOf(parts[1].Trim())).OrderBy(v => v, Comparer<object>.Create(CompareValues)).LastOrDefault();
        }

        public IComparer<Group<GridViewRowInfo>> GroupComparer { get => groupComparer; set { groupComparer = value; Refresh(); } }
        IComparer<Group<GridViewRowInfo>> groupComparer = new GroupComparer();

        public void ExpandAll() => SetAllExpanded(true);
        public void CollapseAll() => SetAllExpanded(false);

        void SetAllExpanded(bool expanded)
        {
            ToggledGroups.Clear();
            if (expanded != AutoExpandGroups)
                foreach (var row in AllGroupRows(ChildRowList)) ToggledGroups.Add(row.Key);
            Owner?.OnRowsChanged(false);
        }

        static IEnumerable<GridViewGroupRowInfo> AllGroupRows(IEnumerable<GridViewRowInfo> rows)
            => rows.OfType<GridViewGroupRowInfo>().SelectMany(g => new[] { g }.Concat(AllGroupRows(g.ChildRowList)));

        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
        public bool AllowRowReorder { get; set; }
        public SystemRowPosition AddNewRowPosition { get; set; }

        sealed class GroupKey
        {
            public GroupKey(object[] values) { Values = values; }
            public object[] Values { get; }
            public override bool Equals(object obj) => obj is GroupKey k && Values.SequenceEqual(k.Values);
            public override int GetHashCode() => Values.Aggregate(17, (h, v) => h * 31 + (v?.GetHashCode() ?? 0));
        }

        /// <summary>Groups start expanded when AutoExpandGroups is on; a group the user toggles keeps its state.</summary>
        internal readonly HashSet<string> ToggledGroups = new HashSet<string>();

        internal static int CompareValues(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null || b == DBNull.Value ? 0 : -1;
            if (b == null || b == DBNull.Value) return 1;
            if (a is IComparable c && a.GetType() == b.GetType()) return c.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
    }

    public class MasterGridViewTemplate : GridViewTemplate { }

    public class ViewDefinitionBase { }
    public class TableViewDefinition : ViewDefinitionBase { }

    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        readonly GridViewTemplate owner;
        internal GridViewColumnCollection(GridViewTemplate owner) { this.owner = owner; }

        public GridViewDataColumn this[string name] => this.FirstOrDefault(c => c.Name == name) ?? this.FirstOrDefault(c => c.FieldName == name);
        public bool Contains(string name) => this[name] != null;
        public GridViewDataColumn[] GetColumnByFieldName(string fieldName) => this.Where(c => c.FieldName == fieldName).ToArray();
        public int IndexOf(string name) => IndexOf(this[name]);
        public void Remove(string name) { var c = this[name]; if (c != null) Remove(c); }
        public void AddRange(params GridViewDataColumn[] columns) { foreach (var c in columns) Add(c); }
        public GridViewDataColumn Add(string name) => Add(name, name, name);
        public GridViewDataColumn Add(string name, string headerText, string fieldName)
        {
            var column = new GridViewTextBoxColumn(name, fieldName) { HeaderText = headerText };
            Add(column);
            return column;
        }

        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            base.InsertItem(index, item);
            item.OwnerTemplate = owner;
            if (item.pendingSort != RadSortOrder.None) { item.Sort(item.pendingSort, true); item.pendingSort = RadSortOrder.None; }
            owner.Owner?.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.Owner?.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Owner?.OnColumnsChanged();
        }

        public void Move(int oldIndex, int newIndex)
        {
            var column = this[oldIndex];
            base.RemoveItem(oldIndex);
            base.InsertItem(newIndex, column);
            owner.Owner?.OnColumnsChanged();
        }
    }

    public class GridViewColumn : RadObject
    {
        public string Name { get => Get(""); set => Set(value); }
        public string HeaderText { get => Get(""); set => Set(value); }
        public string FieldName { get => Get(""); set => Set(value); }
        public int Width { get => Get(100); set => Set(value); }
        public int MinWidth { get => Get(0); set => Set(value); }
        public int MaxWidth { get => Get(0); set => Set(value); }
        public bool IsVisible { get => Get(true); set => Set(value); }
        public bool ReadOnly { get => Get(false); set => Set(value); }
        public bool WrapText { get => Get(false); set => Set(value); }
        public bool AllowHide { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowResize { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowFiltering { get; set; } = true;
        public bool AllowReorder { get; set; } = true;
        public bool VisibleInColumnChooser { get; set; } = true;
        public ContentAlignment HeaderTextAlignment { get => Get(ContentAlignment.MiddleCenter); set => Set(value); }
        public ContentAlignment TextAlignment { get => Get(ContentAlignment.MiddleLeft); set => Set(value); }
        public Image HeaderImage { get => Get<Image>(); set => Set(value); }
        public BestFitColumnMode AutoSizeMode { get; set; }
        public bool IsPinned { get; set; }
        public PinnedColumnPosition PinPosition { get; set; }
        public object Tag { get; set; }
        public GridViewTemplate OwnerTemplate { get; internal set; }
        public int Index => OwnerTemplate?.Columns.IndexOf((GridViewDataColumn)this) ?? -1;
        public bool IsGrouped => OwnerTemplate?.GroupDescriptors.Any(g => g.GroupNames.Any(s => s.PropertyName == Name)) ?? false;
        public bool IsSorted => OwnerTemplate?.SortDescriptors.Contains(Name) ?? false;
        /// <summary>Sorting by this column; set before the column is in a grid, it applies when the column is added.</summary>
        public RadSortOrder SortOrder
        {
            get
            {
                var sort = OwnerTemplate?.SortDescriptors[Name];
                return OwnerTemplate == null ? pendingSort : sort == null ? RadSortOrder.None : sort.Direction == ListSortDirection.Ascending ? RadSortOrder.Ascending : RadSortOrder.Descending;
            }
            set { if (OwnerTemplate == null) pendingSort = value; else Sort(value, true); }
        }
        internal RadSortOrder pendingSort;
        public void BestFit() => OwnerTemplate?.Owner?.BestFit(this);
        public bool IsAutoGenerated { get; set; }
        public bool UseDataTypeConverterWhenSorting { get; set; }
        public ImageLayout ImageLayout { get; set; } = ImageLayout.None;
        public ConditionalFormattingObjectCollection ConditionalFormattingObjectList { get; } = new ConditionalFormattingObjectCollection();

        public bool IsCurrent
        {
            get => OwnerTemplate?.Owner?.CurrentColumn == this;
            set { if (value && OwnerTemplate?.Owner != null) OwnerTemplate.Owner.CurrentColumn = (GridViewDataColumn)this; }
        }

        public void Sort(RadSortOrder sortOrder, bool multiSortMode)
        {
            var sorts = OwnerTemplate?.SortDescriptors;
            if (sorts == null) return;
            if (!multiSortMode) sorts.Clear(); else sorts.Remove(Name);
            if (sortOrder != RadSortOrder.None) sorts.Add(Name, sortOrder == RadSortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            OwnerTemplate?.Owner?.OnColumnChanged(this, propertyName);
        }
    }

    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) { Name = FieldName = fieldName; }
        public GridViewDataColumn(string uniqueName, string fieldName) { Name = uniqueName; FieldName = fieldName; }

        public Type DataType { get => Get<Type>(typeof(string)); set => Set(value); }
        public string FormatString { get => Get(""); set => Set(value); }
        public System.Globalization.CultureInfo FormatInfo { get; set; }
        public TypeConverter DataTypeConverter { get => Get<TypeConverter>() ?? TypeDescriptor.GetConverter(DataType ?? typeof(string)); set => Set(value); }
        public object NullValue { get; set; }
        public object DataSourceNullValue { get; set; }
        /// <summary>
        /// The expression is stored but never evaluated in this stub, so a calculated column shows
        /// only what GetValue finds for its FieldName. In Telerik, the expression computes the
        /// cell's value.
        /// </summary>
        public string Expression { get; set; }
        public bool EnableExpressionEditor { get; set; }
        public bool AllowNaturalSort { get; set; }
        public virtual Type GetCellType(GridViewRowInfo row) => typeof(GridDataCellElement);

        /// <summary>The text a cell shows: the value through the DataTypeConverter set, then FormatString ("{0:d}" or "d").</summary>
        internal virtual string Format(object value)
        {
            if (Get<TypeConverter>(name: nameof(DataTypeConverter)) is TypeConverter converter && converter.CanConvertTo(typeof(string))) value = converter.ConvertTo(null, FormatInfo ?? System.Globalization.CultureInfo.CurrentCulture, value, typeof(string));
            if (value == null || value == DBNull.Value) return NullValue?.ToString() ?? "";
            var format = FormatString;
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, FormatInfo ?? System.Globalization.CultureInfo.CurrentCulture);
            try
            {
                return format.Contains("{") ? string.Format(FormatInfo ?? System.Globalization.CultureInfo.CurrentCulture, format, value)
                    : value is IFormattable f ? f.ToString(format, FormatInfo ?? System.Globalization.CultureInfo.CurrentCulture) : value.ToString();
            }
            catch (FormatException) { return value.ToString(); }
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn() { }
        public GridViewTextBoxColumn(string fieldName) : base(fieldName) { }
        public GridViewTextBoxColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { }
        public int MaxLength { get; set; }
        public bool AcceptsReturn { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
    }

    public class GridViewDecimalColumn : GridViewDataColumn
    {
        public GridViewDecimalColumn() { DataType = typeof(decimal); }
        public GridViewDecimalColumn(string fieldName) : base(fieldName) { DataType = typeof(decimal); }
        public int DecimalPlaces { get; set; } = 2;
        public decimal Minimum { get; set; } = decimal.MinValue;
        public decimal Maximum { get; set; } = decimal.MaxValue;
        public decimal Step { get; set; } = 1;
        public bool ShowUpDownButtons { get; set; } = true;
        internal override string Format(object value)
            => string.IsNullOrEmpty(FormatString) && value is IFormattable f && !(value is int) && !(value is long) ? f.ToString("N" + DecimalPlaces, null) : base.Format(value);
    }

    public class GridViewDateTimeColumn : GridViewDataColumn
    {
        public GridViewDateTimeColumn() { DataType = typeof(DateTime); }
        public GridViewDateTimeColumn(string fieldName) : base(fieldName) { DataType = typeof(DateTime); }
        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Short;
        public string CustomFormat { get; set; }
        public DateTimeKind DateTimeKind { get; set; }
    }

    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn() { DataType = typeof(bool); }
        public GridViewCheckBoxColumn(string fieldName) : base(fieldName) { DataType = typeof(bool); }
        public bool EnableHeaderCheckBox { get; set; }
        public bool ThreeState { get; set; }
        public EditMode EditMode { get; set; }
        public override Type GetCellType(GridViewRowInfo row) => typeof(GridCheckBoxCellElement);
    }

    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn() { DataType = typeof(Image); }
        public GridViewImageColumn(string fieldName) : base(fieldName) { DataType = typeof(Image); }
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleCenter;
    }

    public class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn() { }
        public GridViewCommandColumn(string name) : base(name) { }
        public string DefaultText { get; set; }
        public bool UseDefaultText { get; set; }
        public Image Image { get; set; }
    }

    public class GridViewComboBoxColumn : GridViewDataColumn
    {
        public GridViewComboBoxColumn() { }
        public GridViewComboBoxColumn(string fieldName) : base(fieldName) { }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public RadDropDownStyle DropDownStyle { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public string DisplayMemberSort { get; set; }

        /// <summary>A value shows as the display member of the list item holding it.</summary>
        internal override string Format(object value)
        {
            var list = ListBinding.List(DataSource);
            if (list != null && !string.IsNullOrEmpty(ValueMember))
                foreach (var item in list)
                    if (ListBinding.SameValue(ListBinding.Read(item, ValueMember), value)) return Convert.ToString(ListBinding.Read(item, DisplayMember));
            return base.Format(value);
        }
    }

    public class GridViewRowCollection : IList<GridViewRowInfo>
    {
        readonly GridViewTemplate owner;
        readonly List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
        internal GridViewRowCollection(GridViewTemplate owner) { this.owner = owner; }

        internal void AddRow(GridViewRowInfo row) { row.Index = rows.Count; rows.Add(row); }
        internal void ClearRows() => rows.Clear();
        void Reindex() { for (int i = 0; i < rows.Count; i++) rows[i].Index = i; owner.Refresh(); }

        public GridViewRowInfo this[int index] { get => rows[index]; set { rows[index] = value; Reindex(); } }
        public int Count => rows.Count;
        public bool IsReadOnly => false;

        /// <summary>A row of values, one per column in column order.</summary>
        public GridViewDataRowInfo Add(params object[] values)
        {
            var row = new GridViewDataRowInfo(owner);
            for (int i = 0; i < values.Length && i < owner.Columns.Count; i++) row.Cells[i].Value = values[i];
            Add(row);
            return row;
        }

        public GridViewDataRowInfo AddNew() => Add();
        public GridViewDataRowInfo NewRow() => new GridViewDataRowInfo(owner);
        public void Add(GridViewRowInfo item) { AddRow(item); owner.Owner?.OnUserAddedRow(item); owner.Refresh(); }
        public void Insert(int index, GridViewRowInfo item) { rows.Insert(index, item); Reindex(); }
        public void AddRange(params GridViewDataRowInfo[] items) { foreach (var item in items) AddRow(item); owner.Refresh(); }

        public bool Remove(GridViewRowInfo item)
        {
            if (owner.IsBound && item.DataBoundItem != null && ListBinding.List(owner.DataSource, owner.DataMember) is IList list && !list.IsReadOnly && !list.IsFixedSize)
            {
                list.Remove(item.DataBoundItem);
                if (!(list is IBindingList)) { rows.Remove(item); Reindex(); }
                return true;
            }
            bool removed = rows.Remove(item);
            Reindex();
            return removed;
        }

        public void RemoveAt(int index) => Remove(rows[index]);
        public void Clear() { rows.Clear(); owner.Refresh(); }
        public int IndexOf(GridViewRowInfo item) => rows.IndexOf(item);
        public bool Contains(GridViewRowInfo item) => rows.Contains(item);
        public void CopyTo(GridViewRowInfo[] array, int arrayIndex) => rows.CopyTo(array, arrayIndex);
        public IEnumerator<GridViewRowInfo> GetEnumerator() => rows.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridViewChildRowCollection : ReadOnlyCollection<GridViewRowInfo>
    {
        internal GridViewChildRowCollection(IList<GridViewRowInfo> rows) : base(rows) { }
    }

    public class GridViewRowInfo
    {
        readonly Dictionary<GridViewColumn, object> values = new Dictionary<GridViewColumn, object>();

        public GridViewRowInfo(GridViewTemplate viewTemplate)
        {
            ViewTemplate = viewTemplate;
            Cells = new GridViewCellInfoCollection(this);
        }

        public GridViewTemplate ViewTemplate { get; }
        public GridViewCellInfoCollection Cells { get; }
        public object DataBoundItem { get; internal set; }
        public int Index { get; internal set; } = -1;
        public object Tag { get; set; }
        public string ErrorText { get; set; }
        public int Height { get => height; set { if (height == value) return; height = value; ViewTemplate?.Owner?.OnRowChanged(this); } }
        int height = -1;
        public int MinHeight { get; set; }
        public int MaxHeight { get; set; }
        public bool IsVisible { get => isVisible; set { isVisible = value; ViewTemplate?.Refresh(); } }
        bool isVisible = true;
        public virtual bool IsExpanded { get => isExpanded; set { if (isExpanded == value) return; isExpanded = value; ViewTemplate?.Owner?.OnRowsChanged(false); } }
        bool isExpanded;
        public bool IsPinned { get; set; }
        public bool AllowResize { get; set; } = true;
        public GridViewRowInfo Parent { get; internal set; }
        public virtual int HierarchyLevel => Parent == null ? 0 : Parent.HierarchyLevel + 1;
        public virtual GridViewChildRowCollection ChildRows
            => new GridViewChildRowCollection(ViewTemplate?.Owner?.Relations.Where(r => r.ParentTemplate == ViewTemplate).SelectMany(r => r.ChildRowsOf(this)).ToList()
                ?? new List<GridViewRowInfo>());
        public virtual bool HasChildRows() => ChildRows.Count > 0;

        public bool IsSelected
        {
            get => ViewTemplate?.Owner?.IsRowSelected(this) ?? false;
            set => ViewTemplate?.Owner?.SelectRow(this, value);
        }

        public bool IsCurrent
        {
            get => ViewTemplate?.Owner?.CurrentRow == this;
            // False leaves the grid with no current row (005 Interventions un-selects after binding).
            set { var owner = ViewTemplate?.Owner; if (owner != null && (value || owner.CurrentRow == this)) owner.CurrentRow = value ? this : null; }
        }

        internal object GetValue(GridViewColumn column)
        {
            if (DataBoundItem != null && !string.IsNullOrEmpty(column.FieldName) && !values.ContainsKey(column))
                return ListBinding.Read(DataBoundItem, column.FieldName);
            return values.TryGetValue(column, out var v) ? v : null;
        }

        internal void SetValue(GridViewColumn column, object value)
        {
            if (DataBoundItem != null && !string.IsNullOrEmpty(column.FieldName)) ListBinding.Write(DataBoundItem, column.FieldName, value);
            else values[column] = value;
            ViewTemplate?.Owner?.OnRowChanged(this);
        }

        /// <summary>A sort or filter name is a column name, a field name or a member of the bound item.</summary>
        internal object ValueOf(string name)
        {
            var column = ViewTemplate?.Columns[name];
            return column != null ? GetValue(column) : ListBinding.Read(DataBoundItem, name);
        }

        public void Delete() => ViewTemplate?.Rows.Remove(this);
        public void InvalidateRow() => ViewTemplate?.Owner?.OnRowChanged(this);
        public void EnsureVisible() => ViewTemplate?.Owner?.EnsureVisible(this);
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        public GridViewDataRowInfo(GridViewTemplate viewTemplate) : base(viewTemplate) { }
        public GridViewDataRowInfo(GridViewInfo viewInfo) : base(viewInfo.ViewTemplate) { }
    }

    public class GridViewNewRowInfo : GridViewDataRowInfo
    {
        public GridViewNewRowInfo(GridViewTemplate viewTemplate) : base(viewTemplate) { }
    }

    public class GridViewTableHeaderRowInfo : GridViewRowInfo
    {
        public GridViewTableHeaderRowInfo(GridViewTemplate viewTemplate) : base(viewTemplate) { Index = -1; }
    }

    public class GridViewGroupRowInfo : GridViewRowInfo
    {
        List<GridViewRowInfo> children = new List<GridViewRowInfo>();

        public GridViewGroupRowInfo(GridViewTemplate viewTemplate, string headerText, object groupValue) : base(viewTemplate)
        {
            HeaderText = headerText;
            GroupValue = groupValue;
        }

        public string HeaderText { get; set; }
        public object GroupValue { get; }
        /// <summary>A top group's level is 1 (its rows' 2), as a grouped printout's header takes it.</summary>
        public override int HierarchyLevel => (Parent?.HierarchyLevel ?? 0) + 1;

        public override bool IsExpanded
        {
            get => ViewTemplate.AutoExpandGroups ^ ViewTemplate.ToggledGroups.Contains(Key);
            set
            {
                if (value == IsExpanded) return;
                if (!ViewTemplate.ToggledGroups.Remove(Key)) ViewTemplate.ToggledGroups.Add(Key);
                ViewTemplate.Owner?.OnRowsChanged(false);
            }
        }

        internal string Key => (Parent as GridViewGroupRowInfo)?.Key + "/" + HeaderText;
        public DataGroup Group { get; internal set; }
        internal IList<GridViewRowInfo> ChildRowList => children;
        internal void SetChildren(List<GridViewRowInfo> rows) => children = rows;
        public override GridViewChildRowCollection ChildRows => new GridViewChildRowCollection(children);
        public override bool HasChildRows() => children.Count > 0;
    }

    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        readonly GridViewRowInfo row;
        internal GridViewCellInfoCollection(GridViewRowInfo row) { this.row = row; }

        IList<GridViewDataColumn> Columns => row.ViewTemplate?.Columns ?? (IList<GridViewDataColumn>)new GridViewDataColumn[0];
        public int Count => Columns.Count;
        public GridViewCellInfo this[int index] => new GridViewCellInfo(row, Columns[index]);
        public GridViewCellInfo this[string name]
        {
            get
            {
                var column = row.ViewTemplate?.Columns[name];
                return column == null ? null : new GridViewCellInfo(row, column);
            }
        }

        public IEnumerator<GridViewCellInfo> GetEnumerator() => Columns.Select(c => new GridViewCellInfo(row, c)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridViewCellInfo
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GridViewRowInfo, Dictionary<GridViewColumn, object>> tags
            = new System.Runtime.CompilerServices.ConditionalWeakTable<GridViewRowInfo, Dictionary<GridViewColumn, object>>();

        internal GridViewCellInfo(GridViewRowInfo row, GridViewDataColumn column) { RowInfo = row; ColumnInfo = column; }

        public GridViewRowInfo RowInfo { get; }
        public GridViewDataColumn ColumnInfo { get; }
        public object Value { get => RowInfo.GetValue(ColumnInfo); set => RowInfo.SetValue(ColumnInfo, value); }
        public object Tag
        {
            get => tags.GetOrCreateValue(RowInfo).TryGetValue(ColumnInfo, out var t) ? t : null;
            set => tags.GetOrCreateValue(RowInfo)[ColumnInfo] = value;
        }
        public string ErrorText { get; set; }
        /// <summary>
        /// The setter is ignored in this stub, and the value always follows the column's ReadOnly.
        /// In Telerik, a single cell can be made read-only on its own.
        /// </summary>
        public bool ReadOnly { get => ColumnInfo.ReadOnly; set { } }
        public bool IsSelected => RowInfo.IsSelected;
        public void EnsureVisible() => RowInfo.EnsureVisible();
        public void BeginEdit() { RowInfo.IsCurrent = true; ColumnInfo.IsCurrent = true; RowInfo.ViewTemplate?.Owner?.BeginEdit(); }
        public bool EndEdit() => RowInfo.ViewTemplate?.Owner?.EndEdit() ?? true;
    }

    public class ConditionalFormattingObjectCollection : Collection<ConditionalFormattingObject> { }

    public enum GridViewSelectionMode { None, FullRowSelect, CellSelect }
    public enum GridViewAutoSizeColumnsMode { None, Fill }
    public enum ScrollState { AutoHide, AlwaysShow, AlwaysHide }
    public enum RadSortOrder { None, Ascending, Descending }
    public enum BestFitColumnMode { None, DisplayedCells, AllCells, HeaderCells, DisplayedDataCells, SummaryRowCells, FilterCells }
    public enum PinnedColumnPosition { Left, Right }
    public enum EditMode { OnValueChange, OnValidate }
    public enum GridViewClipboardCopyMode { Disable, EnableWithoutHeaderText, EnableAlwaysIncludeHeaderText }
    public enum GridViewClipboardCutMode { Disable, Enable }
    public enum GridViewClipboardPasteMode { Disable, Enable }
    public enum RadGridViewNewRowEnterKeyMode { None, EnterMovesToNextCell, EnterMovesToLastAddedRow, EnterMovesToNextRow }
    public enum SystemRowPosition { Top, Bottom }
}
