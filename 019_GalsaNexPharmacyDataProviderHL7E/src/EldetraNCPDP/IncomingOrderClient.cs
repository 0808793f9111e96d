/*
 * Declares the data contracts and client for one WCF operation. The caller sends a
 * RequestContract, holding a user name, a password and an XML message, and gets back a
 * ResponseContract with one message string. The caller supplies the binding and endpoint address,
 * so this client's constructor reads no endpoint from the configuration.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra.EldetraNCPDP
{
    /// <summary>
    /// Eldetra's NCPDP SCRIPT web service: GetIncomingOrders takes a SCRIPT message with the
    /// account's credentials and answers with the pharmacy's SCRIPT status message.
    /// </summary>
    [DataContract(Namespace = "http://tempuri.org/")]
    public class RequestContract
    {
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string XmlMessage { get; set; }
    }

    [DataContract(Namespace = "http://tempuri.org/")]
    public class ResponseContract
    {
        [DataMember] public string Message { get; set; }
    }

    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "EldetraNCPDP.IIncomingOrder")]
    public interface IIncomingOrder
    {
        [OperationContract(Action = "http://tempuri.org/IIncomingOrder/GetIncomingOrders")]
        ResponseContract GetIncomingOrders(RequestContract request);
    }

    public class IncomingOrderClient : ClientBase<IIncomingOrder>, IIncomingOrder
    {
        public IncomingOrderClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// The call goes straight to the channel that ClientBase builds from the binding and
        /// address passed to the constructor.
        /// </summary>
        public ResponseContract GetIncomingOrders(RequestContract request)
        {
            return Channel.GetIncomingOrders(request);
        }
    }
}
