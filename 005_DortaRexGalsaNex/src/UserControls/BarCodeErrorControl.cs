using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// An inline notice for a scan the screen could not use (the destruction screen's prescription
    /// scan): the text of the kind of error, with the scanner's buzzer. Unless kept shown it hides
    /// itself after a few seconds; a click hides it at once.
    /// </summary>
    public class BarCodeErrorControl : UserControl
    {
        public enum ScanMessageType
        {
            InvalidMedRx
        }

        private const int HideAfterMilliseconds = 5000;
        private readonly Label lblMessage;
        private readonly Timer _hideTimer = new Timer { Interval = HideAfterMilliseconds };

        public BarCodeErrorControl()
        {
            lblMessage = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold),
                ForeColor = Color.DarkRed,
                BackColor = Color.MistyRose
            };
            lblMessage.Click += (s, e) => Visible = false;
            _hideTimer.Tick += (s, e) =>
            {
                _hideTimer.Stop();
                Visible = false;
            };
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblMessage);
        }

        public void DisplayInvalidScanMessage(ScanMessageType type, bool playBuzzer, bool keepShown)
        {
            switch (type)
            {
                case ScanMessageType.InvalidMedRx:
                    lblMessage.Text = "The scanned barcode does not match any medication of a resident.\r\nPlease scan the prescription label again.";
                    break;
            }

            if (playBuzzer)
            {
                try
                {
                    using (var player = new System.Media.SoundPlayer(Properties.Resources.buzzer))
                    {
                        player.Play();
                    }
                }
                catch
                {
                    // No sound device: the notice is shown all the same.
                }
            }

            Visible = true;
            BringToFront();
            _hideTimer.Stop();
            if (!keepShown)
                _hideTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _hideTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
