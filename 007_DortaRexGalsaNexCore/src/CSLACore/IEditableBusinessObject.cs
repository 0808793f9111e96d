namespace DortaRex.GalsaNex.Core.CSLACore
{
	/// <summary>
	///     Defines a common superset of editing for
	///     business objects graphs (with n-level undo mechanism).
	/// </summary>
	/// <remarks>
	///     The undo mechanism is state based, it is not
	///     a full command-based undo system.
	/// </remarks>
	public interface IEditableBusinessObject: IUndoableObject, IBusinessObject
	{
		/// <summary>
		///     Gets a value indicating whether this
		///     object's data has been changed.
		/// </summary>
		bool IsDirty { get; }

		/// <summary>
		///     Gets a value indicating whether this
		///     object is currently in a valid state
		///     (has no broken validation rules).
		/// </summary>
		bool IsValid { get; }

		/// <summary>
		///     Gets a value indicating whether this
		///     object has been marked for deletion.
		/// </summary>
		bool IsDeleted { get; }

		/// <summary>
		///     Gets a value indicating whether this
		///     object is new (has not been saved to the database).
		/// </summary>
		bool IsNew { get; }

		/// <summary>
		///     Gets a value indicating whether this object is both dirty and valid.
		/// </summary>
		bool IsSavable { get; }

		/// <summary>
		///     Gets the edit level of the object when it was added
		///     to its parent collection.
		/// </summary>
		int EditLevelAdded { get; set; }

		/// <summary>
		///     Gets the current edit level of the object.
		/// </summary>
		int EditLevel { get; }

		/// <summary>
		///     Marks this object as a deleted child.
		/// </summary>
		void DeleteChild();

		/// <summary>
		///     Sets the parent of this object.
		/// </summary>
		/// <param name="parent">
		///     The parent object to which this object
		///     is connected.
		/// </param>
		void SetParent(IParent parent);

		/// <summary>
		///     Called by parent collection to mark this object for deletion.
		/// </summary>
		void Delete();
	}
}
