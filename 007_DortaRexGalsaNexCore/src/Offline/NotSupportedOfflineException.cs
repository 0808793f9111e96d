/*
 * Exception for operations that cannot run while offline, with a default or internal custom
 * message.
 */
using System;

namespace DortaRex.GalsaNex.Core.Offline
{
	public class NotSupportedOfflineException: Exception
	{
		public NotSupportedOfflineException()
			: base("Not Supported while Offline") { }
		internal NotSupportedOfflineException(string msg):base(msg){}
	}
}
