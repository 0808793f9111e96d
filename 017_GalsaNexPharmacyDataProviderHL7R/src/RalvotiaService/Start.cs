namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia.RalvotiaService {
    
    
    /// <summary>
    /// Service contract of the pharmacy's HL7 message broker that StartClient calls: an HL7 message
    /// in and the pharmacy's HL7 reply out, in two operations.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.rxpartner.example/", ConfigurationName="RalvotiaService.Start")]
    public interface Start {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.rxpartner.example/MessageBrokerv2", ReplyAction="*")]
        MessageBrokerv2Response MessageBrokerv2(MessageBrokerv2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.rxpartner.example/ProcessHL7Message", ReplyAction="*")]
        ProcessHL7MessageResponse ProcessHL7Message(ProcessHL7MessageRequest request);
    }
}
