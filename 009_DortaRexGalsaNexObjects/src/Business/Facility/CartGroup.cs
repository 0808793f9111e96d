/*
 * Cart categories with fixed values: Med 0, Treatment 1, ADL 2.
 */
namespace DortaRex.GalsaNex.Objects.Business.Facility;

public enum CartGroup
{
    Med = 0,
    Treatment = 1,
    ADL = 2
}
