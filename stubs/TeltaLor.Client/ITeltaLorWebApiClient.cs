// Stand-in for the TeltaLor web API client library (TeltaLor.Client): the client contract that the
// contacts and calendar services call.
using System;
using System.Threading.Tasks;
using TeltaLor.Client.Models;

namespace TeltaLor.Client
{
    /// <summary>
    /// Sends a module's actions to the web API as HTTP requests and keeps the services registered on it.
    /// </summary>
    public interface ITeltaLorWebApiClient
    {
        Guid FacilityId { get; }

        T GetService<T>() where T : ApiServiceBase;
        Task RegisterService(ApiServiceBase service, string configurationFile);

        Task<string> Get(string module, string action, TeltaLorWebApiClientHttpParms parms = null);
        Task<T> Get<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null);
        Task<T> Post<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null);
        Task<string> Put(string module, string action, TeltaLorWebApiClientHttpParms parms = null);
        Task<T> Put<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null);
        Task<string> Delete(string module, string action, TeltaLorWebApiClientHttpParms parms = null);
        Task<T> Delete<T>(string module, string action, TeltaLorWebApiClientHttpParms parms = null);
    }
}
