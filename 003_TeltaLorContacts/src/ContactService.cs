/*
 * Wraps the contacts module of a web API client. Each public method builds query-string or JSON
 * payload parameters, calls the inherited _client with the inherited ModuleName and an endpoint
 * name, and returns the deserialized result. Lookup data (categories, types, duties,
 * relationships, specialties) is fetched into _cachedTypes and reused, and the category-id helpers
 * read it by matching category names against ContactCategory enum names. The typed CRUD methods
 * derive the endpoint name from the generic type through GetApiName. The category-specific
 * activate, deactivate and primary operations share private helpers that build the endpoint from a
 * category name.
 */
using TeltaLor.Client;
using TeltaLor.Client.Models;
using TeltaLor.Client.Exceptions;
using TeltaLor.Contacts.Enumerations;
using TeltaLor.Contacts.JsonConverters;
using TeltaLor.Contacts.Models.Domain;
using TeltaLor.Contacts.Models.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TeltaLor.Client.Common;
using Newtonsoft.Json;

namespace TeltaLor.Contacts
{
    public class ContactService : ApiServiceBase, IContactService
    {
        /// <summary>
        /// Holds the last lookup response. It starts null, and each lookup getter fills it only on
        /// first use. It is then kept for the life of this instance, so later server changes are
        /// seen only after GetContactsLookupTypes is called again.
        /// </summary>
        private ContactLookupsViewModel _cachedTypes;

        /// <summary>
        /// _client is the field inherited from ApiServiceBase, and every request in this class goes
        /// through it.
        /// </summary>
        public ContactService(ITeltaLorWebApiClient client)
        {
            _cachedTypes = null;
            _client = client;
        }

        #region Lookup Operations
        /// <summary>
        /// Always goes to the server and replaces the cache, even when the cache is already filled.
        /// The other lookup getters call it only while the cache is null.
        /// </summary>
        public async Task<ContactLookupsViewModel> GetContactsLookupTypes()
        {
            _cachedTypes = await _client.Get<ContactLookupsViewModel>(ModuleName, "GetContactsLookupTypes");
            return _cachedTypes;
        }

        public async Task<IEnumerable<ContactLookupTypeListItem>> GetContactCategories()
        {
            // The null check makes sure the dereference below runs on a loaded cache; the same
            // pattern guards each lookup getter.
            if (_cachedTypes == null)
            {
                await GetContactsLookupTypes();
            }
            return _cachedTypes.ContactCategories;
        }

        public async Task<IEnumerable<ContactLookupTypeListItem>> GetContactTypes()
        {
            if (_cachedTypes == null)
            {
                await GetContactsLookupTypes();
            }
            return _cachedTypes.ContactTypes;
        }

        /// <summary>
        /// Returns null when no contact type has the given id, since FirstOrDefault over strings
        /// yields null.
        /// </summary>
        public async Task<string> GetContactTypeName(Guid id)
        {
            var contactTypes = await GetContactTypes();
            return contactTypes.Where(ct => ct.Id == id).Select(ct => ct.Name).FirstOrDefault();
        }

