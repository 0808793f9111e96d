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
        /// dropped in the folder is imported, its results file written, and the import shows in GetStatusMessages. After
        /// the scheduler's config refreshes (the first saves the schedule the import changed) a second file is imported too.
        /// </summary>
        [Fact]
        public void ACommandFilesImportShowsInTheServicesStatusMessages()
        {
            string serviceConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalleZa.exe.config");
            string messages = ProgramStartTests.InProgram<Runner>(runner => runner.Run(), text => File.ReadAllText(serviceConfig));
            Assert.Contains("Starting upload of Facility 'Maple House'", messages);
            // The route the pharmacy sends as its code (PO) is stored as the order's route (Oral), through the first data's route code map.
            Assert.EndsWith("Ortiz physicians: 1\nP401 residents: 1\nRX9001 route: Oral\nRX9003 notes: ERROR: Start Date not specified.\nsecond results: 2\nDCs logged: 1", messages);
        }

        /// <summary>A service config left half-written (its save broke off) is recovered from the backup the save kept.</summary>
        [Fact]
        public void AHalfWrittenServiceConfigIsRecoveredFromItsBackup()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N"))).FullName;
            Guid login = Guid.NewGuid();
            File.WriteAllText(Path.Combine(dir, "GalsaNexService.config"), "<Config><TraceLevel>2</TraceLevel><Environment Name=\"PROD\"><Log");
            File.WriteAllText(Path.Combine(dir, "GalsaNexService.config.backup"), "<Config><TraceLevel>2</TraceLevel><Environment Name=\"PROD\"><LoginId>" + login + "</LoginId></Environment></Config>");
            try
            {
                Assert.Equal(login, new JalleZa.Configuration(dir, "PROD", false).LoginUserGuid);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        public class Runner : MarshalByRefObject
        {
            public string Run()
            {
                string folder = Path.Combine(Path.GetTempPath(), "monitor-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                ObjectsDatabase.Exec("UPDATE tblPharmacy SET InterfaceServicePort = @p0, InterfaceConfigXml = REPLACE(InterfaceConfigXml, '/tmp', @p1)",
                    ProviderTestHost.FreePort(), folder + "</MonitorFolder><DelaySeconds>1</DelaySeconds><MonitorFolder>" + folder);
                var service = new JalleZa.InterfaceService();
                MethodInfo start = typeof(JalleZa.InterfaceService).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic);
                start.Invoke(service, new object[] { new[] { "PROD" } });
                try
                {
                    Action<string, string, string> drop = (name, id, orders) =>
                    {
                        File.WriteAllText(Path.Combine(folder, name + ".command"), "<Facility FacilityId='MAPLE'><PatientList><Patient><PatientId>" + id
                            + "</PatientId><FirstName>Iris</FirstName><LastName>Moss</LastName><TreatmentList>" + orders + "</TreatmentList></Patient></PatientList></Facility>");
                        var clock = Stopwatch.StartNew();
                        while (!File.Exists(Path.Combine(folder, name + ".results")) && clock.Elapsed.TotalSeconds < 60) Thread.Sleep(200);
                    };
                    // A PRN order of the pharmacy's, by its RX number and the physician the file names (none, or Lena Ortiz).
                    Func<string, string, string> order = (rx, physician) => "<Treatment><UniqueId>U" + rx + "</UniqueId><RXCode>" + rx + "</RXCode><Title>Order " + rx
                        + "</Title><IsPRN>Y</IsPRN><Route>PO</Route>" + (physician == null ? "" : "<PhysicianFirstName>Lena</PhysicianFirstName><PhysicianLastName>Ortiz</PhysicianLastName>") + "</Treatment>";
                    drop("maple", "P400", order("RX9001", null));
                    var message = new XmlDocument();
                    message.LoadXml("<GetStatusMessages TypeName='" + typeof(GetStatusMessagesCommand).FullName + "' />");
                    string messages = string.Join("\n", service.HandleGetStatusMessages(new GetStatusMessagesCommand(message.DocumentElement)).LogEntries.Select(e => e.Message));
                    // The monitor timer's two next config refreshes, as its ticks run them.
                    object sched = typeof(JalleZa.InterfaceService).GetField("_sched", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
                    for (int i = 0; i < 2; i++)
                        sched.GetType().GetMethod("RefreshConfigurationFromServer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sched, new object[] { 0, 15 });
                    // An order whose start date the file leaves empty is flagged as one that names none (its results file says so once).
                    drop("second", "P401", order("RX9003", null).Replace("<IsPRN>", "<StartDate></StartDate><IsPRN>"));
                    // A new physician named on the unchanged order and on a new one of the same file is added once.
                    drop("third", "P400", order("RX9001", "Ortiz") + order("RX9002", "Ortiz"));
                    // RX9001 left out of the next file is discontinued, and the import's log counts it once.
                    drop("fourth", "P400", order("RX9002", "Ortiz"));
                    return messages + "\nOrtiz physicians: " + ObjectsDatabase.Scalar("SELECT count(*) FROM Physician WHERE LastName = 'Ortiz'")
                        + "\nP401 residents: " + ObjectsDatabase.Scalar("SELECT count(*) FROM tblPatient WHERE PharmacyPatientCode = 'P401'")
                        + "\nRX9001 route: " + ObjectsDatabase.Scalar("SELECT RouteCode FROM tblTreatment WHERE PharmacyRXCode = 'RX9001'")
                        + "\nRX9003 notes: " + ObjectsDatabase.Scalar("SELECT ImportNotes FROM tblTreatment WHERE PharmacyRXCode = 'RX9003'")
                        + "\nsecond results: " + File.ReadAllText(Path.Combine(folder, "second.results")).Split(new[] { "Start Date not specified." }, StringSplitOptions.None).Length
                        + "\nDCs logged: " + ObjectsDatabase.Scalar("SELECT DCOrderCount FROM tblImportLog ORDER BY ImportStartDate DESC LIMIT 1");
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
