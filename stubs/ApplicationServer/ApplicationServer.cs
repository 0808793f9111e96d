// Stand-in for GalsaNex's application server: the web site of the data portal (AppConfig.DataPortalUrl), which 006's
// OfflineChecker probes (a GET of the portal's address: any answer that is no error means online) and from which 009's
// RemoteSystemConfig reads SYSTEM_CONFIG.XML (the file beside the portal); 005's Help... and Contact Us open its pages
// (Help.htm, Contact.htm beside the portal). The business objects run in the client
// (RunLocal), so the portal takes no data portal calls here.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace ApplicationServer
{
    /// <summary>
    /// Listens on the host and port of the portal address it is given (127.0.0.1). A GET of the portal's path answers that the
    /// portal is up; a GET of a file beside it serves the file of that name (case-insensitive, as IIS) from the site folder
    /// it is given; anything else is 404.
    /// </summary>
    public sealed class ApplicationServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Uri _portal;
        private readonly string _siteFolder;

        public ApplicationServer(string portalUrl, string siteFolder)
        {
            _portal = new Uri(portalUrl);
            _siteFolder = siteFolder;
            _listener.Prefixes.Add(_portal.GetLeftPart(UriPartial.Authority) + "/");
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ApplicationServer.exe <DataPortalUrl, e.g. http://127.0.0.1:8086/GalsaNex/WebServicePortal.asmx> <site folder>");
                Environment.Exit(1);
            }
            using (new ApplicationServer(args[0], args[1]))
            {
                Console.WriteLine("Application server at " + args[0] + ", serving " + Path.GetFullPath(args[1]));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Answer(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(ar); }
            catch (Exception) { return; }
            _listener.BeginGetContext(Answer, null);

            string path = context.Request.Url.AbsolutePath;
            string folder = _portal.AbsolutePath.Substring(0, _portal.AbsolutePath.LastIndexOf('/') + 1);
            string name = path.StartsWith(folder, StringComparison.OrdinalIgnoreCase) ? path.Substring(folder.Length) : "/";
            string file = name.Contains('/') ? null
                : Directory.GetFiles(_siteFolder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase));
            byte[] body;
            if (context.Request.HttpMethod != "GET")
            {
                body = Encoding.UTF8.GetBytes("Only GET is served: the business objects run in the client.");
                context.Response.StatusCode = 405;
            }
            else if (string.Equals(path, _portal.AbsolutePath, StringComparison.OrdinalIgnoreCase))
            {
                body = Encoding.UTF8.GetBytes("GalsaNex data portal " + path + ": up.");
                context.Response.ContentType = "text/plain; charset=utf-8";
            }
            else if (file != null)
            {
                body = File.ReadAllBytes(file);
                context.Response.ContentType = file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? "text/xml"
                    : file.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) ? "text/html; charset=utf-8" : "application/octet-stream";
            }
            else
            {
                body = Encoding.UTF8.GetBytes("Not found: " + path);
                context.Response.StatusCode = 404;
            }
            Console.WriteLine(context.Request.HttpMethod + " " + path + " " + context.Response.StatusCode);
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
