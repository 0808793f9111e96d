/*
 * Wraps one XmlNode and forwards reads to the static XMLUtil helpers, so callers get child text or
 * attributes without passing the node each time.
 */
using System.Xml;

namespace AppUpdaterObjects.Data
{
	public class XmlNodeUtil
	{
		private XmlNode _node = null;

		public XmlNodeUtil(XmlNode node)
		{
			_node = node;
		}

		/// <summary>
		/// Returns defaultVal when the path matches no node or the matched element's text is empty.
		/// </summary>
		public string GetValue(string path, string defaultVal)
		{
			return XMLUtil.GetNodeValue(_node, path, defaultVal);
		}

		public string GetAttribute(string name, string defaultVal)
		{
			return XMLUtil.GetAttribute(_node, name, defaultVal);
		}

		public XmlNode Node
		{
			get { return _node; }
		}
	}
}
