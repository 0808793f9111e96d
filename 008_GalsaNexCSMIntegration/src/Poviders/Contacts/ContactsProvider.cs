/*
 * Static calls from the contact screens to one contact service that all calls share. The service
 * is created on first use under a double-checked lock and dropped by Reset when the session resets
 * or the facility changes. Each public method builds its request model on the caller's thread,
 * then runs the service call inside ThreadUsing.ExecuteInTask under a named label, blocking on the
 * returned Task. Results are mapped back with ExpressMapper. The static constructor registers the
 * mappings before any call can run, and the Name/DisplayName and primary-flag fix-ups are done by
 * hand around each map.
 */
using TeltaLor.Contacts;
using TeltaLor.Contacts.Extensions;
using TeltaLor.Contacts.Models.Domain;
using ExpressMapper;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using GalsaNex.CSMIntegration.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using VM = TeltaLor.Contacts.Models.ViewModels;

namespace GalsaNex.CSMIntegration.Poviders.Contacts
{
    /// <summary>
    /// The contact screens' way to the contact service: each call maps the medication system's
    /// contacts (ContactNS) to the service's models and back, on a background task with one retry
    /// (ThreadUsing). Demo and example environments get the local service over the facility's own
    /// contact lists instead of the remote one.
    /// </summary>
    public class ContactsProvider : BaseProvider
    {
        /// <summary>
        /// Guards only the creation of the service; reads of _contacts take no lock.
        /// </summary>
        static readonly Object lock_obj = new Object();
        /// <summary>
        /// Null until first use and again after Reset.
        /// </summary>
        private static IContactService _contacts;

        /// <summary>
        /// Created lazily once and cleared by Reset, as the calendar of PatientAppointmentProvider.
        /// </summary>
        private static IContactService Contacts
        {
            get
            {
                // A local copy, so a Reset between the check and the return cannot turn the result
                // into null.
                var contacts = _contacts;
                if (contacts == null)
                {
                    lock (lock_obj)
                    {
                        // Read again under the lock, so threads that raced past the first check do
                        // not each create a service.
                        contacts = _contacts;
                        if (contacts == null)
                        {
                            var ai = Auth.AuthInfo.GetAuthInfo();
                            // The environment comes from configuration through AuthInfo; Demo and
                            // Example use the local stub and skip the web API client.
                            if (ai.Environment == TeltaLor.Client.Enumerations.TeltaLorApiServerEnvironment.Demo || ai.Environment == TeltaLor.Client.Enumerations.TeltaLorApiServerEnvironment.Example)
                            {
                                contacts = new LocalContactServiceStub();
                                _contacts = contacts;
                            }
                            else
                            {
                                var apiClient = WebApiClient.ApiClient;
                                // The lambda sets both the local and the field, so the getter's
                                // return and later reads see the service the task fetched.
                                ThreadUsing.ExecuteInTask(() => {
                                    var contactsWait = apiClient?.Contacts();
                                    contactsWait.Wait();
                                    contacts = contactsWait.Result;
                                    _contacts = contacts;
                                }, "Contacts_GettingContactService");
                            }
                        }
                    }
                }
                return contacts;
            }
        }

        private ContactsProvider()
        {
        }

        /// <summary>
        /// The cached service is dropped on a 401 or a facility change.
        /// </summary>
        static ContactsProvider()
        {
            // Runs before the ContactInfoNS registrations below, which add After hooks that fill
            // Name from DisplayName.
            RegisterMappings();
            // The local service maps the facility's own contact rows, which hold the name as DisplayName
            // (and a care provider's primary flag for the resident as IsPrimary).
            Mapper.Register<ContactInfoNS, VM.PersonalContact>().After((src, dst) => dst.Name = src.DisplayName);
            Mapper.Register<ContactInfoNS, VM.CompanyContact>().After((src, dst) => dst.Name = src.DisplayName);
            Mapper.Register<ContactInfoNS, VM.CareProviderContact>().After((src, dst) => { dst.Name = src.DisplayName; dst.IsPrimaryCareProvider = src.IsPrimary; });
            // Hooked to both events, so the next read of Contacts rebuilds the service and may
            // pick the other environment branch.
            ThreadUsing.OnSessionReset += Reset;
            EnvironmentInfo.CurrentFacilityChanged += Reset;
        }

        /// <summary>
        /// Only clears the field; a call already holding the old service finishes with it.
        /// </summary>
        private static void Reset()
        {
            _contacts = null;
        }

