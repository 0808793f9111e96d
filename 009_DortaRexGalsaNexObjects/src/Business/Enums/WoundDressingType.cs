/*
 * Wound dressing kinds with display text; there is no Undefined member, so the zero default is
 * Adhesive, and Other, value 9, comes last.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum WoundDressingType
    {
        [Description("Adhesive")]
        Adhesive,

        [Description("Border Dressing")]
        BorderDressing,

        [Description("Coban")]
        Coban,

        [Description("Compression")]
        Compression,

        [Description("Curlex")]
        Curlex,

        [Description("Gauze")]
        Gauze,

        [Description("Hydro Colloid")]
        HydroColloid,

        [Description("Unaboot")]
        Unaboot,

        [Description("Xeroform")]
        Xeroform,

        [Description("Other")]
        Other
    }
}
