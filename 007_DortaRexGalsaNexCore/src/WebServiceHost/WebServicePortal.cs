/*
 * SOAP client of the data portal service. Each method passes one byte array as the only argument
 * of the SOAP operation of the same name, and returns the first result cast back to a byte array.
 * The Compressed variants call separate operations with the same shape. Invoke is the synchronous
 * call of SoapHttpClientProtocol: the caller blocks until the reply, and a SOAP fault surfaces as
 * a SoapException.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace DortaRex.GalsaNex.Core.WebServiceHost
{
    /// <summary>
    /// SOAP client of the data portal web service (the server's Server.Hosts.WebServicePortal
    /// published as an .asmx); Url is set by WebServicesProxy.
    /// </summary>
    [WebServiceBinding(Name = "WebServicePortalSoap", Namespace = "http://tempuri.org/")]
    public class WebServicePortal : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/Create")]
        public byte[] Create(byte[] requestData)
        {
            // Invoke returns the operation's out values; index 0 is the return value, which is the
            // serialized response.
            return (byte[])Invoke("Create", new object[] { requestData })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/Fetch")]
        public byte[] Fetch(byte[] requestData)
        {
            return (byte[])Invoke("Fetch", new object[] { requestData })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/Update")]
        public byte[] Update(byte[] requestData)
        {
            return (byte[])Invoke("Update", new object[] { requestData })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/Delete")]
        public byte[] Delete(byte[] requestData)
        {
            return (byte[])Invoke("Delete", new object[] { requestData })[0];
        }

        /// <summary>
        /// Same exchange as Create, through the operation named CreateCompressed.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/CreateCompressed")]
        public byte[] CreateCompressed(byte[] requestData)
        {
            return (byte[])Invoke("CreateCompressed", new object[] { requestData })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/FetchCompressed")]
        public byte[] FetchCompressed(byte[] requestData)
        {
            return (byte[])Invoke("FetchCompressed", new object[] { requestData })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/UpdateCompressed")]
        public byte[] UpdateCompressed(byte[] requestData)
        {
            return (byte[])Invoke("UpdateCompressed", new object[] { requestData })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DeleteCompressed")]
        public byte[] DeleteCompressed(byte[] requestData)
        {
            return (byte[])Invoke("DeleteCompressed", new object[] { requestData })[0];
        }
    }
}
