/*
 * Flag filter for intake and output; each is one bit, ALL is 3, and None, zero, selects neither.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Dashboard.Enum
{
    /// <summary>
    /// Filter for Intake-Output AdminResult.
    /// </summary>
    [Flags]
    public enum IntakeOutputFilter
    {
        None = 0,

        [Description("Intake")]
        Intake = 1 << 0,

        [Description("Output")]
        Output = 1 << 1,

        ALL = Intake | Output,
    }
}
