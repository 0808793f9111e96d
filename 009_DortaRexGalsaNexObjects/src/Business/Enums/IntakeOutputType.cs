/*
 * Whether a record is intake, output or bowel movement; BM displays as Bowel Movement.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum IntakeOutputType
    {
        [Description("Intake")]
        Intake,

        [Description("Output")]
        Output,

        [Description("Bowel Movement")]
        BM
    }
}
