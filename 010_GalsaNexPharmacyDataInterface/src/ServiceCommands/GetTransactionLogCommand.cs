/*
 * Requests transaction log entries between two times. The command carries StartDate and EndDate.
 * LoadLogs asks TransactionLog for the command's entries and writes each as a LogEntry element
 * under LogList while keeping the objects. A received reply rebuilds TransactionLogEntry objects
 * from those elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DortaRex.GalsaNex.Core;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
    public class GetTransactionLogCommand : CommandBase
    {
        public GetTransactionLogCommand(string destUri)
            : base("GetTransactionLog", destUri, null)
        {
        }
        public GetTransactionLogCommand(XmlNode node) : base(node) { }
        
        /// <summary>
        /// An ordinary property, not written to the XML, so a command rebuilt from a message has
        /// the default ImportLog folder under the application directory.
        /// </summary>
        public string TransactionLogDirectory { get; set; } = Path.Combine(AppConfig.ApplicationDirectory, "ImportLog");

        /// <summary>
        /// Defaults are computed on each read: an unset StartDate is 24 hours before now and an
        /// unset EndDate is 5 minutes after now, so together they cover the last day.
        /// </summary>
        public DateTime StartDate
        {
            get { return GetPropertyDateTime("StartDate", DateTime.Now.AddHours(-24)); }
            set { SetProperty("StartDate", value); }
        }
        public DateTime EndDate
        {
            get { return GetPropertyDateTime("EndDate", DateTime.Now.AddMinutes(5)); }
            set { SetProperty("EndDate", value); }
        }
    }

    public class GetTransactionLogReply : CommandReplyBase
    {
	    private readonly List<TransactionLogEntry> _entries = new List<TransactionLogEntry>();

	    public GetTransactionLogReply(System.Xml.XmlNode node)
            : base(node)
        {
		    var listNode = XMLUtil.GetChildNode(node, "LogList", true);
		    if (listNode != null)
			    foreach (XmlNode leNode in listNode.SelectNodes("LogEntry"))
				    _entries.Add(new TransactionLogEntry(leNode));
	    }
		public GetTransactionLogReply()
			: base("<GetTransactionLog />")
		{
		}

        /// <summary>
        /// Each entry is written into its own new LogEntry element before being kept, so the XML
        /// sent matches LogEntries.
        /// </summary>
        public void LoadLogs(GetTransactionLogCommand cmd)
        {
            var logListNode = XMLUtil.GetChildNode(_node, "LogList", true);
            foreach (var te in TransactionLog.GetEntries(cmd))
            {
                var leNode = XMLUtil.AppendChildNode(logListNode, "LogEntry");
                te.ToXml(leNode);
                _entries.Add(te);
            }
        }

		public TransactionLogEntry[] LogEntries
		{
			get { return _entries.ToArray(); }
		}
	}
}
