/*
 * Extension method that turns the three shift slot types into display labels. Every other
 * TimeSlotType value, including the med pass types, gives the "-- Select Shift --" placeholder.
 */
namespace DortaRex.GalsaNex.Objects
{
    public static class TimeSlotTypeHelper
    {
        public static string ConvertShiftToString(this TimeSlotType slotType)
        {
            switch (slotType)
            {
                case TimeSlotType.SHIFT_AM:
                    return "Morning Shift";
                case TimeSlotType.SHIFT_PM:
                    return "Evening Shift";
                case TimeSlotType.SHIFT_NOC:
                    return "Night Shift";
                default:
                    return "-- Select Shift --";
            }
        }
    }
}
