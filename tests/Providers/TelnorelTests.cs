/*
 * Puts an export with rows for a random facility and one other facility into a fresh monitor
 * folder, loads the provider configured to watch it, and captures the command it raises through
 * ImportData. The test answers that command with success. It then checks which packages and pills
 * reached the command, and what became of the work file.
 */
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
    /// The Telnorel provider (027), loaded as a plug-in, splits an eMAR export by facility into work files and hands the
    /// facility's packages to the service as a barcode command; the imported work file is set aside.
    /// </summary>
    public class TelnorelTests
    {
        [Fact]
        public void ExportYieldsTheFacilityPackages()
        {
            // A unique folder per run keeps one run from reading another's exports.
            string folder = Path.Combine(Path.GetTempPath(), "telnorel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A random facility id selects only this run's rows and makes the work file name
            // unique.
            string facility = "F" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string export = "EMAR" + Guid.NewGuid().ToString("N") + ".txt";
            // The columns are package, an unused field, quantity, barcode, patient and the
            // facility in brackets; PK1 has two rows for P1, PK2 one for P2, and the OTHER row
            // must not reach the command.
            File.WriteAllText(Path.Combine(folder, export),
                "PK1,x,1,RX10,P1,(" + facility + ")\r\nPK1,x,2,RX11,P1,(" + facility + ")\r\nPK2,x,1,RX20,P2,(" + facility + ")\r\nPK9,x,1,RX90,P9,(OTHER)\r\n");
            var provider = ProviderTestHost.Load<IImportDataProvider>("GalsaNex.Pharmacy.DataProvider.Telnorel", "TelnorelDataProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.Telnorel.TelnorelDataProvider'><MonitorFolder>" + folder +
                "</MonitorFolder></Provider></DataProviderList>");
            UpdateBarcodesCommand received = null;
            // The handler parses the XML and casts it, so any other command type fails the test;
            // its reply is a success result serialized back to XML.
            provider.ImportData += (sender, type, xml) =>
            {
                received = (UpdateBarcodesCommand)UpdateDataCommand.LoadCommandData(xml);
                CommandResult result = received.CreateResults();
                result.SetStatus(StatusCodeEnum.Success);
                return result.ToXMLString();
            };

            provider.ProcessData(facility, null);

            Assert.Equal(facility, received.FacilityId);
            Assert.Equal(new[] { "P1", "P2" }, received.PatientPackages.Select(p => p.PatientId).ToArray());
            // Assert.Single means P1's two PK1 rows become one package holding two pills.
            PackageData package = Assert.Single(received.PatientPackages[0]);
            Assert.Equal("PK1", package.PackageId);
            Assert.Equal(new[] { "RX10:1", "RX11:2" }, package.Pills.Select(p => p.Barcode + ":" + p.Quantity).ToArray());
            // The work file is named from the export and the facility; after a successful import
            // only its .bak copy remains.
            string workFile = Path.Combine(ActivityLog.WorkDirectory, export + "." + facility);
            Assert.True(File.Exists(workFile + ".bak"));
            Assert.False(File.Exists(workFile + ".xml"));
        }
    }
}
