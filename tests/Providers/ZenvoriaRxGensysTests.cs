using System;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The ZENVORIA Rx-Gensys HL7 provider (015), loaded as a plug-in, reads a pharmacy order message
    /// whose segments come out of the standard order.
    /// </summary>
    public class ZenvoriaRxGensysTests
    {
        [Fact]
        public void OrderMessageYieldsPatientAndOrder()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys", "ZenvoriaRxGensysDataProvider");
            string message =
                "MSH|^~\\&|RXGENSYS|PHARM|GalsaNex|FAC1|20240102120000||RDE^O11^RDE_O11|MSG7|P|2.5\r" +
                "PID|1||P200||Roe^Anna||19380512|F\r" +
                "PV1|1|I|ST2^12^B\r" +
                "TQ1|1|1^TAB||0800,2000|||20240102080000||R||Take one tablet twice daily\r" +
                "RXE|^BID|NDC456^Metformin 500mg|1|||TAB|||||||||RX901-2||||||||||500|mg\r" +
                "ORC|NW|QM7|F7001|||||||||||20240102080000\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            Assert.True(reply.Contains("MSA|AA|MSG7"), reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("P200", patient.PatientID);
            Assert.Equal("Roe", patient.LastName);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Metformin 500mg", order.Title);
            Assert.Equal("F7001", order.UniqueId);
            Assert.Equal("RX901", order.RXCode);
            Assert.Equal("500mg", order.UnitSize);
            Assert.Equal("Take one tablet twice daily", order.Instructions);
            Assert.Equal(new[] { 8, 20 }, order.Schedules.Select(s => s.TimeOfDay.Hour));
            // The ORC gives no start (ORC-15 empty), so the TQ1's is the order's.
            Assert.Equal(new DateTime(2024, 1, 2, 8, 0, 0), order.StartDate);

            // The same message as the pharmacy sends it to the provider's port, in its MLLP frame (as the socket hands it on).
            commands = HL7TestHost.Receive(provider, "\x0B" + message + "\x1C\r", out reply);
            Assert.True(reply.Contains("MSA|AA|MSG7"), reply);
            Assert.Equal("Metformin 500mg", Assert.Single(Assert.Single(commands).Patient.Treatments).Title);
        }

        [Fact]
        public void StandingOrderWithoutNumbersIsNamedByItsDrug()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys", "ZenvoriaRxGensysDataProvider");
            // An order (ORC-16 AO) without filler order number (ORC-3) and prescription number (RXE-15).
            string message =
                "MSH|^~\\&|RXGENSYS|PHARM|GalsaNex|FAC1|20240102120000||RDE^O11^RDE_O11|MSG8|P|2.5\r" +
                "PID|1||P200||Roe^Anna||19380512|F\r" +
                "PV1|1|I|ST2^12^B\r" +
                "RXE|1^QD|^Vitamin D 1000 IU|1|||TAB\r" +
                "ORC|NW|QM8||||||||||||||AO\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            Assert.True(reply.Contains("MSA|AA|MSG8"), reply);
            Assert.Equal("Vitamin D 1000 IU", Assert.Single(Assert.Single(commands).Patient.Treatments).Title);
        }
    }
}
