namespace DortaRex.GalsaNex.Objects.Dashboard.Enum
{
    /// <summary>
    /// Grouping type for Dashboard data.
    /// </summary>
    public enum Grouping
    {
        /// <summary>
        /// None is 0, the default.
        /// </summary>
        None = 0,

        ResidentName, 

        ScheduledDateTime
    }
}
