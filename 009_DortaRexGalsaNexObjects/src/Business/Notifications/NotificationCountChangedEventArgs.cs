using System;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
    /// <summary>
    /// Event information for when the notification count changes on the notification monitor
    /// </summary>
    public class NotificationCountChangedEventArgs: EventArgs
    {
        /// <summary>
        /// Whether the change notification was forced
        /// </summary>
        public bool Force { get; }

        /// <summary>
        /// The count of notifications not yet dismissed
        /// </summary>
        public int Count { get; }

        /// <summary>
        /// Force is true when the event was raised after a data reload rather than a detected count
        /// change.
        /// </summary>
        public NotificationCountChangedEventArgs(bool force, int count)
        {
            Force = force;
            Count = count;
        }

        public override string ToString()
        {
            return $"NotificationCountChangedEventArgs Force={Force}, Count={Count}";
        }
    }
}
