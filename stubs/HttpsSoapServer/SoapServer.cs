// Stand-in for the HTTPS transport of the pharmacies' SOAP web services (stubs/RalvotiaServer,
// stubs/EldetraServer): listens on 127.0.0.1 and a free port with a self-signed certificate, reads each
// HTTP request of a connection and writes back the SOAP envelope its server's Answer makes of the body.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace HttpsSoapServer
{
    public abstract class SoapServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        protected SoapServer()
        {
            using (Stream pfx = typeof(SoapServer).Assembly.GetManifestResourceStream("HttpsSoapServer.localhost.pfx"))
            {
                var bytes = new byte[pfx.Length];
                pfx.Read(bytes, 0, bytes.Length);
                Certificate = new X509Certificate2(bytes, "");
            }
        }

        /// <summary>The server's certificate (self-signed), which a client on this machine is to trust.</summary>
        public X509Certificate2 Certificate { get; }

        /// <summary>The address the server listens at, once started.</summary>
        protected string BaseUrl => "https://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/";

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        /// <summary>The SOAP envelope that answers a request's body.</summary>
        protected abstract string Answer(string request);

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                // stopped
            }
        }

        /// <summary>Answers the requests of one connection until the client closes it.</summary>
        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                using (var ssl = new SslStream(client.GetStream()))
                {
                    ssl.AuthenticateAsServer(Certificate, false, SslProtocols.Tls12, false);
                    string headers;
                    while ((headers = ReadHeaders(ssl)) != null)
                    {
                        if (headers.IndexOf("Expect: 100-continue", StringComparison.OrdinalIgnoreCase) >= 0)
                            Write(ssl, "HTTP/1.1 100 Continue\r\n\r\n");
                        var body = new byte[ContentLength(headers)];
                        for (int read = 0; read < body.Length;)
                            read += ssl.Read(body, read, body.Length - read);
                        string reply = Answer(Encoding.UTF8.GetString(body));
                        Write(ssl, "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + Encoding.UTF8.GetByteCount(reply) + "\r\n\r\n" + reply);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is AggregateException)
            {
                // the client closed the connection (Mono's SslStream wraps a failed read in an AggregateException)
            }
        }

        /// <summary>The request line and headers, or null when the connection has ended.</summary>
        private static string ReadHeaders(Stream stream)
        {
            var headers = new StringBuilder();
            int b;
            while (!headers.ToString().EndsWith("\r\n\r\n"))
            {
                if ((b = stream.ReadByte()) < 0)
                    return null;
                headers.Append((char)b);
            }
            return headers.ToString();
        }

        private static int ContentLength(string headers)
        {
            foreach (string line in headers.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    return int.Parse(line.Substring("Content-Length:".Length).Trim());
            return 0;
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }
    }
}
