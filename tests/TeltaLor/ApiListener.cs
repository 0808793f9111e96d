using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GalsaNex.Tests.TeltaLor
{
    /// <summary>
    /// A small web API on 127.0.0.1 and a free port: each request ("METHOD /path?query" and its body)
    /// gets the JSON that the answer function gives, or 404 for null. The client is pointed at it
    /// through its setting TELTALOR_API_URL while it runs.
    /// </summary>
    sealed class ApiListener : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();

        public ApiListener(Func<string, string, string> answer)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            _listener.Prefixes.Add(url);
            _listener.Start();
            Environment.SetEnvironmentVariable("TELTALOR_API_URL", url);
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await _listener.GetContextAsync();
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    var reply = answer($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery}", body);
                    context.Response.StatusCode = reply == null ? 404 : 200;
                    using (var writer = new StreamWriter(context.Response.OutputStream))
                        writer.Write(reply ?? "");
                }
            });
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TELTALOR_API_URL", null);
            _listener.Close();
        }
    }
}
