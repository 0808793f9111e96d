using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Messaging;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005's main window and its screens, shown under the test run's X server on the first data.
    /// </summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// The main window as its Load makes it once the nurse has signed in and put off her password-reset
        /// question (Login: her facility, then InitializeApplication, which starts the reports menu's fill), shown.
        /// </summary>
        private static ScreenHost Start()
        {
            ScreenHost.SignIn("nurse", "Nurse#2024");
            UpdateUserPreferenceCommand.SetUserPreference(UserPreferenceHelper.IGNORE_RESET_DATE, DateTime.Today.AddDays(7).ToString("yyyy-MM-dd"));
            Assert.True(UserPrincipal.Login("nurse", "Nurse#2024", null, null, 20, true));
            var main = new MainForm(new[] { "nosplash" });
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "MainForm_Load");
            main.Load += (s, e) =>
            {
                MainForm.CurrentInstance = main;
                main.InitAlc((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization);
                typeof(MainForm).GetMethod("InitializeApplication", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(main, new object[] { true, false, false, false });
            };
            // Closed, it stops the monitors the start began, as a log-off does (and the notifications' one,
            // which the program leaves to its end).
            main.Disposed += (s, e) =>
            {
                NotificationMonitor.Stop();
                ReminderMonitor.Stop();
                MessagingMonitor.Stop();
                UserActivityLogger.Stop();
                OrganizationTaskMonitor.Instance.StopMonitoring();
            };
            return new ScreenHost(main);
        }

        /// <summary>
        /// Runs the test on a thread of its own (the main window's constructor names its thread, which a thread
        /// allows once) with the started main window and the trace written since the start; a window that does
        /// not come back within a minute fails it.
        /// </summary>
        internal static void Run(Action<ScreenHost, StringWriter> test)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var trace = new StringWriter();
                    Trace.Listeners.Add(new TextWriterTraceListener(trace));
                    using (ScreenHost screen = Start())
                        test(screen, trace);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // The longest test (the PRN pass) takes some 45 s alone, and over a minute on a loaded machine.
            if (!thread.Join(TimeSpan.FromMinutes(2))) throw new TimeoutException("The main window did not come back.");
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>Pumps the window's messages until the reports menu is filled (its worker hands the fill to this thread).</summary>
        internal static void ReportsLoaded(ScreenHost screen)
        {
            var loading = ScreenHost.Field<System.Threading.Tasks.Task>(screen.Window, "_reportLoadingTask");
            while (!loading.IsCompleted) ScreenHost.Pump(50);
        }

        /// <summary>
        /// Quick Print 911 Reports is turned on when the reports menu is filled, which its worker hands to the
        /// window's thread (its trace says which thread filled it). Mono ran the fill on the worker at once while
        /// the window was made, before the start turned the item off, and nothing turned it on again.
        /// </summary>
        [Fact]
        public void QuickPrint911IsOnOnceTheReportsAreIn()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ReportsLoaded(screen);
                ScreenHost.Pump(300);
                Trace.Flush();
                Assert.Empty(screen.Errors);
                Assert.Contains("[" + Thread.CurrentThread.ManagedThreadId + "] Warning: Finished filling reports menu.", trace.ToString());
                Assert.True(ScreenHost.Field<RadMenuItem>(screen.Window, "mnuQuickPrint911").Enabled);
            }));
        }

        /// <summary>
        /// Manage Residents (ShowPatientManagement) opens on the first data's resident: her profile binds its
        /// code-status and PPE lists (LINQ queries, which Mono's BindingSource could not take), and the resident
        /// list, which its owner draws, paints and rests (Mono repainted it without end when its drawing set the
        /// cells' colours). New Resident, greyed for the nurse, draws its text grey (the stand-in drew it in a shade of the
        /// white behind it, near black, as if on).
        /// </summary>
        [Fact]
        public void ManageResidentsOpensOnTheResident()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ((MainForm)screen.Window).ShowPatientManagement();
                PatientControl residents = Residents(screen);
                var list = ScreenHost.Field<PatientsControl>(residents, "patientsControl");
                list.SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                var profile = ScreenHost.Field<PatientProfile>(residents, "patientProfile");
                Assert.Equal("Ada", profile.Patient.FirstName);
                Assert.Equal("-- Not Specified --", ScreenHost.Field<ComboBox>(profile, "cboCodeStatus").Text);
                var add = ScreenHost.Field<RadButton>(residents, "NewPatientButtion");
                var shades = ScreenHost.Shades(add);
                Assert.Equal("False 0 True", add.Enabled + " " + shades.Count(b => b < 0.5f) + " " + (shades.Count(b => b < 0.9f) > 10));

                int paints = 0;
                ScreenHost.Field<ListView>(list, "lvPatients").DrawSubItem += (s, e) => paints++;
                ScreenHost.Pump(500);
                Assert.Equal(0, paints);
            }));
        }

        /// <summary>
        /// Med Destruction (the control ShowMedDestruction shows for the witness who signed in) opens with the
        /// facility's resident (its designer sorted a list that Mono refuses to sort). The nurse holds every right
        /// here: the first data has no one who records dispositions.
        /// </summary>
        [Fact]
        public void MedDestructionOpens()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = '" + new string('A', 90) + "' WHERE Role = 'NURSE'");
                Assert.True(UserPrincipal.Login("nurse", "Nurse#2024", null, null, 20, true));
                var control = new MedDestructionControl(UserIdentity.LoggedInUser, new PatientsControl.SortOrderHolder());
                using (var destruction = new ScreenHost(control))
                {
                    var list = ScreenHost.Field<PatientsControl>(control, "patientsControl");
                    do ScreenHost.Pump(100); while (list.IsLoading);
                    Assert.Empty(destruction.Errors);
                    Assert.Equal(1, list.PatientsCount);
                }
            }));
        }

        /// <summary>
        /// Ada's 8:00 dose in her med pass (ShowMedPass, as Pass Meds > AM shows it), picked, and Next: its confirmation
        /// lists it in full (the results' list is the last row of a table, to which .NET gives the spare height; Mono
        /// left it the 20 pixels its style sized, under the dose's row).
        /// </summary>
        [Fact]
        public void MedPassConfirmsThePickedDose()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var medPass = OpenMedPass(screen);
                PickTheDoseAndNext(medPass);
                var items = ScreenHost.Field<FlowLayoutPanel>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "flpContainerForResultItems");
                Assert.True(items.Controls[0].Bottom <= items.ClientSize.Height, items.Bounds + " " + items.Controls[0].Bounds);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The resident search box takes the click (its results panel lay over its text until laid out), lists the menu's
        /// matches in its drop-down and leaves the keys to the box (Mono's
        /// drop-down, once shown, took the keyboard: what the user typed next went to the list).
        /// </summary>
        [Fact]
        public void SearchBoxListsMatchesAndKeepsTheKeys()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ReportsLoaded(screen);
                ScreenHost.Pump(300);
                var box = ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.SearchDropDownTextBox>(screen.Window, "txtSearchBox");
                // The results panel lies in the drop-down, not over the box's text, where it took the clicks.
                Assert.False(box.Controls.Contains(ScreenHost.Field<Panel>(box, "pnlDropDown")));
                box.Focus();
                box.Text = "Manage R";
                box.RaiseTextChangedEvent();
                ScreenHost.Pump(1500);
                Assert.Equal("Manage Residents", ScreenHost.Field<RadListView>(box, "lstItems").Items[0].Text);
                Assert.Null(typeof(Application).GetProperty("KeyboardCapture", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// With a build tag set (the config's BuildLabel), the user and cart line refreshed while no user is signed in shows
        /// the environment line with no user (it failed on the missing user's name).
        /// </summary>
        [Fact]
        public void BuildTagLineShowsWithNoUserSignedIn()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                typeof(EnvironmentInfo).GetField("_appBuildLabel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "BETA");
                DortaRex.GalsaNex.Core.ApplicationContext.User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(""), new string[0]);
                typeof(MainForm).GetMethod("PrepareUserAndCartInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen.Window, null);
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                Assert.Contains("; User: ; Roles: ", ScreenHost.Field<Control>(screen.Window, "lblSupportPhone").Text);
            }));
        }

        /// <summary>
        /// Log Off of the pharmacy's administrator, switched to a facility kept on a server group of its own (a second database,
        /// where her role holds Record Shift Change), gives her the rights her roles hold there (they were read from the
        /// previous facility's database).
        /// </summary>
        [Fact]
        public void SwitchFacilityTakesTheRightsOfTheNewFacilitysDatabase()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                global::GalsaNex.Tests.PharmacyAdmin.FacilitiesTests.AddNorthServerGroup(
                    "UPDATE Role SET PermissionsMask = substr(PermissionsMask, 1, 21) || 'A' || substr(PermissionsMask, 23) WHERE Role = 'PHARMADMIN'");
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET ServerInstanceName = 'North'");
                Assert.True(UserPrincipal.Login("pharmacyadmin", "Admin#2024", null, null, 20, true));
                UpdateUserPreferenceCommand.SetUserPreference(UserPreferenceHelper.IGNORE_RESET_DATE, DateTime.Today.AddDays(7).ToString("yyyy-MM-dd"));
                Assert.False(UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordShiftChange));
                ScreenHost.Answer<SelectLoginFacilityDialog>(dialog => ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick());
                ScreenHost.Answer<SecurityContactPreferences>(dialog => dialog.Close());
                typeof(MainForm).GetMethod("mnuLogOff_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen.Window, new object[] { null, EventArgs.Empty });
                Assert.True(UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordShiftChange));
            }));
        }
    }
}
