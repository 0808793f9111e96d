using System;
using System.Net;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.WebServiceHost;

namespace DortaRex.GalsaNex.Core.DataPortalClient
{
    /// <summary>
    /// Implements an ASMX Web Service
    /// proxy for the DataPortal.
    /// </summary>
    public class WebServicesProxy : IDataPortalProxy, IDataPortalServer
    {
        /// <summary>
        /// This is read from AppConfig once, at construction. UseCompressedChannel can change it
        /// later for this instance only.
        /// </summary>
        private bool _useChannelWithCompression;

        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        public WebServicesProxy()
        {
            _useChannelWithCompression = AppConfig.UseChannelWithCompression;
            // A change of environment drops the cached portal, so the next call builds one against
            // the current DataPortalUrl.
            AppConfig.EnvironmentChangedPriorityHandler += new EventHandler(AppConfigEnvironmentChangedPriorityHandler);
        }

        /// <summary>
        /// Sets a value indicating whether requests and
        /// responses are sent through the compressed
        /// web service methods.
        /// </summary>
        public bool UseCompressedChannel
        {
            set { _useChannelWithCompression = value; }
        }

        private void AppConfigEnvironmentChangedPriorityHandler(object sender, EventArgs e)
        {
            // when the environment changed event is raised
            // get a new instance of WebServicePortal
            _wsvc = null;
        }

        private WebServicePortal _wsvc;
        /// <summary>
        /// The web service client is built lazily and kept until the environment changes. The
        /// ServicePoint settings are applied only when a new client is built.
        /// </summary>
        private WebServicePortal GetPortal()
        {
            if (_wsvc == null)
            {
                _wsvc = new WebServicePortal();
                Uri dataPortalUrl = ApplicationContext.DataPortalUrl;
                _wsvc.Url = dataPortalUrl.ToString();
                ServicePoint point = ServicePointManager.FindServicePoint(dataPortalUrl);
                // With this off, the POST body is sent along with the headers instead of after a
                // round trip waiting for a 100-Continue reply.
                point.Expect100Continue = false;
                // ServicePoint settings are shared by every request to this host in the process,
                // so the limit also covers connections opened elsewhere.
                point.ConnectionLimit = ApplicationContext.ConnectionLimit;
            }
            return _wsvc;
        }

        /// <summary>
        /// Gets a value indicating whether the proxy
        /// object is communicating with a remote server.
        /// </summary>
        public bool IsServerRemote
        {
            get { return true; }
        }

        /// <summary>
        /// Calls the server-side DataPortal.Create method.
        /// </summary>
        /// <param name="objectType">
        /// Type of business object to create.
        /// </param>
        /// <param name="criteria">Object-specific criteria.</param>
        /// <param name="context">Context data from the client.</param>
        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            WebServicePortal portal = GetPortal();
            {
                // The request is sent as MobileFormatter bytes, and the reply is read back with
                // the same formatter.
                byte[] request = DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Serialize(
                    new Server.Hosts.WebServicePortal.CreateRequest(objectType, criteria, context));

                // With compression on, the request is gzipped and sent through the *Compressed web
                // method, and the reply is gunzipped. Otherwise the plain method exchanges raw
                // bytes.
                byte[] response = _useChannelWithCompression
                    ? GzipCompressionUtils.Decompress(portal.CreateCompressed(GzipCompressionUtils.Compress(request)))
                    : portal.Create(request);

                // The cast throws InvalidCastException if the reply deserializes to anything other
                // than a DataPortalResult.
                return (DataPortalResult)DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Deserialize(response);
            }

        }

        /// <summary>
        /// Calls the server-side DataPortal.Fetch method.
        /// </summary>
        /// <param name="objectType">
        /// Type of business object to fetch.
        /// </param>
        /// <param name="criteria">Object-specific criteria.</param>
        /// <param name="context">Context data from the client.</param>
        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            WebServicePortal portal = GetPortal();
            {
                byte[] request = DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Serialize(
                    new Server.Hosts.WebServicePortal.FetchRequest(objectType, criteria, context));

                // This uses the same compression switch as Create, with the Fetch method pair.
                byte[] response = _useChannelWithCompression
                    ? GzipCompressionUtils.Decompress(portal.FetchCompressed(GzipCompressionUtils.Compress(request)))
                    : portal.Fetch(request);
                return (DataPortalResult)DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Deserialize(response);
            }
        }

        /// <summary>
        /// Calls the server-side DataPortal.Update method.
        /// </summary>
        /// <param name="obj">A reference to the object being updated.</param>
        /// <param name="context">Context data from the client.</param>
        public DataPortalResult Update(object obj, DataPortalContext context)
        {
            WebServicePortal portal = GetPortal();
            {
                byte[] request = DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Serialize(
                    new Server.Hosts.WebServicePortal.UpdateRequest(obj, context));

                // This uses the same compression switch as Create, with the Update method pair.
                byte[] response = _useChannelWithCompression
                    ? GzipCompressionUtils.Decompress(portal.UpdateCompressed(GzipCompressionUtils.Compress(request)))
                    : portal.Update(request);
                return (DataPortalResult)DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Deserialize(response);
            }
        }

        /// <summary>
        /// Calls the server-side DataPortal.Delete method.
        /// </summary>
        /// <param name="criteria">Object-specific criteria.</param>
        /// <param name="context">Context data from the client.</param>
        public DataPortalResult Delete(object criteria, DataPortalContext context)
        {
            WebServicePortal portal = GetPortal();
            {
                byte[] request = DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Serialize(
                    new Server.Hosts.WebServicePortal.DeleteRequest(criteria, context));

                // This uses the same compression switch as Create, with the Delete method pair.
                byte[] response = _useChannelWithCompression
                    ? GzipCompressionUtils.Decompress(portal.DeleteCompressed(GzipCompressionUtils.Compress(request)))
                    : portal.Delete(request);
                return (DataPortalResult)DortaRex.GalsaNex.Core.Serialization.Mobile.MobileFormatter.Deserialize(response);
            }
        }
    }
}
