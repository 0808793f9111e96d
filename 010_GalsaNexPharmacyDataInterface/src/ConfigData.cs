using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Class provides data reference and changes for Key/Value based configuration data
    /// </summary>
    public class ConfigData
    {
        /// <summary>
        /// Raised on load and on every value change that actually differs from the stored one.
        /// </summary>
        public event EventHandler DataChanged;
        public event EventHandler DataReset;


        // The object type from which this hierarchy will be accessed, used to differentiate multiple providers
        //  of similar configuration settings
        private string _objectTypeName;

        // The full data XmlDocument for the configuration data
        private XmlDocument _configDoc;

        // Sub-node of the full data document to hold current provider type data
        private XmlNode _providerNode;

        // Sub-node of the current provider node to reference any facility-specific data with current facility ID
        [ThreadStatic]
        private static int? _currentFacilityId;
        /// <summary>
        /// Facility selection is per thread and shared by every ConfigData instance on that thread;
        /// the node is resolved under this instance's current provider node.
        /// </summary>
        private XmlNode _facilityNode
        {
            get { return _currentFacilityId == null ? null : _providerNode.SelectSingleNode(@"Facility[@ID='" + _currentFacilityId.Value + "']"); }
        }

        /// <summary>
        /// Constructor for the configuration data instance, assumes the containing type of the calling code will be the parent node of the configuration data
        /// </summary>
        /// <param name="dataProvider">Containing object type calling this methods</param>
        public ConfigData(object dataProvider)
            : this(dataProvider.GetType())
        {
        }

        /// <summary>
        /// Constructor for the configuration data instance, assumes the containing type of the calling code will be the parent node of the configuration data
        /// </summary>
        /// <param name="dataProviderType">Containing object type calling this methods</param>
        public ConfigData(Type dataProviderType)
        {
            this._objectTypeName = dataProviderType.FullName;
        }

        /// <summary>
        /// Loads the structure into the DataSet for editing
        /// </summary>
        public void LoadXml(string rawXml)
        {
            XmlDocument doc = new XmlDocument();

            if (!string.IsNullOrEmpty(rawXml))
            {
                doc.LoadXml(rawXml);
            }
            else
            {
                // An empty input starts from a bare root, so the provider lookup below has a list
                // node to append to.
                doc.LoadXml("<DataProviderList/>");
            }

            this.LoadXmlDoc(doc);
        }

        /// <summary>
        /// Initializes the instance data 
        /// </summary>
        /// <param name="doc">XmlDocument containing all of the configuration data</param>
        public void LoadXmlDoc(XmlDocument doc)
        {
            this._configDoc = doc;
            // Must run before the snapshot so that creating a missing provider node does not count
            // as an unsaved change.
            CheckForProviderNode();
            this._origXml = this._configDoc.OuterXml;

            this.FireDataChangedEvent();
        }

        public int? CurrentFaciltiyId
        {
            get { return _currentFacilityId; }
            set
            {
                _currentFacilityId = value;
                // The facility node is looked up under the current provider node when used; it
                // stays null until a facility value is written.
            }
        }

        /// <summary>
        /// Internal method to check for the provider node instance
        /// </summary>
        private void CheckForProviderNode()
        {
            // Each provider type keeps its own settings under its full type name, so several
            // providers can share one document.
            this._providerNode = this._configDoc.SelectSingleNode("//Provider[@Name='" + this._objectTypeName + "']");
            if (this._providerNode == null)
            {
                this._providerNode = this._configDoc.CreateElement("Provider");
                // Needs a DataProviderList element in the document, or this line throws on the
                // null result.
                this._configDoc.SelectSingleNode("//DataProviderList").AppendChild(this._providerNode);
                XMLUtil.SetAttribute(this._providerNode, "Name", this._objectTypeName);
            }
        }

        /// <summary>
        /// True if the config values have changed
        /// </summary>
        public bool IsDirty { get { return this._configDoc != null && this._configDoc.OuterXml != this._origXml; } }

        /// <summary>
        /// Returns the current configuration data for this instance
        /// </summary>
        /// <returns>Raw string XmlData containing all the config data</returns>
        public string ToXmlString()
        {
            return this._configDoc == null ? null : this._configDoc.OuterXml;
        }

        /// <summary>
        /// True if pending data changes exist (that require a save)
        /// </summary>
        public bool IsPendingChanges { get; set; }

        /// <summary>
        /// Direct access to the root document
        /// </summary>
        public XmlDocument RootDocument { get { return this._configDoc; } }

        /// <summary>
        /// Commits/saves any changes to config data
        /// </summary>
        public void MarkAsSaved()
        {
            this._origXml = this._configDoc.OuterXml;
            this.IsPendingChanges = false;
        }

        /// <summary>
        /// Returns a configuration data value
        /// </summary>
        /// <param name="valueName">Name of value to return</param>
        /// <param name="defaultValue">String representation of the value to be returned if not found in the data</param>
        /// <returns>String representation of the data in the data set</returns>
        public string GetFacilityValue(string valueName, string defaultValue)
        {
            // A facility value overrides the global one; a missing facility value falls back to
            // the global value, then to the default.
            return _facilityNode == null ? GetValue(valueName, defaultValue) : XMLUtil.GetNodeValue(_facilityNode, valueName, GetValue(valueName, defaultValue));
        }

        /// <summary>
        /// Returns a subnode for a facility or the root/global
        /// </summary>
        /// <param name="nodeName">Name of the subnode</param>
        /// <param name="create">True to return an empty element if the node doesn't exist</param>
        /// <returns>Xml node element or null</returns>
        public XmlNode GetFacilityNode(string nodeName, bool create)
        {
            
            // Always creates the child if it is missing; the create argument has no effect.
            return _facilityNode == null ? XMLUtil.GetChildNode(_providerNode, nodeName, true) : XMLUtil.GetChildNode(_facilityNode, nodeName, true);
        }


        /// <summary>
        /// Sets a configuration data value
        /// </summary>
        /// <param name="valueName">Name of the value to set</param>
        /// <param name="newValue">String representation of the new value to set for this parameter</param>
        public void SetFacilityValue(string valueName, string newValue)
        {
            // Without a current facility, writes go to the global provider settings.
            if (_currentFacilityId != null)
            {
                // Create the facility node if there is no facility specific data yet
                if (_facilityNode == null)
                {
                    var facilityNode = XMLUtil.AppendChildNode(this._providerNode, @"Facility");
                    XMLUtil.SetAttribute(facilityNode, "ID", _currentFacilityId.Value.ToString());

                }
                // Compares against the effective value, so setting a facility value equal to the
                // inherited global value writes nothing.
                var isDifferent = newValue != GetFacilityValue(valueName, null);
                if (isDifferent){

                    XMLUtil.SetNodeValue(_facilityNode, valueName, newValue);
                }
                if (isDifferent) FireDataChangedEvent();


            }
            else
            {
                SetValue(valueName, newValue);

            }
        }

        /// <summary>
        /// Returns a configuration data value
        /// </summary>
        /// <param name="valueName">Name of value to return</param>
        /// <param name="defaultValue">String representation of the value to be returned if not found in the data</param>
        /// <returns>String representation of the data in the data set</returns>
        public string GetValue(string valueName, string defaultValue)
        {
            try
            {
                var value =  XMLUtil.GetNodeValue(this._providerNode, valueName, defaultValue);
                return value;

            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Returns a configuration data subnode as an XmlNode
        /// </summary>
        /// <param name="nodeName">Name of the subnode</param>
        /// <returns>The XmlNode found in the data</returns>
        public XmlNode GetNode(string nodeName, bool create)
        {
            // Always creates a missing child; the create argument has no effect.
            return XMLUtil.GetChildNode(_providerNode, nodeName, true);
        }

        /// <summary>
        /// Sets a configuration data value
        /// </summary>
        /// <param name="valueName">Name of the value to set</param>
        /// <param name="newValue">String representation of the new value to set for this parameter</param>
        public void SetValue(string valueName, string newValue)
        {
            // Writes and the change event happen only when the value actually changes, so
            // listeners are not called for no-op sets.
            var isDifferent = newValue != this.GetValue(valueName, null);
            if (isDifferent)
            {
                XMLUtil.SetNodeValue(this._providerNode, valueName, newValue);

            }
            if (isDifferent) this.FireDataChangedEvent();
         }


        /// <summary>
        /// Allow other objects to register their point of view on when configuration data is being changed
        /// </summary>
        public void FireDataChangedEvent()
        {
            if (this.DataChanged != null)
            {
                this.DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Allow other objects to register their point of view on when configuration data is being reset
        /// </summary>
        private void FireDataResetEvent()
        {
            if (this.DataReset != null)
            {
                this.DataReset(this, new EventArgs());
            }
        }

        /// <summary>
        /// Restore values to their original (i.e. undo changes)
        /// </summary>
        public void UndoChanges()
        {
            // The snapshot is reloaded into the document handed to LoadXmlDoc, which its caller keeps
            // and saves (a new document left the cancelled values there); this also raises
            // DataChanged before DataReset.
            this._configDoc.LoadXml(this._origXml);
            this.LoadXmlDoc(this._configDoc);
            this.IsPendingChanges = false;
            FireDataResetEvent();


        }

        // Storing the original xml to compare for changes, i.e. IsDirty
        private string _origXml;
    }


}
