/*
 * How a fill is produced; UseDefault is zero, so it is the default value.
 */
namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum CycleFillType
    {
        UseDefault,
        CycleFill,
        OnDemand,
        ThirdParty
    }
}
