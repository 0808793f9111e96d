// Stand-in for the update server (UpdateBroker.asmx) that 002's UpdateBroker client asks, for 005's Check for Updates and
// 037's Install and Upgrade of an instance: GetAvailableUpdate_v2 and AssignOrganizationVersion, SOAP 1.1 over plain HTTP
// on 127.0.0.1, and the web server the update files it names are downloaded from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace UpdateServer
{
    /// <summary>
    /// Serves the updates of a folder: &lt;folder&gt;/&lt;ProductID&gt;/&lt;version&gt;/ holds the update file of that version
    /// of the product (its installer). A product's newest version is its current one, and an organization's version is
    /// the one assigned to it, else the current one.
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        private const string Tempuri = "http://tempuri.org/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _folder;
        private readonly string _baseUrl;
        private readonly Dictionary<string, string> _organizationVersions = new Dictionary<string, string>();

        /// <param name="port">The port on 127.0.0.1, or 0 for a free one.</param>
        public UpdateServer(string folder, int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            _folder = Path.GetFullPath(folder);
            _baseUrl = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(_baseUrl);
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
        }

        /// <summary>The address of the UpdateBroker service, which a program's settings name.</summary>
        public string Url => _baseUrl + "UpdateBroker.asmx";

        public static void Main(string[] args)
        {
            if (args.Length != 2 || !Directory.Exists(args[0]))
            {
                Console.WriteLine("Usage: UpdateServer.exe <folder of <ProductID>/<version>/<update file>> <port>");
                Environment.Exit(1);
            }
            var server = new UpdateServer(args[0], int.Parse(args[1]));
            Console.WriteLine("Update server at " + server.Url + ", serving " + server._folder);
            Thread.Sleep(Timeout.Infinite);
        }

        private void Answer(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(ar); }
            catch (Exception) { return; }
            _listener.BeginGetContext(Answer, null);
            try
            {
                if (context.Request.HttpMethod == "GET")
                    SendFile(context);
                else
                    Reply(context, 200, Call(context.Request.InputStream));
            }
            catch (Exception ex)
            {
                Reply(context, 500, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>");
            }
        }

        private string Call(Stream body)
        {
            var request = new XmlDocument();
            request.Load(body);
            var ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
            XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            Func<string, string> arg = name => call[name, Tempuri]?.InnerText ?? "";
            switch (call?.LocalName)
            {
                case "GetAvailableUpdate_v2":
                    return "<GetAvailableUpdate_v2Response xmlns='" + Tempuri + "'><GetAvailableUpdate_v2Result>" +
                        SecurityElement.Escape(Product(arg("organizationId"), arg("productCode"))) + "</GetAvailableUpdate_v2Result></GetAvailableUpdate_v2Response>";
                case "AssignOrganizationVersion":
                    string product = arg("productCode"), version = arg("updateVersion");
                    if (!Versions(product).ContainsKey(new Version(version)))
                        throw new ArgumentException("Version " + version + " of " + product + " is not available.");
                    lock (_organizationVersions) _organizationVersions[arg("organizationId").ToLowerInvariant() + "/" + product] = version;
                    return "<AssignOrganizationVersionResponse xmlns='" + Tempuri + "' />";
                default:
                    throw new NotSupportedException("Unknown operation " + call?.LocalName);
            }
        }

        /// <summary>The product's versions, each with its update file, as UpdateBroker's Product XML.</summary>
        private string Product(string organizationId, string productId)
        {
            SortedList<Version, string> versions = Versions(productId);
            if (versions.Count == 0)
                throw new ArgumentException("No updates of product '" + productId + "'.");
            string current = versions.Keys.Last().ToString(), organization;
            lock (_organizationVersions)
                if (!_organizationVersions.TryGetValue(organizationId.ToLowerInvariant() + "/" + productId, out organization))
                    organization = current;

            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Product");
            doc.AppendChild(root);
            Action<XmlElement, string, string> add = (parent, name, value) => parent.AppendChild(doc.CreateElement(name)).InnerText = value;
            add(root, "ProductID", productId);
            add(root, "CurrentVersion", current);
            add(root, "OrganizationVersion", organization);
            add(root, "UpdateRootURL", _baseUrl + Uri.EscapeDataString(productId) + "/");
            XmlElement list = (XmlElement)root.AppendChild(doc.CreateElement("ProductUpdateList"));
            foreach (KeyValuePair<Version, string> v in versions)
            {
                var update = (XmlElement)list.AppendChild(doc.CreateElement("ProductUpdate"));
                add(update, "UpdateVersion", v.Key.ToString());
                add(update, "UpdateFileURL", _baseUrl + string.Join("/", new[] { productId, v.Key.ToString(), Path.GetFileName(v.Value) }.Select(Uri.EscapeDataString)));
                add(update, "ReleaseDateTime", File.GetLastWriteTime(v.Value).ToString("yyyy-MM-dd HH:mm"));
            }
            return root.OuterXml;
        }

        /// <summary>The update file of each version folder of the product (a folder without one is left out).</summary>
        private SortedList<Version, string> Versions(string productId)
        {
            var versions = new SortedList<Version, string>();
            string productDir = Path.Combine(_folder, productId);
            if (productId.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || productId.StartsWith(".") || !Directory.Exists(productDir))
                return versions;
            foreach (string dir in Directory.GetDirectories(productDir))
            {
                Version version;
                string file = Directory.GetFiles(dir).OrderBy(f => f).FirstOrDefault();
                if (Version.TryParse(Path.GetFileName(dir), out version) && file != null)
                    versions[version] = file;
            }
            return versions;
        }

        /// <summary>GET /&lt;ProductID&gt;/&lt;version&gt;/&lt;file&gt;: the update file, from the folder only.</summary>
        private void SendFile(HttpListenerContext context)
        {
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            Version version;
            string file;
            if (parts.Length != 3 || !Version.TryParse(parts[1], out version) || !Versions(parts[0]).TryGetValue(version, out file) || Path.GetFileName(file) != parts[2])
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static void Reply(HttpListenerContext context, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version='1.0' encoding='utf-8'?><soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body>" +
                body + "</soap:Body></soap:Envelope>");
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
