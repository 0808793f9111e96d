using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using DortaRex.GalsaNex.Utilities;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;
using static GalsaNex.Tests.Main.AdminSettingsTests.Runner;

namespace GalsaNex.Tests.Main
{
    /// <summary>An informational order added on a resident's Info Orders, a user's empty first name, the RxPertise export.</summary>
    public class InfoOrdersUserExportTests
    {
        /// <summary>Residents > Ada > Info Orders > Add: the new order typed and saved (the editor was left greyed); without its text, Save names the broken rule (it threw into an error dialog).</summary>
        [Fact]
        public void InfoOrdersAddTypesAndSavesANewOrder()
        {
            ObjectsDatabase.Run(() => MainWindowTests.Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                ((MainForm)screen.Window).ShowPatientManagement();
                var residents = ScreenHost.Field<Panel>(screen.Window, "ContentPanel").Controls.OfType<PatientControl>().Single();
                var list = ScreenHost.Field<PatientsControl>(residents, "patientsControl");
                do ScreenHost.Pump(100); while (list.IsLoading);
                list.SelectPatientByGuid(new Guid("6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02"));
                ScreenHost.Field<RadPageView>(residents, "PatientTabStrip").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabStandingOrders");
                ScreenHost.Pump(300);
                var orders = All(residents).OfType<StandingOrdersControl>().Single();
                // Show Discontinued Orders ticked before the add, unticked after the save, lists the new order (the list was
                // read from her info orders as they were before the save: empty till she was opened again).
                Click(Named<Control>(orders, "chkDisplayDiscontinued"));
                string Listed() => string.Join(",", Named<ListView>(orders, "lvwStandingOrders").Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text));
                Click(Named<Control>(orders, "btnAddNew"));
                var editor = Named<StandingOrderEditControl>(orders, "standingOrderEditControl1");
                Named<RadTextBox>(editor, "txtTitle").Text = "Diet";
                string message = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { message = box.Caption + ": " + ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                Click(Named<Control>(editor, "btnSave"));
                Assert.Matches("(?s)^Cannot Save: .*Description must be specified\\.", message);
                Assert.Empty(screen.Errors);
                Assert.Equal("0", ObjectsDatabase.Scalar("SELECT (SELECT COUNT(*) FROM tblStandingOrder) + (SELECT COUNT(*) FROM tblApplicationErrors)"));
                Named<RadTextBox>(editor, "txtDescription").Text = "Low salt diet";
                Click(Named<Control>(editor, "btnSave"));
                Assert.Empty(screen.Errors);
                Assert.Equal("Diet: Low salt diet", ObjectsDatabase.Scalar("SELECT Title || ': ' || Description FROM tblStandingOrder"));
                Click(Named<Control>(orders, "chkDisplayDiscontinued"));
                Assert.Equal("Diet: Low salt diet", Listed());
                // Its edit, saved, stays through the toggle.
                Named<ListView>(orders, "lvwStandingOrders").Items[0].Selected = true;
                Named<RadTextBox>(editor, "txtDescription").Text = "Low salt diet, no added sugar";
                Click(Named<Control>(editor, "btnSave"));
                Click(Named<Control>(orders, "chkDisplayDiscontinued"));
                Click(Named<Control>(orders, "chkDisplayDiscontinued"));
                Assert.Equal("Diet: Low salt diet, no added sugar", Listed());
                Assert.Equal("Diet: Low salt diet, no added sugar", ObjectsDatabase.Scalar("SELECT Title || ': ' || Description FROM tblStandingOrder"));
                // Pick from List: OK and Cancel lie inside the dialog's content (they were laid out below its edge); the library's
                // order ticked and OK is added to her info orders.
                ObjectsDatabase.Exec("INSERT INTO tblInfoCategory VALUES ('11111111-2222-4333-8444-555555555501', (SELECT AssistedLivingCenterGUID FROM tblAssistedLivingCenter), 'Fluids'); "
                    + "INSERT INTO tblInfoCategoryValue VALUES ('11111111-2222-4333-8444-555555555502', '11111111-2222-4333-8444-555555555501', 1, 1, 'Encourage fluids', 0)");
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.AddInfoOrdersDialog>(dialog =>
                {
                    var panel = ScreenHost.Field<Panel>(dialog, "contentPanel");
                    Assert.All(panel.Controls.OfType<RadButton>(), button => Assert.True(panel.ClientRectangle.Contains(button.Bounds), button.Text));
                    Named<RadGridView>(dialog, "mainGrid").Rows.Single().Cells["Selected"].Value = true;
                    // OK taken with Return (the dialog's accept button).
                    ScreenHost.PressReturn(dialog);
                    if (dialog.DialogResult == DialogResult.None) dialog.Close();
                });
                Click(Named<Control>(orders, "btnPick"));
                Assert.Empty(screen.Errors);
                Assert.Equal("Fluids: Encourage fluids", ObjectsDatabase.Scalar("SELECT Title || ': ' || Description FROM tblStandingOrder WHERE Title = 'Fluids'"));
            }));
        }

        [Fact]
        public void UserPreferencesRefuseAnEmptyFirstName()
        {
            Assert.Equal("Fran;User cannot be saved for the following reasons:\r\n\r\nFirstName required",
                ProgramStartTests.InProgram<Runner>(runner => runner.EmptyFirstName()));
        }

        [Fact]
        public void RxPertiseExportWritesTheMedicationOrdersOnly()
        {
            Assert.Equal("H;M Lisinopril 10 mg tablet", ProgramStartTests.InProgram<Runner>(runner => runner.RxPertise()));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>The resident's treatment order beside her medication order, then Utilities > Export to RxPertise: each line's kind and order.</summary>
            public string RxPertise() => Admin(() =>
            {
                ObjectsDatabase.Exec("INSERT INTO tblTreatment (GUID, TreatmentType, OrderTypeCode, PatientGUID, Description, StartDate, EndDate, PRN, SelfAdminister, CreatedDateTime, Version) "
                    + "VALUES ('1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c34', 'PhysicalTreatment', 'T', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Check blood pressure', '2024-01-01', '2099-12-31', 'N', 'N', '2024-01-01', 1)");
                string file = Path.GetTempFileName();
                new RXpertiseExport(EnvironmentInfo.CurrentFacility, file).ExportToFile();
                var lines = File.ReadAllLines(file).Select(l => l.Split('|')).Select(l => l[0] == "M" ? "M " + l[4] : l[0]).ToList();
                File.Delete(file);
                return string.Join(";", lines);
            });

            /// <summary>User Preferences saved with a security question, then with the first name emptied: the name kept, and the message.</summary>
            public string EmptyFirstName() => Admin(() =>
            {
                var screen = new UserPreferences();
                return OnForm(screen, () =>
                {
                    var save = typeof(UserPreferences).GetMethod("OnSaveButtonClick", BindingFlags.Instance | BindingFlags.NonPublic);
                    screen.LoadCurrentUser();
                    Named<ComboBox>(screen, "cboSecurityQuestion").SelectedIndex = 1;
                    Named<TextBox>(screen, "txtAnswer").Text = "Springfield";
                    save.Invoke(screen, new object[] { null, EventArgs.Empty });
                    Named<TextBox>(screen, "firstNameTextBox").Text = "";
                    save.Invoke(screen, new object[] { null, EventArgs.Empty });
                    return ObjectsDatabase.Scalar("SELECT c.FirstName FROM tblContact c JOIN Users u ON u.ContactGUID = c.GUID WHERE u.Username = 'facilityadmin'");
                });
            });
        }
    }
}
