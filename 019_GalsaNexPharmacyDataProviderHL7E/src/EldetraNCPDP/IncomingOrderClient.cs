namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra.EldetraNCPDP {
    using System.Runtime.Serialization;
    
    
    /// <summary>An NCPDP SCRIPT message sent to the pharmacy, with the account's credentials.</summary>
    [DataContract(Name="RequestContract", Namespace="http://schemas.datacontract.org/2004/07/IncomingOrder")]
    public partial class RequestContract {
        
        [DataMember]
        public string UserName { get; set; }
        
        [DataMember]
        public string Password { get; set; }
        
        [DataMember]
        public string XmlMessage { get; set; }
    }
    
    /// <summary>The pharmacy's NCPDP SCRIPT reply (a Status or an Error).</summary>
    [DataContract(Name="ResponseContract", Namespace="http://schemas.datacontract.org/2004/07/IncomingOrder")]
    public partial class ResponseContract {
        
        [DataMember]
        public string Message { get; set; }
    }
    
    /// <summary>Service contract of the pharmacy's NCPDP order service.</summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="EldetraNCPDP.IIncomingOrder")]
    public interface IIncomingOrder {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIncomingOrder/GetIncomingOrders", ReplyAction="http://tempuri.org/IIncomingOrder/GetIncomingOrdersResponse")]
        ResponseContract GetIncomingOrders(RequestContract request);
    }
    
    public partial class IncomingOrderClient : System.ServiceModel.ClientBase<IIncomingOrder>, IIncomingOrder {
        
        public IncomingOrderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ResponseContract GetIncomingOrders(RequestContract request) {
            return base.Channel.GetIncomingOrders(request);
        }
    }
}
