// Stand-in for the pharmacy's HL7 message broker web service (the "Start" service that 017's
// RalvotiaService.StartClient calls), which these machines cannot reach: an HTTPS SOAP endpoint on
// 127.0.0.1 that keeps a mailbox of HL7 messages for each facility. MessageBrokerv2 takes one HL7
// message: a "Check Mailbox" query (QBP^Q11) gets the facility's next message, or an ACK^Q11 with
// MSA|CR once none is left; any other message (a reorder or order sent to the pharmacy) is kept in
// Received and acknowledged with MSA|CA. The facility is MSH-4 and its password MSH-8; an unknown
// facility or a wrong password is answered with an ERR segment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace RalvotiaServer
{
    public class MessageBroker : IDisposable
    {
        private const string ResponseNamespace = "http://www.rxpartner.example/MessageBrokerv2Response";

        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        private readonly Dictionary<string, Queue<string>> _mailboxes = new Dictionary<string, Queue<string>>();
        private readonly List<string> _received = new List<string>();
        private int _messageId;

        public MessageBroker()
        {
            Certificate = new X509Certificate2(Convert.FromBase64String(ServerCertificate.Pfx), "");
        }

        /// <summary>The server's certificate, which a client on this machine is to trust.</summary>
        public X509Certificate2 Certificate { get; }

        public string Url => "https://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/Webservices/ProcessHL7Message";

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

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;   // stopped
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers the SOAP requests of one connection until the client closes it.</summary>
        private void Serve(TcpClient client)
        {
            using (client)
            using (var ssl = new SslStream(client.GetStream()))
            {
                try
                {
                    ssl.AuthenticateAsServer(Certificate, false, SslProtocols.Tls12, false);
                    while (true)
                    {
                        string headers = ReadHeaders(ssl);
                        if (headers == null)
                            return;
                        if (Header(headers, "Expect") == "100-continue")
                            Write(ssl, "HTTP/1.1 100 Continue\r\n\r\n");
                        var body = new byte[int.Parse(Header(headers, "Content-Length") ?? "0")];
                        for (int read = 0; read < body.Length;)
                            read += ssl.Read(body, read, body.Length - read);

                        string request = XDocument.Parse(Encoding.UTF8.GetString(body)).Descendants().First(e => e.Name.LocalName == "request").Value;
                        var response = new XElement(XName.Get("Envelope", "http://schemas.xmlsoap.org/soap/envelope/"),
                            new XElement(XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/"),
                                new XElement(XName.Get("MessageBrokerv2Response", ResponseNamespace),
                                    new XElement(XName.Get("MessageBrokerv2Result", ResponseNamespace), Answer(request)))));
                        byte[] bytes = Encoding.UTF8.GetBytes(Serialize(response));
                        Write(ssl, "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\n\r\n");
                        ssl.Write(bytes);
                        ssl.Flush();
                    }
                }
                catch (Exception e) when (e is IOException || e is AggregateException)
                {
                    // the client went away (Mono's SslStream wraps a failed read in an AggregateException)
                }
            }
        }

        private string Answer(string hl7)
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

        /// <summary>The request line and headers, or null when the connection has ended.</summary>
        private static string ReadHeaders(Stream stream)
        {
            var text = new StringBuilder();
            int b;
            while (!text.ToString().EndsWith("\r\n\r\n"))
            {
                if ((b = stream.ReadByte()) < 0)
                    return null;
                text.Append((char)b);
            }
            return text.ToString();
        }

        private static string Header(string headers, string name)
        {
            string line = headers.Split(new[] { "\r\n" }, StringSplitOptions.None)
                                 .FirstOrDefault(l => l.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase));
            return line?.Substring(name.Length + 1).Trim();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
