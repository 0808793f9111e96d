using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The Eldetra HL7 2.5 provider (028), loaded as a plug-in, reads a pharmacy order message whose
    /// custom SIG segment (ZAS) makes it a standing order.
    /// </summary>
    public class EldetraTests
    {
        [Fact]
        public void OrderMessageWithCustomSigYieldsPatientAndStandingOrder()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider");
            string message =
                "MSH|^~\\&|ELDETRA|PHARM|GalsaNex|FAC5|20240102120000||RDE^O11^RDE_O11|MSG5|P|2.5\r" +
                "PID|1||P500||Kim^Sue||19390909|F\r" +
                "PV1|1|I|ST5^21\r" +
                "ORC|NW||F500|||||||||||20240102080000\r" +
                "TQ1|1|1|QD|1000|||20240102080000||R||Check pain level\r" +
                "RXE||^Pain assessment|1||EA||||||||||5001.02\r" +
                "ZAS|PAINCHK|Pain check|Y|N\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            Assert.Contains("MSA|CA|MSG5", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("Kim", patient.LastName);
            Assert.Equal("Sue", patient.FirstName);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Pain assessment", order.Title);
            Assert.Equal("5001.02", order.RXCode);
            Assert.Equal("5001.02", order.BarCode);
            Assert.Equal("[0-9]+", order.RXMatchRegEx);
            Assert.True(order.IsStandingOrder);
            Assert.True(order.PrintOnMAR);
            Assert.False(order.ShowInMedPass);
        }
    }
}
