// Stand-in for the TeltaLor web API client library (TeltaLor.Client): the parts of one request.
using System.Collections.Generic;

namespace TeltaLor.Client.Models
{
    public class TeltaLorWebApiClientHttpParms
    {
        public Dictionary<string, string> QuerystringParams { get; set; }

        /// <summary>
        /// JSON body of the request.
        /// </summary>
        public string Payload { get; set; }
    }
}
