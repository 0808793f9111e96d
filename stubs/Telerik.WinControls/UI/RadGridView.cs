// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): the grid, shown on a
// WinForms DataGridView in virtual mode, with the cell and row elements its formatting events
// hand out and the event args of its events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Localization;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Rows and columns live in MasterTemplate; the DataGridView shows the template's child rows
    /// (a group row followed by its rows while expanded; a row expanded by its expander followed by
    /// its related child template rows) and asks for each cell's value, which passes the formatting
    /// events on the way.
    /// </summary>
    public class RadGridView : RadControl
    {
        readonly GridDataView view = new GridDataView();
        List<GridViewRowInfo> shown = new List<GridViewRowInfo>();
        GridViewRowInfo currentRow, refused;
        object clearedFor = new object();
        bool syncing;
        static readonly Image NoImage = new Bitmap(1, 1);
        readonly Dictionary<(GridViewRowInfo, GridViewColumn), GridDataCellElement> cells = new Dictionary<(GridViewRowInfo, GridViewColumn), GridDataCellElement>();
        readonly Dictionary<GridViewRowInfo, GridDataRowElement> rowElements = new Dictionary<GridViewRowInfo, GridDataRowElement>();
        readonly Dictionary<string, GridCellElement> groupCells = new Dictionary<string, GridCellElement>();
        readonly Dictionary<GridViewRowInfo, GridGroupExpanderCellElement> expanders = new Dictionary<GridViewRowInfo, GridGroupExpanderCellElement>();
        readonly GridViewDataColumn hierarchyColumn = new GridViewDataColumn();
        (GridViewRowInfo row, RadElement element) pressed;
        BaseGridEditor activeEditor;
        RadElement hovered;

        public RadGridView()
        {
            MasterTemplate = new MasterGridViewTemplate { Owner = this };
            TableElement = new GridTableElement(this);
            GridViewElement = new RadGridViewElement(TableElement);
            MasterView = new GridViewInfo(MasterTemplate, view);
            RootElement.Children.Add(GridViewElement);
            view.Dock = DockStyle.Fill;
            view.VirtualMode = true;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.AutoGenerateColumns = false;
            view.BackgroundColor = SystemColors.Window;
            view.BorderStyle = BorderStyle.None;
            view.RowHeadersWidth = 24;
            view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view.MultiSelect = false;
            view.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            Controls.Add(view);

            view.CellValueNeeded += OnCellValueNeeded;
            view.CellValuePushed += (s, e) =>
            {
                if (RowAt(e.RowIndex) is GridViewRowInfo r && ColumnAt(e.ColumnIndex) is GridViewDataColumn c)
                {
                    r.SetValue(c, activeEditor != null ? activeEditor.Convert(e.Value) : e.Value);
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
                else if (e.RowIndex == shown.Count && ColumnAt(e.ColumnIndex) is GridViewDataColumn column) AddUserRow(column, activeEditor != null ? activeEditor.Convert(e.Value) : e.Value);
            };
            view.CellFormatting += OnCellFormatting;
            view.CellPainting += OnCellPainting;
            view.CurrentCellChanged += (s, e) =>
            {
                if (syncing) return;
                if (view.UserInput > 0) SetCurrent(view.CurrentCell == null ? null : RowAt(view.CurrentCell.RowIndex), true);
                else if (RowAt(view.CurrentCell?.RowIndex ?? -1) != currentRow) BeginInvoke((Action)ShowCurrent);
            };
            view.RowPostPaint += OnRowPostPaint;
            view.MouseClick += OnExpanderClick;
            // Mono's DataGridView clears its selection as it is disposed; Telerik's grid raises no SelectionChanged as it goes.
            view.SelectionChanged += (s, e) =>
            {
                if (syncing || Disposing) return;
                // The click that picked a row refused by CurrentRowChanging or SelectionChanging selects it after its current cell was put back: the current row stays selected.
                if (refused != null && view.UserInput > 0)
                {
                    syncing = true;
                    view.ClearSelection();
                    if (shown.IndexOf(currentRow) >= 0) ShowSelected(shown.IndexOf(currentRow), true);
                    syncing = false;
                    return;
                }
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
            view.CellMouseDown += (s, e) => pressed = (RowAt(e.RowIndex), GroupElementAt(e));
            view.CellClick += (s, e) => { OnGroupClick(e); CellClick?.Invoke(this, CellArgs(e.RowIndex, e.ColumnIndex)); };
            // For a data cell, the sender is a cell element made new for this call, not the one
            // the formatting events styled; for other rows the sender is the grid itself.
            view.CellDoubleClick += (s, e) => CellDoubleClick?.Invoke(RowAt(e.RowIndex) is GridViewDataRowInfo r && ColumnAt(e.ColumnIndex) is GridViewDataColumn c ? new GridDataCellElement(c, new GridDataRowElement(r)) : (object)this, CellArgs(e.RowIndex, e.ColumnIndex));
            view.CellContentClick += (s, e) => { if (ColumnAt(e.ColumnIndex) is GridViewCommandColumn && RowAt(e.RowIndex) != null) CommandCellClick?.Invoke(this, CellArgs(e.RowIndex, e.ColumnIndex)); };
            view.CellBeginEdit += OnCellBeginEdit;
            view.CellEndEdit += (s, e) => { CellEndEdit?.Invoke(this, CellArgs(e.RowIndex, e.ColumnIndex)); activeEditor = null; };
            view.CurrentCellDirtyStateChanged += (s, e) => { if (view.CurrentCell is DataGridViewCheckBoxCell) view.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            view.CellToolTipTextNeeded += OnCellToolTipTextNeeded;
            view.CellMouseMove += OnCellMouseMove;
            view.CellMouseClick += OnCellMouseClick;
            view.MouseLeave += (s, e) => Hover(null, -1, -1);
            view.KeyDown += OnViewKeyDown;
            ElementTree.HitTest = ElementAt;
            view.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            view.ColumnWidthChanged += (s, e) => { if (e.Column.Tag is GridViewColumn c && !syncing) { syncing = true; c.Width = e.Column.Width; syncing = false; } };
            view.DataError += (s, e) => e.ThrowException = false;
            view.Paint += OnViewPaint;
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyPress += (s, e) => OnKeyPress(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseMove += (s, e) => OnMouseMove(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.Click += (s, e) => OnClick(e);
            OnTemplateChanged();
        }

        public MasterGridViewTemplate MasterTemplate { get; }
        public GridTableElement TableElement { get; }
        public RadGridViewElement GridViewElement { get; }
        public GridViewInfo MasterView { get; }
        public GridViewColumnCollection Columns => MasterTemplate.Columns;
        public GridViewRowCollection Rows => MasterTemplate.Rows;
        public GridViewChildRowCollection ChildRows => MasterTemplate.ChildRows;
        public int RowCount => Rows.Count;
        public SortDescriptorCollection SortDescriptors => MasterTemplate.SortDescriptors;
        public GroupDescriptorCollection GroupDescriptors => MasterTemplate.GroupDescriptors;
        public FilterDescriptorCollection FilterDescriptors => MasterTemplate.FilterDescriptors;
        public object DataSource { get => MasterTemplate.DataSource; set => MasterTemplate.DataSource = value; }
        public string DataMember { get => MasterTemplate.DataMember; set => MasterTemplate.DataMember = value; }

        public bool ReadOnly { get => MasterTemplate.ReadOnly; set => MasterTemplate.ReadOnly = value; }
        public bool MultiSelect { get => MasterTemplate.MultiSelect; set => MasterTemplate.MultiSelect = value; }
        public GridViewSelectionMode SelectionMode { get => MasterTemplate.SelectionMode; set => MasterTemplate.SelectionMode = value; }
        public bool AllowAddNewRow { get => MasterTemplate.AllowAddNewRow; set => MasterTemplate.AllowAddNewRow = value; }
        public bool AllowDeleteRow { get => MasterTemplate.AllowDeleteRow; set => MasterTemplate.AllowDeleteRow = value; }
        public bool AllowEditRow { get => MasterTemplate.AllowEditRow; set => MasterTemplate.AllowEditRow = value; }
        public bool AllowColumnReorder { get => MasterTemplate.AllowColumnReorder; set => MasterTemplate.AllowColumnReorder = value; }
        public bool AllowRowResize { get => MasterTemplate.AllowRowResize; set => MasterTemplate.AllowRowResize = value; }
        public bool AutoGenerateColumns { get => MasterTemplate.AutoGenerateColumns; set => MasterTemplate.AutoGenerateColumns = value; }
        public bool EnableFiltering { get => MasterTemplate.EnableFiltering; set => MasterTemplate.EnableFiltering = value; }
        public bool EnableGrouping { get => MasterTemplate.EnableGrouping; set => MasterTemplate.EnableGrouping = value; }
        public bool EnableSorting { get => MasterTemplate.EnableSorting; set => MasterTemplate.EnableSorting = value; }
        public bool EnableCustomSorting { get => MasterTemplate.EnableCustomSorting; set => MasterTemplate.EnableCustomSorting = value; }
        public bool EnableCustomFiltering { get => MasterTemplate.EnableCustomFiltering; set => MasterTemplate.EnableCustomFiltering = value; }
        public bool ShowFilteringRow { get => MasterTemplate.ShowFilteringRow; set => MasterTemplate.ShowFilteringRow = value; }
        /// <summary>
        /// ShowGroupPanel, ShowRowErrors and EnableHotTracking are only stored in this stub and
        /// change nothing shown. In Telerik's grid they show the group panel above the rows, an
        /// error mark on rows with error text, and a highlight on the row under the mouse.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowRowErrors { get; set; } = true;
        public bool EnableHotTracking { get; set; } = true;
        public bool EnableCustomDrawing { get; set; }
        public bool EnableKeyMap { get; set; }
        public bool StandardTab { get => view.StandardTab; set => view.StandardTab = value; }
        /// <summary>
        /// Only stored in this stub: Enter in the new row does whatever the DataGridView does.
        /// Telerik's grid uses this mode to choose where Enter moves from the new row.
        /// </summary>
        public RadGridViewNewRowEnterKeyMode NewRowEnterKeyMode { get; set; }
        public ImageList ImageList { get; set; }
        public bool AutoSizeRows
        {
            get => view.AutoSizeRowsMode == DataGridViewAutoSizeRowsMode.AllCells;
            set => view.AutoSizeRowsMode = value ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
        }

        public event CellFormattingEventHandler CellFormatting;
        public event CellFormattingEventHandler ViewCellFormatting;
        public event RowFormattingEventHandler RowFormatting;
        public event GridViewCellPaintEventHandler CellPaint;
        public event CurrentRowChangedEventHandler CurrentRowChanged;
        public event CurrentRowChangingEventHandler CurrentRowChanging;
        public event GridViewCellEventHandler CellClick;
        public event GridViewCellEventHandler CellDoubleClick;
        public event GridViewCellEventHandler CellEndEdit;
        public event GridViewCellCancelEventHandler CellBeginEdit;
        public event CommandCellClickEventHandler CommandCellClick;
        public event EventHandler SelectionChanged;
        public event GridViewSelectionCancelEventHandler SelectionChanging;
        public event GridViewBindingCompleteEventHandler DataBindingComplete;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;
        public event EditorRequiredEventHandler EditorRequired;
        public event GridViewCreateRowEventHandler CreateRow;
        public event GridViewCreateCellEventHandler CreateCell;
        public event GridViewCustomSortingEventHandler CustomSorting;
        public event GridViewCustomFilteringEventHandler CustomFiltering;
        public event CellMouseMoveEventHandler CellMouseMove;
        public event EventHandler ValueChanged;
        public event GridViewRowEventHandler UserAddedRow;
        public event GridViewRowCancelEventHandler UserDeletingRow;
        public event GridViewRowEventHandler UserDeletedRow;
        public event GroupSummaryEvaluationEventHandler GroupSummaryEvaluate;
        public event GridViewHeaderCellEventHandler HeaderCellToggleStateChanged;

        public GridViewRelationCollection Relations { get; } = new GridViewRelationCollection();
        public int ColumnCount => Columns.Count;
        TextBox searchBox;
        /// <summary>The search row: a box above the rows; what is typed makes the first data row with a cell showing it current (Enter, the next one).</summary>
        public bool AllowSearchRow
        {
            get => searchBox != null && searchBox.Tag != null;
            set
            {
                if (value && searchBox == null)
                {
                    searchBox = new TextBox { Dock = DockStyle.Top };
                    searchBox.TextChanged += (s, e) => Search(0);
                    searchBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Search(shown.IndexOf(currentRow) + 1); };
                    Controls.Add(searchBox);
                }
                if (searchBox != null) { searchBox.Visible = value; searchBox.Tag = value ? (object)true : null; }
            }
        }

        /// <summary>
        /// A match here is only made current and scrolled into view, and no text is highlighted.
        /// Telerik's search row highlights the matching text in the cells it finds.
        /// </summary>
        void Search(int from)
        {
            string text = searchBox.Text.Trim();
            if (text.Length == 0) return;
            var found = Enumerable.Range(0, shown.Count).Select(i => (from + i) % shown.Count).Where(i => !(shown[i] is GridViewGroupRowInfo) && view.Columns.Cast<DataGridViewColumn>()
                .Any(c => c.Visible && view.Rows[i].Cells[c.Index].FormattedValue?.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)).DefaultIfEmpty(-1).First();
            if (found >= 0) { CurrentRow = shown[found]; EnsureVisible(shown[found]); }
        }
        public bool CloseEditorWhenValidationFails { get; set; } = true;
        public IInputEditor ActiveEditor => view.IsCurrentCellInEditMode ? activeEditor : null;
        public bool IsInEditMode => view.IsCurrentCellInEditMode;
        public bool BeginEdit() => view.BeginEdit(true);
        public bool EndEdit() => !view.IsCurrentCellInEditMode || view.EndEdit();
        public bool CancelEdit() => view.CancelEdit();
        internal void OnGroupSummaryEvaluate(GroupSummaryEvaluationEventArgs e) => GroupSummaryEvaluate?.Invoke(this, e);

        public void BeginUpdate() => MasterTemplate.BeginUpdate();
        public void EndUpdate() => MasterTemplate.EndUpdate();
        /// <summary>
        /// notify is ignored in this stub, so this call does the same as EndUpdate(). Telerik's
        /// grid refreshes the view on ending the update only when notify is true.
        /// </summary>
        public void EndUpdate(bool notify) => MasterTemplate.EndUpdate();
        public override void Refresh() { MasterTemplate.Refresh(); base.Refresh(); }
        public void ClearSelection() { syncing = true; view.ClearSelection(); syncing = false; SelectionChanged?.Invoke(this, EventArgs.Empty); }
        public void BestFitColumns() => view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        /// <summary>
        /// The mode is ignored in this stub, and columns are always fitted to all their cells.
        /// Telerik fits them by the mode given, such as displayed cells only or header cells only.
        /// </summary>
        public void BestFitColumns(BestFitColumnMode mode) => BestFitColumns();
        internal void BestFit(GridViewColumn column) { var c = DgvColumn(column); if (c != null) view.AutoResizeColumn(c.Index); }

        public GridViewRowInfo CurrentRow
        {
            get => currentRow;
            // The row made current is selected, and that change raises SelectionChanged, as with Telerik's grid.
            set { var selected = SelectedRows; clearedFor = value == null ? DataSource : new object(); SetCurrent(value, false); if (!selected.SequenceEqual(SelectedRows)) SelectionChanged?.Invoke(this, EventArgs.Empty); }
        }

        public GridViewDataColumn CurrentColumn
        {
            get => view.CurrentCell == null ? null : ColumnAt(view.CurrentCell.ColumnIndex);
            set { var c = DgvColumn(value); int row = shown.IndexOf(currentRow); if (c != null && row >= 0) view.CurrentCell = view[c.Index, row]; }
        }

        /// <summary>
        /// Each read makes a new cell element with a new row element, not the element the
        /// formatting events style, so a colour or text set on it is never shown. Telerik's
        /// CurrentCell is the displayed cell element itself.
        /// </summary>
        public GridDataCellElement CurrentCell
            => currentRow == null || CurrentColumn == null ? null : new GridDataCellElement(CurrentColumn, new GridDataRowElement(currentRow));

        public IReadOnlyList<GridViewRowInfo> SelectedRows
        {
            get
            {
                var indexes = view.SelectionMode == DataGridViewSelectionMode.FullRowSelect
                    ? view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
                    : view.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex);
                return indexes.Distinct().OrderBy(i => i).Select(RowAt).Where(r => r != null).ToList();
            }
        }

        public IReadOnlyList<GridViewCellInfo> SelectedCells
            => view.SelectedCells.Cast<DataGridViewCell>().Where(c => RowAt(c.RowIndex) != null && ColumnAt(c.ColumnIndex) != null)
                .Select(c => RowAt(c.RowIndex).Cells[ColumnAt(c.ColumnIndex).Index]).ToList();

        internal GridViewRowInfo RowAt(int index) => index >= 0 && index < shown.Count ? shown[index] : null;
        internal GridViewDataColumn ColumnAt(int index) => index >= 0 && index < view.Columns.Count ? view.Columns[index].Tag as GridViewDataColumn : null;
        DataGridViewColumn DgvColumn(GridViewColumn column) => view.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);

        internal bool IsRowSelected(GridViewRowInfo row)
        {
            int index = shown.IndexOf(row);
            return index >= 0 && (view.Rows[index].Selected || view.Rows[index].Cells.Cast<DataGridViewCell>().Any(c => c.Selected));
        }

        internal void SelectRow(GridViewRowInfo row, bool selected)
        {
            int index = shown.IndexOf(row);
            if (index < 0) return;
            var args = new GridViewSelectionCancelEventArgs(new[] { row });
            SelectionChanging?.Invoke(this, args);
            if (args.Cancel) return;
            // One row selected at a time without MultiSelect, as Telerik's grid: the others are let go first.
            if (selected && !MultiSelect && SelectedRows.Any(r => r != row)) { syncing = true; view.ClearSelection(); syncing = false; }
            ShowSelected(index, selected);
        }

        void ShowSelected(int index, bool selected)
        {
            if (view.SelectionMode == DataGridViewSelectionMode.FullRowSelect) view.Rows[index].Selected = selected;
            else foreach (DataGridViewCell cell in view.Rows[index].Cells) cell.Selected = selected;
        }

        internal void EnsureVisible(GridViewRowInfo row)
        {
            int index = shown.IndexOf(row);
            if (index >= 0 && index < view.RowCount) view.FirstDisplayedScrollingRowIndex = index;
        }

        /// <summary>Makes a row current; CurrentRowChanging may keep the old one.</summary>
        void SetCurrent(GridViewRowInfo row, bool fromView)
        {
            refused = null;
            if (row == currentRow) return;
            var changing = new CurrentRowChangingEventArgs(currentRow, row);
            CurrentRowChanging?.Invoke(this, changing);
            // A row the user picks is selected too: Telerik's grid asks SelectionChanging first, which may keep the old one.
            if (fromView && row != null && !changing.Cancel && SelectionChanging != null)
            {
                var selecting = new GridViewSelectionCancelEventArgs(new[] { row });
                SelectionChanging(this, selecting);
                changing.Cancel = selecting.Cancel;
            }
            if (changing.Cancel) { if (fromView) { refused = row; ShowCurrent(); } return; }
            var old = currentRow;
            currentRow = row;
            if (!fromView) ShowCurrent();
            CurrentRowChanged?.Invoke(this, new CurrentRowChangedEventArgs(old, row));
        }

        void ShowCurrent()
        {
            int index = shown.IndexOf(currentRow);
            var column = view.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            syncing = true;
            try
            {
                if (index < 0 || column == null) view.CurrentCell = null;
                else if (view.CurrentCell == null || view.CurrentCell.RowIndex != index) view.CurrentCell = view[view.CurrentCell?.ColumnIndex ?? column.Index, index];
            }
            catch (Exception e) when (e is InvalidOperationException || e is ArgumentException) { }
            finally { syncing = false; }
        }

        internal int? CustomCompare(GridViewRowInfo a, GridViewRowInfo b)
        {
            if (CustomSorting == null) return null;
            var args = new GridViewCustomSortingEventArgs(MasterTemplate, a, b);
            CustomSorting(this, args);
            return args.Handled ? args.SortResult : (int?)null;
        }

        internal bool? CustomFilter(GridViewRowInfo row)
        {
            if (CustomFiltering == null) return null;
            var args = new GridViewCustomFilteringEventArgs(MasterTemplate, row);
            CustomFiltering(this, args);
            return args.Handled ? args.Visible : (bool?)null;
        }

        internal void OnDataBindingComplete() => DataBindingComplete?.Invoke(this, new GridViewBindingCompleteEventArgs(ListChangedType.Reset));
        internal void OnUserAddedRow(GridViewRowInfo row) => UserAddedRow?.Invoke(this, new GridViewRowEventArgs(row));

        /// <summary>
        /// A value typed in the new row makes a row of Rows (of a bound grid: a new item added to its list). The view's new
        /// row, still being edited, shows it; the view adds its next new row itself.
        /// </summary>
        void AddUserRow(GridViewDataColumn column, object value)
        {
            var row = new GridViewDataRowInfo(MasterTemplate);
            var list = MasterTemplate.IsBound ? ListBinding.List(DataSource, DataMember) : null;
            if (list != null) row.DataBoundItem = Activator.CreateInstance(ListBindingHelper.GetListItemType(list));
            row.SetValue(column, value);
            addingUserRow = true;
            try
            {
                list?.Add(row.DataBoundItem);
                if (list is IBindingList) OnUserAddedRow(Rows.First(r => r.DataBoundItem == row.DataBoundItem));
                else Rows.Add(row);
            }
            finally { addingUserRow = false; }
        }
        bool addingUserRow;

        internal void OnTemplateChanged()
        {
            var t = MasterTemplate;
            view.ReadOnly = t.ReadOnly || !t.AllowEditRow;
            view.AllowUserToAddRows = t.AllowAddNewRow && !view.ReadOnly;
            view.MultiSelect = t.MultiSelect;
            view.SelectionMode = t.SelectionMode == GridViewSelectionMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            view.ColumnHeadersVisible = t.ShowColumnHeaders;
            view.RowHeadersVisible = t.ShowRowHeaderColumn;
            view.AllowUserToOrderColumns = t.AllowColumnReorder;
            view.AllowUserToResizeColumns = t.AllowColumnResize;
            view.AllowUserToResizeRows = t.AllowRowResize;
            view.AutoSizeColumnsMode = t.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            bool h = t.HorizontalScrollState != ScrollState.AlwaysHide, v = t.VerticalScrollState != ScrollState.AlwaysHide;
            view.ScrollBars = h && v ? ScrollBars.Both : h ? ScrollBars.Horizontal : v ? ScrollBars.Vertical : ScrollBars.None;
            view.AlternatingRowsDefaultCellStyle.BackColor = t.EnableAlternatingRowColor ? Color.FromArgb(241, 245, 250) : Color.Empty;
        }

        /// <summary>Makes the DataGridView's columns again from the template's visible columns.</summary>
        internal void OnColumnsChanged()
        {
            syncing = true;
            try
            {
                view.Columns.Clear();
                foreach (var column in Columns.Where(c => c.IsVisible && (MasterTemplate.ShowGroupedColumns || !c.IsGrouped)))
                {
                    DataGridViewColumn c = column is GridViewCheckBoxColumn ? new DataGridViewCheckBoxColumn()
                        : column is GridViewImageColumn image ? new DataGridViewImageColumn { ImageLayout = image.ImageLayout == ImageLayout.Stretch ? DataGridViewImageCellLayout.Stretch : image.ImageLayout == ImageLayout.Zoom ? DataGridViewImageCellLayout.Zoom : DataGridViewImageCellLayout.Normal }
                        : column is GridViewCommandColumn ? new DataGridViewButtonColumn()
                        : column is GridViewComboBoxColumn combo ? new DataGridViewComboBoxColumn { DataSource = string.IsNullOrEmpty(combo.DisplayMember) ? null : ListBinding.List(combo.DataSource), DisplayMember = combo.DisplayMember, ValueMember = combo.ValueMember, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing }
                        : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    // Plain values (a set of names, a list of values) are the list's items: Mono's combo cell selects a row's value only
                    // among items it holds (given a data source, its list showed the first value, stored once the list was left).
                    if (c is DataGridViewComboBoxColumn box && box.DataSource == null && column is GridViewComboBoxColumn { DataSource: System.Collections.IEnumerable values }) box.Items.AddRange(values.Cast<object>().ToArray());
                    c.Tag = column;
                    c.Name = column.Name;
                    if (!(c is DataGridViewImageColumn) && !(c is DataGridViewCheckBoxColumn) && column.DataType != null && column.DataType != typeof(object))
                        c.ValueType = Nullable.GetUnderlyingType(column.DataType) ?? column.DataType;
                    c.HeaderText = column.HeaderText;
                    c.MinimumWidth = Math.Max(2, column.MinWidth);
                    c.Width = Math.Max(c.MinimumWidth, column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width);
                    c.ReadOnly = column.ReadOnly || column is GridViewImageColumn || column is GridViewCommandColumn;
                    c.SortMode = DataGridViewColumnSortMode.Programmatic;
                    c.HeaderCell.Style.Alignment = Align(column.HeaderTextAlignment);
                    c.DefaultCellStyle.Alignment = Align(column.TextAlignment);
                    c.DefaultCellStyle.WrapMode = column.WrapText ? DataGridViewTriState.True : DataGridViewTriState.False;
                    c.HeaderCell.SortGlyphDirection = column.SortOrder == RadSortOrder.Ascending ? SortOrder.Ascending : column.SortOrder == RadSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                    view.Columns.Add(c);
                }
                // A header of two lines ("Qty\r\nRecvd") is shown whole, as the header row grows to hold it.
                var lines = view.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText.Split('\n').Length).DefaultIfEmpty(1).Max();
                if (lines > 1 && view.ColumnHeadersHeightSizeMode != DataGridViewColumnHeadersHeightSizeMode.DisableResizing)
                    view.ColumnHeadersHeight = Math.Max(view.ColumnHeadersHeight, lines * view.Font.Height + 8);
            }
            finally { syncing = false; }
            if (MasterTemplate.IsBound || Rows.Count > 0) MasterTemplate.Refresh();
            ShowCurrent();
        }

        internal void OnColumnChanged(GridViewColumn column, string property)
        {
            if (syncing) return;
            var c = DgvColumn(column);
            if (property == nameof(GridViewColumn.Width) && c != null) c.Width = Math.Max(c.MinimumWidth, column.Width);
            else if (property == nameof(GridViewColumn.HeaderText) && c != null) c.HeaderText = column.HeaderText;
            else if (property == nameof(GridViewColumn.ReadOnly) && c != null) c.ReadOnly = column.ReadOnly;
            else if (property == nameof(GridViewColumn.IsVisible) || property == nameof(GridViewColumn.Name)) OnColumnsChanged();
            else view.Invalidate();
        }

        internal void OnColumnsRepaint(GridViewColumn[] columns)
        {
            if (columns == null) { view.Invalidate(); return; }  // Refresh(null): every column
            foreach (var column in columns)
            {
                var c = DgvColumn(column);
                if (c != null) view.InvalidateColumn(c.Index);
            }
        }

        internal void OnRowChanged(GridViewRowInfo row)
        {
            int index = shown.IndexOf(row);
            if (index < 0) return;
            if (row.Height > 0) view.Rows[index].Height = Math.Max(row.Height, row.MinHeight);
            // Height -1 is Telerik's default height: a row shrunk before (Cycle Fill's received order) grows back.
            else view.Rows[index].Height = Math.Max(view.RowTemplate.Height, row.MinHeight);
            view.InvalidateRow(index);
        }

        /// <summary>
        /// Shows the template's child rows again; the current row stays if it is still shown. Other rows selected so
        /// (bound data's first row) raise SelectionChanged, as Telerik's grid does.
        /// </summary>
        internal void OnRowsChanged(bool rebuilt)
        {
            var selected = SelectedRows.Select(r => r.DataBoundItem ?? r).ToList();
            var list = new List<GridViewRowInfo>();
            Flatten(MasterTemplate.ChildRowList, list);
            syncing = true;
            try
            {
                shown = list;
                foreach (var key in cells.Keys.Where(k => !list.Contains(k.Item1)).ToList()) cells.Remove(key);
                foreach (var key in rowElements.Keys.Where(k => !list.Contains(k)).ToList()) rowElements.Remove(key);
                foreach (var key in expanders.Keys.Where(k => !list.Contains(k)).ToList()) expanders.Remove(key);
                foreach (var key in groupCells.Keys.Where(k => !list.OfType<GridViewGroupRowInfo>().Any(g => g.Key == k)).ToList()) groupCells.Remove(key);
                // With its columns cleared (to be added again) the view takes no rows: they are shown when columns come back.
                if (view.ColumnCount == 0) return;
                if (view.RowCount != list.Count + (view.AllowUserToAddRows && !addingUserRow ? 1 : 0))
                {
                    try { view.CurrentCell = null; } catch (Exception e) when (e is InvalidOperationException || e is ArgumentException) { }
                    view.Rows.Clear();
                    view.RowCount = list.Count + (view.AllowUserToAddRows ? 1 : 0);
                }
                for (int i = 0; i < list.Count; i++)
                    if (list[i].Height > 0 || list[i].MinHeight > 0) view.Rows[i].Height = Math.Max(Math.Max(list[i].Height, list[i].MinHeight), 2);
                    // AutoSizeRows grows a row to its cells' lines, as Telerik's grid does (Mono's own sizing leaves it one line short).
                    else if (AutoSizeRows) view.Rows[i].Height = view.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => TextRenderer.MeasureText(c.FormattedValue as string ?? "", c.InheritedStyle.Font).Height + 6).Concat(new[] { view.RowTemplate.Height }).Max();
                view.Invalidate();
            }
            finally { syncing = false; }
            // A current row the code cleared stays cleared (an update or sort keeps it so) until other data is bound.
            // Otherwise the bound data's first row is current (its list's position 0, as Telerik's grid), not the top row as sorted.
            var current = currentRow != null && list.Contains(currentRow) ? currentRow : currentRow == null && clearedFor == DataSource ? null
                : Rows.FirstOrDefault(list.Contains) ?? list.FirstOrDefault(r => !(r is GridViewGroupRowInfo)) ?? list.FirstOrDefault();
            if (current != currentRow) SetCurrent(current, false);
            else ShowCurrent();
            if (!selected.SequenceEqual(SelectedRows.Select(r => r.DataBoundItem ?? r))) SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Under an expanded row of a template that relations take as parent: each child template's header row, then its rows related to the row.</summary>
        void Flatten(IEnumerable<GridViewRowInfo> rows, List<GridViewRowInfo> into)
        {
            foreach (var row in rows)
            {
                into.Add(row);
                if (row is GridViewGroupRowInfo group && group.IsExpanded) Flatten(group.ChildRowList, into);
                else if (row.IsExpanded)
                    foreach (var relation in Relations.Where(r => r.ParentTemplate == row.ViewTemplate && r.ChildTemplate != null))
                    {
                        into.Add(new GridViewTableHeaderRowInfo(relation.ChildTemplate) { Parent = row });
                        into.AddRange(relation.ChildRowsOf(row));
                    }
            }
        }

        void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var row = RowAt(e.RowIndex);
            var column = ColumnAt(e.ColumnIndex);
            if (row == null || column == null || row is GridViewGroupRowInfo || row.ViewTemplate != MasterTemplate) return;
            e.Value = row.GetValue(column);
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var row = RowAt(e.RowIndex);
            if (row is GridViewGroupRowInfo || row != null && row.ViewTemplate != MasterTemplate || FormattedCell(e.RowIndex, e.ColumnIndex) is GridCheckBoxCellElement check && !check.Children[0].Enabled) { e.Cancel = true; return; }
            var args = new GridViewCellCancelEventArgs(row, ColumnAt(e.ColumnIndex));
            CellBeginEdit?.Invoke(this, args);
            e.Cancel = args.Cancel;
            if (e.Cancel) return;
            var column = ColumnAt(e.ColumnIndex);
            var type = column is GridViewComboBoxColumn ? typeof(RadDropDownListEditor) : column is GridViewDecimalColumn ? typeof(GridSpinEditor)
                : column is GridViewDateTimeColumn ? typeof(RadDateTimeEditor) : typeof(RadTextBoxEditor);
            var required = new EditorRequiredEventArgs(type);
            EditorRequired?.Invoke(this, required);
            activeEditor = required.Editor as BaseGridEditor ?? (BaseGridEditor)Activator.CreateInstance(required.EditorType != null && typeof(BaseGridEditor).IsAssignableFrom(required.EditorType) ? required.EditorType : type);
            activeEditor.View = view;
        }

        /// <summary>
        /// Each shown cell passes RowFormatting, CellFormatting and ViewCellFormatting; what the
        /// handlers set on the row and cell elements becomes the cell's style and text.
        /// </summary>
        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var row = RowAt(e.RowIndex);
            var column = ColumnAt(e.ColumnIndex);
            if (row == null || column == null) return;
            // Group rows are formatted here without raising ViewCellFormatting, unlike Telerik's
            // grid, which passes group cells through ViewCellFormatting too.
            if (row is GridViewGroupRowInfo)
            {
                e.Value = column is GridViewCheckBoxColumn ? (object)false : column is GridViewImageColumn ? null : "";
                e.CellStyle.BackColor = SystemColors.ControlLight;
                e.FormattingApplied = true;
                return;
            }
            // Rows of a child template raise no CellFormatting or ViewCellFormatting in this stub,
            // whereas Telerik's grid raises them for the cells of child views as well.
            if (row.ViewTemplate != MasterTemplate) { FormatChildViewCell(row, e); return; }
            var cell = CellElement(row, column);
            var rowElement = (GridDataRowElement)cell.RowElement;
            cell.Value = e.Value;
            if (cell.GetType() == typeof(GridDataCellElement))
                cell.Text = column is GridViewCommandColumn command && command.UseDefaultText ? command.DefaultText : column.Format(e.Value);
            else cell.SetContent();
            foreach (var condition in Columns.SelectMany(c => c.ConditionalFormattingObjectList.Where(f => (f.ApplyToRow || c == column) && f.Matches(row.GetValue(c))).Select(f => (c, f))))
            {
                var f = condition.f;
                Color back = f.ApplyToRow ? f.RowBackColor : f.CellBackColor, fore = f.ApplyToRow ? f.RowForeColor : f.CellForeColor;
                if (!back.IsEmpty) e.CellStyle.BackColor = back;
                if (!fore.IsEmpty) e.CellStyle.ForeColor = fore;
                var font = f.ApplyToRow ? f.RowFont : f.CellFont;
                if (font != null) e.CellStyle.Font = font;
            }
            RowFormatting?.Invoke(this, new RowFormattingEventArgs(rowElement));
            var args = new CellFormattingEventArgs(cell);
            CellFormatting?.Invoke(this, args);
            ViewCellFormatting?.Invoke(this, args);

            foreach (var element in new LightVisualElement[] { rowElement, cell })
            {
                if (!element.BackColor.IsEmpty && (element.DrawFill || !element.HasLocal(nameof(LightVisualElement.DrawFill)))) { e.CellStyle.BackColor = element.BackColor; }
                if (!element.ForeColor.IsEmpty) e.CellStyle.ForeColor = element.ForeColor;
                if (element.HasLocal(nameof(VisualElement.Font))) e.CellStyle.Font = element.Font;
            }
            // A colour of its own shows on the selected row too, as Telerik's does; plain text keeps the selection's.
            if (e.CellStyle.ForeColor.ToArgb() != view.DefaultCellStyle.ForeColor.ToArgb()) e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            e.CellStyle.Alignment = Align(cell.HasLocal(nameof(cell.TextAlignment)) ? cell.TextAlignment : column.TextAlignment);
            // Mono's image cell draws its red cross for no image, where Telerik draws nothing.
            if (column is GridViewImageColumn) e.Value = cell.Image ?? e.Value as Image ?? NoImage;
            else if (column is GridViewCheckBoxColumn) e.Value = e.Value is bool b ? b : (object)false;
            else if (column is GridViewComboBoxColumn && !view.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode) { }
            else { e.Value = cell.DrawText ? cell.Text : ""; e.FormattingApplied = true; }
        }

        /// <summary>
        /// A row of a child template, under its expanded parent row, shows the child template's visible columns in order in the grid's
        /// text columns; the child template's header row shows their header texts.
        /// </summary>
        void FormatChildViewCell(GridViewRowInfo row, DataGridViewCellFormattingEventArgs e)
        {
            var shownColumn = view.Columns[e.ColumnIndex];
            int at = view.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && c is DataGridViewTextBoxColumn).OrderBy(c => c.DisplayIndex).ToList().IndexOf(shownColumn);
            var columns = row.ViewTemplate.Columns.Where(c => c.IsVisible).ToList();
            var column = at >= 0 && at < columns.Count ? columns[at] : null;
            e.Value = shownColumn is DataGridViewImageColumn ? NoImage : shownColumn is DataGridViewCheckBoxColumn ? (object)false
                : column == null ? "" : row is GridViewTableHeaderRowInfo ? column.HeaderText : column.Format(row.GetValue(column));
            if (row is GridViewTableHeaderRowInfo) e.CellStyle.BackColor = SystemColors.Control;
            e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            e.FormattingApplied = true;
        }

        /// <summary>The element of a shown cell; it lives as long as its row is shown, as the grid's reused elements do.</summary>
        GridDataCellElement CellElement(GridViewRowInfo row, GridViewDataColumn column)
        {
            if (cells.TryGetValue((row, column), out var cell)) return cell;
            if (!rowElements.TryGetValue(row, out var rowElement))
                rowElements[row] = rowElement = new GridDataRowElement(row) { TableElement = TableElement };
            return cells[(row, column)] = CreateCellElement(column, rowElement);
        }

        GridDataCellElement FormattedCell(int rowIndex, int columnIndex)
            => RowAt(rowIndex) is GridViewRowInfo row && ColumnAt(columnIndex) is GridViewDataColumn column && cells.TryGetValue((row, column), out var cell) ? cell : null;

        RadElement ElementAt(Point location)
        {
            var hit = view.HitTest(location.X, location.Y);
            var cell = FormattedCell(hit.RowIndex, hit.ColumnIndex);
            if (cell == null) return null;
            var bounds = view.GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false);
            return ElementPainter.HitTest(cell, new Point(location.X - bounds.X, location.Y - bounds.Y)) ?? cell;
        }

        void OnCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            var cell = FormattedCell(e.RowIndex, e.ColumnIndex);
            Hover(cell == null ? null : ElementPainter.HitTest(cell, e.Location), e.RowIndex, e.ColumnIndex);
            hovered?.RaiseMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            // Telerik hands the cell element under the pointer.
            if (cell != null) CellMouseMove?.Invoke(cell, new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        void Hover(RadElement element, int rowIndex, int columnIndex)
        {
            if (element == hovered) return;
            hovered?.RaiseMouseLeave();
            hovered = element;
            hovered?.RaiseMouseEnter();
            if (rowIndex >= 0 && columnIndex >= 0) view.InvalidateCell(columnIndex, rowIndex);
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var cell = FormattedCell(e.RowIndex, e.ColumnIndex);
            if (cell == null || e.Button != MouseButtons.Left) return;
            for (var element = ElementPainter.HitTest(cell, e.Location) ?? cell; element != null; element = element == cell ? null : element.Parent)
                // Clicked once Mono's grid is done with the click: an item that takes its own row off the list would leave the
                // grid finishing the click on a row that is gone.
                if (element is RadItem item) { view.BeginInvoke(new Action(() => { item.PerformClick(); if (e.RowIndex < view.RowCount) view.InvalidateCell(e.ColumnIndex, e.RowIndex); })); break; }
        }

        void OnViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || view.IsCurrentCellInEditMode || !MasterTemplate.AllowDeleteRow || MasterTemplate.ReadOnly) return;
            var rows = SelectedRows.Where(r => !(r is GridViewGroupRowInfo)).ToArray();
            if (rows.Length == 0) return;
            var args = new GridViewRowCancelEventArgs(rows);
            UserDeletingRow?.Invoke(this, args);
            if (args.Cancel) return;
            foreach (var row in rows) Rows.Remove(row);
            UserDeletedRow?.Invoke(this, new GridViewRowEventArgs(rows));
            e.Handled = true;
        }

        /// <summary>A column may name its own cell element type, made for the cell the way the grid would.</summary>
        GridDataCellElement CreateCellElement(GridViewDataColumn column, GridRowElement row)
        {
            var type = column.GetCellType(row.RowInfo);
            GridDataCellElement cell = null;
            if (CreateCell != null)
            {
                var args = new GridViewCreateCellEventArgs(row, column, type);
                CreateCell(this, args);
                cell = args.CellElement as GridDataCellElement;
            }
            if (cell == null && type != null && type != typeof(GridDataCellElement) && typeof(GridDataCellElement).IsAssignableFrom(type))
                try { cell = (GridDataCellElement)Activator.CreateInstance(type, column, row); }
                catch (MissingMethodException) { }
            return cell ?? new GridDataCellElement(column, row);
        }

        /// <summary>
        /// A group row shows, across the whole row, its header cell (made once for the group; CreateCell may give its own, as
        /// Telerik asks for each group header; a group made again keeps it): the cell's check boxes after the expand sign,
        /// then the header text.
        /// </summary>
        void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!(RowAt(e.RowIndex) is GridViewGroupRowInfo group)) return;
            int left = view.RowHeadersVisible ? view.RowHeadersWidth : 0;
            var bounds = new Rectangle(left, e.RowBounds.Y, e.RowBounds.Width - left, e.RowBounds.Height - 1);
            using (var back = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(back, bounds);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                var sign = new string(' ', 2 * (group.HierarchyLevel - 1)) + (group.IsExpanded ? "- " : "+ ");
                var cell = GroupCell(group);
                int x = TextRenderer.MeasureText(e.Graphics, sign, bold, bounds.Size).Width;
                foreach (var check in cell.Children.OfType<RadToggleButtonElement>().Where(c => c.IsVisible))
                {
                    check.Arrange(new RectangleF(x, (bounds.Height - 13) / 2, 13, 13));
                    ControlPaint.DrawCheckBox(e.Graphics, new Rectangle(bounds.X + x, bounds.Y + check.Bounds.Y, 13, 13), check.ToggleState == Enumerations.ToggleState.On ? ButtonState.Checked : ButtonState.Normal);
                    x += 17;
                }
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                TextRenderer.DrawText(e.Graphics, sign, bold, bounds, SystemColors.ControlText, flags);
                TextRenderer.DrawText(e.Graphics, group.HeaderText, bold, new Rectangle(bounds.X + x, bounds.Y, bounds.Width - x, bounds.Height), SystemColors.ControlText, flags);
            }
        }

        GridCellElement GroupCell(GridViewGroupRowInfo group)
        {
            if (groupCells.TryGetValue(group.Key, out var cell)) return cell;
            var row = new GridRowElement(group) { TableElement = TableElement };
            var args = new GridViewCreateCellEventArgs(row, null, typeof(GridGroupContentCellElement));
            CreateCell?.Invoke(this, args);
            return groupCells[group.Key] = args.CellElement ?? new GridGroupContentCellElement(null, row);
        }

        /// <summary>The check box of a group row's header cell under the mouse, as the row last drew it.</summary>
        RadElement GroupElementAt(DataGridViewCellMouseEventArgs e)
        {
            if (!(RowAt(e.RowIndex) is GridViewGroupRowInfo group) || !groupCells.TryGetValue(group.Key, out var cell) || e.ColumnIndex < 0) return null;
            var at = view.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            var row = view.GetRowDisplayRectangle(e.RowIndex, false);
            var point = new Point(at.X + e.X - (view.RowHeadersVisible ? view.RowHeadersWidth : 0), at.Y + e.Y - row.Y);
            return cell.Children.OfType<RadToggleButtonElement>().FirstOrDefault(c => c.IsVisible && c.Bounds.Contains(point));
        }

        /// <summary>
        /// A data row of a template that relations take as parent has an expander cell, in its row header, formatted (ViewCellFormatting)
        /// each time it is drawn: its sign, unless the formatting hides it, is a '+' box, '-' while the row is expanded.
        /// </summary>
        void PaintExpander(DataGridViewCellPaintingEventArgs e)
        {
            var row = RowAt(e.RowIndex);
            if (row == null || row is GridViewGroupRowInfo || row.ViewTemplate != MasterTemplate || !Relations.Any(r => r.ParentTemplate == MasterTemplate)) return;
            if (!expanders.TryGetValue(row, out var cell))
            {
                if (!rowElements.TryGetValue(row, out var rowElement))
                    rowElements[row] = rowElement = new GridDataRowElement(row) { TableElement = TableElement };
                expanders[row] = cell = new GridGroupExpanderCellElement(hierarchyColumn, rowElement);
            }
            ViewCellFormatting?.Invoke(this, new CellFormattingEventArgs(cell));
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            e.Handled = true;
            if (!cell.Expander.IsVisible) return;
            var box = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - 9) / 2, e.CellBounds.Y + (e.CellBounds.Height - 9) / 2, 8, 8);
            e.Graphics.FillRectangle(SystemBrushes.Window, box);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
            e.Graphics.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
            if (!row.IsExpanded) e.Graphics.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
        }

        /// <summary>A click on a row's shown expander expands or collapses the row (Mono raises no RowHeaderMouseClick).</summary>
        void OnExpanderClick(object sender, MouseEventArgs e)
        {
            var hit = view.HitTest(e.X, e.Y);
            var row = hit.Type == DataGridViewHitTestType.RowHeader ? RowAt(hit.RowIndex) : null;
            if (row != null && e.Button == MouseButtons.Left && expanders.TryGetValue(row, out var cell) && cell.Expander.IsVisible) row.IsExpanded = !row.IsExpanded;
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 && e.RowIndex >= 0) { PaintExpander(e); return; }
            var cell = FormattedCell(e.RowIndex, e.ColumnIndex);
            if (cell == null) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            e.Handled = true;
            var g = e.Graphics;
            var state = g.Save();
            g.SetClip(e.CellBounds);
            g.TranslateTransform(e.CellBounds.X, e.CellBounds.Y);
            cell.Location = e.CellBounds.Location;
            if (cell.Children.Count > 0)
            {
                cell.Measure(e.CellBounds.Size);
                cell.Arrange(new RectangleF(0, 0, e.CellBounds.Width, e.CellBounds.Height));
            }
            cell.Size = e.CellBounds.Size;
            if (cell.Image != null && !(cell.ColumnInfo is GridViewImageColumn))
            {
                var image = cell.Image;
                var at = ElementPainter.Place(image.Size, new Rectangle(Point.Empty, e.CellBounds.Size), cell.ImageAlignment);
                g.DrawImage(image, new Rectangle(at, image.Size));
            }
            ElementPainter.PaintChildren(g, cell);
            var style = (cell.ForeColor, cell.BackColor, cell.Font);
            if (EnableCustomDrawing) CellPaint?.Invoke(this, new GridViewCellPaintEventArgs(cell, g));
            g.Restore(state);
            // A colour or font the handler gives the cell as it paints shows at once, as Telerik's element repaints on its change.
            if ((cell.ForeColor, cell.BackColor, cell.Font) != style) view.InvalidateCell(e.ColumnIndex, e.RowIndex);
        }

        void OnCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            var cell = FormattedCell(e.RowIndex, e.ColumnIndex);
            if (cell == null) return;
            var args = new ToolTipTextNeededEventArgs(null, (hovered as RadItem)?.ToolTipText ?? cell.ToolTipText);
            ToolTipTextNeeded?.Invoke(cell, args);
            e.ToolTipText = args.ToolTipText ?? "";
        }

        void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column is GridViewCheckBoxColumn check && check.EnableHeaderCheckBox && e.Button == MouseButtons.Left)
            {
                var rows = shown.Where(r => !(r is GridViewGroupRowInfo)).ToList();
                bool on = !rows.All(r => r.GetValue(check) is bool b && b);
                foreach (var row in rows) row.SetValue(check, on);
                HeaderCellToggleStateChanged?.Invoke(this, new GridViewHeaderCellEventArgs(MasterTemplate.TableHeaderRow, check, on ? Enumerations.ToggleState.On : Enumerations.ToggleState.Off));
                return;
            }
            if (column == null || !MasterTemplate.EnableSorting || !column.AllowSort || e.Button != MouseButtons.Left) return;
            var existing = SortDescriptors[column.Name];
            var direction = existing == null ? ListSortDirection.Ascending : existing.Direction == ListSortDirection.Ascending ? ListSortDirection.Descending : (ListSortDirection?)null;
            MasterTemplate.BeginUpdate();
            if (!MasterTemplate.AllowMultiColumnSorting || (ModifierKeys & Keys.Shift) == 0) SortDescriptors.Clear();
            else SortDescriptors.Remove(column.Name);
            if (direction.HasValue) SortDescriptors.Add(column.Name, direction.Value);
            MasterTemplate.EndUpdate();
            foreach (DataGridViewColumn c in view.Columns)
                c.HeaderCell.SortGlyphDirection = c.Tag is GridViewColumn gc ? (gc.SortOrder == RadSortOrder.Ascending ? SortOrder.Ascending : gc.SortOrder == RadSortOrder.Descending ? SortOrder.Descending : SortOrder.None) : SortOrder.None;
        }

        /// <summary>A click on a group row's check box makes the row current and ticks or clears it; elsewhere it expands or collapses the group.</summary>
        void OnGroupClick(DataGridViewCellEventArgs e)
        {
            if (!(RowAt(e.RowIndex) is GridViewGroupRowInfo group)) return;
            var hit = pressed.row == group ? pressed.element : null;
            pressed = default;
            if (!(hit is RadToggleButtonElement check)) { group.IsExpanded = !group.IsExpanded; return; }
            SetCurrent(group, false);
            check.ToggleState = check.ToggleState == Enumerations.ToggleState.On ? Enumerations.ToggleState.Off : Enumerations.ToggleState.On;
            view.InvalidateRow(e.RowIndex);
        }

        void OnViewPaint(object sender, PaintEventArgs e)
        {
            if (view.RowCount > 0) return;
            var text = TableElement.Text ?? RadGridLocalizationProvider.CurrentProvider.GetLocalizedString(RadGridStringId.NoDataText);
            var top = view.ColumnHeadersVisible ? view.ColumnHeadersHeight : 0;
            TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(0, top, view.Width, view.Height - top), SystemColors.GrayText,
                ElementBridge.Flags(TableElement.HasLocal(nameof(TableElement.TextAlignment)) ? TableElement.TextAlignment : ContentAlignment.MiddleCenter, true));
        }

        GridViewCellEventArgs CellArgs(int rowIndex, int columnIndex)
        {
            var row = rowIndex < 0 ? MasterTemplate.TableHeaderRow : RowAt(rowIndex);
            var column = ColumnAt(columnIndex);
            // No editor is ever passed, so ActiveEditor is null in every CellClick,
            // CellDoubleClick, CellEndEdit and CommandCellClick of this stub. Telerik's args hand
            // the editor that is open.
            return new GridViewCellEventArgs(row, column, null);
        }

        static DataGridViewContentAlignment Align(ContentAlignment a) => (DataGridViewContentAlignment)(int)a;

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); view.Font = Font; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); view.DefaultCellStyle.ForeColor = ForeColor; }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (BackColor.A == 255) view.BackgroundColor = BackColor; } // a grid takes no see-through background (Mono paints it black)
        public new ContextMenuStrip ContextMenuStrip { get => view.ContextMenuStrip; set => view.ContextMenuStrip = value; }

        internal DataGridView View => view;

        /// <summary>Counts the user's mouse and key input, so a current cell the DataGridView picks by itself is not taken as the user's choice.</summary>
        sealed class GridDataView : DataGridView
        {
            public GridDataView() { DoubleBuffered = true; }
            internal int UserInput;
            protected override void OnMouseDown(MouseEventArgs e) { UserInput++; try { base.OnMouseDown(e); } finally { UserInput--; } }
            protected override void OnKeyDown(KeyEventArgs e) { UserInput++; try { base.OnKeyDown(e); } finally { UserInput--; } }
            protected override bool ProcessDataGridViewKey(KeyEventArgs e) { UserInput++; try { return base.ProcessDataGridViewKey(e); } finally { UserInput--; } }
            protected override bool ProcessDialogKey(Keys keyData) { UserInput++; try { return base.ProcessDialogKey(keyData); } finally { UserInput--; } }
            /// <summary>Mono keeps the scroll of a grid shown too low for its rows (the current row scrolled in) when it grows to hold them all, with no scroll bar left to bring the rows above back.</summary>
            protected override void OnResize(EventArgs e)
            {
                if (Rows.GetRowsHeight(DataGridViewElementStates.Visible) <= ClientSize.Height - (ColumnHeadersVisible ? ColumnHeadersHeight : 0) - (HorizontalScrollBar.Visible ? HorizontalScrollBar.Height : 0)) VerticalScrollBar.Value = 0;
                base.OnResize(e);
            }
        }
    }

    public class GridViewInfo
    {
        internal GridViewInfo(GridViewTemplate template, DataGridView view)
        {
            ViewTemplate = template;
            TableHeaderRow = new GridViewTableHeaderRowInfoView(view);
        }

        public GridViewTemplate ViewTemplate { get; }
        public GridViewTableHeaderRowInfoView TableHeaderRow { get; }
    }

    /// <summary>The column header row's height is the DataGridView's header height.</summary>
    public class GridViewTableHeaderRowInfoView
    {
        readonly DataGridView view;
        internal GridViewTableHeaderRowInfoView(DataGridView view) { this.view = view; }
        public int Height
        {
            get => view.ColumnHeadersHeight;
            set { view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; view.ColumnHeadersHeight = Math.Max(4, value); }
        }
        public int MinHeight { get => Height; set { if (Height < value) Height = value; } }
    }

    public class RadGridViewElement : LightVisualElement
    {
        internal RadGridViewElement(GridTableElement table) { TableElement = table; Children.Add(table); Children.Add(GroupPanelElement); }
        public GridTableElement TableElement { get; }
        public LightVisualElement GroupPanelElement { get; } = new LightVisualElement();
    }

    public class GridTableElement : LightVisualElement
    {
        readonly RadGridView grid;
        internal GridTableElement(RadGridView grid) { this.grid = grid; RowScroller = new RowScroller(grid); }

        public new string Text { get => Get<string>(); set { Set(value); grid.View.Invalidate(); } }
        public int RowHeight { get => grid.View.RowTemplate.Height; set { grid.View.RowTemplate.Height = value; grid.MasterTemplate.Refresh(); } }
        public RowScroller RowScroller { get; }
        public RadScrollBarElement VScrollBar => RowScroller.Scrollbar;
        public GridViewTemplate ViewTemplate => grid.MasterTemplate;
        public void BeginUpdate() => grid.BeginUpdate();
        public void EndUpdate() => grid.EndUpdate();
        public void EndUpdate(bool notify) => grid.EndUpdate();
        public void ScrollToRow(GridViewRowInfo row) => row?.EnsureVisible();
        public void ScrollToRow(int rowIndex) { if (rowIndex >= 0 && rowIndex < grid.View.RowCount) grid.View.FirstDisplayedScrollingRowIndex = rowIndex; }
        /// <summary>
        /// Each call makes a new element for any row, shown or not, and the cell formatting never
        /// reads it, so styles set on it don't show. Telerik's gives the row's displayed element,
        /// or null for a row scrolled out of view.
        /// </summary>
        public GridRowElement GetRowElement(GridViewRowInfo row) => row == null ? null : new GridDataRowElement(row) { TableElement = this };
    }

    /// <summary>The vertical scroll position of the grid, in rows.</summary>
    public class RowScroller
    {
        readonly RadGridView grid;
        internal RowScroller(RadGridView grid)
        {
            this.grid = grid;
            Scrollbar = new RadScrollBarElement(() => grid.View.FirstDisplayedScrollingRowIndex, v => { if (v >= 0 && v < grid.View.RowCount) grid.View.FirstDisplayedScrollingRowIndex = v; }, () => grid.View.RowCount);
            grid.View.Scroll += (s, e) => { if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) ScrollerUpdated?.Invoke(this, EventArgs.Empty); };
        }

        public RadScrollBarElement Scrollbar { get; }
        public event EventHandler ScrollerUpdated;
    }

    public class RadScrollBarElement : RadItem
    {
        readonly Func<int> getValue;
        readonly Action<int> setValue;
        readonly Func<int> getMaximum;

        /// <summary>
        /// A scroll bar element made with this constructor keeps no value in this stub: Value stays
        /// 0 and Maximum 100 whatever is set. Telerik's element holds the value given within its
        /// range.
        /// </summary>
        public RadScrollBarElement() : this(() => 0, v => { }, () => 100) { }

        internal RadScrollBarElement(Func<int> getValue, Action<int> setValue, Func<int> getMaximum)
        {
            this.getValue = getValue;
            this.setValue = setValue;
            this.getMaximum = getMaximum;
        }

        public int Value { get => getValue(); set => setValue(value); }
        public int Minimum => 0;
        public int Maximum => getMaximum();
        /// <summary>
        /// LargeChange and SmallChange are only stored in this stub; nothing scrolls by them.
        /// </summary>
        public int LargeChange { get; set; } = 10;
        public int SmallChange { get; set; } = 1;
        public event EventHandler ValueChanged;
        internal void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
    }

    public class GridCellElement : LightVisualElement
    {
        public GridCellElement(GridViewColumn column, GridRowElement row)
        {
            ColumnInfo = column as GridViewDataColumn;
            RowElement = row;
        }

        public GridViewDataColumn ColumnInfo { get; }
        internal override Font InheritedFont => GridControl?.Font ?? base.InheritedFont;
        public GridRowElement RowElement { get; }
        public GridViewRowInfo RowInfo => RowElement?.RowInfo;
        public GridTableElement TableElement => RowElement?.TableElement;
        public RadGridView GridControl => RowInfo?.ViewTemplate?.Owner;
        public GridViewTemplate ViewTemplate => RowInfo?.ViewTemplate;
        public object Value { get; set; }
        public object Data => RowInfo?.DataBoundItem;
        public Point Location { get; internal set; }
        public bool IsCurrent => RowInfo != null && RowInfo.IsCurrent && GridControl?.CurrentColumn == ColumnInfo;
        public bool IsSelected => RowInfo?.IsSelected ?? false;
        public int ColumnIndex => ColumnInfo?.Index ?? -1;
        public bool IsInEditMode => IsCurrent && (GridControl?.IsInEditMode ?? false);

        public virtual bool IsCompatible(GridViewColumn data, object context) => true;
        public virtual void SetContent() => SetContentCore(Value);
        protected virtual void SetContentCore(object value) { }
        public virtual void Initialize(GridViewColumn column, GridRowElement row) { }
        public virtual void Attach(GridViewColumn data, object context) { }
        public virtual void Detach() { }
    }

    public class GridDataCellElement : GridCellElement
    {
        public GridDataCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
    }

    public class GridHeaderCellElement : GridCellElement
    {
        public GridHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
    }

    public class GridGroupContentCellElement : GridCellElement
    {
        public GridGroupContentCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
    }

    /// <summary>A check box column's cell; its one child is the check box, which, disabled, keeps the cell's tick.</summary>
    public class GridCheckBoxCellElement : GridDataCellElement
    {
        public GridCheckBoxCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { Children.Add(new RadElement()); }
    }

    public class GridCommandCellElement : GridDataCellElement
    {
        public GridCommandCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
    }

    public class GridRowElement : LightVisualElement
    {
        public GridRowElement(GridViewRowInfo row) { RowInfo = row; }
        public GridViewRowInfo RowInfo { get; }
        public GridTableElement TableElement { get; internal set; }
        public object Data => RowInfo?.DataBoundItem;
        public bool IsCurrent => RowInfo?.IsCurrent ?? false;
        public bool IsSelected => RowInfo?.IsSelected ?? false;
    }

    public class GridDataRowElement : GridRowElement
    {
        public GridDataRowElement(GridViewRowInfo row) : base(row) { }
    }

    public class CellFormattingEventArgs : EventArgs
    {
        public CellFormattingEventArgs(GridCellElement cellElement) { CellElement = cellElement; }
        public GridCellElement CellElement { get; }
        public GridViewRowInfo Row => CellElement.RowInfo;
        public GridViewDataColumn Column => CellElement.ColumnInfo;
        public int RowIndex => Row?.Index ?? -1;
        public int ColumnIndex => Column?.Index ?? -1;
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class RowFormattingEventArgs : EventArgs
    {
        public RowFormattingEventArgs(GridRowElement rowElement) { RowElement = rowElement; }
        public GridRowElement RowElement { get; }
    }

    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);

    public class GridViewCellPaintEventArgs : EventArgs
    {
        public GridViewCellPaintEventArgs(GridCellElement cell, Graphics graphics) { Cell = cell; Graphics = graphics; }
        public GridCellElement Cell { get; }
        public Graphics Graphics { get; }
    }

    public delegate void GridViewCellPaintEventHandler(object sender, GridViewCellPaintEventArgs e);

    public class CurrentRowChangedEventArgs : EventArgs
    {
        public CurrentRowChangedEventArgs(GridViewRowInfo oldRow, GridViewRowInfo currentRow) { OldRow = oldRow; CurrentRow = currentRow; }
        public GridViewRowInfo OldRow { get; }
        public GridViewRowInfo CurrentRow { get; }
    }

    public delegate void CurrentRowChangedEventHandler(object sender, CurrentRowChangedEventArgs e);

    public class CurrentRowChangingEventArgs : CancelEventArgs
    {
        public CurrentRowChangingEventArgs(GridViewRowInfo currentRow, GridViewRowInfo newRow) { CurrentRow = currentRow; NewRow = newRow; }
        public GridViewRowInfo CurrentRow { get; }
        public GridViewRowInfo NewRow { get; }
    }

    public delegate void CurrentRowChangingEventHandler(object sender, CurrentRowChangingEventArgs e);

    public class GridViewCellEventArgs : EventArgs
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column, Control activeEditor)
        {
            Row = row;
            Column = column as GridViewDataColumn;
            ActiveEditor = activeEditor;
        }

        public GridViewRowInfo Row { get; }
        public GridViewDataColumn Column { get; }
        public Control ActiveEditor { get; }
        public int RowIndex => Row?.Index ?? -1;
        public int ColumnIndex => Column?.Index ?? -1;
        public object Value { get => Row != null && Column != null && !(Row is GridViewGroupRowInfo) && !(Row is GridViewTableHeaderRowInfo) ? Row.GetValue(Column) : null; set { if (Row != null && Column != null) Row.SetValue(Column, value); } }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);
    public delegate void CommandCellClickEventHandler(object sender, GridViewCellEventArgs e);

    public class GridViewCellCancelEventArgs : CancelEventArgs
    {
        public GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewColumn column) { Row = row; Column = column as GridViewDataColumn; }
        public GridViewRowInfo Row { get; }
        public GridViewDataColumn Column { get; }
        public int RowIndex => Row?.Index ?? -1;
        public int ColumnIndex => Column?.Index ?? -1;
    }

    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);

    public class GridViewSelectionCancelEventArgs : CancelEventArgs
    {
        public GridViewSelectionCancelEventArgs(IEnumerable<GridViewRowInfo> rows) { Rows = rows.ToList(); }
        public IReadOnlyList<GridViewRowInfo> Rows { get; }
    }

    public delegate void GridViewSelectionCancelEventHandler(object sender, GridViewSelectionCancelEventArgs e);

    public class GridViewBindingCompleteEventArgs : EventArgs
    {
        public GridViewBindingCompleteEventArgs(ListChangedType listChangedType) { ListChangedType = listChangedType; }
        public ListChangedType ListChangedType { get; }
    }

    public delegate void GridViewBindingCompleteEventHandler(object sender, GridViewBindingCompleteEventArgs e);

    public class GridViewRowEventArgs : EventArgs
    {
        public GridViewRowEventArgs(params GridViewRowInfo[] rows) { Rows = rows; }
        public GridViewRowInfo[] Rows { get; }
        public GridViewRowInfo Row => Rows.FirstOrDefault();
    }

    public delegate void GridViewRowEventHandler(object sender, GridViewRowEventArgs e);

    public class GridViewRowCancelEventArgs : CancelEventArgs
    {
        public GridViewRowCancelEventArgs(params GridViewRowInfo[] rows) { Rows = rows; }
        public GridViewRowInfo[] Rows { get; }
    }

    public delegate void GridViewRowCancelEventHandler(object sender, GridViewRowCancelEventArgs e);
    public delegate void CellMouseMoveEventHandler(object sender, MouseEventArgs e);

    public class GridViewHeaderCellEventArgs : EventArgs
    {
        public GridViewHeaderCellEventArgs(GridViewRowInfo row, GridViewColumn column, Enumerations.ToggleState state) { Row = row; Column = column; State = state; }
        public GridViewRowInfo Row { get; }
        public GridViewColumn Column { get; }
        public Enumerations.ToggleState State { get; }
    }

    public delegate void GridViewHeaderCellEventHandler(object sender, GridViewHeaderCellEventArgs e);

    public class GridViewCustomSortingEventArgs : EventArgs
    {
        public GridViewCustomSortingEventArgs(GridViewTemplate template, GridViewRowInfo row1, GridViewRowInfo row2) { Template = template; Row1 = row1; Row2 = row2; }
        public GridViewTemplate Template { get; }
        public GridViewRowInfo Row1 { get; }
        public GridViewRowInfo Row2 { get; }
        public int SortResult { get; set; }
        public bool Handled { get; set; } = true;
    }

    public delegate void GridViewCustomSortingEventHandler(object sender, GridViewCustomSortingEventArgs e);

    public class GridViewCustomFilteringEventArgs : EventArgs
    {
        public GridViewCustomFilteringEventArgs(GridViewTemplate template, GridViewRowInfo row) { Template = template; Row = row; }
        public GridViewTemplate Template { get; }
        public GridViewRowInfo Row { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; } = true;
    }

    public delegate void GridViewCustomFilteringEventHandler(object sender, GridViewCustomFilteringEventArgs e);

    public class GridViewCreateRowEventArgs : EventArgs
    {
        public GridViewCreateRowEventArgs(GridViewRowInfo rowInfo, Type rowType) { RowInfo = rowInfo; RowType = rowType; }
        public GridViewRowInfo RowInfo { get; }
        public Type RowType { get; set; }
        public GridRowElement RowElement { get; set; }
    }

    public delegate void GridViewCreateRowEventHandler(object sender, GridViewCreateRowEventArgs e);

    public class GridViewCreateCellEventArgs : EventArgs
    {
        public GridViewCreateCellEventArgs(GridRowElement row, GridViewColumn column, Type cellType) { Row = row; Column = column; CellType = cellType; }
        public GridRowElement Row { get; }
        public GridViewColumn Column { get; }
        public Type CellType { get; set; }
        public GridCellElement CellElement { get; set; }
    }

    public delegate void GridViewCreateCellEventHandler(object sender, GridViewCreateCellEventArgs e);

    public class EditorRequiredEventArgs : EventArgs
    {
        public EditorRequiredEventArgs(Type editorType) { EditorType = editorType; }
        public Type EditorType { get; set; }
        public IInputEditor Editor { get; set; }
    }

    public delegate void EditorRequiredEventHandler(object sender, EditorRequiredEventArgs e);

    public interface IInputEditor
    {
        object Value { get; set; }
        bool IsModified { get; }
        bool Validate();
        void BeginEdit();
        bool EndEdit();
    }

    /// <summary>The grid edits in DataGridView cells; these name the editor kinds EditorRequired asks for.</summary>
    public class BaseGridEditor : IValueEditor
    {
        object value;
        internal DataGridView View { get; set; }

        /// <summary>While the cell is edited the value is the text in the cell's editing control.</summary>
        public virtual object Value
        {
            get => View?.EditingControl != null ? Convert(View.EditingControl.Text) : value;
            set { if (View?.EditingControl != null) View.EditingControl.Text = System.Convert.ToString(value); else this.value = value; }
        }

        public RadElement EditorElement { get; protected set; }
        public bool IsModified => View != null && View.IsCurrentCellDirty;
        public virtual bool Validate() => true;
        public virtual void BeginEdit() { }
        public virtual bool EndEdit() => View == null || View.EndEdit();
        internal virtual object Convert(object value) => value;
    }

    /// <summary>
    /// Both editors edit the value as plain text in the DataGridView's own cell in this stub.
    /// Telerik's RadDateTimeEditor edits with a date-time picker.
    /// </summary>
    public class RadTextBoxEditor : BaseGridEditor { }
    public class RadDateTimeEditor : BaseGridEditor { }
    public class RadDropDownListEditor : BaseGridEditor
    {
        public RadDropDownListEditor() { EditorElement = new RadDropDownListEditorElement(); }
    }

    public class RadDropDownListEditorElement : RadDropDownListElement
    {
        /// <summary>
        /// These members are only stored values, not tied to the cell being edited: setting
        /// DataSource, SelectedValue or SelectedIndex changes neither the list shown nor the cell's
        /// value. With Telerik's editor element, its list and selection are what the cell edits.
        /// </summary>
        public RadListDataItemCollection Items { get; } = new RadDropDownList().Items;
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public object SelectedValue { get; set; }
        public int SelectedIndex { get; set; } = -1;
    }

}

namespace Telerik.WinControls.UI.Localization
{
    public enum RadGridStringId { NoDataText }

    /// <summary>The grid's own texts; a program may put its own provider in place.</summary>
    public class RadGridLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider<RadGridLocalizationProvider>
    {
        public virtual string GetLocalizedString(RadGridStringId id) => id == RadGridStringId.NoDataText ? "No data to display" : id.ToString();
    }
}

namespace Telerik.WinControls.Localization
{
    public class LocalizationProvider<T> where T : LocalizationProvider<T>, new()
    {
        static T current;
        public static T CurrentProvider { get => current ?? (current = new T()); set => current = value; }
        public virtual string GetLocalizedString(string id) => id;
    }
}
