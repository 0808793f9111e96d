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
            var provider = Load("<DelaySeconds>0</DelaySeconds><UseSimpleModeProcessing>N</UseSimpleModeProcessing>", out string folder);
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
            RunUntilAnswered(provider, Path.Combine(folder, "fac4.results"));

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

        /// <summary>
        /// In the provider's own (simple) mode its queue answers each file; a file cut short, which the queue cannot
        /// take, is answered with its error once, as in the service's mode, not read again at every scan.
        /// </summary>
        [Fact]
        public void AFileCutShortIsAnsweredInSimpleMode()
        {
            var provider = Load("<DelaySeconds>1</DelaySeconds>", out string folder);
            string command = Path.Combine(folder, "fac1.command"), resultFile = Path.Combine(folder, "fac1.results");
            File.WriteAllText(command, "<Facility FacilityId='FAC1'><PatientList><Patient><PatientId>P300</PatientId><FirstName>Ru");
            File.SetLastWriteTimeUtc(command, DateTime.UtcNow.AddMinutes(-1));
            RunUntilAnswered(provider, resultFile);

            Assert.True(File.Exists(resultFile), "no results file");
            Assert.Equal(StatusCodeEnum.CriticalAppErrors, new CommandResult(File.ReadAllText(resultFile)).Status);
        }

        /// <summary>The provider as a plug-in, watching a folder of its own with the given settings.</summary>
        private static IEventMonitorDataProvider Load(string settings, out string folder)
        {
            folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "filemonitor-" + Guid.NewGuid().ToString("N"))).FullName;
            return ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.FileMonitor", "FileMonitorDataProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.FileMonitor.FileMonitorDataProvider'><MonitorFolder>" + folder +
                "</MonitorFolder>" + settings + "</Provider></DataProviderList>");
        }

        /// <summary>Runs the monitor until the results file is written (30 seconds at most).</summary>
        private static void RunUntilAnswered(IEventMonitorDataProvider provider, string resultFile)
        {
            provider.StartMonitor();
            var clock = Stopwatch.StartNew();
            while (!File.Exists(resultFile) && clock.Elapsed.TotalSeconds < 30) Thread.Sleep(200);
            Thread.Sleep(200);
            provider.StopMonitor();
        }
    }
}
