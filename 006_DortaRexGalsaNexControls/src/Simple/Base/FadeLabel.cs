using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple.Base
{
    /// <summary>
    /// A label whose text fades each time it is set: FadeMode.Out shows it in its ForeColor and
    /// blends it into the background, FadeMode.In the other way round. FadeRate is the percent
    /// of the way gone on each tick (50 ms), so 3 fades in about 1.7 s.
    /// </summary>
    public class FadeLabel : Label
    {
        public enum FadeMode { In, Out }

        private readonly Timer _timer = new Timer { Interval = 50 };
        private Color _textColor;
        private int _percent;

        public FadeLabel()
        {
            _timer.Tick += (s, e) => Step();
        }

        public int FadeRate { get; set; } = 3;

        public FadeMode FadingMode { get; set; } = FadeMode.Out;

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Setting the same text again starts the fade again.
                if (_timer.Enabled) base.ForeColor = _textColor;
                _textColor = base.ForeColor;
                _percent = 0;
                Step();
                _timer.Start();
            }
        }

        private void Step()
        {
            _percent = Math.Min(100, _percent + Math.Max(1, FadeRate));
            int shown = FadingMode == FadeMode.Out ? 100 - _percent : _percent;
            Color back = BackColor == Color.Transparent && Parent != null ? Parent.BackColor : BackColor;
            base.ForeColor = Color.FromArgb(
                back.R + (_textColor.R - back.R) * shown / 100,
                back.G + (_textColor.G - back.G) * shown / 100,
                back.B + (_textColor.B - back.B) * shown / 100);
            if (_percent >= 100)
            {
                _timer.Stop();
                // Faded out, the label keeps its colour for the next text and shows nothing.
                if (FadingMode == FadeMode.Out) base.ForeColor = _textColor;
                Visible = FadingMode == FadeMode.In;
            }
            else
            {
                Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
