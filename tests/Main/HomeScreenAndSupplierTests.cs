using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005's home screen buttons and Admin > Settings > Medication Suppliers, in the main window as MainWindowTests starts it
    /// after the nurse's sign-in, on the first data.
    /// </summary>
    public class HomeScreenAndSupplierTests
    {
        /// <summary>MainWindowTests.Run: the started main window on a thread of its own.</summary>
        static void Run(Action<ScreenHost> test)
        {
            try
            {
                typeof(MainWindowTests).GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { (Action<ScreenHost, StringWriter>)((screen, trace) => test(screen)) });
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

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
        /// every panel of the dashboard failed on it.
        /// </summary>
        [Fact]
        public void HomeScreenButtonsAreGreyedOnlyForAMissingRight()
        {
            Assert.Equal("fc1f363a-b07d-4ef0-be98-93f823678b6a", typeof(MainForm).Assembly.GetCustomAttribute<GuidAttribute>()?.Value);
            ObjectsDatabase.Run(() => Run(screen =>
            {
                Assert.Equal("1,1,1,1,1,0,0,0", Buttons(screen, "nurse", "Nurse#2024"));
                Assert.Equal("1,1,1,1,1,1,1,1", Buttons(screen, "facilityadmin", "Admin#2024"));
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

                click("ibtnNew");
                Assert.False(button("ibtnSave").Enabled);
                name.Text = "Corner Drug";
                click("ibtnSave");
                list.SelectedIndex = 1;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                name.Text = "Corner Drugs Ltd";
                click("ibtnSave");
                ScreenHost.Pump(200);
                Assert.Empty(screen.Errors);
                Assert.Equal("Main Street Pharmacy;Corner Drugs Ltd;-Inventory Adjustment -", string.Join(";", list.Items.Cast<object>()));
                Assert.Equal("Main Street Pharmacy,Corner Drugs Ltd", ObjectsDatabase.Scalar("SELECT group_concat(MedicationSupplier) FROM (SELECT MedicationSupplier FROM tblMedicationSupplier ORDER BY SeqNo)"));
            }));
        }
    }
}
