// Stands in for Telerik's WinForms controls (Telerik.WinControls): the element tree that the
// screens reach through RootElement and GetChildAt, with its property store and primitives.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public class RadPropertyMetadata
    {
        public RadPropertyMetadata(object defaultValue) { DefaultValue = defaultValue; }
        public object DefaultValue { get; }
    }

    public class RadElementPropertyMetadata : RadPropertyMetadata
    {
        public RadElementPropertyMetadata(object defaultValue) : base(defaultValue) { }
    }

    public class RadProperty
    {
        RadProperty(string name, Type propertyType, Type ownerType, RadPropertyMetadata metadata)
        {
            Name = name; PropertyType = propertyType; OwnerType = ownerType;
            DefaultValue = metadata?.DefaultValue ?? (propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null);
        }

        public string Name { get; }
        public Type PropertyType { get; }
        public Type OwnerType { get; }
        public object DefaultValue { get; }

        public static RadProperty Register(string name, Type propertyType, Type ownerType, RadPropertyMetadata metadata)
            => new RadProperty(name, propertyType, ownerType, metadata);
    }

    /// <summary>
    /// Values are kept by property name, so a CLR property and the RadProperty of the same name
    /// share one slot (SetValue(ForeColorProperty, c) is the same as ForeColor = c).
    /// </summary>
    public class RadObject : INotifyPropertyChanged, IDisposable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        public object GetValue(RadProperty property) => values.TryGetValue(property.Name, out var v) ? v : property.DefaultValue;
        public void SetValue(RadProperty property, object value) => Set(value, property.Name);
        public void ResetValue(RadProperty property) => ResetValue(property, ValueResetFlags.Local);
        /// <summary>
        /// The flags are ignored here, so any local value is removed whatever they name, whereas
        /// the library resets only the value sources the flags select.
        /// </summary>
        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if (values.Remove(property.Name)) OnPropertyChanged(property.Name);
        }

        protected T Get<T>(T defaultValue = default, [CallerMemberName] string name = null)
            => values.TryGetValue(name, out var v) && v is T t ? t : defaultValue;

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            if (values.TryGetValue(name, out var old) && Equals(old, value)) return;
            values[name] = value;
            OnPropertyChanged(name);
        }

        protected bool IsSet(string name) => values.ContainsKey(name);
        internal bool HasLocal(string name) => values.ContainsKey(name);

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (suspended == 0) PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        int suspended;
        public void SuspendPropertyNotifications() => suspended++;
        public void ResumePropertyNotifications() { if (suspended > 0) suspended--; }

        public bool IsDisposed { get; private set; }
        public void Dispose() { if (!IsDisposed) { IsDisposed = true; DisposeManagedResources(); } }
        protected virtual void DisposeManagedResources() { }
    }

    public class RadElement : RadObject
    {
        public RadElement()
        {
            Children = new RadElementCollection(this);
            CreateChildElements();
        }

        protected virtual void CreateChildElements() { }
        protected virtual Type ThemeEffectiveType => GetType();

        public RadElementCollection Children { get; }
        public RadElement Parent { get; internal set; }
        public RadElement GetChildAt(int index) => Children[index];
        public virtual ComponentThemableElementTree ElementTree => Parent?.ElementTree;

        public string Name { get => Get(""); set => Set(value); }
        public string Class { get => Get(""); set => Set(value); }
        public object Tag { get => Get<object>(); set => Set(value); }
        public Padding Padding { get => Get<Padding>(); set => Set(value); }
        public Padding Margin { get => Get<Padding>(); set => Set(value); }
        public Size MinSize { get => Get<Size>(); set => Set(value); }
        public Size MaxSize { get => Get<Size>(); set => Set(value); }
        public Size Size { get => Get<Size>(); set => Set(value); }
        public Rectangle Bounds { get => Get<Rectangle>(); set => Set(value); }
        public ElementVisibility Visibility { get => Get(ElementVisibility.Visible); set => Set(value); }
        public bool IsVisible => Visibility == ElementVisibility.Visible;
        public bool Enabled { get => Get(true); set => Set(value); }
        public bool CanFocus { get => Get(false); set => Set(value); }
        public int ZIndex { get => Get(0); set => Set(value); }
        public ContentAlignment Alignment { get => Get(ContentAlignment.MiddleCenter); set => Set(value); }
        public bool StretchHorizontally { get => Get(true); set => Set(value); }
        public bool StretchVertically { get => Get(true); set => Set(value); }
        public bool AutoSize { get => Get(true); set => Set(value); }
        public RadAutoSizeMode AutoSizeMode { get => Get(RadAutoSizeMode.Auto); set => Set(value); }
        public bool ShouldHandleMouseInput { get => Get(true); set => Set(value); }
        public string AccessibleName { get => Get<string>(); set => Set(value); }
        public string AccessibleDescription { get => Get<string>(); set => Set(value); }
        public virtual string ToolTipText { get => Get<string>(); set => Set(value); }
        public Size DefaultSize { get => Get<Size>(); set => Set(value); }

        public bool ShouldPaint { get => Get(true); set => Set(value); }
        public bool ClipDrawing { get => Get(false); set => Set(value); }

        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event MouseEventHandler MouseMove;
        internal void RaiseMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);
        internal void RaiseMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);

        internal bool AncestorsVisible()
        {
            for (var e = Parent; e != null; e = e.Parent) if (!e.IsVisible) return false;
            return true;
        }

        public T FindAncestor<T>() where T : RadElement
        {
            for (var e = Parent; e != null; e = e.Parent) if (e is T t) return t;
            return null;
        }

        /// <summary>Layout: Measure sets DesiredSize, Arrange sets Bounds (relative to the parent).</summary>
        public SizeF DesiredSize { get; private set; }

        public void Measure(SizeF availableSize)
        {
            var elements = MeasureOverride(availableSize);
            DesiredSize = CalculateDesiredSize(availableSize, elements, elements);
        }

        public void Arrange(RectangleF finalRect)
        {
            Bounds = Rectangle.Round(finalRect);
            ArrangeOverride(finalRect.Size);
        }

        /// <summary>
        /// Unlike the library's layout, measuring here takes the largest child size, and arranging
        /// gives every child the whole final rectangle, ignoring Padding, Margin, Alignment, the
        /// Stretch flags, MinSize and MaxSize.
        /// </summary>
        protected virtual SizeF MeasureOverride(SizeF availableSize)
        {
            var size = SizeF.Empty;
            foreach (var child in Children)
            {
                child.Measure(availableSize);
                size = new SizeF(Math.Max(size.Width, child.DesiredSize.Width), Math.Max(size.Height, child.DesiredSize.Height));
            }
            return size;
        }

        protected virtual SizeF CalculateDesiredSize(SizeF availableSize, SizeF desiredSize, SizeF elementsDesiredSize) => desiredSize;

        protected virtual SizeF ArrangeOverride(SizeF finalSize)
        {
            foreach (var child in Children) child.Arrange(new RectangleF(PointF.Empty, finalSize));
            return finalSize;
        }

        /// <summary>
        /// These four do nothing here, while the library suspends, resumes and reruns element
        /// layout with them; here layout happens only when Measure and Arrange are called.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void InvalidateMeasure() { }
        public void UpdateLayout() { }
        /// <summary>
        /// Repaints the whole hosting control, where the library invalidates the element's own
        /// area; with no tree, as under a root built without one, nothing repaints.
        /// </summary>
        public void Invalidate() => ElementTree?.Control?.Invalidate();

        /// <summary>Element changes reach the control that hosts the tree, which shows what it can.</summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            ElementTree?.OnElementChanged(this, propertyName);
        }

        internal virtual void OnChildrenChanged() => ElementTree?.OnElementChanged(this, "Children");

        public IEnumerable<RadElement> ChildrenHierarchy
        {
            get
            {
                foreach (var child in Children)
                {
                    yield return child;
                    foreach (var grandChild in child.ChildrenHierarchy) yield return grandChild;
                }
            }
        }
    }

    public class RadElementCollection : Collection<RadElement>
    {
        readonly RadElement owner;
        internal RadElementCollection(RadElement owner) { this.owner = owner; }

        protected override void InsertItem(int index, RadElement item)
        {
            item.Parent?.Children.Remove(item);
            base.InsertItem(index, item);
            item.Parent = owner;
            owner.OnChildrenChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            owner.OnChildrenChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this) item.Parent = null;
            base.ClearItems();
            owner.OnChildrenChanged();
        }

        public void AddRange(params RadElement[] elements) { foreach (var e in elements) Add(e); }
    }

    public class VisualElement : RadElement
    {
        public static readonly RadProperty ForeColorProperty = RadProperty.Register("ForeColor", typeof(Color), typeof(VisualElement), new RadElementPropertyMetadata(Color.Empty));
        public static readonly RadProperty BackColorProperty = RadProperty.Register("BackColor", typeof(Color), typeof(VisualElement), new RadElementPropertyMetadata(Color.Empty));
        public static readonly RadProperty FontProperty = RadProperty.Register("Font", typeof(Font), typeof(VisualElement), new RadElementPropertyMetadata(null));

        public Color BackColor { get => Get(Color.Empty); set => Set(value); }
        public Color ForeColor { get => Get(Color.Empty); set => Set(value); }
        /// <summary>Its own font, else its parent's, its control's, or the default font.</summary>
        public Font Font { get => Get<Font>() ?? InheritedFont; set => Set(value); }
        internal virtual Font InheritedFont => (Parent as VisualElement)?.Font ?? ElementTree?.Control?.Font ?? Control.DefaultFont;
        /// <summary>
        /// SmoothingMode, Opacity, DrawBorder, DrawText and the gradient, shape and border settings
        /// are only stored: ElementPainter applies none of them, unlike the library.
        /// </summary>
        public System.Drawing.Drawing2D.SmoothingMode SmoothingMode { get => Get<System.Drawing.Drawing2D.SmoothingMode>(); set => Set(value); }
        public double Opacity { get => Get(1d); set => Set(value); }
        public bool DrawFill { get => Get(true); set => Set(value); }
        public bool DrawBorder { get => Get(true); set => Set(value); }
        public bool DrawText { get => Get(true); set => Set(value); }
        public GradientStyles GradientStyle { get => Get(GradientStyles.Solid); set => Set(value); }
        public ElementShape Shape { get => Get<ElementShape>(); set => Set(value); }
        public Color BorderColor { get => Get(Color.Empty); set => Set(value); }
        public int BorderWidth { get => Get(1); set => Set(value); }
    }

    /// <summary>
    /// An item with text, image and a Click. Items are not controls: the control that holds them
    /// (a menu, a drop-down button, a status strip, a title bar) shows them as WinForms parts.
    /// </summary>
    public class RadItem : VisualElement
    {
        public static readonly RadProperty TextProperty = RadProperty.Register("Text", typeof(string), typeof(RadItem), new RadElementPropertyMetadata(""));
        public static readonly RadProperty ToolTipTextProperty = RadProperty.Register("ToolTipText", typeof(string), typeof(RadItem), new RadElementPropertyMetadata(null));
        public bool EnableHighlight { get => Get(true); set => Set(value); }

        /// <summary>
        /// Text and image widths are added side by side whatever TextImageRelation and DisplayStyle
        /// say, where the library lays them out by those settings (its default, Overlay, puts the
        /// image under the text).
        /// </summary>
        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            var size = base.MeasureOverride(availableSize);
            var text = string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(Text, Font ?? Control.DefaultFont,
                new Size((int)Math.Min(int.MaxValue, availableSize.Width), int.MaxValue), TextWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
            var image = Image?.Size ?? Size.Empty;
            return new SizeF(Math.Max(size.Width, text.Width + image.Width + Padding.Horizontal), Math.Max(size.Height, Math.Max(text.Height, image.Height) + Padding.Vertical));
        }

        public virtual string Text { get => Get(""); set => Set(value ?? ""); }
        public Image Image { get => Get<Image>(); set => Set(value); }
        public int ImageIndex { get => Get(-1); set => Set(value); }
        public string ImageKey { get => Get<string>(); set => Set(value); }
        public ContentAlignment ImageAlignment { get => Get(ContentAlignment.MiddleLeft); set => Set(value); }
        public ContentAlignment TextAlignment { get => Get(ContentAlignment.MiddleLeft); set => Set(value); }
        public TextImageRelation TextImageRelation { get => Get(TextImageRelation.Overlay); set => Set(value); }
        public DisplayStyle DisplayStyle { get => Get(DisplayStyle.ImageAndText); set => Set(value); }
        public bool TextWrap { get => Get(false); set => Set(value); }
        public bool UseMnemonic { get => Get(true); set => Set(value); }
        public string DescriptionText { get => Get(""); set => Set(value); }
        public ControlBindingsCollection DataBindings { get; } = new ControlBindingsCollection(null);

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event EventHandler TextChanged;

        public void PerformClick() => OnClick(EventArgs.Empty);
        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected virtual void OnDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        protected virtual void OnMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseMouseDown(MouseEventArgs e) => OnMouseDown(e);
        internal void RaiseDoubleClick() => OnDoubleClick(EventArgs.Empty);

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Text)) TextChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString() => Text;
    }

    /// <summary>The root of a control's tree; its tree knows the control.</summary>
    public class RootRadElement : VisualElement
    {
        readonly ComponentThemableElementTree tree;
        public RootRadElement() { }
        public RootRadElement(ComponentThemableElementTree tree) { this.tree = tree; }
        public override ComponentThemableElementTree ElementTree => tree;
        public Rectangle ControlBounds { get => Get<Rectangle>(); set => Set(value); }
    }

    public class ComponentThemableElementTree
    {
        readonly Action<RadElement, string> changed;

        public ComponentThemableElementTree(Control control, Action<RadElement, string> changed)
        {
            Control = control;
            this.changed = changed;
            RootElement = new RootRadElement(this);
        }

        public Control Control { get; }
        public RootRadElement RootElement { get; }
        internal Func<Point, RadElement> HitTest { get; set; }
        /// <summary>
        /// Gives null until the host sets HitTest, where the library searches the element tree
        /// itself.
        /// </summary>
        public RadElement GetElementAtPoint(Point point) => HitTest?.Invoke(point);
        /// <summary>Changes reach the control only once its tree is built.</summary>
        internal bool Active { get; set; }
        internal void OnElementChanged(RadElement element, string propertyName) { if (Active) changed?.Invoke(element, propertyName); }
    }

    public class ElementShape { }

    public class RoundRectShape : ElementShape
    {
        public RoundRectShape() { }
        public RoundRectShape(int radius) { Radius = radius; }
        public int Radius { get; set; }
        public bool BottomLeftRounded { get; set; } = true;
        public bool BottomRightRounded { get; set; } = true;
        public bool TopLeftRounded { get; set; } = true;
        public bool TopRightRounded { get; set; } = true;
    }

    public struct TextParams
    {
        public string text;
        public Font font;
        public bool textWrap;
        public bool useCompatibleTextRendering;
        public ContentAlignment alignment;
        public RectangleF paintingRectangle;
        public Color foreColor;
    }

    public class TextChangingEventArgs : CancelEventArgs
    {
        public TextChangingEventArgs(string oldValue, string newValue) { OldValue = oldValue; NewValue = newValue; }
        public string OldValue { get; }
        public string NewValue { get; set; }
    }

    public delegate void TextChangingEventHandler(object sender, TextChangingEventArgs e);

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public ToolTipTextNeededEventArgs(ToolTip toolTip, string toolTipText) { ToolTip = toolTip; ToolTipText = toolTipText; }
        public ToolTip ToolTip { get; }
        public string ToolTipText { get; set; }
        public Size Offset { get; set; }
    }

    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);

    public enum ElementVisibility { Visible, Hidden, Collapsed }
    public enum ValueResetFlags { None = 0, Local = 1, Style = 2, Animation = 4, Inherited = 8, All = 15 }
    public enum RadAutoSizeMode { Auto, FitToAvailableSize, WrapAroundChildren }
    public enum DisplayStyle { None, Text, Image, ImageAndText }
    public enum GradientStyles { Solid, Linear, Radial, Glass, OfficeGlass, OfficeGlassRect, Vista, Gel }
    public enum BorderBoxStyle { SingleBorder, FourBorders, OuterInnerBorders }
    public enum RadDropDownStyle { DropDown, DropDownList }
    public enum RadEasingType { Default, Linear, InQuad, OutQuad, InOutQuad }
    public enum RadFitToSizeMode { FitToParentBounds, FitToParentContent, FitToParentPadding }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
    public enum SortStyle { None, Ascending, Descending }
}

