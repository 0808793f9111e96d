using System.ComponentModel;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Type of contact
    /// </summary>
    public enum ContactCategoryType
    {
        /// <summary>
        /// No set type
        /// </summary>
        [Description(null)]
        Unknown        = 0,

        /// <summary>
        /// Misc. type
        /// </summary>
        [Description("Other")]
        Other = 1,

        /// <summary>
        /// Personal contact, like Next of Kin
        /// </summary>
        [Description("Personal")]
        Personal = 2,

        /// <summary>
        /// Care provider
        /// </summary>
        [Description("Care Provider")]
        CareProvider = 3,

        /// <summary>
        /// Company contact
        /// </summary>
        [Description("Company")]
        Company = 4,

        /// <summary>
        /// Duplicate
        /// </summary>
        [Description("Duplicate")]
        Duplicate = 5,

        /// <summary>
        /// Every category (the contact library's view of all contacts)
        /// </summary>
        [Description("All")]
        All = 6
    }
}
