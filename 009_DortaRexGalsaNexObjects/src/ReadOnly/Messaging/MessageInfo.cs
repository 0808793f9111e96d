/*
 * Holds a read-only summary of one message, filled from a SafeDataReader row, with the message
 * text cut to 500 characters while Size keeps the full length. LoadFullMessageText fetches the
 * whole text through Message.Get only when that cut happened. RecipientList and OrganizationList
 * are parsed lazily from comma-separated strings and cached. When a string is blank, they fall
 * back to ContactsInfo, which looks up the recipients of the thread. Reply, ReplyAll and Forward
 * all go through CreateReplyOrForward, which builds a new Message in the same thread with quoted
 * text. RegisterState moves the plain fields in and out of SerializationInfo, but the cached sets
 * and contact info are left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Contacts;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Messaging
{
    /// <summary>
    /// Two instances are equal when their message GUIDs match, whatever their other fields hold.
    /// </summary>
    [Serializable]
    public class MessageInfo : ReadOnlyBase<MessageInfo>
    {

        #region Business Methods

        /// <summary>
        /// Identity of the message, used by GetIdValue, Equals, GetHashCode, MarkRead, Delete and
        /// LoadFullMessageText.
        /// </summary>
        private Guid _messageGuid;
        private int _fromContactId;
        private int _toContactId;
        private DateTime _dateSent;
        private DateTime _dateReceived;
        private string _message;
        private string _senderName;
        private string _senderOrganizationName;
        private string _recipientName;
        private string _recipientOrganizationName;
        /// <summary>
        /// Length of the text before it was cut to 500 characters, so a value larger than
        /// _message.Length shows that the text was cut.
        /// </summary>
        private int _messageLength;
        private string _subject;
        /// <summary>
        /// Null when the ThreadGUID column is DBNull, and then a reply starts a new thread.
        /// </summary>
        private Guid? _threadGuid;
        private int _threadSeqNo;
        private int _priority;
        private bool _multRecips;
        /// <summary>
        /// Display text that, when not empty, replaces the single recipient name in RecipientName.
        /// </summary>
        private string _recipientsListText;
        /// <summary>
        /// Comma-separated contact GUIDs that RecipientList parses.
        /// </summary>
        private string _recipientList;
        /// <summary>
        /// Comma-separated organization ids that OrganizationList parses.
        /// </summary>
        private string _organizationList;
        /// <summary>
        /// Set only by SetMultipleRecipients and carried through RegisterState; nothing in this
        /// class reads it.
        /// </summary>
        private int[] _additionalRecipients;

        /// <summary>
        /// Lazy caches that RegisterState does not register, so after deserialization they are
        /// rebuilt from the list strings on first access.
        /// </summary>
        [NonMobileSerialized]
        private ISet<Guid> _recipientGuids;
        [NonMobileSerialized]
        private ISet<int> _organizationIds;

        /// <summary>
        /// Cache of recipient contact and organization lookups, filled on first use of
        /// ContactsInfo.
        /// </summary>
        [NonSerialized]
        private IEnumerable<ContactOrganizationInfo> _contactsInfo;

        /// <summary>
        /// SqlDateTime.MinValue in _dateReceived marks the message as unread, as IsReceived checks.
        /// </summary>
        private MessageInfo()
        {
            _dateReceived = SqlDateTime.MinValue.Value;
            _message = string.Empty;
            _senderName = string.Empty;
            _senderOrganizationName = string.Empty;
            _recipientName = string.Empty;
            _recipientOrganizationName = string.Empty;
        }

        internal MessageInfo(SafeDataReader dr)
        {
            _dateReceived = SqlDateTime.MinValue.Value;
            _message = string.Empty;
            _senderName = string.Empty;
            _senderOrganizationName = string.Empty;
            _recipientName = string.Empty;
            _recipientOrganizationName = string.Empty;
            _messageGuid = dr.GetGuid("MessageGuid");
            _fromContactId = dr.GetInt32("FromContactId");
            _toContactId = dr.GetInt32("ToContactId");
            _dateSent = dr.GetDateTime("DateSent");
            _dateReceived = dr.GetDateTime("DateReceived");
            _message = dr.GetString("MessageText");
            _senderName = dr.GetString("FromContactFirstName") + " " + dr.GetString("FromContactLastName");
            _recipientName = dr.GetString("ToContactFirstName") + " " + dr.GetString("ToContactLastName");
            _senderOrganizationName = dr.GetString("FromOrganizationName");
            _recipientOrganizationName = dr.GetString("ToOrganizationName");
            _subject = dr.GetString("Subject");
            // ThreadGUID is the only column tested for DBNull here, because it maps to a nullable
            // field.
            _threadGuid = dr.IsDBNull(dr.GetOrdinal("ThreadGUID")) ? (Guid?) null : dr.GetGuid("ThreadGUID");
            _threadSeqNo =dr.GetInt32("ThreadSeqNo");
            _multRecips = dr.GetBoolean("MultipleRecipients");
            _priority = dr.GetInt32("Priority");
            _recipientsListText = dr.GetString("RecipientListText");
            _recipientList = dr.GetString("RecipientList");
            _organizationList = dr.GetString("OrganizationList");

            // Example: a 1200-character text gives Size 1200 and keeps only the first 500
            // characters, so LoadFullMessageText will reload it.
            _messageLength = _message == null ? 0 : _message.Length;
            if (_messageLength > 500)
            {
                _message = _message.Substring(0, 500);
            }
        }

        public int FromContactId
        {
            get { return _fromContactId; }
        }

        public int ToContactId
        {
            get { return _toContactId; }
        }

        public DateTime DateSent
        {
            get { return _dateSent; }
        }

        public DateTime DateReceived
        {
            get { return _dateReceived; }
        }

        public string SenderName
        {
            get { return _senderName; }
        }

        public string SenderOrganizationName
        {
            get { return _senderOrganizationName; }
        }

        public string RecipientName
        {
            // Prefers the recipient list text for multi-recipient messages and otherwise uses the
            // single recipient's name.
            get{return string.IsNullOrEmpty(_recipientsListText) ? _recipientName : _recipientsListText;}
        }

        public string RecipientOrganizationName
        {
            get { return _recipientOrganizationName; }
        }

        public ISet<Guid> RecipientList
        {
            get
            {
                // A blank list string triggers a lookup through ContactsInfo. Otherwise, entries
                // that fail to parse become Guid.Empty and are then dropped, so "a,,bad,b" yields
                // {a, b}. The set is cached even when empty.
                return this._recipientGuids
                       ?? (this._recipientGuids = string.IsNullOrWhiteSpace(this._recipientList)
                                                ? this.ContactsInfo.Select(c => c.ContactGuid).ToSet()
                                                : this._recipientList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                                                     .Select(strGuid => Guid.TryParse(strGuid, out var id) ? id : Guid.Empty)
                                                                     .Where(g => g != Guid.Empty)
                                                                     .ToSet());
            }
        }

        public ISet<int> OrganizationList
        {
            get
            {
                // Entries that fail to parse or are not positive are dropped, so "5,0,x,5" yields
                // {5}. A blank string falls back to the organizations of ContactsInfo.
                return this._organizationIds
                       ?? (this._organizationIds = string.IsNullOrWhiteSpace(this._organizationList)
                                                 ? this.ContactsInfo.Select(c => c.OrganizationId).ToSet()
                                                 : this._organizationList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                                                         .Select(strGuid => int.TryParse(strGuid, out var id) ? id : 0)
                                                                         .Where(orgId => orgId > 0)
                                                                         .ToSet());
            }
        }

        public bool MultipleRecipients
        {
            get { return _multRecips; }
        }

        public Guid? ThreadGUID
        {
            get { return _threadGuid; }
        }

        public int ThreadSeqNo
        {
            get { return _threadSeqNo; }
        }

        public Message.MessagePriority Priority
        {
            get { return (Message.MessagePriority)_priority; }
        }

        public bool IsReceived
        {
            // True once the received time differs from the unread sentinel set in the
            // constructors.
            get { return this._dateReceived != SqlDateTime.MinValue.Value; }
        }

        public string MessageText
        {
            get { return _message; }
        }

        public void LoadFullMessageText()
        {
            // Fetches again only if the text was cut. After loading, the lengths match, so repeat
            // calls do nothing.
            if (this.Size > _message.Length)
            {
                var msg = Message.Get(this.MessageGUID);
                this._message = msg.MessageText;
            }
        }

        public int Size
        {
            get { return _messageLength; }
        }

        public string MessageSummary
        {
            get
            {
                // If the first carriage return comes after position 10, the summary stops there,
                // capped at 100 characters. So "Hello there everyone\r\nmore" gives "Hello there
                // everyone". An early or missing CR (IndexOf returns -1) instead takes the first
                // 100 characters with CR and LF removed, so "Hi\r\nBob" gives "HiBob".
                if (_message.IndexOf('\r') > 10)
                {
                    return _message.Substring(0, Math.Min(_message.IndexOf('\r'), Math.Min(100, _message.Length)));
                }
                else
                {
                    return
                        _message.Substring(0, Math.Min(100, _message.Length)).Replace("\r", "").Replace("\n", "");
                }
            }
        }

        public string Subject
        {
            // A message without a subject shows its summary instead.
            get { return string.IsNullOrEmpty(_subject) ? MessageSummary : _subject; }
        }

        public Guid MessageGUID
        {
            get { return _messageGuid; }
        }

        public void MarkRead()
        {
            // Saves the read time and updates the local copy. The two DateTime.Now calls are
            // separate, so the stored and local times can differ slightly.
            Message.MarkMessageRead(_messageGuid,System.DateTime.Now);
            _dateReceived = System.DateTime.Now;
        }

        /// <summary>
        /// Chooses how CreateReplyOrForward fills the recipient and organization lists.
        /// </summary>
        private enum ReplyType
        {
            Reply,
            ReplyAll
        }

        /// <summary>
        /// Forward passes no contact, so ToContactId and the lists stay as CreateNewMessage set
        /// them. A contact without a replyType sets only ToContactId.
        /// </summary>
        private Message CreateReplyOrForward(string prefix, int? toContactId = null, ReplyType? replyType = null)
        {
            Message newMsg = Message.CreateNewMessage();
            if (toContactId.HasValue)
            {
                newMsg.ToContactId = toContactId.Value;

                //Get the org id for the reply toContactId
                if(replyType.HasValue)
                {
                    var replyOrgInfo = GetOrgIdForContactCommand.GetOrganizationId(toContactId.Value);

                    // Reply addresses just the sender and the sender's organization. ReplyAll
                    // removes the logged-in user and the sender from RecipientList, then adds the
                    // sender back once. For example, {me, A, B} with sender S gives "A,B,S".
                    // ReplyAll also adds the sender's organization to the existing organization
                    // set.
                    if (replyType.Value == ReplyType.Reply)
                    {
                        newMsg.OrganizationList = replyOrgInfo.OrganizationId.ToString();
                        newMsg.RecipientList = replyOrgInfo.ContactGuid.ToString();
                    }
                    else if (replyType == ReplyType.ReplyAll)
                    {
                        //fix up recips to exclude our own guid plus the reply-to contact
                        newMsg.RecipientList = string.Join(",",
                            new List<Guid>(this.RecipientList.Except(new[] {UserIdentity.LoggedInUser.ContactGUID, replyOrgInfo.ContactGuid})){replyOrgInfo.ContactGuid});

                        //add the reply-to org and set that property
                        newMsg.OrganizationList = string.Join(",", new HashSet<int>(this.OrganizationList) { replyOrgInfo.OrganizationId });
                    }
                }
            }
            // Keeps the thread, or starts one when this message had none, and places the new
            // message one step after this one.
            newMsg.ThreadGUID = _threadGuid ?? Guid.NewGuid();
            newMsg.ThreadSeqNo = _threadSeqNo + 1;
            newMsg.Subject = Subject;
            // The prefix is added only when missing, so "RE: Hi" stays as it is, while replying to
            // "FW: Hi" gives "RE: FW: Hi".
            if (!newMsg.Subject.StartsWith(prefix))
            {
                newMsg.Subject = prefix + " " + newMsg.Subject;
            }
            // Must run before quoting, since _message may hold only its first 500 characters.
            LoadFullMessageText();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("--- Original Message from {0} at {1} ---", _senderName, _dateSent));
            // Quotes each line with ">  ". Only "\r\n" splits lines, so a lone "\n" stays inside a
            // quoted line.
            foreach (string line in MessageText.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                sb.AppendLine(">  " + line);
            }
            // Two leading line breaks leave room above the quote for the new text. The trim
            // removes the break left by the last AppendLine.
            newMsg.MessageText = "\r\n\r\n" + sb;
            newMsg.MessageText = newMsg.MessageText.TrimEnd(new char[] { '\r', '\n' });

            return newMsg;
        }

        public Message Reply()
        {
            return CreateReplyOrForward("RE:", this._fromContactId, ReplyType.Reply);
        }

        public Message ReplyAll()
        {
            return CreateReplyOrForward("RE:", this._fromContactId, ReplyType.ReplyAll);
        }

        public Message Forward()
        {
            return CreateReplyOrForward("FW:");
        }

        /// <summary>
        /// The message GUID serves as the business-object id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _messageGuid;
        }

        public override bool Equals(object obj)
        {
            // Equality depends on the message guid alone, and so does the hash code, so equal
            // objects hash alike.
            if (obj is MessageInfo)
            {
                return this._messageGuid.Equals(((MessageInfo) obj)._messageGuid);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            // Only the message GUID feeds the hash, which matches Equals.
            int hashCode = -1765519079;
            hashCode = hashCode * -1521134295 + EqualityComparer<Guid>.Default.GetHashCode(_messageGuid);
            return hashCode;
        }

        /// <summary>
        /// Overwrites the read time, the extra recipient ids and the recipient organization name of
        /// an already loaded instance.
        /// </summary>
        internal void SetMultipleRecipients(DateTime msgReadTime, int[] recipientIDs, string recipientOrganizationName )
        {
            this._dateReceived = msgReadTime;
            this._additionalRecipients = recipientIDs;
            _recipientOrganizationName = recipientOrganizationName;
        }

        public void Delete()
        {
            // Marks the message deleted in storage. This object's fields are left unchanged.
            Message.MarkMessageDeleted(this._messageGuid);
        }

#region Contact Info

        private IEnumerable<ContactOrganizationInfo> RetrieveRecipientInfo()

        {
            // The HashSet collapses repeated recipients across the thread's messages into one id
            // each.
            var contactIds = new HashSet<int>();

            if (this.ThreadGUID != null)
            {
                // Collects the ToContactId of each thread message returned for this thread,
                // sequence number and sender. A message with no thread uses its own recipient
                // only.
                foreach (var msg in MessageList.GetMessagesFromThread(this.ThreadGUID.Value, this.ThreadSeqNo, this.FromContactId))
                {
                    contactIds.Add(msg.ToContactId);
                }
            }
            else
            {
                contactIds.Add(this.ToContactId);
            }

            // Resolves all gathered contacts in one lookup, returning contact GUIDs and
            // organization ids.
            return GetOrgIdForContactCommand.GetOrganizationId(contactIds.ToArray());
        }

        /// <summary>
        /// Runs the thread query at most once per instance, and only when a list string is blank.
        /// </summary>
        private IEnumerable<ContactOrganizationInfo> ContactsInfo => this._contactsInfo ?? (this._contactsInfo = RetrieveRecipientInfo());

#endregion

        /// <summary>
        /// One method both writes and reads state depending on getState. Each key must stay the
        /// same in both directions for a value to round-trip.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info,getState);
            GetOrSet(info,"_messageGuid",ref this._messageGuid,getState);
            GetOrSet(info,"_fromContactId",ref this._fromContactId,getState);
            GetOrSet(info,"_toContactId",ref this._toContactId,getState);
            GetOrSet(info,"_dateSent",ref this._dateSent,getState);
            GetOrSet(info,"_dateReceived",ref this._dateReceived,getState);
            GetOrSet(info,"_message",ref this._message,getState);
            GetOrSet(info,"_senderName",ref this._senderName,getState);
            GetOrSet(info,"_senderOrganizationName",ref this._senderOrganizationName,getState);
            GetOrSet(info,"_recipientName",ref this._recipientName,getState);
            GetOrSet(info,"_recipientOrganizationName",ref this._recipientOrganizationName,getState);
            GetOrSet(info,"_messageLength",ref this._messageLength,getState);
            GetOrSet(info,"_subject",ref this._subject,getState);
            GetOrSet(info,"_threadGuid",ref this._threadGuid,getState);
            GetOrSet(info,"_threadSeqNo",ref this._threadSeqNo,getState);
            GetOrSet(info,"_priority",ref this._priority,getState);
            GetOrSet(info,"_multRecips",ref this._multRecips,getState);
            GetOrSet(info,"_recipientsListText",ref this._recipientsListText,getState);
            GetOrSet(info,"_recipientList",ref this._recipientList,getState);
            GetOrSet(info,"_organizationList",ref this._organizationList,getState);
            GetOrSet(info,"_additionalRecipients",ref this._additionalRecipients,getState);


        }
        #endregion

    }


}
