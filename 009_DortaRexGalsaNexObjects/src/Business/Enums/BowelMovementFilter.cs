/*
 * Flag filter for bowel movement views; each item is one bit, ALL is 7 and combines all three, and
 * Description holds display text.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    [Flags]
    public enum BowelMovementFilter
    {
        None = 0,

        [Description("Bowel Movements")]
        BowelMovements = 1 << 0,

        [Description("PRN Meds")]
        PRNMeds = 1 << 1,

        [Description("Scheduled Meds")]
        ScheduledMeds = 1 << 2,

        ALL = BowelMovements | PRNMeds | ScheduledMeds,
    }
}
