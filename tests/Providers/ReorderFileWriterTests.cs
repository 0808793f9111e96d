/*
 * Loads the file-writing reorder provider with a temporary output folder, sends it one reorder,
 * and checks the single CSV file it writes.
 */
using System;
using System.IO;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The reorder file writer (031), loaded as a plug-in, writes a reorder the service hands it as a CSV line in its
    /// output folder (values quoted, a quote doubled) and answers it as sent.
    /// </summary>
    public class ReorderFileWriterTests
    {
        [Fact]
        public void ReorderIsWrittenAsCsvLine()
        {
            // A fresh folder for each run, so the single-file assertion sees only this test's
            // output.
            string folder = Path.Combine(Path.GetTempPath(), "reorders-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var provider = ProviderTestHost.Load<IUploadDataProvider>("GalsaNex.Pharmacy.DataProvider.Reorder.Misc.FileWriter", "FileReorderProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.Reorder.Misc.FileWriter.FileReorderProvider'><OutputFolder>" + folder +
                "</OutputFolder></Provider></DataProviderList>");
            var cmd = new InsertReorderCommand();
            ReorderData reorder = cmd.AddReorder();
            reorder.FacilityId = "FAC1";
            reorder.FacilityName = "Maple House";
            reorder.PatientId = "P1";
            reorder.PatientFirstName = "Ruth";
            reorder.PatientLastName = "Hale";
            reorder.RXCode = "RX5001";
            // The embedded quote tests the doubling: it must appear as two quotes inside its
            // quoted field.
            reorder.TreatmentTitle = "Gauze 4\" pads";
            // Written as Y in the seventh field.
            reorder.ControlledDrug = true;
            reorder.Requestor = "Nurse Kay";

            var result = new CommandResult(provider.InsertReorder(cmd.ToXMLString()));

            Assert.Equal(StatusCodeEnum.Success, result.Status);
            string file = Assert.Single(Directory.GetFiles(folder, "QMReorder_*.csv"));
            // Fields in order: facility ID, facility name, patient ID, patient as last name,
            // comma, first name, RX code, title, controlled flag, an empty field, requestor.
            Assert.Equal("\"FAC1\",\"Maple House\",\"P1\",\"Hale, Ruth\",\"RX5001\",\"Gauze 4\"\" pads\",\"Y\",\"\",\"Nurse Kay\"", File.ReadAllText(file));
        }
    }
}
