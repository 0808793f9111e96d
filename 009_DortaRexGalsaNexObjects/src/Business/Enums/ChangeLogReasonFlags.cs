/*
 * Bit flags for change-log reasons; one entry may combine several, and Nothing is zero.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    [Flags]
    public enum ChangeLogReasonFlags
    {
        Nothing = 0,
        NewOrder = 1,
        DCOrder = 2,
        ScheduleChange = 4,
        AddSplit = 8,
        UncheckControlledDrug = 16,
    }
}
