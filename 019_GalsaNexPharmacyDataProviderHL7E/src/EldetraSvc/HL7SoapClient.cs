namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra.EldetraSvc {
    
    
    /// <summary>
    /// Service contract of the pharmacy's HL7 web service: an HL7 message goes in as bytes, with
    /// the account's user name and password, and the pharmacy's HL7 acknowledgement comes back in
    /// the same buffer.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="EldetraSvc.HL7Soap")]
    public interface HL7Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/submitMessage", ReplyAction="*")]
        submitMessageResponse submitMessage(submitMessageRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitMessage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class submitMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string username;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public byte[] messageData;
        
        public submitMessageRequest() {
        }
        
        public submitMessageRequest(string username, string password, byte[] messageData) {
            this.username = username;
            this.password = password;
            this.messageData = messageData;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="submitMessageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class submitMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] messageData;
        
        public submitMessageResponse() {
        }
        
        public submitMessageResponse(byte[] messageData) {
            this.messageData = messageData;
        }
    }
    
    public class HL7SoapClient : System.ServiceModel.ClientBase<HL7Soap>, HL7Soap {
        
        public HL7SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        submitMessageResponse HL7Soap.submitMessage(submitMessageRequest request) {
            return base.Channel.submitMessage(request);
        }
        
        public void submitMessage(string username, string password, ref byte[] messageData) {
            submitMessageRequest inValue = new submitMessageRequest(username, password, messageData);
            submitMessageResponse retVal = ((HL7Soap)(this)).submitMessage(inValue);
            messageData = retVal.messageData;
        }
    }
}
