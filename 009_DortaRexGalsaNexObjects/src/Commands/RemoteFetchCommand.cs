/*
 * Fetches an object of a requested type on the server and carries it back to the caller. GetData
 * builds a command holding the criteria and a timeout, and DataPortal.Execute runs it.
 * DataPortal_Execute checks authentication for the requested type before calling DataPortal.Fetch.
 * The result comes back in _returnObject, which RegisterState carries along with the criteria.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq.Expressions;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class RemoteFetchCommand<T> : CommandBase, INoAuthRequired
    {
        #region Data Access

        private object _criteria;
        private T _returnObject;

        #endregion

        /// <summary>
        /// The command built uses TItem, not the enclosing class's T.
        /// </summary>
        public static TItem GetData<TItem>(object criteria, int timeout)
        {
            var result = DataPortal.Execute(new RemoteFetchCommand<TItem>
            {
                _criteria = criteria,
                Timeout = timeout
            });

            return result._returnObject;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Only register state local properties that need to be 
            // passed to the server and back
            GetOrSet(info, "_criteria", ref _criteria, getState);
            GetOrSet(info, "_returnObject", ref _returnObject, getState);
        }

        #region Server-side Methods

        protected override void DataPortal_Execute()
        {
            RequireAuthentication(typeof(T));
            _returnObject = DataPortal.Fetch<T>(_criteria);
        }

        /// <summary>
        /// Unauthenticated callers pass only when the requested type implements INoAuthRequired,
        /// found by interface name through GetInterface. Otherwise a plain Exception is thrown
        /// before any fetch.
        /// </summary>
        private static void RequireAuthentication(Type objectType = null)
        {
            if (ApplicationContext.User.Identity == null || !ApplicationContext.User.Identity.IsAuthenticated)
            {
                if (!(objectType != null && objectType.GetInterface(nameof(INoAuthRequired)) != null))
                {
                    throw new Exception("User not Authenticated");
                }
            }
        }

        #endregion
    }
}
