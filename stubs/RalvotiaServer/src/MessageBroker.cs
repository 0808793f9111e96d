// Stand-in for the pharmacy's HL7 message broker web service (the "Start" service that 017's
// RalvotiaService.StartClient calls), which these machines cannot reach: an HTTPS SOAP endpoint on
// 127.0.0.1 that keeps a mailbox of HL7 messages for each facility. MessageBrokerv2 takes one HL7
// message: a "Check Mailbox" query (QBP^Q11) gets the facility's next message, or an ACK^Q11 with
// MSA|CR once none is left; any other message (a reorder or order sent to the pharmacy) is kept in
// Received and acknowledged with MSA|CA. The facility is MSH-4 and its password MSH-8; an unknown
// facility or a wrong password is answered with an ERR segment. The HTTPS transport is SoapServer's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using HttpsSoapServer;

namespace RalvotiaServer
{
    public class MessageBroker : SoapServer
    {
        private const string ResponseNamespace = "http://www.rxpartner.example/MessageBrokerv2Response";

        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        private readonly Dictionary<string, Queue<string>> _mailboxes = new Dictionary<string, Queue<string>>();
        private readonly List<string> _received = new List<string>();
        private int _messageId;

        public string Url => BaseUrl + "Webservices/ProcessHL7Message";

        /// <summary>The messages the pharmacy was sent, oldest first.</summary>
        public string[] Received
        {
            get { lock (_received) return _received.ToArray(); }
        }

        public void AddFacility(string facilityId, string password)
        {
            lock (_mailboxes)
            {
                _passwords[facilityId] = password;
                _mailboxes[facilityId] = new Queue<string>();
            }
        }

        /// <summary>Leaves an HL7 message from the pharmacy in the facility's mailbox.</summary>
        public void Post(string facilityId, string hl7Message)
        {
            lock (_mailboxes)
                _mailboxes[facilityId].Enqueue(hl7Message);
        }

        /// <summary>The SOAP reply to a MessageBrokerv2 request: the answer to the HL7 message it carries.</summary>
        protected override string Answer(string soap)
        {
            string request = XDocument.Parse(soap).Descendants().First(e => e.Name.LocalName == "request").Value;
            var response = new XElement(XName.Get("Envelope", "http://schemas.xmlsoap.org/soap/envelope/"),
                new XElement(XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/"),
                    new XElement(XName.Get("MessageBrokerv2Response", ResponseNamespace),
                        new XElement(XName.Get("MessageBrokerv2Result", ResponseNamespace), AnswerHL7(request)))));
            return Serialize(response);
        }

        private string AnswerHL7(string hl7)
        {
            string[] msh = hl7.Split('\r', '\n')[0].Split('|');
            string field(int n) => msh.Length > n - 1 ? msh[n - 1] : "";   // MSH-n (MSH-1 is the separator)
            string facility = field(4), password = field(8), type = field(9), controlId = field(10);

            string ack(string code, string messageType) =>
                string.Format("MSH|^~\\&|BROKER|PHARMACY|{0}|{1}|{2:yyyyMMddHHmmss}||{3}|{4}|P|2.4\rMSA|{5}|{6}",
                    field(3), facility, DateTime.Now, messageType, Interlocked.Increment(ref _messageId), code, controlId);

            lock (_mailboxes)
            {
                string expected;
                if (!_passwords.TryGetValue(facility, out expected) || expected != password)
                    return ack("AR", "ACK") + "\rERR|||207|E||||Unknown facility or wrong password";

                if (type.StartsWith("QBP^Q11"))
                {
                    Queue<string> mailbox = _mailboxes[facility];
                    return mailbox.Count > 0 ? mailbox.Dequeue() : ack("CR", "ACK^Q11");
                }
            }
            lock (_received)
                _received.Add(hl7);
            return ack("CA", "ACK^" + (type.Split('^').Length > 1 ? type.Split('^')[1] : ""));
        }

        /// <summary>The XML of the reply; the HL7 segment separators (CR) travel as character references.</summary>
        private static string Serialize(XElement element)
        {
            var text = new StringBuilder();
            using (var writer = System.Xml.XmlWriter.Create(text, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true, NewLineHandling = System.Xml.NewLineHandling.Entitize }))
                element.WriteTo(writer);
            return text.ToString();
        }
    }
}
