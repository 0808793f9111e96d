using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Summary description for Message.
    /// </summary>
    [Serializable]
    [Class(0, Table ="tblMessage", Lazy=false, SelectBeforeUpdate=true)]
    [MapToDatabase(DBConnectionGroup.Default, DBConnectionGroup.Default)]
    public class Message : BusinessBase<Message>
    {
        /// <summary>
        /// An empty guid means unsaved, and NHibernate assigns a comb guid when the row is
        /// inserted.
        /// </summary>
        [Id(0, Name="_messageGuid", Column="MessageGuid", UnsavedValue=Database.EMPTY_GUID_STRING, Type="Guid", Access="field")]
        [Generator(1, Class="guid.comb")] 
        private System.Guid   _messageGuid;

        [Version(2, Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        [Property(3, Column = "FromContactId", Type = "Int32", Access = "field")]
        private int _fromContactId;

        [Property(4, Column = "ToContactId", Type = "Int32", Access = "field")]
        private int _toContactId;

        [Property(5, Column="DateSent", Type="DateTime", Access="field" )]
        private DateTime _dateSent;

        [Property(6, Column="DateReceived", Type="DateTime", Access="field" )]
        private DateTime _dateReceived;

        [Property(7, Column="MessageText", Type="StringClob", Access="field")]
        [Column(SqlType="NTEXT")]
        private string   _message;

        [Property(8, Column="Subject", Type="String", Length=255, Access="field" )]
        private string   _subject;

        [Property(9, Column="ThreadGUID", Type="Guid", Access="field")]
        private Guid?    _threadGuid;

        [Property(Column = "ThreadSeqNo", Type = "Int32", Access = "field")]
        private int      _threadSeqNo;

        [Property(Column = "MultipleRecipients", Type = "Boolean", Access = "field")]
        private bool     _multRecipients;

        [Property(Column = "Priority", Type = "Int32", Access = "field")]
        private int      _priority;

        /// <summary>
        /// This shares order index 8 with Subject.
        /// </summary>
        [Property(8, Column="RecipientListText", Type="String", Length=500, Access="field" )]
        private string   _recipientListText;

        [Property(Column = "offline_available", Type = "Boolean", Access = "field")]
        private bool     _offlineAvail;
        
        [Property(Column = "RecipientList", Type = "String", Length = 1000, Access = "field")]
        private string _recipientList;

        // organization list is used for specifying which organization(s) to recieve the message
        // used by admin for sending admin->manager messages
        [Property(Column = "OrganizationList", Type = "String", Length = 100, Access = "field")]
        private string _organizationList;

        /// <summary>
        /// Not mapped. Each id becomes its own copied message row in DataPortal_Insert.
        /// </summary>
        private int[] _additionalRecipients;

        #region Business Properties and Methods

        /// <summary>
        /// The values are not contiguous: Urgent is 4, not 3. Code that casts an int to this type
        /// can get a value with no name.
        /// </summary>
        public enum MessagePriority
        {
            Low = 0,
            Normal = 1,
            High = 2,
            Urgent = 4
        }

        private Message()
        { /* Required by MobileFormatter to use private constructors. */
            // SqlDateTime.MinValue is used as the "not received" marker. IsReceived compares
            // against it, and it also fits within the database's date range where
            // DateTime.MinValue would not.
            _dateReceived = System.Data.SqlTypes.SqlDateTime.MinValue.Value; 
            _message = string.Empty;
            _multRecipients = true;
            _priority = (int) MessagePriority.Normal;
            _offlineAvail = true;
            // Every new message starts its own thread. A reply must set ThreadGUID and ThreadSeqNo
            // itself to join an existing thread.
            _threadGuid = System.Guid.NewGuid();
            _threadSeqNo = 0;
        }

        private Message(int fromContactId)
            : this()
        {
            _fromContactId = fromContactId;
        }

        /// <summary>
        /// Gets the FromContactId property value.
        /// </summary>
        public int FromContactId
        {
            get { return _fromContactId; }
        }

        /// <summary>
        /// Gets or sets the ToContactId property value.
        /// </summary>
        public int ToContactId
        {
            get { return _toContactId; }
            set { SetPropertyValue<int>(ref _toContactId, value, "ToContactId"); }
        }

        /// <summary>
        /// Gets or sets the DateSent property value.
        /// </summary>
        public DateTime DateSent
        {
            get { return _dateSent; }
            set { SetPropertyValue<DateTime>(ref _dateSent, value, "DateSent"); }
        }

        /// <summary>
        /// Gets or sets the DateReceived property value.
        /// </summary>
        public DateTime DateReceived
        {
            get { return _dateReceived; }
            set { SetPropertyValue<DateTime>(ref _dateReceived, value, "DateReceived"); }
        }

        /// <summary>
        /// Gets or sets the Message property value.
        /// </summary>
        public string MessageText
        {
            get { return _message; }
            set { SetPropertyValue<string>(ref _message, value, "MessageText"); }
        }

        /// <summary>
        /// Gets or sets the Subject property value.
        /// </summary>
        public string Subject
        {
            get { return GetPropertyValue<string>(_subject); }
            set { SetPropertyValue<string>(ref _subject, value, "Subject"); }
        }

        /// <summary>
        /// Gets or sets the ThreadGUID property value.
        /// </summary>
        public Guid? ThreadGUID
        {
            get { return GetPropertyValue<Guid?>(_threadGuid); }
            set { SetPropertyValue<Guid?>(ref _threadGuid, value, "ThreadGUID", false); }
        }

        /// <summary>
        /// Gets or sets the ThreadSeqNo property value.
        /// </summary>
        public int ThreadSeqNo
        {
            get { return GetPropertyValue<int>(_threadSeqNo); }
            set { SetPropertyValue<int>(ref _threadSeqNo, value, "ThreadSeqNo", false); }
        }
        
        /// <summary>
        /// Gets or sets the MultipleRecipients property value.
        /// </summary>
        public bool MultipleRecipients
        {
            get { return GetPropertyValue<bool>(_multRecipients); }
            set { SetPropertyValue<bool>(ref _multRecipients, value, "MultipleRecipients"); }
        }

        /// <summary>
        /// Gets or sets the AvailableOffline property value.
        /// </summary>
        public bool AvailableOffline
        {
            get { return GetPropertyValue<bool>(_offlineAvail); }
            set  { SetPropertyValue<bool>(ref _offlineAvail, value, "AvailableOffline"); }
        }

        /// <summary>
        /// Gets or sets the RecipientListText property value.
        /// </summary>
        public string RecipientListText
        {
            get { return GetPropertyValue<string>(_recipientListText); }
            set { SetPropertyValue<string>(ref _recipientListText, value, "RecipientListText"); }
        }

        /// <summary>
        /// Gets or sets the RecipientList property value.
        /// </summary>
        public string RecipientList
        {
            get { return GetPropertyValue<string>(_recipientList); }
            set { SetPropertyValue<string>(ref _recipientList, value, "RecipientList"); }
        }

        /// <summary>
        /// Gets or sets the OrganizationList property value.
        /// </summary>
        public string OrganizationList
        {
            get { return GetPropertyValue<string>(_organizationList); }
            set { SetPropertyValue<string>(ref _organizationList, value, "OrganizationList"); }
        }

        /// <summary>
        /// Setting this also sets MultipleRecipients, true only for a non-empty array. It writes
        /// the field directly, so the object is not marked dirty.
        /// </summary>
        public int[] AdditionalRecipientIDs
        {
            get { return _additionalRecipients; }
            set 
            { 
                _additionalRecipients = value; 
                _multRecipients = (_additionalRecipients != null && _additionalRecipients.Length >0); 
            }
        }

        /// <summary>
        /// Gets or sets the Priority property value.
        /// </summary>
        public MessagePriority Priority
        {
            // NoInlining keeps these accessors as real calls.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (MessagePriority) GetPropertyValue<int>(_priority); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _priority = (int) value;  }
        }

        public bool IsReceived
        {
            get { return _dateReceived != SqlDateTime.MinValue.Value; }
        }

        /// <summary>
        /// Marks the object dirty so the new received time is saved on the next save.
        /// </summary>
        public void MarkReceived()
        {
            _dateReceived = DateTime.Now;
            MarkDirty();
        }

        /// <summary>
        /// The reply is a new message from the current user to this message's sender. Subject and
        /// thread are not copied.
        /// </summary>
        public Message Reply()
        {
            var replyMessage = CreateNewMessage();
            replyMessage.ToContactId = FromContactId;
            return replyMessage;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _messageGuid;
        }

        /// <summary>
        /// Saves the message.
        /// </summary>
        public override Message Save()
        {
            // The send time is stamped when an unsaved message is first saved, so any value set
            // earlier is overwritten. Later saves keep the original send time.
            if (_messageGuid == System.Guid.Empty)
                _dateSent = DateTime.Now;
            return base.Save();
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.NullReferenceException">
        /// The <paramref name="obj"/> parameter is null.
        /// </exception>
        public override bool Equals(object obj)
        {
            // Two messages are equal when their guids match. Unsaved messages all have an empty
            // guid, so they compare equal to one another.
            if (obj is Message)
                return _messageGuid.Equals(((Message) obj)._messageGuid);

            return base.Equals(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The hash uses only the guid, matching Equals, so equal messages hash the same.
                int hash = -392242929;

                hash = hash * -1521134295 + EqualityComparer<Guid>.Default.GetHashCode(_messageGuid);

                return hash;
            }
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Factory Methods

        public static Message CreateNewMessage()
        {
            return new Message(UserIdentity.LoggedInUser.ContactId);
        }

        /// <summary>
        /// Writes only the received date, straight to the central database, without loading the
        /// message or checking its version.
        /// </summary>
        internal static void MarkMessageRead(System.Guid messageGuid, DateTime readDate)
        {
            DataPortal.Execute<MarkMessageReadCommand>(new MarkMessageReadCommand(messageGuid, readDate));
        }

        /// <summary>
        /// A soft delete that sets IsDeleted to 1. The row stays in the table.
        /// </summary>
        internal static void MarkMessageDeleted(System.Guid messageGuid)
        {
            DataPortal.Execute<MarkMessageDeletedCommand>(new MarkMessageDeletedCommand(messageGuid));
        }

        public static Message Get(System.Guid messageGuid)
        {
            return DataPortal.Fetch<Message>(new IdentityCriteria(typeof(Message), messageGuid));
        }
        #endregion

        #region Data Access
        [Serializable]
        internal class MarkMessageReadCommand : CommandBase
        {
            private System.Guid _messageGuid;
            private DateTime _readDate;

            private MarkMessageReadCommand()
            {
            }

            public MarkMessageReadCommand(System.Guid messageGuid, DateTime readDate)
            {
                _messageGuid = messageGuid;
                _readDate = readDate;
            }

            public System.Guid MessageGuid { get { return _messageGuid; } }
            public DateTime ReadDate { get { return _readDate; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_messageGuid", ref _messageGuid, getState);
                GetOrSet(info, "_readDate", ref _readDate, getState);
            }

            protected override void DataPortal_Execute()
            {
                using (IDbConnection cn = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
                {
                    using (IDbCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        // The values go in as parameters, never as concatenated text. A guid that
                        // matches no row updates nothing and raises no error.
                        cmd.CommandText = "Update tblMessage Set DateReceived=@dateReceived Where MessageGuid=@messageGuid";

                        Database.BuildCommandParameters(cmd, "@dateReceived", ReadDate, "@messageGuid", MessageGuid);

                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
        }

        [Serializable]
        internal class MarkMessageDeletedCommand : CommandBase
        {
            private System.Guid _messageGuid;

            private MarkMessageDeletedCommand()
            {
            }

            public MarkMessageDeletedCommand(System.Guid messageGuid)
            {
                _messageGuid = messageGuid;
            }

            public System.Guid MessageGuid { get { return _messageGuid; } }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_messageGuid", ref _messageGuid, getState);
            }

            protected override void DataPortal_Execute()
            {
                using (IDbConnection cn = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
                {
                    using (IDbCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "Update tblMessage Set IsDeleted=1 Where MessageGuid=@messageGuid";

                        Database.BuildCommandParameters(cmd, "@messageGuid", MessageGuid);

                        cmd.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Loads default values for the <see cref="Message"/> object.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Each extra recipient gets a cloned message, inserted before this one. The clone's own
        /// extra list is cleared first so it does not repeat the loop. Three ids give four rows in
        /// total.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            if (_additionalRecipients != null && _additionalRecipients.Length > 0)
            {
                for (int i = 0; i < _additionalRecipients.Length; ++i)
                {
                    Message newMessage = Clone();
                    //reset the additional recipient list
                    newMessage.AdditionalRecipientIDs = new int[0];
                    newMessage.MultipleRecipients = true;
                    newMessage.ToContactId = _additionalRecipients[i];
                    newMessage.DataPortal_Insert();
                }
            }

            // Messages whose text starts with "Data Upload Completed" are never offered offline.
            // A null text is treated as not matching.
            if (_offlineAvail && _message != null && _message.StartsWith("Data Upload Completed"))
                _offlineAvail = false;

            base.DataPortal_Insert();
        }

        /// <summary>
        /// The key names must stay stable, or serialized messages cannot be read back.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_messageGuid", ref _messageGuid, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_fromContactId", ref _fromContactId, getState);
            GetOrSet(info, "_toContactId", ref _toContactId, getState);
            GetOrSet(info, "_dateSent", ref _dateSent, getState);
            GetOrSet(info, "_dateReceived", ref _dateReceived, getState);
            GetOrSet(info, "_message", ref _message, getState);
            GetOrSet(info, "_subject", ref _subject, getState);
            GetOrSet(info, "_threadGuid", ref _threadGuid, getState);
            GetOrSet(info, "_threadSeqNo", ref _threadSeqNo, getState);
            GetOrSet(info, "_multRecipients", ref _multRecipients, getState);
            GetOrSet(info, "_priority", ref _priority, getState);
            GetOrSet(info, "_recipientListText", ref _recipientListText, getState);
            GetOrSet(info, "_offlineAvail", ref _offlineAvail, getState);
            GetOrSet(info, "_recipientList", ref _recipientList, getState);
            GetOrSet(info, "_organizationList", ref _organizationList, getState);
            GetOrSet(info, "_additionalRecipients", ref _additionalRecipients, getState);
        }
        #endregion

    }
}
