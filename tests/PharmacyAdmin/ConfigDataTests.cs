using System.IO;
using System.Xml;
using DortaRex.GalsaNex.Core;
using GalsaNexPharmacyAdmin;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// The Pharmacy Admin Center keeps its settings in PharmacyClient.&lt;environment&gt;.config beside
    /// the program: a value set there is read back and stands in the file; one never set reads as
    /// its default.
    /// </summary>
    public class ConfigDataTests
    {
        [Fact]
        public void ValueIsWrittenToTheFileAndReadBack()
        {
            string file = Path.Combine(AppConfig.ApplicationDirectory, "PharmacyClient." + AppConfig.CurrentEnvironment + ".config");
            File.Delete(file);

            Assert.Equal("none", ConfigData.GetValue("Interface", "ServiceComputer", "none"));
            ConfigData.SetValue("Interface", "ServiceComputer", "PHARM-01");

            Assert.Equal("PHARM-01", ConfigData.GetValue("Interface", "ServiceComputer", "none"));
            var saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("PHARM-01", saved.SelectSingleNode("Config/Interface/ServiceComputer").InnerText);
        }
    }
}
