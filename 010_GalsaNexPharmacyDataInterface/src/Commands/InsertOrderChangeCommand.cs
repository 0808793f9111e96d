/*
 * Builds or reads a command whose root holds a PharmacyId value and any number of Order elements,
 * each exposed as an OrderChangeData wrapper. New orders are created detached from the tree and
 * become part of the command only once passed to AddOrder.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System.Collections.Generic;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    public class InsertOrderChangeCommand : Command
    {
        public InsertOrderChangeCommand()
            : base("<InsertOrderChanges />")
        {
        }

        public InsertOrderChangeCommand(string xmlStream)
            : base(xmlStream)
        {
        }

        public InsertOrderChangeCommand(XmlNode node)
            : base(node)
        {
        }

        public string PharmacyId
        {
            get { return GetPropertyString("PharmacyId", ""); }
            set { SetProperty("PharmacyId", value); }
        }

        /// <summary>
        /// A new array of wrappers over the direct Order children is built on each call.
        /// </summary>
        public OrderChangeData[] Orders
        {
            get
            {
                List<OrderChangeData> ret = new List<OrderChangeData>();
                foreach (XmlNode node in this._node.SelectNodes("Order"))
                    ret.Add(new OrderChangeData(node));
                return ret.ToArray();
            }
        }

        /// <summary>
        /// When there are no orders this returns a new, detached order. Changes to it stay out of
        /// the command until AddOrder appends it, and each such call creates another one.
        /// </summary>
        public OrderChangeData FirstOrder
        {
            get
            {
                OrderChangeData[] lst = Orders;
                if (lst.Length == 0)
                    return CreateOrder();
                else
                    return lst[0];
            }
        }

        public OrderChangeData CreateOrder()
        {
            return new OrderChangeData(_node.OwnerDocument.CreateElement("Order"));
        }

        public void AddOrder(OrderChangeData data)
        {
            this._node.AppendChild(data.Node);
        }
    }
}
