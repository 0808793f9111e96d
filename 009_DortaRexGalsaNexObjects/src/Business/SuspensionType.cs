/*
 * What a suspension applies to: an order, self-administration, or patient absence.
 */
namespace DortaRex.GalsaNex.Objects.Business
{
    public enum SuspensionType
    {
        Order,
        SelfAdministered,
        PatientAbsence
    }
}
