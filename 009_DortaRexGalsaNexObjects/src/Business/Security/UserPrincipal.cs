using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects.Business.Security.Auth;
using System;
using System.Security;
using System.Security.Authentication;
using System.Security.Principal;
using GalsaNex.Security;
using System.Threading;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
	/// <summary>
	/// Represents the security principal of the current user.
	/// </summary>
	/// <remarks>
	/// <h2>Authorization</h2>
	/// See <see cref="Auth"/> for information to how users are authenticated and authorized.
	/// </remarks>
	/// <example>
	/// <code>
	/// UserPrincipal.LoginOffline(username, pin);
	/// </code>
	/// </example>
	[Serializable]
	public class UserPrincipal : BusinessPrincipalBase
	{
		[ThreadStatic]
		private static IIdentity _backupIdent = null;

		#region Constructor

		/// <summary>
		/// Creates an instance of the object with no identity.
		/// </summary>
		private UserPrincipal()
		{ 
		}

		/// <summary>
		/// Creates an instance of the object with the specified identity.
		/// </summary>
		/// <param name="identity">The users identity.</param>
		private UserPrincipal(IIdentity identity)
			: base(identity)
		{ 
		}

		#endregion Constructor

		/// <summary>
		/// Gets the identity of the logged in user.
		/// </summary>
		/// <returns>
		/// Returns the identity of the logged in user.
		/// </returns>
		public override IIdentity Identity
		{
			get
			{
				// restore backup of identity if possible
				if (base.Identity.IsAuthenticated == false && 
					_backupIdent != null && _backupIdent.IsAuthenticated)
				{
					System.Diagnostics.Trace.WriteLine("Restoring User Identity from Backup object");
					_identity = _backupIdent;
				}
				return base.Identity;
			}
		}

		/// <summary>
		/// Matches the inputPin for a given userId
		/// </summary>
		/// <param name="userId">User Id - matched with inputPin</param>
		/// <param name="scanID">PhysicalId entered by user</param>
		/// <returns>True if pin match else false</returns>
		public static bool CheckPhysicalID(Guid userId, string scanID)
		{
			if (userId == Guid.Empty)
			{
				throw new SecurityException("UserId must be specified.");
			}

			if (string.IsNullOrEmpty(scanID))
			{
				throw new SecurityException("ScanID must be specified.");
			}

			return User.UserCheckPhysicalID(userId, scanID);
		}

		/// <summary>
		/// Use Custom Authentication?
		/// </summary>
		public static bool UseCustomAuth => 
                !string.IsNullOrEmpty(Auth.Controller.ClientConfig.Vendor);

        public static UserIdentity LoginCustomAuth(string username, string password, int timeoutSeconds, bool forceRemote)
        {
            try
            {
                IExternalAuthProvider provider = Auth.Controller.GetProvider(Auth.Controller.ClientConfig.Id, Auth.Controller.ClientConfig.Vendor);

                ExternalUserInfo r = provider.Login(username, password);

                if (r.IsAuthenticated == false)
                    return UserIdentity.UnauthenticatedIdentity();

                if (r.FacilityId <= 0)
                    throw new AuthenticationException("Custom Authentication Failed.  User does not have GalsaNex Facility Id assigned.");

                var uid = UserIdentity.GetCustomAuthIdentity(
                    username, password, Auth.Controller.ClientConfig.Id, r.UserData, timeoutSeconds, forceRemote, r.IsPasswordExpired);

                return uid;
            }
            catch (AuthenticationException)
            {
                throw;
            }
            catch (Exception)
            {
				return UserIdentity.GetCustomAuthIdentity(
					username, password, Auth.Controller.ClientConfig.Id, "", timeoutSeconds, forceRemote, false);

            }
        }
        /// <summary>
        /// Login user based on username password.
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="extSystem">Authorization Extension Provider</param>
        /// <param name="extRealm">
        /// Authorization Realm Extension Within the Provider (e.g. User Database, ChartID e.t.c.)  
        /// extSystem and extRealm must be specified together.
        /// </param>
        /// <returns></returns>
        public static bool Login(string username, string password, string extSystem, string extRealm)
        {
			return Login(username, password, extSystem, extRealm, 30, false);
        }
        public static bool Login(string username, string password, string extSystem, string extRealm, int timeoutSeconds, bool forceRemote)
		{
			if (string.IsNullOrEmpty(username))
                throw new SecurityException("UserName must be specified.");

			if (string.IsNullOrEmpty(password))
                throw new SecurityException("Password must be specified.");

			UserIdentity identity = UseCustomAuth ? 
				LoginCustomAuth(username, password, timeoutSeconds, forceRemote) :
				UserIdentity.GetIdentity(username, password, extSystem, extRealm, timeoutSeconds, forceRemote, null);

            //set the authenticated user identity
            bool ret = identity.IsAuthenticated;
            if (ret)
            {
                SetCurrentUser(identity);
            }

			return ret;
        }

		/// <summary>
		/// Login offline user based on username pin.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="pin">used to validate offline user and used to encrypt the authentication token</param>
		/// <returns></returns>
		public static bool LoginOffline(string username, string pin)
		{
			if (string.IsNullOrEmpty(username))
				throw new SecurityException("UserName must be specified.");

			if (string.IsNullOrEmpty(pin))
				throw new SecurityException("Offline pin must be specified.");

			UserIdentity identity = UserIdentity.GetIdentity(username, pin);

			//set the authenticated user identity
			bool ret = identity.IsAuthenticated;
			if (ret)
			{
				SetCurrentUser(identity);
			}

			return ret;
		}

		/// <summary>
		/// Login offline user based on username pin.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="pin">used to validate offline user and used to encrypt the authentication token</param>
		/// /// <param name="userPrincipal">an offline user object that gets populated if successful</param>
		/// <returns></returns>
		public static bool CheckLoginCredentials(string username, string pin, out UserPrincipal userPrincipal)
		{
			if (string.IsNullOrEmpty(username))
				throw new SecurityException("UserName must be specified.");

			if (string.IsNullOrEmpty(pin))
				throw new SecurityException("Offline pin must be specified.");

			UserIdentity identity = UserIdentity.GetIdentity(username, pin);

			userPrincipal = identity.IsAuthenticated ? new UserPrincipal(identity) : null;

			return (userPrincipal?.Identity?.IsAuthenticated ?? false);
		}

		/// <summary>
		/// Login offline user based on username pin.
		/// </summary>
		/// <param name="userGuid"></param>
		/// /// <param name="userPrincipal">an offline user object that gets populated if successful</param>
		/// <returns></returns>
		public static bool CheckLoginCredentials(Guid userGuid, out UserPrincipal userPrincipal)
		{
			if (userGuid == Guid.Empty)
				throw new SecurityException("UserName must be specified.");

			userPrincipal = new UserPrincipal(UserIdentity.GetIdentity(userGuid));

			return userPrincipal.Identity.IsAuthenticated;
		}

        public static bool CheckLoginCredentials(string username, string password, string extSystem, string extRealm)
        {
            Guid contactGuid;
            return CheckLoginCredentials(username, password, extSystem, extRealm, null, out contactGuid);
        }

        public static bool CheckLoginCredentials(string username, string password, string extSystem, string extRealm, int? belongToOrgIs, out Guid contactGUID)
        {
            UserPrincipal principal = null;
            var ret = CheckLoginCredentials(username, password, extSystem, extRealm, belongToOrgIs, out principal);
            contactGUID = principal == null ? Guid.Empty : ((UserIdentity)principal.Identity).ContactGUID;
            return ret;
        }
        public static bool CheckLoginCredentials(string username, string password, string extSystem, string extRealm, int? belongToOrgIs, out UserPrincipal principal)
		{
			if (string.IsNullOrEmpty(username))
				throw new SecurityException("UserName must be specified.");

			if (string.IsNullOrEmpty(password))
				throw new SecurityException("Password must be specified.");


            UserIdentity identity = UserIdentity.GetIdentity(username, password, extSystem, extRealm, 30, false, belongToOrgIs);
            principal = identity.IsAuthenticated ? new UserPrincipal(identity) : null;
			return (principal?.Identity?.IsAuthenticated ?? false);
		}

        /// <summary>
        /// Login user based on ContactGUID
        /// </summary>
        /// <param name="contactGUID"></param>
        /// <returns></returns>
        public static bool Login(Guid contactGUID)
        {
            UserIdentity identity = UserIdentity.GetIdentity(contactGUID);

            //set the authenticated user identity
            bool ret = identity.IsAuthenticated;
            if (ret)
            {
                SetCurrentUser(identity);
            }

            return ret;
        }//Login

		/// <summary>
		/// Logs in requesting network user.
		/// </summary>
		/// <remarks>Using this method, we will delay log in until it is needed.</remarks>
		public static void LoginSystem()
		{
			try
			{
				UserIdentity oRequestor = (UserIdentity)((UserPrincipal)Thread.CurrentPrincipal).Identity;
				if (oRequestor.IsAuthenticated)
				{
					UserIdentity oNetUser = UserIdentity.GetSystemIdentity(oRequestor);

					if (oNetUser.IsAuthenticated)
					{
						SetCurrentUser(oNetUser);
					}
				}
				else
				{
					throw new SecurityException("Invalid Credentials");
				}
			}
			catch
			{
				throw new SecurityException("Invalid Credentials");
			}
		}

        /// <summary>
        /// Sets the given identity as the current authenticated user.
        /// </summary>
        /// <param name="identity"></param>
        private static void SetCurrentUser(UserIdentity identity)
        {
			if (ApplicationContext.User is UserPrincipal)
            {
				// replace identity
				((UserPrincipal)ApplicationContext.User)._identity = identity;

				//save a backup identity only if it is authenticated or the first time
				if (identity.IsAuthenticated || _backupIdent == null)
				{
                _backupIdent = identity.Clone();
					}
			}
			else
			{
				// set new user
				ApplicationContext.User = new UserPrincipal(identity);
            }

        }

        /// <summary>
        /// Sets the current user to no identity.
        /// </summary>
        public static void Logout()
        {
            SetCurrentUser(UserIdentity.UnauthenticatedIdentity());
    		_backupIdent = null; 
		}
    }
}
