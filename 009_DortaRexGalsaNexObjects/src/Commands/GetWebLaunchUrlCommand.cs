/*
 * Produces a single sign-on launch URL for the current client session. GetUrl captures the session
 * GUID and passes it, together with the user id, raw URL, provider name and object id, through
 * DataPortal.Execute. DataPortal_Execute loads the session, rejects it if it belongs to another
 * user or is stale, and lets the matching provider class build the URL, which returns to the
 * caller through LaunchUrl.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils.SSO;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable, Core.Offline.OfflineClass(CanCreate = false, CanUpdate = false, IncrementCount = false)]
    public class GetWebLaunchUrlCommand : CommandBase
    {
        private Guid _sessionId;
        private Guid _userId;
        private string _rawUrl;
        private string _ssoProviderName;
        private string _objectId;

        /// <summary>
        /// This stays null when the provider name matches neither supported value, and GetUrl then
        /// returns null.
        /// </summary>
        private string _launchUrl;
        public string LaunchUrl
        {
            get { return _launchUrl; }
        }

        internal GetWebLaunchUrlCommand() { }



        public static string GetUrl(Guid userId, string rawUrl, string ssoProvider, string objId)
        {
            GetWebLaunchUrlCommand cmd
                = DataPortal.Execute(new GetWebLaunchUrlCommand()
                {
                    _sessionId = ClientSessionData.CurrentSessionGUID
                                ,
                    _userId = userId
                                ,
                    _rawUrl = rawUrl
                                ,
                    _ssoProviderName = ssoProvider
                                ,
                    _objectId = objId
                });

            return cmd.LaunchUrl;
        }


        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_sessionId", ref _sessionId, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_rawUrl", ref _rawUrl, getState);
            GetOrSet(info, "_ssoProviderName", ref _ssoProviderName, getState);
            GetOrSet(info, "_objectId", ref _objectId, getState);
            GetOrSet(info, "_launchUrl", ref _launchUrl, getState);
        }



        protected override void DataPortal_Execute()
        {
            ClientSessionInfo sessionInfo = ClientSessionInfo.Get(_sessionId);
            // The session must belong to the user the caller named; otherwise an ArgumentException
            // stops the call before any URL is built.
            if (sessionInfo.UserId != _userId)
            {
                throw new ArgumentException("Invalid Session Information");
            }
            // A session last updated more than 15 minutes ago is refused. Example: updated at
            // 10:00, a call at 10:16 compares 10:00 with 10:01 and throws, while a call at 10:14
            // compares it with 9:59 and passes.
            if (sessionInfo.UpdateDateTime < DateTime.Now.AddMinutes(-15.0))
            {
                throw new ArgumentException("Session has Expired");
            }


            // Provider names are compared with ordinal string equality, so case and exact spelling
            // matter.
            if (_ssoProviderName == "TeltaLor")
            {
                TeltaLorSSO sso = new TeltaLorSSO();

                _launchUrl = sso.GenerateUrl(_rawUrl, sessionInfo);
                // After the provider builds the URL, every "$(ObjectId)" placeholder is replaced
                // by the object id, or removed when the id is null.
                _launchUrl = _launchUrl.Replace("$(ObjectId)", _objectId ?? "");
            }
            else if (_ssoProviderName == "TeltaLor_KeepDomain")
            {
                TeltaLorSSO_KeepDomain sso = new TeltaLorSSO_KeepDomain();

                _launchUrl = sso.GenerateUrl(_rawUrl, sessionInfo);
                // This is the same placeholder step as the first branch; only the provider class
                // differs.
                _launchUrl = _launchUrl.Replace("$(ObjectId)", _objectId ?? "");
            }
        }
    }
}
