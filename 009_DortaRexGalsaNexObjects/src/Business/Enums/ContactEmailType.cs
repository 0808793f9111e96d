namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Type of email for a contact.
    /// </summary>
    public enum ContactEmailType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Personal
        /// </summary>
        Personal = 0,

        /// <summary>
        /// Work
        /// </summary>
        Work = 1
    }
}
