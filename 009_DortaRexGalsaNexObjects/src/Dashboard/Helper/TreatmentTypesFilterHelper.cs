/*
 * Tests whether a treatment-type flags filter contains every bit of a type; a zero type always
 * matches.
 */
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Objects.Dashboard.Helper
{
    public static class TreatmentTypesFilterHelper
    {
        public static bool ContainsType(TreatmentTypesFilter filter, TreatmentTypesFilter type)
        {
            return (filter & type) == type;
        }
    }
}
