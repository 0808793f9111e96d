// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): menu items, item
// collections, and the controls that show items (drop-down menu, drop-down button, menu bar,
// status strip) as WinForms tool strip items made from them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    /// <summary>
    /// Item collections raise an internal Changed event whenever a member is added, removed,
    /// replaced or cleared, or changes a property. A menu bar or status strip answers that event by
    /// rebuilding its whole tool strip from the current items. A drop-down menu instead builds its
    /// context menu strip each time it is shown, and a menu item refills its own drop-down list as
    /// it opens, so children changed later still appear without a Changed hook. The drop-down
    /// button opens its element's menu on each click unless its opening event cancels, placing it
    /// by its direction. The popup records its close reason while closing, so the closed event can
    /// report it. One static helper does all item-to-strip conversion, skipping collapsed items and
    /// making hidden ones invisible strip items.
    /// </summary>
    public class RadItemCollection : Collection<RadItem>
    {
        /// <summary>Raised when an item is added, removed or changes one of its properties.</summary>
        internal event EventHandler Changed;

        public void AddRange(params RadItem[] items) { foreach (var item in items) Add(item); }
        public void AddRange(IEnumerable<RadItem> items) { foreach (var item in items.ToList()) Add(item); }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            item.PropertyChanged += OnItemChanged;
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].PropertyChanged -= OnItemChanged;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, RadItem item)
        {
            this[index].PropertyChanged -= OnItemChanged;
            base.SetItem(index, item);
            item.PropertyChanged += OnItemChanged;
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.PropertyChanged -= OnItemChanged;
            base.ClearItems();
            OnChanged();
        }

        void OnItemChanged(object sender, PropertyChangedEventArgs e) => OnChanged();
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class RadItemOwnerCollection : RadItemCollection
    {
        public RadItemOwnerCollection() { }
        public RadItemOwnerCollection(RadElement owner) { Owner = owner; }
        public RadElement Owner { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadMenuItemBase : RadButtonItem
    {
        public RadItemOwnerCollection Items { get; }
        public RadMenuItemBase() { Items = new RadItemOwnerCollection(this); }
        public bool IsMainMenuItem { get => Get(false); set => Set(value); }
        public Padding BorderThickness { get => Get(new Padding(0)); set => Set(value); }
        public RadFitToSizeMode FitToSizeMode { get => Get(RadFitToSizeMode.FitToParentContent); set => Set(value); }
        public FillPrimitive FillPrimitive => ButtonFillElement;
        public RadDirection PopupDirection { get => Get(RadDirection.Right); set => Set(value); }
        public bool HasChildren => Items.Count > 0;
    }

    public class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem() { }
        public RadMenuItem(string text) { Text = text; }
        public RadMenuItem(string text, object tag) { Text = text; Tag = tag; }

        public ToggleState ToggleState { get => Get(ToggleState.Off); set => Set(value); }
        public Font DescriptionFont { get => Get<Font>(); set => Set(value); }
        public ElementVisibility TextSeparatorVisibility { get => Get(ElementVisibility.Collapsed); set => Set(value); }
        public bool IsChecked { get => ToggleState == ToggleState.On; set => ToggleState = value ? ToggleState.On : ToggleState.Off; }
        public bool CheckOnClick { get => Get(false); set => Set(value); }
        public string HintText { get => Get(""); set => Set(value); }

        protected override void OnClick(EventArgs e)
        {
            if (CheckOnClick) IsChecked = !IsChecked;
            base.OnClick(e);
        }
    }

    public class RadMenuSeparatorItem : RadMenuItemBase
    {
        public SizeF PositionOffset { get; set; }
        public float SweepAngle { get; set; }
        public int LineWidth { get; set; }
    }

    public class RadMenuHeaderItem : RadMenuItemBase { }

    public class RadDropDownMenuElement : RadItem
    {
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public BorderPrimitive Border { get; } = new BorderPrimitive();
    }

    /// <summary>Makes WinForms tool strip items from RadItems; a click on one clicks the RadItem.</summary>
    internal static class ToolStripItems
    {
        internal static void Fill(ToolStripItemCollection target, IEnumerable<RadItem> items)
        {
            target.Clear();
            // An element stands once in its tree, so an item added twice shows once.
            foreach (var item in items.Distinct())
            {
                if (item.Visibility == ElementVisibility.Collapsed) continue;
                var stripItem = Create(item);
                stripItem.Visible = item.Visibility == ElementVisibility.Visible;
                target.Add(stripItem);
            }
        }

        static ToolStripItem Create(RadItem item)
        {
            if (item is RadMenuSeparatorItem) return new ToolStripSeparator();
            if (item is RadHostItem host && host.HostedControl != null) return new ToolStripControlHost(host.HostedControl);
            // A menu item with no items that hosts a control shows that control in the drop-down itself, at the item's size.
            if (item is RadMenuItemBase { HasChildren: false } holder && holder.Children.OfType<RadHostItem>().FirstOrDefault()?.HostedControl is Control hosted)
                return new ToolStripControlHost(hosted) { AutoSize = false, Size = item.Size };
            ToolStripItem stripItem;
            if (item is RadMenuItemBase menu)
            {
                var menuItem = new ToolStripMenuItem { Checked = (menu as RadMenuItem)?.IsChecked ?? false };
                // The drop-down shows the children the item has when it opens (Mono opens a menu bar item on a
                // mouse press even without drop-down items), so those added, removed or enabled later show too.
                List<RadItem> Children() => menu.Items.Concat(menu.Children.OfType<RadHostItem>()).ToList();
                if (Children().Count > 0) menuItem.DropDownItems.Add(new ToolStripSeparator());
                menuItem.DropDownOpening += (s, e) => Fill(menuItem.DropDownItems, Children());
                stripItem = menuItem;
            }
            else if (item is RadLabelElement) stripItem = new ToolStripStatusLabel { Spring = (bool)item.GetValue(RadStatusStrip.SpringProperty) };
            else if (item is RadButtonItem) stripItem = new ToolStripButton();
            else stripItem = new ToolStripLabel();
            stripItem.Text = item.Text;
            stripItem.Image = item.DisplayStyle == DisplayStyle.Text ? null : item.Image;
            stripItem.Enabled = item.Enabled;
            stripItem.ToolTipText = item.ToolTipText;
            stripItem.TextAlign = item.TextAlignment;
            stripItem.TextImageRelation = item.TextImageRelation;
            stripItem.Tag = item;
            if (item.HasLocal(nameof(VisualElement.Font))) stripItem.Font = item.Font;
            if (!item.ForeColor.IsEmpty) stripItem.ForeColor = item.ForeColor;
            // A menu item's colour is its fill's, as Telerik draws it; the strip's own white stayed under white text.
            var back = item is RadMenuItemBase filled && !filled.FillPrimitive.BackColor.IsEmpty ? filled.FillPrimitive.BackColor : item.BackColor;
            if (!back.IsEmpty) stripItem.BackColor = back;
            stripItem.Click += (s, e) => item.PerformClick();
            stripItem.MouseDown += (s, e) => item.RaiseMouseDown(e);
            return stripItem;
        }
    }

    /// <summary>A popup of items, shown as a WinForms context menu made from them.</summary>
    public class RadDropDownMenu : RadControl
    {
        readonly ContextMenuStrip strip = new ContextMenuStrip();
        RadPopupCloseReason closeReason;

        public RadDropDownMenu()
        {
            Items = new RadItemOwnerCollection(RootElement);
            Visible = false;
            strip.Closing += (s, e) => closeReason = e.CloseReason == ToolStripDropDownCloseReason.Keyboard ? RadPopupCloseReason.Keyboard
                : e.CloseReason == ToolStripDropDownCloseReason.ItemClicked ? RadPopupCloseReason.CloseCalled : RadPopupCloseReason.Mouse;
            strip.Closed += (s, e) => PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(closeReason));
        }

        public RadDropDownMenu(RadElement owner) : this() { OwnerElement = owner; }

        public RadElement OwnerElement { get; set; }
        public RadItemOwnerCollection Items { get; }
        public bool IsPopupOpen => strip.Visible;

        public event CancelEventHandler PopupOpening;
        public event EventHandler PopupOpened;
        public event RadPopupClosedEventHandler PopupClosed;

        /// <summary>
        /// These settings are only stored here and leave the WinForms menu strip unchanged, unlike
        /// Telerik, whose popup animates, casts its drop shadow and takes its opacity from them.
        /// </summary>
        public bool AnimationEnabled { get; set; }
        public int AnimationFrames { get; set; }
        public Telerik.WinControls.UI.PopupAnimationTypes AnimationType { get; set; }
        public RadDirection DropDownAnimationDirection { get; set; }
        public bool DropShadow { get; set; }
        public RadEasingType EasingType { get; set; }
        public bool EnableAeroEffects { get; set; }
        public int FadeAnimationFrames { get; set; }
        public float FadeAnimationSpeed { get; set; }
        public FadeAnimationType FadeAnimationType { get; set; }
        public FitToScreenModes FitToScreenMode { get; set; }
        public AlignmentCorrectionMode HorizontalAlignmentCorrectionMode { get; set; }
        public AlignmentCorrectionMode VerticalAlignmentCorrectionMode { get; set; }
        public Size Maximum { get; set; }
        public Size Minimum { get; set; }
        public double Opacity { get; set; } = 1;
        public bool ProcessKeyboard { get; set; }
        public bool RollOverItemSelection { get; set; }

        public void Show(Control control, Point location) => Show(control, location, ToolStripDropDownDirection.Default);
        public void Show(Control control, int x, int y) => Show(control, new Point(x, y));
        public void Show(Point screenLocation) => Show(null, screenLocation);
        public void Show(int x, int y) => Show(null, new Point(x, y));

        internal void Show(Control control, Point location, ToolStripDropDownDirection direction)
        {
            var args = new RadPopupOpeningEventArgs(location);
            PopupOpening?.Invoke(this, args);
            if (args.Cancel) return;
            ToolStripItems.Fill(strip.Items, Items);
            if (strip.Items.Count == 0) return;
            if (control != null) strip.Show(control, location, direction);
            else strip.Show(location, direction);
            PopupOpened?.Invoke(this, EventArgs.Empty);
        }

        public void ClosePopup(RadPopupCloseReason reason) { closeReason = reason; strip.Close(); }
        public void ClosePopup(PopupCloseInfo info) => ClosePopup(info.CloseReason);
    }

    public class PopupCloseInfo
    {
        public PopupCloseInfo(RadPopupCloseReason reason, object context) { CloseReason = reason; Context = context; }
        public RadPopupCloseReason CloseReason { get; }
        public object Context { get; }
    }

    public class RadDropDownButtonElement : RadItem
    {
        public RadDropDownButtonElement()
        {
            DropDownMenu = new RadDropDownMenu(this);
            Children.Add(BorderElement = new BorderPrimitive());
            Children.Add(Layout = new Layouts.DockLayoutPanel());
            Layout.Children.Add(ArrowButton = new RadArrowButtonElement());
            Layout.Children.Add(ActionButton = new ActionButtonElement());
        }

        public RadDropDownMenu DropDownMenu { get; }
        public RadItemOwnerCollection Items => DropDownMenu.Items;
        public BorderPrimitive BorderElement { get; }
        public Layouts.DockLayoutPanel Layout { get; }
        public RadArrowButtonElement ArrowButton { get; }
        public ActionButtonElement ActionButton { get; }
        public RadDirection DropDownDirection { get => Get(RadDirection.Down); set => Set(value); }
        public bool ShowArrow { get => Get(true); set => Set(value); }
        public bool EnableHighlight { get => Get(true); set => Set(value); }
        /// <summary>
        /// Shortcuts are only kept in this list and no key press reaches them, unlike Telerik,
        /// where pressing a registered shortcut clicks the element.
        /// </summary>
        public List<RadShortcut> Shortcuts { get; } = new List<RadShortcut>();
    }

    public class RadShortcut
    {
        public RadShortcut(Keys modifiers, params Keys[] keys) { Modifiers = modifiers; KeyMappings = keys; }
        public Keys Modifiers { get; }
        public Keys[] KeyMappings { get; }
    }

    /// <summary>A button that opens the menu of its items below (or beside) itself when clicked.</summary>
    public class RadDropDownButton : RadButton
    {
        public RadDropDownButton()
        {
            TextAlign = ContentAlignment.MiddleLeft;
            DropDownButtonElement.DropDownMenu.PopupOpened += (s, e) => DropDownOpened?.Invoke(this, e);
            DropDownButtonElement.DropDownMenu.PopupClosed += (s, e) => DropDownClosed?.Invoke(this, e);
        }

        protected override RadItem CreateMainElement() => new RadDropDownButtonElement();

        public RadDropDownButtonElement DropDownButtonElement => (RadDropDownButtonElement)RootElement.GetChildAt(0);
        public RadItemOwnerCollection Items => DropDownButtonElement.Items;
        public RadDirection DropDownDirection { get => DropDownButtonElement.DropDownDirection; set => DropDownButtonElement.DropDownDirection = value; }
        public bool ShowArrow { get => DropDownButtonElement.ShowArrow; set { DropDownButtonElement.ShowArrow = value; Invalidate(); } }
        public Size ImageScalingSize { get; set; }
        public bool IsPopupOpen => DropDownButtonElement.DropDownMenu.IsPopupOpen;

        public event EventHandler DropDownOpening;
        public event EventHandler DropDownOpened;
        public event EventHandler DropDownClosed;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        /// <summary>
        /// A press on the arrow (drawn 16 pixels from the right edge) is its arrow button's MouseDown, as Telerik raises it
        /// before the drop-down opens (PrintExportButton opens its Export to CSV menu only then, and prints otherwise).
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (ShowArrow && e.X >= Width - 18) DropDownButtonElement.ArrowButton.RaiseMouseDown(e);
            base.OnMouseDown(e);
        }

        public void ShowDropDown()
        {
            var args = new RadPopupOpeningEventArgs(Point.Empty);
            DropDownOpening?.Invoke(this, args);
            if (args.Cancel) return;
            var menu = DropDownButtonElement.DropDownMenu;
            switch (DropDownDirection)
            {
                case RadDirection.Up: menu.Show(this, Point.Empty, ToolStripDropDownDirection.AboveRight); break;
                case RadDirection.Left: menu.Show(this, Point.Empty, ToolStripDropDownDirection.Left); break;
                case RadDirection.Right: menu.Show(this, new Point(Width, 0), ToolStripDropDownDirection.Right); break;
                default: menu.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight); break;
            }
        }

        public void HideDropDown() => DropDownButtonElement.DropDownMenu.ClosePopup(RadPopupCloseReason.CloseCalled);

        bool paintingFace;

        /// <summary>
        /// Telerik's text element draws the text unclipped at the middle of the padded box; Mono's button drew none where
        /// the font's line was taller than that box less its 4-pixel inset, so the text is drawn here then.
        /// </summary>
        bool TextOverflows => Font.Height >= Height - Padding.Vertical - 8;
        /// <summary>With its arrow, Telerik lays the text left of it, aligned there (Mono's button drew it over the arrow).</summary>
        bool OwnText => ShowArrow || TextOverflows;
        public override string Text { get => paintingFace && OwnText ? "" : base.Text; set => base.Text = value; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            paintingFace = true;
            try { base.OnPaint(pevent); }
            finally { paintingFace = false; }
            if (OwnText && DisplayStyle != DisplayStyle.Image && DisplayStyle != DisplayStyle.None)
                TextRenderer.DrawText(pevent.Graphics, Text, Font, ShowArrow ? new Rectangle(Padding.Left + 2, Padding.Top, Width - Padding.Horizontal - 18, Height - Padding.Vertical)
                    : new Rectangle(Padding.Left + 4, Padding.Top, Width - Padding.Horizontal - 8, Height - Padding.Vertical), Enabled ? ForeColor : SystemColors.GrayText,
                    ShowArrow ? ElementBridge.Flags(TextAlign, false) : TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
            if (ShowArrow)
                ControlPaint.DrawComboButton(pevent.Graphics, new Rectangle(Width - 16, (Height - 12) / 2, 12, 12), ButtonState.Flat);
        }
    }

    /// <summary>
    /// A control showing items on a WinForms tool strip (a menu bar, a status strip); the strip is
    /// made again whenever the items change.
    /// </summary>
    public class RadItemsControl : RadControl
    {
        internal readonly ToolStrip Strip;

        public RadItemsControl() : this(new ToolStrip()) { }

        internal RadItemsControl(ToolStrip strip)
        {
            Strip = strip;
            Strip.Dock = DockStyle.Fill;
            Strip.GripStyle = ToolStripGripStyle.Hidden;
            // The items show in the control's font, as Telerik draws them; Mono's tool strip's own is its 11-point menu font.
            Strip.Font = Font;
            Controls.Add(Strip);
            Items = new RadItemOwnerCollection(RootElement);
            Items.Changed += (s, e) => ToolStripItems.Fill(Strip.Items, Items);
        }

        public RadItemOwnerCollection Items { get; }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Strip.Font = Font; }
        /// <summary>A transparent colour (a Rad control's, from its parent) gives the strip the tool strip's own: Mono's tool strip draws it black.</summary>
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); Strip.BackColor = BackColor.A == 255 ? BackColor : SystemColors.Control; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); Strip.ForeColor = ForeColor; }
    }

    public class RadMenu : RadItemsControl
    {
        /// <summary>Items that do not fit the width wrap onto another row, as RadMenu lays them out.</summary>
        public RadMenu() : base(new MenuStrip { LayoutStyle = ToolStripLayoutStyle.Flow }) { Dock = DockStyle.Top; Height = 24; }
        /// <summary>
        /// Stored only; no menus are merged in this stub, unlike Telerik, which merges an MDI child
        /// form's menu into its parent's menu when this is set.
        /// </summary>
        public bool AllowMerge { get; set; }
        public Orientation Orientation { get => Strip.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? Orientation.Vertical : Orientation.Horizontal; set => Strip.LayoutStyle = value == Orientation.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow; }
    }

    public class RadStatusStrip : RadItemsControl
    {
        public RadStatusStrip() : base(new StatusStrip()) { Dock = DockStyle.Bottom; Height = 24; }

        public bool SizingGrip { get => ((StatusStrip)Strip).SizingGrip; set => ((StatusStrip)Strip).SizingGrip = value; }
        /// <summary>
        /// Stored only; the status strip keeps its own layout whatever this holds, unlike Telerik,
        /// which stacks its items or moves them to an overflow by this setting.
        /// </summary>
        public RadStatusBarLayoutStyle LayoutStyle { get; set; }

        /// <summary>A spring item takes the width the others leave.</summary>
        public void SetSpring(RadItem item, bool spring)
        {
            item.SetValue(SpringProperty, spring);
            foreach (ToolStripItem stripItem in Strip.Items)
                if (stripItem.Tag is RadItem radItem && stripItem is ToolStripStatusLabel label) label.Spring = (bool)radItem.GetValue(SpringProperty);
        }

        public static readonly RadProperty SpringProperty = RadProperty.Register("Spring", typeof(bool), typeof(RadStatusStrip), new RadElementPropertyMetadata(false));
    }

    public enum RadDirection { Left, Right, Up, Down }
    public enum RadStatusBarLayoutStyle { Stack, Overflow }
    public enum RadPopupCloseReason { Mouse, Keyboard, CloseCalled, AppFocusChange, ParentClosed }
    public enum PopupAnimationTypes { None, Fade, Easing, Both }
    public enum FadeAnimationType { None, FadeIn, FadeOut }
    public enum FitToScreenModes { None, FitWidth, FitHeight, WholeControl }
    public enum AlignmentCorrectionMode { None, Smooth, SnapToEdges, SnapToOuterEdges }

    public class RadPopupClosedEventArgs : EventArgs
    {
        public RadPopupClosedEventArgs(RadPopupCloseReason closeReason) { CloseReason = closeReason; }
        public RadPopupCloseReason CloseReason { get; }
    }

    public delegate void RadPopupClosedEventHandler(object sender, RadPopupClosedEventArgs args);

    public class RadPopupOpeningEventArgs : CancelEventArgs
    {
        public RadPopupOpeningEventArgs(Point location) { CustomLocation = location; }
        public Point CustomLocation { get; set; }
    }

    public delegate void RadPopupOpeningEventHandler(object sender, RadPopupOpeningEventArgs args);
}
