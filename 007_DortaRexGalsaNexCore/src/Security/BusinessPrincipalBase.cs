using System;
using System.Security.Principal;

namespace DortaRex.GalsaNex.Core.Security
{
    /// <summary>
    /// The principal of the application's user: it carries the user's identity through the data
    /// portal. Rights are checked on the identity, not through role names.
    /// </summary>
    [Serializable]
    public class BusinessPrincipalBase : IPrincipal
    {
        protected IIdentity _identity;

        protected BusinessPrincipalBase() { }

        protected BusinessPrincipalBase(IIdentity identity)
        {
            _identity = identity;
        }

        public virtual IIdentity Identity
        {
            get { return _identity; }
        }

        /// <summary>
        /// The principal holds no role names, so it is in no role.
        /// </summary>
        public virtual bool IsInRole(string role)
        {
            return false;
        }
    }
}
