/*
 * Answers contact queries for the integration layer by reading the local GalsaNex contact and
 * lookup lists and turning each record into a contact view model through the static
 * ExpressMapper.Mapper. Every method that returns data wraps its result in an already completed
 * Task, so callers can await it but no work runs in the background. The organization queries scope
 * contacts through EnvironmentInfo.CurrentOrganization, and the resident and contact-id queries go
 * through ContactRefInfoList. Only the read and lookup members return data.
 */
using TeltaLor.Contacts;
using TeltaLor.Contacts.Models.Domain;
using TeltaLor.Contacts.Models.ViewModels;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GalsaNex.CSMIntegration.Poviders.Contacts
{
    public class LocalContactServiceStub : IContactService
    {
        public Task ActivateCareProvider(Guid careproviderId)
        {
            throw new NotImplementedException();
        }

        public Task ActivateCompany(Guid companyId)
        {
            throw new NotImplementedException();
        }

        public Task AttachCareProviderToCompany(Guid careProviderId, Guid companyId)
        {
            throw new NotImplementedException();
        }

        public Task<T> CreateContact<T, U>(U contactModel)
        {
            throw new NotImplementedException();
        }

        public Task DeactivateCareProvider(Guid careproviderId)
        {
            throw new NotImplementedException();
        }

        public Task DeactivateCompany(Guid companyId)
        {
            throw new NotImplementedException();
        }

        public Task DeleteContact(Guid id)
        {
            throw new NotImplementedException();
        }

        public Task DetachCareProviderFromCompany(Guid careProviderId, Guid companyId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The organization list is fetched when this method is called, but the Select is deferred.
        /// Mapping runs each time the caller enumerates the result, so enumerating it twice maps
        /// every contact twice.
        /// </summary>
        public Task<IEnumerable<ContactViewModel>> GetAllContacts()
        {
            return Task.FromResult(ContactInfoListNS.GetByOrganization(EnvironmentInfo.CurrentOrganization.OrganizationGUID)
                .Select(x => ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.ContactViewModel>(x)));
        }

        /// <summary>
        /// Keeps only records whose CategoryType is Company. This is the same organization list as
        /// GetAllContacts, filtered lazily during enumeration.
        /// </summary>
        public Task<IEnumerable<ContactViewModel>> GetCompanies()
        {
            return Task.FromResult(ContactInfoListNS.GetByOrganization(EnvironmentInfo.CurrentOrganization.OrganizationGUID)
                .Where(x => x.CategoryType == DortaRex.GalsaNex.Objects.Business.Enums.ContactCategoryType.Company)
                .Select(x => ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.ContactViewModel>(x)));
        }

        /// <summary>
        /// Same pattern as GetCompanies, but it keeps records whose CategoryType is CareProvider.
        /// </summary>
        public Task<IEnumerable<ContactViewModel>> GetCareProviders()
        {
            return Task.FromResult(ContactInfoListNS.GetByOrganization(EnvironmentInfo.CurrentOrganization.OrganizationGUID)
                .Where(x => x.CategoryType == DortaRex.GalsaNex.Objects.Business.Enums.ContactCategoryType.CareProvider)
                .Select(x => ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.ContactViewModel>(x)));
        }

        /// <summary>
        /// Finds the physician contact type by name rather than by a fixed id. It picks the first
        /// contact type under the care-provider category whose Name equals the Physician
        /// description, ignoring case.
        /// </summary>
        public Task<IEnumerable<ContactViewModel>> GetPhysicians()
        {
            var categoryList = ContactCategoryList.GetAll();
            var physId = ContactTypeList.GetByCategory(categoryList.CareProviderCategory.Id).FirstOrDefault(x => string.Equals(x.Name,
                DortaRex.GalsaNex.Objects.Business.Enums.CareProviderType.Physician.Description(), StringComparison.OrdinalIgnoreCase));

            // The type lookup above runs eagerly, but physId.Id is read inside the Where lambda.
            // The comparison therefore happens only when the caller enumerates, and it matches on
            // ContactTypeId, not on CategoryType.
            return Task.FromResult(ContactInfoListNS.GetByOrganization(EnvironmentInfo.CurrentOrganization.OrganizationGUID)
                .Where(x => x.ContactTypeId == physId.Id)
                .Select(x => ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.ContactViewModel>(x)));
        }

        /// <summary>
        /// Every call reloads the whole category list just to read one id. GetCompanyCategoryId and
        /// GetPersonalCategoryId do the same.
        /// </summary>
        public Task<Guid> GetCareProviderCategoryId()
        {
            var categoryList = ContactCategoryList.GetAll();
            return Task.FromResult((categoryList.CareProviderCategory.Id));
        }

        public Task<Guid> GetCompanyCategoryId()
        {
            var categoryList = ContactCategoryList.GetAll();
            return Task.FromResult(categoryList.CompanyCategory.Id);
        }

        public Task<T> GetContact<T>(Guid id, Guid? residentId = null)
        {
            // The result is cast to T before wrapping, so T must be assignable from the
            // concrete mapped type or the cast fails at run time.
            var contact = ContactRefInfoList.GetByContactId(id, residentId)
                .Select<ContactInfoNS, BaseContact>(x =>
                 {
                     // The order of these checks decides the model type. IsPersonal is tested
                     // first, so a personal record with a Company or CareProvider category still
                     // becomes a PersonalContact. If a record matches none of the three checks,
                     // the lambda yields null, and because FirstOrDefault takes only the first
                     // element, the result is then treated as not found.
                     if (x.IsPersonal) return ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.PersonalContact>(x);
                     if (x.CategoryType == DortaRex.GalsaNex.Objects.Business.Enums.ContactCategoryType.Company) return ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.CompanyContact>(x);
                     if (x.CategoryType == DortaRex.GalsaNex.Objects.Business.Enums.ContactCategoryType.CareProvider) return ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.CareProviderContact>(x);
                     return null;
                 })
                .FirstOrDefault();
            // When no contact is found, this returns a Task holding the default value.
            return contact == null ? Task.FromResult(default(T)) : Task.FromResult((T)(object)contact);
        }

        /// <summary>
        /// Categories are mapped straight to the base lookup item type, so no explicit type
        /// argument is needed on FromResult.
        /// </summary>
        public Task<IEnumerable<ContactLookupTypeListItem>> GetContactCategories()
        {
            return Task.FromResult(ContactCategoryList.GetAll().Select(x => ExpressMapper.Mapper.Map<ContactCategory, TeltaLor.Contacts.Models.ViewModels.ContactLookupTypeListItem>(x)));
        }

        public Task<ContactLookupsViewModel> GetContactsLookupTypes()
        {
            throw new NotImplementedException();
        }

        public Task<string> GetContactTypeName(Guid id)
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<ContactLookupTypeListItem>> GetContactTypes()
        {
            // The explicit type argument on FromResult is required. Task<T> is not covariant, so a
            // Task of IEnumerable<ContactTypeListItem> could not be returned as a Task of
            // IEnumerable<ContactLookupTypeListItem>. Naming the base element type lets
            // IEnumerable covariance do the conversion before wrapping.
            return Task.FromResult<IEnumerable<ContactLookupTypeListItem>>(ContactTypeList.GetAll().Select(x => ExpressMapper.Mapper.Map<ContactTypeObject, TeltaLor.Contacts.Models.ViewModels.ContactTypeListItem>(x)));
        }

        public Task<IEnumerable<ContactLookupTypeListItem>> GetDuties()
        {
            // Duties and relationships map directly to ContactLookupTypeListItem and need no
            // covariance step.
            return Task.FromResult(ContactDutyList.GetAll().Select(x => ExpressMapper.Mapper.Map<ContactDuty, TeltaLor.Contacts.Models.ViewModels.ContactLookupTypeListItem>(x)));
        }

        public Task<Guid> GetPersonalCategoryId()
        {
            var categoryList = ContactCategoryList.GetAll();
            return Task.FromResult(categoryList.PersonalCategory.Id);
        }

        public Task<IEnumerable<ContactLookupTypeListItem>> GetRelationships()
        {
            return Task.FromResult(ContactRelationshipTypeList.GetAll().Select(x => ExpressMapper.Mapper.Map<ContactRelationshipType, TeltaLor.Contacts.Models.ViewModels.ContactLookupTypeListItem>(x)));
        }

        /// <summary>
        /// The mapping is the same as in GetContact, but every element is kept. A record that is
        /// neither personal, company nor care provider appears in the sequence as a null entry, so
        /// callers enumerating it must allow for nulls. The sequence is deferred and mapped again
        /// on each enumeration.
        /// </summary>
        public Task<IEnumerable<BaseContact>> GetResidentsContacts(Guid residentId)
        {
            return Task.FromResult(ContactRefInfoList.GetByResidentId(residentId)
                .Select<ContactInfoNS, BaseContact>(x =>
                {
                    if (x.IsPersonal) return ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.PersonalContact>(x);
                    if (x.CategoryType == DortaRex.GalsaNex.Objects.Business.Enums.ContactCategoryType.Company) return ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.CompanyContact>(x);
                    if (x.CategoryType == DortaRex.GalsaNex.Objects.Business.Enums.ContactCategoryType.CareProvider) return ExpressMapper.Mapper.Map<ContactInfoNS, TeltaLor.Contacts.Models.ViewModels.CareProviderContact>(x);
                    return null;
                }));
        }

        public Task<List<ContactSelectorViewModel>> GetSelectorContacts(ContactSelectorOptions options)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Filters the full specialty list by exact ContactTypeId. For example, passing the
        /// physician type id yields only specialties stored under that id, and an unknown id yields
        /// an empty sequence rather than an error.
        /// </summary>
        public Task<IEnumerable<ContactLookupTypeListItem>> GetSpecialties(Guid forContactType)
        {
            return Task.FromResult<IEnumerable<ContactLookupTypeListItem>>(SpecialtyList.GetAll().Where(s => s.ContactTypeId == forContactType).Select(x => ExpressMapper.Mapper.Map<Specialty, TeltaLor.Contacts.Models.ViewModels.SpecialtyTypeListItem>(x)));
        }

        /// <summary>
        /// Unfiltered overload: every specialty is mapped to SpecialtyTypeListItem and returned
        /// through the base lookup type, using the same explicit type argument as GetContactTypes.
        /// </summary>
        public Task<IEnumerable<ContactLookupTypeListItem>> GetSpecialties()
        {
            return Task.FromResult<IEnumerable<ContactLookupTypeListItem>>(SpecialtyList.GetAll().Select(x => ExpressMapper.Mapper.Map<Specialty, TeltaLor.Contacts.Models.ViewModels.SpecialtyTypeListItem>(x)));
        }

        public Task LinkCareProviderToResident(Guid careProviderId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task LinkCompanyToResident(Guid companyId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task SetCareProviderContactAsPrimary(Guid careproviderId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task SetPersonalContactAsPrimary(Guid personalId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task UnlinkCareProviderFromResident(Guid careProviderId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task UnlinkCompanyFromResident(Guid companyId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task<T> UpdateContact<T, U>(U contactModel)
        {
            throw new NotImplementedException();
        }

        public Task UnsetPersonalContactAsPrimary(Guid personalId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task UnsetCareProviderContactAsPrimary(Guid careproviderId, Guid residentId)
        {
            throw new NotImplementedException();
        }

        public Task<bool> CheckPossibleDuplicateContact(PossibleDuplicateContactPostModel model) {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These members are implemented explicitly, so they can be reached only through an
        /// IContactService reference and not through a LocalContactServiceStub variable.
        /// </summary>
        Task<IEnumerable<DuplicateContact>> IContactService.GetDuplicateContacts(Guid contactId) {
            throw new NotImplementedException();
        }

        Task<IEnumerable<DuplicateContact>> IContactService.GetDuplicateContactGroups() {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<ResidentContact>> GetResidentsByContactIds(ResidentbyContactIdsQueryOptions model) {
            throw new NotImplementedException();
        }

        public Task<ContactViewModel> MergeContacts(ContactViewModel newContact, IEnumerable<Guid> oldContactIds) {
            throw new NotImplementedException();
        }

        public Task ConvertCareProviderContactToShared(Guid careproviderId) {
            throw new NotImplementedException();
        }
    }
}
