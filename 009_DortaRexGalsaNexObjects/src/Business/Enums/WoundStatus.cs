/*
 * Wound states New, Healing, NotHealing and Resolved with display text; Undefined, zero, is the
 * default.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum WoundStatus
    {
        [Description("Undefined")]
        Undefined,

        [Description("New")]
        New,

        [Description("Healing")]
        Healing,

        [Description("Not Healing")]
        NotHealing,

        [Description("Resolved")]
        Resolved
    }
}
