using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.PharmacyInterface
{
    /// <summary>
    /// A provider plug-in found in an assembly file and created from it, as the service and the
    /// admin program load them.
    /// </summary>
    public class DataProviderInfoTests
    {
        [Fact]
        public void ProviderFoundInFileAndCreated()
        {
            string file = typeof(SampleProvider).Assembly.Location;

            DataProviderInfo[] found = DataProviderInfo.GetDataProvidersFromFile(file);
            DataProviderInfo info = Assert.Single(found, d => d.ClassName == "SampleProvider");
            Assert.DoesNotContain(found, d => d.ClassName == "NotAProvider");
            Assert.True(info.SupportsType(typeof(ICoreProvider)));
            Assert.False(info.SupportsType(typeof(IDataProvider)));

            ICoreProvider provider = DataProviderInfo.LoadProvider<ICoreProvider>(info.FileName, info.FullClassName);
            Assert.Equal("Sample", provider.Title);

            Assert.Empty(DataProviderInfo.GetDataProvidersFromFile(file + ".missing"));
        }
    }

    public class SampleProvider : ICoreProvider
    {
        public event TraceMessageEventHandler TraceMessage;
        public string Title => "Sample";
        public ConfigData Config => new ConfigData(this);
    }

    /// <summary>
    /// Implements the provider interface but is marked as no provider, so it is not listed.
    /// </summary>
    [Provider(false)]
    public class NotAProvider : SampleProvider
    {
    }
}
