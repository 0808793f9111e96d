/*
 * Declares enums for time slots, template category groups and slot groups. Because UNSPECIFIED is
 * -1, AM is 0 and default(TimeSlotType) is AM, not UNSPECIFIED.
 */
namespace DortaRex.GalsaNex.Objects
{
    public enum TimeSlotType: int
    {
        UNSPECIFIED = -1,
        AM,
        NOON,
        PM,
        HS,
        SHIFT_AM,
        SHIFT_PM,
        SHIFT_NOC,
        NIGHT,
        CUSTOM
    }

    /// <summary>
    /// Values are implicit: Order is 0 and ADL is 1.
    /// </summary>
    public enum OrderTemplateCategoryGroup
    {
        Order,
        ADL        
    }

    public enum TimeSlotGroup
    {
        MedPass,
        Shift, 
        TreatmentPass,
        ADL
    }
}
