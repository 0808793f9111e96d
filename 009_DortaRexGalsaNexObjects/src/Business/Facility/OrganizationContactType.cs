/*
 * Three kinds of contact an organization can have.
 */
namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    public enum OrganizationContactType
    {
        BusinessContact,
        PrimaryContact,
        ItContact
    }
}
