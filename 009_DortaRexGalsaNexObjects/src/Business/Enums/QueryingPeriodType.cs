using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Periods run from narrowest to widest.
    /// </summary>
    public enum QueryingPeriodType
    {
        [Description("Now")]
        Now, // Will include bowel movements and wound observations that are required due now

        [Description("Current Shift")]
        CurrentShift,

        [Description("Today")]
        Today, // Same as Calendar Day

        [Description("Next 3 Days")]
        Next3Days,

        [Description("Next 7 Days")]
        Next7Days,

        [Description("Up to Now")]
        Up2Now // Everything due at or before now
    }
}
