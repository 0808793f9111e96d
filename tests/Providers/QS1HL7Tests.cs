using System.Net.Sockets;
using System.Text;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The QS1 HL7 provider (020), loaded as a plug-in and started as the interface service starts
    /// it, receives a pharmacy order message on its eMAR port (on this machine).
    /// </summary>
    public class QS1HL7Tests
    {
        [Fact]
        public void OrderMessageOnEmarPortYieldsPatientAndOrder()
        {
            var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.QS1", "QS1HL7DataProvider");
            int emarPort = ProviderTestHost.FreePort(), adtPort = ProviderTestHost.FreePort();
            provider.Config.SetValue("IPAddress", "127.0.0.1");
            provider.Config.SetValue("eMARPortNumber", emarPort.ToString());
            provider.Config.SetValue("ADTPortNumber", adtPort.ToString());
            var commands = HL7TestHost.Capture(provider);
            string message =
                "MSH|^~\\&|QS1|PHARM|GalsaNex|FAC4|20240102120000||RDE^O01|MSG4|P|2.2\r" +
                "PID|1|||9001|Green, Paul||19290909|M\r" +
                "PV1|1|I|3^22^A\r" +
                "ORC|NW||F900||||||||||||20240102\r" +
                "RXE|1^QD&0900^^20240102^20250102^^^SMTWTFS|C1^Lisinopril 10mg^^^NDC990|1|||TAB|TAKE ONE TABLET DAILY||||||||RX9900\r" +
                "NTE|1||For blood pressure\r" +
                "ZMT" + new string('|', 15) + "FAC4\r" +
                "ZR1|||||10MG\r" +
                "ZM2|\r";

            provider.StartMonitor();
            string reply;
            try
            {
                using (var client = new TcpClient("127.0.0.1", emarPort))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] bytes = Encoding.ASCII.GetBytes("\x0B" + message);
                    stream.Write(bytes, 0, bytes.Length);
                    var buffer = new byte[4096];
                    reply = Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                }
            }
            finally
            {
                provider.StopMonitor();
            }

            Assert.Contains("MSA|AA|MSG4", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("9001", patient.PatientID);
            Assert.Equal("Paul", patient.FirstName);
            Assert.Equal("Green", patient.LastName);
            Assert.Equal("322", patient.Room);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Lisinopril 10mg", order.Title);
            Assert.Equal("RX9900", order.RXCode);
            Assert.Equal("NDC990", order.NDCNumber);
            Assert.Equal("10MG", order.UnitSize);
            Assert.Equal(9, Assert.Single(order.Schedules).TimeOfDay.Hour);
        }
    }
}
