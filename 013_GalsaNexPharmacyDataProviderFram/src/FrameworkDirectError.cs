using System;
using System.Xml;
using System.Web.Services;
using System.Web.Services.Protocols;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC
{
    /// <summary>
    /// Wraps any failure of a web service call, keeping the original as InnerException and naming
    /// the call in the message.
    /// </summary>
    internal class FrameworkDirectError : Exception
    {
        /// <summary>
        /// Constructor, wraps the source exception with the name of the failed call
        /// </summary>
        /// <param name="sourceEx">The exception raised by the call</param>
        /// <param name="messageName">The name of the call that failed</param>
        public FrameworkDirectError(Exception sourceEx, string messageName)
            : base("Call to '" + messageName + "' Failed with Error: " + sourceEx.GetType().Name + " - " + sourceEx.Message, sourceEx)
        {
        }

    }

	/// <summary>
	/// One sig code with its translation; codes are uppercased on creation so that lookups by code
	/// do not depend on case.
	/// </summary>
	class SigCode
	{
		private string _code;
		private string _translation;

		public SigCode(XmlNode sigNode)
		{
			// A missing SigCd child gives an empty code rather than null, so ToUpper cannot fail.
			_code = XMLUtil.GetNodeValue(sigNode,"SigCd","").ToUpper();
			_translation = XMLUtil.GetNodeValue(sigNode,"Trans","");
		}

		public SigCode(string code, string text)
		{
			// A null code is stored as empty for the same reason; the translation is kept as given
			// and may be null.
			_code = (code ?? "").ToUpper();
			_translation = text;
		}

		public string Code
		{ 
			get { return _code; }
		}

		public string Translation
		{
			get { return _translation; }
		}

    }


}
