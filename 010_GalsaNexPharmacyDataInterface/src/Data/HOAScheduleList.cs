/*
 * Typed list of HOASchedule items over an XML node; each schedule uses the list's child element
 * name as its code element.
 */
using System.Xml;
using DortaRex.GalsaNex.Objects;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
	public class HOAScheduleList : DataListBase<HOASchedule>
	{
		public HOAScheduleList(XmlNode node) 
			: this(node, "HOASchedule")
		{
			// Only this constructor requires unique keys; the two-argument one leaves the base
			// setting unchanged.
			_requireUniqueKey = true;
		}

		public HOAScheduleList(XmlNode node, string childNodeName)
			: base(node, childNodeName)
		{
		}

		protected override HOASchedule OnCreateObject(XmlNode node)
		{
			return new HOASchedule(node, this._childNodeName);
		}
	}
}
