/*
 * Wraps one XML request node and exposes its attributes and Parameters children as typed
 * properties, read and written through the base-class helpers on every access. CreateResults
 * deep-clones the request, removes the Data element from the clone, and wraps what is left in a
 * CommandResult. A reply therefore keeps the request's header and parameters but not its payload.
 * Subclasses reach or build payload children under Data through GetOrCreateDataNode.
 */
using System;
using System.Xml;
using DortaRex.GalsaNex.Objects.Utils;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    /// <summary>
    /// Command is the base class used to pass all pharmacy requests to the Pharmacy DI
    /// </summary>
    public class Command : XMLDataClass
    {
        public Command(string xmlStream) 
            : base(xmlStream)
        { }
        public Command(XmlNode node)
           : base(node)
        { }

        #region Data Accessors

        public XmlNode Node             { get { return _node; } }
        /// <summary>
        /// A missing TransactionID attribute gives an empty string, not null.
        /// </summary>
        public string TransactionId 	{ get { return XMLUtil.GetAttribute(Node, "TransactionID", ""); } }
        /// <summary>
        /// Parsed on each read with the invariant culture; a missing attribute gives 0.0, and a value
        /// that is not a decimal makes this throw.
        /// </summary>
        public decimal Version			{ get { return decimal.Parse(XMLUtil.GetAttribute(Node, "Version", "0.0"), System.Globalization.CultureInfo.InvariantCulture); } }
		/// <summary>
		/// Reads 0 when Parameters/TraceLevel is absent; the setter writes the integer as text.
		/// </summary>
		public int TraceLevel			{ get { return GetPropertyInt("Parameters/TraceLevel", 0); } set { SetProperty("Parameters/TraceLevel", value.ToString()); } }
		/// <summary>
		/// Stored as 1 or 0, and any nonzero stored integer reads back as true.
		/// </summary>
		public bool ReturnTraceData     { get { return GetPropertyInt("Parameters/ReturnTraceData", 0) != 0; } set { SetProperty("Parameters/ReturnTraceData", (value ? 1 : 0)); } }
		public string ContactUserName   { get { return GetPropertyString("Parameters/ContactUserName", null); } set { SetProperty("Parameters/ContactUserName", value); } }

        #endregion

        
        /// <summary>
        /// "//" is an absolute XPath, so this marks ValidationIssue elements anywhere in the owning
        /// document, not only under this command's node.
        /// </summary>
        public void MarkValidationIssuesAsVendorSupplied()
        {
            foreach (XmlNode node in this.Node.SelectNodes("//ValidationIssue"))
                XMLUtil.SetNodeValue(node, "FromVendor", "Y");
        }

        public string ToXMLString()
        {
            return _node.OuterXml;
        }

        internal XmlNode CreateResultsMessageNode()
        {
            // The clone is deep so the original command keeps its Data payload while the copy is
            // trimmed.
            XmlNode result = this.Node.CloneNode(true);

            // Only the first Data match is removed; any later Data elements stay in the result.
            XmlNode dataNode = result.SelectSingleNode("//Data");
            if (dataNode != null)
                dataNode.ParentNode.RemoveChild(dataNode);

            return result;
        }

        public virtual CommandResult CreateResults()
        {
            return new CommandResult(this.CreateResultsMessageNode());
        }

        protected XmlNode GetOrCreateDataNode(String nodeName)
        {
            // Passing true at both levels creates Data and then the named child when either is
            // missing, so callers always get a node back.
            return XMLUtil.GetChildNode(XMLUtil.GetChildNode(this.Node, "Data", true), nodeName, true);
        }
    }
}
