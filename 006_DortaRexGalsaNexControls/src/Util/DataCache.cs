/*
 * Gives UI controls one static place to fetch lookup and reference data through two caches:
 * organizations, contacts, users, roles, facility lists, reports and settings. Each getter hands
 * InternalDataCache or ResilientCache the result type, a loader delegate and the arguments the
 * loader is called with. Loaders that take no arguments are paired with a fixed string such as
 * "ALL", "ALC" or the facility GUID text. Some getters build on others: the contact category and
 * type IDs come from cached lists, the merged user list reads the private per-organization list
 * twice, and cart and report lookups search a cached list. The Clear methods reach only
 * InternalDataCache, so none of them touches what the ResilientCache getters stored.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Deployment;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// This static facade holds no fields; all cached state lives in InternalDataCache and
    /// ResilientCache.
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// This calls InternalDataCache alone, so results fetched through ResilientCache are not
        /// cleared here. Those include the org roles, lab types, vital signs, PRN lists and import
        /// settings below.
        /// </summary>
        public static void ClearAll()
        {
            InternalDataCache.ClearAll();
        }

        /// <summary>
        /// Only cached T objects are cleared; lists of T stay unless the overload is called with
        /// includeLists true.
        /// </summary>
        public static void ClearType<T>()
        {
            InternalDataCache.ClearCache<T>();
        }

        /// <summary>
        /// As ClearType&lt;T&gt;(); with includeLists the cached lists of T items go too (after a
        /// contact changes, ClearType&lt;ContactInfoNS&gt;(true) drops the contact lists).
        /// </summary>
        public static void ClearType<T>(bool includeLists)
        {
            InternalDataCache.ClearCache<T>();
            if (includeLists)
            {
                InternalDataCache.ClearListsOf<T>();
            }
        }

        /// <summary>
        /// Drops the CommonTexts and CommonTimes entries that feed drop-downs; GetCommonTexts,
        /// GetAllCommonTexts and GetCommonTimes go back to their loaders on the next call.
        /// </summary>
        public static void ClearDropDowns()
        {
            ClearType<CommonTexts>();
            ClearType<CommonTimes>();
        }

        /// <summary>
        /// The loader is the facility's own GetPassTimeSlots method, called with the slot group and
        /// a fixed true; GetCartList below follows the same pattern with true.
        /// </summary>
        public static MedPassTimeSlots GetTimeSlots(AssistedLivingCenter alc, TimeSlotGroup slotType)
        {
            return InternalDataCache.GetObject<MedPassTimeSlots, TimeSlotGroup, bool>(alc.GetPassTimeSlots, slotType, true);
        }

        public static CartList GetCartList(AssistedLivingCenter alc, CartGroup group)
        {
            return InternalDataCache.GetObject<CartList, CartGroup, bool>(alc.GetCartList, group, true);
        }

        /// <summary>
        /// An empty GUID returns null at once, without calling the cache or UserInfo_Name.Get; any
        /// other GUID goes to the cache as the only argument.
        /// </summary>
        public static UserInfo_Name GetUser(Guid contactGUID)
        {
            if (contactGUID == Guid.Empty)
                return null;
            return InternalDataCache.GetObject<UserInfo_Name, Guid>(UserInfo_Name.Get, contactGUID);
        }

        /// <summary>
        /// Unlike GetUser, this has no empty-GUID check, so Guid.Empty reaches
        /// ClientSessionInfo.Get through the cache.
        /// </summary>
        public static ClientSessionInfo GetSessionInfo(Guid sessionId)
        {
            return InternalDataCache.GetObject<ClientSessionInfo, Guid>(ClientSessionInfo.Get, sessionId);
        }

        /// <summary>
        /// Same empty-GUID guard as GetUser; here the loader is PatientList.Get, called with the
        /// patient GUID.
        /// </summary>
        public static PatientInfo GetPatientInfo(Guid patientId)
        {
            if (patientId == Guid.Empty)
                return null;
            return InternalDataCache.GetObject<PatientInfo, Guid>(PatientList.Get, patientId);
        }

        public static DrugCategoryList GetDrugCategories()
        {
            // DrugCategoryList.Get takes no arguments, so the fixed "ALL" string is the only value
            // passed with it; GetDrugClasses, the contact lists and the partner software list
            // follow the same pattern.
            return InternalDataCache.GetObject<DrugCategoryList>(DrugCategoryList.Get, "ALL");
        }

        /// <summary>
        /// The cached OrganizationList is returned typed as IList&lt;OrganizationInfo&gt;.
        /// </summary>
        public static IList<OrganizationInfo> GetOrganizations()
        {
            return InternalDataCache.GetObject<OrganizationList>(OrganizationList.GetAll, "ALL");
        }

        /// <summary>
        /// The int and Guid overloads both call an OrganizationList.Get overload but pass different
        /// argument types to the cache.
        /// </summary>
        public static OrganizationInfo GetOrganization(int orgId)
        {
            return InternalDataCache.GetObject<OrganizationInfo, int>(OrganizationList.Get, orgId);
        }

        public static OrganizationInfo GetOrganization(Guid orgId)
        {
            return InternalDataCache.GetObject<OrganizationInfo, Guid>(OrganizationList.Get, orgId);
        }

        /// <summary>
        /// Two GUID arguments are passed to OrganizationReleases.Get in this order: client
        /// application, then organization.
        /// </summary>
        public static OrganizationReleases GetOrganizationReleases(Guid clientAppId, Guid orgId)
        {
            return InternalDataCache.GetObject<OrganizationReleases, Guid, Guid>(OrganizationReleases.Get, clientAppId, orgId);
        }

        public static DrugClassList GetDrugClasses()
        {
            return InternalDataCache.GetObject<DrugClassList>(DrugClassList.Get, "ALL");
        }

        #region Contacts

        public static ContactDutyList GetContactDuties()
        {
            return InternalDataCache.GetObject<ContactDutyList>(ContactDutyList.GetAll, "ALL");
        }

        public static ContactRelationshipTypeList GetContactRelationships()
        {
            return InternalDataCache.GetObject<ContactRelationshipTypeList>(ContactRelationshipTypeList.GetAll, "ALL");
        }

        public static ContactTypeList GetContactTypes()
        {
            return InternalDataCache.GetObject<ContactTypeList>(ContactTypeList.GetAll, "ALL");
        }

        public static SpecialtyList GetSpecialties()
        {
            return InternalDataCache.GetObject<SpecialtyList>(SpecialtyList.GetAll, "ALL");
        }

        public static ContactCategoryList GetContactCategories()
        {
            return InternalDataCache.GetObject<ContactCategoryList>(ContactCategoryList.GetAll, "ALL");
        }

        /// <summary>
        /// Null when no category carries the care provider name.
        /// </summary>
        public static Guid? GetCareProviderCategoryId()
        {
            // Each call reads the category list through GetContactCategories, so it costs a cache
            // lookup rather than a stored field.
            return GetContactCategories().CareProviderCategory?.Id;
        }

        /// <summary>
        /// Returns null when the category list has no company category.
        /// </summary>
        public static Guid? GetCompanyCategoryId()
        {
            return GetContactCategories().CompanyCategory?.Id;
        }

        /// <summary>
        /// The contact type named like the Physician care provider type; null when there is none.
        /// </summary>
        public static Guid? GetPhysicianContactTypeId()
        {
            return GetContactTypes().PhysicianContactType?.Id;
        }

        /// <summary>
        /// Reads the same PhysicianContactType as GetPhysicianContactTypeId and returns null when
        /// there is no such type.
        /// </summary>
        public static string GetPhysicianContactTypeName()
        {
            return GetContactTypes().PhysicianContactType?.Name;
        }

        /// <summary>
        /// Every company contact of the current organization, active or not.
        /// </summary>
        public static ContactInfoListNS GetOrganizationCompanies()
        {
            // The company category ID is worked out before the cache call. When it is null, the
            // arguments become (current organization GUID, null), the same pair
            // GetAllOrganizationContacts passes, so both methods then ask for the same list.
            // EnvironmentInfo.CurrentOrganization must be set before this is called.
            return InternalDataCache.GetObject<ContactInfoListNS, Guid, Guid?>(ContactInfoListNS.GetByOrganization,
                EnvironmentInfo.CurrentOrganization.OrganizationGUID, GetCompanyCategoryId());
        }

        /// <summary>
        /// Every contact of the current organization, of every category.
        /// </summary>
        public static ContactInfoListNS GetAllOrganizationContacts()
        {
            return InternalDataCache.GetObject<ContactInfoListNS, Guid, Guid?>(ContactInfoListNS.GetByOrganization,
                EnvironmentInfo.CurrentOrganization.OrganizationGUID, null);
        }

        /// <summary>
        /// The contacts of a resident: personal contacts, linked care providers and companies.
        /// </summary>
        public static ContactRefInfoList GetPatientContacts(Guid patientId)
        {
            // The only argument is the resident GUID, and there is no empty-GUID guard.
            return InternalDataCache.GetObject<ContactRefInfoList, Guid>(ContactRefInfoList.GetByResidentId, patientId);
        }

        /// <summary>
        /// One contact of each group of contacts that look alike, as the contact service finds them.
        /// </summary>
        public static List<DuplicateContactNS> GetDuplicateContactGroups()
        {
            // The lambda calls the contacts provider and copies its sequence into a new List with
            // ToList, so the value handed to the cache is a concrete list. "ALL" is passed
            // alongside because the lambda takes no arguments.
            return InternalDataCache.GetObject<List<DuplicateContactNS>>(
                () => global::GalsaNex.CSMIntegration.Poviders.Contacts.ContactsProvider.GetDuplicateContactGroups().ToList(), "ALL");
        }

        #endregion

        public static List<RoleInfo> GetALCRoles(AssistedLivingCenter alc)
        {
            // The loader is the facility's GetSupportedRoles, passed with the fixed "ALC" string
            // rather than the facility's GUID.
            return InternalDataCache.GetObject<List<RoleInfo>>(alc.GetSupportedRoles, "ALC");
        }

        public static List<RoleInfo> GetRolesAndTeamsForOrg(OrganizationInfoForRoles org)
        {
            // The org's DisableBuiltInRoles setting becomes the BuiltInFlag argument: true gives
            // None, false the built-in roles the organization has not hidden (Roles' Show/Hide...).
            return ResilientCache.GetObject<List<RoleInfo>, int, Guid?, string, BuiltInFlag>(RoleList.GetForOrg, org.OrganizationId, org.DivisionId, org.Scope, org.DisableBuiltInRoles
                ? BuiltInFlag.None : BuiltInFlag.IncludeOnlyVisible);
        }

        public static LabTypeList GetLabTypes(AssistedLivingCenter alc)
        {
            // Goes through ResilientCache, passing the facility GUID to
            // LabTypeList.GetForAlcAndDefault.
            return ResilientCache.GetObject<LabTypeList, Guid>(LabTypeList.GetForAlcAndDefault, alc.OrganizationGUID);
        }

        /// <summary>
        /// The UserRoleList is returned typed as IEnumerable&lt;UserRole&gt;.
        /// </summary>
        public static IEnumerable<UserRole> GetUsersLinkedToRole(Guid roleId)
        {
            return InternalDataCache.GetObject<UserRoleList, Guid>(UserRoleList.GetUsersLinkedToRole, roleId);
        }

        public static CommonTexts GetCommonTexts(AssistedLivingCenter alc, bool isSchedule)
        {
            // Only isSchedule goes with the facility's GetCommonTexts method; ClearDropDowns drops
            // these entries.
            return InternalDataCache.GetObject<CommonTexts, bool>(alc.GetCommonTexts, isSchedule);
        }

        public static CommonTexts GetAllCommonTexts(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<CommonTexts>(alc.GetAllCommonTexts, "ALC");
        }

        public static CommonTimes GetCommonTimes(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<CommonTimes>(alc.GetCommonTimes, "ALC");
        }

        public static TreatmentExceptionList GetExceptionList(AssistedLivingCenter alc)
        {
            // Always passes false to the facility's GetTreatmentExceptionList.
            return InternalDataCache.GetObject<TreatmentExceptionList, bool>(alc.GetTreatmentExceptionList, false);
        }

        public static UnitOfMeasureList GetUnitOfMeasures(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<UnitOfMeasureList>(alc.GetUnitOfMeasureList, "ALC");
        }

        public static BodyLocations GetBodyLocations(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<BodyLocations>(alc.GetBodyLocations, "ALC");
        }

        /// <summary>
        /// onlyNonPharmInterventions defaults to false, so a call with only the facility passes
        /// false to GetInterventionList.
        /// </summary>
        public static InterventionList GetInterventionList(AssistedLivingCenter alc, bool onlyNonPharmInterventions = false)
        {
            return InternalDataCache.GetObject<InterventionList, bool>(alc.GetInterventionList, onlyNonPharmInterventions);
        }

        public static SideEffectList GetSideEffectList(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<SideEffectList>(alc.GetSideEffectList, "ALC");
        }

        public static DispositionMethods GetDispositionMethods(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<DispositionMethods>(alc.GetCustomMedDestructionMethods, "ALC");
        }

        public static DispositionReasons GetDispositionReasons(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<DispositionReasons>(alc.GetCustomMedDestructionReasons, "ALC");
        }

        public static MedicationSuppliers GetSuppliers(AssistedLivingCenter alc)
        {
            // Here the facility GUID text, not "ALC", is passed with the argument-free
            // GetCustomMedicationSuppliers loader; GetVitalSigns, GetPRNReasons and GetPRNResults
            // do the same through ResilientCache.
            return InternalDataCache.GetObject<MedicationSuppliers>(alc.GetCustomMedicationSuppliers, alc.OrganizationGUID.ToString());
        }

        public static ReportDefaultList GetReportParameters(AssistedLivingCenter alc)
        {
            return InternalDataCache.GetObject<ReportDefaultList, Guid>(ReportDefaultList.Get, alc.OrganizationGUID);
        }

        public static OrderTemplateCategories GetTemplateCategories(AssistedLivingCenter alc, OrderTemplateCategoryGroup group)
        {
            // Passes the facility GUID, then the category group, to OrderTemplateCategories.Get in
            // that order.
            return InternalDataCache.GetObject<OrderTemplateCategories, Guid, OrderTemplateCategoryGroup>(OrderTemplateCategories.Get,
                alc.OrganizationGUID, group);
        }

        public static PharmacyFormularyList GetPharmacyFormularyList(Guid pharmacyGuid)
        {
            return InternalDataCache.GetObject<PharmacyFormularyList, Guid>(PharmacyFormularyList.Get, pharmacyGuid);
        }

        public static ChartNoteCategories GetChartNoteCategories(AssistedLivingCenter alc, bool activeOnly)
        {
            // activeOnly true and activeOnly false reach ChartNoteCategories.Get as different
            // argument values.
            return InternalDataCache.GetObject<ChartNoteCategories, Guid, bool>(ChartNoteCategories.Get, alc.OrganizationGUID, activeOnly);
        }

        public static DispositionMethodList GetMedDestructionMethodList(Guid orgId)
        {
            return InternalDataCache.GetObject<DispositionMethodList, Guid>(DispositionMethodList.Get, orgId);
        }

        public static DispositionReasonList GetMedDestructionReasonList(Guid orgId)
        {
            return InternalDataCache.GetObject<DispositionReasonList, Guid>(DispositionReasonList.Get, orgId);
        }

        public static UserList GetAcitveFacilityUsers(AssistedLivingCenter alc)
        {
            // Always passes true to the facility's GetUserList.
            return InternalDataCache.GetObject<UserList, bool>(alc.GetUserList, true);
        }

        public static ContactList GetOrganizationContacts(int orgId, bool activeOnly)
        {
            return InternalDataCache.GetObject<ContactList, int, bool>(ContactList.GetListForOrganization, orgId, activeOnly);
        }

        /// <summary>
        /// This private helper serves the three-argument overload below; outside callers use that
        /// overload or the criteria overload.
        /// </summary>
        static UserList_Name GetOrganizationUsers(int orgId, bool activeOnly)
        {
            return InternalDataCache.GetObject<UserList_Name, int, bool>(UserList_Name.Get, orgId, activeOnly);
        }

        public static UserList_Name GetOrganizationUsers(AllowedUsersCriteria crit)
        {
            return InternalDataCache.GetObject<UserList_Name, AllowedUsersCriteria>(UserList_Name.Get, crit);
        }

        public static ClientApp GetClientApplication(string productCode)
        {
            // Loads the whole ClientApps collection under "ALL" and searches it here. The product
            // code match is an exact, case-sensitive string comparison, and null comes back when
            // nothing matches.
            return InternalDataCache.GetObject<ClientApps>(ClientApps.Get, "ALL").FirstOrDefault(a => a.ProductCode == productCode);
        }

        public static UserInfo_Name[] GetOrganizationUsers(int facilId, int? corpId, bool activeOnly)
        {
            // With no corporation, the facility's users are returned in the order the list holds
            // them, unsorted.
            if (corpId == null)
                return GetOrganizationUsers(facilId, activeOnly).ToArray();
            // Otherwise both lists are joined and sorted by FullName. For facility 12 and
            // corporation 3, users of 12 and then of 3 are added, and the merged array is ordered
            // by name. No duplicates are removed, so a user in both lists appears twice.
            var users = new List<UserInfo_Name>();
            users.AddRange(GetOrganizationUsers(facilId, activeOnly));
            users.AddRange(GetOrganizationUsers(corpId.Value, activeOnly));
            return users.OrderBy(x => x.FullName).ToArray();
        }

        public static ReportList GetReports(ReportList.ReportScope scope)
        {
            // Always passes true ahead of the scope to ReportList.Get.
            return InternalDataCache.GetObject<ReportList, bool, ReportList.ReportScope>(ReportList.Get, true, scope);
        }

        public static ReportInfo GetReportByName(ReportList.ReportScope scope, string name)
        {
            // Searches the cached report list for an exact name match and returns null when
            // nothing matches.
            return GetReports(scope).FirstOrDefault(x => x.Name == name);
        }

        public static DocumentAttachmentReferenceTypeInfo GetDocumentReferenceTypeInfo(AssistedLivingCenter alc, DocumentReferenceType refType)
        {
            // Fetches the reference-type list for the facility and type through ResilientCache,
            // then returns only its first entry, or null when the list is empty.
            return ResilientCache.GetObject<DocumentAttachmentReferenceTypeList, Guid, DocumentReferenceType>(DocumentAttachmentReferenceTypeList.Get, alc.OrganizationGUID, refType).FirstOrDefault();
        }

        public static VitalSigns GetVitalSigns(AssistedLivingCenter alc)
        {
            return ResilientCache.GetObject<VitalSigns>(alc.GetVitalSigns, alc.OrganizationGUID.ToString());
        }

        public static PRNReasons GetPRNReasons(AssistedLivingCenter alc)
        {
            return ResilientCache.GetObject<PRNReasons>(alc.GetPRNReasons, alc.OrganizationGUID.ToString());
        }

        public static PRNResults GetPRNResults(AssistedLivingCenter alc)
        {
            return ResilientCache.GetObject<PRNResults>(alc.GetPRNResults, alc.OrganizationGUID.ToString());
        }

        public static DortaRex.GalsaNex.Objects.Business.ImportSettings GetImportSettings(Guid pharmacyGuid, Guid alcGuid, int facilityId)
        {
            // The fourth argument to ImportSettings.Get is always false.
            return ResilientCache.GetObject<ImportSettings, Guid, Guid, int, bool>(ImportSettings.Get, pharmacyGuid, alcGuid, facilityId, false);
        }

        public static GetHomeScreenConfigCommand GetHomeScreenConfig(Guid orgGuid, string orgName, Guid userId)
        {
            // Passes the organization GUID, organization name and user ID together to
            // GetConfiguration, so each user brings a different set of arguments.
            return ResilientCache.GetObject<GetHomeScreenConfigCommand, Guid, string, Guid>(GetHomeScreenConfigCommand.GetConfiguration, orgGuid, orgName, userId);
        }

        public static InfoCategories GetInfoCategories(Guid assistedLivingCenterGuid)
        {
            return ResilientCache.GetObject<InfoCategories, Guid>(InfoCategories.Get, assistedLivingCenterGuid);
        }

        public static AssistedLivingCenterList GetCorporateFacilities(int corpId, bool includeInactive)
        {
            return ResilientCache.GetObject<AssistedLivingCenterList, int, bool>(AssistedLivingCenterList.GetAffiliated, corpId, includeInactive);
        }

        public static GuidTree GetDivisionTree(int corpId)
        {
            // The division tree comes from GetDivisionTreeCommand.GetList, called with the
            // corporation ID through ResilientCache.
            return ResilientCache.GetObject<GuidTree, int>(GetDivisionTreeCommand.GetList, corpId);
        }
        /// <summary>
        /// Scans the cached cart list for the group one cart at a time. When no cart has the GUID,
        /// a new empty CartInfo is returned instead of null, so callers cannot detect a miss by
        /// testing for null.
        /// </summary>
        public static CartInfo LookupCart(AssistedLivingCenter alc, Guid cartGuid, CartGroup group)
        {
            var carts = GetCartList(alc, group);
            foreach (var c in carts)
            {
                if (c.CartGuid == cartGuid)
                    return c;
            }
            return new CartInfo();
        }

        public static GetPhysicianInfoCommand.PhysicianInfo GetPhysicianInfo(Guid Id)
        {
            // Same empty-GUID guard as GetUser and GetPatientInfo.
            if (Id == Guid.Empty)
                return null;
            return InternalDataCache.GetObject<GetPhysicianInfoCommand.PhysicianInfo, Guid>(GetPhysicianInfoCommand.GetPhysicianInfo, Id);
        }

        public static PartnerSoftwareList GetPartnerSoftware()
        {
            return InternalDataCache.GetObject<PartnerSoftwareList>(PartnerSoftwareList.Get, "ALL");
        }

        public static PpeRequirements GetPpeRequirements(Guid alcId)
        {
            // Calls PpeRequirements.GetForAlcAndDefault with the facility GUID through
            // InternalDataCache, unlike GetLabTypes, which uses ResilientCache for its similarly
            // named loader.
            return InternalDataCache.GetObject<PpeRequirements, Guid>(PpeRequirements.GetForAlcAndDefault, alcId);
        }
    }
}
