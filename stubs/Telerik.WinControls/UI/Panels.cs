// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): panels, group box, title
// bar, collapsible panel, progress bar and the layout elements, on WinForms panels.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>A panel that shows its text and the border of its element.</summary>
    public class RadPanel : Panel, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;

        public RadPanel()
        {
            tree = ElementBridge.CreateTree(this, new RadPanelElement());
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadPanelElement PanelElement => (RadPanelElement)RootElement.GetChildAt(0);
        /// <summary>
        /// ThemeName is only stored in this stub, here and on the other controls of this file: no
        /// theme is loaded or applied. Setting it on a Telerik control restyles the control with
        /// the named theme.
        /// </summary>
        public string ThemeName { get; set; }
        /// <summary>
        /// The setter ignores its value in this stub, so the class name always reads as the
        /// control's full type name. Telerik's RadControl keeps a class name that is set and styles
        /// the control by it.
        /// </summary>
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        [Browsable(true)]
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }
        public ContentAlignment TextAlignment { get => PanelElement.PanelText.TextAlignment; set => PanelElement.PanelText.TextAlignment = value; }
        public bool EnableKeyMap { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var text = PanelElement.PanelText;
            if (!string.IsNullOrEmpty(Text) && text.IsVisible)
            {
                var bounds = ClientRectangle;
                bounds = new Rectangle(bounds.X + Padding.Left + text.Padding.Left, bounds.Y + Padding.Top + text.Padding.Top,
                    bounds.Width - Padding.Horizontal - text.Padding.Horizontal, bounds.Height - Padding.Vertical - text.Padding.Vertical);
                TextRenderer.DrawText(e.Graphics, Text, Font, bounds, ForeColor, ElementBridge.Flags(text.TextAlignment, text.TextWrap));
            }
            ElementBridge.PaintBorder(e.Graphics, ClientRectangle, PanelElement.PanelBorder, SystemColors.ControlDark);
        }
    }

    public class RadPanelElement : RadItem
    {
        public RadPanelElement()
        {
            Children.Add(PanelFill = new FillPrimitive());
            Children.Add(PanelBorder = new BorderPrimitive());
            Children.Add(PanelText = new TextPrimitive());
        }

        public FillPrimitive PanelFill { get; }
        public BorderPrimitive PanelBorder { get; }
        public TextPrimitive PanelText { get; }
    }

    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;

        public RadGroupBox() { tree = ElementBridge.CreateTree(this, new RadPanelElement()); }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public string HeaderText { get => Text; set => Text = value; }
    }

    /// <summary>
    /// The caption of a borderless form: it shows the text, moves the form when dragged and has
    /// minimize, maximize and close buttons, which the elements of the title bar can hide.
    /// </summary>
    public class RadTitleBar : Control, ISupportInitialize, IElementChangeSink
    {
        readonly ComponentThemableElementTree tree;
        readonly Button minimize, maximize, close;
        Point dragStart;
        bool dragging;

        public RadTitleBar()
        {
            tree = ElementBridge.CreateTree(this, new RadTitleBarElement());
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            close = SystemButton("X", (s, e) => { Close?.Invoke(this, EventArgs.Empty); FindForm()?.Close(); });
            maximize = SystemButton("[]", (s, e) => { MaximizeRestore?.Invoke(this, EventArgs.Empty); ToggleMaximized(); });
            minimize = SystemButton("_", (s, e) => { Minimize?.Invoke(this, EventArgs.Empty); if (FindForm() != null) FindForm().WindowState = FormWindowState.Minimized; });
            Size = new Size(200, 23);
        }

        Button SystemButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Dock = DockStyle.Right, Width = 26, FlatStyle = FlatStyle.Flat, TabStop = false };
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        void ToggleMaximized()
        {
            var form = FindForm();
            if (form != null) form.WindowState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadTitleBarElement TitleBarElement => (RadTitleBarElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public event EventHandler Close;
        public event EventHandler Minimize;
        public event EventHandler MaximizeRestore;
        public bool AllowResize { get; set; }
        public bool CanManageOwnerForm { get; set; } = true;

        bool IElementChangeSink.OnElementChanged(RadElement element, string property)
        {
            var bar = RootElement.Children.Count > 0 ? TitleBarElement : null;
            if (bar == null || property != nameof(RadElement.Visibility)) return false;
            if (element == bar.CloseButton) close.Visible = element.IsVisible;
            else if (element == bar.MaximizeButton) maximize.Visible = element.IsVisible;
            else if (element == bar.MinimizeButton) minimize.Visible = element.IsVisible;
            else return false;
            return true;
        }

        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = TitleBarElement.TitleText;
            var color = caption.ForeColor.IsEmpty ? ForeColor : caption.ForeColor;
            var bounds = new Rectangle(4, 0, Width - 4 - 26 * 3, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, bounds, color, ElementBridge.Flags(ContentAlignment.MiddleLeft, false));
            ElementBridge.PaintBorder(e.Graphics, ClientRectangle, TitleBarElement.Border, Color.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && CanManageOwnerForm) { dragging = true; dragStart = e.Location; }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var form = FindForm();
            if (dragging && form != null && form.WindowState == FormWindowState.Normal)
                form.Location = new Point(form.Left + e.X - dragStart.X, form.Top + e.Y - dragStart.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (maximize.Visible) ToggleMaximized();
        }
    }

    public class RadTitleBarElement : RadItem
    {
        public RadTitleBarElement()
        {
            Children.Add(Fill = new FillPrimitive());
            Children.Add(Border = new BorderPrimitive());
            var layout = new DockLayoutPanel();
            Children.Add(layout);
            layout.Children.Add(IconPrimitive = new ImagePrimitive());
            layout.Children.Add(TitleText = new TextPrimitive());
            var buttons = new StackLayoutPanel();
            layout.Children.Add(buttons);
            buttons.Children.Add(MinimizeButton = new RadImageButtonElement());
            buttons.Children.Add(MaximizeButton = new RadImageButtonElement());
            buttons.Children.Add(CloseButton = new RadImageButtonElement());
        }

        public FillPrimitive Fill { get; }
        public BorderPrimitive Border { get; }
        public ImagePrimitive IconPrimitive { get; }
        public TextPrimitive TitleText { get; }
        public RadImageButtonElement MinimizeButton { get; }
        public RadImageButtonElement MaximizeButton { get; }
        public RadImageButtonElement CloseButton { get; }
    }

    /// <summary>A panel that shows its controls when expanded and only its header when collapsed.</summary>
    public class RadCollapsiblePanel : RadPanel
    {
        int expandedHeight;

        public bool IsExpanded { get; private set; } = true;
        public event EventHandler Expanded;
        public event EventHandler Collapsed;
        /// <summary>
        /// ExpandDirection is only stored in this stub. Collapse always shrinks the height to a
        /// single header line and keeps the top edge in place, whatever direction is set, whereas
        /// Telerik's panel collapses toward the direction set.
        /// </summary>
        public RadDirection ExpandDirection { get; set; } = RadDirection.Down;
        public string HeaderText { get => Text; set => Text = value; }
        /// <summary>
        /// PanelContainer is the panel itself in this stub, so its controls are the panel's own
        /// Controls, and Collapse hides every one of them. In Telerik's panel it is a separate
        /// content container, set apart from the header.
        /// </summary>
        public Panel PanelContainer => this;

        public void Expand()
        {
            if (IsExpanded) return;
            IsExpanded = true;
            Height = expandedHeight;
            foreach (Control c in Controls) c.Visible = true;
            Expanded?.Invoke(this, EventArgs.Empty);
        }

        public void Collapse()
        {
            if (!IsExpanded) return;
            IsExpanded = false;
            expandedHeight = Height;
            foreach (Control c in Controls) c.Visible = false;
            Height = Font.Height + 8;
            Collapsed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RadProgressBar : ProgressBar, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;

        public RadProgressBar() { tree = ElementBridge.CreateTree(this, new RadItem()); }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public string ThemeName { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public int Value1 { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        /// <summary>
        /// Value2, Hatch, StepWidth and the four separator colours are only stored in this stub,
        /// and the WinForms ProgressBar shows Value1 alone. Telerik's bar draws a second indicator
        /// for Value2 and separator stripes when Hatch is set.
        /// </summary>
        public int Value2 { get; set; }
        public bool Hatch { get; set; }
        public int StepWidth { get; set; }
        public Color SeparatorColor1 { get; set; }
        public Color SeparatorColor2 { get; set; }
        public Color SeparatorColor3 { get; set; }
        public Color SeparatorColor4 { get; set; }
    }

    public class StackLayoutElement : LightVisualElement
    {
        public Orientation Orientation { get => Get(Orientation.Horizontal); set => Set(value); }
        public int ElementSpacing { get => Get(0); set => Set(value); }
    }

    public class LightVisualElement : RadItem
    {
        public static readonly RadProperty DrawFillProperty = RadProperty.Register("DrawFill", typeof(bool), typeof(LightVisualElement), new RadElementPropertyMetadata(true));
        public static readonly RadProperty DrawTextProperty = RadProperty.Register("DrawText", typeof(bool), typeof(LightVisualElement), new RadElementPropertyMetadata(true));
        public static readonly RadProperty GradientStyleProperty = RadProperty.Register("GradientStyle", typeof(GradientStyles), typeof(LightVisualElement), new RadElementPropertyMetadata(GradientStyles.Solid));
        public static readonly RadProperty ImageProperty = RadProperty.Register("Image", typeof(Image), typeof(LightVisualElement), new RadElementPropertyMetadata(null));
        public static readonly RadProperty ImageAlignmentProperty = RadProperty.Register("ImageAlignment", typeof(ContentAlignment), typeof(LightVisualElement), new RadElementPropertyMetadata(ContentAlignment.MiddleLeft));
        public static readonly RadProperty NumberOfColorsProperty = RadProperty.Register("NumberOfColors", typeof(int), typeof(LightVisualElement), new RadElementPropertyMetadata(1));
        public static readonly RadProperty BackColorProperty = VisualElement.BackColorProperty;
        public static readonly RadProperty ForeColorProperty = VisualElement.ForeColorProperty;

        public BorderBoxStyle BorderBoxStyle { get => Get(BorderBoxStyle.SingleBorder); set => Set(value); }
        public GradientStyles BorderGradientStyle { get => Get(GradientStyles.Solid); set => Set(value); }
        public ImageLayout ImageLayout { get => Get(ImageLayout.None); set => Set(value); }

        public SizeF GetTextSize(SizeF proposedSize, TextParams textParams)
            => TextRenderer.MeasureText(textParams.text ?? "", textParams.font ?? Font ?? Control.DefaultFont,
                new Size((int)Math.Min(int.MaxValue, proposedSize.Width), (int)Math.Min(int.MaxValue, proposedSize.Height)),
                textParams.textWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);

        public SizeF GetTextSize(TextParams textParams) => GetTextSize(new SizeF(int.MaxValue, int.MaxValue), textParams);

        public Color BackColor2 { get => Get(Color.Empty); set => Set(value); }
        public Color BorderColor2 { get => Get(Color.Empty); set => Set(value); }
        public int NumberOfColors { get => Get(1); set => Set(value); }
    }
}

namespace Telerik.WinControls.Layouts
{
    public class LayoutPanel : RadElement { }

    public class StackLayoutPanel : LayoutPanel
    {
        public Orientation Orientation { get => Get(Orientation.Horizontal); set => Set(value); }
    }

    public enum Dock { Left, Top, Right, Bottom, Fill }

    public class DockLayoutPanel : LayoutPanel
    {
        public static readonly RadProperty DockProperty = RadProperty.Register("Dock", typeof(Dock), typeof(DockLayoutPanel), new RadElementPropertyMetadata(Dock.Left));
        public static void SetDock(RadElement element, Dock dock) => element.SetValue(DockProperty, dock);
        public static Dock GetDock(RadElement element) => (Dock)element.GetValue(DockProperty);
        public bool LastChildFill { get => Get(true); set => Set(value); }
    }

    public enum GridLayoutSizingType { Auto, Fixed, Proportional }

    public class GridLayoutColumn
    {
        public GridLayoutSizingType SizingType { get; set; }
        public float FixedWidth { get; set; }
        public float ProportionalWidthWeight { get; set; } = 1;
    }

    public class GridLayoutRow
    {
        public GridLayoutSizingType SizingType { get; set; }
        public float FixedHeight { get; set; }
        public float ProportionalHeightWeight { get; set; } = 1;
    }

    public class GridLayout : LayoutPanel
    {
        public static readonly RadProperty ColumnIndexProperty = RadProperty.Register("ColumnIndex", typeof(int), typeof(GridLayout), new RadElementPropertyMetadata(0));
        public static readonly RadProperty RowIndexProperty = RadProperty.Register("RowIndex", typeof(int), typeof(GridLayout), new RadElementPropertyMetadata(0));
        public static readonly RadProperty ColumnSpanProperty = RadProperty.Register("ColSpan", typeof(int), typeof(GridLayout), new RadElementPropertyMetadata(1));
        public static readonly RadProperty RowSpanProperty = RadProperty.Register("RowSpan", typeof(int), typeof(GridLayout), new RadElementPropertyMetadata(1));

        public List<GridLayoutColumn> Columns { get; } = new List<GridLayoutColumn>();
        public List<GridLayoutRow> Rows { get; } = new List<GridLayoutRow>();
    }
}
