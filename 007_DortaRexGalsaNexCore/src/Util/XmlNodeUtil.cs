/*
 * Wraps a single XmlNode so callers can read child values and attributes with defaults without
 * passing the node each time; all reads delegate to XMLUtil.
 */
using System.Xml;

namespace DortaRex.GalsaNex.Core.Util
{
    public class XmlNodeUtil
    {
        XmlNode _node;

        public XmlNodeUtil(XmlNode node)
        {
            _node = node;
        }

        public string GetValue(string path, string defaultVal)
        {
            return XMLUtil.GetNodeValue(_node, path, defaultVal);
        }

        public string GetAttribute(string name, string defaultVal)
        {
            return XMLUtil.GetAttribute(_node, name, defaultVal);
        }

        public XmlNode Node {
            get { return _node; }
        }
    }
}
