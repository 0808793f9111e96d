/*
 * Kinds of responsible party, with explicit values 0 to 5; SelfOrHH, zero, is the default and
 * displays as self, HH or nurse.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum ResponsiblePartyType
    {
        [Description("Self, HH or Nurse")]
        SelfOrHH = 0,

        [Description("Self")]
        Self = 1,

        [Description("Family")]
        Family = 2,
        
        [Description("Home Health")]
        HomeHealth = 3,
        
        [Description("Hospice")]
        Hospice = 4,
        
        [Description("Other")]
        Other = 5
    }
}
