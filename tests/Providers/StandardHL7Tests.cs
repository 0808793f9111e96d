using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The standard HL7 providers (023), loaded as plug-ins: the socket provider reads a pharmacy order
    /// message with its GalsaNex Z segment (ZQM); the file monitor reads a message file dropped in its
    /// folder and writes the reply beside it.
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
                "TQ1|1|0.5|QD|2100|||20240102080000||R||One capsule at bedtime\r" +
                "RXE||NDC77^Omeprazole 20mg|1||CAP||||||||||RX4001\r" +
                "ZQM|INT4001||BC4001|Y\r";
            // The dose is read alike where the decimal separator is a comma (it was read as 5).
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            List<UpdatePatientCommand> commands;
            string reply;
            try
            {
                commands = HL7TestHost.Receive(provider, message, out reply);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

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
            Assert.Equal(0.5m, Assert.Single(order.Schedules).Dosage);
        }

        [Fact]
        public void MessageFileInTheMonitorFolderIsImportedAndAnswered()
        {
            string folder = Path.Combine(Path.GetTempPath(), "hl7files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The pharmacy's second thoughts, one file each, named in the order it sent them: the order, its change, a
            // second change, its discontinuation and its re-order.
            string[] controls = { "NW", "XO", "XO", "DC", "NW" };
            for (int i = 0; i < controls.Length; i++)
                File.WriteAllText(Path.Combine(folder, "order" + (i + 1) + ".HL7"),
                    "MSH|^~\\&|PHARMSYS|PHARM|GalsaNex|FAC3|20240102120000||RDE^O11^RDE_O11|MSG1" + i + "|P|2.5\r" +
                    "PID|1||P410||Cho^Min||19470707|F\r" +
                    "PV1|1|I|ST2^15\r" +
                    "ORC|" + controls[i] + "||F410|||||||||||20240102080000\r" +
                    "TQ1|1|1|QD|0800|||20240102080000||R||" + (i == 0 ? "One tablet in the morning" : "Message " + (i + 1)) + "\r" +
                    "RXE||NDC78^Amlodipine 5mg|1||TAB||||||||||RX4101\r");
            var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.Standard", "HL7FileMonitorDataProvider");
            provider.Config.SetValue("MonitorFolder", folder);
            provider.Config.SetValue("DelaySeconds", "0");
            var commands = HL7TestHost.Capture(provider);
            string results = Path.Combine(folder, "order1.results"), last = Path.Combine(folder, "order5.results");
            provider.StartMonitor();
            try
            {
                for (int i = 0; i < 200 && !(File.Exists(last) && File.ReadAllText(last).Contains("MSA")); i++)
                    Thread.Sleep(100);
            }
            finally
            {
                provider.StopMonitor();
            }

            Assert.Contains("MSA|AA|MSG10", File.ReadAllText(results));
            TreatmentData order = Assert.Single(commands[0].Patient.Treatments);
            Assert.Equal("Amlodipine 5mg", order.Title);
            Assert.Equal("RX4101", order.RXCode);
            // The files are imported in the order of their names, so the last one sent is the one that stands.
            Assert.Equal("NW One tablet in the morning|XO Message 2|XO Message 3|DC Message 4|NW Message 5",
                string.Join("|", commands.Select(c => Assert.Single(c.Patient.Treatments)).Select(t => t.OrderControl + " " + t.Instructions)));
            Directory.Delete(folder, true);
        }
    }
}
