using System;
using System.IO;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The DocuTrack provider (011), loaded as a plug-in, turns a batch of reorders into one reorder report document,
    /// named by its source ID, in its output folder (its test setting: nothing goes to the DocuTrack server then).
    /// </summary>
    public class DocuTrackTests
    {
        [Fact]
        public void ReorderBatchBecomesOneDocument()
        {
            string folder = Path.Combine(Path.GetTempPath(), "docutrack-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var provider = ProviderTestHost.Load<IUploadDataProvider>("GalsaNex.Pharmacy.DataProvider.DocuTrack", "DocuTrackReorderProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.DocuTrack.DocuTrackReorderProvider'><OutputFileFolder>" + folder +
                "</OutputFileFolder><CombineMessages>Y</CombineMessages><GroupByPatient>Y</GroupByPatient><AlwaysUseRxForUniqueId>Y</AlwaysUseRxForUniqueId>" +
                "<IncludeFacilityIdWithSourceId>Y</IncludeFacilityIdWithSourceId></Provider></DataProviderList>");
            var cmd = new InsertReorderCommand();
            foreach (string rx in new[] { "RX100", "RX101" })
            {
                ReorderData reorder = cmd.AddReorder();
                reorder.ID = Guid.NewGuid().ToString();
                reorder.FacilityId = "FAC1";
                reorder.FacilityName = "Maple House";
                reorder.PatientId = "P1";
                reorder.RXCode = rx;
            }

            Assert.True(provider.SupportsBatchesFor(UploadMethods.Reorder));
            Assert.Equal(BatchGrouping.Patient, provider.BatchGroupBy);
            var result = new CommandResult(provider.InsertReorder(cmd.ToXMLString()));

            Assert.Equal(StatusCodeEnum.Success, result.Status);
            string document = File.ReadAllText(Path.Combine(folder, "FAC1_RX100.pdf"));
            Assert.Contains("Maple House", document);
            Assert.Contains("ReorderList: 2 row(s)", document);
            Directory.Delete(folder, true);
        }
    }
}
