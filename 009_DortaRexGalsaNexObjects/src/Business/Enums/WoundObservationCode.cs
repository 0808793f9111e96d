/*
 * Observed wound trend: same, better or worse, with display text and Undefined as the zero
 * default.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum WoundObservationCode
    {
        [Description("Undefined")]
        Undefined,

        [Description("Same")]
        Same,

        [Description("Better")]
        Better,

        [Description("Worse")]
        Worse
    }
}
