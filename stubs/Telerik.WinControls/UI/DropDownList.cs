// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): the drop-down list on a
// WinForms combo box, with its data items, data binding and the checked drop-down list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    public class RadListDataItem : RadObject
    {
        public RadListDataItem() { }
        public RadListDataItem(string text) { Text = text; }
        public RadListDataItem(string text, object value) { Text = text; Value = value; }

        public virtual string Text { get => Get(""); set => Set(value ?? ""); }
        public virtual object Value { get => Get<object>(Text); set => Set(value); }
        public object DataBoundItem { get; private set; }
        public bool Selected { get => Get(false); set => Set(value); }
        public bool Enabled { get => Get(true); set => Set(value); }
        public object Tag { get => Get<object>(); set => Set(value); }
        public Image Image { get => Get<Image>(); set => Set(value); }
        public Font Font { get => Get<Font>(); set => Set(value); }
        public Color ForeColor { get => Get(Color.Empty); set => Set(value); }
        public Color BackColor { get => Get(Color.Empty); set => Set(value); }
        public ContentAlignment TextAlignment { get => Get(ContentAlignment.MiddleLeft); set => Set(value); }
        public int Height { get => Get(18); set => Set(value); }
        public bool Active => Selected;
        public int RowIndex => Owner?.Items.IndexOf(this) ?? -1;
        public int Index => RowIndex;
        public RadDropDownList Owner { get; internal set; }

        internal void Bind(object item, string displayMember, string valueMember)
        {
            SetDataBoundItem(true, item);
            // Without a DisplayMember the ValueMember gives the text, as a ListControl's ValueMember becomes its DisplayMember.
            Text = Convert.ToString(ListBinding.Read(item, string.IsNullOrEmpty(displayMember) ? valueMember : displayMember) ?? "");
            Value = string.IsNullOrEmpty(valueMember) ? item : ListBinding.Read(item, valueMember);
        }

        protected virtual void SetDataBoundItem(bool dataBinding, object value) { DataBoundItem = value; }

        public override string ToString() => Text;
    }

    public class RadCheckedListDataItem : RadListDataItem
    {
        public RadCheckedListDataItem() { }
        public RadCheckedListDataItem(string text) : base(text) { }
        public RadCheckedListDataItem(string text, bool isChecked) : base(text) { Checked = isChecked; }
        public bool Checked { get => Get(false); set => Set(value); }
        public ToggleState CheckState { get => Checked ? ToggleState.On : ToggleState.Off; set => Checked = value == ToggleState.On; }
    }

    internal static class ListBinding
    {
        /// <summary>The value of a member path ("A" or "A.B") of a bound object; the object itself for no member.</summary>
        internal static object Read(object item, string member)
        {
            if (string.IsNullOrEmpty(member) || item == null) return item;
            foreach (var part in member.Split('.'))
            {
                if (item == null) return null;
                var property = TypeDescriptor.GetProperties(item).Find(part, true);
                if (property == null) return null;
                item = property.GetValue(item);
            }
            return item;
        }

        internal static void Write(object item, string member, object value)
        {
            if (item == null || string.IsNullOrEmpty(member)) return;
            var parts = member.Split('.');
            for (int i = 0; i < parts.Length - 1 && item != null; i++) item = Read(item, parts[i]);
            var property = item == null ? null : TypeDescriptor.GetProperties(item).Find(parts[parts.Length - 1], true);
            if (property == null || property.IsReadOnly) return;
            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value != null && !type.IsInstanceOfType(value))
            {
                var converter = TypeDescriptor.GetConverter(type);
                value = converter.CanConvertFrom(value.GetType()) ? converter.ConvertFrom(value) : Convert.ChangeType(value, type);
            }
            property.SetValue(item, value);
        }

        internal static IList List(object dataSource, string dataMember = "")
            => dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember) as IList;

        internal static bool SameValue(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try { return Equals(Convert.ChangeType(b, a.GetType()), a); }
            catch (Exception) { return false; }
        }
    }

    /// <summary>The items of a drop-down list, kept in step with the combo box it shows them in.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        readonly RadDropDownList owner;
        internal RadListDataItemCollection(RadDropDownList owner) { this.owner = owner; }

        public RadListDataItem Add(string text) { var item = new RadListDataItem(text); Add(item); return item; }
        public void AddRange(IEnumerable<RadListDataItem> items) { foreach (var item in items.ToList()) Add(item); }
        public void AddRange(params string[] texts) { foreach (var text in texts) Add(text); }
        public void AddRange(IEnumerable<string> texts) { foreach (var text in texts.ToList()) Add(text); }
        public int IndexOf(string text) => this.ToList().FindIndex(i => i.Text == text);
        public RadListDataItem First() => this[0];
        public void Sort(IComparer<RadListDataItem> comparer)
        {
            var items = this.OrderBy(i => i, comparer).ToList();
            owner.Rebuild(() => { ClearItems(); foreach (var i in items) Add(i); });
        }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            owner.BaseItems.Insert(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            owner.BaseItems.RemoveAt(index);
            item.Owner = null;
        }

        protected override void SetItem(int index, RadListDataItem item)
        {
            base.SetItem(index, item);
            item.Owner = owner;
            owner.BaseItems[index] = item;
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.Owner = null;
            base.ClearItems();
            owner.BaseItems.Clear();
        }
    }

    /// <summary>
    /// A WinForms combo box holding RadListDataItems. Given a data source, it makes one item per
    /// row (text from DisplayMember, value from ValueMember) and remakes them when the list
    /// changes. SelectedValue reads and selects by item value.
    /// </summary>
    public class RadDropDownList : ComboBox, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;
        object dataSource;
        IBindingList boundList;
        string displayMember = "", valueMember = "";
        bool rebuilding, loaded;
        RadListDataItem lastSelected;

        public RadDropDownList()
        {
            tree = ElementBridge.CreateTree(this, CreateDropDownListElement());
            Items = new RadListDataItemCollection(this);
            base.DropDownStyle = ComboBoxStyle.DropDown;
        }

        /// <summary>Makes the element the list shows; called once, by the constructor.</summary>
        protected virtual RadDropDownListElement CreateDropDownListElement() => new RadDropDownListElement();

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadDropDownListElement DropDownListElement => (RadDropDownListElement)RootElement.GetChildAt(0);
        public RadDropDownListElement ListElement => DropDownListElement;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        public bool UseCompatibleTextRendering { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }

        internal ObjectCollection BaseItems => base.Items;
        public new RadListDataItemCollection Items { get; }

        public new event PositionChangedEventHandler SelectedIndexChanged;
        public event PositionChangingEventHandler SelectedIndexChanging;
        public event EventHandler PopupOpened;
        public event RadPopupClosedEventHandler PopupClosed;
        public event CancelEventHandler PopupOpening;

        protected virtual void OnLoad(Size desiredSize) { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!loaded) { loaded = true; OnLoad(Size); }
        }

        public new RadDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set => base.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public new object DataSource
        {
            get => dataSource;
            set
            {
                if (boundList != null) boundList.ListChanged -= OnListChanged;
                dataSource = value;
                boundList = ListBinding.List(value) as IBindingList;
                if (boundList != null) boundList.ListChanged += OnListChanged;
                Rebind();
            }
        }

        public new string DisplayMember { get => displayMember; set { displayMember = value ?? ""; Rebind(); } }
        public new string ValueMember { get => valueMember; set { valueMember = value ?? ""; Rebind(); } }
        public string AutoCompleteDisplayMember { get; set; }
        public string AutoCompleteValueMember { get; set; }
        public bool AutoSizeItems { get; set; }
        public SizingMode DropDownSizingMode { get; set; }
        /// <summary>
        /// NullText is stored only, so an empty list shows no hint text here, whereas Telerik's
        /// RadDropDownList shows NullText while nothing is selected.
        /// </summary>
        public string NullText { get; set; }
        /// <summary>
        /// Neither SortStyle nor ItemsSortComparer is read here, so items stay in the order they
        /// were added unless Items.Sort is called, whereas Telerik's list sorts its items by
        /// SortStyle.
        /// </summary>
        public SortStyle SortStyle { get; set; }
        public IComparer<RadListDataItem> ItemsSortComparer { get; set; }
        public new bool FormattingEnabled { get; set; }
        public bool EnableKineticScrolling { get; set; }
        public bool IsPopupOpen => DroppedDown;
        public int DefaultItemsCountInDropDown { get => MaxDropDownItems; set => MaxDropDownItems = value; }

        /// <summary>A read-only list shows its selection but takes no input.</summary>
        public bool ReadOnly { get => readOnly; set { readOnly = value; Invalidate(); } }
        bool readOnly;

        protected override void OnKeyDown(KeyEventArgs e) { if (readOnly && e.KeyCode != Keys.Tab) e.SuppressKeyPress = e.Handled = true; base.OnKeyDown(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { if (readOnly) e.Handled = true; base.OnKeyPress(e); }
        protected override void OnMouseWheel(MouseEventArgs e) { if (!readOnly) base.OnMouseWheel(e); }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.ItemChanged || !string.IsNullOrEmpty(displayMember)) Rebind();
        }

        internal void Rebuild(Action change)
        {
            var value = SelectedValue;
            rebuilding = true;
            try { BeginUpdate(); change(); }
            finally { EndUpdate(); rebuilding = false; }
            if (value != null) SelectedValue = value;
            RaiseSelectionChanged();
        }

        void Rebind()
        {
            if (dataSource == null) return;
            var list = ListBinding.List(dataSource);
            var selected = SelectedItem;
            var old = Items.Where(i => i.DataBoundItem != null).GroupBy(i => i.DataBoundItem).ToDictionary(g => g.Key, g => g.First());
            rebuilding = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                if (list != null)
                    foreach (var row in list)
                    {
                        // An item already made for a row is kept (with its selection); its text and value are read again.
                        var item = row != null && old.TryGetValue(row, out var kept) ? kept : new RadListDataItem();
                        item.Bind(row, displayMember, valueMember);
                        Items.Add(item);
                    }
            }
            finally { EndUpdate(); rebuilding = false; }
            // A bound list selects its first row, as the currency manager of the source does.
            base.SelectedIndex = Items.Count == 0 ? -1 : Math.Max(0, selected == null ? 0 : Items.IndexOf(selected));
            RaiseSelectionChanged();
        }

        public new RadListDataItem SelectedItem
        {
            get => base.SelectedItem as RadListDataItem;
            set => base.SelectedItem = value;
        }

        public new object SelectedValue
        {
            get => SelectedItem?.Value;
            set
            {
                var item = value == null ? null : Items.FirstOrDefault(i => ListBinding.SameValue(i.Value, value));
                base.SelectedIndex = item == null ? -1 : Items.IndexOf(item);
            }
        }

        public override int SelectedIndex
        {
            get => base.SelectedIndex;
            set
            {
                if (value == base.SelectedIndex) return;
                var args = new PositionChangingCancelEventArgs(value);
                SelectedIndexChanging?.Invoke(this, args);
                if (!args.Cancel) base.SelectedIndex = value;
            }
        }

        /// <summary>Mono's combo box raises TextChanged only for a text unlike the last item text it took (the list's first row, selected
        /// as it was bound, then cleared): a pick of that item went unheard, and a binding on Text wrote nothing. The list raises it for any text shown anew.</summary>
        protected override void OnTextChanged(EventArgs e) { if (clearing) return; shownText = Text; base.OnTextChanged(e); }
        string shownText = "";
        bool clearing;

        /// <summary>A text that no item has leaves no row selected, as in Telerik's list: Mono's box kept its row (the first, which a bound
        /// list selects), so a pick of that row was no change and went unheard. The row is cleared and the text shown again, unheard.</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                base.Text = value;
                if (value == null || base.SelectedIndex == -1 || FindStringExact(value) != -1) return;
                clearing = true;
                try { base.SelectedIndex = -1; base.Text = value; }
                finally { clearing = false; }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (rebuilding) return;
            if (Text != shownText) OnTextChanged(EventArgs.Empty);
            base.OnSelectedIndexChanged(e);
            RaiseSelectionChanged();
        }

        void RaiseSelectionChanged()
        {
            var item = SelectedItem;
            if (item == lastSelected) return;
            if (lastSelected != null && !(lastSelected is RadCheckedListDataItem)) lastSelected.Selected = false;
            if (item != null && !(item is RadCheckedListDataItem)) item.Selected = true;
            var oldValue = lastSelected?.Value;
            lastSelected = item;
            OnSelectedIndexChanged(base.SelectedIndex);
            OnSelectedValueChanged(new ValueChangedEventArgs(ValueChangedEventArgs.ValueChangedReason, item?.Value, oldValue));
        }

        protected virtual void OnSelectedIndexChanged(int position)
            => SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(position));

        /// <summary>Mono's combo box raises SelectedValueChanged as its index is set; the list raises it once a change, with its values.</summary>
        protected override void OnSelectedValueChanged(EventArgs e) { if (e is ValueChangedEventArgs) base.OnSelectedValueChanged(e); }

        protected override void OnDropDown(EventArgs e)
        {
            if (readOnly) { BeginInvoke((Action)(() => DroppedDown = false)); return; }
            // Cancel set by a PopupOpening handler is not read here and the list still drops down,
            // whereas Telerik's list stays closed when a handler cancels it.
            var args = new CancelEventArgs();
            PopupOpening?.Invoke(this, args);
            base.OnDropDown(e);
            PopupOpened?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // The close reason is always Mouse here, even when the list was closed from the
            // keyboard, whereas Telerik reports how the popup was closed.
            PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.Mouse));
        }

        /// <summary>The popup of the list (the combo box shows its own); its element tree leads back to it.</summary>
        public DropDownPopupForm Popup => popup ?? (popup = new DropDownPopupForm(DropDownListElement));
        DropDownPopupForm popup;

        public void ShowDropDown() { Focus(); DroppedDown = true; }
        public void CloseDropDown() => DroppedDown = false;
        public new int FindString(string text) => Items.ToList().FindIndex(i => i.Text.StartsWith(text ?? "", StringComparison.CurrentCultureIgnoreCase));
        public new int FindStringExact(string text) => Items.ToList().FindIndex(i => string.Equals(i.Text, text, StringComparison.CurrentCultureIgnoreCase));
    }

    public class RadPopupControlBase : RadControl { }

    public class RadSizablePopupControl : RadPopupControlBase
    {
        public RadSizablePopupControl()
        {
            SizingGripDockLayout = new Layouts.DockLayoutPanel();
            SizingGripDockLayout.Children.Add(SizingGrip = new SizeGripElement());
            RootElement.Children.Add(SizingGripDockLayout);
        }

        public Layouts.DockLayoutPanel SizingGripDockLayout { get; }
        public SizeGripElement SizingGrip { get; }
    }

    public class DropDownPopupForm : RadSizablePopupControl
    {
        internal DropDownPopupForm(RadDropDownListElement owner) { OwnerDropDownListElement = owner; Visible = false; }
        public RadDropDownListElement OwnerDropDownListElement { get; }
    }

    public class SizeGripElement : LightVisualElement
    {
        public SizingMode SizingMode { get => Get(SizingMode.None); set => Set(value); }
    }

    public enum SuggestMode { Append, Suggest, Contains }

    public class AutoCompleteSuggestHelper
    {
        public SuggestMode SuggestMode { get; set; }
    }

    public class RadDropDownListElement : RadItem
    {
        public RadDropDownStyle DropDownStyle { get => Get(RadDropDownStyle.DropDown); set => Set(value); }
        /// <summary>
        /// DropDownWidth and DropDownHeight are kept on the element only and do not size the combo
        /// box's drop-down, whereas Telerik's list sizes its popup by them.
        /// </summary>
        public int DropDownWidth { get => Get(0); set => Set(value); }
        public int DropDownHeight { get => Get(0); set => Set(value); }
        public AutoCompleteSuggestHelper AutoCompleteSuggest { get; } = new AutoCompleteSuggestHelper();
    }

    /// <summary>
    /// A drop-down list of check boxes: choosing an item in the list turns its check on or off,
    /// and the text shows the checked items separated by ';'.
    /// </summary>
    public class RadCheckedDropDownList : RadDropDownList
    {
        bool toggling;

        public RadCheckedDropDownList()
        {
            DropDownStyle = RadDropDownStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            CheckedDropDownListElement = new RadCheckedDropDownListElement(this);
        }

        /// <summary>The list's text area, whose tokens are the checked items.</summary>
        public RadCheckedDropDownListElement CheckedDropDownListElement { get; }

        /// <summary>
        /// Multiline is stored only and the checked items always show on one line here, whereas
        /// Telerik's checked list lays its tokens out over several lines when this is true.
        /// </summary>
        public bool Multiline { get; set; }
        public CheckedItemCollection CheckedItems => new CheckedItemCollection(this);
        public event RadCheckedListDataItemEventHandler ItemCheckedChanged;

        public override string Text
        {
            get => string.Join(";", CheckedItems.Select(i => i.Text));
            set { foreach (var item in Items.OfType<RadCheckedListDataItem>()) SetChecked(item, (value ?? "").Split(';').Contains(item.Text)); }
        }

        void SetChecked(RadCheckedListDataItem item, bool value)
        {
            if (item.Checked == value) return;
            item.Checked = value;
            ItemCheckedChanged?.Invoke(this, new RadCheckedListDataItemEventArgs(item));
            Invalidate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (toggling) return;
            if (SelectedItem is RadCheckedListDataItem item)
            {
                SetChecked(item, !item.Checked);
                toggling = true;
                base.SelectedIndex = -1;
                toggling = false;
            }
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            bool edit = (e.State & DrawItemState.ComboBoxEdit) != 0 || e.Index < 0;
            var text = edit ? Text : Items[e.Index].Text;
            var bounds = e.Bounds;
            if (!edit && Items[e.Index] is RadCheckedListDataItem item)
            {
                ControlPaint.DrawCheckBox(e.Graphics, new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Height - 2, bounds.Height - 2),
                    item.Checked ? ButtonState.Checked : ButtonState.Normal);
                bounds = new Rectangle(bounds.X + bounds.Height + 2, bounds.Y, bounds.Width - bounds.Height - 2, bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, text, Font, bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class RadCheckedDropDownListElement : RadDropDownListElement
    {
        internal RadCheckedDropDownListElement(RadCheckedDropDownList owner) { AutoCompleteEditableAreaElement = new CheckedDropDownEditableAreaElement(owner); }
        public CheckedDropDownEditableAreaElement AutoCompleteEditableAreaElement { get; }
    }

    public class CheckedDropDownEditableAreaElement : RadItem
    {
        internal CheckedDropDownEditableAreaElement(RadCheckedDropDownList owner) { AutoCompleteTextBox = new CheckedAutoCompleteBoxElement(owner); }
        public CheckedAutoCompleteBoxElement AutoCompleteTextBox { get; }
    }

    /// <summary>The checked items of the list; clearing it unchecks every item.</summary>
    public class CheckedItemCollection : IEnumerable<RadCheckedListDataItem>
    {
        readonly RadCheckedDropDownList owner;
        internal CheckedItemCollection(RadCheckedDropDownList owner) { this.owner = owner; }
        List<RadCheckedListDataItem> Checked => owner.Items.OfType<RadCheckedListDataItem>().Where(i => i.Checked).ToList();
        public int Count => Checked.Count;
        public void Clear() => owner.Text = "";
        public IEnumerator<RadCheckedListDataItem> GetEnumerator() => Checked.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The text of the checked items, "A;B"; setting it checks the items it names.</summary>
    public class CheckedAutoCompleteBoxElement : RadItem
    {
        readonly RadCheckedDropDownList owner;
        internal CheckedAutoCompleteBoxElement(RadCheckedDropDownList owner) { this.owner = owner; CheckedAutoCompleteBoxListElement = new CheckedAutoCompleteBoxListElement(owner); }
        public override string Text { get => owner.Text; set => owner.Text = value; }
        public CheckedAutoCompleteBoxListElement CheckedAutoCompleteBoxListElement { get; }
    }

    /// <summary>The tokens of the checked items; clearing them unchecks every item.</summary>
    public class CheckedAutoCompleteBoxListElement : RadItem
    {
        internal CheckedAutoCompleteBoxListElement(RadCheckedDropDownList owner) { Items = new TokenCollection(owner); }
        public TokenCollection Items { get; }

        public class TokenCollection
        {
            readonly RadCheckedDropDownList owner;
            internal TokenCollection(RadCheckedDropDownList owner) { this.owner = owner; }
            public int Count => owner.CheckedItems.Count();
            public void Clear() => owner.Text = "";
        }
    }

    public class RadCheckedListDataItemEventArgs : EventArgs
    {
        public RadCheckedListDataItemEventArgs(RadCheckedListDataItem item) { Item = item; }
        public RadCheckedListDataItem Item { get; }
    }

    public delegate void RadCheckedListDataItemEventHandler(object sender, RadCheckedListDataItemEventArgs e);

    public enum SizingMode { None, RightBottom, UpDown, UpDownAndRightBottom }
}

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position) { Position = position; }
        public int Position { get; }
    }

    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    public class PositionChangingCancelEventArgs : CancelEventArgs
    {
        public PositionChangingCancelEventArgs(int position) { Position = position; }
        public int Position { get; }
    }

    public delegate void PositionChangingEventHandler(object sender, PositionChangingCancelEventArgs e);

    /// <summary>SelectedValueChanged hands this: the new and the old value.</summary>
    public class ValueChangedEventArgs : EventArgs
    {
        internal const string ValueChangedReason = "SelectedValue";
        public ValueChangedEventArgs(string propertyName, object newValue, object oldValue) { PropertyName = propertyName; NewValue = newValue; OldValue = oldValue; }
        public string PropertyName { get; }
        public object NewValue { get; }
        public object OldValue { get; }
    }
}
