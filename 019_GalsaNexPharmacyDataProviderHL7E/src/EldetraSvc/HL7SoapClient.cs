using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Eldetra.EldetraSvc
{
    /// <summary>
    /// Eldetra's HL7 web service: submitMessage takes an HL7 message as bytes and hands back the
    /// pharmacy's acknowledgement in the same array.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "EldetraSvc.HL7Soap")]
    public interface HL7Soap
    {
        [OperationContract(Action = "http://tempuri.org/submitMessage")]
        void submitMessage(string username, string password, ref byte[] message);
    }

    public class HL7SoapClient : ClientBase<HL7Soap>, HL7Soap
    {
        public HL7SoapClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public void submitMessage(string username, string password, ref byte[] message)
        {
            Channel.submitMessage(username, password, ref message);
        }
    }
}
