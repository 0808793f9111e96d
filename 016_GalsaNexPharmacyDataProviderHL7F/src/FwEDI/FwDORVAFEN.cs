namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework.FwEDI {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// SOAP client of Framework LTC's DORVAFEN e-prescribing service: one call carries an NCPDP
    /// SCRIPT message and returns the service's reply message. The address is set by the caller
    /// (the provider's DORVAFENServiceAddress setting).
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FwDORVAFENSoap", Namespace="http://tempuri.org/")]
    public partial class FwDORVAFEN : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMessageXML", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendMessageXML(string message) {
            object[] results = this.Invoke("SendMessageXML", new object[] {
                        message});
            return ((string)(results[0]));
        }
    }
}
