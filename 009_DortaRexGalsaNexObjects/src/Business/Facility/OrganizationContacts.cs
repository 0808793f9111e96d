/*
 * List of organization-to-contact links that can be fetched three ways: by contact, by
 * organization and type, or by type across all organizations. The two organization-scoped fetches
 * store the organization GUID so that AddNew creates links for it. GetForAllOrganizations leaves
 * that GUID unset. GetContactTypes reports which types occur among the loaded links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    [Serializable]
    public class OrganizationContacts : BusinessListBase<OrganizationContacts, OrganizationContact>
    {
        /// <summary>
        /// Set by GetByContact and GetByType, and carried through RegisterState. AddNew stamps it
        /// on each new link.
        /// </summary>
        private Guid _orgGuid;

        private OrganizationContacts()
        {
        }

        public static OrganizationContacts GetByContact(Guid organizationGuid, Guid contactGuid)
        {
            // This is no longer an orgguid and ContactGuid.  It's an AssistedLivingCenterAccountGuid (or whatever) and a UserGuid
            var result = DataPortal.Fetch<OrganizationContacts>(
                new ListCriteria(typeof(OrganizationContacts))
                {
                    Filter = ExtraFilter.Equals("ContactGuid", contactGuid),
                });
            // Only contactGuid filters the rows fetched. organizationGuid is kept for AddNew but
            // does not narrow the result.
            result._orgGuid = organizationGuid;
            return result;
        }

        /// <summary>
        /// Both filters apply, so only this organization's links of this one type are returned.
        /// </summary>
        public static OrganizationContacts GetByType(Guid organizationGuid, OrganizationContactType contactType)
        {
            var result = DataPortal.Fetch<OrganizationContacts>(
                new ListCriteria(typeof(OrganizationContacts))
                {
                    Filter = ExtraFilter.And(
                        ExtraFilter.Equals("OrganizationGuid", organizationGuid),
                        ExtraFilter.Equals("ContactType", (int)contactType)),
                });
            result._orgGuid = organizationGuid;
            return result;
        }

        /// <summary>
        /// Leaves the stored organization at its default, so links added through AddNew on this
        /// list get the default Guid as their organization.
        /// </summary>
        public static OrganizationContacts GetForAllOrganizations(OrganizationContactType contactType)
        {
            var result = DataPortal.Fetch<OrganizationContacts>(
                new ListCriteria(typeof(OrganizationContacts))
                {
                    Filter = ExtraFilter.Equals("ContactType", (int)contactType),
                });
            return result;
        }

        public List<OrganizationContactType> GetContactTypes()
        {
            // Each type appears once, however many links share it. An empty list gives an empty
            // result.
            return this.Select(x => x.ContactType).Distinct().ToList();
        }

        /// <summary>
        /// Nothing checks for an existing link with the same contact and type, so two identical
        /// calls add two links.
        /// </summary>
        public OrganizationContact AddNew(Guid contactGuid, OrganizationContactType contactType)
        {
            var newLink = OrganizationContact.CreateChild(_orgGuid);
            newLink.ContactGUID = contactGuid;
            newLink.ContactType = contactType;
            Add(newLink);
            return newLink;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_orgGuid", ref _orgGuid, getState);
        }

    }


}
