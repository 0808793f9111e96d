// Stand-in for the Eldetra pharmacy's web services that 028's EldetraDataProvider sends to: the HL7 service
// (submitMessage: an HL7 message in, the pharmacy's acknowledgement back in the same bytes) and the NCPDP SCRIPT
// service (GetIncomingOrders: a SCRIPT message in, a SCRIPT status back). It serves SOAP over HTTPS on 127.0.0.1 (SoapServer).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using HttpsSoapServer;

namespace EldetraServer
{
    /// <summary>
    /// Listens on 127.0.0.1 and a free port (Url). A message from the account it was given is accepted:
    /// HL7 gets MSA|AA with the message's control id (AE when it has no MSH control id), SCRIPT gets
    /// Status 000 (Error 900 when it is no SCRIPT message); another account gets MSA|AR / Error 900.
    /// Every message received is kept in Messages.
    /// </summary>
    public sealed class EldetraServer : SoapServer
    {
        private const string Tempuri = "http://tempuri.org/";
        private const string Script = "http://www.ncpdp.org/schema/SCRIPT";
        private readonly string _userName;
        private readonly string _password;

        public EldetraServer(string userName, string password)
        {
            _userName = userName;
            _password = password;
            Start();
            Url = BaseUrl;
        }

        public string Url { get; private set; }

        public List<string> Messages { get; } = new List<string>();

        protected override string Answer(string soap)
        {
            var doc = new XmlDocument();
            doc.LoadXml(soap);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("t", Tempuri);
            XmlNode hl7 = doc.SelectSingleNode("//t:submitMessage", ns);
            if (hl7 != null)
            {
                string message = Encoding.UTF8.GetString(Convert.FromBase64String(hl7["message", Tempuri].InnerText));
                lock (Messages)
                    Messages.Add(message);
                bool known = hl7["username", Tempuri]?.InnerText == _userName && hl7["password", Tempuri]?.InnerText == _password;
                string ack = Convert.ToBase64String(Encoding.UTF8.GetBytes(Acknowledge(message, known)));
                return Envelope("<submitMessageResponse xmlns=\"" + Tempuri + "\"><message>" + ack + "</message></submitMessageResponse>");
            }
            XmlNode request = doc.SelectSingleNode("//t:GetIncomingOrders/t:request", ns);
            if (request != null)
            {
                string message = request["XmlMessage", Tempuri]?.InnerText ?? "";
                lock (Messages)
                    Messages.Add(message);
                bool known = request["UserName", Tempuri]?.InnerText == _userName && request["Password", Tempuri]?.InnerText == _password;
                string status = SecurityElement(ScriptStatus(message, known));
                return Envelope("<GetIncomingOrdersResponse xmlns=\"" + Tempuri + "\"><GetIncomingOrdersResult xmlns:a=\"" + Tempuri + "\"><a:Message>" + status + "</a:Message></GetIncomingOrdersResult></GetIncomingOrdersResponse>");
            }
            throw new InvalidDataException("Unknown operation: " + soap);
        }

        /// <summary>
        /// The HL7 acknowledgement of a message: its header returned to the sender, MSA with the control id.
        /// </summary>
        private static string Acknowledge(string message, bool known)
        {
            string msh = Array.Find(message.Split('\r', '\n'), s => s.StartsWith("MSH|"));
            string[] f = (msh ?? "MSH|^~\\&").Split('|');
            string Field(int i) => i < f.Length ? f[i] : "";
            string code = !known ? "AR" : string.IsNullOrEmpty(Field(9)) ? "AE" : "AA";
            return "MSH|^~\\&|" + Field(4) + "|" + Field(5) + "|" + Field(2) + "|" + Field(3) + "|" + DateTime.Now.ToString("yyyyMMddHHmmss") +
                   "||ACK|" + Field(9) + "|P|" + Field(11) + "\rMSA|" + code + "|" + Field(9) + (known ? "" : "|Unknown account") + "\r";
        }

        /// <summary>
        /// The SCRIPT status of a message: 000 for a SCRIPT message from the account, else error 900.
        /// </summary>
        private static string ScriptStatus(string message, bool known)
        {
            string messageId = null;
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(message);
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("s", Script);
                messageId = doc.SelectSingleNode("/s:Message/s:Header/s:MessageID", ns)?.InnerText;
            }
            catch (XmlException)
            {
            }
            string body = known && messageId != null
                ? "<Status><Code>000</Code></Status>"
                : "<Error><Code>900</Code><DescriptionCode>" + (known ? "1000" : "4000") + "</DescriptionCode></Error>";
            return "<Message xmlns=\"" + Script + "\"><Header><RelatesToMessageID>" + SecurityElement(messageId ?? "") + "</RelatesToMessageID><SentTime>" +
                   DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + "</SentTime></Header><Body>" + body + "</Body></Message>";
        }

        private static string Envelope(string body)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        private static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }
    }
}
