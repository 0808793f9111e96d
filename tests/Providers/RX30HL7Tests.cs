using System.Net.Sockets;
using System.Text;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The RX30 HL7 provider (022), loaded as a plug-in, listens on 127.0.0.1 and reads an order
    /// message a pharmacy sends it.
    /// </summary>
    public class RX30HL7Tests
    {
        [Fact]
        public void OrderMessageSentToItsPortYieldsPatientAndOrder()
        {
            int port = ProviderTestHost.FreePort();
            var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.RX30", "RX30HL7DataProvider");
            provider.Config.SetValue("IPAddress", "127.0.0.1");
            provider.Config.SetValue("ListenProtNumber", port.ToString());
            provider.Config.SetValue("ReportErrorsInReply", "Y");
            var commands = HL7TestHost.Capture(provider);
            string reply;
            provider.StartMonitor();
            try
            {
                using (var pharmacy = new TcpClient("127.0.0.1", port))
                {
                    byte[] message = Encoding.ASCII.GetBytes(
                        "\vMSH|^~\\&|RX30|PHARM|GalsaNex|FAC2|20240102120000||RDE^O01|MSG3|P|2.5\r" +
                        "PID|1||P300|P300|Poe^Ed||19400303|M\r" +
                        "PV1|1|I|^2R5B1" + new string('|', 41) + "20230101\r" +
                        "ORC|NW|RX3001|||||||||||||20240102080000\r" +
                        "TQ1|1|1|BID|0800,2000|||||||Take one tablet twice daily\r" +
                        "RXE||^Metformin 500mg|1||TAB||||||||||RX3001\r\x1c\r");
                    pharmacy.GetStream().Write(message, 0, message.Length);
                    pharmacy.ReceiveTimeout = 20000;
                    var answer = new byte[4096];
                    reply = Encoding.ASCII.GetString(answer, 0, pharmacy.GetStream().Read(answer, 0, answer.Length));
                    // The pharmacy closes its side: the provider closes the connection too (it polled it each second without end).
                    pharmacy.Client.Shutdown(SocketShutdown.Send);
                    pharmacy.ReceiveTimeout = 10000;
                    Assert.Equal(0, pharmacy.GetStream().Read(answer, 0, answer.Length));
                }
            }
            finally
            {
                provider.StopMonitor();
            }

            Assert.Contains("MSA|AA|MSG3", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("FAC2", Assert.Single(commands).FacilityId);
            Assert.Equal("P300", patient.PatientID);
            Assert.Equal("Poe", patient.LastName);
            Assert.Equal("205", patient.Room);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Metformin 500mg", order.Title);
            Assert.Equal("RX3001", order.RXCode);
            Assert.Equal("Take one tablet twice daily", order.Instructions);
            Assert.Equal(new[] { 8, 20 }, new[] { order.Schedules[0].TimeOfDay.Hour, order.Schedules[1].TimeOfDay.Hour });
        }
    }
}
