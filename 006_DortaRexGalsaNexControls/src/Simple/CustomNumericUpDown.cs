using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class CustomNumericUpDown : NumericUpDown
    {
        // A NumericUpDown contains a TextBox and a UpDownButton.
        static readonly int UPDOWN_CONTROL_INDEX = 0;   // UpDown control is the first
        /// <summary>
        /// Both indexes rely on the child order NumericUpDown creates.
        /// </summary>
        static readonly int TEXTBOX_CONTROL_INDEX = 1;  // Textbox is the second

        private bool _hideUpDownButton = false;
        private bool _hideZeroValue = false;
        private bool _hideTrailingZeros = false;

        public CustomNumericUpDown()
        {
            InitializeComponent();
        }
        public CustomNumericUpDown(bool hideZeroValue, bool hideTrailingZeros)
            : this()
        {
            HideZeroValue = hideZeroValue;
            HideTrailingZeros = hideTrailingZeros;
            // Reformat now so the initial text reflects the flags.
            UpdateEditText();
        }
        /// <summary>
        /// Gets or sets a value indicating whether the UpDown Buttons are hidden or not.
        /// </summary>
        /// <value><c>true</c> if UpDown Buttons are hidden; otherwise, <c>false</c>.</value>
        public bool HideUpDownButtons
        {
            get { return _hideUpDownButton; }
            set
            {
                // Get a reference to the UpDownButton control
                Control upDownButton = this.Controls[UPDOWN_CONTROL_INDEX];
                // Hidden and disabled so it takes no clicks. OnPaint clears what would show
                // through.
                upDownButton.Visible = !value;
                upDownButton.Enabled = !value;
                _hideUpDownButton = value;
            }
        }
        public bool HideZeroValue
        {
            get { return _hideZeroValue; }
            set { _hideZeroValue = value; }
        }
        public bool HideTrailingZeros
        {
            get { return _hideTrailingZeros; }
            set { _hideTrailingZeros = value; }
        }

        // Not painting the UpDown Button
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_hideUpDownButton)
            {
                // Clears the Paint
                e.Graphics.Clear(System.Drawing.SystemColors.Window);
            }
            base.OnPaint(e);
        }
        // To handle Hide Zero Value and Hide Trailing Zeros
        protected override void UpdateEditText()
        {
            // An empty box stays empty while the value is zero.
            if (this.Controls[TEXTBOX_CONTROL_INDEX].Text == string.Empty && this.Value == 0)
                return;
            if (HideZeroValue && this.Value == 0)
            {
                this.Controls[TEXTBOX_CONTROL_INDEX].Text = string.Empty;
                return;
            }
            // if HideTrailingZeros = true, new value cannot contain decimal part
            // so if we have defined setting to avoid thousand separator display
            // set value to format which never display any thousand separators
            if (HideTrailingZeros && this.Value % 1 == 0)
            {
                this.Controls[TEXTBOX_CONTROL_INDEX].Text = String.Format("{0:F0}", this.Value);
                return;
            }
            base.UpdateEditText();
            // Remove any trailing zeros from decimal portion
            if (HideTrailingZeros)
            {
                string currentValue = this.Controls[TEXTBOX_CONTROL_INDEX].Text;
                // For example, "2.50" becomes "2.5" and "2.00" becomes "2". Text without a
                // decimal separator is left as is.
                string decimalSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                if (currentValue.Contains(decimalSeparator))
                    this.Controls[TEXTBOX_CONTROL_INDEX].Text = currentValue.TrimEnd(new char[] { '0' }).TrimEnd(decimalSeparator.ToCharArray());
            }
        }
        // Mono's UpDownBase leaves ChangingText set when the box writes the text it already shows (no TextChanged to clear
        // it): the user's next keystroke then counted as the box's own, and Value kept the old number. .NET's setter clears it.
        public override string Text { get => base.Text; set { base.Text = value; ChangingText = false; } }
        // Mono's arrow buttons leave the box unfocused (.NET's take the focus), so the number they set was never validated
        // into the box's binding when the user went on to Save.
        public override void UpButton() { Focus(); base.UpButton(); }
        public override void DownButton() { Focus(); base.DownButton(); }
        protected override void OnValidating(CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                // Commits typed text to Value before Validating handlers run, so they see the
                // typed number.
                if (this.UserEdit)
                    this.ValidateEditText();
            }
            base.OnValidating(e);
        }

	}
}
