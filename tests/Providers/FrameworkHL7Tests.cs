/*
 * Two tests load the Framework HL7 provider through HL7TestHost. The first hands it a raw order
 * message, then checks the acknowledgement it returns and the single patient command it raises.
 * The second calls its upload side with an order change aimed at a port where nothing listens and
 * expects a network error status.
 */
using System;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The Framework LTC HL7 provider (016), loaded as a plug-in, reads a pharmacy order message.
    /// </summary>
    public class FrameworkHL7Tests
    {
        [Fact]
        public void OrderMessageYieldsPatientAndOrder()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.HL7.Framework", "FrameworkHL7DataProvider");
            // Segments are joined with carriage returns, which is HL7's segment separator, and \F\
            // is the HL7 escape for the field separator. The assertions expect patient id 1001
            // from the PID value, and UniqueId 1001_RO55 joined from the ORC value. The 30 pipes
            // in ZPI put 0800 and RX778 at fixed field positions.
            string message =
                "MSH|^~\\&|FWLTC|PHARM|GalsaNex|FAC1|20240102120000||RDE^O11^RDE_O11|MSG1|P|2.5\r" +
                "PID|1||FAC1\\F\\1001||Doe^Jane||19400101|F\r" +
                "PV1|1|I|ST1^10^A^^^^^2\r" +
                "ORC|NW|QM1|FAC1\\F\\1001\\F\\RO55|||||||||||20240102080000\r" +
                "TQ1|1|1^TAB|QD|0800|||20240102080000||R||Take one tablet daily\r" +
                "RXE|^QD|NDC123^Lisinopril 10mg|1|||TAB|||||||||RX778\r" +
                "RXR|PO^Oral\r" +
                "ZPI" + new string('|', 30) + "0800||||RX778\r";

            // Receive attaches the capturing handler before the message is handled, so commands
            // raised during handling are kept; reply is the acknowledgement text.
            var commands = HL7TestHost.Receive(provider, message, out string reply);

            // MSA with AA is the HL7 application-accept code, and it echoes MSG1, the control id
            // from MSH.
            Assert.Contains("MSA|AA|MSG1", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("1001", patient.PatientID);
            Assert.Equal("Jane", patient.FirstName);
            Assert.Equal("Doe", patient.LastName);
            Assert.Equal("210-A", patient.Room);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Lisinopril 10mg", order.Title);
            Assert.Equal("RX778", order.RXCode);
            Assert.Equal("1001_RO55", order.UniqueId);
            // The expected barcode is the resident's initials J and D followed by the order number
            // RO55.
            Assert.Equal("JDRO55", order.BarCode);
            Assert.Equal("Take one tablet daily", order.Instructions);
            Assert.Equal(8, Assert.Single(order.Schedules).TimeOfDay.Hour);
        }

        [Fact]
        public void OrderChangeThePharmacyDidNotReceiveIsNotReportedSent()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.HL7.Framework", "FrameworkHL7DataProvider");
            // The address and the port from FreePort point the send at a port with no listener, so
            // the connection fails instead of waiting on a remote host.
            provider.Config.SetValue("ServerIPAddress", "127.0.0.1");
            provider.Config.SetValue("ServerPortNumber", ProviderTestHost.FreePort().ToString());
            // This is a minimal new manual change for FAC1 with a random patient GUID and today's
            // start date.
            var command = new InsertOrderChangeCommand();
            OrderChangeData change = command.CreateOrder();
            change.ChangeType = UploadMethods.NewManual;
            change.FacilityId = "FAC1";
            change.PatientGUID = Guid.NewGuid().ToString();
            change.StartDate = DateTime.Today;
            command.AddOrder(change);

            // Load returns the event interface, so the cast reaches the upload method; its XML
            // answer is parsed into a CommandResult.
            var result = new CommandResult(((IUploadDataProvider)provider).InsertOrderChange(command.ToXMLString()));

            Assert.Equal(StatusCodeEnum.NetworkErrors, result.Status);   // nothing listens on the pharmacy's port
        }
    }
}
