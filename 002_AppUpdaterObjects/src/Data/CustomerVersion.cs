/*
 * Wraps one XML element that describes a customer's assigned product version, exposing its child
 * values as typed properties. The element comes from an empty "<CustomerVersion/>" document, from
 * raw XML text, or from an existing node. In the last case setters change that node in its own
 * document. Booleans are stored as "Y"/"N", and the GUID is stored as its string form.
 */
using System;
using System.Xml;
namespace AppUpdaterObjects.Data
{
	public class CustomerVersion
	{
		private XmlNode _node;
		public CustomerVersion()
			: this("<CustomerVersion/>")
		{
		}
		public CustomerVersion(string rawXML)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(rawXML);
			_node = xmlDocument.DocumentElement;
		}
		/// <summary>
		/// Keeps a reference to the caller's node, so setters change the caller's document
		/// directly.
		/// </summary>
		public CustomerVersion(XmlNode node)
		{
			_node = node;
		}
		public string ProductID
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "ProductID", "");
			}
			set
			{
				XMLUtil.SetNodeValue(_node, "ProductID", value);
			}
		}
		public Guid CustomerGUID
		{
			get
			{
				// An absent value falls back to the all-zero GUID's string, which parses to
				// Guid.Empty.
				return new Guid(XMLUtil.GetNodeValue(_node, "CustomerGUID", Guid.Empty.ToString()));
			}
			set
			{
				XMLUtil.SetNodeValue(_node, "CustomerGUID", value.ToString());
			}
		}
		public string UpdateVersion
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "UpdateVersion", "");
			}
			set
			{
				XMLUtil.SetNodeValue(_node, "UpdateVersion", value);
			}
		}
		public bool UseAsDefaultForCustomers
		{
			get
			{
				// Only "Y" reads as true; an absent or any other value reads as false.
				return XMLUtil.GetNodeValue(_node, "UseAsDefaultForCustomers", "N") == "Y";
			}
			set
			{
				XMLUtil.SetNodeValue(_node, "UseAsDefaultForCustomers", value ? "Y" : "N");
			}
		}
		public string CustomerName
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "CustomerName", "");
			}
			set
			{
				XMLUtil.SetNodeValue(_node, "CustomerName", value);
			}
		}
		public string Notation
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "Notation", "");
			}
			set
			{
				XMLUtil.SetNodeValue(_node, "Notation", value);
			}
		}
	}
}
