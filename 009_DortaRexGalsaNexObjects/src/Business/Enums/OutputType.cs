/*
 * What kind of output was measured; Undefined is the zero default, followed by urine, emesis and
 * drain.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum OutputType
    {
        [Description("Undefined")]
        Undefined,

        [Description("Urine")]
        Urine,

        [Description("Emesis")]
        Emesis,
        
        [Description("Drain")]
        Drain
    }
}
