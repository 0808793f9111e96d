/*
 * Shows a pink error banner after a scan that fails. DisplayInvalidScanMessage plays the buzzer,
 * fills in the title and details, expands the banner, and can start a timer that collapses it
 * again. The collapsed or expanded state is not stored anywhere; Minimized works it out from the
 * control's height.
 */
using System;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass
{
	using Scanning;

	public partial class BarcodeScanError : UserControl
	{
		public BarcodeScanError()
		{
			InitializeComponent();
		}

		private void lblHide_Click(object sender, EventArgs e)
		{
			Minimized = true;
		}

		private int _maximizedWidth = 400;
		public int MaximizedWidth
		{
			get { return _maximizedWidth; }
			set
			{
				_maximizedWidth = value;
				if(!Minimized)
				{
					Width = _maximizedWidth;
				}
			}
		}

		public bool Minimized
		{
			// Collapsed, the control takes the icon's Right and Bottom as its size (38 by 38 from
			// the designer); expanded, it is 150 high. The 100 threshold tells the two apart.
			get { return Height < 100; }
			set
			{
				if(value)
				{
					Size = new System.Drawing.Size(picErrorIcon.Right, picErrorIcon.Bottom);
					BackColor = System.Drawing.Color.White;
				}
				else
				{
					// Math.Max keeps the expanded width at 10 or more, even if MaximizedWidth is
					// zero or negative.
					Size = new System.Drawing.Size(Math.Max(MaximizedWidth, 10), 150);
					BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
				}
				lblHide.Visible = !value;
				lblTitle.Visible = lblHelpInfo.Visible = lblErrorDetails.Visible = !value;
			}
		}

		internal void DisplayInvalidScanMessage(int delaySeconds, ScanResult result)
		{
			try
			{
				// Any failure to play the sound is swallowed, so the message still shows.
				using(var player = new SoundPlayer(Properties.Resources.buzzer))
				{
					player.Play();
				}
			}
			catch { }

			if(_delayHideTimer == null)
			{
				_delayHideTimer = new Timer();
				_delayHideTimer.Tick += DelayHideTimerTick;
			}

			lblTitle.Text = result.ScanErrorMessage;
			// When no details text is given, the details show one line per scan error.
			lblErrorDetails.Text = result.ScanErrorDetails ?? string.Join("\r\n", result.ScanErrors.Select(x => x.ToString()));
			Minimized = false;

			BringToFront();

			// Stopping first lets a new message restart the countdown; for example, 5 seconds
			// becomes 5000 ms. A delay of zero or less leaves the banner open until the user hides
			// it.
			_delayHideTimer.Stop();
			if(delaySeconds > 0)
			{
				_delayHideTimer.Interval = delaySeconds * 1000;
				_delayHideTimer.Start();
			}
		}

		private Timer _delayHideTimer;
		private void DelayHideTimerTick(object sender, EventArgs e)
		{
			// The timer fires once. It is then disposed and set to null, so the next message
			// creates a new one.
			_delayHideTimer.Stop();
			Minimized = true;
			_delayHideTimer.Dispose();
			_delayHideTimer = null;
		}

		private void picErrorIcon_Click(object sender, EventArgs e)
		{
			Minimized = !Minimized;
		}
	}
}
