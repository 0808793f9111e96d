/*
 * Reasons recorded when a wound is resolved: healed, resident transferred or deceased; Undefined,
 * zero, is the default.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum WoundResolutionReason
    {
        [Description("Undefined")]
        Undefined,

        [Description("Healed")]
        Healed,

        [Description("Resident Transferred")]
        ResidentTransferred,

        [Description("Resident Deceased")]
        ResidentDeceased
    }
}
