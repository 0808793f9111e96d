/*
 * Passes one pharmacy order message through the provider loaded by HL7TestHost and checks the
 * reply and the single patient and treatment read from it. The theory runs the same message with
 * the patient identifier written with and without its type component.
 */
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The Eldetra HL7 provider (019), loaded as a plug-in, reads a pharmacy order message.
    /// </summary>
    public class EldetraHL7Tests
    {
        [Theory]
        [InlineData("7001^^^^PI")]
        [InlineData("7001")]   // a patient id without its type code
        public void OrderMessageYieldsPatientAndOrder(string patientId)
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.HL7.Eldetra", "EldetraHL7DataProvider");
            // Segments are joined with carriage returns, and the theory's patientId goes into the
            // PID segment's identifier field unchanged.
            string message =
                "MSH|^~\\&|ELD|PHARM|GalsaNex|FAC3|20240102120000||RDE^O01|MSG3|P|2.4\r" +
                "PID|1||" + patientId + "||Brown^Mary||19300707|F\r" +
                "PV1|1|I|^12^B\r" +
                "ORC|NW|0.00|5566.01||||^^30^20240102^20250102||||||||20240102\r" +
                "RXO|NDC88^Amlodipine 5mg|60|||^TAB||^Take one tablet twice a day|||||||||||5|MG|||||||^AMLODIPINE||0|BID 0800 2000\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            Assert.Contains("MSA|AA|MSG3", reply);
            PatientData patient = Assert.Single(commands).Patient;
            // Both inline cases must give "7001", so the "^^^^PI" components after the id are
            // dropped.
            Assert.Equal("7001", patient.PatientID);
            Assert.Equal("Mary", patient.FirstName);
            Assert.Equal("Brown", patient.LastName);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Amlodipine 5mg", order.Title);
            Assert.Equal("5566.01", order.RXCode);
            Assert.Equal("Take one tablet twice a day", order.Instructions);
            // The asserts expect two schedules whose hours, 8 and 20, match the times written
            // after BID in the RXO segment's last field.
            Assert.Equal(new[] { 8, 20 }, order.Schedules.Select(s => s.TimeOfDay.Hour));
        }
    }
}
