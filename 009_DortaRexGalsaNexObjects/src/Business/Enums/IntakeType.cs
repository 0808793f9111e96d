/*
 * What was taken in: fluids, meal or snack, with display text and Undefined as the zero default.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum IntakeType
    {
        [Description("Undefined")]
        Undefined, 
        
        [Description("Fluids")]
        Fluids, 
        
        [Description("Meal")]
        Meal,
        
        [Description("Snack")]
        Snack
    }
}
