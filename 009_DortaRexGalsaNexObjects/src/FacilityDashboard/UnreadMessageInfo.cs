using System;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.FacilityDashboard
{
    /// <summary>
    /// Dashboard row of one unread message of the logged-in user, with the organization it came
    /// from; the message itself is kept for the details pane. The facility and the pharmacy
    /// dashboards list it.
    /// </summary>
    [Serializable]
    public class UnreadMessageInfo : MultiServerItem<UnreadMessageInfo>
    {
        private MessageInfo _messageInfo;

        private UnreadMessageInfo() { }

        internal UnreadMessageInfo(MessageInfo messageInfo)
        {
            _messageInfo = messageInfo;
        }

        protected override object GetIdValue()
        {
            return _messageInfo.MessageGUID;
        }

        public MessageInfo MessageInfo { get { return _messageInfo; } }
        public string Sender { get { return _messageInfo.SenderName; } }
        public string Recipient { get { return _messageInfo.RecipientName; } }
        public string Facility { get { return _messageInfo.SenderOrganizationName; } }
        public DateTime DateSent { get { return _messageInfo.DateSent; } }
        public string Subject { get { return _messageInfo.Subject; } }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_messageInfo", ref _messageInfo, getState);
        }
    }
}
