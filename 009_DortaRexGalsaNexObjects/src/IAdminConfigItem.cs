/*
 * Declares a single read-only Name that every implementer exposes.
 */
namespace DortaRex.GalsaNex.Objects
{
    public interface IAdminConfigItem
    {
        string Name { get; }
    }
}
