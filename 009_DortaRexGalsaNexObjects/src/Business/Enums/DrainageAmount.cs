/*
 * Graded wound drainage amounts with display text; Undefined is zero and the default, and it is a
 * separate member from None.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum DrainageAmount
    {
        [Description("Undefined")]
        Undefined,

        [Description("None")]
        None,
        
        [Description("Scant")]
        Scant,

        [Description("Small")]
        Small,

        [Description("Moderate")]
        Moderate,
        
        [Description("Large")]
        Large,
    }
}
