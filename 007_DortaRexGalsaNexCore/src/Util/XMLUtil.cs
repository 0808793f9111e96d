using System;
using System.Text;
using System.Xml;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    ///     This utility class provides helper functions for working with XML.
    /// </summary>
    public class XMLUtil
    {
        /// <summary>
        ///     Gets the node value for a node relative to another node.
        /// </summary>
        /// <param name="startNode">The node to start XPath searching from.</param>
        /// <param name="path">The XPath to the target node.</param>
        /// <param name="defaultVal">
        ///     The value to return if the target node is not found or if the value
        ///     is empty
        /// </param>
        /// <returns>The internal string value of the target node.</returns>
        public static string GetNodeValue(XmlNode startNode, string path, string defaultVal)
        {
            // The path is XPath relative to startNode, and only the first match is used.
            XmlNode node = startNode.SelectSingleNode(path);

            // An element with empty text counts as missing, so defaultVal is returned.
            if ((node != null) && (node.InnerText.Length > 0))
                return node.InnerText;
            return defaultVal;
        }


        /// <summary>
        ///     Sets the node value for a node relative to another node.
        /// </summary>
        /// <param name="startNode">The node to start XPath searching from.</param>
        /// <param name="path">
        ///     The XPath to the target node.  If the path contains
        ///     no slashes ("/") and does not reference any existing
        ///     child nodes, this function will create a new node
        ///     with the given value as a child node of the startNode.
        /// </param>
        /// <param name="newValue">The value to assign to the target node.</param>
        public static void SetNodeValue(XmlNode startNode, string path, string newValue)
        {
            SetNodeValue(startNode, path, newValue, true);
        }

        /// <summary>
        /// When createNew is false, or the path contains a slash, a missing node throws instead of
        /// being created.
        /// </summary>
        public static void SetNodeValue(XmlNode startNode, string path, string newValue, bool createNew)
        {
            XmlNode node = startNode.SelectSingleNode(path);

            if (node != null)
                node.InnerText = newValue;
            else if (createNew && path.IndexOf('/') < 0)
            {
                // A null value for a missing node creates nothing and does not throw.
                if (newValue != null)
                {
// ReSharper disable PossibleNullReferenceException
                    XmlNode newNode = startNode.OwnerDocument.CreateElement(path);
// ReSharper restore PossibleNullReferenceException
                    newNode.InnerText = newValue;
                    startNode.AppendChild(newNode);
                }
            }
            else
            {
                // The named innerException argument selects the (message, inner) constructor, so
                // this text is the message, not a parameter name.
                throw new ArgumentNullException("XML Node not found for '" + path + "'.", innerException: null);
            }
        }

        /// <summary>
        ///     Gets an attribute value from a node or a default value if the
        ///     node or attribute values are missing.
        /// </summary>
        /// <param name="Node">The node to read the attribute from.</param>
        /// <param name="name">The name identifier of the attribute.</param>
        /// <param name="defaultVal">A default to return if the attribute isn't found</param>
        /// <returns>The value of the attribute or the given default.</returns>
        public static string GetAttribute(XmlNode Node, string name, string defaultVal)
        {
            // Node must be an element, because other node kinds have no Attributes collection.
            var attr = (XmlAttribute)Node.Attributes.GetNamedItem(name);

            if (attr == null)
                return defaultVal;

            // An empty attribute is treated the same as a missing one.
            if (attr.Value == "")
                return defaultVal;

            return attr.Value;
        }

        /// <summary>
        ///     Sets an attribute value on a node by creating, if necessary, a new attribute.
        /// </summary>
        /// <param name="Node">The node to work with.</param>
        /// <param name="name">The name identifier of the attribute</param>
        /// <param name="newValue">The new value to assign to the attribute.</param>
        public static void SetAttribute(XmlNode Node, string name, string newValue)
        {
            var attr = (XmlAttribute)Node.Attributes.GetNamedItem(name);

            // A new attribute is appended only when none exists, so an existing attribute keeps
            // its position.
            if (attr == null)
            {
                attr = Node.OwnerDocument.CreateAttribute(name);
                Node.Attributes.Append(attr);
            }

            attr.Value = newValue;
        }

        /// <summary>
        ///     Gets a given child node using the inner text of a node.
        /// </summary>
        /// <param name="node"> The node to get the child from. </param>
        /// <param name="childNodeName"> The name of the child node. </param>
        /// <param name="createOnDemand"> Whether or not to create the child node if it is missing. </param>
        /// <returns> The requested child node or null. </returns>
        public static XmlNode GetChildNode(XmlNode node, string childNodeName, bool createOnDemand)
        {
            // The name is evaluated as XPath here but used as an element name on creation, so
            // on-demand creation works only with a plain name.
            XmlNode childNode = node.SelectSingleNode(childNodeName);

            // The non-short-circuit '&' gives the same result as '&&' on these two bools.
            if ((childNode == null) & createOnDemand)
            {
                childNode = AppendChildNode(node, childNodeName);
            }

            return childNode;
        }

        /// <summary>
        ///     Appends a child XML node to a given XML node.
        /// </summary>
        /// <param name="node"> The node to attach the new child to. </param>
        /// <param name="childNodeName"> The name of the child node. </param>
        /// <returns> The new child node. </returns>
        public static XmlNode AppendChildNode(XmlNode node, string childNodeName)
        {
// ReSharper disable PossibleNullReferenceException
            XmlNode childNode = node.OwnerDocument.CreateElement(childNodeName);
// ReSharper restore PossibleNullReferenceException
            node.AppendChild(childNode);

            return childNode;
        }

        /// <summary>
        /// Returns the XML indented, or the input unchanged if it fails to parse or write.
        /// </summary>
        public static string BeautifyXml(string xmlData)
        {
            try {
                var doc = new XmlDocument();
                doc.LoadXml(xmlData);

                var sb = new StringBuilder();
                var settings = new XmlWriterSettings
                {
                    Indent = true
                };
                // The writer must be disposed before sb is read so its buffered output reaches the
                // builder.
                using (var writer = XmlWriter.Create(sb, settings))
                {
                    doc.Save(writer);
                }
                return sb.ToString();
            } catch { }

            return xmlData;
        }
    }
}
