namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDirect_11 {
    using System.Web.Services;

    /// <summary>
    /// Client of the Framework Direct web service, version 1.1 (FrameworkServer uses it when its InterfaceVersion is
    /// "1.1"): the same three operations as version 1.0, whose client it is.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "FwDirectSoap", Namespace = "http://tempuri.org/")]
    public class FwDirect : FrameworkDirect.FwDirect {
    }
}
