/*
 * Starts the RX30 HL7 provider listening on a loopback port and sends it one framed order message
 * as a pharmacy would. It then checks the reply, the closing of the connection and the patient
 * command raised. A second test stands up a loopback listener as the pharmacy's reorder endpoint
 * and checks that InsertReorder reports success only for an accepting acknowledgement.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Text;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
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
                    // The message is framed with a leading vertical tab (0x0B) and a trailing 0x1C
                    // plus carriage return, the MLLP start and end bytes.
                    byte[] message = Encoding.ASCII.GetBytes(
                        "\vMSH|^~\\&|RX30|PHARM|GalsaNex|FAC2|20240102120000||RDE^O01|MSG3|P|2.5\r" +
                        "PID|1||P300|P300|Poe^Ed||19400303|M\r" +
                        "PV1|1|I|^2R5B1" + new string('|', 41) + "20230101\r" +
                        "ORC|NW|RX3001|||||||||||||20240102080000\r" +
                        "TQ1|1|1|BID|0800,2000|||||||Take one tablet twice daily\r" +
                        "RXE||^Metformin 500mg|1||TAB||||||||||RX3001\r\x1c\r");
                    pharmacy.GetStream().Write(message, 0, message.Length);
                    // The timeout is set after the write and before the read. A reply that takes
                    // over 20 seconds makes Read throw and fails the test instead of hanging.
                    pharmacy.ReceiveTimeout = 20000;
                    var answer = new byte[4096];
                    reply = Encoding.ASCII.GetString(answer, 0, pharmacy.GetStream().Read(answer, 0, answer.Length));
                    // The pharmacy closes its side: the provider closes the connection too (it polled it each second without end).
                    pharmacy.Client.Shutdown(SocketShutdown.Send);
                    pharmacy.ReceiveTimeout = 10000;
                    // Shutdown(Send) only half-closes the socket. A zero-byte read proves the
                    // provider closed its end within the 10-second timeout; otherwise Read throws.
                    Assert.Equal(0, pharmacy.GetStream().Read(answer, 0, answer.Length));
                }
            }
            finally
            {
                // The monitor is stopped in finally so the listening socket is released even when
                // the exchange throws.
                provider.StopMonitor();
            }

            Assert.Contains("MSA|AA|MSG3", reply);
            PatientData patient = Assert.Single(commands).Patient;
            // FacilityId is the receiving facility FAC2 from MSH-6.
            Assert.Equal("FAC2", Assert.Single(commands).FacilityId);
            Assert.Equal("P300", patient.PatientID);
            Assert.Equal("Poe", patient.LastName);
            Assert.Equal("205", patient.Room);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Metformin 500mg", order.Title);
            Assert.Equal("RX3001", order.RXCode);
            Assert.Equal("Take one tablet twice daily", order.Instructions);
            // TQ1's times 0800,2000 yield two schedules in that order.
            Assert.Equal(new[] { 8, 20 }, new[] { order.Schedules[0].TimeOfDay.Hour, order.Schedules[1].TimeOfDay.Hour });
        }

        [Fact]
        public void ReorderCountsAsSentOnlyWhenThePharmacyAcceptsIt()
        {
            // Port 0 lets the system choose a free loopback port. The listener plays the pharmacy
            // that receives reorders.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var provider = ProviderTestHost.Load<IUploadDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.RX30", "RX30HL7DataProvider");
            provider.Config.SetValue("ReorderIPAddress", "127.0.0.1");
            provider.Config.SetValue("ReorderPortNumber", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            var command = new InsertReorderCommand();
            ReorderData reorder = command.AddReorder();
            reorder.FacilityId = "FAC2";
            reorder.PatientId = "P300";
            reorder.TreatmentTitle = "Metformin 500mg";
            reorder.RXCode = "RX3001";
            var statuses = new StatusCodeEnum[2];
            try
            {
                // A plain ACK that rejects the reorder, then a typed ACK that accepts it.
                string[] acks = { "ACK|R1|P|2.5\rMSA|AE|C1|Unknown drug", "ACK^O25^ACK|R2|P|2.5\rMSA|AA|C2" };
                // Each pass starts a one-shot server task that accepts a single connection, reads
                // the request once and writes that pass's ACK. Meanwhile InsertReorder runs on the
                // test thread and connects to it.
                for (int i = 0; i < 2; i++)
                {
                    string ack = "\vMSH|^~\\&|RX30|PHARM|GALSANEX|FAC2|20240102120000||" + acks[i] + "\r\x1c\r";
                    Task server = Task.Run(() =>
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            client.GetStream().Read(new byte[4096], 0, 4096);
                            // ack.Length matches the byte count because every character is ASCII.
                            client.GetStream().Write(Encoding.ASCII.GetBytes(ack), 0, ack.Length);
                        }
                    });
                    statuses[i] = new CommandResult(provider.InsertReorder(command.ToXMLString())).Status;
                    // Waiting lets an exception in the server task fail the test. It also keeps
                    // the two passes from overlapping on the listener.
                    server.Wait();
                }
            }
            finally
            {
                listener.Stop();
            }

            // MSA|AE in the first ACK gives CriticalAppErrors, and MSA|AA in the typed ACK gives
            // Success.
            Assert.Equal(new[] { StatusCodeEnum.CriticalAppErrors, StatusCodeEnum.Success }, statuses);
        }
    }
}
