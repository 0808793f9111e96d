/*
 * Loads reports for one or more ReportScope values through the DataPortal. It filters on the
 * ReportScope column by enum name, optionally requires Active = "Y", and sorts by sort index.
 * ReportListCriteria carries the scopes and the ActiveOnly flag across the portal alongside the
 * built filter. DataPortal_Fetch uses them after the normal fetch: when Pharmacy is among the
 * scopes, it reads the logged-in user's pharmacy "AdditionalReports" organization attribute. If
 * that value is set, it runs a second base fetch for it.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  /// <summary>
  /// Read-only mobile collection.
  /// </summary>
  [Serializable]
  public class ReportList : ValmenexHibernateROBusinessListBase<ReportList, ReportInfo>
  {
    #region Business Methods
    private ReportList() { }

    /// <summary>
    /// Retrieves the ReportScopes requested from the database
    /// </summary>
    /// <param name="activeOnly">Indicates whether to only retrieve values from the database that are Active</param>
    /// <param name="scope">ReportScope to retrieve</param>
    /// <returns></returns>
    public static ReportList Get(bool activeOnly, ReportScope scope)
    {
      // A single scope is wrapped in an array and handled by the params overload.
      return Get(activeOnly, new ReportScope[] { scope });
    }

    /// <summary>
    /// Retrieves the ReportScopes requested from the database
    /// </summary>
    /// <param name="activeOnly">Indicates whether to only retrieve values from the database that are Active</param>
    /// <param name="scopes">ReportScopes to retrieve</param>
    /// <returns></returns>
    public static ReportList Get(bool activeOnly, params ReportScope[] scopes)
    {
      // Scopes are compared as enum names such as "Pharmacy", not as their numeric values.
      List<IFilterExpression> filterExpressions = new List<IFilterExpression>
      {
        ExtraFilter.In("ReportScope", scopes.Select(s => s.ToString()).ToList())
      };

      if (activeOnly)
        filterExpressions.Add(ExtraFilter.Equals("Active", "Y"));

      // The scopes and ActiveOnly travel in the criteria as well as in Filter, because
      // DataPortal_Fetch inspects them. The second fetch also reuses this Sorting.
      return DataPortal.Fetch<ReportList>(new ReportListCriteria(typeof(ReportList), scopes) { ActiveOnly = activeOnly, Sorting = ExtraFilter.SortBy(Columns.SortIndex), Filter = ExtraFilter.And(filterExpressions) });
    }

    protected override void DataPortal_Fetch(object criteria)
    {
      // The first fetch runs with the original criteria before any extra pharmacy reports are
      // considered.
      base.DataPortal_Fetch(criteria);

      // Any exception in the extra lookup is caught and ignored. That includes a failed criteria
      // cast, a missing logged-in user and a failed second fetch. The list keeps whatever the
      // first fetch loaded.
      try
      {
        //Check to see if additonal Pharmacy reports are set and then fetch
        if (((ReportListCriteria)criteria).ReportScopes.Contains(ReportScope.Pharmacy))
        {
          OrganizationAttributeList attributeList = OrganizationAttributeList.Get(OrganizationBase.Get<Business.Pharmacy>(UserIdentity.LoggedInUser.OrganizationId).OrganizationGUID);
          // The attribute is used whole as one ReportScope column value and matched with Equals;
          // it is not split.
          if (!string.IsNullOrWhiteSpace(attributeList.GetValue("AdditionalReports", "")))
          {
            string attributeValue = attributeList.GetValue("AdditionalReports", "");
            List<IFilterExpression> additionalFilters = new List<IFilterExpression>
            {
              ExtraFilter.Equals("ReportScope", attributeValue)
            };

            if (((ReportListCriteria)criteria).ActiveOnly)
              additionalFilters.Add(ExtraFilter.Equals("Active", "Y"));

            // A plain ListCriteria is built here, carrying only the filter for the extra scope and
            // the original sorting.
            ListCriteria newDataPortalCriteria = new ListCriteria(typeof(ReportList))
            {
              Sorting = ((ReportListCriteria)criteria).Sorting,
              Filter = ExtraFilter.And(additionalFilters)
            };

            base.DataPortal_Fetch(newDataPortalCriteria);
          }
        }
      }
      catch (Exception)
      {
      }
    }
    #endregion

    [Serializable]
    private class ReportListCriteria : ListCriteria
    {
      private MobileList<ReportScope> _reportScopes = null;
      public MobileList<ReportScope> ReportScopes => _reportScopes;

      private bool _activeOnly = false;
      public bool ActiveOnly { get => _activeOnly; set => _activeOnly = value; }

      private ReportListCriteria() { }

      public ReportListCriteria(Type listType, IEnumerable<ReportScope> resportScopes) : base(listType)
      {
        _reportScopes = new MobileList<ReportScope>(resportScopes);
      }

      #region Common

      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);

        GetOrSet(info, "_reportScopes", ref _reportScopes, getState);
        GetOrSet(info, "_activeOnly", ref _activeOnly, getState);
      }

      #endregion
    }

    /// <summary>
    /// The values are 0, 1 and 3. Queries use the member names, so renaming a member changes the
    /// values matched in the database.
    /// </summary>
    public enum ReportScope
    {
      Facility = 0,
      Pharmacy = 1,
      Corporate = 3
    }

  }
}
