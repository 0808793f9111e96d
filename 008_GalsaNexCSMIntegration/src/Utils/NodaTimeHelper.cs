/*
 * Extension methods behind BaseProvider's ExpressMapper conversions; the DateTime produced has
 * Unspecified kind, and the reverse conversion ignores the input's Kind.
 */
using NodaTime;
using System;

namespace GalsaNex.CSMIntegration.Utils
{
    public static class NodaTimeHelper
    {
        public static DateTime ConvertLocalDTToUnspecified(this LocalDateTime date)
        {
            return date.ToDateTimeUnspecified();
        }
        
        public static LocalDateTime ConvertUnspecifiedToLocalDT(this DateTime date)
        {
            return LocalDateTime.FromDateTime(date);
        }
    }
}
