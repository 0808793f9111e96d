namespace DortaRex.GalsaNex.Core.CSLACore
{
    /// <summary>
    /// Any business object or list of the framework.
    /// </summary>
    public interface IBusinessObject
    {
    }

    /// <summary>
    /// An object whose state can be saved (CopyState) and later put back (UndoChanges) or kept
    /// (AcceptChanges), one level per CopyState.
    /// </summary>
    public interface IUndoableObject
    {
        void CopyState();
        void UndoChanges();
        void AcceptChanges();
    }

    /// <summary>
    /// An object that holds child business objects.
    /// </summary>
    public interface IParent
    {
        /// <summary>
        /// Takes out a child that was added inside an edit that is now cancelled.
        /// </summary>
        void RemoveChild(IEditableBusinessObject child);
    }
}
