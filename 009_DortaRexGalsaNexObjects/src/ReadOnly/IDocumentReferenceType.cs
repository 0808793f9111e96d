namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// A kind of document, with the security rights (as numbers) needed to view, add and edit it.
    /// </summary>
    public interface IDocumentReferenceType
    {
        int ViewPermission { get; }
        int AddPermission { get; }
        int EditPermission { get; }
    }
}
