/*
 * Declares the asynchronous contract for contact work: reading lookup lists, querying contacts,
 * checking and merging duplicates, generic create, read, update and delete, and linking residents,
 * companies and care providers. Every member returns a Task, so callers await each one and no call
 * here returns data synchronously. Most relationship operations come in pairs, such as set and
 * unset or link and unlink.
 */
using TeltaLor.Contacts.Models.Domain;
using TeltaLor.Contacts.Models.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TeltaLor.Contacts
{
    public interface IContactService
    {
        Task<List<ContactSelectorViewModel>> GetSelectorContacts(ContactSelectorOptions options);

        Task<ContactLookupsViewModel> GetContactsLookupTypes();
        Task<IEnumerable<ContactLookupTypeListItem>> GetContactCategories();
        Task<Guid> GetPersonalCategoryId();
        Task<Guid> GetCareProviderCategoryId();
        Task<Guid> GetCompanyCategoryId();
        Task<IEnumerable<ContactLookupTypeListItem>> GetContactTypes();
        Task<string> GetContactTypeName(Guid id);
        /// <summary>
        /// This name has two overloads, so callers choose one by passing a contact type id or
        /// passing nothing.
        /// </summary>
        Task<IEnumerable<ContactLookupTypeListItem>> GetSpecialties(Guid forContactType);
        Task<IEnumerable<ContactLookupTypeListItem>> GetSpecialties();
        Task<IEnumerable<ContactLookupTypeListItem>> GetDuties();
        Task<IEnumerable<ContactLookupTypeListItem>> GetRelationships();

        Task<IEnumerable<ContactViewModel>> GetAllContacts();
        Task<IEnumerable<BaseContact>> GetResidentsContacts(Guid residentId);
        /// <summary>
        /// Returns only a bool, so callers learn whether a duplicate is possible but not which
        /// contacts matched.
        /// </summary>
        Task<bool> CheckPossibleDuplicateContact(PossibleDuplicateContactPostModel model);
        Task<IEnumerable<DuplicateContact>> GetDuplicateContacts(Guid contactId);
        Task<IEnumerable<DuplicateContact>> GetDuplicateContactGroups();
        Task<ContactViewModel> MergeContacts(ContactViewModel newContact, IEnumerable<Guid> oldContactIds);

        Task<IEnumerable<ResidentContact>> GetResidentsByContactIds(ResidentbyContactIdsQueryOptions model);
        Task<IEnumerable<ContactViewModel>> GetCompanies();
        Task<IEnumerable<ContactViewModel>> GetPhysicians();
        Task<IEnumerable<ContactViewModel>> GetCareProviders();

        /// <summary>
        /// The residentId argument is optional and defaults to null, so callers may omit it. T has
        /// no constraint, so the compiler accepts any type.
        /// </summary>
        Task<T> GetContact<T>(Guid id, Guid? residentId = null);
        /// <summary>
        /// Neither T nor U is constrained, so the compiler accepts any pair of types.
        /// </summary>
        Task<T> CreateContact<T, U>(U contactModel);
        Task<T> UpdateContact<T, U>(U contactModel);
        Task DeleteContact(Guid id);

        Task SetPersonalContactAsPrimary(Guid personalId, Guid residentId);
        Task UnsetPersonalContactAsPrimary(Guid personalId, Guid residentId);

        Task LinkCompanyToResident(Guid companyId, Guid residentId);
        Task UnlinkCompanyFromResident(Guid companyId, Guid residentId);
        Task ActivateCompany(Guid companyId);
        Task DeactivateCompany(Guid companyId);

        Task AttachCareProviderToCompany(Guid careProviderId, Guid companyId);
        Task DetachCareProviderFromCompany(Guid careProviderId, Guid companyId);
        Task LinkCareProviderToResident(Guid careProviderId, Guid residentId);
        Task UnlinkCareProviderFromResident(Guid careProviderId, Guid residentId);
        Task ActivateCareProvider(Guid careproviderId);
        Task DeactivateCareProvider(Guid careproviderId);
        Task SetCareProviderContactAsPrimary(Guid careproviderId, Guid residentId);
        Task UnsetCareProviderContactAsPrimary(Guid careproviderId, Guid residentId);
        /// <summary>
        /// This interface has no matching member that reverses the conversion.
        /// </summary>
        Task ConvertCareProviderContactToShared(Guid careproviderId);
    }
}
