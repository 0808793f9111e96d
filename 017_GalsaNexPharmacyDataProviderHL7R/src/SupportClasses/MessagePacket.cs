/*
 * Wraps one received HL7 message. The constructor saves the raw text to the MessageCache folder
 * and parses it, recording any failure in Exception instead of throwing. The packet also carries
 * the handler's response text and retry count, writes the daily HL7 log and .err copies, and
 * removes or renames its cache file once processing ends. The IMessage members forward to the
 * parsed message, so they throw when parsing failed and Message is null.
 */
using System;
using System.IO;
using System.Reflection;
using NHapi.Base.Model;
using NHapi.Base.validation;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.SupportClasses
{
    public class MessagePacket : IMessage
    {
        private string _cacheDirectory;

        public IMessage Message { get; set; }
        public string RawMessage { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// Error state comes from Exception alone, so clearing Exception clears it.
        /// </summary>
        public bool IsError => Exception != null;
        public string CacheMsgFileName { get; private set; }
        public Exception Exception { get; set; }
        /// <summary>
        /// Falls back to 2.4, the version written in outgoing headers, when parsing failed.
        /// </summary>
        public string Version => Message == null ? "2.4" : Message.Version;

        public IValidationContext ValidationContext
        {
            get { return Message.ValidationContext; }
            set { Message.ValidationContext = value; }
        }

        public string[] Names => Message.Names;
        public IGroup ParentStructure => Message.ParentStructure;
        /// <summary>
        /// When set, DeleteCacheFile keeps the processed message as a .msg file instead of deleting
        /// it.
        /// </summary>
        public bool KeepCopyOfMessage { get; set; }

        #region Constructors
        public MessagePacket(string rawMessage, string filename = "", bool writeCacheFile = true)
        {
            InializeCacheDirectory();

            RawMessage = rawMessage;
            ResponseMessage = string.Empty;

            // Millisecond timestamps in UTC name the file; a unique suffix keeps packets built in the
            // same millisecond apart.
            CacheMsgFileName = string.IsNullOrEmpty(filename)
                ? Path.Combine(_cacheDirectory, string.Format("Msg_{0:yyyyMMddHHmmssfff}_{1:N}.hl7", DateTime.UtcNow, Guid.NewGuid()))
                : filename;

            // Parse the message
            try
            {
                // write the raw cache message to file right away, in case there is a problem with parsing it
                // and then the message never gets sent to a DbTransaction log or anything.
                // this way, we have the raw file message to re-try importing.
                if (writeCacheFile)
                    File.WriteAllText(CacheMsgFileName, rawMessage);
                // A failed cache write also lands in the catch, so the packet is marked as an
                // error without a parse being attempted.
                Message = RalvotiaEventDataProvider.ParseHl7Message(rawMessage);
            }
            catch (Exception ex)
            {
                Exception = ex;
                // Parse failures are appended to the daily log right away; successful messages are
                // logged only if a caller writes them later.
                WriteResultToFile();
            }
        }
        #endregion

        private void InializeCacheDirectory()
        {
            var pluginLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (pluginLocation != null)
            {
                _cacheDirectory = Path.Combine(pluginLocation, "MessageCache");
                if(!Directory.Exists(_cacheDirectory))
                    Directory.CreateDirectory(_cacheDirectory);
            }
        }

        #region Write to File

        public void WriteResultToFile()
        {
            // Appends to RalvotiaHL7_yyyyMMdd.log, named with the local date. A success with an
            // empty response writes nothing.
            string filename = Path.Combine(ActivityLog.LogDirectory, "RalvotiaHL7_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            if (IsError)
                File.AppendAllText(filename, "\r\n\r\n" + RawMessage + "\r\n" + Exception);
            else if (!string.IsNullOrEmpty(ResponseMessage))
                File.AppendAllText(filename, "\r\n\r\n" + RawMessage + "\r\n\r\n" + ResponseMessage);
        }

        public void WriteMessageFileAsError()
        {
            try
            {
                // The error copy sits beside the cache file, with an .err extension.
                var errFileName = Path.ChangeExtension(CacheMsgFileName, ".err");
                // An existing .err file is not overwritten, so the first recorded error for a
                // message is kept. Failures are ignored.
                if (!File.Exists(errFileName))
                    File.WriteAllText(errFileName, RawMessage + $"\r\nERR:{Exception}");
            }
            catch
            {
            }
        }

        public void DeleteCacheFile()
        {
            try
            {
                // Any IO failure is swallowed, leaving the .hl7 file in place to be replayed on
                // the next portal pass.
                if (File.Exists(CacheMsgFileName))
                {
                    if (KeepCopyOfMessage)
                    {
                        // An older .msg of the same name is removed first, because File.Move does
                        // not overwrite.
                        var keepFilename = CacheMsgFileName.Replace(".hl7", ".msg");
                        if (File.Exists(keepFilename))
                                File.Delete(keepFilename);
                            File.Move(CacheMsgFileName, keepFilename);
                    }
                    else
                            File.Delete(CacheMsgFileName);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Implementation of INode
        public IStructure[] GetAll(string name)
        {
            return Message.GetAll(name);
        }

        public IStructure GetStructure(string name)
        {
            return Message.GetStructure(name);
        }

        public IStructure GetStructure(string name, int rep)
        {
            return Message.GetStructure(name, rep);
        }

        public bool IsRequired(string name)
        {
            return Message.IsRequired(name);
        }

        public bool IsRepeating(string name)
        {
            return Message.IsRepeating(name);
        }

        public Type GetClass(string name)
        {
            return Message.GetClass(name);
        }

        public string addNonstandardSegment(string name)
        {
            return Message.addNonstandardSegment(name);
        }

        public string GetStructureName()
        {
            return Message.GetStructureName();
        }
        #endregion

        /// <summary>
        /// Counted by the portal's retry loop, starting at zero.
        /// </summary>
        public int ProcessAttempts { get; set; }
    }
}
