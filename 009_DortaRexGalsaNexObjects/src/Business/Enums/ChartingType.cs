/*
 * Kinds of charting record, numbered 0 to 5, with Undefined as the zero default; Description
 * attributes supply the display names.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum ChartingType
    {
        [Description("Undefined")]
        Undefined,
        
        [Description("Charting Note")]
        ChartingNote,
        
        [Description("Wound Observation")]
        WoundObservation,

        [Description("Intake")]
        Intake,
        
        [Description("Output")]
        Output,
        
        [Description("Bowel Activity")]
        BowelActivity
    }
}
