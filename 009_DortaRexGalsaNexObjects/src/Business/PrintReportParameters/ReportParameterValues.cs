/*
 * Read-only list of the choices for one report parameter. Get fetches ReportParameterValue rows
 * whose ParameterGuid equals the given Guid through the data portal. The list keeps no state of
 * its own, so RegisterState only defers to the base class.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.PrintReportParameters
{
  [Serializable]
  public class ReportParameterValues : ValmenexHibernateROBusinessListBase<ReportParameterValues, ReportParameterValue>
  {
    private ReportParameterValues()
    {
    }

    public static ReportParameterValues Get(Guid parameterGuid)
    {
      return DataPortal.Fetch<ReportParameterValues>(
        new ListCriteria(typeof(ReportParameterValues))
        {
          Filter = ExtraFilter.Equals("ParameterGuid", parameterGuid)
        });
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
    }
  }
}
