using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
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
            // Grouped by patient, the reorders are not combined into one '-ALL-' batch: each patient's batch is a document.
            Assert.False(provider.SupportsCombiningFor(UploadGroup.Reorders));
            var result = new CommandResult(provider.InsertReorder(cmd.ToXMLString()));

            Assert.Equal(StatusCodeEnum.Success, result.Status);
            string document = File.ReadAllText(Path.Combine(folder, "FAC1_RX100.pdf"));
            Assert.Contains("Maple House", document);
            Assert.Contains("ReorderList: 2 row(s)", document);
            // A patient's batch whose only reorder had no RX number (010's ReorderProcessor leaves it out) holds no reorder:
            // it answers Success, its reorder stays requested (not marked sent), and it writes no document.
            result = new CommandResult(provider.InsertReorder(new InsertReorderCommand().ToXMLString()));
            Assert.Equal(StatusCodeEnum.Success, result.Status);
            Assert.Equal(new[] { "FAC1_RX100.pdf" }, Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName));
            Directory.Delete(folder, true);

            // The interface service runs without a display: the report is rendered there too (a program run
            // without DISPLAY, as mono-service runs the service, renders the reorder report).
            string bin = AppDomain.CurrentDomain.BaseDirectory, program = Path.Combine(Path.GetTempPath(), "docutrack-" + Guid.NewGuid().ToString("N") + ".exe");
            CompilerResults compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(new[] { Path.Combine(bin, "GalsaNex.Pharmacy.DataInterface.dll"), "System.dll" }) { GenerateExecutable = true, OutputAssembly = program },
                "class Render { static void Main() { new GalsaNex.Pharmacy.DataInterface.Reports.ReportWriter().GenerateReport(" +
                "new System.Collections.Generic.Dictionary<string, object>(), \"PDF\", \"Reorders\", \"Maple House\", \"Reorder Request\"); System.Console.Write(\"rendered\"); } }");
            Assert.Empty(compiled.Errors);
            var start = new ProcessStartInfo("mono", "\"" + program + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables.Remove("DISPLAY");
            start.EnvironmentVariables["MONO_PATH"] = bin;
            try
            {
                using (Process render = Process.Start(start))
                {
                    string error = render.StandardError.ReadToEndAsync().Result;
                    string output = render.StandardOutput.ReadToEnd();
                    render.WaitForExit();
                    Assert.True(output == "rendered", output + error);
                }
            }
            finally
            {
                File.Delete(program);
            }
        }
    }
}
