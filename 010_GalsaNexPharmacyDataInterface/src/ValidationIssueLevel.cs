namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Severity of a validation issue found while processing pharmacy data
    /// </summary>
    public enum ValidationIssueLevel
    {
        /// <summary>
        /// Ordered from least to most severe, so larger values can be compared as more serious.
        /// </summary>
        None = 0,
        Informational = 1,
        Warning = 2,
        Important = 3,
        Error = 4,
        Critical = 5
    }
}
