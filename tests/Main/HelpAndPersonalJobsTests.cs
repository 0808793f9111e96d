using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Messaging;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Themes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;
using DortaRex.GalsaNex.UserControls;
using DortaRex.GalsaNex.Utilities;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;
using static GalsaNex.Tests.Main.MenuAndGroupScreensTests.Runner;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005's Help menu, Log Off, its own Admin items (Computer Options, Select Cart, User Preferences, Change Password,
    /// Change PIN), Utilities and Messages, each through the screen or command its menu item opens, on the first data.
    /// </summary>
    public class HelpAndPersonalJobsTests
    {
        static string Run(Func<Runner, string> job) => ProgramStartTests.InProgram(job);

        [Fact]
        public void HelpAndContactUsHandTheApplicationServersPagesToTheSystem()
        {
            Assert.Equal("http://127.0.0.1:8086/GalsaNex/Help.htm;http://127.0.0.1:8086/GalsaNex/Contact.htm", Run(r => r.HelpPages()));
        }

        [Fact]
        public void UploadFilesPutsTheFileInTheOrganizationsUploadFolder()
        {
            Assert.StartsWith("a log line;True;", Run(r => r.UploadFile()));
        }

        [Fact]
        public void UploadFilesTakesTheSameFileAgain()
        {
            Assert.Equal("second version", Run(r => r.UploadAgain()));
        }

        [Fact]
        public void TestConnectionReachesTheDatabase()
        {
            Assert.Equal("Server: local database;True;True", Run(r => r.TestConnection()));
        }

        [Fact]
        public void DiagnosticsShowsItsButtonsBesideTheDetails()
        {
            Assert.Equal("False;http://127.0.0.1:8086/GalsaNex/WebServicePortal.asmx;a log line;True", Run(r => r.Diagnostics()));
        }

        [Fact]
        public void DiagnosticsStopTestStopsTheConnectionTest()
        {
            Assert.Equal("True;", Run(r => r.StopConnectionTest()));
        }

        [Fact]
        public void LoadThemeLoadsTheChosenFile()
        {
            Assert.Equal("Blue.tssp;True", Run(r => r.LoadTheme()));
        }

        [Fact]
        public void AboutShowsTheEnvironmentAndFacility()
        {
            Assert.Equal("Connected To: PROD;Facility ID: 2", Run(r => r.About()));
        }

        [Fact]
        public void LogOffFitsTheMenuBarOfTheMainWindow()
        {
            Assert.Equal("Main;True", Run(r => r.LogOff()));
        }

        [Fact]
        public void ComputerOptionsAreSaved()
        {
            Assert.Equal("Computer Options;True", Run(r => r.ComputerOptions()));
        }

        [Fact]
        public void SelectCartStaysOpenUntilACartIsChosen()
        {
            Assert.Equal("OK;Invalid Cart selected;5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02", Run(r => r.SelectCart()));
        }

        [Fact]
        public void UserPreferencesSaveTheSecurityQuestion()
        {
            Assert.Equal("Frances;True;5551234567 VERIZON", Run(r => r.UserPreferences()));
        }

        [Fact]
        public void ChangePasswordTakesTheNewPassword()
        {
            Assert.Equal("True Password Expiring Soon;OK;Success;True", Run(r => r.ChangePassword()));
        }

        [Fact]
        public void ChangePinSetsThePin()
        {
            Assert.Equal(";OK;Success;True;Before logging in offline with Access Medication", Run(r => r.ChangePin()));
        }

        [Fact]
        public void ExportsWriteTheResidentsAndOrders()
        {
            Assert.Equal("\"Resident\",\"Ada\";\"Resident\",\"Ada\",\"Y\",\"Lisinopril 10 mg tablet\";M|Resident, Ada|101|Lisinopril 10 mg tablet",
                Run(r => r.Exports()));
        }

        /// <summary>
        /// The message sent, read by the nurse and printed (its Print, the print dialog's OK) on the print server stand-in's printer:
        /// the page, rendered at a dot a page unit, holds its From, Sent, To and Subject rows (each text was clipped to its measured
        /// rectangle, which Mono's printer graphics placed at another scale than the text: only the top of the From row was inked),
        /// inside its margins (Mono's page settings give no printable area, whose twentieth they are: the text ran to the edges).
        /// </summary>
        [Fact]
        public void MessageToTheNurseIsSentAndRead()
        {
            int port = GalsaNex.Tests.Providers.ProviderTestHost.FreePort();
            using (var printer = new PrintServer.PrintServer(Path.Combine(Path.GetTempPath(), "printed-" + Guid.NewGuid().ToString("N")), port))
            {
                Environment.SetEnvironmentVariable("CUPS_SERVER", "127.0.0.1:" + port);
                try
                {
                    // On a thread of its own: libcups keeps, a thread, the print server it reached first (another test's).
                    string read = null;
                    Exception failure = null;
                    var thread = new System.Threading.Thread(() => { try { read = Run(r => r.Message()); } catch (Exception ex) { failure = ex; } });
                    thread.SetApartmentState(System.Threading.ApartmentState.STA);
                    thread.Start();
                    thread.Join();
                    if (failure != null) throw failure;
                    Assert.Equal("OK;Invalid Message Entry;Fran Admin: Cart check;8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03", read);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("CUPS_SERVER", null);
                }
                string page = Assert.Single(printer.Printed) + ".png";
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=pnggray -r100 -sOutputFile=" + page + " " + printer.Printed[0]) { UseShellExecute = false }).WaitForExit();
                using (var png = new Bitmap(new MemoryStream(File.ReadAllBytes(page))))
                {
                    Directory.Delete(Path.GetDirectoryName(page), true);
                    // The title below the top margin, the four labels (below the title's rule) at the left margin, and the
                    // Subject row's value.
                    var title = MainWindowTests.Ink(png, new Rectangle(0, 0, 850, 60));
                    var labels = MainWindowTests.Ink(png, new Rectangle(0, 66, 150, 80));
                    Assert.Equal("True True", (title.Top >= 40 && labels.Left >= 40) + " " + (labels.Height >= 50 && labels.Height <= 70));
                    Assert.False(MainWindowTests.Ink(png, new Rectangle(150, 116, 400, 16)).IsEmpty);
                    // The body from the left margin too (drawn as a string, it began at 61).
                    Assert.InRange(MainWindowTests.Ink(png, new Rectangle(0, 150, 850, 150)).Left, 40, 46);
                }
            }
        }

        public class Runner : MarshalByRefObject
        {
            const string Admin = "facilityadmin", Password = "Admin#2024";

            public string HelpPages() => SignedIn(Admin, Password, () =>
                EnvironmentInfo.FeatureList.SupportUrl + ";" + EnvironmentInfo.FeatureList.ContactUrl.Split('?')[0]);

            /// <summary>
            /// Help > Upload Files...: the file picked in its dialog is sent to the server, which keeps it by organization,
            /// named with the time of the upload on the 24-hour clock (it took the 12-hour clock: 23:05 named 1105, and an
            /// upload twelve hours after another of the same file was refused, the name already taken).
            /// </summary>
            public string UploadFile() => SignedIn(Admin, Password, () => Uploaded(() =>
                typeof(MainForm).GetMethod("mnuHelpUploadFiles_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new MainForm(), new object[] { null, EventArgs.Empty })));

            /// <summary>
            /// The same file sent again under the same name, as a second upload within the minute or a retry of one that failed
            /// partway: the stored file is replaced (its first piece was refused, the name already taken).
            /// </summary>
            public string UploadAgain() => SignedIn(Admin, Password, () =>
            {
                string file = Path.Combine(Path.GetTempPath(), "notes-" + Guid.NewGuid().ToString("N") + ".log");
                string name = Path.GetFileName(file) + ".backup";
                string folder = Path.Combine(AppConfig.ConfigDirectory, "Upload", EnvironmentInfo.CurrentOrganization.OrganizationId.ToString());
                try
                {
                    File.WriteAllText(file, "first version");
                    CustomerFileUploadCommand.UploadFile(EnvironmentInfo.CurrentOrganization.OrganizationId, file, name);
                    File.WriteAllText(file, "second version");
                    CustomerFileUploadCommand.UploadFile(EnvironmentInfo.CurrentOrganization.OrganizationId, file, name);
                    return File.ReadAllText(Path.Combine(folder, name));
                }
                finally
                {
                    if (Directory.Exists(folder)) Directory.Delete(folder, true);
                    File.Delete(file);
                }
            });

            /// <summary>A new file typed into File name of the file dialog that the action opens; its content as stored, whether the stored name's stamp is the time of the upload, and the stamp.</summary>
            static string Uploaded(Action open)
            {
                string file = Path.Combine(Path.GetTempPath(), "notes-" + Guid.NewGuid().ToString("N") + ".log");
                File.WriteAllText(file, "a log line");
                string folder = Path.Combine(AppConfig.ConfigDirectory, "Upload", EnvironmentInfo.CurrentOrganization.OrganizationId.ToString());
                using (var driver = new Timer { Interval = 300 })
                {
                    driver.Tick += (sender, e) =>
                    {
                        var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                        if (dialog == null) return;
                        driver.Stop();
                        All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        All(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    };
                    driver.Start();
                    var times = new[] { DateTime.Now, DateTime.Now };
                    open();
                    string stored = null;
                    for (int i = 0; i < 100 && (stored == null || File.ReadAllText(stored) == ""); i++, ScreenHost.Pump(100))
                        stored = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(file) + ".*.backup").SingleOrDefault() : null;
                    times[1] = DateTime.Now;
                    try
                    {
                        string stamp = Path.GetFileName(stored).Substring(Path.GetFileName(file).Length + 1, 12);
                        return File.ReadAllText(stored) + ";" + times.Any(t => t.ToString("yyyyMMddHHmm") == stamp) + ";" + stamp;
                    }
                    finally { Directory.Delete(folder, true); File.Delete(file); File.Delete(file + ".copy"); }
                }
            }

            public string TestConnection() => SignedIn(Admin, Password, () =>
            {
                using (var check = new ConnectionCheck())
                {
                    check.ShowAndStartTest();
                    var log = ScreenHost.Field<TextBox>(check, "txtLog");
                    for (int i = 0; i < 100 && !log.Text.Contains("version"); i++)
                        ScreenHost.Pump(100);
                    var close = ScreenHost.Field<RadButton>(check, "btnClose");
                    return log.Lines[0] + ";" + log.Text.Contains("Success!") + ";" + close.Parent.ClientRectangle.Contains(close.Bounds);
                }
            });

            /// <summary>
            /// The column of buttons on the General tab and the details beside it (the user, the data server); Upload File(s)
            /// of a Diagnostics opened after one that uploaded twice and was closed (the closed one's handlers stopped it: nothing sent).
            /// </summary>
            public string Diagnostics() => SignedIn(Admin, Password, () =>
            {
                using (var first = new ScreenHost(new DiagnosticsDialog()))
                    for (int i = 0; i < 2; i++)
                        Uploaded(() => ScreenHost.Field<Button>(first.Window, "btnUpload").PerformClick());
                using (var dialog = new ScreenHost(new DiagnosticsDialog()))
                    return ScreenHost.Field<FlowLayoutPanel>(dialog.Window, "flowBtnPanel").Bounds.IntersectsWith(ScreenHost.Field<Label>(dialog.Window, "lblLoginUser").Bounds)
                        + ";" + ScreenHost.Field<Label>(dialog.Window, "lblDataUrl").Text
                        + ";" + string.Join(";", Uploaded(() => ScreenHost.Field<Button>(dialog.Window, "btnUpload").PerformClick()).Split(';').Take(2));
            });

            /// <summary>
            /// Diagnostics' Connection Test started, its Internet check sent to a proxy on this machine that takes no connection, and
            /// Stop Test pressed at once: the test stops and Start Test is given back (its worker was made without cancellation, and
            /// Stop Test threw).
            /// </summary>
            public string StopConnectionTest() => SignedIn(Admin, Password, () =>
            {
                System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + GalsaNex.Tests.Providers.ProviderTestHost.FreePort());
                try
                {
                    using (var dialog = new ScreenHost(new DiagnosticsDialog()))
                    {
                        ScreenHost.Field<TabControl>(dialog.Window, "tpVersionConfig").SelectedTab = ScreenHost.Field<TabPage>(dialog.Window, "tpConnTest");
                        ScreenHost.Pump(300);
                        var start = ScreenHost.Field<Button>(dialog.Window, "btnStartConnTest");
                        start.PerformClick();
                        ScreenHost.Field<Button>(dialog.Window, "btnStopTest").PerformClick();
                        for (int i = 0; i < 100 && !start.Enabled; i++)
                            ScreenHost.Pump(100);
                        return start.Enabled + ";" + string.Join(",", dialog.Errors);
                    }
                }
                finally
                {
                    System.Net.WebRequest.DefaultWebProxy = proxy;
                }
            });

            /// <summary>
            /// Help > Load Theme...: its file dialog, opened on a folder with a theme file and an XML file, lists the theme file
            /// under Theme Files (it listed the XML file: its pattern was *.xml), which is picked and loaded.
            /// </summary>
            public string LoadTheme() => SignedIn(Admin, Password, () =>
            {
                string folder = Path.Combine(Path.GetTempPath(), "theme-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "Blue.tssp"), "");
                File.WriteAllText(Path.Combine(folder, "Other.xml"), "<x/>");
                string listed = null;
                using (var driver = new Timer { Interval = 300 })
                {
                    int step = 0;
                    driver.Tick += (sender, e) =>
                    {
                        var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                        if (dialog == null) return;
                        var open = All(dialog).OfType<Button>().Single(b => b.Text == "Open");
                        var files = All(dialog).OfType<ListView>().First();
                        if (step++ == 0)
                        {
                            // The folder typed into File name and opened, as the user goes to it.
                            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = folder;
                            open.PerformClick();
                            return;
                        }
                        driver.Stop();
                        listed = string.Join(",", files.Items.Cast<ListViewItem>().Select(i => i.Text));
                        var theme = files.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "Blue.tssp");
                        if (theme == null) { dialog.Close(); return; }
                        theme.Selected = true;
                        open.PerformClick();
                    };
                    driver.Start();
                    typeof(MainForm).GetMethod("mnuHelpLoadTheme_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new MainForm(), new object[] { null, EventArgs.Empty });
                }
                Directory.Delete(folder, true);
                return listed + ";" + (ThemeResolutionService.GetTheme("Blue") != null);
            });

            public string About() => SignedIn(Admin, Password, () =>
            {
                using (var about = new AboutDialog())
                    return ScreenHost.Field<Label>(about, "lblEnvironment").Text + ";" + ScreenHost.Field<Label>(about, "lblFacilityID").Text;
            });

            /// <summary>The menu row of the main window (40 high) at its width, the menu bar where the row's columns leave it; Log Off on the bar's line.</summary>
            public string LogOff() => SignedIn(Admin, Password, () =>
            {
                var form = new MainForm();
                Control row = All(form).OfType<RadMenu>().Single().Parent;
                using (new ScreenHost(new Form { ClientSize = new Size(form.ClientSize.Width, 40) }, row))
                {
                    var bar = All(row).OfType<MenuStrip>().Single();
                    var logOff = bar.Items.Cast<ToolStripItem>().Single(i => i.Text == "Log Off");
                    // The bar as the row shows it (the strip stands taller than the row, which cuts it off).
                    var shown = Rectangle.Intersect(bar.Parent.Bounds, row.ClientRectangle);
                    return logOff.Placement + ";" + shown.Contains(row.RectangleToClient(bar.RectangleToScreen(logOff.Bounds)));
                }
            });

            /// <summary>Show alerts when they come due, turned over and saved, then back as it was.</summary>
            public string ComputerOptions() => SignedIn(Admin, Password, () =>
            {
                string saved = null;
                bool Toggle()
                {
                    var options = new ComputerOptionsControl();
                    using (new ScreenHost(options))
                    {
                        var alerts = ScreenHost.Field<CheckBox>(options, "chkAutoShowAlerts");
                        alerts.Checked = !alerts.Checked;
                        saved = Modal(() => All(options).OfType<Button>().Single(b => b.Text == "Save").PerformClick());
                        return alerts.Checked;
                    }
                }
                bool turned = Toggle();
                bool read = !Toggle();
                return saved + ";" + (turned == read);
            });

            /// <summary>OK with no cart (the dialog stays for the user to choose), then with the facility's cart (MainForm.ShowClientConfiguration).</summary>
            public string SelectCart() => SignedIn(Admin, Password, () =>
            {
                MainForm.CurrentInstance = new MainForm();
                using (var dialog = new ConfigDialog(false, false, Guid.Empty, Guid.Empty, Guid.Empty))
                {
                    var carts = ScreenHost.Field<ComboBox>(dialog, "cbMedCart");
                    var ok = ScreenHost.Field<RadButton>(dialog, "btnOK");
                    string shown = Modal(dialog,
                        () => { carts.SelectedValue = Guid.Empty; ok.PerformClick(); },
                        () => { carts.SelectedIndex = carts.Items.Count - 1; ok.PerformClick(); });
                    return shown + ";" + dialog.SelectedMedCartGuid;
                }
            });

            public string UserPreferences() => SignedIn(Admin, Password, () =>
            {
                var preferences = new UserPreferences();
                using (new ScreenHost(preferences))
                {
                    preferences.LoadCurrentUser();
                    ScreenHost.Field<TextBox>(preferences, "firstNameTextBox").Text = "Frances";
                    ScreenHost.Field<ComboBox>(preferences, "cboSecurityQuestion").SelectedIndex = 1;
                    ScreenHost.Field<TextBox>(preferences, "txtAnswer").Text = "Springfield";
                    ScreenHost.Field<TextBox>(preferences, "mobilePhoneTextBox").Text = "5551234567";
                    ScreenHost.Field<ComboBox>(preferences, "mobileProviderComboBox").SelectedIndex = 2;
                    typeof(UserPreferences).GetMethod("OnSaveButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(preferences, new object[] { null, EventArgs.Empty });
                    return ObjectsDatabase.Scalar("SELECT FirstName FROM tblContact WHERE FirstName = 'Frances'") + ";"
                        + (ObjectsDatabase.Scalar("SELECT PasswordResetQuestionId IS NOT NULL FROM Users WHERE Username = 'facilityadmin'") == "1") + ";"
                        + ObjectsDatabase.Scalar("SELECT SMSNumber || ' ' || SMSProvider FROM tblUserContactPreferences");
                }
            });

            /// <summary>
            /// The dialog the sign-in shows a user who must change her password (MainForm.CheckPasswordReset): the controls
            /// of its ChangePassword shown whole (none cut by the dialog: it was sized without its title bar, which cut the
            /// Username row and OK and Cancel), then the new password taken (two non-alpha characters asked, apart in it:
            /// they were asked side by side).
            /// </summary>
            public string ChangePassword() => SignedIn(Admin, Password, () =>
            {
                // Strong passwords with two non-alpha characters asked (Facility Settings): the new password has them apart.
                EnvironmentInfo.CurrentFacility.UseStrongPassword = true;
                EnvironmentInfo.CurrentFacility.StrongPasswordNonAlphaCount = 2;
                // The warning of a password expiring in 2 days, shown with no owner as before the main window: centred on the
                // screen, its title bar saying so (it said 'Password has Expired').
                var centred = "";
                using (var warning = new ExpirePasswordWarningDialog(2, false))
                    Modal(warning, () =>
                    {
                        var area = Screen.FromControl(warning).WorkingArea;
                        centred = (Math.Abs(warning.Left + warning.Width / 2 - area.Left - area.Width / 2) <= 1 && Math.Abs(warning.Top + warning.Height / 2 - area.Top - area.Height / 2) <= 1)
                            + " " + warning.Caption;
                    });
                using (var dialog = new ChangePasswordDialog())
                {
                    string cut = null;
                    string shown = Modal(dialog, () =>
                    {
                        var change = All(dialog).OfType<ChangePassword>().Single();
                        cut = Cut(change);
                        ScreenHost.Field<TextBox>(change, "tbCurrentPassword").Text = Password;
                        ScreenHost.Field<TextBox>(change, "tbNewPassword").Text = "Ad#min5x";
                        ScreenHost.Field<TextBox>(change, "tbConfirmPassword").Text = "Ad#min5x";
                        ScreenHost.Field<RadButton>(change, "btnOk").PerformClick();
                    });
                    return centred + cut + ";" + shown + ";" + UserPrincipal.Login(Admin, "Ad#min5x", null, null, 20, true);
                }
            });

            /// <summary>The PIN dialog the sign-in shows a migrated user without a PIN (MainForm.CheckPinReset).</summary>
            /// <summary>The names of the controls under <paramref name="screen"/> shown cut by one of their parents' edges.</summary>
            private static string Cut(Control screen)
            {
                bool Whole(Control c)
                {
                    for (Control p = c.Parent; p != null; p = p.Parent)
                        if (!p.RectangleToScreen(p.ClientRectangle).Contains(c.Parent.RectangleToScreen(c.Bounds))) return false;
                    return true;
                }
                return string.Join(",", All(screen).Where(c => c.Visible && !Whole(c)).Select(c => c.Name + c.Text));
            }

            /// <summary>The PIN change as the sign-in asks it: its controls and buttons shown whole (it was sized without its
            /// title bar, which cut Cancel), then the PIN set.</summary>
            public string ChangePin() => SignedIn("nurse", "Nurse#2024", () =>
            {
                using (var dialog = new ChangePinDialog())
                {
                    string cut = null;
                    string shown = Modal(dialog, () =>
                    {
                        cut = Cut(dialog);
                        var pin = All(dialog).OfType<ChangePin>().Single();
                        ScreenHost.Field<TextBox>(pin, "txtNewPin").Text = "24682468";
                        ScreenHost.Field<TextBox>(pin, "txtConfirmPin").Text = "24682468";
                        All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    });
                    return cut + ";" + shown + ";" + (ObjectsDatabase.Scalar("SELECT PinHash IS NOT NULL FROM Users WHERE Username = 'nurse'") == "1")
                        + ";" + SignInWithPin();
                }
            });

            /// <summary>The sign-in offline (no application server) by the PIN: it finds no PIN for 'nurse' (its lookup takes a
            /// workspace name or an e-mail address) and says so in its own box, not an Application Error.</summary>
            static string SignInWithPin()
            {
                using (var login = new DortaRex.GalsaNex.Controls.Forms.AccessLoginDialog())
                {
                    login.Show();
                    var next = ScreenHost.Field<Button>(login, "btnNext");
                    ScreenHost.Field<TextBox>(login, "txtUsername").Text = "nurse";
                    next.PerformClick();
                    var pin = ScreenHost.Field<TextBox>(login, "txtOfflinePin");
                    for (int i = 0; i < 300 && !pin.Visible; i++) ScreenHost.Pump(50);
                    pin.Text = "24682468";
                    string said = null;
                    using (var closer = new Timer { Interval = 100 })
                    {
                        // Each box is modal, so it is read and closed from a timer.
                        closer.Tick += (sender, e) =>
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f is ExceptionDialog || f.GetType().Name == "MessageBoxForm"));
                            if (box == null) return;
                            said = box is ExceptionDialog ? "Application Error"
                                : (box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box) as string).Substring(0, 48);
                            box.Close();
                        };
                        closer.Start();
                        next.PerformClick();
                        for (int i = 0; i < 300 && said == null; i++) ScreenHost.Pump(50);
                    }
                    return said;
                }
            }

            /// <summary>Utilities > Export Data to File (residents, then orders, as its Export writes the chosen file) and Export to RxPertise.</summary>
            public string Exports() => SignedIn(Admin, Password, () =>
            {
                string file = Path.GetTempFileName();
                var lines = new List<string>();
                using (var export = new ExportDataToFile())
                {
                    export.Show();
                    foreach (var (method, arguments) in new[] { ("ExportPatientData", new object[] { file, true }), ("ExportOrderData", new object[] { file, true, true }) })
                    {
                        typeof(ExportDataToFile).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, arguments);
                        string[] row = File.ReadAllLines(file)[1].Split(',');
                        lines.Add(string.Join(",", row.Skip(method == "ExportPatientData" ? 1 : 2).Take(method == "ExportPatientData" ? 2 : 4)));
                    }
                }
                new RXpertiseExport(EnvironmentInfo.CurrentFacility, file).ExportToFile();
                string[] order = File.ReadAllLines(file)[1].Split('|');
                File.Delete(file);
                return string.Join(";", lines) + ";" + string.Join("|", order[0], order[2], order[3], order[4]);
            });

            /// <summary>Send with no recipient, then to the nurse of the facility and the sender; the nurse's unread messages list it, and her Reply All goes to the sender once.</summary>
            public string Message()
            {
                string sent = SignedIn(Admin, Password, () =>
                {
                    using (var dialog = new NewMessageDlg())
                    {
                        var send = ScreenHost.Field<RadButton>(dialog, "SendButton");
                        string shown = Modal(dialog,
                            send.PerformClick,
                            () =>
                            {
                                ScreenHost.Field<OrganizationEntry>(dialog, "cboOrganization").SelectOrganizations(new[] { EnvironmentInfo.CurrentFacility.OrganizationId });
                                ScreenHost.Field<PerformedByControl>(dialog, "performedByControl").RestrictedRoleList = "8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02,8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03";
                                // Typed, then left for the button (the boxes' bindings write when they are left).
                                foreach (var (box, text) in new[] { ("txtSubject", "Cart check"), ("MessageTextBox", "Please count Cart 1 before the NOON pass.") })
                                {
                                    ScreenHost.Field<Control>(dialog, box).Focus();
                                    ScreenHost.Field<Control>(dialog, box).Text = text;
                                }
                                send.Focus();
                                send.PerformClick();
                            });
                        return shown;
                    }
                });
                return sent + ";" + SignedIn("nurse", "Nurse#2024", () =>
                {
                    var unread = MessageList.GetUnreadMessages();
                    // Her Print of it, its print dialog (Mono's DialogForm) answered OK.
                    using (var form = new Form())
                    using (var details = new MessageDetails { Dock = DockStyle.Fill, Message = unread.First() })
                    using (var ok = new Timer { Interval = 100 })
                    {
                        form.Controls.Add(details);
                        form.Show();
                        ok.Tick += (s, e) =>
                        {
                            var print = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                            if (print != null) AdminSettingsTests.Runner.All(print).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                        };
                        ok.Start();
                        ScreenHost.Field<RadButton>(details, "btnPrint").PerformClick();
                    }
                    return string.Join(",", unread.Select(m => m.SenderName + ": " + m.Subject)) + ";" + unread.First().ReplyAll().RecipientList;
                });
            }

            /// <summary>
            /// Runs each step while the dialog is shown modally, closing the message boxes they show (their captions are
            /// kept); the dialog's result, then the captions.
            /// </summary>
            static string Modal(Form dialog, params Action[] steps) => Modal(dialog, dialog.ShowDialog, steps);

            /// <summary>As Modal, the dialog shown by the given call (the program's own ShowDialog of it).</summary>
            internal static string Modal(Form dialog, Func<DialogResult> show, params Action[] steps)
            {
                var queue = new Queue<Action>(steps);
                var captions = new List<string>();
                using (var closer = CloseMessageBoxes(captions))
                using (var driver = new Timer { Interval = 300 })
                {
                    driver.Tick += (sender, e) =>
                    {
                        driver.Stop();
                        if (queue.Count == 0) dialog.Close();
                        else { queue.Dequeue()(); driver.Start(); }
                    };
                    driver.Start();
                    return show() + ";" + string.Join(",", captions);
                }
            }

            /// <summary>Runs a click that shows message boxes, closing them; their captions.</summary>
            static string Modal(Action click)
            {
                var captions = new List<string>();
                using (CloseMessageBoxes(captions))
                    click();
                return string.Join(",", captions);
            }

            static Timer CloseMessageBoxes(List<string> captions)
            {
                var closer = new Timer { Interval = 100 };
                closer.Tick += (sender, e) => Application.OpenForms.OfType<MessageBoxOK>().ToList().ForEach(box => { captions.Add(box.Caption); box.Close(); });
                closer.Start();
                return closer;
            }
        }
    }
}
