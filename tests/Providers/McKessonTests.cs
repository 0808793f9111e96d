using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Engines;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The McKesson provider (025), as the interface service's upload (010 RxUploadEngine) runs it over the first data, reads
    /// the pouch rows of a packaging XML file from its monitor folder and hands each patient's packages to the service as one
    /// barcode command, stored as the resident's packages; a pouch's second Rx joins the first pill's Rx numbers. The next
    /// facility code of a run (the provider loaded as a plug-in) reads its own file.
    /// </summary>
    public class McKessonTests
    {
        [Fact]
        public void PackagingFileYieldsPatientPackages()
        {
            // Ada's pouches (P100 of Maple House, MAPLE) become her packages as the interface service's upload stores them.
            string serviceConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalleZa.exe.config");
            Assert.Equal("BC100|2024-03-05|08:00|RX1,RX2\rBC200|2024-03-05|20:00|RX1",
                ProgramStartTests.InProgram<Runner>(runner => runner.Upload(), text => File.ReadAllText(serviceConfig)));

            // the next facility code of a run, on the same provider
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mckesson-" + Guid.NewGuid().ToString("N"))).FullName;
            string patientId = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var provider = ProviderTestHost.Load<IImportDataProvider>("GalsaNex.Pharmacy.DataProvider.McKesson", "McKessonDataProvider", Config(folder));
            UpdateBarcodesCommand received = null;
            provider.ImportData += (sender, type, xml) =>
            {
                received = (UpdateBarcodesCommand)UpdateDataCommand.LoadCommandData(xml);
                CommandResult result = received.CreateResults();
                result.SetStatus(StatusCodeEnum.Success);
                return result.ToXMLString();
            };
            provider.ProcessData("FAC1", new string[0]);
            // an older file whose one pouch lacks its quantity is read first, and the newer file after it
            File.WriteAllText(Path.Combine(folder, "older.xml"), "<Pouches>" + Pouch(patientId, "BC301", "RX4", null, "2024-03-06 8:00:00 PM") + "</Pouches>");
            File.SetLastWriteTimeUtc(Path.Combine(folder, "older.xml"), DateTime.UtcNow.AddMinutes(-1));
            File.WriteAllText(Path.Combine(folder, "pouches.xml"), "<Pouches>" + Pouch(patientId, "BC300", "RX3", "1", "2024-03-06 8:00:00 AM") +
                Pouch(patientId, "BC302", "RX5", "1", "3/6/2024 20:00:00") + Pouch(patientId, "BC303", "RX5", "1", "3/7/2024 8:00:00 AM") + "</Pouches>");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); // the service on a German machine
            try { provider.ProcessData("FAC2", new[] { patientId }); } finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal("FAC2", received.FacilityId);
            var packages = Assert.Single(received.PatientPackages);
            Assert.Equal(new[] { "BC300", "BC301", "BC302", "BC303" }, packages.Select(p => p.PackageId));
            Assert.Equal(new DateTime?[] { new DateTime(2024, 3, 6, 20, 0, 0), new DateTime(2024, 3, 7, 8, 0, 0) }, packages.Skip(2).Select(p => p.AdminDate));
            Assert.Empty(Directory.GetFiles(folder));
        }

        private static string Config(string folder)
        {
            return "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.McKesson.McKessonDataProvider'><MonitorFolder>" + folder +
                "</MonitorFolder></Provider></DataProviderList>";
        }

        private static string Pouch(string patientId, string barcode, string rx, string quantity, string adminTime)
        {
            return "<Pouch>" + (quantity == null ? "" : "<Quantity>" + quantity + "</Quantity>") + "<PouchIdentityBarcode>" + barcode + "</PouchIdentityBarcode><PatientID>" + patientId +
                "</PatientID><RxNumber>" + rx + "</RxNumber><AdminDateTime>" + adminTime + "</AdminDateTime></Pouch>";
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// Over the first data, Maple House uploads (AutoUploadData) through McKesson, set as 038's Interface screen saves
            /// the pharmacy's providers and settings, and the service's upload engine runs once on a thread of its own, signed
            /// in as the service signs in; its packaging step hands the pouch file to the provider.
            /// </summary>
            public string Upload()
            {
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mckesson-" + Guid.NewGuid().ToString("N"))).FullName;
                File.WriteAllText(Path.Combine(folder, "pouches.xml"), "<Pouches>" + Pouch("P100", "BC100", "RX1", "1", "2024-03-05 8:00:00 AM") +
                    Pouch("P100", "BC100", "RX2", "0.5", "2024-03-05 8:00:00 AM") + Pouch("P100", "BC200", "RX1", "1", "2024-03-05 8:00:00 PM") + "</Pouches>");
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET AutoUploadData = 1; UPDATE tblPharmacy SET InterfaceConfigXml = @p0; " +
                    "INSERT INTO tblImportSettings (GUID, Version, PharmacyGUID) SELECT @p1, 1, PharmacyGuid FROM tblPharmacy; INSERT INTO tblImportProvider " +
                    "(GUID, ImportSettingsGUID, SupportedMethods, ProviderName) VALUES (@p2, @p1, @p3, 'McKessonDataProvider')",
                    Config(folder), Guid.NewGuid(), Guid.NewGuid(), (int)UploadMethods.PackageBarCode);
                var upload = new Thread(() =>
                {
                    UserPrincipal.Login(new Guid("0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01"));
                    new RxUploadEngine { PharmacyId = 1, SaveAll = true }.BeginProcessing();
                });
                upload.Start();
                upload.Join();
                return ObjectsDatabase.Scalar("SELECT MedPackageData FROM tblPatient");
            }
        }
    }
}
