/*
 * Names of standard pad hotspots, with Custom for any other hotspot.
 */
namespace DortaRex.GalsaNex.Objects.Business.Biometrics
{
    public enum PredefinedHotSpots
    {
        Yes,
        No,
        Clear,
        OK,
        Back,
        Next,
        List,
        Exit,
        Custom,
    }
}
