/*
 * Collects schedule entries from an XML node under the SIGSchedule name, creating each one as an
 * HOASchedule built with the SIGCode name.
 */
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia
{
    public class SIGScheduleList : HOAScheduleList
    {
        internal SIGScheduleList(XmlNode node) : base(node, "SIGSchedule") { }

        protected override HOASchedule OnCreateObject(XmlNode node)
        {
            return new HOASchedule(node, "SIGCode");
        }
    }
}
