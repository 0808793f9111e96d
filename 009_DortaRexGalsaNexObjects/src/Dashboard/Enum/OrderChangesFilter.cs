using System;

namespace DortaRex.GalsaNex.Objects.Dashboard.Enum
{
    /// <summary>
    /// Filter for Order Changes AdminResult.
    /// </summary>
    [Flags]
    public enum OrderChangesFilter
    {
        /// <summary>
        /// Bit flags without a zero member.
        /// </summary>
        OrderChange = 1 << 0,
        ScheduleChange = 1 << 1,
        AllOtherChanges = 1 << 2
    }
}
