using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    /// <summary>
    /// The two moments of a drop-down that its owner follows: about to open, and closing.
    /// </summary>
    public enum eDropDownState
    {
        Dropping,
        Closing
    }

    public delegate void DropWindowArgs(eDropDownState state);

    /// <summary>
    /// The edge of the button the drop-down window lines up with.
    /// </summary>
    public enum eDockSide
    {
        Left,
        Right
    }

    /// <summary>
    /// A picture that opens a drop-down window under itself when clicked (the notification, task
    /// and search buttons of the main window); a second click, a click elsewhere or CloseDropDown
    /// closes it. DropStateChanged tells the owner before the window opens and when it closes.
    /// </summary>
    public class PictureBoxDropDownControl : PictureBox
    {
        private DropDownContainer _dropDown;
        private ToolStripControlHost _host;
        private DateTime _closedByClickAt;

        public event DropWindowArgs DropStateChanged;

        public PictureBoxDropDownControl()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Left: the window opens under the button from its left edge; Right: it ends at the
        /// button's right edge (for buttons at the right of a bar).
        /// </summary>
        public eDockSide DockSide { get; set; }

        /// <summary>
        /// The part of the button (from its top left) the window hangs from; empty: the whole button.
        /// </summary>
        public Size AnchorSize { get; set; }

        public bool IsDropped
        {
            get { return _dropDown != null && _dropDown.Visible; }
        }

        /// <summary>
        /// The control shown in the drop-down window, at its own size.
        /// </summary>
        protected void InitializeDropDown(Control content)
        {
            _host = new ToolStripControlHost(content) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty, Size = content.Size };
            _dropDown = new DropDownContainer { Padding = Padding.Empty, AutoSize = true };
            _dropDown.Items.Add(_host);
            _dropDown.PerformLayout();
            _dropDown.Closed += DropDown_Closed;
        }

        public void OpenDropDown()
        {
            if (_dropDown == null || IsDropped)
            {
                return;
            }

            DropStateChanged?.Invoke(eDropDownState.Dropping);
            _host.Size = _host.Control.Size;
            var anchor = AnchorSize.IsEmpty ? Size : AnchorSize;
            _dropDown.Show(this, new Point(DockSide == eDockSide.Right ? anchor.Width - _host.Width : 0, anchor.Height));
            // Mono places the hosted control up by the button's offset in its window (its top rows were out of sight).
            _host.Control.Location = Point.Empty;
        }

        public void CloseDropDown()
        {
            if (IsDropped)
            {
                _dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
            }
        }

        /// <summary>
        /// A click on the button while its window is open closes the window first (as a click
        /// outside it); that same click must not open it again.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if ((DateTime.Now - _closedByClickAt).TotalMilliseconds < 500)
            {
                return;
            }
            if (IsDropped)
            {
                // Under Mono a click outside no longer closes the window once a dialog was shown from it.
                CloseDropDown();
                return;
            }
            OpenDropDown();
        }

        private void DropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.AppClicked && ClientRectangle.Contains(PointToClient(Cursor.Position)))
            {
                _closedByClickAt = DateTime.Now;
            }
            DropStateChanged?.Invoke(eDropDownState.Closing);
        }

        /// <summary>
        /// The drop-down window; the shown control is its child, so the control reaches it through
        /// Parent. While Freeze is set (a dialog opened from the content is up) the window stays open
        /// when the user clicks elsewhere; Close() still closes it.
        /// </summary>
        public class DropDownContainer : ToolStripDropDown
        {
            public bool Freeze { get; set; }

            protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
            {
                if (Freeze && e.CloseReason != ToolStripDropDownCloseReason.CloseCalled)
                {
                    e.Cancel = true;
                }
                base.OnClosing(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _dropDown != null)
            {
                _dropDown.Dispose();
                _dropDown = null;
            }
            base.Dispose(disposing);
        }
    }
}