namespace Telerik.WinControls.Primitives
{
    public class BasePrimitive : VisualElement { }

    /// <summary>
    /// The extra gradient colours, angle and percentages are only stored; the painter fills with
    /// BackColor alone.
    /// </summary>
    public class FillPrimitive : BasePrimitive
    {
        public Color BackColor2 { get => Get(Color.Empty); set => Set(value); }
        public Color BackColor3 { get => Get(Color.Empty); set => Set(value); }
        public Color BackColor4 { get => Get(Color.Empty); set => Set(value); }
        public int NumberOfColors { get => Get(2); set => Set(value); }
        public float GradientAngle { get => Get(90f); set => Set(value); }
        public float GradientPercentage { get => Get(0.5f); set => Set(value); }
        public float GradientPercentage2 { get => Get(0.5f); set => Set(value); }
    }

    /// <summary>
    /// Nothing here paints a BorderPrimitive, unlike the library, which draws its border with these
    /// widths and colours.
    /// </summary>
    public class BorderPrimitive : BasePrimitive
    {
        public float Width { get => Get(1f); set => Set(value); }
        public float LeftWidth { get => Get(1f); set => Set(value); }
        public float TopWidth { get => Get(1f); set => Set(value); }
        public float RightWidth { get => Get(1f); set => Set(value); }
        public float BottomWidth { get => Get(1f); set => Set(value); }
        public BorderBoxStyle BoxStyle { get => Get(BorderBoxStyle.SingleBorder); set => Set(value); }
        public Color ForeColor2 { get => Get(Color.Empty); set => Set(value); }
        public Color ForeColor3 { get => Get(Color.Empty); set => Set(value); }
        public Color ForeColor4 { get => Get(Color.Empty); set => Set(value); }
        public Color InnerColor { get => Get(Color.Empty); set => Set(value); }
        public Color InnerColor2 { get => Get(Color.Empty); set => Set(value); }
        public Color InnerColor3 { get => Get(Color.Empty); set => Set(value); }
        public Color InnerColor4 { get => Get(Color.Empty); set => Set(value); }
        public Color LeftColor { get => Get(Color.Empty); set => Set(value); }
        public Color TopColor { get => Get(Color.Empty); set => Set(value); }
        public Color RightColor { get => Get(Color.Empty); set => Set(value); }
        public Color BottomColor { get => Get(Color.Empty); set => Set(value); }
        public Color LeftShadowColor { get => Get(Color.Empty); set => Set(value); }
        public Color TopShadowColor { get => Get(Color.Empty); set => Set(value); }
        public Color RightShadowColor { get => Get(Color.Empty); set => Set(value); }
        public Color BottomShadowColor { get => Get(Color.Empty); set => Set(value); }
    }

    /// <summary>
    /// Its text is never painted here, because the painter draws text only for a RadItem, whereas
    /// the library draws this primitive's text.
    /// </summary>
    public class TextPrimitive : BasePrimitive
    {
        public string Text { get => Get(""); set => Set(value); }
        public ContentAlignment TextAlignment { get => Get(ContentAlignment.MiddleLeft); set => Set(value); }
        public bool TextWrap { get => Get(false); set => Set(value); }
    }

    public class ImagePrimitive : BasePrimitive
    {
        public Image Image { get => Get<Image>(); set => Set(value); }
    }

    /// <summary>
    /// Only its fill, if any, is painted here; the library draws the arrow itself.
    /// </summary>
    public class ArrowPrimitive : BasePrimitive
    {
        public ArrowPrimitive() { }
        public ArrowPrimitive(ArrowDirection direction) { Direction = direction; }
        public ArrowDirection Direction { get => Get(ArrowDirection.Down); set => Set(value); }
    }
}
