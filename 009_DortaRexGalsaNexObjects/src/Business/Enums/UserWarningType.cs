/*
 * Kinds of dosing warning shown to users: above the daily or single maximum, below the single
 * minimum, or too soon after an earlier administration.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum UserWarningType
    {
        [Description("Exceeding of day maximum dosage")]
        DayMaximumDosageExceeding,

        [Description("Exceeding of maximum single dosage")]
        MaxSingleDosageExceeding,
        
        [Description("Violation of minimum single dosage")]
        MinSingleDosageViolation,

        [Description("Violation of minimum time between administrations")]
        MinTimeBetweenAdminViolation
    }
}
