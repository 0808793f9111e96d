/*
 * Wraps one `Service` element from the shared list document and exposes its `Name`, `InstallDir`
 * and `CustID` child elements as properties. Reads treat a missing or empty child element as the
 * default value, and writes create the child element if needed. Changes stay in the shared
 * document until `MultServiceConfig` saves it.
 */
using System;
using System.Xml;

namespace JalleZa
{
    class ServiceInstance
    {
        private XmlNode _node;
        public ServiceInstance(XmlNode node)
        {
            _node = node;
        }

        public string Name
        {
            get { return GetConfigValue("Name", ""); }
            set { SetConfigValue("Name", value); }
        }

        public string InstallDir
        {
            get { return GetConfigValue("InstallDir", ""); }
            set { SetConfigValue("InstallDir", value); }
        }

        public Guid CustID
        {
            // A missing or empty `CustID` gives `Guid.Empty`. Text that is not a GUID throws.
            get { return new Guid(GetConfigValue("CustID", Guid.Empty.ToString())); }
            set { SetConfigValue("CustID", value.ToString()); }
        }

        internal void DeleteSelf()
        {
            // Detaches the element from its parent, and the removal reaches disk on the owner's
            // next save.
            _node.ParentNode.RemoveChild(_node);
        }

        private string GetConfigValue(string paramName, string defaultVal)
        {
            XmlNode node = _node.SelectSingleNode(paramName);
            if (node == null || node.InnerText == "")
            {
                return defaultVal;
            }
            return node.InnerText;
        }

        private void SetConfigValue(string paramName, string newValue)
        {
            XmlNode node = _node.SelectSingleNode(paramName);
            if (node == null)
            {
                node = _node.OwnerDocument.CreateElement(paramName);
                _node.AppendChild(node);
            }
            node.InnerText = newValue;
        }

    }
}
