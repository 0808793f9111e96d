/*
 * Wraps an XML settings file whose root element is Config, storing values as element text. The
 * constructor loads the file, or starts from an empty Config when the file is missing or fails to
 * load. Setters change only the in-memory document, so nothing reaches disk until Save. The static
 * helpers read values with defaults and create elements or attributes on demand, and
 * UseEnvironment selects or creates an Environment child keyed by ID.
 */
using System;
using System.IO;
using System.Xml;

namespace DortaRex.GalsaNex.Objects.Offline {
	/// <summary>
	/// This class provides a interface to the Offline Config XML file
	/// </summary>
	public class OfflineConfigFile {
		private string _configFileName;
		private XmlDocument _doc;
        private XmlNode _root;
		/// <summary>
		/// Environment element chosen by UseEnvironment; null until that is called.
		/// </summary>
		private XmlNode _current;

		public OfflineConfigFile( string fileName ) {
			_configFileName = fileName;
			_doc = new XmlDocument();
			if( File.Exists( fileName ) ) {
                try {
                    _doc.Load(fileName);
                }
                catch {
                    _doc.LoadXml("<Config/>");
                }
			}
			else {
				_doc.LoadXml( "<Config/>" );
			}
            _root = _doc.SelectSingleNode("Config");
		}
        
        public void UseEnvironment(string keyName) {
            // Looks up an Environment child of Config by its ID attribute and appends one when
            // absent, so repeated calls with the same key reuse that element.
            _current = _root.SelectSingleNode("Environment[@ID='" + keyName + "']");
            if (_current == null) {
                _current = AppendChildNode( _root, "Environment");
                _current.Attributes.Append(_root.OwnerDocument.CreateAttribute("ID")).Value = keyName;
            }
        }

        public int DefaultFacilityId {
            // An absent or empty element gives the default; stored text that is not an integer
            // makes int.Parse throw.
            get { return int.Parse(GetNodeValue(_root, "DefaultFacilityId", "0")); }
            set { SetNodeValue(_root, "DefaultFacilityId", value.ToString()); }
        }

        public int DefaultSyncMode {
            get { return int.Parse(GetNodeValue(_root, "DefaultSyncMode", "1")); }
            set { SetNodeValue(_root, "DefaultSyncMode", value.ToString()); }
        }

        public string DefaultServerGroup {
            get { return GetNodeValue(_root, "DefaultServerGroup", ""); }
            set { SetNodeValue(_root, "DefaultServerGroup", value); }
        }


		public void Save() {
			FileInfo file = new FileInfo( _configFileName );
			// Creates the parent folder when both the file and its folder are missing, so the
			// first Save can succeed.
			if (!file.Exists && !file.Directory.Exists) {
				Directory.CreateDirectory( file.DirectoryName );
			}
			_doc.Save( _configFileName );
		}

		#region XmlNode and XmlAttribute accessor methods

		public static string GetNodeValue(XmlNode startNode, string path, string defaultVal) {
			XmlNode node = startNode.SelectSingleNode(path);
			if (node != null && node.InnerText.Length > 0) {
				return node.InnerText;
			}
			return defaultVal;
		}

		public static void SetNodeValue(XmlNode startNode, string path, string newValue) {
			SetNodeValue(startNode, path, newValue, true);
		}

		public static void SetNodeValue(XmlNode startNode, string path, string newValue, bool createNew) {
			XmlNode node = startNode.SelectSingleNode(path);
			if (node != null) {
				node.InnerText = newValue;
			}
			else {
				// Only a single element name is created, directly under startNode, and a null
				// newValue then writes nothing. A multi-level path that is missing, or createNew
				// set to false, throws instead.
				if (createNew && path.IndexOf('/') < 0) {
					if (newValue != null) {
						XmlNode newNode = startNode.OwnerDocument.CreateElement(path);
						newNode.InnerText = newValue;
						startNode.AppendChild(newNode);
					}
				}
				else {
					throw new ArgumentNullException("XML Node not found for '" + path + "'.", innerException: null);
				}
			}
		}

		public static string GetAttribute(XmlNode Node, string name, string defaultVal) {
			return GetAttribute(Node, name, defaultVal, false);
		}

		public static string GetAttribute(XmlNode Node, string name, string defaultVal, bool checkParentNodes) {
			XmlAttribute attr = null;

			if (Node.Attributes != null) {
				attr = (XmlAttribute) Node.Attributes.GetNamedItem(name);
			}

			if (attr == null) {
				if (checkParentNodes && Node.ParentNode != null) {
					return GetAttribute(Node.ParentNode, name, defaultVal, checkParentNodes);
				}
				else {
					return defaultVal;
				}
			}
			else {
				// An empty attribute counts as missing for the result but still stops the climb,
				// so parent nodes are not searched.
				if (attr.Value == "") {
					return defaultVal;
				}
				else {
					return attr.Value;
				}
			}
		}

		public static void SetAttribute(XmlNode Node, string name, string newValue) {
			XmlAttribute attr = (XmlAttribute) Node.Attributes.GetNamedItem(name);

			if (attr == null) {
				attr = Node.OwnerDocument.CreateAttribute(name);
				Node.Attributes.Append(attr);
			}

			attr.Value = newValue;
		}

		public static XmlNode GetChildNode( XmlNode node, string childNodeName, bool createOnDemand ) {
			XmlNode subNode = node.SelectSingleNode( childNodeName );
			if (subNode == null & createOnDemand) {
				subNode = AppendChildNode(node, childNodeName);
			}

			return subNode;
		}
        /// <summary>
        /// Always appends a new element, even when one with that name already exists.
        /// </summary>
        public static XmlNode AppendChildNode(XmlNode node, string childNodeName) {
            XmlNode subNode = node.OwnerDocument.CreateElement(childNodeName);
            node.AppendChild(subNode);
            return subNode;
        }
		#endregion
	}
}
