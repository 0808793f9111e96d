/*
 * Flag filter for treatment kinds; each kind is one bit, from 1 to 16, and ALL is 31. Some
 * Description texts differ from member names, such as MedicationTreatment for Medications.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Dashboard.Enum
{
    /// <summary>
    /// Treatment filter for Treatments collection.
    /// </summary>
    [Flags]
    public enum TreatmentFilter
    {
        None = 0,

        [Description("ADL")]
        ADL = 1 << 0,

        [Description("Behavior")]
        Behavior = 1 << 1,

        [Description("MedicationTreatment")]
        Medications = 1 << 2,

        [Description("PhysicalTreatment")]
        PhysicalTreatments = 1 << 3,

        [Description("VitalSign")]
        Vitals = 1 << 4,

        ALL = ADL | Behavior | Medications | PhysicalTreatments | Vitals,
    }
}
