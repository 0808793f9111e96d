namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    /// <summary>
    /// A result passes itself to the matching Visit overload.
    /// </summary>
    public interface IVisitorAcceptor
    {
        /// <summary>
        /// Interface allows to extend functionality of admin results
        /// </summary>
        /// <param name="visitor"></param>
        void Accept(IVisitor visitor);
    }
}
