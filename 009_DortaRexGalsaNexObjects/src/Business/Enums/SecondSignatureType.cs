/*
 * When a second signature applies; Unknown, zero, is the default.
 */
namespace DortaRex.GalsaNex.Objects.Business.Enums;

public enum SecondSignatureType
{
    Unknown = 0,
    ForControlledMedsOnly = 1,
    AllMeds = 2,
    OnlyAtOrdersScreen = 3,
}
