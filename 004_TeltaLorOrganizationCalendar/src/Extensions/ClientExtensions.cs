using TeltaLor.Client;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace TeltaLor.OrganizationCalendar.Extensions
{
	public static class ClientExtensions
	{
		private const string CONFIGURATION_FILE = "TeltaLor.OrganizationCalendar.Common.Configuration.json";

		/// <summary>
		///     Returns a cached instance of the OrganizationCalendarService; it is created if it doesn't already exist
		/// </summary>
		/// <param name="client"></param>
		/// <returns></returns>
		public static async Task<IOrganizationCalendarService> Calendar(this ITeltaLorWebApiClient client)
		{
			Trace.TraceInformation("Registering Organization Calendar Service");
			var instance = client.GetService<OrganizationCalendarService>();

			if (instance == null)
			{
				instance = new OrganizationCalendarService(client);

				// Registers the service before the caches load, so a failed load still leaves the
				// instance registered but with null caches.
				await client.RegisterService(instance, CONFIGURATION_FILE);
				await instance.InitializeCachesAsync();
			}

			return instance;
		}
	}
}
