using System;
using System.Collections.Generic;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Messaging
{
    /// <summary>
    /// Read-only list of messages for the logged-in contact. The criteria type passed to the data
    /// portal picks the SQL and parameters; only sent messages get their duplicates merged.
    /// </summary>
    [Serializable()]
    [OfflineClass(CanFetch = false)]
    public class MessageList : ReadOnlyListBase<MessageList, MessageInfo>
    {
        /// <summary>
        /// The facility guid may be Guid.Empty, which the fetch sends to the database as NULL.
        /// </summary>
        internal static MessageList GetUnreadMessagesByPharmacy(int pharmacyId, Guid assistedLivingCenterGuid)
        {
            return DataPortal.Fetch<MessageList>(new UnreadByPharmacyCriteria(UserIdentity.LoggedInUser.ContactId, pharmacyId, assistedLivingCenterGuid));
        }

        public static MessageList GetUnreadMessages(Guid? fromOrgGuid = null)
        {
            return DataPortal.Fetch<MessageList>(new UnreadCriteria(UserIdentity.LoggedInUser.ContactId, fromOrgGuid));
        }

        public static MessageList GetReadMessages(DateTime startDate, DateTime endDate, Guid? fromOrgGuid = null)
        {
            return DataPortal.Fetch<MessageList>(new ReadCriteria(UserIdentity.LoggedInUser.ContactId, startDate, endDate, fromOrgGuid));
        }

        public static MessageList GetMessagesFromThread(Guid threadGuid, int? seqNo, int? fromContactId)
        {
            return DataPortal.Fetch<MessageList>(new ThreadCriteria(threadGuid, fromContactId, seqNo));
        }

        /// <summary>
        /// The date range is stored in the criteria, but the fetch sends SqlDateTime min and max
        /// instead, so every sent message is returned whatever dates are passed.
        /// </summary>
        public static MessageList GetSentMessages(DateTime startDate, DateTime endDate, Guid? toOrgGuid = null)
        {
            MessageList listToReturn = DataPortal.Fetch<MessageList>(new SentMessageCriteria(UserIdentity.LoggedInUser.ContactId, startDate, endDate, toOrgGuid));

            // Identify duplicates and consolodate them
            listToReturn.ConsolodateDuplicates();

            return listToReturn;
        }

        private MessageList() { }

        /// <summary>
        /// Merges copies of one sent message into its first entry. Copies share thread guid,
        /// sequence number and sender, so three rows with the same key become one entry listing the
        /// second and third recipients and the latest receive date. Messages with no thread guid
        /// are never merged.
        /// </summary>
        private void ConsolodateDuplicates()
        {
            //Pull out all the messages with ThreadGUIDs
            Dictionary<string, List<MessageInfo>> threadMessages = new Dictionary<string, List<MessageInfo>>();
            foreach (MessageInfo m in this)
            {
                if (m.ThreadGUID != null)
                {
                    string key = string.Format("{0}_{1}_{2}", m.ThreadGUID, m.ThreadSeqNo, m.FromContactId);
                    if (threadMessages.ContainsKey(key))
                        threadMessages[key].Add(m);
                    else
                    {
                        List<MessageInfo> val = new List<MessageInfo> { m };
                        threadMessages.Add(key, val);
                    }
                }
            }

            foreach (List<MessageInfo> tMessages in threadMessages.Values)
            {
                if (tMessages.Count > 1)
                {
                    // The first entry is kept and the rest are removed from the list. Its own
                    // DateReceived and organization start the running values, but its ToContactId
                    // is not added to the recipients array.
                    DateTime maxDateReceived = tMessages[0].DateReceived;
                    List<int> recipients = new List<int>();
                    List<string> recOrgs = new List<string>() { tMessages[0].RecipientOrganizationName };

                    for (int i = 1; i < tMessages.Count; i++)
                    {
                        MessageInfo m = tMessages[i];
                        maxDateReceived = m.DateReceived > maxDateReceived ? m.DateReceived : maxDateReceived;
                        recipients.Add(tMessages[i].ToContactId);
                        // Organization names are kept once each, in first-seen order, for the
                        // comma-joined display.
                        if (!recOrgs.Contains(m.RecipientOrganizationName))
                            recOrgs.Add(m.RecipientOrganizationName);
                        Remove(m);
                    }
                    tMessages[0].SetMultipleRecipients(maxDateReceived, recipients.ToArray(), string.Join(", ", recOrgs));
                }
            }
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            // List-changed events stay off while rows are added, and are turned back on after the
            // connection closes.
            RaiseListChangedEvents = false;
            
            using (IDbConnection connection = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;

                    // These checks are separate ifs, not else-ifs. Each criteria type matches
                    // exactly one branch, and an unknown type leaves the command without SQL text.
                    if (criteria is ReadCriteria)
                    {
                        cmd.CommandText = Properties.Resources.SQLPopulateMessageList;
                        var c = (ReadCriteria)criteria;
                        Database.BuildCommandParameters(cmd, "@contactId", c.ToContactId, "@read", "1", "@startDate", c.StartDate, "@endDate", c.EndDate, "@fromOrgGuid", c.FromOrgGuid);
                    }  
                    if (criteria is UnreadCriteria)
                    {
                        cmd.CommandText = Properties.Resources.SQLPopulateMessageList;
                        var c = (UnreadCriteria)criteria;
                        // Unread messages ignore dates, so the widest range SQL Server accepts is
                        // sent. DateTime.MinValue would fall outside the SqlDateTime range.
                        Database.BuildCommandParameters(cmd, "@contactId", c.ToContactId, "@read", "0", "@startDate", System.Data.SqlTypes.SqlDateTime.MinValue.Value, "@endDate", System.Data.SqlTypes.SqlDateTime.MaxValue.Value, "@fromOrgGuid", c.FromOrgGuid);

                        // A failure while logging session data is swallowed so that it never stops
                        // the unread messages from loading.
                        try
                        {
                            c.ClientData.LogData();
                        }
                        catch (Exception ex)
                        {
                            //LastLogonLocation thows SqlValueTooLongException on some systems.
                            //This should never be thrown here, but it is bad for the user to have
                            //this thrown when downloading a message.
                        }
                    }
                    if(criteria is SentMessageCriteria)
                    {
                        cmd.CommandText = Properties.Resources.SQLPopulateSentMessageList;
                        SentMessageCriteria c = (SentMessageCriteria)criteria;
                        Database.BuildCommandParameters(cmd, "@contactId", c.ToContactId, "@startDate", System.Data.SqlTypes.SqlDateTime.MinValue.Value, "@endDate", System.Data.SqlTypes.SqlDateTime.MaxValue.Value, "@toOrgGuid", c.ToOrgGuid);
                    }
                    if (criteria is ThreadCriteria)
                    {
                        cmd.CommandText = Properties.Resources.SQLPopulateMessagesByThread;
                        var c = (ThreadCriteria)criteria;
                        Database.BuildCommandParameters(cmd, new object[] { "@FromContactId", c.FromContactId, "@ThreadGUID", c.ThreadGUID, "@ThreadSeqNo", c.ThreadSeqNo }, true);
                    }
                    if (criteria is UnreadByPharmacyCriteria)
                    {
                        cmd.CommandText = Properties.Resources.SQLGetPharmacyUnreadMessageList;
                        var c = (UnreadByPharmacyCriteria)criteria;
                        // Guid.Empty becomes DBNull so the query can treat "no facility" as a null
                        // parameter.
                        Database.BuildCommandParameters(cmd, new object[] { "@ContactId", c.ContactId, "@AssistedLivingCenterGuid", (c.AssistedLivingCenterGuid != Guid.Empty ? (object)c.AssistedLivingCenterGuid : DBNull.Value), "@PharmacyId", c.PharmacyId, "@MinDateTimeValue", System.Data.SqlTypes.SqlDateTime.MinValue.Value }, true);
                    }

                    using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // Adding items requires the list to be writable.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            Add(new MessageInfo(dr));
                        }
                        IsReadOnly = false;
                    }

                    connection.Close();
                }
            }
            
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Sent to the data portal, so every field must be registered in RegisterState for it to
        /// survive mobile serialization.
        /// </summary>
        [Serializable()]
        internal class UnreadByPharmacyCriteria : MobileObject
        {
            int _contactId;
            public int ContactId
            {
                get { return _contactId; }
            }

            int _pharmacyId;
            public int PharmacyId
            {
                get { return _pharmacyId; }
            }


            Guid _assistedLivingCenterGuid;
            public Guid AssistedLivingCenterGuid 
            {
                get { return _assistedLivingCenterGuid; }
            }


            private UnreadByPharmacyCriteria() { }

            public UnreadByPharmacyCriteria(int contactId, int pharmacyId, Guid assistedLivingCenterGuid)
            {
                _contactId = contactId;
                _pharmacyId = pharmacyId;
                _assistedLivingCenterGuid = assistedLivingCenterGuid;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet<int>(info, "_contactId", ref _contactId, getState);
                GetOrSet<int>(info, "_pharmacyId", ref _pharmacyId, getState);
                GetOrSet<Guid>(info, "_assistedLivingCenterGuid", ref _assistedLivingCenterGuid, getState);
            }
        }

        [Serializable()]
        private class UnreadCriteria : MobileObject
        {
            int _toContactId;

            ClientSessionData _sessionData;

            Guid? _fromOrgGuid;

            public int ToContactId
            {
                get { return _toContactId; }
            }

            public Guid? FromOrgGuid
            {
                get { return _fromOrgGuid; }
            }

            internal ClientSessionData ClientData
            {
                get { return _sessionData; }
            }

            private UnreadCriteria() { }

            public UnreadCriteria(int toContactId, Guid? fromOrgGuid = null)
            {
                _toContactId = toContactId;
                _fromOrgGuid = fromOrgGuid;
                // Session data is captured when the criteria is created on the client, so it
                // travels with the request to the fetch.
                _sessionData = new ClientSessionData(true);
            }

            /// <summary>
            /// The key strings must match between the get and set passes; renaming a field key
            /// breaks deserialization of objects already in flight.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet<int>(info, "_toContactId", ref _toContactId, getState);
                GetOrSet<ClientSessionData>(info, "_sessionData", ref _sessionData, getState);
                GetOrSet<Guid?>(info, "_fromOrgGuid", ref _fromOrgGuid, getState);
            }
        }

        [Serializable()]
        private class ReadCriteria : MobileObject
        {
            int _toContactId;
            DateTime _startDate;
            DateTime _endDate;

            Guid? _fromOrgGuid;

            public int ToContactId
            {
                get { return _toContactId; }
            }

            public DateTime StartDate
            {
                get { return _startDate; }
            }

            public DateTime EndDate
            {
                get { return _endDate; }
            }

            public Guid? FromOrgGuid
            {
                get { return _fromOrgGuid; }
            }

            private ReadCriteria() { }

            public ReadCriteria(int toContactId, DateTime startDate, DateTime endDate, Guid? fromOrgGuid = null)
            {
                _toContactId = toContactId;
                _startDate = startDate;
                _endDate = endDate;
                _fromOrgGuid = fromOrgGuid;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet<int>(info, "_toContactId", ref _toContactId, getState);
                GetOrSet<DateTime>(info, "_startDate", ref _startDate, getState);
                GetOrSet<DateTime>(info, "_endDate", ref _endDate, getState);
                GetOrSet<Guid?>(info, "_fromOrgGuid", ref _fromOrgGuid, getState);
            }
        }

        [Serializable()]
        private class SentMessageCriteria : MobileObject
        {
            int _toContactId;
            DateTime _startDate;
            DateTime _endDate;

            Guid? _toOrgGuid;

            public int ToContactId
            {
                get { return _toContactId; }
            }

            public DateTime StartDate
            {
                get { return _startDate; }
            }

            public DateTime EndDate
            {
                get { return _endDate; }
            }

            public Guid? ToOrgGuid
            {
                get { return _toOrgGuid; }
            }

            private SentMessageCriteria() { }

            public SentMessageCriteria(int toContactId, DateTime startDate, DateTime endDate, Guid? toOrgGuid = null)
            {
                _toContactId = toContactId;
                _startDate = startDate;
                _endDate = endDate;
                _toOrgGuid = toOrgGuid;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet<int>(info, "_toContactId", ref _toContactId, getState);
                GetOrSet<DateTime>(info, "_startDate", ref _startDate, getState);
                GetOrSet<DateTime>(info, "_endDate", ref _endDate, getState);
                GetOrSet<Guid?>(info, "_toOrgGuid", ref _toOrgGuid, getState);
            }
        }

        [Serializable()]
        private class ThreadCriteria : MobileObject
        {
            int? _fromContactId;
            int? _threadSeqNo;
            Guid _threadGUID;

            private ThreadCriteria()
            { /* require use of static factory methods */ }

            /// <summary>
            /// Retrieves the thread of messages given a thread guid that we would like to see. 
            /// </summary>
            /// <param name="threadGUID"></param>
            /// <param name="fromContactId"></param>
            /// <param name="threadSeqNo"></param>
            public ThreadCriteria(Guid threadGUID, int? fromContactId, int? threadSeqNo)
            {
                _fromContactId = fromContactId;
                _threadSeqNo = threadSeqNo;
                _threadGUID = threadGUID;
            }

            public int? FromContactId
            {
                get { return _fromContactId; }
            }

            public Guid ThreadGUID
            {
                get { return _threadGUID; }
            }

            public int? ThreadSeqNo
            {
                get { return _threadSeqNo; }
            }


            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet<int?>(info, "_fromContactId", ref _fromContactId, getState);
                GetOrSet<int?>(info, "_threadSeqNo", ref _threadSeqNo, getState);
                GetOrSet<Guid>(info, "_threadGUID", ref _threadGUID, getState);
            }
        }
    }
}
