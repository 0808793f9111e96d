/*
 * Builds the XML text of the messages exchanged with the DORVAFEN service. The abstract base
 * assembles the Message envelope. Its Header holds the sender and receiver each subclass picks, a
 * fresh message id, the current local time, the mailbox and the credentials set on the instance,
 * and its Body holds the single element that CreateBody returns. NcpdpNewRx fills the body from
 * one OrderChangeData, sending from the order's facility to the pharmacy ID set on it.
 * NcpdpResponseRequestMessage sends an empty GetMessage body. ToString reads every property when
 * it is called, so those properties must be set first.
 */
using System;
using System.Xml.Linq;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework
{
    /// <summary>
    /// An NCPDP SCRIPT message for Framework LTC's DORVAFEN service: a Header (mailbox, sender and
    /// receiver, message id, time sent, credentials) and a Body whose content each message type
    /// gives. ToString() is the message's XML.
    /// </summary>
    public abstract class NcpdpMessage
    {
        /// <summary>
        /// The T is copied literally and there is no zone offset, so SentTime is local wall-clock
        /// time to the second.
        /// </summary>
        protected const string DATETIME_XML_FORMAT = "yyyy-MM-ddTHH:mm:ss";
        protected const string DATE_XML_FORMAT = "yyyy-MM-dd";

        public string Username { get; set; }
        public string Password { get; set; }
        public string MailboxId { get; set; }

        protected abstract string From { get; }
        protected abstract string To { get; }
        protected abstract XElement CreateBody();

        public override string ToString()
        {
            // A null value, such as an unset Username, gives an empty element rather than an
            // error, because XElement ignores null content.
            var message = new XElement("Message",
                new XElement("Header",
                    new XElement("To", To),
                    new XElement("From", From),
                    new XElement("MessageID", Guid.NewGuid().ToString("N")),
                    new XElement("SentTime", DateTime.Now.ToString(DATETIME_XML_FORMAT)),
                    new XElement("Mailbox", MailboxId),
                    new XElement("Security",
                        new XElement("UsernameToken",
                            new XElement("Username", Username),
                            new XElement("Password", Password)))),
                new XElement("Body", CreateBody()));
            // Each call creates a new MessageID (the GUID's 32 hex digits, with no dashes, from
            // format "N") and a new SentTime, so two calls on the same object give different text.
            // The output is a single line with no indentation.
            return message.ToString(SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// A new prescription (NewRx) sent to the pharmacy for one order change: pharmacy, prescriber,
    /// patient and the medication with its directions.
    /// </summary>
    public class NcpdpNewRx : NcpdpMessage
    {
        private readonly OrderChangeData _order;

        /// <summary>
        /// The order must not be null, because From and CreateBody read it.
        /// </summary>
        public NcpdpNewRx(OrderChangeData order)
        {
            _order = order;
        }

        public string PharmacyNcpdpId { get; set; }
        public string StoreName { get; set; }

        protected override string From => _order.FacilityId;
        protected override string To => PharmacyNcpdpId;

        protected override XElement CreateBody()
        {
            // The prescriber is held as "Last, First".
            var prescriber = (_order.Prescriber ?? "").Split(',');
            // The name is split at every comma. "Smith, John" gives LastName "Smith" and FirstName
            // "John", "Smith" alone gives an empty FirstName, and a null prescriber gives two
            // empty names. Any third part, as in "Smith, John, MD", is dropped.
            return new XElement("NewRx",
                new XElement("RxReferenceNumber", _order.ReferenceNo),
                new XElement("Pharmacy",
                    new XElement("Identification", new XElement("NCPDPID", PharmacyNcpdpId)),
                    new XElement("StoreName", StoreName)),
                new XElement("Prescriber",
                    new XElement("Name",
                        new XElement("LastName", prescriber[0].Trim()),
                        new XElement("FirstName", prescriber.Length > 1 ? prescriber[1].Trim() : ""))),
                new XElement("Patient",
                    new XElement("Identification", new XElement("FacilityPatientID", _order.PatientId)),
                    new XElement("Name",
                        new XElement("LastName", _order.PatientLastName),
                        new XElement("FirstName", _order.PatientFirstName)),
                    new XElement("Gender", _order.PatientGender),
                    new XElement("DateOfBirth", _order.PatientDOB.HasValue ? _order.PatientDOB.Value.ToString(DATE_XML_FORMAT) : ""),
                    new XElement("Facility", new XElement("Identification", _order.FacilityId), new XElement("Name", _order.FacilityName))),
                new XElement("MedicationPrescribed",
                    new XElement("DrugDescription", _order.Title),
                    new XElement("DrugCoded",
                        new XElement("ProductCode", _order.NDC),
                        new XElement("Strength", _order.DrugStrength),
                        new XElement("Form", _order.DrugForm)),
                    new XElement("Directions", _order.Instructions),
                    new XElement("Note", _order.Notes),
                    new XElement("WrittenDate", _order.StartDate.HasValue ? _order.StartDate.Value.ToString(DATE_XML_FORMAT) : "")));
        }
    }

    /// <summary>
    /// Asks the DORVAFEN mailbox for the next message a pharmacy has left for a facility.
    /// </summary>
    public class NcpdpResponseRequestMessage : NcpdpMessage
    {
        /// <summary>
        /// This value becomes the header's From, and PharmacyId becomes its To.
        /// </summary>
        public string FacilityId { get; set; }
        public string PharmacyId { get; set; }

        protected override string From => FacilityId;
        protected override string To => PharmacyId;

        /// <summary>
        /// The body is only the empty request element; which mailbox to read from is carried by the
        /// header.
        /// </summary>
        protected override XElement CreateBody()
        {
            return new XElement("GetMessage");
        }
    }
}
