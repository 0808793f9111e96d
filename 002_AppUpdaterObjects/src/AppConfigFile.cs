/*
 * Reads settings from an XML file, "version.xml" unless another name is given. The file is looked
 * up first by the name as given and then beside the entry assembly. Each property reads a child
 * value of the document's root element through XMLUtil and passes a fallback for when the value is
 * absent. The LicenseType and LastUpdateCheckDateTime setters change only the in-memory document.
 * Those changes reach disk only when Save writes the whole document back to the path resolved at
 * construction.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using AppUpdaterObjects.Data;
namespace AppUpdaterObjects
{
	public class AppConfigFile
	{
		/// <summary>
		/// Full path found by Exists; Save writes back to this same path.
		/// </summary>
		private string _configFileName;
		/// <summary>
		/// Root element of the loaded document; every property reads and writes relative to it.
		/// </summary>
		private XmlNode _node;
		public AppConfigFile()
			: this("version.xml")
		{
		}
		public AppConfigFile(string xmlfileName)
		{
			// Exists fills _configFileName through the ref argument, so the file is loaded from
			// the resolved full path rather than the raw name.
			if (!AppConfigFile.Exists(xmlfileName, ref _configFileName))
			{
				throw new FileNotFoundException("Version xml file not found.", xmlfileName);
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(_configFileName);
			_node = xmlDocument.DocumentElement;
		}
		public static bool Exists()
		{
			string empty = string.Empty;
			return AppConfigFile.Exists("version.xml", ref empty);
		}
		public static bool Exists(string xmlFileName, ref string fullPathName)
		{
			// Cleared up front so a false result always leaves the out path null.
			fullPathName = null;
			if (File.Exists(xmlFileName))
			{
				fullPathName = new FileInfo(xmlFileName).FullName;
				return true;
			}
			// Second candidate: the same name in the folder of the entry assembly, for a working
			// directory that differs from the install folder.
			FileInfo fileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
			string pathBesideExe = Path.Combine(fileInfo.DirectoryName, xmlFileName);
			if (File.Exists(pathBesideExe))
			{
				fullPathName = pathBesideExe;
				return true;
			}
			return false;
		}
		public string ProductID
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "ProductID", "");
			}
		}
		public string BuildLabel
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "BuildLabel", "");
			}
		}
		public bool UpdatesEnabled
		{
			get
			{
				// "X" is passed as the fallback so an absent setting can be told apart from an
				// explicit "Y" or "N"; any other stored value reads as false.
				string nodeValue = XMLUtil.GetNodeValue(_node, "UpdatesEnabled", "X");
				if (nodeValue == "X")
				{
					// With no explicit setting, updates count as enabled only when a non-empty
					// UpdateURL is present.
					return !string.IsNullOrEmpty(XMLUtil.GetNodeValue(_node, "UpdateURL", ""));
				}
				return nodeValue == "Y";
			}
		}
		public string DefaultEnvironment
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "DefaultEnvironment", "");
			}
		}
		public string GetCustomSetting(string attrName, string defaultValue)
		{
			return XMLUtil.GetNodeValue(_node, attrName, defaultValue);
		}
		public string LicenseType
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "LicenseType", "");
			}
			set
			{
				XMLUtil.SetNodeValue(_node, "LicenseType", value);
			}
		}
		public bool EnablePrompt
		{
			get
			{
				return XMLUtil.GetNodeValue(_node, "Prompt", "Y") == "Y";
			}
		}
		public DateTime LastUpdateCheckDateTime
		{
			get
			{
				// With no stored value the fallback parses to a far-past date.
				return DateTime.Parse(XMLUtil.GetNodeValue(_node, "LastUpdateCheckDateTime", "1900-01-01"));
			}
			set
			{
				// Written in a fixed sortable format that DateTime.Parse reads back in the getter.
				XMLUtil.SetNodeValue(_node, "LastUpdateCheckDateTime", value.ToString("yyyy-MM-dd HH:mm:ss"));
			}
		}
		public void Save()
		{
			_node.OwnerDocument.Save(_configFileName);
		}
	}
}
