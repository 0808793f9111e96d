// Stand-in for the TeltaLor web API client library (TeltaLor.Client): the HTTP client. It sends each
// action as a JSON request to "<base address>api/<module>/<action>"; the base address is the
// environment variable TELTALOR_API_URL, else the appSettings key "TeltaLorApiUrl", else this machine. It signs in
// first (api/Account/SignIn, with its facility and sign-on token) and sends the access token it gets with each action.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TeltaLor.Client.Common;
using TeltaLor.Client.Models;

namespace TeltaLor.Client
{
    public class TeltaLorWebApiClient : ITeltaLorWebApiClient
    {
        private readonly HttpClient _http;
        private readonly List<ApiServiceBase> _services = new List<ApiServiceBase>();

        public Guid FacilityId { get; }

        private TeltaLorWebApiClient(TeltaLorWebApiClientOptions options)
        {
            var baseAddress = Environment.GetEnvironmentVariable("TELTALOR_API_URL")
                ?? ConfigurationManager.AppSettings["TeltaLorApiUrl"] ?? "http://127.0.0.1:5080/";
            _http = new HttpClient { BaseAddress = new Uri(baseAddress.TrimEnd('/') + "/") };
            FacilityId = options.AuthorizationOptions?.FacilityId ?? Guid.Empty;
        }

        /// <summary>
        /// Signs in; a refused sign-in throws, with its status code (401) in the message.
        /// </summary>
        public static async Task<TeltaLorWebApiClient> Create(TeltaLorWebApiClientOptions options)
        {
            var client = new TeltaLorWebApiClient(options);
            var signIn = new { options.ClientName, options.ClientVersion, options.ComputerId, client.FacilityId, options.AuthorizationOptions?.SSOToken };
            var answer = JObject.Parse(await client.Send(HttpMethod.Post, "Account", "SignIn",
                new TeltaLorWebApiClientHttpParms { Payload = CSJsonConvert.Serialize(signIn) }).ConfigureAwait(false));
            client._http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (string)answer["accessToken"]);
            return client;
        }

        public T GetService<T>() where T : ApiServiceBase
        {
            lock (_services)
                return _services.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Reads the module name from the JSON resource that the service's assembly embeds under
        /// the given name.
        /// </summary>
        public Task RegisterService(ApiServiceBase service, string configurationFile)
        {
            var assembly = service.GetType().Assembly;
            using (var stream = assembly.GetManifestResourceStream(configurationFile))
            {
                if (stream == null)
                    throw new InvalidOperationException($"{configurationFile} is not a resource of {assembly.GetName().Name}");
                service.ModuleName = (string)JObject.Parse(new StreamReader(stream).ReadToEnd())["ModuleName"];
            }
            lock (_services)
                _services.Add(service);
            return Task.CompletedTask;
        }

        public Task<string> Get(string module, string action, TeltaLorWebApiClientHttpParms parms = null) => Send(HttpMethod.Get, module, action, parms);
        public Task<T> Get<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null) => Send<T>(HttpMethod.Get, module, action, parms);
        public Task<T> Post<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null) => Send<T>(HttpMethod.Post, module, action, parms);
        public Task<string> Put(string module, string action, TeltaLorWebApiClientHttpParms parms = null) => Send(HttpMethod.Put, module, action, parms);
        public Task<T> Put<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null) => Send<T>(HttpMethod.Put, module, action, parms);
        public Task<string> Delete(string module, string action, TeltaLorWebApiClientHttpParms parms = null) => Send(HttpMethod.Delete, module, action, parms);
        public Task<T> Delete<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null) => Send<T>(HttpMethod.Delete, module, action, parms);

        private async Task<T> Send<T>(HttpMethod method, string module, string action, TeltaLorWebApiClientHttpParms parms)
        {
            return CSJsonConvert.Deserialize<T>(await Send(method, module, action, parms).ConfigureAwait(false));
        }

        /// <summary>
        /// Returns the response body; a status other than success throws, with the status code in
        /// the message.
        /// </summary>
        private async Task<string> Send(HttpMethod method, string module, string action, TeltaLorWebApiClientHttpParms parms)
        {
            var url = $"api/{module}/{action}";
            if (parms?.QuerystringParams != null && parms.QuerystringParams.Count > 0)
                url += "?" + string.Join("&", parms.QuerystringParams.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));

            using (var request = new HttpRequestMessage(method, url))
            {
                if (parms?.Payload != null)
                    request.Content = new StringContent(parms.Payload, Encoding.UTF8, "application/json");
                using (var response = await _http.SendAsync(request).ConfigureAwait(false))
                {
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {method} {url} {content}");
                    return content;
                }
            }
        }
    }
}
