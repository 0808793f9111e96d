namespace DortaRex.GalsaNex.Objects.Dashboard.Enum
{
    /// <summary>
    /// Sorting rule for Dashboard data.
    /// </summary>
    public enum Sorting
    {
        /// <summary>
        /// None is 0, the default.
        /// </summary>
        None = 0,

        TreatmentName,

        ScheduledDateTime
    }
}
