/*
 * Whether sequencing is scoped per organization or per facility.
 */
namespace DortaRex.GalsaNex.Objects.Business.Deployment
{
    public enum Sequencing
    {
        ByOrganization,
        ByFacility
    }
}
