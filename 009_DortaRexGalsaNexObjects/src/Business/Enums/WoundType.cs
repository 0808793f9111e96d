/*
 * Wound kinds with display text, numbered in declaration order. Undefined, zero, is the default
 * and is a separate member from Unknown, 16, the last member. Other is 15, for kinds not listed.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum WoundType
    {
        [Description("Undefined")]
        Undefined,

        [Description("Arterial Ulcer")]
        ArterialUlcer,

        [Description("Abrasion")]
        Abrasion,

        [Description("Bruise")]
        Bruise,

        [Description("Burn")]
        Burn,

        [Description("Diabetic Ulcer")]
        DiabeticUlcer,

        [Description("Hematoma")]
        Hematoma,

        [Description("Laceration")]
        Laceration,

        [Description("Lesion")]
        Lesion,

        /// <summary>
        /// Incision, 9, comes after Lesion, and ArterialUlcer comes before Abrasion, so value order
        /// is not alphabetical.
        /// </summary>
        [Description("Incision")]
        Incision,

        [Description("Puncture")]
        Puncture,

        [Description("Rash")]
        Rash,

        [Description("Pressure Wound")]
        PressureWound,

        [Description("Skin Tear")]
        SkinTear,

        [Description("Venous Ulcer")]
        VenousUlcer,

        [Description("Other")]
        Other,

        [Description("Unknown")]
        Unknown
    }
}
