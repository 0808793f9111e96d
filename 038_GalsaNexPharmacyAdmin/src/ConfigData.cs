/*
 * Keeps application settings in an XML file next to the application, one file per environment,
 * loaded lazily into a single static document shared by every caller. Reads and writes go through
 * the Config root element, addressing a value as a category element containing a value element.
 * SetValue creates missing elements and writes the file at once when the text changes. The
 * scheduler node is created in memory on demand and is written only by a later Save.
 */
using System;
using System.IO;
using System.Xml;
using DortaRex.GalsaNex.Core;

namespace GalsaNexPharmacyAdmin
{
    public class ConfigData
    {
        private static XmlDocument _configDoc;
        private static XmlNode _root;
        static string _filePath;

        private static XmlDocument ConfigDoc
        {
            get
            {
                // The document is loaded once and then reused, so later edits to the file on disk
                // are not picked up.
                if (_configDoc == null)
                {
                    _filePath = GetConfigFilePath();
                    _configDoc = new XmlDocument();
                    if (File.Exists(_filePath))
                    {
                        _configDoc.Load(_filePath);
                    }
                    else
                    {
                        // A missing file is replaced by an empty Config root, which is written to
                        // disk straight away.
                        _configDoc.LoadXml("<Config/>");
                        _configDoc.Save(_filePath);
                    }
                }
                return _configDoc;
            }
        }
        private static XmlNode Root
        {
            get
            {
                if (_root == null)
                {
                    _root = ConfigDoc.SelectSingleNode("Config");
                }
                return _root;
            }
        }

        /// <summary>
        /// A newly created UploadScheduler element stays in memory until Save is called.
        /// </summary>
        internal static XmlNode SchedulerNode { get { return GetChildNode(Root, "UploadScheduler", true); } }

        public static void Save()
        {
            // Reading ConfigDoc first guarantees _filePath has been set before it is used.
            ConfigDoc.Save(_filePath);
        }

        public static string GetValue(string category, string valueName, string defaultValue)
        {
            // The XPath "Display / Theme" selects the Theme child of Display under the root.
            XmlNode node = Root.SelectSingleNode(category + " / " + valueName);
            // An empty element counts as unset, so the default is returned.
            if (node == null || node.InnerText.Length == 0)
                return defaultValue;
            else
                return node.InnerText;
        }

        public static void SetValue(string category, string valueName, string newValue)
        {
            XmlNode node = Root.SelectSingleNode(category + " / " + valueName);
            if (node == null)
            {
                XmlNode categoryNode = Root.SelectSingleNode(category);
                if (categoryNode == null)
                {
                    // Root was read just above, so _configDoc is already loaded here.
                    categoryNode = _configDoc.CreateElement(category);
                    Root.AppendChild(categoryNode);
                }

                XmlNode valueNode = categoryNode.SelectSingleNode(valueName);
                if (valueNode == null)
                {
                    valueNode = _configDoc.CreateElement(valueName);
                    categoryNode.AppendChild(valueNode);
                    node = valueNode;
                }
            }
            // The file is written only when the text actually changes.
            if (node.InnerText != newValue)
            {
                node.InnerText = newValue;
                Save();
            }
        }

        private static XmlNode GetChildNode(XmlNode node, string childNodeName, bool createOnDemand)
        {
            XmlNode childNode = node.SelectSingleNode(childNodeName);
            if (childNode == null && createOnDemand)
            {
                childNode = node.OwnerDocument.CreateElement(childNodeName);
                node.AppendChild(childNode);
            }
            return childNode;
        }

        private static string GetConfigFilePath()
        {
            // The environment "Dev" gives PharmacyClient.Dev.config in the application directory.
            return Path.Combine(AppConfig.ApplicationDirectory, String.Format("PharmacyClient.{0}.config", AppConfig.CurrentEnvironment));
        }

    }
}
