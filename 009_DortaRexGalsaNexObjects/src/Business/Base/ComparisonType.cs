/*
 * Kinds of value comparison: equality, the one-sided bounds, and Between.
 */
namespace DortaRex.GalsaNex.Objects.Business.Base
{
    public enum ComparisonType
    {
        Equals,
        GreaterThan,
        LessThan,
        LessThanOrEqual,
        Between
    }
}
