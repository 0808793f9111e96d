namespace DortaRex.GalsaNex.Core
{
	/// <summary>
	///     This enum supports the <see cref="AuthorizeAttribute" />
	///     and provides information as to how the class/method/property
	///     is being called.
	/// </summary>
	/// <remarks>
	///     This enum supports the <see cref="AuthorizeAttribute" />, but has
	///     no specific function by itself.
	/// </remarks>
	public enum CallType
	{
		/// <summary>
		///     A property getter function is being called.
		/// </summary>
		Get,

		/// <summary>
		///     A property 'let' function is being called.
		/// </summary>
		Let,

		/// <summary>
		///     An object method is being called.
		/// </summary>
		Method,

		/// <summary>
		///     A property setter function is being called.
		/// </summary>
		Set
	}
}
