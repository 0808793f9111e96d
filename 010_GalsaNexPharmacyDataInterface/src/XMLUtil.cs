using System.Security;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// XML helpers of the data interface: Core's XMLUtil (node values, attributes, child nodes)
    /// plus the document, delete and escape helpers the data classes and providers call.
    /// </summary>
    public class XMLUtil : DortaRex.GalsaNex.Core.Util.XMLUtil
    {
        /// <summary>
        /// Parses an XML string into a new document and returns its root element.
        /// </summary>
        public static XmlNode CreateDocumentNode(string xmlData)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlData);
            return doc.DocumentElement;
        }

        /// <summary>
        /// Reads a node value by an XPath that uses the prefixes of the namespace manager; a missing
        /// node or empty text gives the default.
        /// </summary>
        public static string GetNodeValue(XmlNode startNode, XmlNamespaceManager nsm, string path, string defaultVal = null)
        {
            XmlNode node = startNode.SelectSingleNode(path, nsm);
            return (node != null && node.InnerText.Length > 0) ? node.InnerText : defaultVal;
        }

        public static new void SetNodeValue(XmlNode startNode, string path, string newValue)
        {
            SetNodeValue(startNode, path, newValue, true);
        }

        /// <summary>
        /// As Core's, but a missing node on a path of element names ("Parameters/TraceLevel") is
        /// created with the elements above it, as the command and data classes set their values.
        /// </summary>
        public static new void SetNodeValue(XmlNode startNode, string path, string newValue, bool createNew)
        {
            int slash = path.LastIndexOf('/');
            if (createNew && slash > 0 && startNode.SelectSingleNode(path) == null)
            {
                if (newValue == null)
                    return;
                foreach (string name in path.Substring(0, slash).Split('/'))
                    startNode = GetChildNode(startNode, name, true);
                path = path.Substring(slash + 1);
            }
            DortaRex.GalsaNex.Core.Util.XMLUtil.SetNodeValue(startNode, path, newValue, createNew);
        }

        /// <summary>
        /// Removes every child element matching the name; a missing child is not an error.
        /// </summary>
        public static void DeleteChildNode(XmlNode node, string childNodeName)
        {
            foreach (XmlNode child in node.SelectNodes(childNodeName))
            {
                child.ParentNode.RemoveChild(child);
            }
        }

        /// <summary>
        /// Escapes the five XML special characters so the text can be placed in markup; null gives "".
        /// </summary>
        public static string EncodeXml(string rawText)
        {
            return rawText == null ? "" : SecurityElement.Escape(rawText);
        }
    }
}
