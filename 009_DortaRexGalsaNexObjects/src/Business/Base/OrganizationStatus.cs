/*
 * States an organization record can be in, numbered from zero.
 */
namespace DortaRex.GalsaNex.Objects.Business.Base
{
    public enum OrganizationStatus
    {
        Active,
        New,
        Pseudo,
        InActive,
        Test,
        Archive,
    }
}
