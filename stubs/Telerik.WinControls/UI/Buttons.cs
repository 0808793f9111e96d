// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): buttons, toggle buttons,
// check boxes, radio buttons and labels, each on its WinForms counterpart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public class RadButton : Button, ISupportInitialize, IElementChangeSink
    {
        readonly ComponentThemableElementTree tree;
        readonly ButtonFace face;

        public RadButton()
        {
            tree = ElementBridge.CreateTree(this, CreateMainElement());
            face = new ButtonFace(this, (RadItem)RootElement.GetChildAt(0));
            TextAlign = ContentAlignment.MiddleCenter;
        }

        protected virtual RadItem CreateMainElement() => new RadButtonElement();

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadButtonElement ButtonElement => RootElement.GetChildAt(0) as RadButtonElement;
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
        public ContentAlignment ImageAlignment { get => ImageAlign; set => ImageAlign = value; }
        /// <summary>
        /// TextWrap is stored but not read, so the text is laid out as the WinForms button lays it
        /// out, whereas Telerik's RadButton wraps its text when this is true.
        /// </summary>
        public bool TextWrap { get; set; }
        public bool AutoScroll { get; set; }
        /// <summary>Clicks the button even where it cannot take the focus (hidden on another page).</summary>
        public new void PerformClick() => OnClick(EventArgs.Empty);
        public bool EnableKeyMap { get; set; }

        public DisplayStyle DisplayStyle { get => face.Style; set => face.Style = value; }
        public new Image Image { get => face.Image; set => face.Image = value; }
        public override string Text { get => face.HidesText ? "" : base.Text; set => base.Text = value; }

        internal static readonly FieldInfo monoTextFlags = typeof(ButtonBase).GetField("text_format_flags", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Mono lays a button's text out 4 pixels inside each edge with GDI+'s LineLimit, which draws no line that does not
        /// fit whole, so a button that low (the vital history's, 21 pixels) showed none; Telerik's shows its one line there.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (monoTextFlags != null && ClientSize.Height - 8 <= Font.Height)
                monoTextFlags.SetValue(this, (TextFormatFlags)monoTextFlags.GetValue(this) | TextFormatFlags.SingleLine);
            face.Paint(() => base.OnPaint(pevent), pevent.Graphics);
        }

        /// <summary>A button whose border or fill element is hidden is drawn flat, without them.</summary>
        bool IElementChangeSink.OnElementChanged(RadElement element, string property)
        {
            if (property != "Visibility" || !(RootElement.GetChildAt(0) is RadButtonItem item)
                || (element != item.BorderElement && element != item.ButtonFillElement)) return false;
            FlatStyle = item.BorderElement.IsVisible && item.ButtonFillElement.IsVisible ? FlatStyle.Standard : FlatStyle.Flat;
            FlatAppearance.BorderSize = item.BorderElement.IsVisible ? 1 : 0;
            if (!item.ButtonFillElement.IsVisible) BackColor = Color.Transparent;
            return true;
        }
    }

    /// <summary>
    /// A WinForms check box; RadToggleButton shows it as a push button. Toggling goes through
    /// ToggleStateChanging (which may cancel it) and then ToggleStateChanged.
    /// </summary>
    public class RadToggleButton : CheckBox, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;
        readonly ButtonFace face;

        public RadToggleButton()
        {
            tree = ElementBridge.CreateTree(this, CreateButtonElement());
            face = new ButtonFace(this, ButtonElement);
            AutoCheck = false;
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        protected virtual RadToggleButtonElement CreateButtonElement() => new RadToggleButtonElement();

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadToggleButtonElement ButtonElement => (RadToggleButtonElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public event StateChangingEventHandler ToggleStateChanging;
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler IsCheckedChanged;

        public ToggleState ToggleState
        {
            get => CheckState == CheckState.Checked ? ToggleState.On : CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
            set
            {
                var old = ToggleState;
                if (old == value) return;
                var args = new StateChangingEventArgs(old, value, false);
                OnToggleStateChanging(args);
                if (args.Cancel) return;
                CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;
                ButtonElement.ToggleState = value;
                OnToggleStateChanged(new StateChangedEventArgs(value));
                IsCheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsChecked { get => ToggleState == ToggleState.On; set => ToggleState = value ? ToggleState.On : ToggleState.Off; }
        public new bool Checked { get => IsChecked; set => IsChecked = value; }
        public bool IsThreeState { get => ThreeState; set => ThreeState = value; }
        /// <summary>A read-only toggle keeps its state when clicked.</summary>
        public bool ReadOnly { get; set; }
        public ContentAlignment CheckAlignment { get => CheckAlign; set => CheckAlign = value; }

        protected virtual void OnToggleStateChanging(StateChangingEventArgs e) => ToggleStateChanging?.Invoke(this, e);
        protected virtual void OnToggleStateChanged(StateChangedEventArgs e) => ToggleStateChanged?.Invoke(this, e);

        protected override void OnClick(EventArgs e)
        {
            Toggle();
            base.OnClick(e);
        }

        protected virtual void Toggle() { if (!ReadOnly) ToggleNow(); }
        void ToggleNow() => ToggleState = ToggleState == ToggleState.On ? ToggleState.Off : ToggleState.On;

        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
        public ContentAlignment ImageAlignment { get => ImageAlign; set => ImageAlign = value; }
        public bool TextWrap { get; set; }

        public DisplayStyle DisplayStyle { get => face.Style; set => face.Style = value; }
        public new Image Image { get => face.Image; set => face.Image = value; }
        public override string Text { get => face.HidesText ? "" : base.Text; set => base.Text = value; }

        /// <summary>
        /// As RadButton's: a toggle shown as a push button keeps its one line where the font's line is taller than the
        /// button less Mono's insets (a schedule's picked weekday, bold at 10 points in 20 pixels, showed no letter).
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (RadButton.monoTextFlags != null && Appearance == Appearance.Button && ClientSize.Height - 8 <= Font.Height)
                RadButton.monoTextFlags.SetValue(this, (TextFormatFlags)RadButton.monoTextFlags.GetValue(this) | TextFormatFlags.SingleLine);
            face.Paint(() => base.OnPaint(pevent));
        }
    }

    public class RadCheckBox : RadToggleButton
    {
        public RadCheckBox()
        {
            Appearance = Appearance.Normal;
            TextAlign = ContentAlignment.MiddleLeft;
            AutoSize = true;
        }

        protected override RadToggleButtonElement CreateButtonElement() => new RadCheckBoxElement();
        public RadCheckBoxElement CheckBoxElement => (RadCheckBoxElement)ButtonElement;
    }

    /// <summary>Turning one radio button on turns off the radio buttons beside it.</summary>
    public class RadRadioButton : RadToggleButton
    {
        public RadRadioButton()
        {
            Appearance = Appearance.Normal;
            TextAlign = ContentAlignment.MiddleLeft;
            AutoSize = true;
        }

        protected override RadToggleButtonElement CreateButtonElement() => new RadRadioButtonElement();

        protected override void Toggle() { if (!ReadOnly) IsChecked = true; }

        protected override void OnToggleStateChanged(StateChangedEventArgs e)
        {
            if (e.ToggleState == ToggleState.On && Parent != null)
                foreach (Control sibling in Parent.Controls)
                    if (sibling != this && sibling is RadRadioButton radio && radio.IsChecked) radio.IsChecked = false;
            base.OnToggleStateChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // A round mark instead of the check box square.
            pevent.Graphics.Clear(BackColor);
            var box = new Rectangle(0, (Height - 13) / 2, 13, 13);
            ControlPaint.DrawRadioButton(pevent.Graphics, box, IsChecked ? ButtonState.Checked : ButtonState.Normal);
            var textBounds = new Rectangle(16, 0, Width - 16, Height);
            TextRenderer.DrawText(pevent.Graphics, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText,
                ElementBridge.Flags(TextAlign, false));
        }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;

        public RadLabel()
        {
            tree = ElementBridge.CreateTree(this, new RadLabelElement());
            AutoSize = true;
        }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadLabelElement LabelElement => (RadLabelElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
        public ContentAlignment ImageAlignment { get => ImageAlign; set => ImageAlign = value; }
        public bool TextWrap { get; set; } = true;
        public bool ShowItemToolTips { get; set; }
        public BorderPrimitive LabelBorder => LabelElement.BorderPrimitive;
    }

    /// <summary>Shows a button's image and text as its element's DisplayStyle says.</summary>
    internal sealed class ButtonFace
    {
        readonly ButtonBase button;
        readonly RadItem element;
        Image image;
        bool painting;

        internal ButtonFace(ButtonBase button, RadItem element) { this.button = button; this.element = element; }

        internal Image Image { get => image; set { image = value; Apply(); } }
        internal DisplayStyle Style { get => element.DisplayStyle; set { element.DisplayStyle = value; Apply(); } }

        /// <summary>While painting, an image-only button (and a greyed one, below) hands no text to the WinForms painter.</summary>
        internal bool HidesText => painting && (greyed || Style == DisplayStyle.Image || Style == DisplayStyle.None);

        void Apply()
        {
            button.Image = Style == DisplayStyle.Text || Style == DisplayStyle.None ? null : image;
            button.Invalidate();
        }

        /// <summary>
        /// Mono draws a greyed button's text in a shade of its back colour, near black on the white it takes from the screen
        /// behind it (Residents' New Resident, 038's Edit Roles...); Telerik's is grey on any. Given the graphics, a greyed push
        /// button's text is drawn here in grey, where Mono lays it out (not where hiding it would move its image).
        /// </summary>
        internal void Paint(Action paint, Graphics g = null)
        {
            painting = true;
            object[] layout = null;
            if (g != null && monoLayout != null && !button.Enabled && button.Text != "" && (button.Image == null || button.TextImageRelation == TextImageRelation.Overlay))
                monoLayout.Invoke(monoTheme, layout = new object[] { g, button, null, null });
            greyed = layout != null;
            try { paint(); }
            finally { painting = greyed = false; }
            if (layout != null) TextRenderer.DrawText(g, button.Text, button.Font, (Rectangle)layout[2], SystemColors.GrayText, (TextFormatFlags)RadButton.monoTextFlags.GetValue(button));
        }

        static readonly object monoTheme = typeof(Control).Assembly.GetType("System.Windows.Forms.ThemeEngine")?.GetProperty("Current", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null);
        static readonly MethodInfo monoLayout = monoTheme?.GetType().GetMethod("CalculateButtonTextAndImageLayout");
        bool greyed;
    }

    public class RadButtonItem : RadItem
    {
        public RadButtonItem()
        {
            Children.Add(ButtonFillElement = new FillPrimitive());
            Children.Add(BorderElement = new BorderPrimitive());
            Children.Add(TextElement = new TextPrimitive());
            Children.Add(ImagePrimitive = new ImagePrimitive());
        }

        public FillPrimitive ButtonFillElement { get; }
        public BorderPrimitive BorderElement { get; }
        public TextPrimitive TextElement { get; }
        public ImagePrimitive ImagePrimitive { get; }
        public bool ShowBorder { get => BorderElement.IsVisible; set => BorderElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        public bool IsPressed { get; internal set; }
        public DialogResult DialogResult { get => Get(DialogResult.None); set => Set(value); }
    }

    public class RadButtonElement : RadButtonItem { }
    public class RadImageButtonElement : RadButtonElement { }
    public class ActionButtonElement : RadButtonElement { }

    public class RadArrowButtonElement : RadButtonElement
    {
        public RadArrowButtonElement() { Children.Insert(2, Arrow = new ArrowPrimitive(ArrowDirection.Down)); }
        public ArrowPrimitive Arrow { get; }
    }

    public class RadToggleButtonElement : RadButtonElement
    {
        public ToggleState ToggleState { get => Get(ToggleState.Off); set => Set(value); }
        public bool IsChecked { get => ToggleState == ToggleState.On; set => ToggleState = value ? ToggleState.On : ToggleState.Off; }
    }

    public class RadCheckBoxElement : RadToggleButtonElement { }
    public class RadRadioButtonElement : RadToggleButtonElement { }

    public class RadLabelElement : RadItem
    {
        public RadLabelElement()
        {
            Children.Add(FillPrimitive = new FillPrimitive());
            Children.Add(BorderPrimitive = new BorderPrimitive { Visibility = ElementVisibility.Collapsed });
            Children.Add(TextPrimitive = new TextPrimitive());
        }

        public FillPrimitive FillPrimitive { get; }
        public BorderPrimitive BorderPrimitive { get; }
        public TextPrimitive TextPrimitive { get; }
        public bool BorderVisible { get => BorderPrimitive.IsVisible; set => BorderPrimitive.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
    }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);
    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs args);

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState state) { ToggleState = state; }
        public ToggleState ToggleState { get; }
    }

    public class StateChangingEventArgs : CancelEventArgs
    {
        public StateChangingEventArgs(ToggleState oldValue, ToggleState newValue, bool cancel) : base(cancel)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public ToggleState OldValue { get; }
        public ToggleState NewValue { get; }
    }
}
