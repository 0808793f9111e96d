/*
 * Declares a visitor with no overrides, so each Visit call runs BaseVisitor's empty method.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public class CheckWitnessSignatureVisitor : BaseVisitor
    {
    }
}
