using System;
using System.Windows.Forms;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    /// <summary>
    /// Label that can show an asterisk after its text. In Warning status the asterisk turns
    /// WarningColor and RelatedControl gets an outline.
    /// </summary>
    public class MandatoryFieldLabel : Label
    {
        public enum StatusType
        {
            Normal,
            Warning
        }

        /// <summary>
        /// Two spaces appended to the text reserve room for the asterisk that OnPaint draws. The
        /// asterisk itself is never part of Text.
        /// </summary>
        private static string ASTERISK_CHAR = "  ";

        /// <summary>
        /// Text as last assigned, before padding, so ShowAsterisk can re-pad it.
        /// </summary>
        private string _originalText;
        private StatusType _status;

        private Control _relatedControl;
        public Color WarningColor { get; set; } = Color.Red;

        public MandatoryFieldLabel()
        {
            //In new versions of Framework, Label doesn't use compatible 
            //text rendering engine so labels with an asterisk don't show as well as expected.
            //The following statement sets the text rendering engine to the 
            //one used in previous Framework versions and the asterisk displays correctly.
            UseCompatibleTextRendering = true;
        }

        public Control RelatedControl
        {
            get
            {
                return _relatedControl;
            }
            set
            {
                if (_relatedControl != null)
                {
                    _relatedControl.Paint -= UpdateRelatedControl;
                }
                _relatedControl = value;
                if (_relatedControl != null)
                {
                    // The outline is drawn during the related control's own Paint event.
                    _relatedControl.Paint += UpdateRelatedControl;
                }
            }
        }

        public Func<bool> ValidationCallback { get; set; }

        public bool IsValid
        {
            get
            {
                // A callback, when set, decides validity alone.
                if (ValidationCallback != null)
                {
                    return ValidationCallback.Invoke();
                }
                if (RelatedControl == null)
                {
                    return true;
                }
                // Valid when the text is not blank and does not contain "select" in any case. A
                // prompt such as "Please select" therefore counts as empty.
                return !string.IsNullOrWhiteSpace(RelatedControl.Text) && RelatedControl.Text.IndexOf("select", StringComparison.OrdinalIgnoreCase) < 0;
            }
        }

        private bool _showAsterisk;
        public bool ShowAsterisk
        {
            get
            {
                return _showAsterisk;
            }
            set
            {
                _showAsterisk = value;
                // _showAsterisk is set first because ProcessText reads it. Reassigning Text adds
                // or drops the padding.
                Text = _originalText;
            }
        }

        public StatusType Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                // Repaints both controls so the asterisk colour and the outline follow the new
                // status.
                this.Invalidate();
                RelatedControl?.Invalidate();
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The stored and returned Text includes the padding.
                base.Text = ProcessText(value);
            }
        }

        private void UpdateRelatedControl(object sender, PaintEventArgs e)
        {
            // A disabled label draws no outline.
            if (this.Enabled)
            {
                if (Status == StatusType.Warning)
                {
                    // Width - 1 and Height - 1 keep the right and bottom edges inside the control.
                    using (Pen pen = new Pen(WarningColor))
                    {
                        e.Graphics.DrawRectangle(pen,
                            new Rectangle(0, 0, RelatedControl.Width - 1, RelatedControl.Height - 1));
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowAsterisk)
            {
                return;
            }
            int top = 0;
            int x = Size.Width;

            //Measure the string with the font and border width
            using (StringFormat sf1 = new StringFormat())
            {
                // MeasureTrailingSpaces makes the two padding spaces count toward the width that
                // places the asterisk.
                sf1.FormatFlags = (StringFormatFlags.DirectionRightToLeft | StringFormatFlags.MeasureTrailingSpaces) | StringFormatFlags.NoClip;
                SizeF size = e.Graphics.MeasureString(Text, Font, Size, sf1,
                           out var charactersFitted, out var linesFilled);
                if (linesFilled > 1)
                {
                    // Moves down by all but one line height so the asterisk sits on the last line.
                    // Example: height 39 over 3 lines gives 39 - 13 = 26.
                    top += (int)size.Height - (int)size.Height / linesFilled;
                }

                //if textalign property of Label is TopRight, TopLeft or TopCenter then
                //draw the string 2 pixels up from the label's top border
                if (TextAlign == ContentAlignment.TopRight || TextAlign == ContentAlignment.TopLeft || TextAlign == ContentAlignment.TopCenter)
                {
                    top += -2;
                }
                //if TextAlign is MiddleRight, MiddleCenter or MiddleleLeft then
                //draw it the middle of the measured string
                else if (TextAlign == ContentAlignment.MiddleRight || TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.MiddleLeft)
                {
                    // Example: label height 23 and text height 13 give (10 / 2) - 2 = 3. The
                    // result is never above -2.
                    top += Math.Max(-2, (Size.Height - (int)size.Height) / 2 - 2);
                }
                //else if TextAlign is BottomLeft, BottomCenter or BottomRight then 
                //draw it at the bottom of the label
                else if (TextAlign == ContentAlignment.BottomLeft || TextAlign == ContentAlignment.BottomCenter || TextAlign == ContentAlignment.BottomRight)
                {
                    top += Math.Max(-2, Size.Height - (int)size.Height - 2);
                }

                //if textalign is topright , bottomright or middleright
                //move some horizontal pixels from right border  to draw string
                if (TextAlign == ContentAlignment.TopRight || TextAlign == ContentAlignment.BottomRight || TextAlign == ContentAlignment.MiddleRight)
                {
                    x = Size.Width - 8;
                }
                //if textalign is topleft , bottomLeft or middleLeft
                //do not draw the asterisk  immediately. Move it away from string by 10 pixels
                else if (TextAlign == ContentAlignment.TopLeft || TextAlign == ContentAlignment.BottomLeft || TextAlign == ContentAlignment.MiddleLeft)
                {
                    // Places it 10 px back from the end of the measured text, inside the padding.
                    x = (int)size.Width - 10;
                }
                //if textAlign is topcenter,bottomcenter,middleCenter
                //do not draw on the horizontal center but 4 pixels  from it
                else if (TextAlign == ContentAlignment.TopCenter || TextAlign == ContentAlignment.BottomCenter || TextAlign == ContentAlignment.MiddleCenter)
                {
                    x = ((Size.Width / 2) + ((int)size.Width / 2) - 8);
                }
            }

            // Grey when disabled, otherwise ForeColor or WarningColor by status.
            using (Brush textBrush = new SolidBrush(Enabled ? ((Status == StatusType.Normal) ? ForeColor : WarningColor) : SystemColors.GrayText))
            {
                // The asterisk is drawn 2 points larger than the label font.
                using (Font f1 = new Font(Font.FontFamily, Font.Size + 2f))
                {
                    e.Graphics.DrawString("*", f1, textBrush, x, top);
                }
            }
        }

        private string ProcessText(string src)
        {
            _originalText = src;
            // Blank text gets no padding.
            if (!ShowAsterisk || string.IsNullOrWhiteSpace(src))
            {
                return src;
            }
            return src + ASTERISK_CHAR;
        }
    }
}
