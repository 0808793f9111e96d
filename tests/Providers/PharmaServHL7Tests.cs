/*
 * Loads the PharmaServ HL7 provider through HL7TestHost and hands it one RDE order message. It
 * then checks the acknowledgement the provider returns and the single patient command built from
 * the message.
 */
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The PharmaServ HL7 provider (018), loaded as a plug-in, reads a pharmacy order message.
    /// </summary>
    public class PharmaServHL7Tests
    {
        [Fact]
        public void OrderMessageYieldsPatientAndOrder()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.HL7.PharmaServ", "PharmaServHL7DataProvider");
            string message =
                "MSH|^~\\&|PHSV|PHARM|GalsaNex|FAC2|20240102120000||RDE^O11^RDE_O11|MSG2|P|2.5\r" +
                "PID|1||5002||Smith^John||19360303|M\r" +
                "PV1|1|I|2EAST;101;A\r" +
                "ORC|NW|PL77|F77|||||||||||20240102080000\r" +
                "TQ1|1|1|QD|0800|||20240102080000||R||Take one tablet with breakfast\r" +
                "RXE|^QD|NDC77^Metformin 500mg|1|||TAB|WITH FOOD||||||||RX4455\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            // The reply's MSH ends with the message's processing id and version (P, 2.5). Its MSA
            // accepts (AA) the control id MSG2 taken from the incoming MSH.
            Assert.Contains("|P|2.5|\rMSA|AA|MSG2|", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("5002", patient.PatientID);
            Assert.Equal("John", patient.FirstName);
            Assert.Equal("Smith", patient.LastName);
            // PV1-3 "2EAST;101;A" becomes the unit and room joined together, then the bed after a
            // hyphen.
            Assert.Equal("2EAST101-A", patient.Room);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Metformin 500mg", order.Title);
            Assert.Equal("RX4455", order.RXCode);
            // UniqueId comes from ORC-3 (F77), not ORC-2 (PL77). The 0800 in TQ1 gives the hour
            // checked below.
            Assert.Equal("F77", order.UniqueId);
            Assert.Equal("Take one tablet with breakfast", order.Instructions);
            Assert.Equal(8, Assert.Single(order.Schedules).TimeOfDay.Hour);
        }
    }
}
