/*
 * Renders one notification as a row. The constructor copies the age text, the trimmed message and
 * a priority icon from a UserNotificationInfo, and ControlIndex stripes the background. Clicking
 * the two check pictures raises Dismiss or DismissAll, and double-clicking the icon, the text or
 * the row raises ShowDetail. Each event passes the unit itself as sender, so a container that
 * subscribes reads Notification from the sender to act on the right item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects.Business.Notifications;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    public partial class NotificationDashboardUnit : UserControl
    {
        public event EventHandler Dismiss;
        public event EventHandler DismissAll;
        public event EventHandler ShowDetail;

        private int _controlIndex;
        private UserNotificationInfo _notification;

        public UserNotificationInfo Notification
        {
            get { return _notification; }
            private set { _notification = value; }
        }

        public int ControlIndex
        {
            get { return _controlIndex; }
            set
            {
                _controlIndex = value;
                // Stripes rows by parity: indexes 0, 2 and 4 get Control, while 1, 3 and 5 get
                // ControlLight. The two dismiss pictures are given the same colour so their areas
                // match the row.
                this.BackColor = _controlIndex%2 == 0 ? SystemColors.Control : SystemColors.ControlLight;
                picDismiss.BackColor = this.BackColor;
                picDismissAll.BackColor = this.BackColor;
            }
        }

        public NotificationDashboardUnit(UserNotificationInfo uni, int controlIndex)
        {
            // InitializeComponent must run first because every following line writes to designer
            // controls; a null uni or a null Message throws here.
            InitializeComponent();
            lblAge.Text = uni.AgeOrShortDate;
            string notificationMessage = uni.Message.Trim();
            if (notificationMessage.StartsWith("\r\n"))
            { notificationMessage = notificationMessage.Substring(2);}
            lblNotificationContent.Text = notificationMessage;
            Notification = uni;
            ControlIndex = controlIndex;
            // Priority 1 gives a red exclamation, 2 a gold triangle and 3 a blue triangle; any
            // other value keeps the designer's triangle image and the panel's default colour.
            switch (uni.Priority)
            {
                case 1:
                    picInfo.Image = Resources.fa_exclamation;
                    pnlInfoImg.BackColor = Color.Red;
                    break;
                case 2:
                    picInfo.Image = Resources.fa_exclamation_triangle;
                    pnlInfoImg.BackColor = Color.Gold;
                    break;
                case 3:
                    picInfo.Image = Resources.fa_exclamation_triangle;
                    pnlInfoImg.BackColor = Color.Blue;
                    break;
            }
        }

        private void picDismiss_Click(object sender, EventArgs e)
        {
            if (Dismiss != null)
            { Dismiss(this, EventArgs.Empty);}
        }

        private void picDismissAll_Click(object sender, EventArgs e)
        {
            if (DismissAll != null)
            { DismissAll(this, EventArgs.Empty);}
        }

        private void lblNotificationContent_DoubleClick(object sender, EventArgs e)
        {
            if (ShowDetail != null)
            { ShowDetail(this, EventArgs.Empty);}
        }

        private void OnToolTipRequest(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
            {
                // Matches on the control's Name string, so renaming a control in the designer
                // stops its tip. Each case also overwrites ToolTipTitle on the shared ToolTip
                // component, and that title then also appears on the dismiss pictures' hover tips
                // in place of the designer's "Information".
                switch (c.Name)
                {
                    case "picDismiss":
                        UnitToolTips.ToolTipTitle = "Dismiss Option";
                        UnitToolTips.Show("Dismiss this notification from your queue",c);
                        break;
                    case "picDismissAll":
                        UnitToolTips.ToolTipTitle = "Dismiss Option";
                        UnitToolTips.Show("Dismiss this notification from everyone's queue",c);
                        break;
                    case "lblNotificationContent":
                        UnitToolTips.ToolTipTitle = "View Option";
                        UnitToolTips.Show("Double-click to see more detail about this notification",c);
                        break;
                }
            }
        }
    }
}
