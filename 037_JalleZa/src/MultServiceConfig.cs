/*
 * Keeps a list of named service instances in `Instances\MultipleService.config` under the
 * application directory, wrapping each `Service` element in a `ServiceInstance`. `Add` and
 * `DeleteItem` change both the XML document and the in-memory list, then write the whole document.
 * A missing file starts as an empty in-memory document, which is written to disk on the first add
 * or delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using DortaRex.GalsaNex.Core;

namespace JalleZa
{
    class MultServiceConfig
    {
        private string _configFile;
        private XmlNode _rootNode;

        public bool AutoFillEnabled { get; private set; }
        private List<ServiceInstance> _instances = new List<ServiceInstance>();

        public MultServiceConfig()
        {
            AutoFillEnabled = false;
            _configFile = Path.Combine(Path.Combine(AppConfig.ApplicationDirectory, "Instances"), "MultipleService.config");
            XmlDocument doc = new XmlDocument();
            if (File.Exists(_configFile))
            {
                doc.Load(_configFile);
            }
            else
            {
                doc.LoadXml("<config><ServiceList /></config>");
            }

            _rootNode = doc.DocumentElement;
            XmlNode tmpNode = _rootNode.SelectSingleNode("//AutoFillPharmacyId");
            // Auto-fill is on only when an `AutoFillPharmacyId` element anywhere in the document
            // has the exact, case-sensitive text "Y".
            AutoFillEnabled = tmpNode != null && tmpNode.InnerText.Equals("Y");
            foreach (XmlNode node in _rootNode.SelectNodes("//ServiceList/Service"))
            {
                _instances.Add(new ServiceInstance(node));
            }
        }

        /// <summary>
        /// Returns the first instance whose name matches exactly, or null if none does. `Add` does
        /// not check for duplicate names, so later duplicates are never returned here.
        /// </summary>
        public ServiceInstance GetInstance(string name)
        {
            foreach (ServiceInstance inst in this.Instances)
            {
                if (inst.Name == name)
                {
                    return inst;
                }
            }

            return null;
        }

        public ServiceInstance[] Instances
        {
            get
            {
                // Returns a copy, so callers cannot add to or remove from the internal list.
                return _instances.ToArray();
            }
        }

        public ServiceInstance Add(string name, Guid custID, string appDir)
        {
            XmlNode parentNode = _rootNode.SelectSingleNode("//ServiceList");
            // Appends an empty `Service` element. Each property set below creates its own child
            // element.
            ServiceInstance inst = new ServiceInstance(parentNode.AppendChild(parentNode.OwnerDocument.CreateElement("Service")));
            inst.Name = name;
            inst.InstallDir = appDir;
            inst.CustID = custID;
            _instances.Add(inst);
            Save();

            return inst;
        }

        public void DeleteItem(string name)
        {
            // Iterates over a copy so that removing items is allowed. Every instance with that
            // name is removed, and the file is saved even when nothing matched.
            foreach (ServiceInstance inst in _instances.ToArray())
            {
                if (inst.Name == name)
                {
                    inst.DeleteSelf();
                    _instances.Remove(inst);
                }
            }

            Save();
        }

        private void Save()
        {
            _rootNode.OwnerDocument.Save(_configFile);
        }
    }
}
