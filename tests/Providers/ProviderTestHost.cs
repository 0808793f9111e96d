using System;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// Loads a pharmacy provider plug-in as 010 does: DataProviderInfo reads the provider's assembly
    /// file (copied into the test's bin by its project reference), creates the named class and
    /// hands it its settings (none given: an empty settings document, every value at its default).
    /// </summary>
    public static class ProviderTestHost
    {
        public static T Load<T>(string assemblyName, string className, string configXml = null) where T : class
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(ProviderTestHost).Assembly.Location), assemblyName + ".dll");
            DataProviderInfo info = Assert.Single(DataProviderInfo.GetDataProvidersFromFile(file), d => d.ClassName == className);
            T provider = DataProviderInfo.LoadProvider<T>(info.FileName, info.FullClassName);
            ((ICoreProvider)provider).Config.LoadXml(configXml);
            return provider;
        }

        /// <summary>A new SQLite file <c>name.db</c>, in a folder of its own, after the given SQL has run on it.</summary>
        public static string SQLiteDatabase(string name, string sql)
        {
            string folder = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string database = Path.Combine(folder, name + ".db");
            using (var conn = new SQLiteConnection("Data Source=" + database))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                    cmd.ExecuteNonQuery();
            }
            return database;
        }

        /// <summary>A port of this machine free for a provider to listen on.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