        #region Reading contacts

        public static ContactNS GetPersonalContact(Guid id, Guid residentId)
        {
            // Wait blocks inside the task until the service answers; ToContact turns a null answer
            // into null.
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.GetContact<VM.PersonalContact>(id, residentId))), "Contacts_GettingPersonalContact");
        }

        /// <summary>
        /// With a resident, the contact comes with its links to that resident (primary care provider).
        /// </summary>
        public static ContactNS GetCareProviderContact(Guid id, Guid? residentId = null)
        {
            // A null residentId is passed through to the service.
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.GetContact<VM.CareProviderContact>(id, residentId))), "Contacts_GettingCareProviderContact");
        }

        public static ContactNS GetCompanyContact(Guid id)
        {
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.GetContact<VM.CompanyContact>(id))), "Contacts_GettingCompanyContact");
        }

        #endregion

        #region Saving contacts

        public static ContactNS CreatePersonalContact(ContactNS contact, Guid residentId)
        {
            // The service takes the name in Name, which ContactNS keeps as DisplayName.
            var model = Mapper.Map<ContactNS, PersonalContactPostModel>(contact);
            model.Name = contact.DisplayName;
            model.PatientId = residentId;
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.CreateContact<VM.PersonalContact, PersonalContactPostModel>(model))), "Contacts_CreatingPersonalContact");
        }

        public static ContactNS UpdatePersonalContact(ContactNS contact, Guid residentId)
        {
            var model = Mapper.Map<ContactNS, PersonalContactPutModel>(contact);
            model.Name = contact.DisplayName;
            model.PatientId = residentId;
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.UpdateContact<VM.PersonalContact, PersonalContactPutModel>(model))), "Contacts_UpdatingPersonalContact");
        }

        /// <summary>
        /// With a resident, the new care provider is linked to the resident (as its primary care
        /// provider when the contact is marked primary).
        /// </summary>
        public static ContactNS CreateCareProviderContact(ContactNS contact, Guid? residentId)
        {
            var model = Mapper.Map<ContactNS, CareProviderContactPostModel>(contact);
            model.Name = contact.DisplayName;
            model.PatientId = residentId;
            // The flag is sent only with a resident; with residentId null and IsPrimary true it is
            // sent as null, not true.
            model.IsPrimaryCareProvider = residentId.HasValue ? contact.IsPrimary : (bool?)null;
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.CreateContact<VM.CareProviderContact, CareProviderContactPostModel>(model))), "Contacts_CreatingCareProviderContact");
        }

        public static ContactNS UpdateCareProviderContact(ContactNS contact, Guid? residentId)
        {
            var model = Mapper.Map<ContactNS, CareProviderContactPutModel>(contact);
            model.Name = contact.DisplayName;
            model.PatientId = residentId;
            // Same rule as on create: no resident means a null primary flag.
            model.IsPrimaryCareProvider = residentId.HasValue ? contact.IsPrimary : (bool?)null;
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.UpdateContact<VM.CareProviderContact, CareProviderContactPutModel>(model))), "Contacts_UpdatingCareProviderContact");
        }

        public static ContactNS CreateCompanyContact(ContactNS contact, Guid? residentId)
        {
            var model = Mapper.Map<ContactNS, CompanyContactPostModel>(contact);
            model.Name = contact.DisplayName;
            model.PatientId = residentId;
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.CreateContact<VM.CompanyContact, CompanyContactPostModel>(model))), "Contacts_CreatingCompanyContact");
        }

        public static ContactNS UpdateCompanyContact(ContactNS contact)
        {
            // No resident is involved, so PatientId stays as the mapper left it.
            var model = Mapper.Map<ContactNS, CompanyContactPutModel>(contact);
            model.Name = contact.DisplayName;
            return ThreadUsing.ExecuteInTask(() => ToContact(Wait(Contacts.UpdateContact<VM.CompanyContact, CompanyContactPutModel>(model))), "Contacts_UpdatingCompanyContact");
        }

        public static void DeleteContact(Guid id)
        {
            // Wait rethrows a failed service call as an AggregateException inside the task.
            ThreadUsing.ExecuteInTask(() => Contacts.DeleteContact(id).Wait(), "Contacts_DeletingContact");
        }

        #endregion

        #region Links and states

        public static void LinkCompanyToResident(Guid companyId, Guid residentId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.LinkCompanyToResident(companyId, residentId).Wait(), "Contacts_LinkingCompany");
        }

        public static void LinkCareProviderToResident(Guid careProviderId, Guid residentId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.LinkCareProviderToResident(careProviderId, residentId).Wait(), "Contacts_LinkingCareProvider");
        }

        public static void UnLinkCompanyFromResident(Guid companyId, Guid residentId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.UnlinkCompanyFromResident(companyId, residentId).Wait(), "Contacts_UnlinkingCompany");
        }

        public static void UnlinkCareProviderFromResident(Guid careProviderId, Guid residentId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.UnlinkCareProviderFromResident(careProviderId, residentId).Wait(), "Contacts_UnlinkingCareProvider");
        }

        public static void ActivateCompany(Guid companyId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.ActivateCompany(companyId).Wait(), "Contacts_ActivatingCompany");
        }

        public static void DeactivateCompany(Guid companyId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.DeactivateCompany(companyId).Wait(), "Contacts_DeactivatingCompany");
        }

        public static void ActivateCareProvider(Guid careProviderId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.ActivateCareProvider(careProviderId).Wait(), "Contacts_ActivatingCareProvider");
        }

        public static void DeactivateCareProvider(Guid careProviderId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.DeactivateCareProvider(careProviderId).Wait(), "Contacts_DeactivatingCareProvider");
        }

        public static void SetCareProviderContactAsPrimary(Guid careProviderId, Guid residentId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.SetCareProviderContactAsPrimary(careProviderId, residentId).Wait(), "Contacts_SettingPrimaryCareProvider");
        }

        public static void UnsetCareProviderContactAsPrimary(Guid careProviderId, Guid residentId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.UnsetCareProviderContactAsPrimary(careProviderId, residentId).Wait(), "Contacts_UnsettingPrimaryCareProvider");
        }

        public static void ConvertCareProviderContactToShared(Guid careProviderId)
        {
            ThreadUsing.ExecuteInTask(() => Contacts.ConvertCareProviderContactToShared(careProviderId).Wait(), "Contacts_ConvertingToShared");
        }

        #endregion

        #region Duplicates

        public static bool CheckPossibleDuplicateContact(ContactBasicInfo contact)
        {
            // Maps the basic fields to the service's post model; the service's answer is returned
            // as is.
            var model = Mapper.Map<ContactBasicInfo, PossibleDuplicateContactPostModel>(contact);
            return ThreadUsing.ExecuteInTask(() => Wait(Contacts.CheckPossibleDuplicateContact(model)), "Contacts_CheckingDuplicate");
        }

        /// <summary>
        /// The stored contacts that look like this one.
        /// </summary>
        public static IEnumerable<DuplicateContactNS> GetDuplicateContacts(Guid contactId)
        {
            // Materialized inside the task, so the mapping runs there and not lazily on the
            // caller's thread.
            return ThreadUsing.ExecuteInTask(() => Wait(Contacts.GetDuplicateContacts(contactId)).Select(ToDuplicateContact).ToList(), "Contacts_GettingDuplicates");
        }

        /// <summary>
        /// One contact of each group of contacts that look alike, with the group's size (Count).
        /// </summary>
        public static IEnumerable<DuplicateContactNS> GetDuplicateContactGroups()
        {
            return ThreadUsing.ExecuteInTask(() => Wait(Contacts.GetDuplicateContactGroups()).Select(ToDuplicateContact).ToList(), "Contacts_GettingDuplicateGroups");
        }

        /// <summary>
        /// Replaces the old contacts by the new one (their links move to it); returns it as saved.
        /// </summary>
        public static ContactNS MergeContacts(ContactNS newContact, IEnumerable<Guid> oldContactIds)
        {
            // The model and the id list are built before the task, so the caller's enumerable is
            // read once, on its own thread.
            var model = ToViewModel(newContact);
            var oldIds = oldContactIds.ToList();
            return ThreadUsing.ExecuteInTask(() => FromViewModel<ContactNS>(Wait(Contacts.MergeContacts(model, oldIds))), "Contacts_MergingContacts");
        }

        /// <summary>
        /// The residents linked to any of the contacts.
        /// </summary>
        public static IEnumerable<ResidentContactInfo> GetResidentsByContactIds(IEnumerable<Guid> contactIds)
        {
            // The ids travel as one comma-separated value; an empty sequence gives an empty
            // string.
            var query = new ResidentbyContactIdsQueryOptions { ContactIds = string.Join(",", contactIds) };
            return ThreadUsing.ExecuteInTask(() => Wait(Contacts.GetResidentsByContactIds(query))
                .Select(x => Mapper.Map<VM.ResidentContact, ResidentContactInfo>(x)).ToList(), "Contacts_GettingResidentsByContacts");
        }

        #endregion

        #region Mapping

        /// <summary>
        /// Blocks the current thread; a faulted task throws an AggregateException.
        /// </summary>
        private static T Wait<T>(System.Threading.Tasks.Task<T> task)
        {
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// The service's contact of any kind as a ContactNS: its Name is the display name, and a care
        /// provider's primary care provider flag is IsPrimary.
        /// </summary>
        private static ContactNS ToContact(VM.BaseContact contact)
        {
            if (contact == null)
                return null;
            var result = Mapper.Map<VM.BaseContact, ContactNS>(contact);
            result.DisplayName = contact.Name;
            // The primary flag is set only for care providers, and a null flag becomes false;
            // other kinds keep IsPrimary as mapped.
            if (contact is VM.CareProviderContact careProvider)
                result.IsPrimary = careProvider.IsPrimaryCareProvider ?? false;
            return result;
        }

        /// <summary>
        /// A contact with all its addresses, phones and emails, its primary ones named by id.
        /// </summary>
        private static VM.ContactViewModel ToViewModel(ContactNS contact)
        {
            var model = Mapper.Map<ContactNS, VM.ContactViewModel>(contact);
            model.ContactCategoryId = contact.CategoryId;
            model.ContactType = contact.ContactTypeName;
            // Address first, then BillingAddress, with missing ones dropped; at most two addresses
            // and one email are sent.
            model.Addresses = new[] { contact.Address, contact.BillingAddress }.Where(a => a != null)
                .Select(a => Mapper.Map<ContactAddress, VM.ContactAddress>(a)).ToList();
            model.Emails = new[] { contact.Email }.Where(e => e != null)
                .Select(e => Mapper.Map<ContactEmail, VM.ContactEmail>(e)).ToList();
            model.PrimaryAddressId = contact.Address?.Id;
            model.BillingAddressId = contact.BillingAddress?.Id;
            model.PrimaryEmailId = contact.Email?.Id;
            // The first phone flagged IsPrimary; null when Phones is null or no phone is flagged.
            // The phones themselves are left as the mapper maps them.
            model.PrimaryPhoneId = contact.Phones?.FirstOrDefault(p => p.IsPrimary)?.Id;
            return model;
        }

        /// <summary>
        /// Fills a ContactNS (or a DuplicateContactNS) from the service's full contact: the primary
        /// address, billing address and email become its Address, BillingAddress and Email.
        /// </summary>
        private static T FromViewModel<T>(VM.ContactViewModel model) where T : ContactNS
        {
            if (model == null)
                return null;
            var contact = Mapper.Map<VM.ContactViewModel, T>(model);
            // A missing category becomes Guid.Empty.
            contact.CategoryId = model.ContactCategoryId ?? Guid.Empty;
            contact.ContactTypeName = model.ContactType;
            // Addresses are matched by id: with X (id 1) and Y (id 2), PrimaryAddressId 2 and
            // BillingAddressId 1, Address is Y and BillingAddress is X. One address can fill both
            // when the ids are equal.
            var address = model.Addresses?.FirstOrDefault(a => a.Id == model.PrimaryAddressId);
            contact.Address = address == null ? null : Mapper.Map<VM.ContactAddress, ContactAddress>(address);
            var billingAddress = model.Addresses?.FirstOrDefault(a => a.Id == model.BillingAddressId);
            contact.BillingAddress = billingAddress == null ? null : Mapper.Map<VM.ContactAddress, ContactAddress>(billingAddress);
            var email = model.Emails?.FirstOrDefault(e => e.Id == model.PrimaryEmailId);
            contact.Email = email == null ? null : Mapper.Map<VM.ContactEmail, ContactEmail>(email);
            return contact;
        }

        private static DuplicateContactNS ToDuplicateContact(VM.DuplicateContact model)
        {
            var contact = FromViewModel<DuplicateContactNS>(model);
            // Empty lists replace null ones, so callers can loop over Addresses and Emails without
            // null checks.
            contact.Addresses = contact.Addresses ?? new List<ContactAddress>();
            contact.Emails = contact.Emails ?? new List<ContactEmail>();
            return contact;
        }

        #endregion
    }
}
