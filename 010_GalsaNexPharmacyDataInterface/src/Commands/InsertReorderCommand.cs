/*
 * Builds or reads a command whose root holds Reorder elements, each wrapped as ReorderData. Unlike
 * the order and patient change commands, new entries are appended to the tree as soon as they are
 * created.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System.Collections.Generic;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    public class InsertReorderCommand : Command
    {
        public InsertReorderCommand()
            : base("<InsertReorder />")
        {
        }

        public InsertReorderCommand(string xmlStream)
            : base(xmlStream)
        {
        }

        public InsertReorderCommand(XmlNode node)
            : base(node)
        {
        }

        public ReorderData[] Reorders
        {
            get
            {
                List<ReorderData> ret = new List<ReorderData>();
                foreach (XmlNode node in this._node.SelectNodes("Reorder"))
                    ret.Add(new ReorderData(node));
                return ret.ToArray();
            }
        }

        /// <summary>
        /// On an empty command this getter adds a Reorder element, so reading it changes the XML;
        /// later reads return that same element.
        /// </summary>
        public ReorderData FirstReorder
        {
            get
            {
                ReorderData[] lst = Reorders;
                if (lst.Length == 0)
                    return AddReorder();
                else
                    return lst[0];
            }
        }

        public ReorderData AddReorder()
        {
            return new ReorderData(XMLUtil.AppendChildNode(_node, "Reorder"));
        }
    }
}
