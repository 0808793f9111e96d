/*
 * Issues a single sign-on token for a user tied to the current client session. GetToken captures
 * the session GUID on the calling side and sends it together with the user id. DataPortal_Execute
 * loads that session and rejects it if its user differs or if it was last updated more than 15
 * minutes ago. Otherwise it generates the token from the session.
 */
using DortaRex.GalsaNex.Core;
using System;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(CanCreate = false, CanUpdate = false, IncrementCount = false)]
    public class GetSSOTokenCommand : CommandBase
    {
        #region Constructors
        private GetSSOTokenCommand() { }
        #endregion

        #region Properties
        private Guid _sessionId;
        private Guid _userId;
        private string _token;
        #endregion

        #region Public API

        public static string GetToken(Guid userId)
        {
            var result = DataPortal.Execute(new GetSSOTokenCommand { _sessionId = ClientSessionData.CurrentSessionGUID, _userId = userId });
            return result._token;
        }

        #endregion

        #region Serialization
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_sessionId", ref _sessionId, getState);
            GetOrSet(info, "_userId", ref _userId, getState);
            GetOrSet(info, "_token", ref _token, getState);
        }
        #endregion

        protected override void DataPortal_Execute()
        {
            var session = ClientSessionInfo.Get(_sessionId);
            // Both checks throw ArgumentException, so GetToken returns no token for a session that
            // belongs to another user or has gone stale.
            if(session.UserId != _userId) throw new ArgumentException("Invalid Session Information");
            if (session.UpdateDateTime < DateTime.Now.AddMinutes(-15)) throw new ArgumentException("Session has Expired");
            _token = Utils.SSO.TeltaLorSSO.GenerateToken(session);
        }
    }
}
