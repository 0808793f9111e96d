using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using GalsaNex.Tests.Controls;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;
using static GalsaNex.Tests.Main.AdminSettingsTests.Runner;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005 Admin's Notifications, Documents and Manage Users, as the first data's facility administrator uses them (AdminSettingsTests'
    /// screen host answers the dialogs).
    /// </summary>
    public class AdminTests
    {
        [Fact]
        public void NotificationRuleFromTheWizardIsSavedAndListed()
        {
            Assert.Equal("Medication refused;Category: Template: Rule name:;Medication refused;;Welcomed her family.;;True;Ada was admitted. Ada was admitted.;|Recipient List no longer valid. Rule assignment changes may have rendered list invalid.;Medication refused 1;1,1",
                ProgramStartTests.InProgram<Runner>(runner => runner.NotificationRule()));
        }

        [Fact]
        public void DocumentIsAttachedToTheFacility()
        {
            int port = GalsaNex.Tests.Providers.ProviderTestHost.FreePort();
            using (var printer = new PrintServer.PrintServer(Path.Combine(Path.GetTempPath(), "printed-" + Guid.NewGuid().ToString("N")), port))
            {
                Environment.SetEnvironmentVariable("CUPS_SERVER", "127.0.0.1:" + port);
                try
                {
                    Assert.Equal("Fire drill policy Inspection Inspection policy.pdf True True 1 Fire drill policy Other False;This file has not yet been scanned for viruses.\nAre you certain you want to proceed?|This file has not yet been scanned for viruses.\nAre you certain you want to proceed?|This file has not yet been scanned for viruses.\nAre you certain you want to proceed?|This file has not yet been scanned for viruses.\nAre you certain you want to proceed?",
                        ProgramStartTests.InProgram<Runner>(runner => runner.Documents()));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("CUPS_SERVER", null);
                }
                // The PDF's and the text's Print... reached the print server stand-in's printer.
                Assert.Equal(2, printer.Printed.Count());
                // The text's page, rendered at a dot a page unit: its text from the left margin, 50 (drawn as a string, at 71).
                string page = printer.Printed.Last() + ".png";
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=pnggray -r100 -sOutputFile=" + page + " " + printer.Printed.Last()) { UseShellExecute = false }).WaitForExit();
                using (var png = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(page))))
                    Assert.InRange(MainWindowTests.Ink(png, new System.Drawing.Rectangle(0, 0, png.Width, 400)).Left, 48, 54);
                Directory.Delete(Path.GetDirectoryName(printer.Printed.First()), true);
            }
        }

        [Fact]
        public void ManageUsersAddsAUserWithARoleEditsHerAndResetsHerPassword()
        {
            Assert.Equal("True True True True;Admin,Fran,Cook,Carla,Nurse,Nora;You must enter initials for this user.;True;User True;Visible True",
                ProgramStartTests.InProgram<Runner>(runner => runner.ManageUsers()));
        }

        /// <summary>
        /// Manage Users: the nurse restricted to an inactive resident; her residents list it under Inactive Residents, and Ada
        /// ticked and saved keeps it (only the active residents were listed, and the save dropped it).
        /// </summary>
        [Fact]
        public void ResidentRestrictionKeepsTheInactiveResident()
        {
            Assert.Equal("Active Residents Resident, Ada,Inactive Residents Zimmer, Bea;P 7e6d5c4b-3a2f-4e1d-8c9b-0a1b2c3d4e05,6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02;",
                ProgramStartTests.InProgram<Runner>(runner => runner.InactiveResidentRestriction()));
        }

        public class Runner : MarshalByRefObject
        {
            public string InactiveResidentRestriction() => Admin(() =>
            {
                ObjectsDatabase.Exec("INSERT INTO tblPatient (PatientGUID, FName, LName, AssistedLivingCenterId, RoomNumber, IsActive) VALUES ('7e6d5c4b-3a2f-4e1d-8c9b-0a1b2c3d4e05', 'Bea', 'Zimmer', 2, '201', 'N')");
                ObjectsDatabase.Exec("UPDATE Users SET RestrictionTypeCode = 'P', RestrictionList = '7e6d5c4b-3a2f-4e1d-8c9b-0a1b2c3d4e05' WHERE Username = 'nurse'");
                var screen = new ManageUsers(EnvironmentInfo.CurrentFacility);
                var users = Named<RadListView>(screen, "lvUsers");
                return OnForm(screen, () =>
                {
                    users.SelectedItem = users.Items.First(i => i.SubItems[0].ToString().StartsWith("Nurse"));
                    var residents = Named<ListView>(screen, "lvRestrictions");
                    string listed = string.Join(",", residents.Items.Cast<ListViewItem>().Select(i => i.Group?.Header + " " + i.Text));
                    residents.Items.Cast<ListViewItem>().First(i => i.Text == "Resident, Ada").Checked = true;
                    Click(Named<Control>(Named<Control>(screen, "editorControl1"), "ibtnSave"));
                    return listed + ";" + ObjectsDatabase.Scalar("SELECT RestrictionTypeCode || ' ' || RestrictionList FROM Users WHERE Username = 'nurse'");
                });
            });

            /// <summary>
            /// Manage Users: New (a name, a password and the nurse role) saved first without initials, then with them; the
            /// user listed, picked, her first name edited and saved; picked again, her password reset; she signs in with it (her name typed in other case: SQLite compared names by case). Her
            /// "Require password reset at next login", ticked as she was made, is in the change log (its SQL Server batch failed on SQLite).
            /// Then a role with Reset Passwords alone is offered the screen.
            /// </summary>
            public string ManageUsers() => Admin(() =>
            {
                // Nora migrated to the workspace sign-in: her Title and e-mail are locked, a new user's after her are not.
                ObjectsDatabase.Exec("INSERT INTO ws_WorkspaceUsers (UserContactGUID, WorkspaceUserId, MigrationComplete, Active) VALUES ('8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02', @p0, 1, 1)", Guid.NewGuid().ToString());
                var screen = new ManageUsers(EnvironmentInfo.CurrentFacility);
                var save = Named<Control>(Named<Control>(screen, "editorControl1"), "ibtnSave");
                var users = Named<RadListView>(screen, "lvUsers");
                void Pick(string name = "Cook") => users.SelectedItem = users.Items.First(i => i.SubItems[0].ToString().StartsWith(name));
                void Type(params (string box, string text)[] boxes) { foreach (var (box, text) in boxes) Named<TextBox>(screen, box).Text = text; }
                string unlocked = "";
                string made = OnForm(screen, () =>
                {
                    Pick("Nurse");
                    // Her PIN reset box stands under the PIN boxes (Mono laid it out in the labels' column, cut to 'Require Offline').
                    unlocked = (Named<CheckBox>(screen, "chkPinResetNextLogin").Left == Named<TextBox>(screen, "txtPassword").Left) + " ";
                    // Her PIN reset alone, ticked and saved, is stored (it met 'No changes have been made to User').
                    Named<CheckBox>(screen, "chkPinResetNextLogin").Checked = true;
                    Click(save);
                    Pick("Nurse");
                    unlocked += ObjectsDatabase.Scalar("SELECT ForcePinReset FROM Users WHERE Username = 'nurse'") + " ";
                    Click(Named<Control>(Named<Control>(screen, "editorControl1"), "ibtnNew"));
                    unlocked += Named<TextBox>(screen, "titleTextBox").Enabled + " " + !Named<TextBox>(screen, "eMailAddressTextBox").ReadOnly + ";";
                    Click(Named<Control>(Named<Control>(screen, "editorControl1"), "ibtnCancel"));
                    Click(Named<Control>(Named<Control>(screen, "editorControl1"), "ibtnNew"));
                    Type(("txtUsername", "carlcook"), ("firstNameTextBox", "Carl"), ("lastNameTextBox", "Cook"), ("txtPassword", "Cook#2024"), ("txtReenterPassword", "Cook#2024"));
                    Named<PerformedByControl>(screen, "ctlRolesTeams").RestrictedRoleList = "9b8a7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c02";
                    Named<CheckBox>(screen, "chckbxRequirePasswordResetAtNextLogin").Checked = true;
                    Click(save);
                    Type(("txtInitials", "CC"));
                    Click(save);
                    Pick();
                    Type(("firstNameTextBox", "Carla"));
                    Click(save);
                    Pick();
                    Type(("txtPassword", "Cook#2025"), ("txtReenterPassword", "Cook#2025"));
                    Click(save);
                    // New after her, a name typed and Cancel: the new user's boxes empty again.
                    Click(Named<Control>(Named<Control>(screen, "editorControl1"), "ibtnNew"));
                    Type(("firstNameTextBox", "Dan"));
                    Click(Named<Control>(Named<Control>(screen, "editorControl1"), "ibtnCancel"));
                    return string.Join(",", users.Items.Select(i => i.SubItems[0])) + Named<TextBox>(screen, "firstNameTextBox").Text;
                });
                ObjectsDatabase.Exec("DELETE FROM ws_WorkspaceUsers");
                return unlocked + made + ";" + UserPrincipal.Login("CarlCook", "Cook#2025", null, null, 20, true) + ";" + ObjectsDatabase.Scalar("SELECT c.ObjectType || ' ' || d.ToValue"
                    + " FROM tblChangeLogDetail d JOIN tblChangeLog c ON c.GUID = d.ChangeGUID WHERE d.FieldName = 'ForcePasswordChange'")
                    + ";" + OfferedToResetPasswordsAlone();
            });

            /// <summary>
            /// The nurse's role given Reset Passwords (71) and not Edit Users: the Admin menu offers her Manage Users (its
            /// screen then resets passwords only), as the main window's rights set it at sign-in.
            /// </summary>
            static string OfferedToResetPasswordsAlone()
            {
                ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = @p0 WHERE Role = 'NURSE'", ".AA......A......A..................A".PadRight(71, '.') + "A");
                return MenuAndGroupScreensTests.Runner.SignedIn("nurse", "Nurse#2024", () =>
                {
                    var form = new MainForm();
                    typeof(MainForm).GetMethod("ApplyAuthorizationRules", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                    var item = (RadMenuItem)typeof(MainForm).GetField("UsersMaintMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    return item.Visibility + " " + typeof(ManageUsers).GetField("_passwordResetOnly", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(new ManageUsers(EnvironmentInfo.CurrentFacility));
                });
            }

            /// <summary>
            /// The Notification Center's rules: New Rule's wizard (its first template, OK) lists the rule, which its Enabled box,
            /// clicked off and on, saves; the center opened again lists it.
            /// </summary>
            public string NotificationRule() => Admin(() =>
            {
                // The program's version (the condition types are those of its version), which a domain without the program
                // as its entry assembly does not know.
                typeof(EnvironmentInfo).GetField("_appVersion", BindingFlags.Static | BindingFlags.NonPublic)
                    .SetValue(null, Assembly.Load("DortaRex.GalsaNex").GetName().Version.ToString());
                var center = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                string made = OnForm(center, () =>
                {
                    center.DisplayRulesTab();
                    Click(Named<Control>(center, "btnNewRule"));
                    MethodInfo enabledClick = typeof(NotificationCenter).GetMethod("dgvRules_CellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
                    for (int i = 0; i < 2; i++) enabledClick.Invoke(center, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    return Rules(center);
                });
                var again = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                made += ";" + OnForm(again, () => { again.DisplayRulesTab(); return Rules(again); });
                // A notification to the administrator (posted as the server posts it), given a note through Add Note (its window's Cancel inside it).
                ObjectsDatabase.Exec("EXEC PostNotificationMessage NULL, @p0, 2, @p1", "Ada was admitted.", "8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03");
                var noted = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                bool cancelInside = false;
                string note = OnForm(noted, () =>
                {
                    Click(Named<Control>(noted, "btnRefresh"));
                    Click(Named<Control>(noted, "btnAddComment"));
                    string added = Named<TextBox>(noted, "edUnAckComment").Text.Split('\n').Last();
                    Click(Named<Control>(noted, "btnMarkRead"));
                    return added;
                }, dialog =>
                {
                    if (!(dialog is NoteForm form)) return false;
                    var cancel = Named<Control>(form, "btnCancel");
                    cancelInside = cancel.Parent.ClientRectangle.Contains(cancel.Bounds);
                    form.Note = "Welcomed her family.";
                    Click(Named<Control>(form, "btnOK"));
                    return true;
                });
                // Dismissed, it is listed on the center's Acknowledged tab (opened again, shown, Refresh) with its text, and picked.
                var acked = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                string listed = OnForm(acked, () =>
                {
                    Named<RadPageView>(acked, "MainTabCollection").SelectedPage = Named<RadPageViewPage>(acked, "AcknowledgedNotificationsTab");
                    Click(Named<Control>(acked, "btnRefresh2"));
                    Click(Named<Control>(acked, "btnListRecipientsACK"));
                    return Named<DataGridView>(acked, "AckedNotification").Rows[0].Cells[2].Value + " " + Named<TextBox>(acked, "lblSubjectAK").Text;
                });
                // One of no rule (as a deleted rule's are left) to her and the nurse: Dismiss for All, with its note, dismisses both.
                ObjectsDatabase.Exec("EXEC PostNotificationMessage NULL, @p0, 1, @p1", "Bea fell.", "8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03,8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02");
                var forAll = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                OnForm(forAll, () => { Click(Named<Control>(forAll, "btnRefresh")); Click(Named<Control>(forAll, "btnDismissAll")); return ""; },
                    dialog =>
                    {
                        if (!(dialog is NoteForm form)) return false;
                        form.Note = "Seen to.";
                        Click(Named<Control>(form, "btnOK"));
                        return true;
                    });
                return made + ";" + note + ";" + cancelInside + ";" + listed
                    + ";" + ObjectsDatabase.Scalar("SELECT Name || ' ' || Enabled FROM NotificationRule")
                    + ";" + ObjectsDatabase.Scalar("SELECT group_concat(Acknowledged) FROM UserNotification WHERE Message = 'Bea fell.'");
            });

            static string Rules(NotificationCenter center)
                => string.Join(",", Named<DataGridView>(center, "dgvRules").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

            /// <summary>
            /// Admin > Documents of the facility: New (the file picked in its file dialog), a title, Save; Download... (clear of the Title box) writes the same
            /// bytes to the file named in its dialog, once the user is sure of a file not yet scanned for viruses (its read's DATALENGTH
            /// was no SQLite function); another type picked alone is saved, right after it too; View... shows the PDF's one page (the viewer read it
            /// from where the PDF check had left it); the type of a document below the list's first row is saved too, and the details still show it.
            /// Signed out, as Log Off does, the screen closes with no dialog.
            /// </summary>
            public string Documents() => Admin(() =>
            {
                string file = Path.Combine(Path.GetTempPath(), "policy.pdf");
                File.WriteAllText(file, "%PDF-1.4\n1 0 obj << /Type /Page >> endobj\n%%EOF\n");
                var screen = new DocumentAttachmentsControl();
                return OnForm(screen, () =>
                {
                    screen.Init(EnvironmentInfo.CurrentFacility.OrganizationGUID, DocumentReferenceType.Facility, "Maple House");
                    Click(Named<Control>(screen, "btnNew"));
                    Named<Control>(screen, "txtTitle").Text = "Fire drill policy";
                    Click(Named<Control>(screen, "btnSave"));
                    bool clear = Named<Control>(screen, "btnDownload").Left > Named<Control>(screen, "txtTitle").Right;
                    File.Delete(file + ".copy");
                    // Its type picked alone is saved (Mono's drop-down list raised no TextChanged as the pick changed: Save stayed greyed),
                    // right after the download too (its reader, left open until the collector finalized it, kept the database's read lock:
                    // "database is locked", shown as a disposed SQLiteConnection, and the type not stored).
                    MainWindowTests.WithFinalizerHeld(() =>
                    {
                        Click(Named<Control>(screen, "btnDownload"));
                        Named<ComboBox>(screen, "cmbDocumentType").SelectedItem = "Inspection";
                        Click(Named<Control>(screen, "btnSave"));
                    });
                    Click(Named<Control>(screen, "btnView"));
                    ScreenHost.Pump(1000);
                    var viewer = Application.OpenForms.OfType<DocumentViewer>().Single();
                    int pages = All(viewer).OfType<RadPdfViewer>().Single().PageCount;
                    viewer.Close();
                    // Print... of the PDF: its print dialog (the viewer raises DocumentLoaded from its element) answered OK.
                    Click(Named<Control>(screen, "btnPrint"));
                    ScreenHost.Pump(1000);
                    string shown = string.Join(",", Named<RadGridView>(screen, "grdDocuments").Rows.Select(r => r.Cells["Title"].Value + " " + r.Cells["DocumentType"].Value))
                        + " " + ObjectsDatabase.Scalar("SELECT DocumentType || ' ' || FileName FROM tblDocumentAttachment") + " " + (File.Exists(file + ".copy") && File.ReadAllBytes(file + ".copy").SequenceEqual(File.ReadAllBytes(file))) + " " + clear + " " + pages;
                    // A newer document listed above it, the policy (second row) clicked, another type picked and saved: the details show the
                    // policy still (the stand-in grid made the saved row current and selected it with no SelectionChanged: the first row's showed).
                    file = Path.Combine(Path.GetTempPath(), "visitors.txt");
                    File.WriteAllText(file, "Visitors sign in.\n");
                    Click(Named<Control>(screen, "btnNew"));
                    Named<Control>(screen, "txtTitle").Text = "Visitor policy";
                    Click(Named<Control>(screen, "btnSave"));
                    // Print... of the text prints its page (Mono gives no printable area: each page fitted no character, and
                    // the pages never ended, the program frozen).
                    Click(Named<Control>(screen, "btnPrint"));
                    var rows = Named<RadGridView>(screen, "grdDocuments").Controls.OfType<DataGridView>().Single();
                    var cell = rows.GetCellDisplayRectangle(0, 1, false);
                    ScreenHost.Press(rows, cell.X + 5, cell.Y + 5);
                    Named<ComboBox>(screen, "cmbDocumentType").SelectedItem = "Other";
                    Click(Named<Control>(screen, "btnSave"));
                    shown += " " + Named<Control>(screen, "txtTitle").Text + " " + Named<ComboBox>(screen, "cmbDocumentType").Text;
                    // Ada's documents: Add (the file picked), Cancel, Add again: her document's title is empty and Save greyed (after Cancel
                    // it was lit, and the document was stored with no title).
                    screen.Init(new Guid("6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02"), DocumentReferenceType.Patient, "Ada");
                    Click(Named<Control>(screen, "btnNew"));
                    Click(Named<Control>(screen, "btnCancel"));
                    Click(Named<Control>(screen, "btnNew"));
                    shown += " " + Named<Control>(screen, "btnSave").Enabled;
                    // Log Off signs the user out, then closes the screen with its document picked: no dialog (Mono's grid cleared its
                    // selection as it was disposed, and the screen asked the signed-out user's rights: "Your login to GalsaNex has expired").
                    UserPrincipal.Logout();
                    screen.Dispose();
                    return shown;
                }, dialog =>
                {
                    if (dialog.Text == "Print") { All(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick(); return true; }
                    // Mono's file dialog: the file's name typed, then Open (or Save).
                    var name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name == null) return false;
                    var button = All(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save");
                    name.Text = button.Text == "Save" ? file + ".copy" : file;
                    button.PerformClick();
                    return true;
                });
            });
        }
    }
}
