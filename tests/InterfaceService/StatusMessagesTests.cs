using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using GalsaNex.Tests.Providers;
using Xunit;

namespace GalsaNex.Tests.InterfaceService
{
    public class StatusMessagesTests
    {
        /// <summary>
        /// The interface service started as mono-service starts it (OnStart, PROD, 037's App.config and GalsaNexService.config)
        /// over the first data, the pharmacy's port and its file monitor's folder moved to this test's own: a command file
        /// dropped in the folder is imported, its results file written, and the import shows in GetStatusMessages.
        /// </summary>
        [Fact]
        public void ACommandFilesImportShowsInTheServicesStatusMessages()
        {
            string serviceConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalleZa.exe.config");
            Assert.Contains("Starting upload of Facility 'Maple House'", ProgramStartTests.InProgram<Runner>(runner => runner.Run(),
                text => File.ReadAllText(serviceConfig)));
        }

        public class Runner : MarshalByRefObject
        {
            public string Run()
            {
                string folder = Path.Combine(Path.GetTempPath(), "monitor-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                ObjectsDatabase.Exec("UPDATE tblPharmacy SET InterfaceServicePort = @p0, InterfaceConfigXml = REPLACE(InterfaceConfigXml, '/tmp', @p1)",
                    ProviderTestHost.FreePort(), folder + "</MonitorFolder><DelaySeconds>0</DelaySeconds><MonitorFolder>" + folder);
                var service = new JalleZa.InterfaceService();
                MethodInfo start = typeof(JalleZa.InterfaceService).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic);
                start.Invoke(service, new object[] { new[] { "PROD" } });
                try
                {
                    File.WriteAllText(Path.Combine(folder, "maple.command"), "<Facility FacilityId='MAPLE'><PatientList><Patient><PatientId>P400</PatientId>"
                        + "<FirstName>Iris</FirstName><LastName>Moss</LastName></Patient></PatientList></Facility>");
                    var clock = Stopwatch.StartNew();
                    while (!File.Exists(Path.Combine(folder, "maple.results")) && clock.Elapsed.TotalSeconds < 60) Thread.Sleep(200);
                    var message = new XmlDocument();
                    message.LoadXml("<GetStatusMessages TypeName='" + typeof(GetStatusMessagesCommand).FullName + "' />");
                    return string.Join("\n", service.HandleGetStatusMessages(new GetStatusMessagesCommand(message.DocumentElement)).LogEntries.Select(e => e.Message));
                }
                finally
                {
                    typeof(JalleZa.InterfaceService).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, null);
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
