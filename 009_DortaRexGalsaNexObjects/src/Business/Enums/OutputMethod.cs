/*
 * How output was collected, with display text; Undefined is zero, followed by toilet, brief and
 * catheter.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum OutputMethod
    {

        [Description("Undefined")]
        Undefined,

        [Description("Voided in Toilet")]
        VoidedInToilet,

        [Description("Voided in Brief")]
        VoidedInBrief,
        
        [Description("Catheter")]
        Catheter
    }
}
