/*
 * Specimen kinds with display text; Unknown, zero, is the default and displays as the select
 * prompt.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business
{
    public enum SpecimenTypes
    {
        [Description("--SELECT--")] Unknown,
        [Description("NP Swab")] NPSwab,
        [Description("Saliva")] Saliva,
        [Description("Sputum")] Sputum,
        [Description("Blood")] BloodDraw,
        [Description("Urine")] Urine,
        [Description("Tissue")] Tissue,
        [Description("Stool")] Stool,
    }
}
