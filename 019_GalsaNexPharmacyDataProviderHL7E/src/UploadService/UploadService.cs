namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra.UploadService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// SOAP client of the upload web service that the configuration panel's test button reaches:
    /// HelloWorld answers when the service is up.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UploadServiceSoap", Namespace="http://tempuri.org/")]
    public partial class UploadService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HelloWorld", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
    }
}
