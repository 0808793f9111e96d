/*
 * Outcome of a GPI comparison: same, different, or not determinable.
 */
namespace DortaRex.GalsaNex.Objects.Business.MergeOrder
{
    public enum GPICompareState
    {
        Same,
        Different,
        CantDetermine
    }
}
