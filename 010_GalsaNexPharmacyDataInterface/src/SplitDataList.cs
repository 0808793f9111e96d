/*
 * Wraps a list node whose Split children become SplitData objects, and summarises them. It counts
 * schedules across every split and tells whether all splits are PRN.
 */
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class SplitDataList : DataListBase<SplitData>
    {
        public SplitDataList(XmlNode schedListNode) : base(schedListNode, "Split")
        {
        }

        protected override SplitData OnCreateObject(XmlNode node)
        {
            return new SplitData(node);
        }

        public int TotalScheduleCount
        {
            get
            {
                // Counts AdminSchedule nodes under every split's AdminScheduleList, relative to
                // the list node.
                XmlNodeList schedNodes = _listNode.SelectNodes("Split/AdminScheduleList/AdminSchedule");
                return schedNodes.Count;
            }
        }

        public bool AllPRNSplits
        {
            get
            {
                // An empty list gives false, not true; one non-PRN split among three PRN splits
                // also gives false.
                if (this.Count > 0)
                {
                    bool allPRN = this[0].IsPRN;
                    for (int i = 1; i < this.Count; i++)
                        allPRN = allPRN && this[i].IsPRN;

                    return allPRN;
                }

                return false;
            }
        }
    }
}
