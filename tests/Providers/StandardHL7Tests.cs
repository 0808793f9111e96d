using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The standard HL7 provider (023), loaded as a plug-in, reads a pharmacy order message with its
    /// GalsaNex Z segment (ZQM).
    /// </summary>
    public class StandardHL7Tests
    {
        [Fact]
        public void OrderMessageYieldsPatientAndOrder()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.HL7.Standard", "GalsaNexHL7DataProvider");
            string message =
                "MSH|^~\\&|PHARMSYS|PHARM|GalsaNex|FAC3|20240102120000||RDE^O11^RDE_O11|MSG9|P|2.5\r" +
                "PID|1||P400||Lee^Bo||19450606|M\r" +
                "PV1|1|I|ST2^14^B^^^^^3\r" +
                "ORC|NW||F400|||||||||||20240102080000\r" +
                "TQ1|1|1|QD|2100|||20240102080000||R||One capsule at bedtime\r" +
                "RXE||NDC77^Omeprazole 20mg|1||CAP||||||||||RX4001\r" +
                "ZQM|INT4001||BC4001|Y\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            Assert.Contains("MSA|AA|MSG9", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("Lee", patient.LastName);
            Assert.Equal("314-B", patient.Room);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Omeprazole 20mg", order.Title);
            Assert.Equal("RX4001", order.RXCode);
            Assert.Equal("INT4001", order.UniqueId);
            Assert.Equal("BC4001", order.BarCode);
            Assert.True(order.RecordSite);
            Assert.Equal("One capsule at bedtime", order.Instructions);
            Assert.Equal(21, Assert.Single(order.Schedules).TimeOfDay.Hour);
        }
    }
}
