using System;
using System.IO;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The McKesson provider (025), loaded as a plug-in, reads the pouch rows of a packaging XML file from its monitor
    /// folder and hands each patient's packages to the service as one barcode command; a pouch's second Rx joins the first
    /// pill's Rx numbers. The next facility code of a run reads its own file.
    /// </summary>
    public class McKessonTests
    {
        [Fact]
        public void PackagingFileYieldsPatientPackages()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mckesson-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string patientId = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var provider = ProviderTestHost.Load<IImportDataProvider>("GalsaNex.Pharmacy.DataProvider.McKesson", "McKessonDataProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.McKesson.McKessonDataProvider'><MonitorFolder>" + folder +
                "</MonitorFolder></Provider></DataProviderList>");
            string file = Path.Combine(folder, "pouches.xml");
            File.WriteAllText(file, "<Pouches>" +
                Pouch(patientId, "BC100", "RX1", "1", "2024-03-05 8:00:00 AM") + Pouch(patientId, "BC100", "RX2", "0.5", "2024-03-05 8:00:00 AM") +
                Pouch(patientId, "BC200", "RX1", "1", "2024-03-05 8:00:00 PM") + "</Pouches>");
            UpdateBarcodesCommand received = null;
            provider.ImportData += (sender, type, xml) =>
            {
                received = (UpdateBarcodesCommand)UpdateDataCommand.LoadCommandData(xml);
                CommandResult result = received.CreateResults();
                result.SetStatus(StatusCodeEnum.Success);
                return result.ToXMLString();
            };

            provider.ProcessData("FAC1", new[] { patientId });

            Assert.False(File.Exists(file));
            Assert.Equal("FAC1", received.FacilityId);
            PatientPackageList packages = Assert.Single(received.PatientPackages);
            Assert.Equal(patientId, packages.PatientId);
            PackageData morning = packages.Single(p => p.PackageId == "BC100");
            Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), morning.AdminTime);
            Assert.Equal(new[] { "RX1,RX2:1" }, morning.Pills.Select(p => p.Barcode + ":" + p.Quantity).ToArray());
            Assert.Equal(new DateTime(2024, 3, 5, 20, 0, 0), packages.Single(p => p.PackageId == "BC200").AdminTime);

            // the next facility code of the run, on the same provider
            File.WriteAllText(file, "<Pouches>" + Pouch(patientId + "B", "BC300", "RX3", "1", "2024-03-06 8:00:00 AM") + "</Pouches>");
            provider.ProcessData("FAC2", new[] { patientId + "B" });
            Assert.Equal("FAC2", received.FacilityId);
            Assert.Equal("BC300", Assert.Single(Assert.Single(received.PatientPackages)).PackageId);
        }

        private static string Pouch(string patientId, string barcode, string rx, string quantity, string adminTime)
        {
            return "<Pouch><Quantity>" + quantity + "</Quantity><PouchIdentityBarcode>" + barcode + "</PouchIdentityBarcode><PatientID>" + patientId +
                "</PatientID><RxNumber>" + rx + "</RxNumber><AdminDateTime>" + adminTime + "</AdminDateTime></Pouch>";
        }
    }
}
