namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls
{
    /// <summary>
    /// Raised by a dashboard for a report of its data to be printed.
    /// </summary>
    public delegate void PrintReportDelegate(object sender);
}
