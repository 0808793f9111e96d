/*
 * Lets callers mute this item's property-change notifications while they change it in code.
 * Suspend and resume calls nest: notifications stay muted until each suspend has been matched by a
 * resume.
 */
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// List view data item whose property change notifications can be suspended while it is updated manually.
    /// </summary>
    internal class CustomListViewDataItem : ListViewDataItem
    {
        /// <summary>
        /// Nesting depth of open suspend calls; zero means notifications are raised.
        /// </summary>
        private byte suspendPropertyNotifications = 0;

        public CustomListViewDataItem(object value)
            : base(value)
        {
        }

        public void SuspendPropertyNotifications()
        {
            this.suspendPropertyNotifications++;
        }

        public void ResumePropertyNotifications()
        {
            // Extra resume calls stop at zero, so an unmatched resume cannot make the count
            // negative.
            if (this.suspendPropertyNotifications > 0)
            {
                this.suspendPropertyNotifications--;
            }
        }

        protected override void OnNotifyPropertyChanged(PropertyChangedEventArgs args)
        {
            if (this.suspendPropertyNotifications > 0)
            {
                return;
            }

            base.OnNotifyPropertyChanged(args);
        }
    }
}
