/*
 * Schedule patterns: daily, every N days, chosen weekdays, or chosen days of the month, with
 * display text.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum ScheduleType
    {
        [Description("Daily")]
        Daily,

        [Description("Every N Days")]
        EveryNDays,

        [Description("Days of Week")]
        DaysOfWeek,

        [Description("Days of Month")]
        DaysOfMonth
    }
}
