using System;

namespace DortaRex.GalsaNex.Objects.Dashboard.Enum
{
    /// <summary>
    /// Treatment filter for Treatments collection.
    /// </summary>
    [Flags]
    public enum TreatmentTypesFilter
    {
        /// <summary>
        /// Treatment filter : medication treatments
        /// </summary>
        MedicationTreatments = 1 << 0,
        /// <summary>
        /// Treatment filter : vitals
        /// </summary>
        Vitals = 1 << 1,
        /// <summary>
        /// Treatment filter : physical treatments
        /// </summary>
        PhysicalTreatments = 1 << 2,
        /// <summary>
        /// Treatment filter : standing orders
        /// </summary>
        StandingOrder = 1 << 3,
    }
}
