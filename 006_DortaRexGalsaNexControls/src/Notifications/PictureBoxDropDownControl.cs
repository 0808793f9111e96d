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
    /// A picture that opens a drop-down window under itself when clicked (the notification, task
    /// and search buttons of the main window); a second click, a click elsewhere or CloseDropDown
    /// closes it. DropStateChanged tells the owner before the window opens and when it closes.
    /// </summary>
    public class PictureBoxDropDownControl : PictureBox
    {
        private ToolStripDropDown _dropDown;
        private ToolStripControlHost _host;
        private DateTime _closedByClickAt;

        public event DropWindowArgs DropStateChanged;

        public PictureBoxDropDownControl()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            Cursor = Cursors.Hand;
        }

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
            _dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = true };
            _dropDown.Items.Add(_host);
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
            _dropDown.Show(this, new Point(0, Height));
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