        public async Task<Guid> GetPersonalCategoryId()
        {
            var contactCategories = await GetContactCategories();
            // The match ignores case, so a category stored as "personal" or "PERSONAL" matches
            // ContactCategory.Personal.
            var personalContactCategory = contactCategories.Where(cc => cc.Name.Equals(ContactCategory.Personal.ToString(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            return personalContactCategory.Id;
        }

        public async Task<Guid> GetCareProviderCategoryId()
        {
            var contactCategories = await GetContactCategories();

            // Spaces are stripped from the stored name before comparing, so a category named "Care
            // Provider" matches the enum name "CareProvider". The Personal, Company and Other
            // lookups compare the name unchanged.
            var careProviderContactCategory = contactCategories
                .Where(cc => cc.Name.Replace(" ", "").Equals(ContactCategory.CareProvider.ToString(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            return careProviderContactCategory.Id;
        }

        public async Task<Guid> GetCompanyCategoryId()
        {
            var contactCategories = await GetContactCategories();
            var companyContactCategory = contactCategories.Where(cc => cc.Name.Equals(ContactCategory.Company.ToString(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            return companyContactCategory.Id;
        }

        public async Task<Guid> GetOtherCategoryId()
        {
            var contactCategories = await GetContactCategories();
            var otherContactCategory = contactCategories.Where(cc => cc.Name.Equals(ContactCategory.Other.ToString(), StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
            return otherContactCategory.Id;
        }

        public async Task<IEnumerable<ContactViewModel>> GetAllContacts()
        {

            var result = await _client.Get<List<ContactViewModel>>(ModuleName, "GetAllContacts");
            return result;
             
        }

        public async Task<IEnumerable<ContactViewModel>> GetCompanies()
        {
            var result = await _client.Get<List<ContactViewModel>>(ModuleName, "GetCompanies");
            return result;
        }

        public async Task<IEnumerable<ContactViewModel>> GetCareProviders()
        {
            var result = await _client.Get<List<ContactViewModel>>(ModuleName, "GetCareProviders");
            return result;
        }

        /// <summary>
        /// Retrieves all the contacts designated for this facility that are of the Physician type
        /// </summary>
        /// <returns></returns>
        public async Task<IEnumerable<ContactViewModel>> GetPhysicians()
        {
            var result = await _client.Get<List<ContactViewModel>>(ModuleName, "GetPhysicians");
            return result;
        }

        public async Task<IEnumerable<ContactLookupTypeListItem>> GetDuties()
        {
            if (_cachedTypes == null)
            {
                await GetContactsLookupTypes();
            }
            return _cachedTypes.Duties;
        }

        public async Task<IEnumerable<ContactLookupTypeListItem>> GetRelationships()
        {
            if (_cachedTypes == null)
            {
                await GetContactsLookupTypes();
            }
            return _cachedTypes.RelationshipTypes;
        }

        public async Task<IEnumerable<ContactLookupTypeListItem>> GetSpecialties(Guid forContactType)
        {
            if (_cachedTypes == null)
            {
                await GetContactsLookupTypes();
            }
            // The filter is deferred: it runs over the cached Specialties each time the returned
            // sequence is enumerated. It keeps only items whose ContactTypeId equals
            // forContactType.
            return _cachedTypes.Specialties.Where(s => s.ContactTypeId == forContactType);
        }

        public async Task<IEnumerable<ContactLookupTypeListItem>> GetSpecialties()
        {
            if (_cachedTypes == null)
            {
                await GetContactsLookupTypes();
            }
            return _cachedTypes.Specialties;
        }

        /// <summary>
        /// Copies the selector options into the backend query model, adds the personal category id
        /// when personal contacts are requested, and posts the model as JSON.
        /// </summary>
        public async Task<List<ContactSelectorViewModel>> GetSelectorContacts(ContactSelectorOptions options)
        {
            var backendOptionModel = new ContactsQueryOptions
            {
                Categories = options.NonPersonalCategoryIds,
                IncludePersonalContacts = options.IncludePersonalContacts,
                ReferenceId = options.ReferenceId,
                ReferenceType = options.ReferenceType,
                RestrictToReference = options.RestrictToOnlyExitingReferencedContacts,
                ExcludeExistingReferences = options.ExcludeExistingReferencedContacts,
            };

            if (backendOptionModel.IncludePersonalContacts)
            {
                if (_cachedTypes == null)
                {
                    await GetContactsLookupTypes();
                }
                // This comparison is exact and case-sensitive, unlike the case-insensitive match
                // in GetPersonalCategoryId.
                var persoanlCategory = _cachedTypes.ContactCategories.Where(c => c.Name == "Personal").FirstOrDefault();
                if (persoanlCategory != null)
                {
                    backendOptionModel.PersonalCategoryId = persoanlCategory.Id;
                }
                else
                {
                    // Without a category named exactly "Personal" there is no id to send, so the
                    // request goes out with personal contacts switched off and PersonalCategoryId
                    // left unassigned.
                    backendOptionModel.IncludePersonalContacts = false;
                }
            }

            var parameters = new TeltaLorWebApiClientHttpParms() {
                Payload = TeltaLor.Client.Common.CSJsonConvert.Serialize(backendOptionModel)
            };

            // The server's list of selector contacts is returned as deserialized, with no further
            // filtering here.
            var task = await _client.Post<List<ContactSelectorViewModel>>(ModuleName, "GetSelectorContacts", parameters);
            return task;

        }

        public async Task<IEnumerable<BaseContact>> GetResidentsContacts(Guid residentId)
        {
            //Need to use the patientId querystring variable because you can't just pass an object to the request.
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>
                {
                    { "patientId", residentId.ToString() }
                }
            };

            // Each of these three lookups awaits GetContactCategories. At most the first one can
            // reach the server; the later two read the cache it filled.
            var pcId = await this.GetPersonalCategoryId();
            var cId = await this.GetCompanyCategoryId();
            var cpId = await this.GetCareProviderCategoryId();

            // The converter goes on a copy of the shared serializer settings, used for this one read
            // only: the settings that the process shares with other calls stay unchanged.
            var settings = new JsonSerializerSettings(CSJsonConvert._jss);
            // BaseContact is abstract, so Json.NET cannot create the list items on its own. The
            // converter added here is given the personal, company and care provider category ids.
            settings.Converters.Add(new PatientContactConverter(pcId, cId, cpId));

            // The untyped Get returns raw response text, so it can be deserialized below with
            // these local settings instead of through a typed Get<T> call.
            var content = await _client.Get(ModuleName, "GetPatientContacts", parameters);

            var deserialized = JsonConvert.DeserializeObject<List<BaseContact>>(content, settings);
            return deserialized;

        }

        public async Task<bool> CheckPossibleDuplicateContact(PossibleDuplicateContactPostModel model)
        {
            // When only DisplayName is given, its first two space-separated words fill FirstName
            // and LastName. For DisplayName "A  B C", the empty entry is dropped, FirstName
            // becomes "A" and LastName "B", and "C" is not sent. A one-word name sets only
            // FirstName. The caller's model object is changed in place.
            if (string.IsNullOrEmpty(model.FirstName) && !string.IsNullOrEmpty(model.DisplayName))
            {
                string[] nameparts = model.DisplayName.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (nameparts.Length > 0) model.FirstName = nameparts[0];
                if (nameparts.Length > 1) model.LastName= nameparts[1];
            }
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                Payload = CSJsonConvert.Serialize(model)
            };

            var content = await _client.Post<bool>(ModuleName, "CheckPossibleDuplicateContact", parameters);
            return content;

        }

        public async Task<IEnumerable<ResidentContact>> GetResidentsByContactIds(ResidentbyContactIdsQueryOptions model)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                Payload = CSJsonConvert.Serialize(model)
            };


            var content = await _client.Post<IEnumerable<ResidentContact>>(ModuleName, "GetResidentsByContact", parameters);
            return content;
        }

        #endregion

        #region Duplicate Contact Operations
        public async Task<IEnumerable<DuplicateContact>> GetDuplicateContacts(Guid contactId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>() { { "id", contactId.ToString() } }
            };

            // The contact id travels in the query string under the key "id".
            var content = await _client.Get<List<DuplicateContact>>(ModuleName, "GetDuplicateContacts", parameters);
            return content;
        }

        public async Task<IEnumerable<DuplicateContact>> GetDuplicateContactGroups()
        {
            var content = await _client.Get<List<DuplicateContact>>(ModuleName, "GetDuplicateContactGroups");
            return content;
        }

        public async Task<ContactViewModel> MergeContacts(ContactViewModel newContact, IEnumerable<Guid> oldContactIds)
        {
            // The new contact and the ids of the contacts it replaces are posted together in one
            // call. The contact the server returns is passed back.
            MergeContactsPostModel postModel = new MergeContactsPostModel
            {
                NewContact = newContact,
                OldContactIds = oldContactIds
            };
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                Payload = CSJsonConvert.Serialize(postModel)
            };

            var contact = await _client.Post<ContactViewModel>(ModuleName, "MergeContacts", parameters);
            return contact;
        }

        #endregion
        #region CRUD Operations

        /// <summary>
        /// Example: T = CareProviderContact gives endpoint "GetCareProviderContact" with query
        /// id=&lt;id&gt;. A non-null residentId adds patientId.
        /// </summary>
        public async Task<T> GetContact<T>(Guid id, Guid? residentId = null)
        {
            var apiName = GetApiName(typeof(T));

            var parameters = new TeltaLorWebApiClientHttpParms();
            parameters.QuerystringParams = new Dictionary<string, string>()
                {{ "id", id.ToString() }};

            //only add resident to Care Provider contact fetch operations.
            if (residentId != null) parameters.QuerystringParams.Add("patientId", residentId.ToString());

            var contact = await _client.Get<T>(ModuleName, $"Get{apiName}Contact", parameters);
            return contact;
        }

        public async Task DeleteContact(Guid id)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {{ "id", id.ToString() }}
            };

            // Deletion sends only the id, with no category, unlike the activate and deactivate
            // calls.
            await _client.Delete(ModuleName, $"DeleteContact", parameters);
        }

        public async Task<T> CreateContact<T, U>(U contactModel)
        {
            // Throws ModelStateException before any request is built unless U is one of the six
            // personal, company or care provider post or put models.
            this.AssertModelTypes(typeof(U));
            var apiName = GetApiName(typeof(T));

            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                Payload = CSJsonConvert.Serialize(contactModel)
            };

            // Example: T = CompanyContact posts the serialized model to "CreateCompanyContact".
            T contact = await _client.Post<T>(ModuleName, $"Create{apiName}Contact", parameters);
            return contact;
        }

        public async Task<T> UpdateContact<T, U>(U contactModel)
        {
            this.AssertModelTypes(typeof(U));
            // Only the three put models yield an id here; for a post model the result is null.
            var modelId = this.GetIdFromParameterModel(contactModel);
            var apiName = GetApiName(typeof(T));
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string> { { "id", modelId.ToString() } },
                Payload = CSJsonConvert.Serialize(contactModel)
            };

            // Sends a PUT to "Update{apiName}Contact" with the id in the query string and the
            // whole model as payload.
            T contact = await _client.Put<T>(ModuleName, $"Update{apiName}Contact", parameters);
            return contact;
        }

        public async Task SetPersonalContactAsPrimary(Guid personalId, Guid residentId)
        {
            // Goes through SetContactAsPrimary with isPrimary true, which becomes a PUT to
            // "SetPersonalContactAsPrimary". The unset form below sends a DELETE to the same
            // endpoint.
            await this.SetContactAsPrimary(personalId, residentId, true, ContactCategory.Personal.ToString());
        }

        public async Task UnsetPersonalContactAsPrimary(Guid personalId, Guid residentId)
        {
            await this.SetContactAsPrimary(personalId, residentId, false, ContactCategory.Personal.ToString());
        }

        public async Task LinkCompanyToResident(Guid companyId, Guid residentId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", companyId.ToString() },
                    { "patientId", residentId.ToString() }
                }
            };

