/*
 * Loads the RNA HL7 provider through HL7TestHost and feeds it RDE order messages. One test checks
 * the reply and every field taken into the patient and order. The other checks how time ranges in
 * TQ1 become schedule start and end times.
 */
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The RNA HL7 provider (021), loaded as a plug-in, reads a pharmacy order message.
    /// </summary>
    public class RNAHL7Tests
    {
        [Fact]
        public void OrderMessageYieldsPatientAndOrder()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.HL7.RNA", "RNAHL7DataProvider");
            string message =
                "MSH|^~\\&|RNA|PHARM|GalsaNex|FAC1|20240102120000||RDE^O11^RDE_O11|MSG7|P|2.5\r" +
                "PID|1||P200||Roe^Ann||19380505|F\r" +
                "PV1|1|I|ST1^10^A^^^^^2\r" +
                "ORC|NW|RX900|1234B56|||||||||||20240102080000\r" +
                "TQ1|1|2|Q2D QAM|0900|||20240102080000||R||Take two tablets each morning\r" +
                "RXE||NDC55^Furosemide 20mg|2||TAB|||||||||||||||||||||||||||||||||||||||D\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            // This provider's acknowledgement code here is CA, not the AA that the other HL7
            // providers' tests expect.
            Assert.Contains("MSA|CA|MSG7", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("Ann", patient.FirstName);
            Assert.Equal("Roe", patient.LastName);
            // From PV1-3 "ST1^10^A^^^^^2", the expected room puts the eighth component (2) before
            // the room (10), then the bed A after a hyphen.
            Assert.Equal("210-A", patient.Room);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Furosemide 20mg", order.Title);
            Assert.Equal("NDC55", order.NDCNumber);
            Assert.Equal("1234B56", order.UniqueId);
            Assert.Equal("RX900", order.RXCode);
            Assert.Equal("Take two tablets each morning", order.Instructions);
            ScheduleData schedule = Assert.Single(order.Schedules);
            // TQ1 gives the schedule: time 0900 is hour 9, quantity 2 is the dosage, and Q2D is an
            // interval of every 2 days.
            Assert.Equal(9, schedule.TimeOfDay.Hour);
            Assert.Equal(2m, schedule.Dosage);
            Assert.Equal(2, schedule.EveryNDays);
        }

        [Fact]
        public void MealAdjustedRangeMovesWholeIntoTheAfternoon()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.HL7.RNA", "RNAHL7DataProvider");
            string message =
                "MSH|^~\\&|RNA|PHARM|GalsaNex|FAC1|20240102120000||RDE^O11^RDE_O11|MSG8|P|2.5\r" +
                "PID|1||P200||Roe^Ann||19380505|F\r" +
                "PV1|1|I|ST1^10^A^^^^^2\r" +
                "ORC|NW|RX901|1234B57|||||||||||20240102080000\r" +
                "TQ1|1|1||1100-0100,0500-0600|||20240102080000||R|N|Take one tablet with meals\r" +
                "RXE||NDC56^Metformin 500mg|1||TAB\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            ScheduleData noon = Assert.Single(commands).Patient.Treatments[0].Schedules[0];
            Assert.Equal(new[] { 11, 13 }, new[] { noon.TimeOfDay.Hour, noon.TimeOfDayEnd.Value.Hour });   // its end, read before its start, runs past noon
            // The second range, 0500-0600, comes out as 17:00 to 18:00. Both ends land twelve
            // hours later, like the 0100 end of the first range.
            ScheduleData evening = commands[0].Patient.Treatments[0].Schedules[1];
            Assert.Equal(new[] { 17, 18 }, new[] { evening.TimeOfDay.Hour, evening.TimeOfDayEnd.Value.Hour });
        }
    }
}
