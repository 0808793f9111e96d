using System;
using System.IO;
using System.Linq;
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
        private const string Message =
            "MSH|^~\\&|QS1|PHARM|GalsaNex|FAC4|20240102120000||RDE^O01|MSG4|P|2.2\r" +
            "PID|1|||9001|Green, Paul||19290909|M\r" +
            "PV1|1|I|3^22^A\r" +
            "ORC|NW||F900||||||||||||20240102\r" +
            "RXE|1^QD&0900^^20240102^20250102^^^SMTWTFS|C1^Lisinopril 10mg^^^NDC990|1|||TAB|TAKE ONE TABLET DAILY||||||||RX9900\r" +
            "NTE|1||For blood pressure\r" +
            "ZMT|||||||||||||||FAC4\r" +
            "ZR1|||||10MG\r" +
            "ZM2|\r";

        [Fact]
        public void OrderMessageOnEmarPortYieldsPatientAndOrder()
        {
            var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.QS1", "QS1HL7DataProvider");
            var commands = HL7TestHost.Capture(provider);
            string reply = SendToEmarPort(provider);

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
            // An order sent with no note (NTE) is taken as one with an empty note (it was answered AE: NTE does not exist in the group).
            var noNote = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.QS1", "QS1HL7DataProvider");
            HL7TestHost.Capture(noNote);
            Assert.Contains("MSA|AA|MSG4", SendToEmarPort(noNote, Message.Replace("NTE|1||For blood pressure\r", "")));

            // The same message to the provider as the interface service loads it: from beside 037's
            // JalleZa.exe, in a domain of that folder and its settings.
            string service = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "037_JalleZa", "bin",
                new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));
            AppDomain domain = AppDomain.CreateDomain("service-folder", null,
                new AppDomainSetup { ApplicationBase = service, ConfigurationFile = Path.Combine(service, "JalleZa.exe.config") });
            // The tests' assembly comes from a folder of its own, so the service's folder gives the assemblies it uses.
            string tests = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "qs1-service-" + Guid.NewGuid().ToString("N"))).FullName;
            File.Copy(typeof(ServiceFolderRunner).Assembly.Location, Path.Combine(tests, "GalsaNex.Tests.dll"));
            var runner = (ServiceFolderRunner)domain.CreateInstanceFromAndUnwrap(Path.Combine(tests, "GalsaNex.Tests.dll"), typeof(ServiceFolderRunner).FullName);
            try
            {
                Assert.Equal("MSA|AA|MSG4 Lisinopril 10mg", runner.Receive());
            }
            finally
            {
                Directory.Delete(tests, true);
            }
        }

        [Fact]
        public void SplitOrderEndsWithItsLatestStream()
        {
            var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.QS1", "QS1HL7DataProvider");
            var commands = HL7TestHost.Capture(provider);
            // Two more streams ending after the order's own end, the later one listed first.
            string reply = SendToEmarPort(provider, Message.Replace("ZMT|||||||||||||||FAC4",
                "ZMT|1^QD&1300^^20240102^20250601^^^SMTWTFS|1|One at noon|1^QD&2100^^20240102^20250301^^^SMTWTFS|1|One at night|||||||||FAC4"));

            Assert.Contains("MSA|AA|MSG4", reply);
            TreatmentData order = Assert.Single(Assert.Single(commands).Patient.Treatments);
            Assert.Equal(new DateTime(2025, 6, 1), order.EndDate.Date);
        }

        /// <summary>Sends the order message to the provider's eMAR port on this machine, started as the service starts it, and reads its reply.</summary>
        private static string SendToEmarPort(IEventMonitorDataProvider provider, string message = Message)
        {
            int emarPort = ProviderTestHost.FreePort(), adtPort = ProviderTestHost.FreePort();
            provider.Config.SetValue("IPAddress", "127.0.0.1");
            provider.Config.SetValue("eMARPortNumber", emarPort.ToString());
            provider.Config.SetValue("ADTPortNumber", adtPort.ToString());
            provider.StartMonitor();
            try
            {
                using (var client = new TcpClient("127.0.0.1", emarPort))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] bytes = Encoding.ASCII.GetBytes("\x0B" + message);
                    stream.Write(bytes, 0, bytes.Length);
                    var buffer = new byte[4096];
                    return Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                }
            }
            finally
            {
                provider.StopMonitor();
            }
        }

        /// <summary>Finds the provider among the service's plug-ins and loads it, as 010's UploadScheduler does, and hands it the message.</summary>
        public class ServiceFolderRunner : MarshalByRefObject
        {
            public string Receive()
            {
                DataProviderInfo info = DataProviderInfo.GetDataProviders(AppDomain.CurrentDomain.BaseDirectory).Single(d => d.ClassName == "QS1HL7DataProvider");
                var provider = DataProviderInfo.LoadProvider<IEventMonitorDataProvider>(info.FileName, info.FullClassName);
                provider.Config.LoadXml(null);
                var commands = HL7TestHost.Capture(provider);
                string reply = SendToEmarPort(provider);
                return (reply.Contains("MSA|AA|MSG4") ? "MSA|AA|MSG4" : reply) + " " + string.Join(",", commands.SelectMany(c => c.Patient.Treatments.Cast<TreatmentData>()).Select(t => t.Title));
            }
        }
    }
}
