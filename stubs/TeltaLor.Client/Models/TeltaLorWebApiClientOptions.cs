// Stand-in for the TeltaLor web API client library (TeltaLor.Client): the options a client is created with.
using System;
using TeltaLor.Client.Enumerations;

namespace TeltaLor.Client.Models
{
    public class TeltaLorWebApiClientOptions
    {
        public string ClientName { get; set; }
        public string ClientVersion { get; set; }
        public TeltaLorApiServerEnvironment Environment { get; set; }
        public string ComputerId { get; set; }
        public TeltaLorWebApiClientAuthorizationOptions AuthorizationOptions { get; set; }
    }

    public class TeltaLorWebApiClientAuthorizationOptions
    {
        public Guid FacilityId { get; set; }
        public string SSOToken { get; set; }
    }
}
