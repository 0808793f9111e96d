namespace DortaRex.GalsaNex.Core
{
	/// <summary>
	///     Describes the remote server type.
	/// </summary>
	public enum PortalType
	{
		/// <summary>
		///     Use standard remoting.
		/// </summary>
		Remoting,

		/// <summary>
		///     Use the .ASMX web service.
		/// </summary>
		WebService,

		/// <summary>
		///     Use the .NET "Indigo" WCF service.
		/// </summary>
		WCFService
	}
}
