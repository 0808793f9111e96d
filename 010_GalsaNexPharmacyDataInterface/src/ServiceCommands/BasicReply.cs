/*
 * A reply with no fields of its own, for commands that answer only with Success or an Exception
 * element.
 */
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
	public class BasicReply : CommandReplyBase
	{
		public BasicReply() : base("<BasicReply />")
		{
		}

        public BasicReply(string xmlData)
            : base(xmlData)
        {
        }

        public BasicReply(XmlNode node)
            : base(node)
        {
        }
	}
}
