/*
 * Validates an email request and hands it to the stored procedure sys_SendEmail. Execute clamps
 * the priority, rejects a blank message or a request with no recipient at all, and then runs the
 * command through DataPortal.Execute. RegisterState carries all ten fields to where
 * DataPortal_Execute runs. DataPortal_Execute always sends recipients, subject, body, HTML flag
 * and priority. It adds CC, BCC, category, sender contact and sender name only when they hold a
 * value, so the procedure receives just the parameters that were supplied.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class SendEmail : CommandBase
    {
        /// <summary>
        /// Recipient lists are kept as single strings; no parsing or address check is done here.
        /// </summary>
        private string _toList;
        private string _subject;
        private string _message;
        private string _ccList;
        private string _bccList;
        private bool _isHtml;
        /// <summary>
        /// Lies between 0 and 99 once Execute has checked it; 99 is also the default.
        /// </summary>
        private int _priority;
        private string _category;
        /// <summary>
        /// Guid.Empty stands for "no sender contact", and the parameter is then left off.
        /// </summary>
        private Guid _fromContactId;
        private string _fromName;

        private SendEmail()
        {
        }

        /// <summary>
        /// Mirrors the defaults of Execute and turns a null contact id into Guid.Empty so the field
        /// is never null.
        /// </summary>
        private SendEmail(string toList,
                          string subject,
                          string message,
                          string ccList = "",
                          string bccList = "",
                          bool isHtml = false,
                          int priority = 99,
                          string category = "",
                          Guid? fromContactId = null,
                          string fromName = ""
                          )
        {
            _toList = toList;
            _subject = subject;
            _message = message;
            _ccList = ccList;
            _bccList = bccList;
            _isHtml = isHtml;
            _priority = priority;
            _category = category;
            _fromContactId = fromContactId ?? Guid.Empty;
            _fromName = fromName;
        }

        public static void Execute(string toList,
                                   string subject,
                                   string message,
                                   string ccList = "",
                                   string bccList = "",
                                   bool isHtml = false,
                                   int priority = 99,
                                   string category = "",
                                   Guid? fromContactId = null,
                                   string fromName = ""
                                   )
        {
            // Converted here, so the constructor always gets a non-null contact id from this path.
            var fromContact = fromContactId ?? Guid.Empty;

            // Out-of-range values are replaced instead of rejected: for example, -1 or 150 becomes
            // 99, while 0 and 99 stay as they are.
            if (priority < 0 || priority > 99)
                priority = 99;

            // Only the body is required; a null or empty subject passes.
            if (string.IsNullOrEmpty(message))
                throw new Exception("Send Email: Messages must not be blank");

            // Concatenation treats null as empty, so the check passes when any one list has text:
            // to "", cc null and bcc "a@b" gives "a@b" and proceeds, while all three null or empty
            // throws.
            if (string.IsNullOrEmpty(toList + ccList + bccList))
                throw new Exception("Send Email: at least one recipient is required");


            DataPortal.Execute(new SendEmail(toList, subject, message, ccList, bccList, isHtml, priority, category, fromContact, fromName));
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_toList", ref _toList, getState);
            GetOrSet(info, "_subject", ref _subject, getState);
            GetOrSet(info, "_message", ref _message, getState);
            GetOrSet(info, "_ccList", ref _ccList, getState);
            GetOrSet(info, "_bccList", ref _bccList, getState);
            GetOrSet(info, "_isHtml", ref _isHtml, getState);
            GetOrSet(info, "_priority", ref _priority, getState);
            GetOrSet(info, "_category", ref _category, getState);
            GetOrSet(info, "_fromContactId", ref _fromContactId, getState);
            GetOrSet(info, "_fromName", ref _fromName, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var cnn = DBMgr.GetDBConnection())
            using (var cmd = cnn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sys_SendEmail";

                // To, subject and body are always added, even when empty; for example, ToList is
                // sent as "" when only CC or BCC was given.
                Database.BuildCommandParameters(cmd, "@ToList", _toList);
                Database.BuildCommandParameters(cmd, "@Subject", _subject);
                Database.BuildCommandParameters(cmd, "@MessageBody", _message);

                if (!string.IsNullOrEmpty(_ccList))
                    Database.BuildCommandParameters(cmd, "@CCList", _ccList);

                if (!string.IsNullOrEmpty(_bccList))
                    Database.BuildCommandParameters(cmd, "@BCCList", _bccList);

                // The flag and the priority are always sent, because the fields hold false and 99
                // by default.
                Database.BuildCommandParameters(cmd, "@IsHtml", _isHtml);
                Database.BuildCommandParameters(cmd, "@Priority", _priority);

                if (!string.IsNullOrEmpty(_category))
                    Database.BuildCommandParameters(cmd, "@Category", _category);

                // Compared with the Guid.Empty marker set in the constructor.
                if (_fromContactId != Guid.Empty)
                    Database.BuildCommandParameters(cmd, "@FromContactId", _fromContactId);

                if (!string.IsNullOrEmpty(_fromName))
                    Database.BuildCommandParameters(cmd, "@FromName", _fromName);

                // Opens the connection only when it is not already open, since calling Open on an
                // open connection throws.
                if (cnn.State != ConnectionState.Open)
                    cnn.Open();

                // The procedure's return value and row count are not read; success is assumed
                // unless an exception is raised.
                cmd.ExecuteNonQuery();
            }
        }
    }
}
