/*
 * Copies the unread messages from MessageList.GetUnreadMessages into a dashboard list, wrapping
 * each MessageInfo in an UnreadMessageInfo and keeping the order they arrive in.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;

namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
    /// <summary>
    /// The logged-in user's unread messages, for the facility dashboard.
    /// </summary>
    [Serializable]
    public class UnreadMessageList : ValmenexHibernateROBusinessListBase<UnreadMessageList, UnreadMessageInfo>
    {
        public static UnreadMessageList Get()
        {
            UnreadMessageList list = new UnreadMessageList();
            // Change events stay off while the rows are added and are turned back on before the
            // list is returned.
            list.RaiseListChangedEvents = false;
            list.IsReadOnly = false;
            foreach (MessageInfo message in MessageList.GetUnreadMessages())
                list.Add(new UnreadMessageInfo(message));
            list.IsReadOnly = false;
            list.RaiseListChangedEvents = true;
            return list;
        }
    }
}
