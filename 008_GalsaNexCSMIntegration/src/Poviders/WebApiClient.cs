/*
 * Keeps one authenticated web API client for the current session and facility. It is created on
 * first use from AuthInfo credentials and dropped by Reset when ThreadUsing reports a session
 * reset or the facility changes. PatientAppointmentProvider reads ApiClient to obtain its calendar
 * service.
 */
using TeltaLor.Client;
using TeltaLor.Client.Enumerations;
using TeltaLor.Client.Models;
using DortaRex.GalsaNex.Objects;

using GalsaNex.CSMIntegration.Auth;
using GalsaNex.CSMIntegration.Utils;
using System;
using System.Threading.Tasks;

namespace GalsaNex.CSMIntegration.Poviders
{
    class WebApiClient
    {
        static readonly object lock_obj = new object();
        private static TeltaLorWebApiClient _apiClient;

        static WebApiClient()
        {
            ThreadUsing.OnSessionReset += Reset;
            EnvironmentInfo.CurrentFacilityChanged += Reset;
        }

        private static void Reset()
        {
            _apiClient = null;
        }

        /// <summary>
        /// Double-checked locking: the field is read once outside the lock and again inside it, so
        /// only one thread creates the client while others wait for it.
        /// </summary>
        public static TeltaLorWebApiClient ApiClient
        {
            get
            {
                var client = _apiClient;
                if (client == null)
                {
                    lock (lock_obj)
                    {
                        client = _apiClient;
                        if (client == null)
                        {
                            ThreadUsing.ExecuteInTask(() =>
                            {
                                var credentials = Auth.AuthInfo.GetAuthInfo();
                                // Environment, ComputerId, FacilityId and SSOToken all come from
                                // one AuthInfo snapshot; ClientVersion is the loaded client
                                // assembly's product version or the fallback.
                                var Options = new TeltaLorWebApiClientOptions
                                {
                                    ClientName = "GalsaNex API CLient",
                                    ClientVersion = AssemblyVersions.GetCSMClientVersion(),
                                    Environment = credentials.Environment,
                                    ComputerId = credentials.ComputerId,
                                    AuthorizationOptions = new TeltaLorWebApiClientAuthorizationOptions
                                    {
                                        FacilityId = credentials.FacilityId,
                                        SSOToken = credentials.SSOToken
                                    }
                                };
                                // Create runs inside ExecuteInTask, so a failure is retried once,
                                // and a 401 clears the field before the retry.
                                Task<TeltaLorWebApiClient> clientWait = TeltaLorWebApiClient.Create(Options);
                                clientWait.Wait();
                                client = clientWait.Result;
                                _apiClient = client;
                            }, "PatientAppointment_AuthorizingWebClinet");
                        }
                    }
                }
                return client;
            }
        }
    }
}
