/*
 * Fetches status log entries from the service, starting at a sequence number. The reply keeps a
 * StatusList element whose StatusEntry children each hold a time, indent level, status type and
 * message. AppendNew adds both the element and its wrapper so the XML and LogEntries stay in step,
 * and the node constructor rebuilds the wrappers from a received message. FirstSeqNo and LastSeqNo
 * report the range covered.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
    public class GetStatusMessagesCommand : CommandBase
    {
        public GetStatusMessagesCommand(string destUri)
			: base("GetStatusMessages", destUri, null)
		{ 
		}
        public GetStatusMessagesCommand(System.Xml.XmlNode node) : base(node) { }
        
        /// <summary>
        /// Sent under the key LogSeqNo; unset means 0.
        /// </summary>
        public int StartLogSeqNo
        {
            get { return GetPropertyInt("LogSeqNo", 0); }
            set { SetProperty("LogSeqNo", value); }
        }
    }
    public class GetStatusMessagesReply : CommandReplyBase
    {
	    private XmlNode _statListNode;
		private List<StatusEntry> _entries = new List<StatusEntry>();
        public GetStatusMessagesReply(System.Xml.XmlNode node)
            : base(node)
        {
			// Created when missing, so AppendNew always has a parent.
			this._statListNode = XMLUtil.GetChildNode(node, "StatusList", true);
			foreach (XmlNode n in _statListNode.SelectNodes("StatusEntry"))
				_entries.Add(new StatusEntry(n));
		}

		public GetStatusMessagesReply()
			: base("<GetStatusMessages />")
		{
			this._statListNode = XMLUtil.GetChildNode(this._node, "StatusList", true);
		}

		/// <summary>
		/// Kept as node values rather than properties and parsed as integers. An absent value means
		/// 0, and non-numeric text makes int.Parse throw.
		/// </summary>
		public int FirstSeqNo
		{
			get { return int.Parse(XMLUtil.GetNodeValue(this._node, "FirstSeqNo", "0")); }
			set { XMLUtil.SetNodeValue(this._node, "FirstSeqNo", value.ToString()); }
		}
		public int LastSeqNo
		{
			get { return int.Parse(XMLUtil.GetNodeValue(this._node, "LastSeqNo", "0")); }
			set { XMLUtil.SetNodeValue(this._node, "LastSeqNo", value.ToString()); }
		}
		/// <summary>
		/// Returns the new entry, already attached under StatusList and listed in LogEntries.
		/// </summary>
		public StatusEntry AppendNew(DateTime time, int indentLevel, StatusType status, string message)
		{
			StatusEntry e = new StatusEntry(this._statListNode.AppendChild(this._statListNode.OwnerDocument.CreateElement("StatusEntry")));
			this._entries.Add(e);
			e.Time = time;
			e.IndentLevel = indentLevel;
			e.StatusType = status;
			e.Message = message;
			return e;
		}

		public StatusEntry[] LogEntries
		{
			get { return _entries.ToArray(); }
		}
	}
    public class StatusEntry : XMLDataClass
    {
		internal StatusEntry(XmlNode newNode) : base(newNode) { }
        public string Message
        {
			get { return GetPropertyString("Message", ""); }
			internal set { SetProperty("Message", value); }
        }
        public DateTime Time
        {
			get { return GetPropertyDateTime("Time", new DateTime(1900, 1, 1)); }
			internal set { SetProperty("Time", value); }
        }
        public int IndentLevel
        {
			get { return GetPropertyInt("IndentLevel", 0); }
			internal set { SetProperty("IndentLevel", value); }
		}
		/// <summary>
		/// Kept as its integer value; unset reads as Informational.
		/// </summary>
		public StatusType StatusType
		{
			get { return (StatusType)GetPropertyInt("StatusType", (int)StatusType.Informational); }
			internal set { SetProperty("StatusType", (int)value); }
		}
    }
}
