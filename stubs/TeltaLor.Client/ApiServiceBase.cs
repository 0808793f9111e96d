// Stand-in for the TeltaLor web API client library (TeltaLor.Client): the base of a module's service.
namespace TeltaLor.Client
{
    /// <summary>
    /// A module's service: the client it sends through, and the module name that its registration
    /// reads from the service's configuration resource.
    /// </summary>
    public abstract class ApiServiceBase
    {
        protected ITeltaLorWebApiClient _client;

        public string ModuleName { get; internal set; }
    }
}
