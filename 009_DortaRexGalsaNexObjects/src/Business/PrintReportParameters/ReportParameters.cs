/*
 * Read-only list of one report's parameters, fetched through the data portal with a filter on
 * ReportGuid. The report Guid is not stored on the list, so RegisterState has nothing of its own
 * to register.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.PrintReportParameters
{
  [Serializable]
  public class ReportParameters : ValmenexHibernateROBusinessListBase<ReportParameters, ReportParameter>
  {
    private ReportParameters()
    {
    }

    public static ReportParameters Get(Guid reportGuid)
    {
      return DataPortal.Fetch<ReportParameters>(
        new ListCriteria(typeof(ReportParameters))
        {
          Filter = ExtraFilter.Equals("ReportGuid", reportGuid)
        });
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
    }
  }
}
