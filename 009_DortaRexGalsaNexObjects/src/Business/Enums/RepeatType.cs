/*
 * How often something repeats: once, every N hours, or at a specific time.
 */
namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum RepeatType
    {
        Once,

        EveryNHours,

        AtSpecificTime
    }
}
