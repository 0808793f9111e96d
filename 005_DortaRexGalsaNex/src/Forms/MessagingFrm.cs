/*
 * Keeps one message-center window whose list is rebuilt from MessageList each time it becomes
 * visible, when Refresh is clicked, and after a new message is sent or the details pane reports a
 * message marked read or deleted. Each row carries its MessageInfo in Tag, and selecting a row
 * hands that object to the MessageDetails pane. Reload calls MessagingMonitor.Refresh before
 * relisting, while the Refresh button only relists.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Messaging;
using DortaRex.GalsaNex.Objects.Messaging;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// The message center: one window for the whole session (Instance), listing the user's unread
    /// messages and those read in the last 30 days, newest first, with the selected one shown in
    /// full (reply, forward, mark read, delete). Closing it only hides it.
    /// </summary>
    public class MessagingFrm : SkinnedFormBase
    {
        private const int ReadDaysShown = 30;
        private static MessagingFrm _instance;
        private readonly ListView lvMessages;
        private readonly MessageDetails ctlDetails;

        public static MessagingFrm Instance
        {
            get
            {
                // Once the form has been closed in a way OnFormClosing does not intercept and has
                // been disposed, the getter builds a fresh window instead of handing out a dead
                // one.
                if (_instance == null || _instance.IsDisposed)
                    _instance = new MessagingFrm();
                return _instance;
            }
        }

        private MessagingFrm()
        {
            Caption = "Message Center";
            ClientSize = new Size(900, 560);
            var pnlTop = new Panel { Dock = DockStyle.Top, Height = 40 };
            var btnNew = new Button { Text = "New Message", Location = new Point(8, 6), Size = new Size(110, 28) };
            var btnRefresh = new Button { Text = "Refresh", Location = new Point(124, 6), Size = new Size(90, 28) };
            pnlTop.Controls.Add(btnNew);
            pnlTop.Controls.Add(btnRefresh);
            lvMessages = new ListView { Dock = DockStyle.Left, Width = 420, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            lvMessages.Columns.Add("From", 130);
            lvMessages.Columns.Add("Subject", 170);
            lvMessages.Columns.Add("Sent", 110);
            ctlDetails = new MessageDetails { Dock = DockStyle.Fill };
            // Docked controls are laid out from the last added to the first, so the top panel
            // takes its strip first, the list then takes the left 420 pixels, and the details
            // pane, added first, fills the rest.
            contentPanel.Controls.Add(ctlDetails);
            contentPanel.Controls.Add(lvMessages);
            contentPanel.Controls.Add(pnlTop);

            btnNew.Click += (s, e) =>
            {
                using (var dlg = new NewMessageDlg())
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        Reload();
            };
            btnRefresh.Click += (s, e) => LoadMessages();
            lvMessages.SelectedIndexChanged += (s, e) =>
                ctlDetails.Message = lvMessages.SelectedItems.Count > 0 ? (MessageInfo)lvMessages.SelectedItems[0].Tag : null;
            ctlDetails.MessageMarkedRead += (s, e) => Reload();
            ctlDetails.MessageDeleted += (s, e) => Reload();
            // Showing the window again after it was hidden relists, so each showing reflects
            // MessageList at that moment.
            VisibleChanged += (s, e) => { if (Visible) LoadMessages(); };
        }

        private void Reload()
        {
            MessagingMonitor.Refresh();
            LoadMessages();
        }

        private void LoadMessages()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var unread = MessageList.GetUnreadMessages();
                // The range starts at midnight 30 days before today, not 30 times 24 hours before
                // now, and ends at the current time.
                var read = MessageList.GetReadMessages(DateTime.Today.AddDays(-ReadDaysShown), DateTime.Now);
                lvMessages.BeginUpdate();
                lvMessages.Items.Clear();
                // Both sets are merged and sorted together by DateSent, so unread rows are not
                // grouped first; rows whose IsReceived is false are set in bold instead.
                foreach (var message in unread.Concat(read).OrderByDescending(m => m.DateSent))
                {
                    // The "g" format gives the current culture's short date and short time.
                    var item = new ListViewItem(new[] { message.SenderName, message.Subject, message.DateSent.ToString("g") }) { Tag = message };
                    if (!message.IsReceived)
                        item.Font = new Font(lvMessages.Font, FontStyle.Bold);
                    lvMessages.Items.Add(item);
                }
                lvMessages.EndUpdate();
                // The rebuilt list has no selection, so the details pane is emptied rather than
                // left showing a message that may have been deleted.
                ctlDetails.Message = null;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling the close and hiding keeps the same instance and its state for the
                // next showing.
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
