/*
 * Builds the settings object for a custom configuration section. Create uses ConfigHelper to find
 * the NHibernateConfigSettings element under the section node, then XmlSerializer turns that
 * element into NHibernateConfigSettings, whose two lists hold assembly names and config file names
 * read from attributes. If the element is absent, ConfigurationException is thrown before any
 * deserialization.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Core.NHibernate
{
    [Serializable]
    public class NHibernateConfigSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            NHibernateConfigSettings settings = new NHibernateConfigSettings();
            // The instance above only supplies the type for the serializer; the Deserialize result
            // assigned below replaces it.
            XmlSerializer xs = new XmlSerializer(settings.GetType());           

            XmlNodeReader xnr = new XmlNodeReader(ConfigHelper.GetNHibernateConfig(section));

            settings=(NHibernateConfigSettings)xs.Deserialize(xnr);
            return settings;
        }        
    }

    /// <summary>
    /// Retrieves the NHibernate configuration node
    /// </summary>
    internal class ConfigHelper
    {
        //Retrieves the NHibernateConfigSettings node
        public static XmlNode GetNHibernateConfig(XmlNode node)
        {
            // The descendant axis matches at any depth below the section node, and
            // SelectSingleNode keeps only the first match in document order.
            XmlNode nhConfig = node.SelectSingleNode("descendant::NHibernateConfigSettings");

            if (nhConfig == null)
                throw new ConfigurationException("NHibernateConfigSettings Xml Node required in NHibernateConfig.");

            return nhConfig;
        }

       
    }
    /// <summary>
    /// XmlElement on a list field maps repeated sibling elements with no wrapping element, so each
    /// NHibernateAssembly element under NHibernateConfigSettings adds one item.
    /// </summary>
    public class NHibernateConfigSettings
    {
        /// <summary>
        /// Gets or sets the NHibernateAssemblies
        /// </summary>
        [XmlElement("NHibernateAssembly")]
        public List<NHibernateAssembly> NHibernateAssemblies;


        /// <summary>
        /// Gets or sets the NHibernateConfigFiles
        /// </summary>
        [XmlElement("NHibernateConfigFile")]
        public List<NHibernateConfigFile> NHibernateConfigFiles;

    }
    public class NHibernateAssembly
    {
        /// <summary>
        /// Read from an attribute on the element itself, as in &lt;NHibernateAssembly
        /// AssemblyName="X"/&gt;.
        /// </summary>
        [XmlAttribute]
        public string AssemblyName;
    }

    public class NHibernateConfigFile
    {
        [XmlAttribute]
        public string FileName;
       
    }
}
