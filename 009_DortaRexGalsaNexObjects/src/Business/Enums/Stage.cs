/*
 * Wound stages with display text; there is no Undefined member, so the zero default is StageI.
 * Deep tissue injury and Unstageable follow Stage IV.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum Stage
    {
        [Description("Stage I")]
        StageI,

        [Description("Stage II")]
        StageII,

        [Description("Stage III")]
        StageIII,

        [Description("Stage IV")]
        StageIV,
        
        [Description("Deep Tissue Injury")]
        DeepTissueInjury,
        
        [Description("Unstageable")]
        Unstageable
    }
}
