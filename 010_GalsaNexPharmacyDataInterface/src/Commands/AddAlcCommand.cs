/*
 * Wraps one incoming facility message node and exposes its header routing fields, contact and
 * address details, and round times as trimmed strings read from the XML again on each access. Only
 * the XmlNode constructor yields a usable object; the other two always throw once their base
 * constructor has run. Several members return fixed values instead of reading XML.
 * EmailNotification is the only value that can be written back into the node.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System;
using System.Collections.Generic;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    public class AddAlcCommand : UpdateDataCommand
    {
        /// <summary>
        /// Message root that every property reads from; it is the same node handed to the base
        /// constructor, so both work on one tree.
        /// </summary>
        private readonly XmlNode _facilNode = null;
        public bool LockDispositionMethods;
        public string SoftwareLicenseType = "jalmeBex";

        public AddAlcCommand(XmlNode node)
            : base(node)
        {
            this._facilNode = node;

            // Rejecting a null node here lets every property dereference _facilNode without its
            // own check.
            if (this._facilNode == null)
                throw new System.ArgumentException("UpdateFacilityData command must have a Facility Element.");
        }

        /// <summary>
        /// Always throws; the base constructor still runs first with the fixed command and data
        /// node names before the exception leaves.
        /// </summary>
        public AddAlcCommand(string facilityId)
            : base("CrudAlcCommand", "ALC", facilityId)
        {
            throw new Exception("CrudAlcCommand with string parameter is not supported");
        }

        protected AddAlcCommand(string cmdName, string dataNodeName, string facilityId)
            : base(cmdName, dataNodeName, facilityId)
        {
            throw new Exception("CrudAlcCommand with parameters (string cmdName, string dataNodeName, string facilityId) is not supported");
        }

        /// <summary>
        /// Reads the Id attribute of Header/Receiving/Facility, the same value that
        /// ReceivingFacilityId returns.
        /// </summary>
        public string PharmacyAlcCode { get { return XMLUtil.GetAttribute(this._facilNode.SelectSingleNode("Header/Receiving/Facility"), "Id", "").Trim(); } }
        /// <summary>
        /// Alias for ReceivingFacilityName, the Name attribute of the receiving facility element.
        /// </summary>
        public string Name { get { return this.ReceivingFacilityName; } }
        public string EventType { get { return XMLUtil.GetNodeValue(_facilNode, "Header/EventType", "").Trim(); } }
        public string ControlId { get { return XMLUtil.GetNodeValue(_facilNode, "Header/ControlId", "").Trim(); } }
        public string Timestamp { get { return XMLUtil.GetNodeValue(_facilNode, "Header/Timestamp", "").Trim(); } }
        /// <summary>
        /// Falls back to D when Header/ProcessingId is absent, while the other header values fall
        /// back to an empty string.
        /// </summary>
        public string ProcessingId { get { return XMLUtil.GetNodeValue(_facilNode, "Header/ProcessingId", "D").Trim(); } }

        public string SenderApplicationId { get { return XMLUtil.GetAttribute(this._facilNode.SelectSingleNode("Header/Sending/Application"), "Id", "").Trim(); } }
        public string SenderFacilityId { get { return XMLUtil.GetAttribute(this._facilNode.SelectSingleNode("Header/Sending/Facility"), "Id", "").Trim(); } }
        public string SenderName { get { return XMLUtil.GetAttribute(this._facilNode.SelectSingleNode("Header/Sending/Facility"), "Name", "").Trim(); } }

        public string ReceivingApplicationId { get { return XMLUtil.GetAttribute(this._facilNode.SelectSingleNode("Header/Receiving/Application"), "Id", "").Trim(); } }
        public string ReceivingFacilityId { get { return XMLUtil.GetAttribute(this._facilNode.SelectSingleNode("Header/Receiving/Facility"), "Id", "").Trim(); } }

        public string ReceivingFacilityName { get { return XMLUtil.GetAttribute(this._facilNode.SelectSingleNode("Header/Receiving/Facility"), "Name", "").Trim(); } }
        public string MasterFacilityId { get { return XMLUtil.GetNodeValue(_facilNode, "Details/MasterFacilityId", "").Trim(); } }

        public string ContactTitle { get { return XMLUtil.GetNodeValue(_facilNode, "Details/ContactName/Title", "").Trim(); } }
        public string ContactFirstName { get { return XMLUtil.GetNodeValue(_facilNode, "Details/ContactName/First", "").Trim(); } }
        public string ContactLastName { get { return XMLUtil.GetNodeValue(_facilNode, "Details/ContactName/Last", "").Trim(); } }
        public string ContactEmail { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Contacts/Email", "").Trim(); } }
        public string ContactPhone { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Contacts/Phone", "").Trim(); } }

        public string Address1 { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Address/Address1", "").Trim(); } }
        public string Address2 { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Address/Address2", "").Trim(); } }
        public string Address3 { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Address/Address3", "").Trim(); } }
        public string Address4 { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Address/Address4", "").Trim(); } }
        public string Address5 { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Address/Address5", "").Trim(); } }
        /// <summary>
        /// The generic address lines are mapped by position: Address3 serves as City, Address4 as
        /// State and Address5 as Country, and PostalCode serves as ZipCode. Address1 and Address2
        /// have no alias.
        /// </summary>
        public string City { get { return this.Address3; } }
        public string State { get { return this.Address4; } }
        public string ZipCode { get { return this.AddressPostalCode; } }
        public string Country { get { return this.Address5; } }

        public string AddressPostalCode { get { return XMLUtil.GetNodeValue(_facilNode, "Details/Address/PostalCode", "").Trim(); } }

        /// <summary>
        /// Collects the inner text of each RoundTimes element directly under Details, in document
        /// order. A missing Details element gives an empty array through the null-conditional call,
        /// never null. Example: two RoundTimes elements holding 08:00 and 20:00 yield a two-item
        /// array in that order.
        /// </summary>
        public string[] RoundTimes
        {
            get
            {
                List<string> ret = new List<string>();

                var n = this._facilNode.SelectSingleNode("Details")?.SelectNodes("RoundTimes");
                if (n != null)
                    foreach (XmlNode node in n)
                        ret.Add(node.InnerText);

                return ret.ToArray();
            }
        }
        
        /// <summary>
        /// From here down the values do not come from the message. A new facility is reported in
        /// time zone GMT with status New, its flags off, and its optional identifiers, dates and
        /// texts null.
        /// </summary>
        public string TimeZone { get { return "GMT"; } }
        public bool IncludeInScheduleUploads { get { return false; } }
        public DateTime? GoLiveDate { get { return null; } }
        public DateTime? MarOfRecordDate { get { return null; } }

        public string Status { get { return "New"; } }
        public string CorporateParentId { get { return null; } }
        public string ServicingPharmacyId { get { return null; } }
        public string BarcodeStyle { get { return null; } }
        public bool RequireSecondaryPhysicalIdCheck { get { return false; } }
        public bool LogShiftChangeSettings { get { return false; } }
        public bool EnableNewOrderRequests { get { return false; } }
        public bool RequireOrderReview { get { return false; } }
        public string PhysicianOrderText { get { return null; } }
        public string PhysicianOrderFooter { get { return null; } }
        /// <summary>
        /// The only writable property. Both get and set address an EmailNotification child directly
        /// under the message root, not under Details. The getter trims the value, while the setter
        /// stores it as given.
        /// </summary>
        public string EmailNotification
        {
            get { return XMLUtil.GetNodeValue(_facilNode, "EmailNotification", "").Trim(); }
            set { XMLUtil.SetNodeValue(_facilNode, "EmailNotification", value); }
        }
    }
}
