/*
 * Loads an XML settings file from the application directory and picks out one `Environment`
 * element by name, which becomes the root for all per-environment settings. The file name is set
 * before anything else because the recovery and save steps depend on it. If the file is missing or
 * cannot be parsed, it is rebuilt in this order: from the `.backup` copy, then from the Windows
 * service registry entry, then from an in-memory default. Every `Save` moves the current file to
 * `.backup` before writing, so one earlier copy always remains for recovery.
 */
using System;
using System.Linq;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface;
using System.IO;
using Microsoft.Win32;
using DortaRex.GalsaNex.Core;

namespace JalleZa
{
    public class Configuration
    {
        /// <summary>
        /// Holds the whole file. `_rootNode` points into this document, so edits made through it
        /// are written out by `Save`.
        /// </summary>
        private XmlDocument _doc;
        /// <summary>
        /// The selected `Environment` element. Login values are read and written under it, while
        /// `TraceLevel` is read from the document root instead.
        /// </summary>
        private XmlNode _rootNode;
        private string _configFileName;

        /// <summary>
        /// Uses `createMissingItems` = false, so a missing file or a missing environment throws
        /// instead of being created.
        /// </summary>
        public Configuration(string environment)
            : this(environment, false)
        {
        }

        public Configuration(string environment, bool createMissingItems)
            : this(null, environment, createMissingItems)
        {
        }

