using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;
using TeltaLor.Client.Enumerations;
using System;

namespace GalsaNex.CSMIntegration.Auth
{
    /// <summary>
    /// What the TeltaLor web API client signs in with: the server environment (appSettings key
    /// "TeltaLorApiEnvironment", Production when absent), this computer, the current facility and
    /// a sign-on token of the logged-in user's session.
    /// </summary>
    public class AuthInfo
    {
        private string _ssoToken;

        private AuthInfo() { }

        public TeltaLorApiServerEnvironment Environment { get; private set; }

        public string ComputerId { get; private set; }

        public Guid FacilityId { get; private set; }

        /// <summary>
        /// Asked of the server on first read only: the Demo and Example environments use local
        /// services and never sign in.
        /// </summary>
        public string SSOToken
        {
            get { return _ssoToken ?? (_ssoToken = GetSSOTokenCommand.GetToken(UserIdentity.LoggedInUser.ContactGUID)); }
        }

        public static AuthInfo GetAuthInfo()
        {
            return new AuthInfo
            {
                Environment = (TeltaLorApiServerEnvironment)Enum.Parse(typeof(TeltaLorApiServerEnvironment),
                    AppConfig.GetConfigValue("TeltaLorApiEnvironment", TeltaLorApiServerEnvironment.Production.ToString()), true),
                ComputerId = ProcessorInfo.ProcessorId,
                FacilityId = EnvironmentInfo.CurrentFacility?.OrganizationGUID ?? Guid.Empty
            };
        }
    }
}
