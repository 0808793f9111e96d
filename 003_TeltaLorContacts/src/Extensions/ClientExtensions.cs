/*
 * Returns the client's ContactService, and only when the client holds none does it build one and
 * register it with the client under the configuration file named below.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using TeltaLor.Client;

namespace TeltaLor.Contacts.Extensions
{
    public static class ClientExtensions
    {
        private const string CONFIGURATION_FILE = "TeltaLor.Contacts.Common.Configuration.json";

        public static async Task<IContactService> Contacts(this ITeltaLorWebApiClient client)
        {
            Trace.TraceInformation("Registering Contact Service");
            var service = client.GetService<ContactService>();
            if (service == null)
            {
                service = new ContactService(client);
                // Registration is awaited before the service is returned, so callers get a service
                // whose registration has finished.
                await client.RegisterService(service, CONFIGURATION_FILE);
            }

            return service;
        }

    }
}
