using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.PrintReportParameters
{
  /// <summary>
  /// An organization's parameter defaults, optionally narrowed to one report.
  /// </summary>
  [Serializable]
  public class ReportParameterDefaultList : BusinessListBase<ReportParameterDefaultList, ReportParameterDefault>
  {
    private Guid _organizationGuid;
    /// <summary>
    /// Stays empty when the list was fetched by organization only.
    /// </summary>
    private Guid _reportGuid;

    protected ReportParameterDefaultList()
    {
    }

    /// <summary>
    /// Gets all default parameter values for the given organization.
    /// </summary>
    /// <param name="organizationGuid">Organization</param>
    /// <returns>list of default paramater values for this organization. </returns>
    public static ReportParameterDefaultList Get(Guid organizationGuid)
    {
      var list = DataPortal.Fetch<ReportParameterDefaultList>(
        new ListCriteria(typeof (ReportParameterDefaultList))
        {
          Filter = ExtraFilter.Equals("OrganizationGuid", organizationGuid)
        });
      list._organizationGuid = organizationGuid;
      return list;
    }

    /// <summary>
    /// Get all default parameter values for the given organization and report.
    /// </summary>
    /// <param name="organizationGuid">Organization</param>
    /// <param name="reportGuid">Report</param>
    /// <returns>list of default parameters values for this organization and report</returns>
    public static ReportParameterDefaultList Get(Guid organizationGuid, Guid reportGuid)
    {
      var list = DataPortal.Fetch<ReportParameterDefaultList>(
        new ListCriteria(typeof (ReportParameterDefaultList))
        {
          Filter = ExtraFilter.And(
            ExtraFilter.Equals("OrganizationGuid", organizationGuid),
            ExtraFilter.Equals("ReportGuid", reportGuid))
        });
      list._organizationGuid = organizationGuid;
      list._reportGuid = reportGuid;
      return list;
    }

    /// <summary>
    /// Seeds a new default with the parameter's own default value. When the list came from
    /// Get(organizationGuid) alone, the new child gets an empty report guid.
    /// </summary>
    public ReportParameterDefault AddAndInitByDefaults(ReportParameter parameter)
    {
      var defaultValue = ReportParameterDefault.CreateChild(_organizationGuid, _reportGuid, parameter.Guid);
      defaultValue.Value = parameter.DefaultValue;
      Add(defaultValue);
      return defaultValue;
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_organizationGuid", ref _organizationGuid, getState);
      // Both guids must survive a round trip, or children added afterwards lose their organization
      // or report.
      GetOrSet(info, "_reportGuid", ref _reportGuid, getState);
    }
  }
}
