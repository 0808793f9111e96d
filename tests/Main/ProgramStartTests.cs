using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Principal;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Main
{
    public class ProgramStartTests
    {
        /// <summary>
        /// The start's sign-in (005 MainForm's login dialog, its password path) in a domain configured by 005's
        /// App.config, over GalsaNex.db made from 009's schema and first data: the first data's nurse signs in to
        /// her facility; a wrong password is refused; the facility administrator signs in with the rights she lacks.
        /// </summary>
        [Fact]
        public void FirstDataUsersSignInToTheirFacility()
        {
            Assert.Equal("False;True Maple House;True,False;Cancel;Password Reset Information,Cannot Save User,0,The email address is invalid,True,True 2031;AM Ada: Lisinopril 10 mg tablet 08:00 MedicationTreatment Held,Refused;"
                + "True Maple House;True;MAR,FACESHEET,RESIDENT_LIST,TAR,ADL,MED_CHECK_CYCLE_FILL", InProgram<Runner>(runner => runner.Run()));
        }

        /// <summary>
        /// The sign-in dialog asked again: a wrong password, Sign in with different account and the next user name: the
        /// password box stands as wide as at first (under Mono it lost width at each round, till it was gone), and keeps the
        /// focus after Enter signed in with a wrong password (Mono's Enter left it on Sign in, so the password typed again was lost).
        /// </summary>
        [Fact]
        public void SignInAgainKeepsThePasswordBox()
        {
            Assert.Equal("Sign in;Invalid email address or password;True;Sign in;True", InProgram<Runner>(runner => runner.SignInAgain()));
        }

        /// <summary>
        /// The facility's contacts reminder (005 ConfigurationMonitors' check) put off three months is not asked again at the
        /// next start, though that start is from another folder (it was asked again: its file was kept in the first folder).
        /// </summary>
        [Fact]
        public void ContactsReminderPutOffStaysOffAfterARestart()
        {
            string before = Environment.CurrentDirectory, asked = "";
            var folders = new[] { 1, 2 }.Select(_ => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cwd-" + Guid.NewGuid().ToString("N"))).FullName).ToList();
            try
            {
                foreach (string folder in folders)
                {
                    Environment.CurrentDirectory = folder;
                    asked += InProgram<Runner>(runner => runner.AskContacts());
                }
            }
            finally
            {
                Environment.CurrentDirectory = before;
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "reminders.xml"));
                folders.ForEach(folder => Directory.Delete(folder, true));
            }
            Assert.Equal("True False ", asked);
        }

        /// <summary>005's App.config, as its build puts it beside the tests.</summary>
        internal static string ProgramConfig
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DortaRex.GalsaNex.exe.config"); }
        }

        /// <summary>
        /// Runs a runner in a domain configured by 005's App.config (as the edit given, if any, changes it), over GalsaNex.db
        /// made from 009's schema and first data in a folder of its own.
        /// </summary>
        internal static string InProgram<TRunner>(Func<TRunner, string> run, Func<string, string> edit = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "GalsaNex.db")))
            using (var cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = File.ReadAllText(Path.Combine(baseDir, "Database", "GalsaNex.sql"))
                    + File.ReadAllText(Path.Combine(baseDir, "Database", "FirstData.sql"));
                cmd.ExecuteNonQuery();
            }
            string config = Path.Combine(dir, "program.config");
            File.WriteAllText(config, (edit ?? (text => text))(File.ReadAllText(ProgramConfig)));
            var setup = new AppDomainSetup { ApplicationBase = baseDir, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("start-test", null, setup);
            domain.SetData("DataDirectory", dir);
            try
            {
                return run((TRunner)domain.CreateInstanceAndUnwrap(typeof(TRunner).Assembly.FullName, typeof(TRunner).FullName));
            }
            finally
            {
                // The domain stays loaded, as in ObjectsDatabase (Mono aborts after unloads).
                Directory.Delete(dir, true);
            }
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// A wrong password, then the nurse's own, as the login dialog signs in (no outside login system,
            /// 20 seconds, local on failure), and the facility the main window then reads; her rights; putting off
            /// the password-reset question (as the sign-in asks it, then twice more: the second updates the first); then the AM med pass of her cart,
            /// as the med pass screen fetches it: its residents she may see, the resident's order in her pick list, the
            /// order itself (as its Info opens it) and the reasons Skip All offers. Then the facility administrator signs
            /// in, with a right the nurse lacks, and the facility's reports (its Reports menu).
            /// </summary>
            public string Run()
            {
                IPrincipal outside = Thread.CurrentPrincipal;
                try
                {
                    bool wrong = UserPrincipal.Login("nurse", "Nurse#2023", null, null, 20, true);
                    bool right = UserPrincipal.Login("nurse", "Nurse#2024", null, null, 20, true);
                    return wrong + ";" + right + " " + (EnvironmentInfo.CurrentOrganization as AssistedLivingCenter)?.Name
                        + ";" + UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ViewMedPass)
                        + "," + UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditUsers)
                        + ";" + PutOffPasswordReset() + ";" + MedPass() + ";" + FacilityAdmin();
                }
                finally
                {
                    // The login would follow the test's thread back out of the test's domain.
                    Thread.CurrentPrincipal = outside;
                }
            }

            /// <summary>
            /// The question the sign-in asks (MainForm.DisplayPasswordResetConfig): Save with an answer but the list's
            /// '-- Select a question --' is refused and stores nothing (it stored the answer with no question and closed);
            /// so is a mistyped e-mail address (Enter, the dialog's Save), with the user's rule and its description (an Application Error, the answer stored); Remind Me Later puts it off a week.
            /// </summary>
            private static string PutOffPasswordReset()
            {
                string asked;
                using (var errors = new ScreenHost(new Form()))
                using (var dialog = new SecurityContactPreferences(UserIdentity.LoggedInUser.ContactGUID))
                {
                    Button Named(string text) => MenuAndGroupScreensTests.Runner.All(dialog).OfType<Button>().Single(b => b.Text == text);
                    asked = HelpAndPersonalJobsTests.Runner.Modal(dialog, dialog.ShowDialog,
                        () => { ScreenHost.Field<TextBox>(dialog, "tbAnswer").Text = "Springfield"; Named("Save").PerformClick(); },
                        () =>
                        {
                            ScreenHost.Field<ComboBox>(dialog, "cbQuestion").SelectedIndex = 1;
                            ScreenHost.Field<TextBox>(dialog, "tbEmail").Text = "nurse at example";
                            // Enter in the E-mail box, as the keyboard saves.
                            ScreenHost.PressReturn(dialog);
                        },
                        () => Named("Remind Me Later").PerformClick());
                    asked += "," + errors.Errors.Count + "," + ScreenHost.Field<User>(dialog, "_user").BrokenRulesCollection;
                }
                asked += "," + (ObjectsDatabase.Scalar("SELECT PasswordResetAnswer IS NULL FROM Users WHERE Username = 'nurse'") == "1")
                    + "," + (new UserPreferenceHelper(UserIdentity.LoggedInUser.ContactGUID).IgnoreResetDate == DateTime.Today.AddDays(7)) + " ";
                UpdateUserPreferenceCommand.SetUserPreference(UserPreferenceHelper.IGNORE_RESET_DATE, "2030-01-01");
                UpdateUserPreferenceCommand.SetUserPreference(UserPreferenceHelper.IGNORE_RESET_DATE, "2031-01-01");
                return asked + new UserPreferenceHelper(UserIdentity.LoggedInUser.ContactGUID).IgnoreResetDate.Year;
            }

            private static string MedPass()
            {
                var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                MedPassTimeSlot slot = alc.GetPassTimeSlots(TimeSlotGroup.MedPass)[0];
                var cart = new Guid("5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02");
                var cartItems = PickList.GetForCart(alc.GetALCGuid(), cart, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, alc.EnableAltMedCart,
                    slot.TodayStartTime, slot.TodayEndTime, PickList.TypeFilter.ONLY_MEDS);
                var patient = alc.GetCartPatientList(cart, PatientList.Filter.Active, slot, cartItems, true)
                    .Single(p => UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ViewMedPass, p));
                PickListItem item = patient.GetPickList(alc.EnableAltMedCart, slot.GUID, slot.TodayStartTime, slot.TodayEndTime, 0).Single();
                return slot.DisplayName + " " + patient.FirstName + ": " + item.Description + " " + item.ScheduledDateTime.ToString("HH:mm")
                    + " " + item.GetTreatment().GetType().Name + " " + string.Join(",", new[] { item }.GetCommonExceptions(alc.GetTreatmentExceptionList()).Select(e => e.ExceptionDescription));
            }

            /// <summary>The contacts check as its timer runs it, the setting still unset; answered "Remind In Three Months".</summary>
            public string AskContacts()
            {
                bool asked = false;
                typeof(DortaRex.GalsaNex.Utilities.ConfigurationMonitors).GetMethod("Check", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .Invoke(null, new object[] { DortaRex.GalsaNex.Utilities.ConfigurationForChecking.Contacts, (Func<bool>)(() => true),
                        (Func<DortaRex.GalsaNex.Utilities.WhenRaiseNextTime>)(() => { asked = true; return DortaRex.GalsaNex.Utilities.WhenRaiseNextTime.InThreeMonths; }) });
                return asked + " ";
            }

            public string SignInAgain()
            {
                using (var login = new DortaRex.GalsaNex.Controls.Forms.AccessLoginDialog())
                {
                    login.Show();
                    var next = ScreenHost.Field<Button>(login, "btnNext");
                    var password = ScreenHost.Field<TextBox>(login, "txtPassword");
                    var error = ScreenHost.Field<Label>(login, "lblErrorText");
                    string Until(Func<bool> done, Func<string> shown)
                    {
                        for (int i = 0; i < 200 && !done(); i++) ScreenHost.Pump(50);
                        ScreenHost.Pump(200);
                        return shown();
                    }
                    ScreenHost.Field<TextBox>(login, "txtUsername").Text = "nurse";
                    next.PerformClick();
                    string steps = Until(() => next.Text == "Sign in", () => next.Text);
                    int width = password.Width;
                    password.Text = "Nurse#2023";
                    // Enter in the password box signs in and leaves the focus there for the password typed again.
                    password.Focus();
                    typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(login, new object[] { Keys.Enter });
                    steps += ";" + Until(() => error.Visible, () => error.Text) + ";" + (login.ActiveControl == password);
                    ScreenHost.Field<Button>(login, "btnDiffUser").PerformClick();
                    Until(() => next.Text == "Next", () => "");
                    ScreenHost.Field<TextBox>(login, "txtUsername").Text = "facilityadmin";
                    next.PerformClick();
                    steps += ";" + Until(() => next.Text == "Sign in", () => next.Text);
                    return steps + ";" + (password.Width == width);
                }
            }

            private static string FacilityAdmin()
            {
                bool signedIn = UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true);
                return signedIn + " " + (EnvironmentInfo.CurrentOrganization as AssistedLivingCenter)?.Name
                    + ";" + UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditUsers)
                    + ";" + string.Join(",", ReportList.Get(true, ReportList.ReportScope.Facility).Select(r => r.Name));
            }
        }
    }
}
