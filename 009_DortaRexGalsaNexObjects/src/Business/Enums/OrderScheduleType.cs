/*
 * Flag values for schedule kinds; All is Routine | PRN, which is 3, and Undefined, zero, means
 * neither.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    [Flags]
    public enum OrderScheduleType
    {
        [Description("Undefined")]
        Undefined = 0,

        [Description("Routine")]
        Routine = 1,

        [Description("PRN")]
        PRN = 2,

        [Description("All")]
        All = Routine | PRN
    }
}
