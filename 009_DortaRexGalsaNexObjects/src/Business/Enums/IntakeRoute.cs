/*
 * Route of intake with display text; Undefined is the zero default, followed by PO, Tube and IV.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum IntakeRoute
    {
        [Description("Undefined")]
        Undefined, 
        
        [Description("PO")]
        PO, 
        
        [Description("Tube")]
        Tube, 
        
        [Description("IV")]
        IV
    }
}
