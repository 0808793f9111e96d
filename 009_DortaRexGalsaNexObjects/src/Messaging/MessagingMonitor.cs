using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;

namespace DortaRex.GalsaNex.Objects.Messaging
{
    /// <summary>
    /// Polls the signed-in user's unread messages (as ReminderMonitor polls reminders): at Start and
    /// then every PollInterval. UnreadMessages holds the last list read; MessagingEventHub.NewMessages
    /// is raised when the set of unread messages differs from the one before (the first poll
    /// always raises it). A failed poll keeps the last list and is traced.
    /// </summary>
    public static class MessagingMonitor
    {
        private static readonly TimeSpan PollInterval = TimeSpan.FromMinutes(2);
        private static readonly object Sync = new object();
        private static Timer _timer;
        private static HashSet<Guid> _lastGuids;
        private static volatile IList<MessageInfo> _unreadMessages = new List<MessageInfo>();

        public static IList<MessageInfo> UnreadMessages => _unreadMessages;

        public static void Start()
        {
            lock (Sync)
            {
                _timer?.Dispose();
                _lastGuids = null;
                _timer = new Timer(_ => Refresh(), null, TimeSpan.Zero, PollInterval);
            }
        }

        public static void Stop()
        {
            lock (Sync)
            {
                _timer?.Dispose();
                _timer = null;
                _unreadMessages = new List<MessageInfo>();
                _lastGuids = null;
            }
        }

        /// <summary>
        /// Reads the unread messages now (the message center calls it after marking one read).
        /// </summary>
        public static void Refresh()
        {
            List<MessageInfo> messages;
            try
            {
                messages = MessageList.GetUnreadMessages().ToList();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unread messages could not be read: " + ex.Message);
                return;
            }

            bool changed;
            lock (Sync)
            {
                var guids = new HashSet<Guid>(messages.Select(m => m.MessageGUID));
                changed = _lastGuids == null || !_lastGuids.SetEquals(guids);
                _lastGuids = guids;
                _unreadMessages = messages;
            }

            if (changed)
                MessagingEventHub.OnNewMessages(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The messaging events of the monitor; each handler runs on its own, so one that fails does
    /// not keep the others from running.
    /// </summary>
    public static class MessagingEventHub
    {
        public static event EventHandler NewMessages;

        public static void OnNewMessages(object sender, EventArgs e)
        {
            var handlers = NewMessages;
            if (handlers == null)
                return;
            foreach (EventHandler handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(sender, e);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("NewMessages handler failed: " + ex.Message);
                }
            }
        }
    }
}
