using System.Web.Services;
using System.Web.Services.Protocols;

namespace GalsaNex.Pharmacy.DataProvider.Eldetra.UploadService
{
    /// <summary>
    /// The upload web service that the settings panel's test button calls: HelloWorld answers with
    /// a greeting when the service is reachable.
    /// </summary>
    [WebServiceBinding(Name = "UploadServiceSoap", Namespace = "http://tempuri.org/")]
    public class UploadService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/HelloWorld", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string HelloWorld()
        {
            object[] results = Invoke("HelloWorld", new object[0]);
            return (string)results[0];
        }
    }
}
