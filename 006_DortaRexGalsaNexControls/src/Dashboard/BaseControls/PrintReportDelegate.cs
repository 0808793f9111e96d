using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls
{
    /// <summary>
    /// Raised by a dashboard for one of its reports to be printed; the facility and pharmacy
    /// dashboards hand the report to their main form's ShowReport.
    /// </summary>
    public delegate void PrintReportDelegate(ReportInfo reportInfo);
}
