/*
 * Bit values for order fields that can be required. Each is a power of two, so they combine; for
 * example, Prescriber | Route is 9.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum RequiredFieldsForOrder
    {
        [Description("Nothing")]
        Nothing = 0,

        [Description("Prescriber")]
        Prescriber = 1 << 0,

        [Description("Source")]
        Source = 1 << 1,

        [Description("Diagnosis")]
        Diagnosis = 1 << 2,

        [Description("Route")]
        Route = 1 << 3
    }
}
