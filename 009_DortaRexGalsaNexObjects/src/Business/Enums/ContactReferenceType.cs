using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Contact Reference Type enumeration
    /// </summary>
    public enum ContactReferenceType
    {
        /// <summary>
        /// uknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Patient type
        /// </summary>
        Patient = 1,

        /// <summary>
        /// Sales CRM type
        /// </summary>
        SalesCRM = 2


    }
}
