namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>
    /// Marks the organization classes (facility, pharmacy, corporate...) built on
    /// OrganizationBase. No caller reads a member through it.
    /// </summary>
    public interface IOrganization
    {
    }
}
