using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands;
using JalleZa;
using Xunit;

namespace GalsaNex.Tests.InterfaceService
{
    /// <summary>
    /// The interface service's HTTP command server, bound to 127.0.0.1 by its InterfaceServiceHost
    /// setting, answers a command the admin program sends: the service hands it to its handler
    /// (here the log file listing) and sends the reply back.
    /// </summary>
    public class HttpServerTests
    {
        [Fact]
        public void ServerOnLocalhostAnswersACommand()
        {
            string dir = Path.Combine(Path.GetTempPath(), "service-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "upload.log"), "3 orders imported");
            string config = Path.Combine(dir, "service.config");
            File.WriteAllText(config, "<configuration><appSettings><add key='InterfaceServiceHost' value='127.0.0.1' />" +
                "<add key='LogDirectory' value='" + dir + "' /></appSettings></configuration>");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The service runs in a domain of its own, configured as the program is by its config file.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            var service = (ServiceHost)AppDomain.CreateDomain("service-test", null, setup)
                .CreateInstanceAndUnwrap(typeof(ServiceHost).Assembly.FullName, typeof(ServiceHost).FullName);
            try
            {
                service.Start(port);
                // The command as the admin program sends it; it is read from its XML here, since its other
                // constructor stamps the sending program, which a test run has none of.
                var message = new XmlDocument();
                message.LoadXml("<GetLogFiles Destination='http://127.0.0.1:" + port + "/' TypeName='" + typeof(GetLogFilesCommand).FullName + "' />");
                var command = new GetLogFilesCommand(message.DocumentElement) { FileNameFilter = "upload.log", ReturnContents = true };
                // Sent three times, as 038's Log Files lists the logs and reads one after its Transaction Log: each reply gives its
                // connection back (the third waited for one until it timed out).
                GetLogFilesReply reply = null;
                for (int i = 0; i < 3; i++)
                    reply = command.SendReceive<GetLogFilesReply>(10000, true);

                Assert.Equal("3 orders imported", Assert.Single(reply.Files).GetFileContents());
            }
            finally
            {
                service.Stop();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A reply that is not a command's XML fails its command and gives its connection back: the third did not wait until it timed out.</summary>
        [Fact]
        public void AReplyThatIsNotXmlGivesItsConnectionBack()
        {
            int port = Providers.ProviderTestHost.FreePort();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            server.BeginGetContext(Answer, server);
            try
            {
                var message = new XmlDocument();
                message.LoadXml("<GetLogFiles Destination='http://127.0.0.1:" + port + "/' TypeName='" + typeof(GetLogFilesCommand).FullName + "' />");
                var command = new GetLogFilesCommand(message.DocumentElement);
                for (int i = 0; i < 3; i++)
                    Assert.Throws<XmlException>(() => command.SendReceive<GetLogFilesReply>(10000, true));
            }
            finally
            {
                server.Close();
            }
        }

        /// <summary>Answers each request with a page of text.</summary>
        private static void Answer(IAsyncResult result)
        {
            var server = (HttpListener)result.AsyncState;
            HttpListenerContext context = server.EndGetContext(result);
            server.BeginGetContext(Answer, server);
            byte[] page = System.Text.Encoding.ASCII.GetBytes(new string('x', 100000));
            context.Response.OutputStream.Write(page, 0, page.Length);
            context.Response.Close();
        }

        /// <summary>A raw request whose handler throws is answered (its connection closed), not left waiting until it times out.</summary>
        [Fact]
        public void ARawRequestWhoseHandlerThrowsIsNotLeftWaiting()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalleZa.exe.config") };
            var service = (ServiceHost)AppDomain.CreateDomain("raw-test", null, setup)
                .CreateInstanceAndUnwrap(typeof(ServiceHost).Assembly.FullName, typeof(ServiceHost).FullName);
            try
            {
                service.StartRaw(port);
                var request = WebRequest.Create("http://127.0.0.1:" + port + "/");
                request.Timeout = 15000;
                try
                {
                    request.GetResponse().Dispose();
                }
                catch (WebException error)
                {
                    Assert.NotEqual(WebExceptionStatus.Timeout, error.Status);
                }
            }
            finally
            {
                service.Stop();
            }
        }

        /// <summary>
        /// Opens the HTTP server and hands its commands to the service, as InterfaceService.OnStart does.
        /// </summary>
        public class ServiceHost : MarshalByRefObject
        {
            private IDisposable _server;

            public void Start(int port)
            {
                var service = new JalleZa.InterfaceService();
                Type serverType = typeof(JalleZa.InterfaceService).Assembly.GetType("JalleZa.HttpServer");
                _server = (IDisposable)Activator.CreateInstance(serverType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { port }, null);
                EventInfo commands = serverType.GetEvent("CommandMessage");
                MethodInfo handler = typeof(JalleZa.InterfaceService).GetMethod("_httpServer_CommandMessage", BindingFlags.Instance | BindingFlags.NonPublic);
                commands.AddEventHandler(_server, Delegate.CreateDelegate(commands.EventHandlerType, service, handler));
            }

            /// <summary>Opens the HTTP server for raw requests, with a handler that throws.</summary>
            public void StartRaw(int port)
            {
                Type serverType = typeof(JalleZa.InterfaceService).Assembly.GetType("JalleZa.HttpServer");
                _server = (IDisposable)Activator.CreateInstance(serverType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { port }, null);
                serverType.GetProperty("HandleRawHTTP").SetValue(_server, true);
                EventInfo raw = serverType.GetEvent("HandleHttp");
                raw.AddEventHandler(_server, Delegate.CreateDelegate(raw.EventHandlerType, this, GetType().GetMethod("Throw", BindingFlags.Instance | BindingFlags.NonPublic)));
            }

            private string Throw(HttpListenerRequest request)
            {
                throw new InvalidOperationException("no answer");
            }

            public void Stop()
            {
                _server?.Dispose();
            }
        }
    }
}
