namespace DortaRex.GalsaNex.Core.CSLACore {
	/// <summary>
	///     Defines a common interface implemented by
	///     any editable collection that contains editable
	///     child objects that may implement n-level undo.
	/// </summary>
	public interface IEditableCollection:IUndoableObject, IBusinessObject {
		/// <summary>
		///     Remove an item from the collection.
		/// </summary>
		/// <param name="child">The child item to be removed.</param>
		void RemoveChild(IEditableBusinessObject child);
	}
}
