using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using GalsaNex.Tests.Providers;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005's home screen buttons and Admin > Settings > Medication Suppliers, in the main window as MainWindowTests starts it
    /// after the nurse's sign-in, and Help > Emergency MARs' downloads, on the first data.
    /// </summary>
    public class HomeScreenAndSupplierTests
    {
        static void Run(Action<ScreenHost> test) => MainWindowTests.Run((screen, trace) => test(screen));

        static T Shown<T>(ScreenHost screen) => ScreenHost.Field<Panel>(screen.Window, "ContentPanel").Controls.OfType<T>().Single();

        /// <summary>
        /// Residents (the dashboard's button when the user may see the dashboard), Orders, Pass Meds, Charting, Reports, Cycle
        /// Fill, Med Disposition and Receive Meds, enabled (1) or greyed (0), on the home screen made for the user signed in.
        /// </summary>
        static string Buttons(ScreenHost screen, string user, string password)
        {
            Assert.True(UserPrincipal.Login(user, password, null, null, 20, true));
            ((MainForm)screen.Window).ShowHome(true);
            ScreenHost.Pump(300);
            var home = Shown<HomeControl>(screen);
            return string.Join(",", new[] { "btnDashboard", "btnManageOrders", "btnRecordMeds", "btnCharting", "btnReportsDropDown", "btnCycleFill", "btnDestroyMeds", "btnReceiveMeds" }
                .Select(b => ScreenHost.Field<Control>(home, b).Enabled ? "1" : "0"));
        }

        /// <summary>
        /// The home screen greys a button only for a right its user lacks: the nurse, without ReceiveMeds and
        /// RecordDisposition, has Cycle Fill, Med Disposition and Receive Meds greyed, the facility administrator nothing. Her
        /// Dashboard button opens the facility dashboard, whose panels pick the facility by the program's GUID
        /// (BaseDashboardControl.Organization reads it from the entry assembly, here the test runner's): 005 had none, and
        /// every panel of the dashboard failed on it. The nurse given Record Vital Signs (48) and no other charting right (her
        /// role's other rights blank, as the role editor saves them, so none falls back on Record Medications) has Charting lit,
        /// as its Vital Sign item is offered (it was greyed: the button took only the notes, behavior, observation and bowel rights).
        /// </summary>
        [Fact]
        public void HomeScreenButtonsAreGreyedOnlyForAMissingRight()
        {
            Assert.Equal("fc1f363a-b07d-4ef0-be98-93f823678b6a", typeof(MainForm).Assembly.GetCustomAttribute<GuidAttribute>()?.Value);
            ObjectsDatabase.Run(() => Run(screen =>
            {
                Assert.Equal("1,1,1,1,1,0,0,0", Buttons(screen, "nurse", "Nurse#2024"));
                Assert.Equal("1,1,1,1,1,1,1,1", Buttons(screen, "facilityadmin", "Admin#2024"));
                ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = @p0 WHERE Role = 'NURSE'", ".AA......A......A..................A".PadRight(48) + "A".PadRight(24));
                Assert.Equal("1,1,1,1,1,0,0,0", Buttons(screen, "nurse", "Nurse#2024"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The nurse without View Residents (9) or any right standing for it (View Orders and View Admin. History, 1 and 2,
        /// taken off her role) has the home screen's Residents button greyed, and still greyed once the program goes offline and back online (coming back
        /// online lit it, and Residents opened for her).
        /// </summary>
        [Fact]
        public void ResidentsStaysGreyedWithoutItsRightAfterGoingOnlineAgain()
        {
            ObjectsDatabase.Run(() => Run(screen =>
            {
                ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = @p0 WHERE Role = 'NURSE'", "................A..................A");
                Assert.Equal("0", Buttons(screen, "nurse", "Nurse#2024").Split(',')[0]);
                var home = Shown<HomeControl>(screen);
                home.SetOfflineState(true);
                home.SetOfflineState(false);
                Assert.False(ScreenHost.Field<Control>(home, "btnDashboard").Enabled, "Residents is lit for a user without its right");
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Medication Suppliers lists the facility's suppliers; a new one with no name cannot be saved (Save stays
        /// greyed), a named one is, and so is its name edited.
        /// </summary>
        [Fact]
        public void MedicationSuppliersAddsAndEditsASupplier()
        {
            ObjectsDatabase.Run(() => Run(screen =>
            {
                ((MainForm)screen.Window).ShowMedicationSupplierManagement();
                var control = Shown<MedicationSupplierControl>(screen);
                var list = ScreenHost.Field<ListBox>(control, "lbCustomMedicationSuppliers");
                var name = ScreenHost.Field<TextBox>(control, "tbMedicationSupplier");
                Func<string, Control> button = b => ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(control, "editorControl"), b).btnAction;
                Action<string> click = b => ((Telerik.WinControls.UI.RadButton)button(b)).PerformClick();
                Assert.Equal("Main Street Pharmacy;-Inventory Adjustment -", string.Join(";", list.Items.Cast<object>()));
                // An order's Source box, opened before the supplier is added and after it is saved.
                Func<string> offered = () =>
                {
                    var source = new DortaRex.GalsaNex.Controls.Simple.SupplierComboBox();
                    source.SelectInventoryItem();
                    return string.Join(",", source.Items.OfType<MedicationSupplier>().Select(s => s.MedicationSupplier));
                };
                offered();

                // A new supplier left for another row is dropped (a later Save stored it, nameless).
                click("ibtnNew");
                name.Text = "Left Behind";
                list.SelectedIndex = 0;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                click("ibtnNew");
                Assert.False(button("ibtnSave").Enabled);
                // The pointer on a button shows its caption under it, a whole line of its font.
                typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button("ibtnSave"), new object[] { EventArgs.Empty });
                var caption = ((ImageButton4Editor)button("ibtnSave").Parent).lblCaption;
                Assert.True(caption.Visible && caption.Height >= TextRenderer.MeasureText(caption.Text, caption.Font).Height, caption.Text + " " + caption.Height);
                name.Text = "Corner Drug";
                click("ibtnSave");
                list.SelectedIndex = 1;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                name.Text = "Corner Drugs Ltd";
                click("ibtnSave");
                ScreenHost.Pump(200);
                Assert.Empty(screen.Errors);
                Assert.Equal("Main Street Pharmacy;Corner Drugs Ltd;-Inventory Adjustment -", string.Join(";", list.Items.Cast<object>()));
                Assert.Contains("Corner Drugs Ltd", offered());
                // The pharmacy's own entry, added on the first fetch, is stored as the pharmacy (it was not: its name could be edited and deleted).
                Assert.Equal("Main Street Pharmacy 1,Corner Drugs Ltd 0", ObjectsDatabase.Scalar("SELECT group_concat(MedicationSupplier || ' ' || IsPharmacy) FROM (SELECT MedicationSupplier, IsPharmacy FROM tblMedicationSupplier ORDER BY SeqNo)"));
                // Moved up, it comes first where the suppliers are offered (their list is sorted by SortOrder, which nothing wrote).
                list.SelectedIndex = 1;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                ScreenHost.Field<Button>(control, "btMoveUp").PerformClick();
                Assert.Equal("Corner Drugs Ltd,Main Street Pharmacy", string.Join(",", EnvironmentInfo.CurrentFacility.GetMedicationSupplierList().Select(s => s.MedicationSupplier)));
            }));
        }

        /// <summary>
        /// Help > Emergency MARs opens the folder of the MARs the program downloads (it hands the folder to the system, whose
        /// file manager these machines lack). MainForm's timer downloads them, for a facility with Emergency MARs on and a
        /// computer that takes them, from the EmergencyMARLocation of the application server's SYSTEM_CONFIG.XML: each med
        /// cart's MAR of the day. The stand-in's file (here on a free port) names the stand-in itself, which serves the MAR put
        /// in its site (the file named none: no MAR came, "MAR Download URL is invalid").
        /// </summary>
        [Fact]
        public void EmergencyMARsComeFromTheApplicationServer()
        {
            string site = Path.Combine(Path.GetTempPath(), "emar-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(site);
            string server = "127.0.0.1:" + ProviderTestHost.FreePort();
            File.WriteAllText(Path.Combine(site, "SYSTEM_CONFIG.XML"), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "stubs", "ApplicationServer", "Site", "SYSTEM_CONFIG.XML")).Replace("127.0.0.1:8086", server));
            File.WriteAllText(Path.Combine(site, DateTime.Today.ToString("yyyyMMdd") + "_5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02.PDF"), "%PDF-1.4" + new string('%', 600));
            try
            {
                using (new ApplicationServer.ApplicationServer("http://" + server + "/GalsaNex/WebServicePortal.asmx", site))
                    Assert.Equal("Cart 1 [" + DateTime.Today.ToString("dd-MMM-yyyy") + "].pdf",
                        ProgramStartTests.InProgram<Runner>(runner => runner.DownloadMARs(), text => text.Replace("127.0.0.1:8086", server)));
            }
            finally
            {
                Directory.Delete(site, true);
            }
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>The facility administrator signed in, the system configuration fetched, the facility's MARs downloaded.</summary>
            public string DownloadMARs()
            {
                IPrincipal outside = Thread.CurrentPrincipal;
                try
                {
                    UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true);
                    var fetched = new ManualResetEvent(false);
                    RemoteSystemConfig.ConfigUpdated += (sender, e) => fetched.Set();
                    RemoteSystemConfig.BeginListening();
                    fetched.WaitOne(60000);
                    var downloaded = new ManualResetEvent(false);
                    EmergencyMARDownloader.QueueProcessingCompleted += (sender, e) => downloaded.Set();
                    EmergencyMARDownloader.DownloadMAR(((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetCartList(CartGroup.Med));
                    downloaded.WaitOne(60000);
                    string folder = EmergencyMARDownloader.LocalDirectoryPath;
                    if (!Directory.Exists(folder)) return EmergencyMARDownloader.Status;
                    try { return string.Join(";", Directory.GetFiles(folder).Select(Path.GetFileName)); }
                    finally { Directory.Delete(folder, true); }
                }
                finally
                {
                    Thread.CurrentPrincipal = outside;
                }
            }
        }
    }
}
