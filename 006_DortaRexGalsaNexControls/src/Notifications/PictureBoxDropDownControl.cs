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
        private Control _content;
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
            _content = content;
            _dropDown = new DropDownContainer { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, ClientSize = content.Size };
            _dropDown.VisibleChanged += DropDown_VisibleChanged;
        }

        public void OpenDropDown()
        {
            if (_dropDown == null || IsDropped)
            {
                return;
            }

            _dropDown.Controls.Add(_content);
            DropStateChanged?.Invoke(eDropDownState.Dropping);
            _dropDown.ClientSize = _content.Size;
            var anchor = AnchorSize.IsEmpty ? Size : AnchorSize;
            var at = PointToScreen(new Point(DockSide == eDockSide.Right ? anchor.Width - _content.Width : 0, anchor.Height));
            var screen = Screen.FromControl(this).WorkingArea;
            _dropDown.Location = new Point(Math.Max(screen.Left, Math.Min(at.X, screen.Right - _dropDown.Width)), Math.Min(at.Y, screen.Bottom - _dropDown.Height));
            _dropDown.Show(FindForm());
        }

        public void CloseDropDown()
        {
            if (IsDropped)
            {
                _dropDown.Close();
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
                // Still open after the press on the button (Freeze is set, or the press came to no message filter).
                CloseDropDown();
                return;
            }
            OpenDropDown();
        }

        private void DropDown_VisibleChanged(object sender, EventArgs e)
        {
            if (_dropDown.Visible)
            {
                return;
            }
            if (MouseButtons != MouseButtons.None && ClientRectangle.Contains(PointToClient(Cursor.Position)))
            {
                _closedByClickAt = DateTime.Now;
            }
            _dropDown.Controls.Remove(_content);
            DropStateChanged?.Invoke(eDropDownState.Closing);
        }

        /// <summary>
        /// The drop-down window, a borderless form (Mono's ToolTip.Show takes the shown control's top-level control for a
        /// Form: in a ToolStripDropDown, hovering a notification ended in 'Specified cast is not valid'); the shown control
        /// is its child while it is open, so the control reaches it through Parent (closed, the control stands alone, so it
        /// stays Visible: the notification list reloads on a new count only while Visible). It closes when the user clicks
        /// elsewhere, except while Freeze is set (a dialog opened from the content is up); Close() hides it, for the next opening.
        /// </summary>
        public class DropDownContainer : Form, IMessageFilter
        {
            public bool Freeze { get; set; }

            public new void Close()
            {
                Hide();
            }

            /// <summary>
            /// While the window is open, a mouse button pressed in another form of the program closes it (Mono activates no
            /// borderless form on its own, so Deactivate alone would miss it).
            /// </summary>
            protected override void OnVisibleChanged(EventArgs e)
            {
                if (Visible)
                {
                    Application.AddMessageFilter(this);
                }
                else
                {
                    Application.RemoveMessageFilter(this);
                }
                base.OnVisibleChanged(e);
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (Visible && !Freeze && (m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207 || m.Msg == 0xA1 || m.Msg == 0xA4)
                    && FromHandle(m.HWnd)?.TopLevelControl is Form form && form != this)
                {
                    Hide();
                }
                return false;
            }

            protected override void OnDeactivate(EventArgs e)
            {
                base.OnDeactivate(e);
                if (!Freeze)
                {
                    Hide();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _dropDown != null)
            {
                _content.Dispose();
                _dropDown.Dispose();
                _dropDown = null;
            }
            base.Dispose(disposing);
        }
    }
}