            // Linking and unlinking both use PUT with the same query keys; only the endpoint name
            // differs.
            await _client.Put(ModuleName, "LinkCompanyContactToResident", parameters);
        }

        public async Task UnlinkCompanyFromResident(Guid companyId, Guid residentId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", companyId.ToString() },
                    { "patientId", residentId.ToString() }
                }
            };

            await _client.Put(ModuleName, "UnlinkCompanyContactFromResident", parameters);
        }

        public async Task ActivateCompany(Guid companyId)
        {
            // ActivateContact appends the category name to its prefix, so this calls
            // "ActivateCompany".
            await this.ActivateContact(companyId, ContactCategory.Company.ToString());
        }

        public async Task DeactivateCompany(Guid companyId)
        {
            await this.DeactivateContact(companyId, ContactCategory.Company.ToString());
        }

        public async Task AttachCareProviderToCompany(Guid careProviderId, Guid companyId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", careProviderId.ToString() },
                    { "companyId", companyId.ToString() }
                }
            };

            // Here id carries the care provider and companyId the company; detaching uses the same
            // keys.
            await _client.Put(ModuleName, "AttachCareProviderToCompany", parameters);
        }

        public async Task DetachCareProviderFromCompany(Guid careProviderId, Guid companyId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", careProviderId.ToString() },
                    { "companyId", companyId.ToString() }
                }
            };

            await _client.Put(ModuleName, "DetachCareProviderFromCompany", parameters);
        }

        public async Task LinkCareProviderToResident(Guid careProviderId, Guid residentId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", careProviderId.ToString() },
                    { "patientId", residentId.ToString() }
                }
            };

            await _client.Put(ModuleName, "LinkCareProviderContactToResident", parameters);
        }

        public async Task UnlinkCareProviderFromResident(Guid careProviderId, Guid residentId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", careProviderId.ToString() },
                    { "patientId", residentId.ToString() }
                }
            };

            await _client.Put(ModuleName, "UnlinkCareProviderContactFromResident", parameters);
        }

        public async Task ActivateCareProvider(Guid careproviderId)
        {
            await this.ActivateContact(careproviderId, ContactCategory.CareProvider.ToString());
        }

        public async Task DeactivateCareProvider(Guid careproviderId)
        {
            await this.DeactivateContact(careproviderId, ContactCategory.CareProvider.ToString());
        }

        public async Task SetCareProviderContactAsPrimary(Guid careproviderId, Guid residentId)
        {
            await this.SetContactAsPrimary(careproviderId, residentId, true, ContactCategory.CareProvider.ToString());
        }

        public async Task UnsetCareProviderContactAsPrimary(Guid careproviderId, Guid residentId)
        {
            await this.SetContactAsPrimary(careproviderId, residentId, false, ContactCategory.CareProvider.ToString());
        }

        public async Task ConvertCareProviderContactToShared(Guid careproviderId)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", careproviderId.ToString() }
                }
            };

            await _client.Put(ModuleName, "ConvertCareProviderContactToShared", parameters);
        }

        #region Private Helpers
        /// <summary>
        /// Shared by the company and care provider activate calls. whichKind is a ContactCategory
        /// name that completes the endpoint: "Activate" + "CareProvider" gives
        /// "ActivateCareProvider".
        /// </summary>
        private async Task ActivateContact(Guid contactId, string whichKind)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", contactId.ToString() }
                }
            };

            await _client.Put(ModuleName, $"Activate{whichKind}", parameters);
        }

        /// <summary>
        /// Same shape as ActivateContact, but with the "Deactivate" prefix.
        /// </summary>
        private async Task DeactivateContact(Guid contactId, string whichKind)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", contactId.ToString() }
                }
            };

            await _client.Put(ModuleName, $"Deactivate{whichKind}", parameters);
        }

        /// <summary>
        /// Both directions hit the same endpoint with the same query. PUT sets the primary flag and
        /// DELETE removes it. For whichKind "CareProvider" the endpoint is
        /// "SetCareProviderContactAsPrimary".
        /// </summary>
        private async Task SetContactAsPrimary(Guid contactId, Guid patientId, bool isPrimary, string whichKind)
        {
            var parameters = new TeltaLorWebApiClientHttpParms()
            {
                QuerystringParams = new Dictionary<string, string>()
                {
                    { "id", contactId.ToString() },
                    { "patientId", patientId.ToString() }
                }
            };

            if (isPrimary)
                await _client.Put(ModuleName, $"Set{whichKind}ContactAsPrimary", parameters);
            else
                await _client.Delete(ModuleName, $"Set{whichKind}ContactAsPrimary", parameters);
        }

        /// <summary>
        /// The empty branch accepts the six listed types. Anything else, including a subclass of
        /// one of them, throws, because the types are compared exactly.
        /// </summary>
        private void AssertModelTypes(Type t)
        {
            if (t == typeof(PersonalContactPostModel) ||
                t == typeof(PersonalContactPutModel) ||
                t == typeof(CompanyContactPostModel) ||
                t == typeof(CompanyContactPutModel) ||
                t == typeof(CareProviderContactPostModel) ||
                t == typeof(CareProviderContactPutModel)) { }
                else throw new ModelStateException($"{t} is not a valid type for U genneric parameter");
        }

        /// <summary>
        /// The runtime type is compared exactly, so a subclass of a put model also yields null.
        /// </summary>
        private Guid? GetIdFromParameterModel(object model)
        {
            Guid? theId = null;
            var modelType = model.GetType();

            if (modelType == typeof(PersonalContactPutModel)) theId = (model as PersonalContactPutModel).Id;
            else if (modelType == typeof(CompanyContactPutModel)) theId = (model as CompanyContactPutModel).Id;
            else if (modelType == typeof(CareProviderContactPutModel)) theId = (model as CareProviderContactPutModel).Id;
            return theId;           
        }

        /// <summary>
        /// Maps the three concrete view model types to the ContactCategory names used inside
        /// endpoint names. Any other type leaves apiName as initialized.
        /// </summary>
        private string GetApiName(Type t)
        {
            var apiName = "";
            if (t == typeof(PersonalContact)) apiName = ContactCategory.Personal.ToString();
            else if (t == typeof(CompanyContact)) apiName = ContactCategory.Company.ToString();
            else if (t == typeof(CareProviderContact)) apiName = ContactCategory.CareProvider.ToString();
            return apiName;
        }

        #endregion

        #endregion
    }
}
