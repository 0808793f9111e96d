/*
 * Suspected cause of a wound, with display text. Undefined, zero, is the default and is a separate
 * member from Unknown, 9, the last member. Other is 8, for causes not listed.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum WoundSuspectedSource
    {
        [Description("Undefined")]
        Undefined,

        [Description("Accident")]
        Accident,

        [Description("Burn")]
        Burn,

        [Description("Friction")]
        Friction,

        [Description("Infection")]
        Infection,

        [Description("Pressure")]
        Pressure,

        [Description("Shear")]
        Shear,

        [Description("Surgery")]
        Surgery,

        [Description("Other")]
        Other,

        [Description("Unknown")]
        Unknown
    }
}