        public Configuration(string appDir, string environment, bool createMissingItems)
        {
            // A null `appDir` falls back to the application directory. The file name must be set
            // here because `RecoverConfigFile` and `Save` both read it.
            _configFileName = Path.Combine(appDir ?? AppConfig.ApplicationDirectory, "GalsaNexService.config");

            _doc = new XmlDocument();
            if (!File.Exists(_configFileName))
            {
                if (createMissingItems)
                {
                    RecoverConfigFile();
                }
                else
                {
                    throw new FileNotFoundException("Configuration File not found: " + _configFileName, _configFileName);
                }
            }
            else
            {
                try
                {
                    using (Stream configXmlStream = File.OpenRead(_configFileName))
                    {
                        _doc.Load(configXmlStream);
                    }
                }
                catch (Exception ex)
                {
                    // An `IOException` (the file could not be read) is rethrown. Any other
                    // failure, such as an `XmlException` from malformed content, goes to recovery,
                    // which may delete the file and rebuild it.
                    if (!(ex is IOException))
                    {
                        RecoverConfigFile();
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // The `//` search covers the whole document and returns the first `Environment`
            // element whose `Name` attribute matches.
            _rootNode = _doc.SelectSingleNode(string.Format("//Environment[@Name='{0}']", environment));

            if (_rootNode == null)
            {
                if (createMissingItems)
                {
                    // Adds `<Environment Name="...">` under the document element and saves at
                    // once. Any existing file therefore becomes `.backup` before the new node is
                    // written.
                    XmlNode tmpNode = _doc.CreateElement("Environment");
                    tmpNode.Attributes.Append(_doc.CreateAttribute("Name")).Value = environment;
                    _doc.DocumentElement.AppendChild(tmpNode);
                    _rootNode = tmpNode;
                    Save();
                    return;
                }
                else
                {
                    throw new ArgumentException("Environment Node for '" + environment + "' not found in configuration file.");
                }
            }
        }

        /// <summary>
        /// Fix up a bad configuration file.
        /// </summary>
        private void RecoverConfigFile()
        {
            try
            {
                // An empty or unparseable file is deleted so that the rebuild steps below run.
                if (File.Exists(_configFileName) && (string.IsNullOrEmpty(
                    File.ReadAllText(_configFileName)) || !IsWellFormedXml(_configFileName)))
                {
                    File.Delete(_configFileName);
                }

                if (!File.Exists(_configFileName))
                {

                    // A backup left by `Save` is promoted, and the method calls itself so the
                    // backup is checked the same way. If the backup is also bad, the recursive
                    // call deletes it and falls through to the registry rebuild.
                    if (File.Exists(_configFileName + ".backup"))
                    {
                        File.Move(_configFileName + ".backup", _configFileName);
                        RecoverConfigFile();
                        return;
                    }

                    FileInfo fileInfo = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);

                    string serviceName;
                    // The registry key below is found only when this name, joined to the
                    // environment, matches the `ServiceName_InstanceID` that
                    // `ServiceAdmin.Install` registered.
                    if (fileInfo.Name.StartsWith("Med", StringComparison.OrdinalIgnoreCase))
                    {
                        serviceName = "Med Management Service";
                    }
                    else
                    {
                        serviceName = "GalsaNex_SERVICE";
                    }

                    // get the matching environmetn id from the exe also
                    string environment = "PROD";
                    // When the executable's folder path contains "instances", the environment is
                    // the folder's own name with its first 12 characters removed. Otherwise it
                    // stays `PROD`.
                    if (fileInfo.DirectoryName.IndexOf("instances", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        environment = Path.GetFileName(fileInfo.DirectoryName).Substring(12);
                    }

                    using (RegistryKey serviceKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName + "_" + environment, false))
                    {
                        try
                        {
                            // If the service key does not exist, `serviceKey` is null and
                            // `authIdReg` is null, so the registry rebuild is skipped.
                            object authIdReg = serviceKey?.GetValue("AuthId");

                            if (authIdReg != null)
                            {
                                string loginId = authIdReg.ToString();
                                // the service starts with its environment as the last argument of its ImagePath
                                string imagePath = serviceKey.GetValue("ImagePath", "").ToString();
                                // The environment name is the text after the last space in
                                // `ImagePath`, which is where `ServiceAdmin.Install` appended it.
                                // For example, `"C:\svc.exe" TEST` gives `Name="TEST"`. `LoginId`
                                // is set to the `AuthId` value.
                                string configText = @"<?xml version=""1.0"" encoding=""utf-8"" ?>
<Config>
  <TraceLevel>2</TraceLevel>
  <Environment Name=""" + imagePath.Substring(imagePath.LastIndexOf(' ') + 1) + @""">
" + string.Format(@"    <LoginId>{0}</LoginId>
", loginId) + @"  </Environment>
</Config>";

                                // The rebuilt text is written to disk before being loaded, so
                                // later saves have a file to rotate.
                                File.WriteAllText(_configFileName, configText);
                                _doc.LoadXml(configText);
                                return;
                            }
                        } catch
                        {
                            // don't care.
                        }
                    }

                }

                // With no file and no registry entry, only an in-memory default with an empty
                // `PROD` environment is loaded. Nothing is written until the constructor or a
                // caller calls `Save`.
                if (!File.Exists(_configFileName))
                {
                    // nothing to be done.
                    _doc.LoadXml(@"<Config><TraceLevel>2</TraceLevel><Environment Name=""PROD""></Environment></Config>");
                    return;
                }
            }
            catch
            {
                // nothing to do.
            }

            // Reached when a file is still on disk, either a well-formed original or one restored
            // from the backup, and loads it into `_doc`.
            _doc.Load(_configFileName);
        }

        /// <summary>
        /// Only an `XmlException` counts as malformed. Other exceptions propagate to the caller.
        /// </summary>
        private static bool IsWellFormedXml(string fileName)
        {
            try
            {
                new XmlDocument().Load(fileName);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public Guid LoginUserGuid
        {
            // A missing or empty `LoginId` gives `Guid.Empty`. Text that is not a GUID makes the
            // `Guid` constructor throw a `FormatException`.
            get { return new Guid(GetConfigValue("LoginId", Guid.Empty.ToString())); }
            // Changes only the in-memory document. `Save` must follow for the value to persist, as
            // `ServiceAdmin.Configure` does.
            internal set { SetConfigValue("LoginId", value.ToString()); }
        }

        public string LoginUserName
        {
            get { return GetConfigValue("LoginUserName", ""); }
        }

        public string LoginPassword
        {
            get { return GetConfigValue("LoginPassword", ""); }
        }

        public int TraceLevel
        {
            get
            {
                // `TraceLevel` is read from the document root, so it is shared by every
                // environment in the file. `int.Parse` throws on non-integer text.
                XmlNode node = _doc.DocumentElement;  //should be the root
                return int.Parse(XMLUtil.GetNodeValue(node, "TraceLevel", "0"));
            }
        }

        public XmlNode ScheduleNode
        {
            get
            {
                return XMLUtil.GetChildNode(_rootNode, "UploadScheduler", true);
            }

            set
            {
                // The current schedule is read first so its last-run start and end times can be
                // copied into the incoming node before it overwrites them. `Enabled` is set to
                // `Y`. Only the inner XML is replaced, so the existing element keeps its place
                // under the environment.
                XmlNode oldNode = ScheduleNode;
                XMLUtil.SetNodeValue(value, "LastRunStartTime", XMLUtil.GetNodeValue(oldNode, "LastRunStartTime", null));
                XMLUtil.SetNodeValue(value, "LastRunEndTime", XMLUtil.GetNodeValue(oldNode, "LastRunEndTime", null));
                XMLUtil.SetNodeValue(value, "Enabled", "Y", true);
                oldNode.InnerXml = value.InnerXml;
                Save();
            }
        }

        /// <summary>
        /// save the changes to the xml file
        /// </summary>
        public void Save()
        {
            // Rotation order: delete the old backup, move the current file to `.backup`, then
            // write. This keeps exactly one previous copy for `RecoverConfigFile`.
            if (!string.IsNullOrEmpty(_doc.OuterXml))
            {
                if (File.Exists(_configFileName + ".backup"))
                {
                    File.Delete(_configFileName + ".backup");
                }
                if (File.Exists(_configFileName))
                {
                    File.Move(_configFileName, _configFileName + ".backup");
                }
                ActivityLog.Trace(0, "Saving Configuration File " + _configFileName);
                _doc.Save(_configFileName);
            }
        }

        private string GetConfigValue(string paramName, string defaultVal)
        {
            // The relative XPath finds the first child element with that name under the
            // environment. Empty text is treated the same as a missing element.
            XmlNode node = _rootNode.SelectSingleNode(paramName);
            if (node == null || node.InnerText == "")
            {
                return defaultVal;
            }
            return node.InnerText;
        }

        private void SetConfigValue(string paramName, string newValue)
        {
            XmlNode node = _rootNode.SelectSingleNode(paramName);
            if (node == null)
            {
                // A missing element is created and appended under the environment. It persists
                // only after `Save`.
                node = _rootNode.OwnerDocument.CreateElement(paramName);
                _rootNode.AppendChild(node);
            }
            node.InnerText = newValue;
        }
    }
}
