/*
 * Lists who received a notification and whether each recipient acknowledged it. On Load,
 * ReloadData fetches a table through GetNotificationRecipientListCommand for the stored id and
 * archive flag, then copies each row into the Notifications table and formats the acknowledgement
 * time with TimeOfNotification. An empty result shows a message and sets DialogResult to Cancel,
 * which closes the dialog when it is shown modally.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    public partial class NotificationRecipientListDialog : BaseForms.SkinnedFormBase
    {
        private Guid _userNotificationId;
        private ContactList _contacts;
        private bool _isArchived;

        private Guid UserNotificationId
        { get { return _userNotificationId;} }

        public NotificationRecipientListDialog(Guid userNotificationId, ContactList contacts, bool isArchived)
        {
            InitializeComponent();
            _contacts = contacts;
            _userNotificationId = userNotificationId;
            _isArchived = isArchived;
        }

        private void NotificationRecipientListDialog_Load(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void ReloadData()
        {
            var ds = GetNotificationRecipientListCommand.Get(_userNotificationId, _isArchived);
            foreach (DataRow dr in ds.Rows)
            {
                var newRow = Notifications.NewRow();
                newRow[0] = dr["ContactName"];
                newRow[1] = dr["Acknowledged"];
                // Columns are filled by position: name, acknowledged flag, then acknowledger and
                // time only for acknowledged rows, leaving the last two unset otherwise; a DBNull
                // Acknowledged value makes the bool cast throw.
                if ((bool) dr["Acknowledged"])
                {
                    newRow[2] = dr["AcknowledgedByContactName"];
                    newRow[3] = TimeOfNotification((DateTime) dr["AcknowledgedTimeStampUTC"]);
                }
                Notifications.Rows.Add(newRow);
            }
            if (Notifications.Rows.Count == 0)
            {
                MessageBoxOK.ShowMessageBox("No Recipients Available",
                                            "Recipient List no longer valid. Rule assignment changes may have rendered list invalid.",
                                            ParentForm, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.Cancel;
            }
            bsRecipients.Position = 0;
        }

        private string TimeOfNotification(DateTime utcTime, bool extended = false)
        {
            string timeDisplay = string.Empty;
            // ToLocalTime treats a value whose Kind is Unspecified as UTC, so the stored timestamp
            // is read as UTC before the span is measured.
            TimeSpan n = DateTime.Now - utcTime.ToLocalTime();
            if (n.Days >= 7) return string.Format("{0:MMM-dd hh:mm tt}",utcTime.ToLocalTime());
            if (n.Days > 0)
            { timeDisplay = string.Format("{0} day{1},", Convert.ToInt32(n.Days), n.Days == 1 ? string.Empty : "s");}
            // Hours appear whenever there are whole days, even zero hours: 2 days 0 hours 4
            // minutes gives "2 days,0 hours,4 minutes ago", while 45 minutes gives "45 minutes
            // ago"; spans of 7 days or more return only the date text.
            if (n.Days + n.Hours > 0)
            { timeDisplay += string.Format("{0} hour{1},", Convert.ToInt32(n.Hours), n.Hours == 1 ? string.Empty : "s");}
            timeDisplay += string.Format("{0} minute{1} ago", Convert.ToInt32(n.Minutes), n.Minutes == 1 ? string.Empty : "s");
            if (extended)
            { timeDisplay += string.Format("  ({0:MMM-dd hh:mm tt})", utcTime.ToLocalTime());}
            return timeDisplay;
        }
    }
}
