namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDirect {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;

    /// <summary>
    /// Client of the Framework Direct web service (Fwdirect.asmx, version 1.0): the pharmacy's inventory list, its sig
    /// code list and reorder requests. A query goes as an XML document in a string and comes back as a result document
    /// (or, for a reorder, a return code). FrameworkServer sets the address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "FwDirectSoap", Namespace = "http://tempuri.org/")]
    public class FwDirect : SoapHttpClientProtocol {

        [SoapDocumentMethod("http://tempuri.org/PharmacyInventoryList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string PharmacyInventoryList(string queryString) {
            object[] results = this.Invoke("PharmacyInventoryList", new object[] { queryString });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SigCdList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SigCdList() {
            object[] results = this.Invoke("SigCdList", new object[0]);
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/RxReorder", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int RxReorder(string queryString) {
            object[] results = this.Invoke("RxReorder", new object[] { queryString });
            return ((int)(results[0]));
        }
    }
}
