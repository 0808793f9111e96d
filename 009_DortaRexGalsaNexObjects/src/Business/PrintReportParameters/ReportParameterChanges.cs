namespace DortaRex.GalsaNex.Objects.Business.PrintReportParameters
{
    /// <summary>
    /// A report parameter's default value before and after the facility's report settings were
    /// edited; AssistedLivingCenter writes each one to the facility's change history.
    /// </summary>
    public class ReportParameterChanges
    {
        public string ReportName { get; set; }
        public string ParameterName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
