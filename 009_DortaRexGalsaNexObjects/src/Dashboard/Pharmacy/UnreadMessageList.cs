using System;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    /// <summary>
    /// Unread messages of the logged-in user from the facilities of a pharmacy (Guid.Empty: all of
    /// them), for the pharmacy dashboard.
    /// </summary>
    [Serializable]
    public class UnreadMessageList : MultiServerList<UnreadMessageList, UnreadMessageInfo>
    {
        public static UnreadMessageList Get(int pharmacyId, Guid alcGuid)
        {
            UnreadMessageList list = new UnreadMessageList();
            list.RaiseListChangedEvents = false;
            list.IsReadOnly = false;
            foreach (MessageInfo message in MessageList.GetUnreadMessagesByPharmacy(pharmacyId, alcGuid))
                list.Add(new UnreadMessageInfo(message));
            list.IsReadOnly = true;
            list.RaiseListChangedEvents = true;
            return list;
        }
    }
}
