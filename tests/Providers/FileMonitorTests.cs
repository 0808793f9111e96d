using System;
using System.Diagnostics;
using System.IO;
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
            UpdateFacilityCommand received = null;
            provider.UpdateData += (sender, type, xml) =>
            {
                received = (UpdateFacilityCommand)UpdateDataCommand.LoadCommandData(xml);
                CommandResult result = received.CreateResults();
                result.SetStatus(StatusCodeEnum.Success);
                return result.ToXMLString();
            };

            string resultFile = Path.Combine(folder, "fac1.results");
            provider.StartMonitor();
            var clock = Stopwatch.StartNew();
            while (!File.Exists(resultFile) && clock.Elapsed.TotalSeconds < 30) Thread.Sleep(200);
            Thread.Sleep(200);
            provider.StopMonitor();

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
