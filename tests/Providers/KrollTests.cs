/*
 * Three tests cover the Kroll provider. The first runs through ObjectsDatabase.Run: it builds the
 * Kroll tables in a SQLite file, loads the provider against that file and starts the monitor. It
 * then writes a resident and a prescription, waits until a command carrying a treatment has
 * arrived and the gatherer thread is asleep, and checks the patient and order. The other two tests
 * drive the provider's configuration panel. One checks that the panel's database check changes a
 * label on the panel's own thread. The other checks that validating with an empty port box keeps
 * the port and still stores the log setting.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataProvider.Kroll;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The Kroll provider (024), loaded as a plug-in in a domain configured as the interface service
    /// (it checks that the GalsaNex server answers before it reads), picks up a resident and a
    /// prescription written into the Kroll database (a SQLite copy of its tables) from its change queue.
    /// </summary>
    public class KrollTests
    {
        /// <summary>
        /// This is schema only, shared by the prescription test and the panel test. The rows are
        /// inserted separately.
        /// </summary>
        private const string KrollTables =
            "CREATE TABLE NH (ID INT PRIMARY KEY, Name VARCHAR(50), Store VARCHAR(20));" +
            "CREATE TABLE Doc (ID INT PRIMARY KEY, LastName VARCHAR(30), FirstName VARCHAR(30), License1 VARCHAR(20));" +
            "CREATE TABLE Usr (ID INT PRIMARY KEY, LastName VARCHAR(30), FirstName VARCHAR(30));" +
            "CREATE TABLE Pat (ID INT PRIMARY KEY, NHID INT, LastName VARCHAR(30), FirstName VARCHAR(30), BirthDate DATETIME, Sex VARCHAR(1), SSN VARCHAR(11), " +
            "MedicalRecordNo VARCHAR(20), NHWardID VARCHAR(10), NursingStationId VARCHAR(10), Room VARCHAR(10), AdmDate DATETIME, DischargeDt DATETIME, DocID INT, " +
            "Diet VARCHAR(50), Allergies VARCHAR(200), Diagnosis VARCHAR(200));" +
            "CREATE TABLE Drug (DIN VARCHAR(11) PRIMARY KEY, BrandName VARCHAR(50), GenericName VARCHAR(50), Form VARCHAR(20), Strength VARCHAR(20), " +
            "Description VARCHAR(100), EquivTo VARCHAR(50), Route VARCHAR(30), IsControlled BIT);" +
            "CREATE TABLE Rx (ID INT PRIMARY KEY, OrigRxNum INT, PatID INT, DIN VARCHAR(11), DocID INT, EditedByID INT, FillDate DATETIME, FirstFillDate DATETIME, " +
            "LastFillDate DATETIME, StopDate DATETIME, InActive BIT, InactivatedOn DATETIME, SIG VARCHAR(200), IsPRN BIT, TreatmentType VARCHAR(20));" +
            "CREATE TABLE RxPassTime (RxID INT, PassTime VARCHAR(10), UnitDose VARCHAR(10));" +
            "CREATE TABLE Sig (Code VARCHAR(10), Expansion VARCHAR(100));";

        [Fact]
        public void QueuedPrescriptionYieldsPatientAndOrder()
        {
            // The body is passed as a static delegate to Objects.ObjectsDatabase.Run, which the
            // class summary ties to a domain configured as the interface service.
            Objects.ObjectsDatabase.Run(ReadQueuedPrescription);
        }

        private static void ReadQueuedPrescription()
        {
            // A new GUID in the name gives each run its own database file.
            string file = Path.Combine(Path.GetTempPath(), "kroll-" + Guid.NewGuid().ToString("N") + ".db");
            // The first batch writes only the lookup rows: facility 7, doctor 1 and the sig codes
            // T1 and BID.
            Execute(file, KrollTables +
                "INSERT INTO NH VALUES (7, 'Maple House', 'Main');" +
                "INSERT INTO Doc VALUES (1, 'Grey', 'Tom', 'L123');" +
                "INSERT INTO Sig VALUES ('T1', 'Take 1 tablet'), ('BID', 'twice daily');");
            var provider = ProviderTestHost.Load<KrollDataProvider>("GalsaNex.Pharmacy.DataProvider.Kroll", "KrollDataProvider");
            // DatabaseServer takes the SQLite file path. MinAgeMinutes 0 lets rows be read as soon
            // as they are written, and a one-second pause keeps the scans frequent. Facility 7
            // matches the NH row and the resident's NHID.
            provider.DatabaseServer = file;
            provider.MinAgeMinutes = 0;
            provider.PauseSecondsBetweenChecks = 1;
            provider.ActiveFacilityIDs = new[] { "7" };
            var commands = new List<UpdatePatientCommand>();
            // The handler can run on the provider's gatherer thread, so additions to the list are
            // made under a lock on it.
            provider.UpdateData += (sender, type, xml) =>
            {
                var command = (UpdatePatientCommand)UpdateDataCommand.LoadCommandData(xml);
                lock (commands)
                    commands.Add(command);
                CommandResult result = command.CreateResults();
                result.SetStatus(StatusCodeEnum.Success);
                return result.ToXMLString();
            };
            // This runs before the Pat, Drug, Rx and RxPassTime rows are written, which the test
            // then expects the provider to pick up from its change queue.
            provider.Server.VerifyApplyQmQueue();
            // The allergies Penicillin|Latex are expected back as Penicillin, Latex. The pass
            // times 08:00 and 20:00 are expected as schedules at hours 8 and 20, and the SIG T1
            // BID as its expansions joined.
            Execute(file,
                "INSERT INTO Pat VALUES (70, 7, 'Ng', 'Al', '1941-02-03', 'M', '', 'MR70', 'W', 'ST1', '12', '2023-05-01', NULL, 1, 'Regular', 'Penicillin|Latex', NULL);" +
                "INSERT INTO Drug VALUES ('02240001', 'Atorvo', 'Atorvastatin', 'TAB', '20MG', NULL, NULL, 'Oral', 0);" +
                "INSERT INTO Rx VALUES (5001, 5001, 70, '02240001', 1, NULL, '2024-01-02', NULL, NULL, NULL, 0, NULL, 'T1 BID', 0, NULL);" +
                "INSERT INTO RxPassTime VALUES (5001, '08:00', '1'), (5001, '20:00', '1');");

            provider.StartMonitor();
            // Stopped (aborted) as it wrote the order's transaction, the gatherer left the log's file held, and what the
            // programs of this run logged in the same minute was lost: it is stopped asleep, its work done.
            var gatherer = (Thread)typeof(KrollDataProvider).GetField("_dataGatherer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(provider);
            try
            {
                // The loop waits at most 300 × 100 ms, or 30 seconds, until a command with a
                // treatment exists and the gatherer is in WaitSleepJoin. ThreadState is a flags
                // value, so it is tested bitwise.
                for (int i = 0; i < 300 && (commands.Count(c => c.Patient.Treatments.Count > 0) == 0 || (gatherer.ThreadState & ThreadState.WaitSleepJoin) == 0); i++)
                    Thread.Sleep(100);
            }
            finally
            {
                // The monitor is stopped in finally, so it stops even if the wait throws.
                provider.StopMonitor();
            }

            // A command without treatments can come before the one with the order, so the first
            // command carrying a treatment is picked. The facility and allergies are read from the
            // first command.
            PatientData patient = commands.First(c => c.Patient.Treatments.Count > 0).Patient;
            Assert.Equal("7", commands[0].FacilityId);
            Assert.Equal("Ng", patient.LastName);
            Assert.Equal("MR70", patient.MedicalRecordNo);
            Assert.Equal("Penicillin, Latex", commands[0].Patient.Allergies);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("5001", order.RXCode);
            // The title is expected as generic name, brand in parentheses, strength and form; Trim
            // ignores surrounding spaces.
            Assert.Equal("Atorvastatin (Atorvo) 20MG TAB", order.Title.Trim());
            Assert.Equal("Take 1 tablet twice daily", order.Instructions.Trim());
            Assert.Equal(new[] { 8, 20 }, order.Schedules.Select(s => s.TimeOfDay.Hour).ToArray());
            File.Delete(file);
        }

        /// <summary>
        /// The settings panel opens its utilities once the Kroll database answers, on its window's
        /// thread, also when the check would end before the panel shows.
        /// </summary>
        [Fact]
        public void SettingsPanelOpensItsUtilitiesOnItsWindowsThread()
        {
            var provider = ProviderTestHost.Load<KrollDataProvider>("GalsaNex.Pharmacy.DataProvider.Kroll", "KrollDataProvider");
            // The file holds only the tables, so the database answers the panel's check.
            provider.DatabaseServer = ProviderTestHost.SQLiteDatabase("kroll", KrollTables);
            var panel = provider.ConfigurationPanel;
            Thread changedOn = null;
            // The handler records the thread on which the label's ForeColor changes, and that
            // change is the sign that the check's result was applied.
            Controls.ScreenHost.Field<Label>(panel, "lblRefreshData").ForeColorChanged += (s, e) => changedOn = Thread.CurrentThread;
            // Waiting two seconds before showing the panel lets the check finish before the panel
            // is on screen, which is the case the summary names.
            Thread.Sleep(2000);
            // ScreenHost shows the panel. Pump processes window messages on this thread for 50 ms,
            // at most 100 times, which is 5 seconds.
            using (new Controls.ScreenHost(panel))
                for (int i = 0; i < 100 && changedOn == null; i++)
                    Controls.ScreenHost.Pump(50);
            // The change must have happened on the test's own thread, the one that owns the
            // panel's window.
            Assert.Same(Thread.CurrentThread, changedOn);
        }

        /// <summary>
        /// The settings panel left with its port box emptied keeps the port and stores the other fields (leaving it threw).
        /// </summary>
        [Fact]
        public void SettingsPanelLeftWithNoPortKeepsItAndStoresTheRest()
        {
            var provider = ProviderTestHost.Load<KrollDataProvider>("GalsaNex.Pharmacy.DataProvider.Kroll", "KrollDataProvider");
            var panel = provider.ConfigurationPanel;
            // The port is kept before its box is emptied, for comparison after validation.
            int port = provider.ListenPortNumber;
            Controls.ScreenHost.Field<TextBox>(panel, "txtLocalPort").Text = "";
            // The checkbox is flipped away from the stored value, so a stored change is visible
            // afterwards.
            Controls.ScreenHost.Field<CheckBox>(panel, "chkLogHL7").Checked = !provider.LogMessages;
            // The private txtData_Validating handler is invoked directly with a fresh
            // CancelEventArgs, as leaving the field would raise it.
            typeof(ConfigurationPanel).GetMethod("txtData_Validating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(panel, new object[] { panel, new System.ComponentModel.CancelEventArgs() });
            // Both checks are folded into one string: the port is unchanged, and LogMessages
            // equals the checkbox state, which gives True.
            Assert.Equal(port + " True", provider.ListenPortNumber + " " + (provider.LogMessages == Controls.ScreenHost.Field<CheckBox>(panel, "chkLogHL7").Checked));
        }

        /// <summary>
        /// Each batch opens its own connection to the file, and the first call creates the file.
        /// ExecuteNonQuery runs the semicolon-separated statements in order.
        /// </summary>
        private static void Execute(string file, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
