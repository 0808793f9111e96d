using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// The Pharmacy Admin Center's Facilities screen over the SQLite database: it lists the pharmacy's facilities,
    /// and shown, adds one and shows its users and residents, saves a facility and a user's details; an error the program shows is written to the error
    /// log, and its dialog's OK gives the window back.
    /// </summary>
    public class FacilitiesTests
    {
        [Fact]
        public void FacilitiesScreenListsThePharmacysActiveFacilities()
        {
            ObjectsDatabase.Run(() =>
            {
                const string org = "INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, IsActive, OrganizationClassType) VALUES (@p0, @p1, @p2, @p3, 'AssistedLivingCenter')";
                const string alc = "INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, Name, PharmacyId, PharmacyALCCode) VALUES (@p0, @p1, @p2, @p3)";
                Guid maple = Guid.NewGuid(), oak = Guid.NewGuid(), other = Guid.NewGuid();
                ObjectsDatabase.Exec(org, maple, "Maple House", 2, 1);
                ObjectsDatabase.Exec(alc, maple, "Maple House", 1, "MAPLE");
                ObjectsDatabase.Exec(org, oak, "Oak Court", 3, 0);
                ObjectsDatabase.Exec(alc, oak, "Oak Court", 1, "OAK");
                ObjectsDatabase.Exec(org, other, "Elm Lodge", 4, 1);
                ObjectsDatabase.Exec(alc, other, "Elm Lodge", 9, "ELM");

                var facility = Assert.Single(OrganizationList.GetACLListForPharmacy(1, false));
                Assert.Equal("MAPLE", facility.PharmacyReference);
                Assert.Equal(new[] { "Maple House", "Oak Court" }, OrganizationList.GetACLListForPharmacy(1, true).Select(o => o.OrganizationName).ToArray());
            });
        }

        [Fact]
        public void ShownErrorIsLogged()
        {
            ObjectsDatabase.Run(() =>
            {
                ExceptionLoggingCommand.LogException(new InvalidOperationException("value must be between MinDate and MaxDate"), Thread.CurrentThread, true);

                Assert.Equal("value must be between MinDate and MaxDate", ObjectsDatabase.Scalar("SELECT ErrorDescription FROM tblApplicationErrors WHERE DisplayedToUser = 1"));
                Assert.Equal("InvalidOperationException", ObjectsDatabase.Scalar("SELECT ErrorName FROM tblApplicationErrors"));
            });
        }

        /// <summary>
        /// The error dialog's OK closes it and gives the window back: it only hid the dialog, after which Mono left
        /// the window disabled. (A second tick would close a dialog still open, so that the test ends.)
        /// </summary>
        [Fact]
        public void ErrorDialogOkGivesTheWindowBack()
        {
            ObjectsDatabase.Run(() =>
            {
                using (var window = new Form())
                using (var clicks = new System.Windows.Forms.Timer { Interval = 300 })
                {
                    window.Show();
                    int ticks = 0;
                    clicks.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<ExceptionDialog>().Single();
                        if (++ticks == 1) ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                        else dialog.Close();
                    };
                    clicks.Start();
                    ExceptionDialog.DisplayException(new InvalidOperationException("value must be between MinDate and MaxDate"), window);
                    clicks.Stop();
                    Assert.Equal(1, ticks);
                    Assert.True(window.Enabled);
                }
            });
        }

        /// <summary>
        /// The Facilities screen (AdminForm.ShowALCAdmin's ALCAdmin) adds a facility, whose go-live and MAR-of-record
        /// dates are empty, then shows Maple House's users and her resident, as .NET's binding shows them: Mono's
        /// threw on the empty dates (its Binding drops the designer's formattingEnabled), on the name of an existing
        /// user written back, and on the resident's active flag bound to a check box's CheckState.
        /// </summary>
        [Fact]
        public void FacilitiesScreenAddsAFacilityAndShowsItsUsersAndResidents()
        {
            ObjectsDatabase.Run(() =>
            {
                ScreenHost.SignIn("pharmacyadmin", "Admin#2024");
                ControlsCommon.InitControls(EnvironmentInfo.CurrentPharmacy);
                var admin = new ALCAdmin(EnvironmentInfo.CurrentPharmacy);
                using (var screen = new ScreenHost(admin))
                {
                    var profile = ScreenHost.Field<ALCManagementControl>(admin, "alcManagementControl1");
                    typeof(ALCManagementControl).GetMethod("OnNewButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(profile, new object[] { null, EventArgs.Empty });
                    Assert.Null(profile.ALC.GoLiveDateTime);

                    var tabs = ScreenHost.Field<TabControl>(admin, "tabControl1");
                    tabs.SelectedTab = ScreenHost.Field<TabPage>(admin, "tpUsers");
                    ScreenHost.Pump(300);
                    Assert.Equal("facilityadmin", ScreenHost.Field<TextBox>(ScreenHost.Field<ManageUsers>(admin, "alcUserAdmin1"), "usernameTextBox").Text);

                    // Two more residents, stored in no name order: the list shows them sorted by name, as the designer's
                    // Sorted list box did in .NET (Mono's sorted by the items' ToString: the database's order).
                    foreach (var (guid, first, last) in new[] { ("1a000000-0000-0000-0000-000000000001", "Zed", "Young"), ("1b000000-0000-0000-0000-000000000001", "Bea", "Able") })
                        ObjectsDatabase.Exec("INSERT INTO tblPatient (PatientGUID, FName, LName, AssistedLivingCenterId, IsActive) VALUES (@p0, @p1, @p2, 2, 'Y')", new Guid(guid), first, last);
                    tabs.SelectedTab = ScreenHost.Field<TabPage>(admin, "tpResidents");
                    ScreenHost.Pump(300);
                    var residents = ScreenHost.Field<ALCResidentManagementControl>(admin, "alcResidentManagementControl1");
                    Assert.Equal("Able, Bea;Resident, Ada;Young, Zed", string.Join(";", ScreenHost.Field<ListBox>(residents, "patientListListBox").Items.Cast<PatientInfo>().Select(p => p.PatientFullName)));
                    ScreenHost.Field<ListBox>(residents, "patientListListBox").SelectedIndex = 1;
                    Assert.True(ScreenHost.Field<CheckBox>(residents, "isActiveCheckBox").Checked);
                    // New over her (her cart picked) shows an empty resident: Mono's binding wrote the Cart box's lost pick
                    // into the new resident's cart as DBNull, and threw.
                    typeof(ALCResidentManagementControl).GetMethod("OnNewButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(residents, new object[] { null, EventArgs.Empty });
                    Assert.Equal("", ScreenHost.Field<TextBox>(residents, "firstNameTextBox").Text);
                    // The new resident, bound after her, has a name typed and cancelled: undone (Mono's binding began no edit on a
                    // resident bound after the first: Cancel undid nothing).
                    Type(residents, "firstNameTextBox", "Zed");
                    Press(residents, "ibtnCancel");
                    Assert.Equal("|", ScreenHost.Field<TextBox>(residents, "firstNameTextBox").Text + "|" + residents.Patient.FirstName);
                    Assert.Empty(screen.Errors);
                    // Her name edited and saved after another user saved her is refused in the screen's error dialog (the
                    // server's refusal escaped the Save click).
                    ScreenHost.Field<ListBox>(residents, "patientListListBox").SelectedIndex = 0;
                    ScreenHost.Field<ListBox>(residents, "patientListListBox").SelectedIndex = 1;
                    ObjectsDatabase.Exec("UPDATE tblPatient SET Version = Version + 1 WHERE FName = 'Ada'");
                    Type(residents, "firstNameTextBox", "Ida");
                    Save(residents);
                    ScreenHost.Pump(300);
                    Assert.Single(screen.Errors);
                }
            });
        }

        /// <summary>A server group North, its own database with the schema, the first data and the given change.</summary>
        internal static void AddNorthServerGroup(string change)
        {
            var settings = (System.Xml.XmlNode)typeof(DortaRex.GalsaNex.Core.AppConfig).GetProperty("Root", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var group = settings.OwnerDocument.CreateDocumentFragment();
            group.InnerXml = "<ServerGroup name='North'><NHibernate><add key='hibernate.connection.connection_string' value='"
                + DortaRex.GalsaNex.Core.NHibernate.DBMgr.ConnectionString.Replace("galsanex.db", "north.db") + "' /></NHibernate></ServerGroup>";
            settings.SelectSingleNode("Environment").AppendChild(group);
            DortaRex.GalsaNex.Objects.Utils.MultiServerUtils.ExecuteOnServer("North", () =>
            {
                ObjectsDatabase.Exec(System.IO.File.ReadAllText(ObjectsDatabase.SchemaFile));
                ObjectsDatabase.Exec(System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "FirstData.sql")));
                ObjectsDatabase.Exec(change);
            });
        }

        /// <summary>
        /// Maple House kept on a server group of its own (a second database, named in the settings as the program's are, whose
        /// cart is North Cart): its Residents tab lists that database's carts, and again with Show All ticked (Show All fetched
        /// the carts from the pharmacy's database, Cart 1).
        /// </summary>
        [Fact]
        public void ResidentsOfAFacilityOnItsOwnServerGroupShowItsCarts()
        {
            ObjectsDatabase.Run(() =>
            {
                ScreenHost.SignIn("pharmacyadmin", "Admin#2024");
                AddNorthServerGroup("UPDATE tblCart SET CartName = 'North Cart'");
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET ServerInstanceName = 'North'");
                ControlsCommon.InitControls(EnvironmentInfo.CurrentPharmacy);
                var admin = new ALCAdmin(EnvironmentInfo.CurrentPharmacy);
                using (var screen = new ScreenHost(admin))
                {
                    var tabs = ScreenHost.Field<TabControl>(admin, "tabControl1");
                    tabs.SelectedTab = ScreenHost.Field<TabPage>(admin, "tpResidents");
                    ScreenHost.Pump(300);
                    var residents = ScreenHost.Field<ALCResidentManagementControl>(admin, "alcResidentManagementControl1");
                    var carts = ScreenHost.Field<ComboBox>(residents, "cmbCartList");
                    string listed = string.Join(",", carts.Items.Cast<object>().Select(carts.GetItemText));
                    ScreenHost.Field<CheckBox>(residents, "showAllCheckbox").Checked = true;
                    ScreenHost.Pump(300);
                    Assert.Equal("North Cart|North Cart", listed + "|" + string.Join(",", carts.Items.Cast<object>().Select(carts.GetItemText)));
                    Assert.Empty(screen.Errors);
                }
            });
        }

        /// <summary>
        /// The Facilities screen saves Maple House's edited phone number, unticked Go-Live date and picked status (Mono's drop-down raised no
        /// TextChanged on a pick, so its Text binding never wrote it) and time zone, picked after another and none (its box,
        /// bound twice, told no change; none is written as null), refuses a letter in the Corporate Parent ID without an error, and, on its Users tab, a user's edited details with her roles:
        /// the roles box lists the facility's roles, hers selected (it listed the facility's users, so her role showed as none),
        /// and a role added to hers is saved with them.
        /// </summary>
        [Fact]
        public void FacilitiesScreenSavesMapleHouseAndAUsersDetailsWithHerRoles()
        {
            ObjectsDatabase.Run(() =>
            {
                ScreenHost.SignIn("pharmacyadmin", "Admin#2024");
                ControlsCommon.InitControls(EnvironmentInfo.CurrentPharmacy);
                var admin = new ALCAdmin(EnvironmentInfo.CurrentPharmacy);
                using (var screen = new ScreenHost(admin))
                {
                    var profile = ScreenHost.Field<ALCManagementControl>(admin, "alcManagementControl1");
                    // Maple House shown, then its Advanced Configuration tab, is not changed: Save stays greyed (Mono's binding
                    // wrote each box back as it showed the facility, '' over the first data's NULL address and texts).
                    var editor = ScreenHost.Field<EditorControl>(profile, "editorControl1");
                    bool saveLit = editor.SaveButtonEnable;
                    ScreenHost.Field<TabControl>(profile, "tabMain").SelectedTab = ScreenHost.Field<TabPage>(profile, "tpConfig");
                    ScreenHost.Pump(300);
                    Assert.Equal("False False", saveLit + " " + editor.SaveButtonEnable);
                    ScreenHost.Field<TextBox>(profile, "txtPhone").Text = "555-0101";
                    // Its Go-Live date unticked is no longer stored (the tick only hid the date).
                    ScreenHost.Field<CheckBox>(profile, "chkEnableGoLive").Checked = false;
                    ScreenHost.Field<ComboBox>(profile, "organizationStatusComboBox1").SelectedItem = "Test";
                    foreach (string zone in new[] { "GMT", "- SELECT -", "Central Time" })
                        ScreenHost.Field<TimezoneComboBox>(profile, "timezoneComboBox1").SelectedItem = zone;
                    // A letter typed into the Corporate Parent ID (a number) is kept out of the facility, not thrown as an
                    // Application Error (Mono's binding drops the designer's formattingEnabled), and the box emptied again.
                    ScreenHost.Field<TabControl>(profile, "tabMain").SelectedTab = ScreenHost.Field<TabPage>(profile, "tpConfig");
                    ScreenHost.Pump(300);
                    ScreenHost.Field<TextBox>(profile, "txtCorpId").Text = "x";
                    Assert.Null(profile.ALC.CorporateOrganizationId);
                    ScreenHost.Field<TextBox>(profile, "txtCorpId").Text = "";
                    Save(profile);
                    // Only the edits are stored and logged.
                    Assert.Equal("GoLiveDate,PhoneNumber,Status,TimezoneCode", ObjectsDatabase.Scalar("SELECT group_concat(FieldName) FROM (SELECT FieldName FROM tblChangeLogDetail ORDER BY FieldName)"));
                    // Saved, a phone typed and cancelled, twice, is undone each time (Mono's binding begins no edit after a save,
                    // nor on Maple House bound again by a Cancel: Cancel undid nothing).
                    for (int i = 0; i < 2; i++)
                    {
                        Type(profile, "txtPhone", "555-0199");
                        Press(profile, "ibtnCancel");
                    }
                    Assert.Equal("555-0101 555-0101", ScreenHost.Field<TextBox>(profile, "txtPhone").Text + " " + profile.ALC.PhoneNumber);

                    var tabs = ScreenHost.Field<TabControl>(admin, "tabControl1");
                    tabs.SelectedTab = ScreenHost.Field<TabPage>(admin, "tpUsers");
                    ScreenHost.Pump(300);
                    var users = ScreenHost.Field<ManageUsers>(admin, "alcUserAdmin1");
                    var roles = ScreenHost.Field<PerformedByControl>(users, "ctlRolesTeams");
                    Assert.Equal("Facility Administrator", roles.Text);
                    ScreenHost.Field<TextBox>(users, "titleTextBox").Text = "Director";
                    roles.AllRoles.Single(r => r.Name == "Nurse").Selected = true;
                    Save(users);

                    Assert.Equal("555-0101 Test CENTRAL none;Director;Facility Administrator,Nurse", ObjectsDatabase.Scalar("SELECT PhoneNumber || ' ' || Status || ' ' || TimezoneCode FROM tblOrganization WHERE OrganizationId = 2")
                        + " " + ObjectsDatabase.Scalar("SELECT ifnull(GoLiveDateTime, 'none') FROM tblAssistedLivingCenter")
                        + ";" + ObjectsDatabase.Scalar("SELECT Title FROM tblContact WHERE GUID = '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03'") + ";"
                        + string.Join(",", UserRoleList.GetRolesLinkedToUser(new Guid("8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03")).Where(r => r.IsLinkActive).Select(r => Role.Get(r.RoleId).Title).OrderBy(t => t)));
                    // A title cancelled, then one typed on Nora, picked after: Save and Cancel are offered and her title saved
                    // (Mono's binding raised no CurrentItemChanged after a Cancel: both stayed greyed, Save stored nothing).
                    Type(users, "titleTextBox", "Head");
                    Press(users, "ibtnCancel");
                    ScreenHost.Field<ListView>(users, "lvUsers").Items.Cast<ListViewItem>().Single(i => i.Text == "Nurse,Nora").Selected = true;
                    Type(users, "titleTextBox", "Head Nurse");
                    Assert.True(users.HasPendingChanges);
                    Save(users);
                    Assert.Equal("Head Nurse", ObjectsDatabase.Scalar("SELECT Title FROM tblContact WHERE GUID = '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02'"));
                    // Neither user's role code is logged as changed (the first data held the role's title: Nurse -> NURSE).
                    Assert.Equal("", ObjectsDatabase.Scalar("SELECT COALESCE(group_concat(FromValue || ' -> ' || ToValue), '') FROM tblChangeLogDetail WHERE FieldName = 'RoleName'"));
                    // Nora, to leave next year, is grouped with the active users (she signs in until then).
                    var nora = ScreenHost.Field<ListView>(users, "lvUsers").Items.Cast<ListViewItem>().Single(i => i.Text == "Nurse,Nora");
                    nora.Selected = true;
                    ScreenHost.Field<CheckBox>(users, "chkUserInactive").Checked = true;
                    ScreenHost.Field<System.Windows.Forms.DateTimePicker>(users, "dtTermDate").Value = DateTime.Today.AddYears(1);
                    Save(users);
                    ScreenHost.Field<CheckBox>(users, "chkDisplayInactive").Checked = true;
                    Assert.Equal("Active users", ScreenHost.Field<ListView>(users, "lvUsers").Items.Cast<ListViewItem>().Single(i => i.Text == "Nurse,Nora").Group?.Header);
                    Assert.Empty(screen.Errors);
                }
            });
        }

        /// <summary>
        /// With Maple House inactive (hidden, so no facility is listed or selected), the Users tab opens empty, without an error.
        /// </summary>
        [Fact]
        public void FacilitiesScreenWithNoFacilityListedOpensItsUsersTab()
        {
            ObjectsDatabase.Run(() =>
            {
                ScreenHost.SignIn("pharmacyadmin", "Admin#2024");
                ObjectsDatabase.Exec("UPDATE tblOrganization SET Status = 'InActive' WHERE OrganizationId = 2");
                ControlsCommon.InitControls(EnvironmentInfo.CurrentPharmacy);
                var admin = new ALCAdmin(EnvironmentInfo.CurrentPharmacy);
                using (var screen = new ScreenHost(admin))
                {
                    ScreenHost.Field<TabControl>(admin, "tabControl1").SelectedTab = ScreenHost.Field<TabPage>(admin, "tpUsers");
                    ScreenHost.Pump(300);
                    Assert.Empty(screen.Errors);
                }
            });
        }

        static void Save(Control editor) => Press(editor, "ibtnSave");

        static void Press(Control editor, string button)
        {
            ScreenHost.Field<RadButton>(ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(editor, "editorControl1"), button), "btnAction").PerformClick();
        }

        /// <summary>Types into a bound box, its binding writing the text as the box is left.</summary>
        static void Type(Control editor, string box, string text)
        {
            ScreenHost.Field<TextBox>(editor, box).Text = text;
            ScreenHost.Field<TextBox>(editor, box).DataBindings["Text"].WriteValue();
        }
    }
}
