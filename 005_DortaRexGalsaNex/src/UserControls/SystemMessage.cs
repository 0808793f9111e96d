using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// The system message strip of the home screen: the text the server posts for every user, with
    /// its posting time, an optional link for more information and a close button. Closing it raises
    /// ClosedByUser; the home screen then keeps that text hidden until another one is posted.
    /// </summary>
    public class SystemMessage : UserControl
    {
        private readonly Label lblMessage;
        private readonly Label lblPosted;
        private readonly LinkLabel lnkMore;
        private readonly Button btnClose;
        private string _url;

        public event EventHandler ClosedByUser;

        public SystemMessage()
        {
            lblMessage = new Label { Dock = DockStyle.Fill, Font = new Font("Microsoft Sans Serif", 10F), Padding = new Padding(6, 2, 6, 2) };
            lblPosted = new Label { Dock = DockStyle.Bottom, Height = 18, ForeColor = Color.DimGray, Padding = new Padding(6, 0, 0, 0) };
            lnkMore = new LinkLabel { Dock = DockStyle.Bottom, Height = 18, Text = "More information...", Padding = new Padding(6, 0, 0, 0), Visible = false };
            btnClose = new Button { Dock = DockStyle.Right, Width = 28, Text = "X", FlatStyle = FlatStyle.Flat };
            btnClose.FlatAppearance.BorderSize = 0;
            lnkMore.LinkClicked += (s, e) => { if (!string.IsNullOrEmpty(_url)) Process.Start(_url); };
            btnClose.Click += (s, e) =>
            {
                Visible = false;
                ClosedByUser?.Invoke(this, EventArgs.Empty);
            };
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(lblMessage);
            Controls.Add(lnkMore);
            Controls.Add(lblPosted);
            Controls.Add(btnClose);
        }

        /// <summary>
        /// The text shown; ClosedByUser handlers read it to know which message was dismissed.
        /// </summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>
        /// Shows a message: warnings on a red tint, notices on a blue one; the link shows only when
        /// a URL is given, the posting line only when a time is.
        /// </summary>
        public void DisplayMessage(string message, bool isWarning, string url, DateTime? postedDateTime)
        {
            Message = message;
            BackColor = isWarning ? Color.MistyRose : Color.AliceBlue;
            lblMessage.ForeColor = isWarning ? Color.DarkRed : Color.Navy;
            _url = url;
            lnkMore.Visible = !string.IsNullOrEmpty(url);
            lblPosted.Visible = postedDateTime.HasValue;
            lblPosted.Text = postedDateTime.HasValue ? "Posted " + postedDateTime.Value.ToString("g") : string.Empty;
        }

        /// <summary>
        /// Centres the strip across the given control's width (the home screen calls it on resize).
        /// </summary>
        public void ParentControl(Control parent)
        {
            if (parent == null || Parent == null)
                return;
            var parentLeft = Parent.PointToClient(parent.PointToScreen(Point.Empty)).X;
            Left = Math.Max(0, parentLeft + (parent.ClientSize.Width - Width) / 2);
        }
    }
}
