/*
 * Describes an organization for role assignment: an id, an optional division Guid, a one-letter
 * scope, a name and a flag that disables built-in roles, with the id and name exposed as key and
 * display title. Constructors map business objects, OrganizationInfo rows or raw values onto these
 * fields. For facilities, a role scope code of C or D swaps in the corporate organization id, and
 * D also carries the division. GetOrganizations assembles the organizations reachable from the
 * current environment, and RegisterState serializes all five fields.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;

namespace DortaRex.GalsaNex.Objects.ReadOnly {
  [Serializable]
  public class OrganizationInfoForRoles : MobileObject, IKeyValueItem {
    private int _organizationId;
    private Guid? _divisionId;
    private string _scope; //C - Corporate, D - Division, P - Pharmacy, F - Facility
    private string _organizationName;
    private bool _disableBuiltInRoles;

    public int OrganizationId { get { return _organizationId; } }
    public Guid? DivisionId { get { return _divisionId; } }
    public string Scope { get { return _scope; } }
    public string OrganizationName { get { return _organizationName; } }
    public bool DisableBuiltInRoles { get { return _disableBuiltInRoles; } }

    /// <summary>
    /// Key uses the id after any substitution, so a facility with role scope C yields the corporate
    /// id here.
    /// </summary>
    public string Key { get { return OrganizationId.ToString(); } }
    public string DisplayTitle { get { return OrganizationName; } }

    private OrganizationInfoForRoles() { }

    //for business objects
    public OrganizationInfoForRoles(OrganizationBase org) {
      // facility is read from the argument before the null fallback, so when the current pharmacy
      // stands in, the scope becomes P. With no org and no current pharmacy, every field keeps its
      // default. Any org that is not a facility gets P. Example: a facility with
      // CorporateOrganizationId 7 and RoleScopeCode D becomes id 7 with the facility's
      // CorporateDivisionGuid; with code C it becomes id 7 with no division; with any other code
      // it keeps its own id and no division.
      var facility = org as AssistedLivingCenter;
      //Pharmacy user can login selecting his pharmacy
      if (org == null && EnvironmentInfo.CurrentPharmacy != null) {
        org = EnvironmentInfo.CurrentPharmacy;
      }
      if (org != null) {
        _organizationId = org.OrganizationId;
        _organizationName = org.Name;
        _scope = facility == null ? "P" : "F";
        Guid? divisionId = null;

        if (facility != null) {
          if (facility.CorporateOrganizationId.HasValue) {
            if (facility.RoleScopeCode == "C") {
              _organizationId = facility.CorporateOrganizationId.Value;
            } else if (facility.RoleScopeCode == "D") {
              _organizationId = facility.CorporateOrganizationId.Value;
              divisionId = facility.CorporateDivisionGuid;
            }
          } else {
            // With no corporate link, the facility keeps its own id and takes its
            // CorporateDivisionGuid, which may be null.
            divisionId = facility.CorporateDivisionGuid;
          }

          _disableBuiltInRoles = facility.DisableBuiltInRoles;
        }
        _divisionId = divisionId;
      }
    }

    /// <summary>
    /// Requires a non-null corp; the scope is C and no division is set.
    /// </summary>
    public OrganizationInfoForRoles(Corporate corp)
      : this(corp.OrganizationId, corp.Name, "C") {
    }

    public OrganizationInfoForRoles(Business.Pharmacy pharmacy) :
      this (pharmacy.OrganizationId, pharmacy.Name, "P") {
    }

    /// <summary>
    /// Follows the same facility rules as the OrganizationBase constructor but decides by the
    /// OrganizationType string. Types not listed fall to F with no division, and only facilities
    /// read DisableBuiltInRoles.
    /// </summary>
    public OrganizationInfoForRoles(OrganizationInfo info) {
      _organizationId = info.OrganizationId;
      _organizationName = info.OrganizationName;

      _disableBuiltInRoles = false;
      switch (info.OrganizationType) {
        case "AssistedLivingCenter":
          _scope = "F";
          if (info.CorporateOrganizationId.HasValue) {
            if (info.RoleScopeCode == "C") {
              _organizationId = info.CorporateOrganizationId.Value;
            } else if (info.RoleScopeCode == "D") {
              _organizationId = info.CorporateOrganizationId.Value;
              _divisionId = info.CorporateDivisionGuid;
            }
          } else {
            _divisionId = info.CorporateDivisionGuid;
          }
          _disableBuiltInRoles = info.DisableBuiltInRoles;
          break;
        case "Corporate":
          _scope = "C";
          break;
        case "Pharmacy":
          _scope = "P";
          break;
        default://"Other"
          _scope = "F";
          break;
      }
    }

    public OrganizationInfoForRoles(int orgId, string name, string scope) {
      _disableBuiltInRoles = false;
      _organizationId = orgId;
      _organizationName = name;
      _scope = scope;
    }

    /// <summary>
    /// The checks run in order and the first matching runtime type wins; any other organization
    /// type returns null.
    /// </summary>
    public static OrganizationInfoForRoles TryToCreateFromRealType(OrganizationBase organization) {
      if (organization is AssistedLivingCenter) {
        return new OrganizationInfoForRoles(organization as AssistedLivingCenter);
      }
      if (organization is Corporate) {
        return new OrganizationInfoForRoles(organization as Corporate);
      }
      if (organization is Business.Pharmacy) {
        return new OrganizationInfoForRoles(organization as Business.Pharmacy);
      }
      return null;
    }

    //If facility is created, include its pharmacy and corporate office
    public static OrganizationInfoForRoles[] GetOrganizations() {
      List<OrganizationInfoForRoles> infos = new List<OrganizationInfoForRoles>();
      // If the current organization is not a GalsaNexOrganizationBase, the result is an empty
      // array. Otherwise entries go in this order: the current organization, its affiliates, the
      // facility's corporate office, then, for a corporate user, the current facility's pharmacy.
      GalsaNexOrganizationBase currentOrg = EnvironmentInfo.CurrentOrganization as GalsaNexOrganizationBase;
      if (currentOrg != null) {
        bool excludePharmacyOrgs = false;
        OrganizationInfoForRoles purePharmacy = null;
        if (currentOrg is AssistedLivingCenter) {
          // When the current pharmacy disables facility messaging, affiliates whose
          // OrganizationType contains the substring Pharmacy are skipped.
          excludePharmacyOrgs = EnvironmentInfo.CurrentPharmacy != null && EnvironmentInfo.CurrentPharmacy.DisableFacilityMessaging;
          AssistedLivingCenter facility = (AssistedLivingCenter) currentOrg;
          if (facility.CorporateOrganizationId.HasValue) {
            purePharmacy = new OrganizationInfoForRoles(OrganizationBase.Get<Corporate>(facility.CorporateOrganizationId.Value));
          }
        }
        infos.Add(TryToCreateFromRealType(currentOrg));

        foreach (var affOrg in currentOrg.AffiliatedOrganizations) {
          if (excludePharmacyOrgs && affOrg.OrganizationType.Contains("Pharmacy")) { continue;}
          // Only an affiliate with the current organization's own id is skipped; later additions
          // are not compared with earlier entries.
          if (affOrg.OrganizationId != currentOrg.OrganizationId) {
            infos.Add(new OrganizationInfoForRoles(affOrg));
          }
        }

        if (purePharmacy != null) {
          infos.Add(purePharmacy);
        }
        if (currentOrg is Corporate) { //If user is a corporate one and a facility's role scope (built-in) has distinction-> create and add this facility's related pharmacy-> to change to the facility
          AssistedLivingCenter currentFacility = EnvironmentInfo.CurrentFacility;
          // A PharmacyId of 0 adds nothing.
          if (currentFacility != null && currentFacility.PharmacyId != 0) {
            Business.Pharmacy relatedPharmacy = OrganizationBase.Get<Business.Pharmacy>(currentFacility.PharmacyId);
            infos.Add(new OrganizationInfoForRoles(relatedPharmacy));
          }
        }
      }
      return infos.ToArray();
    }

    /// <summary>
    /// Key names must match on both ends for the values to round-trip.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false) {
      base.RegisterState(info, getState);
      GetOrSet<int>(info, "_organizationId", ref _organizationId, getState);
      GetOrSet<Guid?>(info, "_divisionId", ref _divisionId, getState);
      GetOrSet<string>(info, "_scope", ref _scope, getState);
      GetOrSet<string>(info, "_organizationName", ref _organizationName, getState);
      GetOrSet<bool>(info, "_disableBuiltInRoles", ref _disableBuiltInRoles, getState);
    }
  }
}
