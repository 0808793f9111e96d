using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The File Monitor provider (012), loaded as a plug-in, picks up a facility command file from
    /// its folder, hands it to the service and writes the service's answer beside it.
    /// </summary>
    public class FileMonitorTests
    {
        [Fact]
        public void CommandFileIsHandedOnAndAnswered()
        {
            string folder = Path.Combine(Path.GetTempPath(), "filemonitor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.FileMonitor", "FileMonitorDataProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.FileMonitor.FileMonitorDataProvider'><MonitorFolder>" + folder +
                "</MonitorFolder><DelaySeconds>0</DelaySeconds><UseSimpleModeProcessing>N</UseSimpleModeProcessing></Provider></DataProviderList>");
            File.WriteAllText(Path.Combine(folder, "fac1.command"),
                "<Facility FacilityId='FAC1'><PatientList><Patient><PatientId>P300</PatientId><FirstName>Ruth</FirstName><LastName>Hale</LastName>" +
                "<TreatmentList><Treatment><Title>Warfarin 2mg</Title><RXCode>RX3001</RXCode></Treatment></TreatmentList></Patient></PatientList></Facility>");
            // The pharmacy's later files of the same facility, written at one time (as a copy or unzip that keeps their
            // times leaves them), each one changing the order's instructions again.
            for (int i = 2; i <= 4; i++)
                File.WriteAllText(Path.Combine(folder, "fac" + i + ".command"), File.ReadAllText(Path.Combine(folder, "fac1.command"))
                    .Replace("</Title>", "</Title><Instructions>Change " + i + "</Instructions>"));
            DateTime written = DateTime.UtcNow.AddMinutes(-1);
            foreach (string file in Directory.GetFiles(folder))
                File.SetLastWriteTimeUtc(file, written);
            var commands = new System.Collections.Generic.List<UpdateFacilityCommand>();
            UpdateFacilityCommand received = null;
            provider.UpdateData += (sender, type, xml) =>
            {
                commands.Add((UpdateFacilityCommand)UpdateDataCommand.LoadCommandData(xml));
                CommandResult result = commands[commands.Count - 1].CreateResults();
                result.SetStatus(StatusCodeEnum.Success);
                return result.ToXMLString();
            };

            string resultFile = Path.Combine(folder, "fac1.results");
            provider.StartMonitor();
            var clock = Stopwatch.StartNew();
            while (!File.Exists(Path.Combine(folder, "fac4.results")) && clock.Elapsed.TotalSeconds < 30) Thread.Sleep(200);
            Thread.Sleep(200);
            provider.StopMonitor();

            // They are handed on in the order of their names, so the last change is the one that stands.
            Assert.Equal("fac1.command,fac2.command,fac3.command,fac4.command", string.Join(",", commands.Select(c => c.Tag.Replace("File: ", ""))));
            received = commands[0];
            Assert.NotNull(received);
            Assert.Equal("FAC1", received.FacilityId);
            Assert.Equal("File: fac1.command", received.Tag);
            PatientData patient = Assert.Single(received.Facility.PatientList);
            Assert.Equal("P300", patient.PatientID);
            Assert.Equal("RX3001", Assert.Single(patient.Treatments).RXCode);
            Assert.Equal(StatusCodeEnum.Success, new CommandResult(File.ReadAllText(resultFile)).Status);
        }
    }
}
