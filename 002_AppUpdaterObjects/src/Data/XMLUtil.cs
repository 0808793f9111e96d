using System;
using System.Xml;

namespace AppUpdaterObjects.Data
{
	public class XMLUtil
	{
		public static string GetNodeValue(XmlNode startNode, string path, string defaultVal)
		{
			// Path is an XPath relative to startNode, and only the first match is used.
			XmlNode elementNode = startNode.SelectSingleNode(path);

			// An element whose text is empty gives the default, the same as a missing one.
			if (elementNode != null && elementNode.InnerText.Length > 0)
				return elementNode.InnerText;
			else
				return defaultVal;
		}

		public static void SetNodeValue(XmlNode startNode, string path, string newValue)
		{
			SetNodeValue(startNode, path, newValue, true);
		}

		public static void SetNodeValue(XmlNode startNode, string path, string newValue, bool createNew)
		{
			XmlNode elementNode = startNode.SelectSingleNode(path);

			if (elementNode != null)
				elementNode.InnerText = newValue;
			else
			{
				// This could be a new value.  Check to see if node is to be created on demand
				if (createNew && path.IndexOf('/') < 0)
				{
					// If the value is not null, then we can create a new node
					if (newValue != null)
					{
						XmlNode newNode = startNode.OwnerDocument.CreateElement(path);
						newNode.InnerText = newValue;

						startNode.AppendChild(newNode);
					}
				}
				else
				{
					// When createNew is false, a missing node throws instead of being added.
					throw new ArgumentNullException("XML Node not found for '" + path + "'.", (Exception)null);
				}
			}
		}

		public static string GetAttribute(XmlNode Node, string name, string defaultVal)
		{
			XmlAttribute attrib = (XmlAttribute)Node.Attributes.GetNamedItem(name);

			if (attrib == null)
				return defaultVal;

			// An empty attribute gives the default, the same as a missing one.
			if (attrib.Value == "")
				return defaultVal;
			else
				return attrib.Value;
		}

		public static void SetAttribute(XmlNode Node, string name, string newValue)
		{
			// Get the attribute node
			XmlAttribute attrib = (XmlAttribute)Node.Attributes.GetNamedItem(name);

			// If not found then add a new attribute node
			if (attrib == null)
			{
				// Node.OwnerDocument is null for a document node, so Node must be an element.
				attrib = Node.OwnerDocument.CreateAttribute(name);
				Node.Attributes.Append(attrib);
			}

			// Set the value
			attrib.Value = newValue;
		}

		public static XmlNode GetChildNode(XmlNode node, string childNodeName, bool createOnDemand)
		{
			//Get the first item node.  If it does not exist, then add a new one.
			XmlNode child = node.SelectSingleNode(childNodeName);

			// The non-short-circuit & gives the same result here, since both operands are plain
			// bools.
			if (child == null & createOnDemand)
				child = XMLUtil.AppendChildNode(node, childNodeName);

			return child;
		}

		public static XmlNode AppendChildNode(XmlNode node, string childNodeName)
		{
			// The owner document of the node is used, so the new child can be appended to it.
			XmlNode childNode = node.OwnerDocument.CreateElement(childNodeName);

			node.AppendChild(childNode);

			return childNode;
		}
	}
}
