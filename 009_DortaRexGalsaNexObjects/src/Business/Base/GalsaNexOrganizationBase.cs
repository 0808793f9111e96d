using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for <c>GalsaNexOrganization</c> entities, an
    /// extension of <see cref="OrganizationBase"/> that adds the list of
    /// affiliated organizations.</summary>
    [Serializable]
    public abstract class GalsaNexOrganizationBase : OrganizationBase
    {
        #region Affiliated Organizations

        /// <summary>Gets a readonly list of all affiliated organizations for this
        /// organization. Concrete subtypes supply the list.</summary>
        public abstract OrganizationList AffiliatedOrganizations { get; }

        #endregion     

        #region Get Relationships
        /// <summary>Gets a readonly list of contacts associated with
        /// this organization.</summary>
        /// <param name="activeOnly">True to return only active contacts;
        /// false to return all contacts including inactive ones.</param>
        /// <returns>A readonly list of contact records.</returns>
        public ContactList GetUsers(bool activeOnly)
        {
            // This returns the same list as GetContactList with the same activeOnly flag.
            return ContactList.GetListForOrganization(OrganizationId, activeOnly);
        }
        #endregion
    }    
}
