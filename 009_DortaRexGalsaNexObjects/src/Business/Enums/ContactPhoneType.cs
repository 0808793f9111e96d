namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Type of phone for a contact.
    /// </summary>
    public enum ContactPhoneType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Home phone
        /// </summary>
        Home = 0,

        /// <summary>
        /// Work phone
        /// </summary>
        Work = 1,

        /// <summary>
        /// Mobile phone
        /// </summary>
        Mobile = 2,

        /// <summary>
        /// Fax
        /// </summary>
        Fax = 3
    }
}
