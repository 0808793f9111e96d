// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): text box, masked edit box,
// date-time picker and spin editor on their WinForms counterparts, and the host item that puts
// a WinForms control in an element tree.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>An element that stands for a WinForms control; it passes on the control's input events.</summary>
    public class RadHostItem : RadItem
    {
        public RadHostItem(Control hostedControl)
        {
            HostedControl = hostedControl;
            if (hostedControl == null) return;
            hostedControl.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            hostedControl.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
            hostedControl.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
            hostedControl.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            hostedControl.MouseDown += (s, e) => RaiseMouseDown(e);
            hostedControl.GotFocus += (s, e) => GotFocus?.Invoke(this, e);
            hostedControl.LostFocus += (s, e) => LostFocus?.Invoke(this, e);
        }

        public Control HostedControl { get; }
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;
        public event MouseEventHandler MouseUp;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public override string Text { get => HostedControl?.Text ?? ""; set { if (HostedControl != null) HostedControl.Text = value; } }
    }

    public class RadTextBoxItem : RadHostItem
    {
        public RadTextBoxItem(TextBoxBase textBox) : base(textBox) { }

        TextBoxBase Box => (TextBoxBase)HostedControl;
        public bool ReadOnly { get => Box.ReadOnly; set => Box.ReadOnly = value; }
        public bool Multiline { get => Box.Multiline; set => Box.Multiline = value; }
        public int MaxLength { get => Box.MaxLength; set => Box.MaxLength = value; }
        public int SelectionStart { get => Box.SelectionStart; set => Box.SelectionStart = value; }
        public int SelectionLength { get => Box.SelectionLength; set => Box.SelectionLength = value; }
        public string NullText { get => Get(""); set { Set(value); Box.Invalidate(); } }
        public HorizontalAlignment TextAlign { get => (Box as TextBox)?.TextAlign ?? HorizontalAlignment.Left; set { if (Box is TextBox t) t.TextAlign = value; } }
        public void SelectAll() => Box.SelectAll();
    }

    public class RadTextBoxElement : RadItem
    {
        public RadTextBoxElement(TextBoxBase textBox)
        {
            Children.Add(Fill = new FillPrimitive());
            Children.Add(Border = new BorderPrimitive());
            Children.Add(TextBoxItem = new RadTextBoxItem(textBox));
            Children.Add(ClearButton = new RadButtonElement { Visibility = ElementVisibility.Collapsed });
        }

        public FillPrimitive Fill { get; }
        public BorderPrimitive Border { get; }
        public RadTextBoxItem TextBoxItem { get; }
        public RadButtonElement ClearButton { get; }
        public bool ShowBorder { get => Border.IsVisible; set => Border.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        public bool UseGenericBorderPaint { get => Get(false); set => Set(value); }
        public bool ShowClearButton { get => Get(false); set => Set(value); }
        public string NullText { get => TextBoxItem.NullText; set => TextBoxItem.NullText = value; }
        public HorizontalAlignment TextAlign { get => TextBoxItem.TextAlign; set => TextBoxItem.TextAlign = value; }
    }

    /// <summary>
    /// A WinForms text box. Every change of its text passes TextChanging first; a handler that
    /// cancels it keeps the old text. The null text shows while the box is empty.
    /// </summary>
    public class RadTextBox : TextBox, ISupportInitialize, IElementChangeSink, INotifyPropertyChanged
    {
        readonly ComponentThemableElementTree tree;
        readonly Dictionary<RadButtonElement, Button> elementButtons = new Dictionary<RadButtonElement, Button>();
        bool loaded;

        public RadTextBox()
        {
            tree = ElementBridge.CreateTree(this, new RadTextBoxElement(this));
            InitializeTextElement();
        }

        protected virtual void InitializeTextElement() { }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadTextBoxElement TextBoxElement => (RadTextBoxElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public string NullText { get => TextBoxElement.NullText; set => TextBoxElement.NullText = value; }
        public bool ShowNullText { get; set; }
        public bool AutoScroll { get; set; }
        public bool ShowClearButton { get => TextBoxElement.ShowClearButton; set => TextBoxElement.ShowClearButton = value; }

        public event TextChangingEventHandler TextChanging;

        protected virtual void OnTextChanging(TextChangingEventArgs e) => TextChanging?.Invoke(this, e);

        /// <summary>Raised by derived boxes for their own bound properties.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// .NET's binding takes a change of the box's property from PropertyChanged; Mono's listens
        /// only to a &lt;Property&gt;Changed event, so the box writes its bindings of that property back itself.
        /// </summary>
        protected virtual void OnNotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            foreach (Binding binding in DataBindings)
                if (binding.PropertyName == propertyName && binding.DataSourceUpdateMode == DataSourceUpdateMode.OnPropertyChanged) binding.WriteValue();
        }

        /// <summary>
        /// Button elements put into the text box's element tree (a search or expand button) show as
        /// small buttons at its right edge; a click on one clicks the element.
        /// </summary>
        bool IElementChangeSink.OnElementChanged(RadElement element, string property)
        {
            if (RootElement.Children.Count == 0) return false;
            var buttons = TextBoxElement.ChildrenHierarchy.OfType<RadButtonElement>().Where(b => b != TextBoxElement.ClearButton && b.FindAncestor<RadButtonElement>() == null).ToList();
            foreach (var gone in elementButtons.Keys.Except(buttons).ToList()) { Controls.Remove(elementButtons[gone]); elementButtons.Remove(gone); }
            foreach (var item in buttons)
            {
                if (!elementButtons.TryGetValue(item, out var button))
                {
                    button = new Button { Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, TabStop = false, Cursor = Cursors.Default, BackColor = SystemColors.Window };
                    button.FlatAppearance.BorderSize = 0;
                    var clicked = item;
                    button.Click += (s, e) => clicked.PerformClick();
                    elementButtons[item] = button;
                    Controls.Add(button);
                }
                button.Image = item.Image;
                button.Text = item.Image == null ? item.Text : "";
                button.Width = Math.Max(16, (item.Image?.Width ?? TextRenderer.MeasureText(item.Text ?? "", Font).Width) + 4);
                button.Visible = item.IsVisible && item.AncestorsVisible();
                button.Enabled = item.Enabled;
            }
            return element is RadButtonElement || element.FindAncestor<RadButtonElement>() != null;
        }

        protected virtual void OnLoad(Size desiredSize) { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!loaded) { loaded = true; OnLoad(Size); }
        }

        bool Allows(string oldText, string newText)
        {
            if (oldText == newText) return true;
            var args = new TextChangingEventArgs(oldText, newText);
            OnTextChanging(args);
            return !args.Cancel;
        }

        public override string Text
        {
            get => base.Text;
            set { value = value ?? ""; if (Allows(base.Text, value)) base.Text = value; }
        }

        /// <summary>Typing, backspace, delete and paste are checked before they change the text.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || ReadOnly) return;
            string text = base.Text, newText;
            if (e.KeyChar == '\b')
                newText = SelectionLength > 0 ? text.Remove(SelectionStart, SelectionLength)
                    : SelectionStart > 0 ? text.Remove(SelectionStart - 1, 1) : text;
            else if (!char.IsControl(e.KeyChar) || (e.KeyChar == '\r' && Multiline && AcceptsReturn))
                newText = text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar == '\r' ? Environment.NewLine : e.KeyChar.ToString());
            else return;
            if (!Allows(text, newText)) e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || ReadOnly) return;
            string text = base.Text, newText = null;
            if (e.KeyCode == Keys.Delete)
                newText = SelectionLength > 0 ? text.Remove(SelectionStart, SelectionLength)
                    : SelectionStart < text.Length ? text.Remove(SelectionStart, 1) : text;
            else if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                // Pasted here: Mono pastes nothing once the key's handler has read the clipboard.
                string paste = Clipboard.ContainsText() ? Clipboard.GetText() : "";
                e.Handled = e.SuppressKeyPress = true;
                if (Allows(text, text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, paste))) SelectedText = paste;
                return;
            }
            if (newText != null && !Allows(text, newText)) { e.Handled = true; e.SuppressKeyPress = true; }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x000F && TextLength == 0 && !string.IsNullOrEmpty(NullText) && !Focused)
                using (var g = CreateGraphics())
                    TextRenderer.DrawText(g, NullText, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }

    public enum MaskType { None, DateTime, Numeric, Standard, Regex, IP, EMail, TimeSpan }

    public class RadMaskedEditBoxElement : RadTextBoxElement
    {
        public RadMaskedEditBoxElement(TextBoxBase textBox) : base(textBox) { }
    }

    /// <summary>
    /// A WinForms masked text box. Value is the text without the mask's literals for a standard
    /// mask, a number for a numeric mask and a date for a date mask.
    /// </summary>
    public class RadMaskedEditBox : MaskedTextBox, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;
        MaskType maskType = MaskType.None;
        string mask = "";

        public RadMaskedEditBox() { tree = ElementBridge.CreateTree(this, new RadMaskedEditBoxElement(this)); }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadMaskedEditBoxElement MaskedEditBoxElement => (RadMaskedEditBoxElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public string NullText { get => MaskedEditBoxElement.NullText; set => MaskedEditBoxElement.NullText = value; }
        public event EventHandler ValueChanged;

        /// <summary>A null text is taken as empty, as Telerik's box takes it (Mono's MaskedTextBox threw on it).</summary>
        public override string Text { get => base.Text; set => base.Text = value ?? ""; }

        public MaskType MaskType { get => maskType; set { maskType = value; ApplyMask(); } }
        public new string Mask { get => mask; set { mask = value ?? ""; ApplyMask(); } }

        /// <summary>Only a standard mask is a WinForms mask; numeric and date masks are .NET format strings.</summary>
        void ApplyMask() => base.Mask = maskType == MaskType.Standard ? mask : "";

        public object Value
        {
            get
            {
                switch (maskType)
                {
                    case MaskType.Standard:
                        var format = TextMaskFormat;
                        TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
                        var value = base.Text;
                        TextMaskFormat = format;
                        return value;
                    case MaskType.Numeric:
                        return decimal.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out var number) ? (object)number : null;
                    case MaskType.DateTime:
                        return DateTime.TryParse(Text, out var date) ? (object)date : null;
                    default:
                        return Text;
                }
            }
            set
            {
                if (value == null) Text = "";
                else if (value is IFormattable f && (maskType == MaskType.Numeric || maskType == MaskType.DateTime)) Text = f.ToString(mask, CultureInfo.CurrentCulture);
                else Text = value.ToString();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A WinForms date-time picker that can also hold no value; it then shows its null text.</summary>
    public class RadDateTimePicker : DateTimePicker, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;
        bool isNull;
        DateTimePickerFormat format = DateTimePickerFormat.Long;
        string customFormat;

        public RadDateTimePicker() { tree = ElementBridge.CreateTree(this, new RadDateTimePickerElement()); }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadDateTimePickerElement DateTimePickerElement => (RadDateTimePickerElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public string NullText { get => DateTimePickerElement.NullText; set { DateTimePickerElement.NullText = value; ShowFormat(); } }
        public new DateTimePickerFormat Format { get => format; set { format = value; ShowFormat(); } }
        public new string CustomFormat { get => customFormat; set { customFormat = value; ShowFormat(); } }

        /// <summary>The shown date; setting it reads the text as a date (text that is none leaves the value).</summary>
        public override string Text
        {
            get => base.Text;
            set { if (DateTime.TryParse(value, out DateTime date)) Value = date; }
        }

        public DateTime? NullableValue
        {
            get => isNull ? (DateTime?)null : Value;
            set { if (value == null) SetToNullValue(); else Value = value.Value; }
        }

        public void SetToNullValue()
        {
            isNull = true;
            ShowFormat();
            OnValueChanged(EventArgs.Empty);
        }

        /// <summary>The date; one outside MinDate..MaxDate takes the nearer end, where 006's DateTimePickerWithBounds pulls it (RadDateTimePicker takes it; a DateTimePicker throws).</summary>
        public new DateTime Value
        {
            get => base.Value;
            set
            {
                value = value > MaxDate ? MaxDate : value < MinDate ? MinDate : value;
                bool wasNull = isNull;
                isNull = false;
                if (wasNull) ShowFormat();
                if (base.Value != value) base.Value = value;
                else if (wasNull) OnValueChanged(EventArgs.Empty);
            }
        }

        void ShowFormat()
        {
            if (isNull)
            {
                base.Format = DateTimePickerFormat.Custom;
                base.CustomFormat = string.IsNullOrEmpty(NullText) ? " " : "'" + NullText.Replace("'", "") + "'";
            }
            else
            {
                base.Format = format;
                // A one-letter format is .NET's standard one ("g"), as RadDateTimePicker formats; a picker shows nothing for it.
                base.CustomFormat = customFormat?.Length == 1 ? CultureInfo.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns(customFormat[0])[0] : customFormat;
            }
        }

        // The bounds are kept here, Mono's own left open: its keyboard edit of a part (a digit typed, an arrow key) sets the
        // base Value, which threw past them (the program closed when it threw as the box lost the focus); the value is pulled back.
        DateTime minDate = MinimumDateTime, maxDate = MaximumDateTime;
        public new DateTime MinDate { get => minDate; set { minDate = value; if (Value < value) Value = value; } }
        public new DateTime MaxDate { get => maxDate; set { maxDate = value; if (Value > value) Value = value; } }

        protected override void OnValueChanged(EventArgs e)
        {
            if (base.Value > maxDate || base.Value < minDate) Value = base.Value;
            else base.OnValueChanged(e);
        }

        /// <summary>Hands the bounds to Mono's drop-down calendar before it opens, as Telerik's calendar refuses a day past them
        /// (Mono's knows none: a day past MaxDate picked was taken, then pulled back to MaxDate). It refuses a day before MinDate's
        /// time, so it is given MinDate's day.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (typeof(DateTimePicker).GetField("month_calendar", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(this) is MonthCalendar calendar)
            {
                calendar.MaxDate = MaximumDateTime;
                calendar.MinDate = MinDate.Date;
                calendar.MaxDate = MaxDate;
            }
            base.OnMouseDown(e);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            if (isNull) { isNull = false; ShowFormat(); OnValueChanged(EventArgs.Empty); }
            base.OnCloseUp(eventargs);
        }
    }

    public class RadDateTimePickerElement : RadItem
    {
        public string NullText { get => Get(""); set => Set(value); }
        public DateTime? NullDate { get => Get<DateTime?>(); set => Set(value); }
    }

    public class RadSpinEditor : NumericUpDown, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;

        public RadSpinEditor() { tree = ElementBridge.CreateTree(this, new RadSpinElement()); }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadSpinElement SpinElement => (RadSpinElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        // Mono's UpDownBase leaves ChangingText set when the box writes the text it already shows (no TextChanged to clear
        // it): the user's next keystroke then counted as the box's own, and Value kept the old number. .NET's setter clears it.
        public override string Text { get => base.Text; set { base.Text = value; ChangingText = false; } }
        public bool ShowUpDownButtons { get => Controls.Count == 0 || Controls[0].Visible; set { if (Controls.Count > 0) Controls[0].Visible = value; } }
        public bool ShowBorder { get; set; } = true;
        public bool EnableNullValueInput { get; set; }
        public string NullableValue { get; set; }
    }

    public class RadSpinElement : RadItem
    {
        public bool ShowBorder { get => Get(true); set => Set(value); }
    }
}
